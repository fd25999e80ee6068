/*
 * Shop button for buying a character with stars held by ShopManager. Ownership is stored in
 * PlayerPrefs under "isPlayerUnlock" plus this GameObject's name. Awake shows the cost, or shows
 * the bought sprite if the item is already owned. On release, if the player has enough stars, the
 * cost is deducted, the flag is saved and the same swap is made; otherwise the star menu opens.
 */
using UnityEngine;

public class IsBought : MonoBehaviour
{
    public Sprite bought;
    public SpriteRenderer buyBtn;
    public TextMesh costLabel;
    public int Cost;
    ShopManager SM;
    void Awake()
    {
        costLabel.text = Cost.ToString();
        if (!IsEnableForBuy())
        {
            costLabel.gameObject.SetActive(false);
            buyBtn.sprite = bought;
        }
    }
    void Start()
    {
        // SM is only assigned here, so OnMouseUp relies on Start having run first.
        SM = FindObjectOfType<ShopManager>();
    }
    bool IsEnableForBuy()
    {
        // Any stored value other than 1, including the default 0 for a missing key, counts as not
        // bought. MainManager.Awake reads this key as "isPlayerUnlock" plus a number from 8 up, so
        // a purchase reaches it only when this object's name is that number.
        return PlayerPrefs.GetInt("isPlayerUnlock" + gameObject.name, 0) != 1;
    }
    void OnMouseUp()
    {
        if (IsEnableForBuy())
        {
            GetComponent<AudioSource>().Play();
            if (SM.GetStar() >= Cost)
            {
                // The negative amount makes ShopManager.SetStar subtract the cost, and that call
                // also plays its spend sound.
                SM.SetStar(-Cost);
                PlayerPrefs.SetInt("isPlayerUnlock" + gameObject.name, 1);
                PlayerPrefs.Save();
                costLabel.gameObject.SetActive(false);
                buyBtn.sprite = bought;
            }
            else
            {
                SM.ShowStarMenu(true, 0);
            }
        }
    }
}
