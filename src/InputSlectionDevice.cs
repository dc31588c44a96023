using UnityEngine;

/// <summary>
/// Chooses mobile or desktop controls by platform.
/// </summary>
public class InputSlectionDevice : MonoBehaviour {
 private FPSInputController editorInput;
     private FPSInputControllerMobile mobileInput;
    void Start () {
     editorInput = gameObject.GetComponent<FPSInputController>();
     mobileInput = gameObject.GetComponent<FPSInputControllerMobile>();

     // select input control based on the runtime platform
     if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
     { 
     editorInput.enabled = false;
     mobileInput.enabled = true;
    }
else
    {
         editorInput.enabled = true;
         	mobileInput.enabled = false;
	}

}
	
	// Update is called once per frame
	void Update () {
// On Android and iPhone the mobile controller follows guishow: 1 enables it, 2 (set on pause and end
// screens) disables it. On desktop it stays off.
if (PlayerPrefs.GetInt("guishow") == 1 && (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer))
{
    mobileInput.enabled = true;
}
else
{
    mobileInput.enabled = false;
}
}


}
