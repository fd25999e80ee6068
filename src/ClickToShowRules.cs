/*
 * On click, applies the rules ALIGN_PARENT_LEFT and CENTER_VERTICAL together, passing the array
 * with its length, and shows a toast; nothing happens when _get() returns null.
 */
using UnityEngine;

public class clickToShowRules : MonoBehaviour
{

    void OnMouseDown()
    {
        AdmobMIRETRA apMIRETRA = AdmobMIRETRA._get();
        if (apMIRETRA != null)
        {
            AdmobMIRETRA.Rules[] rules = new AdmobMIRETRA.Rules[] {
                AdmobMIRETRA.Rules.ALIGN_PARENT_LEFT,
                AdmobMIRETRA.Rules.CENTER_VERTICAL
            };
            apMIRETRA.setRules(rules, rules.Length);
            Toast.showText("You've just clicked rules", Toast.LENGTH_SHORT);
        }
    }

}
