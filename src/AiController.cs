/*
 * Per-player AI toggle: each release plays a click, flips IsEnable, swaps the sprite (sprites[1]
 * on, sprites[0] off) and records the flag in MainManager._playersAi. The slot comes from the
 * object name without "ai", so "ai2" writes index 2; int.Parse throws on other names.
 */
using UnityEngine;
using UnityEngine.UI;

public class AiController : MonoBehaviour
{
    public Sprite[] sprites;
    private bool isEnable;
    public bool IsEnable
    {
        get
        {
            return isEnable;
        }
        set
        {
            isEnable = value;
            if (value)
                GetComponent<SpriteRenderer>().sprite = sprites[1];
            else
                GetComponent<SpriteRenderer>().sprite = sprites[0];
            FindObjectOfType<MainManager>()._playersAi[int.Parse(gameObject.name.Replace("ai", string.Empty))] = value;
        }
    }
    void OnMouseDown()
    {
        transform.localScale = new Vector3(0.9f, 0.9f, 1f);
    }

    void OnMouseUp()
    {
        transform.localScale = new Vector3(1, 1, 1f);
        FindObjectOfType<SoundManager>().PlaySound(0);
        IsEnable = !IsEnable;
    }
}
