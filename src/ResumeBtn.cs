using UnityEngine;

/// <summary>
/// Closes the pause menu on release: it resets time scale to 1, re-enables the listed colliders and
/// hides pauseMenu.
/// </summary>
public class ResumeBtn : MonoBehaviour
{
    public GameObject pauseMenu;
    public Collider2D[] cols;
    void OnMouseDown()
    {
        AdmobMIRETRA_Interstitial._get();
        // Only an object named "BtnNo" shrinks on press, but every release sets the scale back to
        // 1.
        if (gameObject.name == "BtnNo") transform.localScale = new Vector3(.9f, .9f, 1f);
    }
    private void OnMouseUp()
    {
        // Time scale, the colliders and the menu are restored after this call.
        AdmobMIRETRA_Interstitial._showInterstitialImmediately();
        transform.localScale = new Vector3(1f, 1f, 1f); 
        Time.timeScale = 1;
        foreach (var item in cols)
        {
            item.enabled = true;
        }
        pauseMenu.SetActive(false);
    }
}
