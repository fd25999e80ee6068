using UnityEngine;

/// <summary>
/// On release, switches ShopManager to tab Num, wrapping in its setter, and plays this object's
/// sound.
/// </summary>
public class TabsBtnController : MonoBehaviour
{
    public int Num;
    void OnMouseUp()
    {
        FindObjectOfType<ShopManager>().TabsIndex = Num;
        GetComponent<AudioSource>().Play();
    }
}
