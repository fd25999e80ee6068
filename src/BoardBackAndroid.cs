/*
 * On Escape, activates toShow and deactivates toDisable, swapping one panel for the other.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BoardBackAndroid : MonoBehaviour
{
    public GameObject toShow;
    public GameObject toDisable;

    void LateUpdate()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            toShow.SetActive(true);
            toDisable.SetActive(false);
        }
    }
}
