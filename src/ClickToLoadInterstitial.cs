/*
 * On click, shows an interstitial at once; Start subscribes a toast to OnAdOpened, but only if the
 * interstitial instance already exists at that point.
 */
using UnityEngine;

public class clicktoloadinterstitial : MonoBehaviour {

    void Start()
    {
        AdmobMIRETRA_Interstitial temp = AdmobMIRETRA_Interstitial._get();
        if (temp != null)
        {
            temp.OnAdOpened += callThisMethodWhenAdOpened;
        }
    }

    void OnMouseDown()
    {
        AdmobMIRETRA_Interstitial._showInterstitialImmediately();
    }

    void callThisMethodWhenAdOpened()
    {
        Toast.showText("this text show when AdOpened", Toast.LENGTH_LONG);
    }
}
