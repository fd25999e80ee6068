/*
 * These tests open the shop from the Main scene and check tab and page switching and character and
 * board purchases against the saved star balance and unlock flags.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void TabsAndPagesCycleWrapping()
    {
        Play("click BtnShop\nclick Tab1");
        Assert.NotNull(Find("TabBoards"));
        Assert.Null(Find("TabCharacters"));
        Assert.Equal("tabOn1", Get<SpriteRenderer>("Tab1").sprite.name);
        Assert.Equal("tabOff0", Get<SpriteRenderer>("Tab0").sprite.name);
        // Board pages wrap backwards from page 0 to BoardPage5.
        Play("click BtnBoardPrev");
        Assert.NotNull(Find("BoardPage5"));
        Play("click BtnBoardNext");
        Assert.NotNull(Find("BoardPage1"));
        Play("click Tab0\nclick BtnCharNext");
        Assert.NotNull(Find("CharacterPage1"));
        // The character tab has two pages, so Next from page 1 wraps to page 0.
        Play("click BtnCharNext");
        Assert.NotNull(Find("CharacterPage0"));
    }

    [Fact]
    public void ABoughtCharacterJoinsTheMenusCycle()
    {
        Restart(stars: 10);
        // Character 8 costs all 10 stars. It loses its Cost label and then appears when Prev0
        // cycles back from character0 in the menu.
        Play("click BtnShop\nclick 8");
        Assert.Equal(0, PlayerPrefs.GetInt("star"));
        Assert.Equal(1, PlayerPrefs.GetInt("isPlayerUnlock8"));
        Assert.Equal("bought", Get<SpriteRenderer>("8").sprite.name);
        Assert.Null(Find("8/Cost"));
        Play("click BtnBack\nclick Prev0");
        Assert.Equal("character8", Get<SpriteRenderer>("Player0").sprite.name);
    }

    [Fact]
    public void ABoardIsBoughtInTheShop()
    {
        Restart(stars: 20);
        // In the shop, board 1 costs 20 stars.
        Play("click BtnShop\nclick Tab1\nclick 1");
        Assert.Equal(0, PlayerPrefs.GetInt("star"));
        Assert.Equal(1, PlayerPrefs.GetInt("isBoardUnlock1"));
        Assert.Equal("0", Get<TextMesh>("StarLabel").text);
    }

    [Fact]
    public void TooFewStarsOpenTheStarMenuAndGetStarsGoesToTheStarsTab()
    {
        Restart(stars: 9);
        // With 9 stars StarMenu opens and blocks the click on Tab1. BtnGetStars closes it and
        // switches to the stars tab.
        Play("click BtnShop\nclick 8\nclick Tab1");
        Assert.NotNull(Find("StarMenu"));
        Assert.NotNull(Find("TabCharacters"));
        Assert.Equal(0, PlayerPrefs.GetInt("isPlayerUnlock8"));
        Play("click BtnGetStars");
        Assert.Null(Find("StarMenu"));
        Assert.NotNull(Find("TabStars"));
        Assert.Null(Find("TabCharacters"));
    }
}
