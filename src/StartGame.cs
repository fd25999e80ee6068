using UnityEngine;

/// <summary>
/// Start button. The press shrinks it and calls _get. The release calls
/// _showInterstitialImmediately, restores its scale, runs MainManager.StartGame and plays sound 0.
/// </summary>
public class StartGame : MonoBehaviour
{
    private void OnMouseDown()
    {
        AdmobMIRETRA_Interstitial._get();
    transform.localScale = new Vector3(.9f, .9f, 1f);
    }
    private void OnMouseUp()
    {
    AdmobMIRETRA_Interstitial._showInterstitialImmediately();
        transform.localScale = new Vector3(1f, 1f, 1f);
        FindObjectOfType<MainManager>().StartGame();
        FindObjectOfType<SoundManager>().PlaySound(0);
    }
}
