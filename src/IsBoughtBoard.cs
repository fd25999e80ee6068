/*
 * Shop button for buying a board. It works like the character button but uses the "isBoardUnlock"
 * key plus this GameObject's name. Awake shows the cost or the bought sprite. On release it either
 * spends ShopManager stars and saves the flag, or opens the star menu when the balance is short.
 */
using UnityEngine;

public class IsBoughtBoard : MonoBehaviour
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
        SM = FindObjectOfType<ShopManager>();
    }
    /// <summary>
    /// An object named "0" always counts as owned, so it shows the bought sprite and ignores
    /// clicks. This matches MainManager.SelectedboardSpIndex, which treats board 0 as unlocked.
    /// </summary>
    bool IsEnableForBuy()
    {
        if (gameObject.name != "0")
            return PlayerPrefs.GetInt("isBoardUnlock" + gameObject.name, 0) != 1;
        else return false;
    }
    void OnMouseUp()
    {
        if (IsEnableForBuy())
        {
            GetComponent<AudioSource>().Play();
            // The check is made before the purchase. For example, with 40 stars and Cost 50 the
            // star menu opens and nothing is saved.
            if (SM.GetStar() >= Cost)
            {
                SM.SetStar(-Cost);
                PlayerPrefs.SetInt("isBoardUnlock" + gameObject.name, 1);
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
