/*
 * Toggles the exit menu on each Escape press, resetting time scale to 1 and switching the listed
 * colliders off while the menu is shown and back on when it closes.
 */
using UnityEngine;

public class BackMain : MonoBehaviour
{
    public GameObject exitMenu;
    public Collider2D[] cols;
    void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Time.timeScale = 1;
            foreach (var item in cols)
            {
                // The menu state is read before it flips, so colliders are enabled when the menu
                // is about to close and disabled when it is about to open.
                item.enabled = exitMenu.activeInHierarchy;
            }
            exitMenu.SetActive(!exitMenu.activeInHierarchy);
        }
    }
}
