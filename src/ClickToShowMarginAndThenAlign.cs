/*
 * On click, sets margins to 0.1 and 0, then applies the single rule ALIGN_PARENT_BOTTOM, passing
 * the array with its length, and shows a toast; nothing happens when _get() returns null.
 */
using UnityEngine;

public class clickToShowMarginAndThenAlign : MonoBehaviour {

    void OnMouseDown()
    {
        AdmobMIRETRA apMIRETRA = AdmobMIRETRA._get();
        if (apMIRETRA != null)
        {
            apMIRETRA.setMargins(0.1f, 0);
            AdmobMIRETRA.Rules[] rules = new AdmobMIRETRA.Rules[] {
                AdmobMIRETRA.Rules.ALIGN_PARENT_BOTTOM
            };
            apMIRETRA.setRules(rules, rules.Length);
            Toast.showText("You've just clicked margin&align", Toast.LENGTH_SHORT);
        }
    }

}
