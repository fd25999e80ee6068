using UnityEngine;

/// <summary>
/// Button that confirms the player setup. The press shrinks it and calls _get. The release calls
/// _get again, restores its scale, runs MainManager.SubmitGame and plays sound 0.
/// </summary>
public class SubmitGame : MonoBehaviour
{
    private void OnMouseDown()
    {
        AdmobMIRETRA_Interstitial._get();
    transform.localScale = new Vector3(.9f, .9f, 1f);
    }
    private void OnMouseUp()
    {
        AdmobMIRETRA_Interstitial._get();
        transform.localScale = new Vector3(1f, 1f, 1f);
        FindObjectOfType<MainManager>().SubmitGame();
        FindObjectOfType<SoundManager>().PlaySound(0);
    }
}
