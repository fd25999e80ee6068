using System;
using Object = UnityEngine.Object;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in holds one world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's Main scene on a preferences file of the test's own, and plays
/// commands as a player types them.</summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Restart();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    /// <summary>A new start of the example, keeping what was saved.</summary>
    protected void Restart(int stars = -1)
    {
        if (stars >= 0)
        {
            PlayerPrefs.SetInt("star", stars);
            PlayerPrefs.Save();
        }
        Host.Reset(prefs);
        Scenes.Register();
        SceneManager.LoadScene("Main");
    }

    /// <summary>Plays the commands, one a line, and returns what they printed.</summary>
    protected string Play(string commands)
    {
        int start = output.GetStringBuilder().Length;
        Program.Run(new StringReader(commands));
        return output.ToString().Substring(start);
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static MainManager Manager
    {
        get { return Object.FindObjectOfType<MainManager>(); }
    }

    /// <summary>Sets players, submits, unlocks and picks the board, starts and returns the game.</summary>
    protected GameManager StartGame(int players, int board = 0, string setup = "")
    {
        PlayerPrefs.SetInt("isBoardUnlock" + board, 1);
        Play(string.Concat(Enumerable.Repeat("click BtnMore\n", players - 1)) + setup + "click BtnSubmit\n"
            + string.Concat(Enumerable.Repeat("click BtnBoardNext\n", board)) + "click BtnStart\nwait 0.2");
        return Object.FindObjectOfType<GameManager>();
    }

    protected static PlayerInfo Player(int i)
    {
        return Get<PlayerInfo>("P" + i);
    }

    /// <summary>Puts a token on a square, as if it had walked there.</summary>
    protected static void Place(int player, int square)
    {
        PlayerInfo p = Player(player);
        p.PlayerPos = p.exPlayerPos = square;
        p.transform.position = Object.FindObjectOfType<GameManager>().Roads[square - 1].position;
    }

    /// <summary>Seeds the die so that the next roll shows face, then clicks and waits for the move.</summary>
    protected void Roll(int face, int wait = 4)
    {
        for (int seed = 0; ; seed++)
        {
            UnityEngine.Random.InitState(seed);
            int last = 0;
            for (int i = 0; i < 10; i++)
                last = UnityEngine.Random.Range(0, 6);
            if (last == face - 1)
            {
                UnityEngine.Random.InitState(seed);
                break;
            }
        }
        Play("click\nwait " + wait);
    }
}
