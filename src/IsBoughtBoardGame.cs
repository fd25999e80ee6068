using UnityEngine;

/// <summary>
/// Board purchase button inside the main menu. It uses the same "isBoardUnlock" key as the shop,
/// but stars come from MainManager. Awake shows either the cost or the bought sprite. On release it
/// either buys the board or opens MainManager's star menu. After a purchase it refreshes the board
/// picker so the start button matches the new ownership.
/// </summary>
public class IsBoughtBoardGame : MonoBehaviour
{
    public Sprite bought;
    public SpriteRenderer buyBtn;
    public TextMesh costLabel;
    public int Cost;
    MainManager MM;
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
        MM = FindObjectOfType<MainManager>();
    }
    bool IsEnableForBuy()
    {
        // Board "0" is always treated as owned, in line with MainManager's board picker.
        if (gameObject.name != "0")
            return PlayerPrefs.GetInt("isBoardUnlock" + gameObject.name, 0) != 1;
        else return false;
    }
    void OnMouseUp()
    {
        if (IsEnableForBuy())
        {
            GetComponent<AudioSource>().Play();
            if (MM.GetStar() >= Cost)
            {
                MM.SetStar(-Cost);
                PlayerPrefs.SetInt("isBoardUnlock" + gameObject.name, 1);
                PlayerPrefs.Save();
                costLabel.gameObject.SetActive(false);
                buyBtn.sprite = bought;
                // Assigning the property to itself runs its setter again. The setter rereads the
                // unlock flag that was just saved, so the start button is shown for the now-owned
                // board.
                MM.SelectedboardSpIndex = MM.SelectedboardSpIndex;
            }
            else
            {
                MM.ShowStarMenu(true);
            }
        }
    }
}
