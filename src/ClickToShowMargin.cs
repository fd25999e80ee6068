/*
 * On click, sets the banner margins to 0.3 and 0.3 and shows a toast, doing nothing when
 * AdmobMIRETRA._get() returns null.
 */
using UnityEngine;

public class clickToShowMargin : MonoBehaviour
{

    void OnMouseDown()
    {
        AdmobMIRETRA apMIRETRA = AdmobMIRETRA._get();
        if (apMIRETRA != null)
        { 
            apMIRETRA.setMargins(0.3f, 0.3f);
            Toast.showText("You've just clicked margin", Toast.LENGTH_SHORT);
        }
    }

}
