using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    static string Label()
    {
        // Reads the shown player count, which each menu test uses to see whether a click was
        // accepted.
        return Get<TextMesh>("PlayerCountLabel").text;
    }

    [Fact]
    public void MoreAndFewerChangeThePlayerCountAndShowTheSlots()
    {
        // Two BtnMore clicks from the start give 3, so the menu starts at one player. Slots
        // Characters/0 to Characters/n-1 exist for n players.
        Play("click BtnMore\nclick BtnMore");
        Assert.Equal("3", Label());
        Assert.NotNull(Find("Characters/2"));
        Assert.Null(Find("Characters/3"));
        Play("click BtnFewer");
        Assert.Equal("2", Label());
        // Lowering the count removes both the last slot and its ai2 toggle.
        Assert.Null(Find("Characters/2"));
        Assert.Null(Find("ai2"));
    }

    [Fact]
    public void ThePlayerCountStaysFromOneToEight()
    {
        // BtnFewer at one player leaves the count at 1, which is the lower bound.
        Play("click BtnFewer");
        Assert.Equal("1", Label());
        Assert.NotNull(Find("Characters/0"));
        // Eight more clicks from 1 would reach 9, but the label stops at 8.
        Play(string.Concat(Enumerable.Repeat("click BtnMore\n", 8)));
        Assert.Equal("8", Label());
        Assert.NotNull(Find("Characters/7"));
    }

    [Fact]
    public void PrevAndNextCycleTheUnlockedCharacters()
    {
        Play("click BtnMore\nclick Next1");
        Assert.Equal("character2", Get<SpriteRenderer>("Player1").sprite.name);
        // Prev from character0 wraps to character7. Character8 is only reached once it has been
        // bought, as the shop test shows.
        Play("click Prev0");
        Assert.Equal("character7", Get<SpriteRenderer>("Player0").sprite.name);
        Play("click Next0");
        Assert.Equal("character0", Get<SpriteRenderer>("Player0").sprite.name);
    }

    [Fact]
    public void ClickingASlotCyclesItsColour()
    {
        Play("click 0");
        Assert.Equal("colour1", Get<SpriteRenderer>("Characters/0").sprite.name);
        // One click gives colour1, and seven more, eight in all, return to colour0, so the colours
        // cycle in eights.
        Play(string.Concat(Enumerable.Repeat("click 0\n", 7)));
        Assert.Equal("colour0", Get<SpriteRenderer>("Characters/0").sprite.name);
    }

    [Fact]
    public void AiTogglesThePlayersAi()
    {
        Play("click ai0");
        Assert.True(Manager._playersAi[0]);
        Assert.Equal("aiOn", Get<SpriteRenderer>("ai0").sprite.name);
        Play("click ai0");
        Assert.False(Manager._playersAi[0]);
        Assert.Equal("aiOff", Get<SpriteRenderer>("ai0").sprite.name);
    }

    [Fact]
    public void SubmitHandsTheChoicesToThePlayersAndShowsTheBoards()
    {
        // A single click on slot 1 gives colour2. Submit copies character, colour and AI choice
        // onto the PlayersGameObjects, then replaces the Characters panel with Boards.
        Play("click BtnMore\nclick Next1\nclick 1\nclick ai1\nclick BtnSubmit");
        Assert.Equal("character2", Manager.PlayersGameObjects[1].GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("colour2", Manager.PlayersGameObjectsBackGround[1].sprite.name);
        Assert.True(Manager.PlayersGameObjects[1].GetComponent<PlayerInfo>().isAi);
        Assert.False(Manager.PlayersGameObjects[0].GetComponent<PlayerInfo>().isAi);
        Assert.NotNull(Find("Boards"));
        Assert.Null(Find("Characters"));
    }

    [Fact]
    public void BoardArrowsCycleTheBoardsAndALockedBoardHidesStart()
    {
        // Prev from board 0 wraps to Board5, which is locked, so BtnStart is hidden. Next returns
        // to Board0, which is open without buying.
        Play("click BtnSubmit\nclick BtnBoardPrev");
        Assert.NotNull(Find("Board5"));
        Assert.Null(Find("BtnStart"));
        Play("click BtnBoardNext");
        Assert.NotNull(Find("Board0"));
        Assert.NotNull(Find("BtnStart"));
    }

    [Fact]
    public void EnoughStarsBuyALockedBoardInTheMenu()
    {
        Restart(stars: 25);
        // With 25 stars, clicking Board1/1 spends 20 and leaves 5. It saves the unlock flag, marks
        // the board bought and shows BtnStart.
        Play("click BtnSubmit\nclick BtnBoardNext\nclick Board1/1");
        Assert.Equal(5, PlayerPrefs.GetInt("star"));
        Assert.Equal("5", Get<TextMesh>("StarLabel").text);
        Assert.Equal(1, PlayerPrefs.GetInt("isBoardUnlock1"));
        Assert.Equal("bought", Get<SpriteRenderer>("Board1/1").sprite.name);
        Assert.NotNull(Find("BtnStart"));
    }

    [Fact]
    public void TooFewStarsOpenTheStarMenuAndStopTheOtherButtons()
    {
        Restart(stars: 19);
        // With 19 stars the purchase fails and opens StarMenu. While it is open, BtnBoardNext
        // leaves Board1 in place and the balance is unchanged.
        Play("click BtnSubmit\nclick BtnBoardNext\nclick Board1/1\nclick BtnBoardNext");
        Assert.NotNull(Find("StarMenu"));
        Assert.NotNull(Find("Board1"));
        Assert.Equal(19, PlayerPrefs.GetInt("star"));
        Play("click BtnStarOk\nclick BtnBoardNext");
        Assert.Null(Find("StarMenu"));
        Assert.NotNull(Find("Board2"));
    }

    [Fact]
    public void StartSavesTheBoardAndShowsTheGameATenthLater()
    {
        // Board 2 is unlocked through PlayerPrefs directly, so the test needs no star purchase.
        PlayerPrefs.SetInt("isBoardUnlock2", 1);
        Play("click BtnSubmit\nclick BtnBoardNext\nclick BtnBoardNext\nclick BtnStart");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedBoard"));
        // The game scene is still absent at 0.05 s and present at 0.15 s, and only P0 exists
        // because there is one player.
        Play("wait 0.05");
        Assert.Null(Find("Game"));
        Play("wait 0.1");
        Assert.Equal("board2", Get<SpriteRenderer>("Game/Board").sprite.name);
        Assert.Null(Find("Menu"));
        Assert.NotNull(Find("P0"));
        Assert.Null(Find("P1"));
    }

    [Fact]
    public void MuteIsKeptAcrossANewStart()
    {
        // Mute sets AudioListener.volume to 0 and is saved. After Restart the button shows
        // soundOff, and clicks print no "sound:" line until it is unmuted.
        Play("click BtnMute");
        Assert.Equal(0, AudioListener.volume);
        Restart();
        Assert.Equal("soundOff", Get<SpriteRenderer>("BtnMute").sprite.name);
        Assert.DoesNotContain("sound:", Play("click BtnMore"));
        Play("click BtnMute");
        Assert.Contains("sound: click", Play("click BtnMore"));
    }

    [Fact]
    public void ButtonsAndEscapeMoveBetweenTheScenes()
    {
        // Lines keeps only the scene changes, so each pair must be a switch into Shop or Ads
        // followed by a return to Main.
        Assert.Equal("scene: Shop\nscene: Main\n", Lines(Play("click BtnShop\nescape"), "scene:"));
        Assert.Equal("scene: Ads\nscene: Main\n", Lines(Play("click BtnAds\nescape"), "scene:"));
        Assert.Equal("scene: Shop\nscene: Main\n", Lines(Play("click BtnShop\nclick BtnBack"), "scene:"));
        Assert.Contains("open url: https://example.com/rate", Play("click BtnRate"));
        StartGame(1);
        // In a game, escape pauses and BtnHome loads Main, and timeScale must be restored to 1.
        Assert.Equal("scene: Main\n", Lines(Play("escape\nclick BtnHome"), "scene:"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapeGoesBackFromBoardsAndAsksBeforeQuitting()
    {
        Play("click BtnSubmit\nescape");
        Assert.NotNull(Find("Characters"));
        Assert.Null(Find("Boards"));
        // Escape on the character panel opens ExitMenu, which swallows BtnMore, so the count stays
        // 1.
        Play("escape\nclick BtnMore");
        Assert.NotNull(Find("ExitMenu"));
        Assert.Equal("1", Label());
        Play("click BtnNo\nclick BtnMore");
        Assert.Null(Find("ExitMenu"));
        Assert.Equal("2", Label());
        // BtnYes prints "quit" and sets Host.HasQuit, and a later BtnMore still leaves the count
        // at 2.
        Assert.Contains("quit", Play("escape\nclick BtnYes\nclick BtnMore"));
        Assert.True(Host.HasQuit);
        Assert.Equal("2", Label());
    }

    [Fact]
    public void EachSceneSetsUpTheCameraAndTheLogoSlidesIn()
    {
        // Both values are zeroed first, so the asserts prove that the Ads scene's setup restores
        // them. The aspect ratio 10/16 is 0.625.
        Time.timeScale = 0;
        Screen.sleepTimeout = 0;
        SceneManager.LoadScene("Ads");
        Play("wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(10f / 16f, Camera.main.aspect);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        SceneManager.LoadScene("Main");
        Play("wait 5");
        // After 5 s the logo rests at (0, 3, 0), and its KeyAnimations component has been removed.
        Assert.True(Find("Logo").transform.position == new Vector3(0, 3f, 0));
        Assert.Null(Get<KeyAnimations>("Logo"));
    }

    [Fact]
    public void AdsButtonsDriveTheBannerAndTheInterstitial()
    {
        Play("click BtnAds");
        // BtnMarginAlign prints a margin line and a rules line before its single android line.
        Assert.Equal(
            "ad: banner shown\nandroid: admob.admob(You've just clicked showBanner, 0)\n"
            + "ad: banner hidden\nandroid: admob.admob(You've just clicked hideBanner, 0)\n"
            + "ad: banner margins 0.3, 0.3\nandroid: admob.admob(You've just clicked margin, 0)\n"
            + "ad: banner rules ALIGN_PARENT_LEFT, CENTER_VERTICAL\nandroid: admob.admob(You've just clicked rules, 0)\n"
            + "ad: banner margins 0.1, 0\nad: banner rules ALIGN_PARENT_BOTTOM\n"
            + "android: admob.admob(You've just clicked margin&align, 0)\n",
            Play("click BtnShowBanner\nclick BtnHideBanner\nclick BtnMargin\nclick BtnRules\nclick BtnMarginAlign"));
        Assert.StartsWith("ad: interstitial shown\nandroid: admob.admob(this text show when AdOpened, 1)\n", Play("click BtnInterstitial"));
        SceneManager.LoadScene("Main");
        // Back in Main, the first BtnMore click also shows an interstitial.
        Assert.Contains("ad: interstitial shown", Play("click BtnMore"));
    }

    static string Lines(string output, string prefix)
    {
        // Each kept line gets its "\n" back, so the expected strings compare the order of the
        // changes as well as their content.
        return string.Concat(output.Split('\n').Where(l => l.StartsWith(prefix)).Select(l => l + "\n"));
    }
}
