/*
 * Button that loads the scene named levelName on release. The press shrinks it and calls _get, and
 * the release calls _showInterstitialImmediately first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpenLevel : MonoBehaviour
{
    public string levelName;
    void OnMouseDown()
    {
        AdmobMIRETRA_Interstitial._get();
    transform.localScale = new Vector3(.9f, .9f, 1f);
    }
    void OnMouseUp ()
    {
    AdmobMIRETRA_Interstitial._showInterstitialImmediately();
        transform.localScale = new Vector3(1f, 1f, 1f);
        // Time.timeScale is global and carries over into the loaded scene, so it is set back to 1
        // before loading.
        Time.timeScale = 1;
        SceneManager.LoadScene(levelName);
    }
}
