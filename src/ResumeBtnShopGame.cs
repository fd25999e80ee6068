using UnityEngine;

/// <summary>
/// On release, closes MainManager's star menu and re-enables every active collider.
/// </summary>
public class ResumeBtnShopGame : MonoBehaviour
{
    void OnMouseUp()
    {       
        FindObjectOfType<MainManager>().ShowStarMenu(false);
    }
}
