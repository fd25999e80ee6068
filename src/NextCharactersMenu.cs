/*
 * On release, moves ShopManager's character page by Num, wrapping in its setter, and plays this
 * object's sound.
 */
using UnityEngine;

public class NextCharactersMenu : MonoBehaviour
{
    public int Num;
    void OnMouseUp()
    {
        FindObjectOfType<ShopManager>().CharactersMenuIndex += Num;
        GetComponent<AudioSource>().Play();
    }
}
