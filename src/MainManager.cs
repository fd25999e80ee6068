/*
 * Runs the main-menu setup: the number of players, each slot's character and background sprite,
 * the board choice and the star balance. The property setters write straight to the scene's
 * renderers and objects, so assigning a value also updates the screen. Awake trims the character
 * list to the unlocked sprites and then runs each setter once. SubmitGame copies the chosen slots
 * onto the in-game player objects and opens the board screen. StartGame saves the chosen board
 * and, 0.1 s later, swaps the main screen for the game.
 */
using UnityEngine;

public class MainManager : MonoBehaviour
{
    [Header("Assecs")]
    public Sprite[] _playersBackTemp;
    public Sprite[] _playersTemp;
    public SpriteRenderer[] _playersBack, _players;
    public AiController[] _playersAiController;
    public TextMesh starLabel;
    public TextMesh PlayerCountLabel;
    int selectedPlayerIndex;
    /// <summary>
    /// Setting the slot looks up which _playersTemp entry the slot currently shows and passes that
    /// index to PlayerChangeIndex. This lets the arrows continue cycling from that sprite. If
    /// nothing matches, PlayerChangeIndex keeps its old value and its setter does not run.
    /// </summary>
    public int SelectedPlayerIndex
    {
        get { return selectedPlayerIndex; }
        set {
            selectedPlayerIndex = value;
            for (int i = 0; i < _playersTemp.Length; i++)
            {
                if (_players[value].sprite == _playersTemp[i])
                {
                    PlayerChangeIndex = i;
                    break;
                }
            }
        }
    }
    int playerChangeIndex;
    /// <summary>
    /// Wraps at both ends. With 10 sprites, -1 becomes 9 and 10 becomes 0. The chosen sprite is
    /// then written into slot SelectedPlayerIndex, so the slot must be selected before its sprite
    /// is changed.
    /// </summary>
    public int PlayerChangeIndex
    {
        get { return playerChangeIndex; }
        set { 
            if (value <= -1)value = _playersTemp.Length - 1;
            else if(value >= _playersTemp.Length)value = 0;
            playerChangeIndex = value;
            _players[SelectedPlayerIndex].sprite = _playersTemp[PlayerChangeIndex];
        }
    }
    int playerCount;
    /// <summary>
    /// Holds the zero-based index of the last active slot, so the label shows value+1. Values below
    /// 0 or above 7 are ignored and nothing changes, which limits the screen to 1 to 8 players.
    /// </summary>
    public int PlayerCount
    {
        get { return playerCount; }
        set {
            if (value < 0) 
            {
                value = 0;
                return;
            }
            else if(value > 7)
            {
                value = 7;
                return;
            }
            // Slots up to value are shown. Only slots above the previous count are reset to their
            // default background and sprite. For example, going from 2 to 4 resets slots 3 and 4
            // and keeps the choices in slots 0 to 2. Slots above value are hidden, their sprite is
            // cleared and their AI controller is disabled.
            for (int i = 0; i < _playersBack.Length; i++)
            {
                if(i <= value)
                {
                    _playersBack[i].gameObject.SetActive(true);
                    _playersAiGObj[i].SetActive(true);
                    if(i > playerCount)
                    {
                        _playersBack[i].sprite = _playersBackTemp[i];
                        // Index i is at most 7, and Awake never removes entries 0 to 7 of
                        // _playersTemp.
                        _players[i].sprite = _playersTemp[i];
                    }
                }
                else
                {
                    _playersBack[i].gameObject.SetActive(false);
                    _playersAiGObj[i].SetActive(false);
                    _players[i].sprite = null;
                    _playersAiController[i].IsEnable = false;
                }      
            }
            playerCount = value;
            PlayerCountLabel.text = (value+1).ToString();
        }
    }
    [Header("Players")]
    public GameObject[] PlayersGameObjects;
    public SpriteRenderer[] PlayersGameObjectsBackGround;
    public GameObject character, board, main, game;
    public bool[] _playersAi;
    public GameObject[] _playersAiGObj;
    [Header("Board")]
    public SpriteRenderer boardSp;
    public GameObject[] boardSelectionSp;
    public GameObject btnStart;
    int selectedboardSpIndex;
    /// <summary>
    /// Wraps like the character index. The start button is hidden for a board other than 0 whose
    /// "isBoardUnlock" flag is 0. Only the chosen preview object stays active.
    /// </summary>
    public int SelectedboardSpIndex
    {
        get { return selectedboardSpIndex; }
        set {
            if (value <= -1) value = boardSelectionSp.Length - 1;
            else if (value >= boardSelectionSp.Length) value = 0;
            if (value != 0 && PlayerPrefs.GetInt("isBoardUnlock" + value, 0) == 0)
            {
                btnStart.SetActive(false);
            }
            else
            {
                btnStart.SetActive(true);
            }
            foreach (var item in boardSelectionSp)
            {
                item.SetActive(false);
            }
            boardSelectionSp[value].SetActive(true);
            selectedboardSpIndex = value;
            Debug.Log(value);
        }
    }
    public GameObject starMenu;
    /// <summary>
    /// Entries from index 8 up are kept only if "isPlayerUnlock" plus the index is nonzero. The
    /// kept entries are then packed in order into a new array. For example, 12 sprites with only 9
    /// and 11 unlocked gives 10 entries: 0 to 7, then 9 and 11.
    /// </summary>
    void Awake()
    {
        int num = _playersTemp.Length;
        for (int i = 8; i < _playersTemp.Length; i++)
        {
            if(PlayerPrefs.GetInt("isPlayerUnlock"+ i, 0) == 0)
            {
                _playersTemp[i] = null;
                num--;
            }
        }
        Sprite[] Newsp = new Sprite[num]; 
        num = 0;
        for (int i = 0; i < _playersTemp.Length; i++)
        {
            if(_playersTemp[i] != null)
            {
                Newsp[num] = _playersTemp[i];
                num++;
            }
        }
        _playersTemp = Newsp;
        // The label is filled directly from PlayerPrefs because SetStar is not called here.
        starLabel.text = PlayerPrefs.GetInt("star", 0).ToString();
        // Each setter runs once so the screen matches its initial state. PlayerChangeIndex writes
        // sprite 0 into slot 0 because selectedPlayerIndex is still at its default of 0.
        PlayerCount = 0;
        PlayerChangeIndex = 0;
        SelectedPlayerIndex = 0;
        SelectedboardSpIndex = 0;
    }
    public void SubmitGame()
    {
        // Iterates over _players, so PlayersGameObjects, PlayersGameObjectsBackGround and
        // _playersAi must be at least as long. Slots up to PlayerCount are copied and enabled, and
        // the rest are hidden.
        for (int i = 0; i < _players.Length; i++)
        {
            if(i <= PlayerCount)
            {
                PlayersGameObjects[i].GetComponent<SpriteRenderer>().sprite = _players[i].sprite;
                PlayersGameObjects[i].GetComponent<PlayerInfo>().isAi = _playersAi[i];
                PlayersGameObjectsBackGround[i].sprite = _playersBack[i].sprite;
                PlayersGameObjects[i].SetActive(true);
            }
            else
            {
                PlayersGameObjects[i].SetActive(false);
            }
        }
        board.SetActive(true);
        character.SetActive(false);
    }
    public void StartGame()
    {
        boardSp.sprite = boardSelectionSp[SelectedboardSpIndex].GetComponent<SpriteRenderer>().sprite;
        // The chosen board index is saved under "SelectedBoard".
        PlayerPrefs.SetInt("SelectedBoard",SelectedboardSpIndex);
        PlayerPrefs.Save();
        // The delay is invoked by method name, so the string must stay in step with EnableGame.
        Invoke("EnableGame", 0.1f);
    }
    void EnableGame()
    {
        game.SetActive(true);
        main.SetActive(false);
    }
    /// <summary>
    /// Adds num to the saved "star" total, so a negative value spends stars. The label is refreshed
    /// from the stored value, and the sound plays only when stars are spent.
    /// </summary>
    public void SetStar(int num)
    {
        PlayerPrefs.SetInt("star", PlayerPrefs.GetInt("star", 0) + num);
        starLabel.text = GetStar().ToString();
        PlayerPrefs.Save();
        if (num < 0)
            GetComponent<AudioSource>().Play();
    }
    public int GetStar()
    {
        return PlayerPrefs.GetInt("star", 0);
    }

    /// <summary>
    /// FindObjectsOfType returns only active objects. When the menu opens, its own colliders are
    /// not found because they are still inactive, so they stay enabled. Closing the menu re-enables
    /// every active collider before the menu is hidden.
    /// </summary>
    public void ShowStarMenu(bool show)
    {
        foreach (var item in FindObjectsOfType<Collider2D>())
        {
            item.enabled = !show;
        }
        starMenu.SetActive(show);
    }
}
