using UnityEngine;

/// <summary>
/// Button that changes the player count by number on release, after calling
/// _showInterstitialImmediately. The press shrinks it and calls _get.
/// </summary>
public class NextSelectPlayerCount : MonoBehaviour
{
    public int number;
    void OnMouseDown()
    {
        AdmobMIRETRA_Interstitial._get();
    transform.localScale = new Vector3(.9f, .9f, 1f); 
    }
    void OnMouseUp()
    {
    AdmobMIRETRA_Interstitial._showInterstitialImmediately();
        transform.localScale = new Vector3(1f, 1f, 1f);
        // MainManager ignores results outside 0 to 7, so tapping past either limit does nothing.
        FindObjectOfType<MainManager>().PlayerCount += number;
        FindObjectOfType<SoundManager>().PlaySound(0);
    }
}
