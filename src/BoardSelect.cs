/*
 * Board arrow button: on release it adds incOrDecValue to MainManager.SelectedboardSpIndex, for
 * example -1 or +1, and plays a click; pressing shrinks it to 90%.
 */
using UnityEngine;

public class BoardSelect : MonoBehaviour
{
    public int incOrDecValue = 0;

    void OnMouseDown()
    {
        AdmobMIRETRA_Interstitial._get();

        transform.localScale = new Vector3(0.9f, 0.9f, 1f);
    }

    void OnMouseUp()
    {
        AdmobMIRETRA_Interstitial._get();

        transform.localScale = new Vector3(1f, 1f, 1f);

        FindObjectOfType<MainManager>().SelectedboardSpIndex += incOrDecValue;

        FindObjectOfType<SoundManager>().PlaySound(0);
    }
}
