/*
 * On release, moves ShopManager's board page by Num, wrapping in its setter, and plays this
 * object's sound.
 */
using UnityEngine;

public class NextBoardMenu : MonoBehaviour
{
    public int Num;
    void OnMouseUp()
    {
        FindObjectOfType<ShopManager>().BoardMenuIndex += Num;
        GetComponent<AudioSource>().Play();
    }
}
