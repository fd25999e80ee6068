/*
 * One player's token on the board, moving square by square along gm.Roads. It has two modes. In
 * the first, while gm's Rolling, DiceTime and Win are false, it walks step by step until
 * exPlayerPos catches up with PlayerPos. In the second, set by resetTime, it glides straight to
 * _basePos for ladder and snake jumps and for parking after finishing. Reaching the last road
 * square marks the token finished, calls gm.SetRate and spawns a few Star objects. PlayerRate is
 * the finishing place, and a positive value picks a parking spot on the finish row.
 */
using UnityEngine;

public class PlayerInfo : MonoBehaviour
{
    /// <summary>
    /// exPlayerPos is the number of squares reached so far, and PlayerPos is the number the token
    /// has to reach.
    /// </summary>
    public int exPlayerPos;
    public int PlayerPos;
    public int playerNumber;
    public bool finish;
    public bool isAi;
    public GameObject _starObj;
    public TextMesh txtLabel;
    int playerRate;
    /// <summary>
    /// Writes the place to the label. Only places greater than 0 move the parking target.
    /// </summary>
    public int PlayerRate
    {
        get{ return playerRate; }
        set{
            playerRate = value;
            txtLabel.text = value.ToString();
            if(value > 0)
            {
                SetEndPos();
            }
        }
    }
    GameManager gm;
    void Start()
    {
        exPlayerPos = 0;
        PlayerPos = 0;
        finish = false;
        // Assigning 0 sets the label to "0" and leaves _basePos alone. _basePos is then set to the
        // starting position on the next line.
        PlayerRate = 0;
        _basePos = transform.position;
        resetTime = false;
        gm = FindObjectOfType<GameManager>();
    }
    /// <summary>
    /// The finish row sits at y = -2.4, with x stepping 0.5 per place from about -1.74 for place 1
    /// to 1.76 for place 8. For example, place 3 gives x ≈ -0.74. Any other place leaves x at 0.
    /// </summary>
    void SetEndPos()
    {
        _basePos = new Vector3(0f, -2.4f, 0f);
        switch (playerRate)
        {
            case 1:
            _basePos.x = -1.743395f;
            break;
            case 2:
            _basePos.x = -1.243396f;
            break;
            case 3:
            _basePos.x = -0.743396f;
            break;
            case 4:
            _basePos.x = -0.243396f;
            break;
            case 5:
            _basePos.x = 0.2566065f;
            break;
            case 6:
            _basePos.x = 0.756606f;
            break;
            case 7:
            _basePos.x = 1.256606f;
            break;
            case 8:
            _basePos.x = 1.756606f;
            break;
        }
    }
    //--------------------MOVE--------------------
    float speed = 5f;
    Vector3 firstPos, newPos;
    float startTime;
    void LateUpdate()
    {
        if(!resetTime)
        {
            if(!gm.Rolling && !gm.DiceTime && !gm.Win && !finish)
            {
                if(exPlayerPos != PlayerPos)
                {
                    // The lerp parameter is the elapsed time times speed. For example, 0.1 s after
                    // NextMove it is 0.5, so the token is halfway. Vector3.Lerp clamps at 1, so
                    // the token lands exactly on newPos and the else branch then runs.
                    if(transform.position != newPos)
                    {
                        //---------------MOVE OBJ SLOOWLY---------------
                        float distCovered = (Time.time - startTime) * speed;
                        transform.position = Vector3.Lerp(firstPos, newPos, distCovered);
                    }
                    else
                    {
                        // The step is counted only after arriving. NextMove then aims at the
                        // following square, or finishes the token if the road has run out.
                        ++exPlayerPos;
                        NextMove();
                        FindObjectOfType<SoundManager>().PlaySound(6);
                    }
                }
                else
                {
                    // With no steps left, gm.Index is incremented only when it equals
                    // playerNumber. A finished token never reaches this branch.
                    if(gm.Index == playerNumber)
                    {
                        ++gm.Index;
                    }
                }
            }
        }    
        else
        {
            if(transform.position != _basePos)
            {
                // Uses the same timing as a step, multiplied by _secSpeed. At 1 the glide takes
                // 0.2 s, and after EndAnim (0.05) it takes 4 s.
                float distCovered = (Time.time - startTime) * speed * _secSpeed;
                transform.position = Vector3.Lerp(firstPos, _basePos, distCovered);
            }
            else
            {
                // Ending the glide returns the token to walk mode. The first-place token is also
                // reparented under the object named "winners".
                resetTime = false;
                if(PlayerRate == 1)
                {
                    transform.parent = GameObject.Find("winners").transform;
                }
            }
        }
    }
    /// <summary>
    /// Restarts the step timer from the current position and aims at Roads[exPlayerPos]. Once
    /// exPlayerPos reaches Roads.Length the token is finished instead. Random.Range with ints
    /// excludes its upper bound, so 3 to 5 stars are spawned, 0.2 s apart.
    /// </summary>
    public void NextMove()
    {
        startTime = Time.time;
        firstPos = transform.position;
        if(exPlayerPos < gm.Roads.Length)
        {
            newPos = gm.Roads[exPlayerPos].position; 
        }
        else
        {
            finish = true;
            gm.SetRate(this);
            GetComponent<AudioSource>().Play();
            int cnt = Random.Range(3, 6);
            for (int i = 0; i < cnt; i++)
            {
                Invoke("CreateStar", i/5f);
            }
        }
    }
    void CreateStar()
    {
        Instantiate(_starObj, transform.position, Quaternion.identity);
    }
    /// <summary>
    /// Pos is a Roads index. Setting both counters to Pos+1 means no walking steps remain, and the
    /// next step after the jump would aim at Roads[Pos+1]. The target is stored in _basePos so the
    /// jump uses the glide mode.
    /// </summary>
    public void Ladders(int Pos)
    {
        FindObjectOfType<SoundManager>().PlaySounds(6, 9);
        startTime = Time.time;
        firstPos = transform.position;
        _basePos = gm.Roads[Pos].position;
        resetTime = true;
        exPlayerPos = Pos+1;
        PlayerPos = Pos+1;
        // Invoked by name after 0.3 s, so the string must match the sort method.
        Invoke("sort", 0.3f);
    }
    void sort()
    {
        gm.SortPlayer(PlayerPos);
        // exPlayerPos equals Roads.Length only when Pos was the last square, so a jump onto the
        // last square finishes the token.
        if(exPlayerPos == gm.Roads.Length)
        {
            finish = true;
            gm.SetRate(this);
            GetComponent<AudioSource>().Play();
            int cnt = Random.Range(3, 6);
            for (int i = 0; i < cnt; i++)
            {
                Invoke("CreateStar", i/5f);
            }
        }
    }
    /// <summary>
    /// Works the same way as Ladders, with a different second sound and a shake from the
    /// CameraShake component, which the main camera must carry.
    /// </summary>
    public void Snakes(int Pos)
    {
        FindObjectOfType<SoundManager>().PlaySounds(6, 10);
        startTime = Time.time;
        firstPos = transform.position;
        _basePos = gm.Roads[Pos].position;
        resetTime = true;
        exPlayerPos = Pos+1;
        PlayerPos = Pos+1;
        Camera.main.GetComponent<CameraShake>().Shake();
        Invoke("sort", 0.3f);
    }
    /// <summary>
    /// While true, LateUpdate only glides toward _basePos and skips the walking and turn logic.
    /// </summary>
    bool resetTime;
    float _secSpeed = 1f;
    Vector3 _basePos;
    /// <summary>
    /// Starts a slow glide toward the parking spot chosen by PlayerRate and shows the place label.
    /// </summary>
    public void EndAnim()
    {
        txtLabel.gameObject.SetActive(true);
        _secSpeed = 0.05f;
        startTime = Time.time;
        firstPos = transform.position;
        resetTime = true;
    }
}
