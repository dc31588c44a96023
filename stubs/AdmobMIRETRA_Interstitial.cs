// Stand-in for the ad service's interstitial script: it shows no ad, it only says that one was shown.
using UnityEngine;

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
    public void showInterstitial()
    {
        Debug.Log("Interstitial shown");
    }
}
