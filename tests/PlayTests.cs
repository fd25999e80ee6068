/*
 * These tests play the board game started through StartGame: Roll seeds the die for a chosen face,
 * and Place sets a token on a square. They then check GameManager's turn Index and rolled Number,
 * each PlayerInfo's PlayerPos and PlayerRate, and the token's position against Roads, where square
 * n is Roads[n - 1].
 */
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void AClickRollsAndTheTokenWalksThatManySquares()
    {
        GameManager gm = StartGame(2);
        // A three moves player 0 to square 3 at Roads[2] and passes the turn to Index 1.
        Roll(3);
        Assert.Equal(3, gm.Number);
        Assert.Equal(3, Player(0).PlayerPos);
        Assert.True(Player(0).transform.position == gm.Roads[2].position);
        Assert.Equal(1, gm.Index);
    }

    [Fact]
    public void AnAiRollsByItself()
    {
        // With ai0 set, player 0 rolls without a click within 4 s.
        GameManager gm = StartGame(2, setup: "click ai0\n");
        Play("wait 4");
        Assert.Equal(gm.Number, Player(0).PlayerPos);
        Assert.Equal(1, gm.Index);
    }

    [Fact]
    public void ASixKeepsTheTurnAndTurnsWrapAtThePlayerCount()
    {
        GameManager gm = StartGame(2);
        // A six leaves Index at 0, a two passes to 1, and another two wraps back to 0. Player 0
        // has then walked 6 + 2 = 8 squares.
        Roll(6);
        Assert.Equal(0, gm.Index);
        Roll(2);
        Assert.Equal(1, gm.Index);
        Roll(2);
        Assert.Equal(0, gm.Index);
        Assert.Equal(8, Player(0).PlayerPos);
    }

    [Fact]
    public void ARollPastTheLastSquareLeavesTheToken()
    {
        GameManager gm = StartGame(2);
        // 97 + 4 goes past the last square, so the token stays at 97 and the turn still passes.
        Place(0, 97);
        Roll(4);
        Assert.Equal(97, Player(0).PlayerPos);
        Assert.True(Player(0).transform.position == gm.Roads[96].position);
        Assert.Equal(1, gm.Index);
    }

    [Theory]
    [InlineData(0, 71, 91)]
    [InlineData(0, 87, 24)]
    [InlineData(1, 72, 91)]
    [InlineData(1, 87, 36)]
    [InlineData(2, 8, 31)]
    [InlineData(2, 19, 5)]
    [InlineData(3, 8, 8)]
    public void EachBoardHasItsLaddersAndSnakes(int board, int square, int end)
    {
        GameManager gm = StartGame(1, board);
        // The token is placed one square before the tested one and rolls 1 to land on it, for
        // example 71 to 91 on board 0. Board 3, square 8 has nothing, so it ends where it landed.
        Place(0, square - 1);
        Roll(1);
        Assert.Equal(end, Player(0).PlayerPos);
        Assert.True(Player(0).transform.position == gm.Roads[end - 1].position);
    }

    [Fact]
    public void ASnakeShakesTheCamera()
    {
        StartGame(1);
        // Square 16 + 1 lands on 17, whose snake leads to 7. The 120 frames must move the camera
        // and then bring it back to where it stood.
        Place(0, 16);
        Vector3 stand = Camera.main.transform.position;
        Roll(1, wait: 1);
        bool moved = false;
        for (int i = 0; i < 120; i++)
        {
            Host.Frame(Host.FrameTime);
            moved |= Camera.main.transform.position != stand;
        }
        Assert.Equal(7, Player(0).PlayerPos);
        Assert.True(moved);
        Assert.True(Camera.main.transform.position == stand);
    }

    [Fact]
    public void ASixThrowsStarsThatAddToTheSavedTotal()
    {
        StartGame(1);
        // A six adds 1 to 3 stars to the saved total, and every Star object is gone once it has
        // been counted.
        Roll(6);
        int stars = PlayerPrefs.GetInt("star");
        Assert.InRange(stars, 1, 3);
        Assert.Equal(stars.ToString(), Get<TextMesh>("GameStarLabel").text);
        Assert.Empty(Object.FindObjectsOfType<Star>());
    }

    [Fact]
    public void WhenOneIsLeftItIsWalkedHomeAndTheWinnerIsShown()
    {
        GameManager gm = StartGame(2, setup: "click Next1\n");
        // Player 0 reaches 100 and ranks 1. Player 1, the only one left, is walked home to rank 2,
        // and the winner's icon shows character0 on colour0.
        Place(0, 99);
        Place(1, 90);
        Roll(1, wait: 10);
        Assert.Equal(1, Player(0).PlayerRate);
        Assert.Equal(2, Player(1).PlayerRate);
        Assert.True(gm.Win);
        Assert.Equal("character0", gm.PlayerIcon.sprite.name);
        Assert.Equal("colour0", gm.PlayerIconBack.sprite.name);
        Assert.InRange(PlayerPrefs.GetInt("star"), 6, 10);
        Assert.NotNull(Find("BtnRestart"));
        Assert.NotNull(Find("winners/P0"));
        Assert.True(Player(1).transform.position == new Vector3(-1.243396f, -2.4f, 0));
        Assert.Contains("scene: Main", Play("click BtnRestart"));
        Assert.NotNull(Find("BtnSubmit"));
    }

    [Fact]
    public void AlonePlayerWinsOnReachingTheLastSquare()
    {
        GameManager gm = StartGame(1);
        Place(0, 99);
        Roll(1);
        Assert.True(gm.Win);
        Assert.Equal(1, Player(0).PlayerRate);
        Assert.NotNull(Find("BtnRestart"));
    }

    [Fact]
    public void EscapePausesTheGameAndEscapeOrResumeGoesOn()
    {
        GameManager gm = StartGame(1);
        Play("escape");
        Assert.NotNull(Find("PauseMenu"));
        Assert.Equal(0, Time.timeScale);
        float time = Time.time;
        // While paused, Time.time does not advance and a click does not roll, so DiceTime stays
        // true.
        Play("click\nwait 1");
        Assert.Equal(time, Time.time);
        Assert.True(gm.DiceTime);
        Play("escape");
        Assert.Null(Find("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
        Play("escape\nclick BtnResume");
        Assert.Null(Find("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
    }
}
