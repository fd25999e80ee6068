/*
 * Runs the board game: the die sprite rolls when DiceTime is set, on a mouse release for a human
 * or right after NextTurn for an AI. SetRoll schedules face flickers and then SetMove with Invoke.
 * Advancing Index checks the current player's square against the board's ladder and snake table,
 * re-spreads tokens and calls NextTurn, which skips finished players. CheckForEndGame chooses
 * between passing the turn, sending the last player home and showing the winner.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Board squares in play order: square n is Roads[n - 1], and Roads.Length is the final square,
    /// which SetMove never passes.
    /// </summary>
    public Transform[] Roads;
    public Sprite[] sprites;
    SpriteRenderer mySpriteRenderer;
    /// <summary>
    /// Last roll, from 1 to sprites.Length; a 6 keeps the turn with the same player.
    /// </summary>
    public int Number;
    public bool Win = false;
    public bool Rolling = false;
    /// <summary>
    /// True while waiting for a roll; cleared when a roll starts so LateUpdate cannot start a
    /// second one.
    /// </summary>
    public bool DiceTime = true;
    public PlayerInfo[] Players;
    public Transform selectedPlayer;
    /// <summary>
    /// Next finishing place handed out by SetRate; it starts at 1, so the winner is the player
    /// whose PlayerRate is 1.
    /// </summary>
    public int rate;
    public int playerCount;
    public GameObject restart;
    public TextMesh starLabel;
    public GameObject _starObj;

    public SpriteRenderer PlayerIcon;
    public SpriteRenderer PlayerIconBack;
    public GameObject pauseMenu;

    // ********* Ladders & Snakes
    private int SelectedBoard;

    /// <summary>
    /// Raw turn index; NextTurn writes it directly so the setter's board check does not run again.
    /// </summary>
    private int index;
    /// <summary>
    /// Setting Index ends the current player's turn first: it checks that player's square, spreads
    /// tokens, then stores the new index, wrapping at playerCount. After a 6 the value drops by
    /// one, so Index++ keeps the same player: with three players at index 2, a 4 gives 3, which
    /// wraps to 0, while a 6 keeps 2.
    /// </summary>
    public int Index
    {
        get { return index; }
        set
        {
            if (Number == 6)
                value--;

            #region Ladders & Snakes

            // Keyed on the current player's square, since the getter still returns the old index
            // here; each entry hands the destination square to Ladders or Snakes. Boards 0 and 1
            // differ only at 71/72, 80 and 87.
            switch (SelectedBoard)
            {
                // **** 10x10 1Up
                case 0:
                    switch (Players[Index].PlayerPos)
                    {
                        // **** Ladders ****
                        case 1:
                            Players[Index].Ladders(37);
                            break;
                        case 4:
                            Players[Index].Ladders(13);
                            break;
                        case 9:
                            Players[Index].Ladders(30);
                            break;
                        case 21:
                            Players[Index].Ladders(41);
                            break;
                        case 28:
                            Players[Index].Ladders(83);
                            break;
                        case 51:
                            Players[Index].Ladders(66);
                            break;
                        case 71:
                            Players[Index].Ladders(90);
                            break;
                        case 80:
                            Players[Index].Ladders(99);
                            break;
                        // **** Snkaces ****
                        case 17:
                            Players[Index].Snakes(6);
                            break;
                        case 54:
                            Players[Index].Snakes(33);
                            break;
                        case 62:
                            Players[Index].Snakes(18);
                            break;
                        case 64:
                            Players[Index].Snakes(59);
                            break;
                        case 87:
                            Players[Index].Snakes(23);
                            break;
                        case 93:
                            Players[Index].Snakes(72);
                            break;
                        case 95:
                            Players[Index].Snakes(74);
                            break;
                        case 98:
                            Players[Index].Snakes(78);
                            break;
                    }
                    break;
                // **** 10x10 2Up
                case 1:
                    switch (Players[Index].PlayerPos)
                    {
                        // **** Ladders ****
                        case 1:
                            Players[Index].Ladders(37);
                            break;
                        case 4:
                            Players[Index].Ladders(13);
                            break;
                        case 9:
                            Players[Index].Ladders(30);
                            break;
                        case 21:
                            Players[Index].Ladders(41);
                            break;
                        case 28:
                            Players[Index].Ladders(83);
                            break;
                        case 51:
                            Players[Index].Ladders(66);
                            break;
                        case 72:
                            Players[Index].Ladders(90);
                            break;
                        case 80:
                            Players[Index].Ladders(98);
                            break;
                        // **** Snkaces ****
                        case 17:
                            Players[Index].Snakes(6);
                            break;
                        case 54:
                            Players[Index].Snakes(33);
                            break;
                        case 62:
                            Players[Index].Snakes(18);
                            break;
                        case 64:
                            Players[Index].Snakes(59);
                            break;
                        case 87:
                            Players[Index].Snakes(35);
                            break;
                        case 93:
                            Players[Index].Snakes(72);
                            break;
                        case 95:
                            Players[Index].Snakes(74);
                            break;
                        case 98:
                            Players[Index].Snakes(78);
                            break;
                    }
                    break;
                // **** 10x10 1Right
                case 2:
                    switch (Players[Index].PlayerPos)
                    {
                        // **** Ladders **** 
                        case 8:
                            Players[Index].Ladders(30);
                            break;
                        case 17:
                            Players[Index].Ladders(34);
                            break; 
                        case 21:
                            Players[Index].Ladders(41);
                            break;
                        case 24:
                            Players[Index].Ladders(55);
                            break;
                        case 28:
                            Players[Index].Ladders(83);
                            break; 
                        case 72:
                            Players[Index].Ladders(90);
                            break; 
                        case 78:
                            Players[Index].Ladders(96);
                            break;
                        // **** Snakes ****
                        case 19:
                            Players[Index].Snakes(4);
                            break; 
                        case 26:
                            Players[Index].Snakes(5);
                            break;
                        case 64:
                            Players[Index].Snakes(59);
                            break; 
                        case 68:
                            Players[Index].Snakes(12);
                            break;
                        case 94:
                            Players[Index].Snakes(66);
                            break; 
                        case 95:
                            Players[Index].Snakes(74);
                            break;
                        case 99:
                            Players[Index].Snakes(79);
                            break;
                    }
                    break;
                // Boards 3 to 5 have no ladders or snakes.
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
            }
            SortPlayer(Players[Index].PlayerPos);
            #endregion

            index = value;

            if (index >= playerCount)
            {
                index = 0;
            }
            NextTurn();
        }
    }
    /// <summary>
    /// Adds num to the saved star total, shows the new total and saves; SetStar(0) only refreshes
    /// the label.
    /// </summary>
    public void SetStar(int num)
    {
        PlayerPrefs.SetInt("star", PlayerPrefs.GetInt("star", 0) + num);
        starLabel.text = PlayerPrefs.GetInt("star", 0).ToString();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Fans out active, unfinished tokens sharing a square above 0: the first sits on it, then odd
    /// i go left and even i go right, each 0.1 plus a step of 0.2/count further out. With four
    /// players the step is 0.05, so i = 1 and i = 2 sit 0.15 out and i = 3 sits 0.2 left.
    /// </summary>
    public void SortPlayer(int posToSort)
    {
        int PlayersCount = 0;
        PlayerInfo[] playerToSort = new PlayerInfo[playerCount];
        foreach (PlayerInfo player in Players)
        {
            if (player.gameObject.activeInHierarchy)
                if (player.PlayerPos == posToSort && !player.finish)
                    if (player.PlayerPos > 0)
                    {
                        playerToSort[PlayersCount] = player;
                        PlayersCount++;
                    }
        }
        if (PlayersCount > 0)
        {
            float offset = 0.2f / PlayersCount;
            float mainOffset = 0.1f; 
            int offsetRight = 1;
            int offsetLeft = 1;
            for (int i = 0; i < PlayersCount; i++)
            {
                if (i == 0)
                {
                    // Squares are 1-based, hence posToSort - 1; side tokens keep their own y, and
                    // only this first one takes the square's full position.
                    playerToSort[i].gameObject.transform.position = Roads[posToSort - 1].position;            
                }
                else if (i % 2 == 0)    
                {
                    playerToSort[i].gameObject.transform.position = new Vector3(Roads[posToSort - 1].position.x + (mainOffset + offset * offsetRight),
                                                                                                              playerToSort[i].gameObject.transform.position.y, 0);
                    offsetRight++;
                }
                else
                {
                    playerToSort[i].gameObject.transform.position = new Vector3(Roads[posToSort - 1].position.x - (mainOffset + offset * offsetLeft),
                                                                                                              playerToSort[i].gameObject.transform.position.y, 0);
                    offsetLeft++;
                }
            }
        }
    }

    public void SetRate(PlayerInfo pi)
    {
        pi.PlayerRate = rate;
        rate++;
        CheckForEndGame();
    }

    /// <summary>
    /// Counts finished active players: with two or more still playing the turn passes on; with
    /// exactly one left, that player is sent to the last square with the die stopped; otherwise the
    /// winner is shown.
    /// </summary>
    public void CheckForEndGame()
    {
        int finished = 0;
        foreach (PlayerInfo pi in Players)
        {
            if (pi.gameObject.activeInHierarchy)
                if (pi.finish)
                {
                    finished++;
                }
        }

        if (finished < playerCount - 1)
        {
            Index++;
        }
        else
        {
            if (finished == playerCount - 1 && playerCount > 1)
            {
                foreach (PlayerInfo pi1 in Players)
                {
                    if (pi1.gameObject.activeInHierarchy)
                        if (!pi1.finish)
                        {
                            DiceTime = false;
                            Rolling = false;
                            mySpriteRenderer.enabled = false;
                            pi1.PlayerPos = Roads.Length;
                            break;
                        }
                }
            }
            else
            {
                Win = true;
                mySpriteRenderer.enabled = false;
                selectedPlayer.gameObject.SetActive(false);
                for (int i = 0; i < Players.Length; i++)
                {
                    if (Players[i].PlayerRate == 1)
                    {
                        PlayerIcon.sprite = Players[i].GetComponent<SpriteRenderer>().sprite;
                        foreach (SpriteRenderer srs in Players[i].GetComponentsInChildren<SpriteRenderer>())
                        {
                            // GetComponentsInChildren also returns the player's own renderer, so
                            // it is skipped and the first child sprite becomes the icon
                            // background.
                            if (srs != Players[i].GetComponent<SpriteRenderer>())
                            {
                                PlayerIconBack.sprite = srs.sprite;
                                break;
                            }
                        }
                        break;
                    }
                }
                foreach (PlayerInfo pi in Players)
                {
                    if (pi.gameObject.activeInHierarchy)
                        pi.EndAnim();
                }
                // end effect// 
                GetComponent<AudioSource>().Play();
                restart.SetActive(true);
            }
        }
    }




    /// <summary>
    /// Index = 0 runs the whole setter, board check and NextTurn included, so the marker and icons
    /// start on player 0.
    /// </summary>
    void Start()
    {
        SetStar(0);
        mySpriteRenderer = GetComponent<SpriteRenderer>();
        DiceTime = true;
        Win = false;
        Rolling = false;
        Index = 0;
        selectedPlayer.transform.parent = Players[Index].transform;
        selectedPlayer.localPosition = Vector3.zero;
        rate = 1;
        playerCount = 0;
        foreach (PlayerInfo pi in Players)
        {
            if (pi.gameObject.activeInHierarchy)
                playerCount++;
        }

        SelectedBoard = PlayerPrefs.GetInt("SelectedBoard", 0);
        // Puts _checkTime one second ahead, opening the window in which an AI player's roll
        // starts.
        _checkTime = Time.time + 1f;
    }

    /// <summary>
    /// Skips finished players by bumping the raw index, wrapping at playerCount and recursing until
    /// an unfinished one is found. It then re-arms the die, parents the marker to that player and
    /// copies its sprites to the turn icons.
    /// </summary>
    public void NextTurn()
    {
        if (Players[Index].finish)
        {
            index++;

            if (Index >= playerCount)
                index = 0;

            NextTurn();
        }
        else
        {
            _checkTime = Time.time + 1f;
            DiceTime = true;
            selectedPlayer.transform.parent = Players[Index].transform;
            selectedPlayer.localPosition = Vector3.zero;
            PlayerIcon.sprite = Players[Index].GetComponent<SpriteRenderer>().sprite;
            foreach (SpriteRenderer srs in Players[Index].GetComponentsInChildren<SpriteRenderer>())
            {
                if (srs != Players[Index].GetComponent<SpriteRenderer>())
                {
                    PlayerIconBack.sprite = srs.sprite;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Ten random faces 0.1 s apart make the flicker, and the face drawn at 1 s is the roll.
    /// SetMove follows at 1.8 s, after the spin in rotateRoll ends.
    /// </summary>
    void SetRoll()
    {
        Invoke("SetNumber", 0.1f);
        Invoke("SetNumber", 0.2f);
        Invoke("SetNumber", 0.3f);
        Invoke("SetNumber", 0.4f);
        Invoke("SetNumber", 0.5f);
        Invoke("SetNumber", 0.6f);
        Invoke("SetNumber", 0.7f);
        Invoke("SetNumber", 0.8f);
        Invoke("SetNumber", 0.9f);
        Invoke("SetNumber", 1f);
        Invoke("SetMove", 1.8f);

    }

    /// <summary>
    /// Spins the die 30° clockwise and nudges it 0.01 right per step: 45 steps of at least 0.02 s
    /// give 1350° and 0.45 units.
    /// </summary>
    IEnumerator rotateRoll()
    {
        Vector3 temp;
        for (int i = 0; i < 45; i++)
        {
            transform.Rotate(0, 0, -30);
            temp = transform.position;
            temp.x += 0.01f;
            transform.position = temp;
            yield return new WaitForSeconds(0.02f);
        }


    }

    /// <summary>
    /// Integer Random.Range excludes the upper bound, so with six faces Number ends up 1 to 6.
    /// </summary>
    void SetNumber()
    {
        Number = Random.Range(0, sprites.Length);
        mySpriteRenderer.sprite = sprites[Number];
        Number = Number + 1;
    }

    void LateUpdate()
    {
        if (!Win)
        {

            if (DiceTime && Time.timeScale > 0)
            {
                transform.position = new Vector3(0, 0.55f, 0);
                transform.rotation = Quaternion.identity;
                mySpriteRenderer.enabled = true;
                // A human rolls on mouse release; an AI rolls on the first frame before
                // _checkTime. Clearing DiceTime keeps either from triggering twice.
                if ((Input.GetMouseButtonUp(0) && !Players[Index].isAi) || (Players[Index].isAi && _checkTime > Time.time))
                {
                    DiceTime = false;
                    Rolling = true;
                    StartCoroutine(rotateRoll());
                    SetRoll();
                    FindObjectOfType<SoundManager>().PlaySound(5);
                }


            }

            // Escape toggles the pause menu by stopping or restoring time; the roll check above
            // needs timeScale > 0, so no roll starts while paused.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (Time.timeScale > 0)
                {
                    pauseMenu.SetActive(true);
                    Time.timeScale = 0;
                }
                else
                {
                    pauseMenu.SetActive(false);
                    Time.timeScale = 1;
                }


            }
        }

    }
    /// <summary>
    /// Square the current player is leaving, kept so sort can re-spread the tokens still standing
    /// there 0.3 s later.
    /// </summary>
    int pos;
    void sort()
    {
        SortPlayer(pos);
    }
    /// <summary>
    /// A roll that would pass the last square is dropped, yet NextMove still runs: with 100
    /// squares, a player on 97 reaches 100 with a 3 but stays on 97 with a 4.
    /// </summary>
    void SetMove()
    {
        pos = Players[Index].PlayerPos;
        if (Players[Index].PlayerPos + Number <= Roads.Length)
        {
            Players[Index].PlayerPos = Players[Index].PlayerPos + Number;

        }
        Players[Index].NextMove();
        Invoke("sort", 0.3f);
        mySpriteRenderer.enabled = false;
        Rolling = false;
        // A 6 spawns one to three stars, since Random.Range(1, 4) excludes 4, at 0.2 s intervals.
        if (Number == 6)
        {
            FindObjectOfType<SoundManager>().PlaySounds(3, 2);
            int cnt = Random.Range(1, 4);
            for (int i = 0; i < cnt; i++)
                Invoke("CreateStar", i / 5f);
        }
    }

    void CreateStar()
    {
        Instantiate(_starObj, Vector3.zero, Quaternion.identity);
    }

    /// <summary>
    /// End of the window in which an AI's roll starts; Start and NextTurn set it one second ahead.
    /// </summary>
    private float _checkTime;
}
