/*
 * Clicking this object shows the banner and shows a confirming toast.
 */
using UnityEngine;

public class clickToShowBanner : MonoBehaviour {

    void OnMouseDown()
    {

        AdmobMIRETRA._showBanner();
        Toast.showText("You've just clicked showBanner", Toast.LENGTH_SHORT);
    }

}
