    /*
     * Mute toggle: Awake restores the saved "Mute" preference (1 muted, default 0) into
     * AudioListener.volume and the on/off icon, and each release flips both, stores the preference
     * and also shows an interstitial. Pressing shrinks the button to 90% until release.
     */
    using UnityEngine;
using UnityEngine.UI;

public class AudioController : MonoBehaviour
{
    public Sprite on;
    public Sprite off;

    SpriteRenderer sp;

    void Awake()
    {
        sp = GetComponent<SpriteRenderer>();
        if (PlayerPrefs.GetInt("Mute", 0) == 1)
        {
            AudioListener.volume = 0;
            sp.sprite = off;
        }
        else
        {
            AudioListener.volume = 1;
            sp.sprite = on;
        }
    }

    void OnMouseDown()
    {
        AdmobMIRETRA_Interstitial._get();

        transform.localScale = new Vector3(0.9f, 0.9f, 1f);
    }

    void OnMouseUp()
    {
    AdmobMIRETRA_Interstitial._showInterstitialImmediately();
        transform.localScale = new Vector3(1f, 1f, 1f);
        if (PlayerPrefs.GetInt("Mute", 0) == 0)
        {
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("Mute", 1);
            sp.sprite = off;
        }
        else
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("Mute", 0);
            sp.sprite = on;
        }
        // Save writes the choice out at once, so it survives the app being closed.
        PlayerPrefs.Save();

    }
}
