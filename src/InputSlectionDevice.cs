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
// This runs on every platform, so on desktop it re-enables the mobile controller whenever guishow
// is 1 alongside the desktop one; guishow 2, set on pause and end screens, disables mobile input.
if (PlayerPrefs.GetInt("guishow") == 1)
{
    mobileInput.enabled = true;
}
else
{
    mobileInput.enabled = false;
}
}


}
