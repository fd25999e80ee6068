/*
 * Clicking this object hides the banner and shows a confirming toast.
 */
using UnityEngine;

public class clickToHideBanner : MonoBehaviour
{

    void OnMouseDown()
    {

        AdmobMIRETRA._hideBanner();
        Toast.showText("You've just clicked hideBanner", Toast.LENGTH_SHORT);
    }

}
