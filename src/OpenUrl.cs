/*
 * Button that shrinks while pressed and, on release, restores its scale and opens url in the
 * system browser.
 */
using UnityEngine;

public class OpenUrl : MonoBehaviour
{
    public string url;
    private void OnMouseDown()
    {
        transform.localScale = new Vector3(.9f, .9f, 1f);
    }
    private void OnMouseUp()
    {
        transform.localScale = new Vector3(1f, 1f, 1f);
        Application.OpenURL(url);
    }
}
