/*
 * Runs the shop screen. Its tabs, character pages and board pages each have an index property that
 * wraps at both ends and activates only the chosen object. The star balance is kept in PlayerPrefs
 * under "star", the same key MainManager uses, so purchases here show up there. ShowStarMenu
 * blocks every other click while the star menu is open.
 */
using UnityEngine;

public class ShopManager : MonoBehaviour
{
    [Header("star and stuff")]
    public TextMesh starLabel;
    public GameObject starMenu;
    [Header("tabs")]
    public GameObject[] tabsMenu;
    public SpriteRenderer[] tabsBtn;
    public Sprite[] inActiveBtn, activeBtn;
    int tabsIndex;
    /// <summary>
    /// tabsBtn, inActiveBtn and activeBtn are indexed together, so the sprite arrays must be at
    /// least as long as tabsBtn. Too large a value wraps to 0, and a negative one wraps to the last
    /// tab.
    /// </summary>
    public int TabsIndex
    {
        get { return tabsIndex; }
        set {
            if (value >= tabsMenu.Length) value = 0;
            if (value < 0) value = tabsMenu.Length - 1;
            tabsIndex = value;
            foreach (var item in tabsMenu)
            {
                item.SetActive(false);
            }
            tabsMenu[value].SetActive(true);
            // Every button gets its inactive sprite first, and then only the chosen tab's button
            // gets its active sprite.
            for (int i = 0; i < tabsBtn.Length; i++)
            {
                tabsBtn[i].sprite = inActiveBtn[i];
            }
            tabsBtn[value].sprite = activeBtn[value];
        }
    }
    [Header("Characters")]
    public GameObject[] charactersMenu;
    int charactersMenuIndex;
    /// <summary>
    /// Too large a value wraps to 0 and a negative one to the last page. For example, with 3 pages,
    /// 3 becomes 0 and -1 becomes 2.
    /// </summary>
    public int CharactersMenuIndex 
    {
        get { return charactersMenuIndex; }
        set {
            if (value >= charactersMenu.Length) value = 0;
            if (value < 0) value = charactersMenu.Length - 1;
            charactersMenuIndex = value;
            foreach (var item in charactersMenu)
            {
                item.SetActive(false);
            }
            charactersMenu[value].SetActive(true);
        }
    }
    [Header("Board")]
    public GameObject[] boardMenu;
    int boardMenuIndex;
    public int BoardMenuIndex 
    {
        get { return boardMenuIndex; }
        set {
            if (value >= boardMenu.Length) value = 0;
            if (value < 0) value = boardMenu.Length - 1;
            boardMenuIndex = value;
            foreach (var item in boardMenu)
            {
                item.SetActive(false);
            }
            boardMenu[value].SetActive(true);
        }
    }

    /// <summary>
    /// Runs each setter so that exactly one page and tab is active. SetStar(0) leaves the balance
    /// unchanged but fills the label.
    /// </summary>
    void Start()
    {
        CharactersMenuIndex = 0;
        BoardMenuIndex = 0;
        TabsIndex = 0;
        SetStar(0);
    }
    /// <summary>
    /// Adds num to the saved total and refreshes the label from storage. The sound plays only when
    /// stars are spent. Callers check the balance before passing a negative amount.
    /// </summary>
    public void SetStar(int num)
    {
        PlayerPrefs.SetInt("star", PlayerPrefs.GetInt("star", 0) + num);
        starLabel.text = GetStar().ToString();
        PlayerPrefs.Save();
        if(num <0)
        GetComponent<AudioSource>().Play();
    }
    public int GetStar()
    {
        return PlayerPrefs.GetInt("star", 0);
    }

    /// <summary>
    /// Colliders are switched before the menu is activated. Because FindObjectsOfType skips
    /// inactive objects, the menu's own buttons stay clickable. Closing with num 2 also moves the
    /// shop to tab 2.
    /// </summary>
    public void ShowStarMenu(bool show, int num)
    {
        foreach (var item in FindObjectsOfType<Collider2D>())
        {
            item.enabled = !show;
        }
        starMenu.SetActive(show);
        if(!show && num == 2)
        TabsIndex = num;
    }
}
