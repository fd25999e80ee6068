using UnityEngine;

/// <summary>
/// On release, closes ShopManager's star menu. A num of 2 also switches the shop to tab 2.
/// </summary>
public class ResumeBtnShop : MonoBehaviour
{
    public int num;
    void OnMouseUp()
    {       
        FindObjectOfType<ShopManager>().ShowStarMenu(false, num);
    }
}
