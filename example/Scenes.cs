// The scenes Main (build index 0), Shop (1) and Ads (2), built in code from the game's classes:
// what Unity's scene files would hold. Art and sounds are blank placeholders with only a name.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each scene's objects are made inside one of the three build methods, which Host calls while
/// loading. The helpers at the end make an object, give it a sprite, text, collider, sound or
/// script, and return it so calls can be chained.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These prices become each item's Cost through Item. Shop characters cost 10, and boards cost
    /// 20 both in the shop and on the main menu's board pages.
    /// </summary>
    public const int CharacterCost = 10, BoardCost = 20;

    /// <summary>Every collider that Button has made since it was last cleared.</summary>
    static readonly List<Collider2D> colliders = new List<Collider2D>();

    /// <summary>
    /// Host gives build indices in the order names are first registered, so Main, Shop and Ads
    /// become 0, 1 and 2. Registering a name again replaces its build method without moving its
    /// index.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("Main", BuildMain);
        Host.AddScene("Shop", BuildShop);
        Host.AddScene("Ads", BuildAds);
    }

    /// <summary>
    /// Host.LoadPending calls this with its building flag set, so AddComponent wakes no script
    /// here. Each Awake and OnEnable runs afterwards, when the loader activates the roots, and
    /// scripts on objects hidden here wake only once those objects are shown.
    /// </summary>
    static void BuildMain()
    {
        MakeCamera().AddComponent<CameraShake>();
        GameObject sound = Obj("SoundManager");
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        sound.AddComponent<AudioSource>();
        // The i-th name here becomes clip i of au, eleven in all. Each is a blank clip that only
        // carries its name.
        soundManager.au = new[] { "click", "clip1", "cheer", "six", "select", "dice", "step", "clip7", "clip8", "ladder", "snake" }
            .Select(n => new AudioClip(n)).ToArray();
        soundManager.audioPlayer = Obj("AudioPlayer", sound);
        soundManager.audioPlayer.AddComponent<AudioSource>();

        GameObject managerObj = Obj("MainManager");
        MainManager manager = managerObj.AddComponent<MainManager>();
        Sound(managerObj.transform, "spend");
        manager.starMenu = Hidden(Obj("StarMenu"));
        Show(manager.starMenu, "notEnoughStars");
        Button<ResumeBtnShopGame>("BtnStarOk", manager.starMenu);
        // These are colour0 to colour7 and character0 to character15. The shop below sells
        // characters 8 to 15.
        manager._playersBackTemp = Sprites("colour", 8);
        manager._playersTemp = Sprites("character", 16);
        // Each array has one entry per player slot, and the loop below fills them.
        // PlayersGameObjects and PlayersGameObjectsBackGround are filled by BuildGame instead, so
        // they must be allocated before it runs.
        manager._playersBack = new SpriteRenderer[8];
        manager._players = new SpriteRenderer[8];
        manager._playersAiController = new AiController[8];
        manager._playersAiGObj = new GameObject[8];
        manager._playersAi = new bool[8];
        manager.PlayersGameObjects = new GameObject[8];
        manager.PlayersGameObjectsBackGround = new SpriteRenderer[8];

        manager.main = Obj("Menu");
        manager.starLabel = Text(Obj("StarLabel", manager.main, 1.65f, 3.55f));
        manager.character = Obj("Characters", manager.main);
        // The list is cleared just before the menu buttons, so BtnStarOk, made above, is left out
        // of the snapshot taken after the board pages.
        colliders.Clear();
        Sprite[] aiSprites = { new Sprite("aiOff"), new Sprite("aiOn") };
        for (int i = 0; i < 8; i++)
        {
            // i / 4 is integer division, giving two rows of four: x runs -1.5, -0.5, 0.5, 1.5, and
            // y is 1.5 for slots 0 to 3 and -0.1 for slots 4 to 7. For example, slot 5 sits at
            // (-0.5, -0.1).
            float x = i % 4 - 1.5f, y = 1.5f - i / 4 * 1.6f;
            // The slot is named by its number alone, so a path such as Characters/3 tells it apart
            // from the board items named 0 to 5. Its sprite starts out named after it and is
            // replaced by the slot's colour just below.
            SelectOtherPlayer slot = Button<SelectOtherPlayer>(i.ToString(), manager.character, x, y);
            manager._playersBack[i] = slot.GetComponent<SpriteRenderer>();
            manager._playersBack[i].sprite = manager._playersBackTemp[i];
            manager._players[i] = Obj("Player" + i, slot.gameObject).AddComponent<SpriteRenderer>();
            // The loop runs for step -1 and 1 only: Prev sits at x -0.35 and Next at x 0.35 beside
            // the slot, each holding its slot in playerNum and the step in number.
            for (int step = -1; step <= 1; step += 2)
            {
                NextChangePlayerCount arrow = Button<NextChangePlayerCount>((step < 0 ? "Prev" : "Next") + i, slot.gameObject, 0.35f * step, 0);
                arrow.playerNum = i;
                arrow.number = step;
            }
            // The AI button is made under Characters rather than under the slot, 0.6 below the
            // slot. All eight share one two-sprite array and start on aiOff.
            AiController ai = Button<AiController>("ai" + i, manager.character, x, y - 0.6f);
            ai.sprites = aiSprites;
            ai.GetComponent<SpriteRenderer>().sprite = aiSprites[0];
            manager._playersAiController[i] = ai;
            manager._playersAiGObj[i] = ai.gameObject;
        }
        Button<NextSelectPlayerCount>("BtnFewer", manager.character, -0.6f, -2f).number = -1;
        Button<NextSelectPlayerCount>("BtnMore", manager.character, 0.6f, -2f).number = 1;
        manager.PlayerCountLabel = Text(Obj("PlayerCountLabel", manager.character, 0, -2f));
        Button<SubmitGame>("BtnSubmit", manager.character, 0, -2.8f);
        AudioController mute = Button<AudioController>("BtnMute", manager.main, -1.6f, -3.5f);
        mute.on = new Sprite("soundOn");
        mute.off = new Sprite("soundOff");
        // Each levelName must match a name given to Host.AddScene in Register.
        Button<OpenLevel>("BtnShop", manager.main, -0.5f, -3.5f).levelName = "Shop";
        Button<OpenLevel>("BtnAds", manager.main, 0.5f, -3.5f).levelName = "Ads";
        Button<OpenUrl>("BtnRate", manager.main, 1.6f, -3.5f).url = "https://example.com/rate";
        // The logo is placed at y 6, with _dest at y 3, animSpeed 5 and delayTime 0.5.
        KeyAnimations logo = Obj("Logo", manager.main, 0, 6f).AddComponent<KeyAnimations>();
        Show(logo.gameObject, "logo");
        logo.delayTime = 0.5f;
        logo.animSpeed = 5;
        logo._dest = new Vector3(0, 3f, 0);

        // The board pages start hidden inside Menu. BoardBackAndroid gets Characters as toShow and
        // the Boards object itself as toDisable.
        manager.board = Hidden(Obj("Boards", manager.main));
        BoardBackAndroid boardBack = manager.board.AddComponent<BoardBackAndroid>();
        boardBack.toShow = manager.character;
        boardBack.toDisable = manager.board;
        Button<BoardSelect>("BtnBoardPrev", manager.board, -1.8f, 0).incOrDecValue = -1;
        Button<BoardSelect>("BtnBoardNext", manager.board, 1.8f, 0).incOrDecValue = 1;
        // Pages board0 to board5 each get a buyable item costing BoardCost with no picture, since
        // the page itself shows the board sprite. The shop below sells only boards 1 to 5.
        manager.boardSelectionSp = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            manager.boardSelectionSp[i] = Obj("Board" + i, manager.board);
            Show(manager.boardSelectionSp[i], "board" + i);
            Item<IsBoughtBoardGame>(i.ToString(), manager.boardSelectionSp[i], BoardCost, null);
        }
        manager.btnStart = Button<StartGame>("BtnStart", manager.board, 0, -2.5f).gameObject;

        // Escape in Characters stops every menu collider made above while ExitMenu is open.
        Collider2D[] menuColliders = colliders.ToArray();
        // The snapshot is taken before BtnYes and BtnNo are made, so neither button is in the
        // array that BackMain and BtnNo are given.
        BackMain backMain = Obj("BackMain", manager.character).AddComponent<BackMain>();
        backMain.exitMenu = Hidden(Obj("ExitMenu", backMain.gameObject));
        backMain.cols = menuColliders;
        Show(backMain.exitMenu, "exitQuestion");
        Button<ExitGame>("BtnYes", backMain.exitMenu, -0.5f, 0);
        ResumeBtn no = Button<ResumeBtn>("BtnNo", backMain.exitMenu, 0.5f, 0);
        no.pauseMenu = backMain.exitMenu;
        no.cols = menuColliders;

        // The game objects go into the same scene, after the menu arrays they write into.
        BuildGame(manager);
    }

    /// <summary>
    /// Builds the hidden Game root: the board, the dice with its GameManager, a hundred squares,
    /// eight player pieces and the pause menu. It writes into arrays on manager that BuildMain
    /// allocated.
    /// </summary>
    static void BuildGame(MainManager manager)
    {
        GameObject game = manager.game = Hidden(Obj("Game"));
        manager.boardSp = Obj("Board", game).AddComponent<SpriteRenderer>();
        GameObject dice = Obj("Dice", game);
        GameManager gm = dice.AddComponent<GameManager>();
        dice.AddComponent<SpriteRenderer>();
        Sound(dice.transform, "win");
        // sprites[k] is dice(k+1), so dice1 is at index 0 and dice6 at index 5.
        gm.sprites = Enumerable.Range(1, 6).Select(n => new Sprite("dice" + n)).ToArray();
        // Square n is Roads[n - 1], on a 10 by 10 zig-zag that runs right to left on odd rows.
        GameObject roads = Obj("Roads", game);
        gm.Roads = new Transform[100];
        for (int n = 1; n <= 100; n++)
        {
            // Worked example: n = 15 gives row 1, which is odd, so col = 9 - 4 = 5 and the square
            // sits at (0.2, -0.8). n = 1 sits at (-1.8, -1.2), and n = 100 (row 9, col 0) at
            // (-1.8, 2.4).
            int row = (n - 1) / 10, col = row % 2 == 0 ? (n - 1) % 10 : 9 - (n - 1) % 10;
            gm.Roads[n - 1] = Obj("R" + n, roads, 0.4f * col - 1.8f, 0.4f * row - 1.2f).transform;
        }
        // A prefab is never active in the hierarchy, so the Star script here gets no messages, and
        // Look and Find skip it. Only copies made by Instantiate come into play. This one star is
        // given to GameManager and to every PlayerInfo.
        GameObject star = Host.Prefab("Star");
        Show(star, "star");
        star.AddComponent<Star>();
        gm._starObj = star;
        gm.Players = new PlayerInfo[8];
        for (int i = 0; i < 8; i++)
        {
            // All eight pieces start at (-2.2, -1.6), below and to the left of square 1 at (-1.8,
            // -1.2).
            GameObject p = manager.PlayersGameObjects[i] = Obj("P" + i, game, -2.2f, -1.6f);
            p.AddComponent<SpriteRenderer>();
            Sound(p.transform, "finish");
            PlayerInfo info = gm.Players[i] = p.AddComponent<PlayerInfo>();
            info.playerNumber = i;
            info._starObj = star;
            manager.PlayersGameObjectsBackGround[i] = Obj("Background", p).AddComponent<SpriteRenderer>();
            // The Rate label starts hidden, 0.3 above its piece.
            info.txtLabel = Text(Hidden(Obj("Rate", p, 0, 0.3f)));
        }
        gm.selectedPlayer = Obj("Marker", game).transform;
        Show(gm.selectedPlayer.gameObject, "marker");
        gm.PlayerIcon = Obj("TurnIcon", game, -1.6f, 3.3f).AddComponent<SpriteRenderer>();
        gm.PlayerIconBack = Obj("TurnIconBack", game, -1.6f, 3.3f).AddComponent<SpriteRenderer>();
        gm.starLabel = Text(Obj("GameStarLabel", game, 1.65f, 3.55f));
        // Hidden takes the GameObject, not the RestartGame script that Button returns.
        gm.restart = Hidden(Button<RestartGame>("BtnRestart", game, 0, -3.2f).gameObject);
        gm.pauseMenu = Hidden(Obj("PauseMenu", game));
        Show(gm.pauseMenu, "paused");
        // BtnResume gets an empty cols array, unlike BtnNo, which shares the menu snapshot.
        ResumeBtn resume = Button<ResumeBtn>("BtnResume", gm.pauseMenu, 0, 0.5f);
        resume.pauseMenu = gm.pauseMenu;
        resume.cols = new Collider2D[0];
        // Loading Main again rebuilds every object through BuildMain, because loading clears all
        // objects first.
        Button<OpenLevel>("BtnHome", gm.pauseMenu, 0, -0.5f).levelName = "Main";
        Obj("winners", game);
    }

    /// <summary>
    /// Builds three tab pages as roots: character pages under TabCharacters, board pages under
    /// TabBoards and a buy button under TabStars.
    /// </summary>
    static void BuildShop()
    {
        MakeCamera();
        GameObject shopObj = Obj("ShopManager");
        ShopManager shop = shopObj.AddComponent<ShopManager>();
        Sound(shopObj.transform, "spend");
        shopObj.AddComponent<BackAndroid>().ParentLeveleName = "Main";
        shop.starLabel = Text(Obj("StarLabel", null, 1.65f, 3.55f));
        shop.starMenu = Hidden(Obj("StarMenu"));
        Show(shop.starMenu, "notEnoughStars");
        Button<ResumeBtnShop>("BtnStarOk", shop.starMenu, -0.5f, 0).num = 0;
        Button<ResumeBtnShop>("BtnGetStars", shop.starMenu, 0.5f, 0).num = 2;
        // The three tab pages are roots, and none is hidden here.
        shop.tabsMenu = new[] { "TabCharacters", "TabBoards", "TabStars" }.Select(t => Obj(t)).ToArray();
        shop.tabsBtn = new SpriteRenderer[3];
        for (int i = 0; i < 3; i++)
        {
            // Tab0 to Tab2 sit at x -1, 0 and 1. Num is the loop index i, which is also the
            // position of the matching page in tabsMenu and of the sprites tabOff i and tabOn i.
            TabsBtnController tab = Sound(Button<TabsBtnController>("Tab" + i, null, i - 1f, 2.8f), "click");
            tab.Num = i;
            shop.tabsBtn[i] = tab.GetComponent<SpriteRenderer>();
        }
        shop.inActiveBtn = Sprites("tabOff", 3);
        shop.activeBtn = Sprites("tabOn", 3);
        // Two pages of four characters (8 to 15), five pages of one board (1 to 5).
        shop.charactersMenu = new GameObject[2];
        for (int page = 0; page < 2; page++)
        {
            shop.charactersMenu[page] = Obj("CharacterPage" + page, shop.tabsMenu[0]);
            for (int k = 0; k < 4; k++)
            {
                // Worked example: page 1, k 2 gives n = 14 at x 0.5, with picture character14. The
                // position is set after Item returns, so it replaces the (0, 0) that Button gave.
                int n = 8 + page * 4 + k;
                Item<IsBought>(n.ToString(), shop.charactersMenu[page], CharacterCost, "character" + n).transform.localPosition = new Vector3(k - 1.5f, 0, 0);
            }
        }
        Sound(Button<NextCharactersMenu>("BtnCharPrev", shop.tabsMenu[0], -2f, 0), "click").Num = -1;
        Sound(Button<NextCharactersMenu>("BtnCharNext", shop.tabsMenu[0], 2f, 0), "click").Num = 1;
        shop.boardMenu = new GameObject[5];
        // Board n goes into boardMenu[n - 1], so boards 1 to 5 fill indices 0 to 4 and show
        // pictures board1 to board5.
        for (int n = 1; n <= 5; n++)
        {
            shop.boardMenu[n - 1] = Obj("BoardPage" + n, shop.tabsMenu[1]);
            Item<IsBoughtBoard>(n.ToString(), shop.boardMenu[n - 1], BoardCost, "board" + n);
        }
        Sound(Button<NextBoardMenu>("BtnBoardPrev", shop.tabsMenu[1], -2f, 0), "click").Num = -1;
        Sound(Button<NextBoardMenu>("BtnBoardNext", shop.tabsMenu[1], 2f, 0), "click").Num = 1;
        Button<Buy>("BtnBuy", shop.tabsMenu[2]);
        Button<OpenLevel>("BtnBack", null, -1.6f, -3.5f).levelName = "Main";
    }

    /// <summary>
    /// Makes six ad buttons spaced 0.8 apart from y 2 down to y -2, plus a BackAndroid that points
    /// back to Main.
    /// </summary>
    static void BuildAds()
    {
        MakeCamera();
        Button<clickToShowBanner>("BtnShowBanner", null, 0, 2f);
        Button<clickToHideBanner>("BtnHideBanner", null, 0, 1.2f);
        Button<clickToShowMargin>("BtnMargin", null, 0, 0.4f);
        Button<clickToShowRules>("BtnRules", null, 0, -0.4f);
        Button<clickToShowMarginAndThenAlign>("BtnMarginAlign", null, 0, -1.2f);
        Button<clicktoloadinterstitial>("BtnInterstitial", null, 0, -2f);
        Obj("BackAndroid").AddComponent<BackAndroid>().ParentLeveleName = "Main";
    }

    /// <summary>
    /// Each scene makes its own camera at z -10, since loading a scene clears every object.
    /// </summary>
    static GameObject MakeCamera()
    {
        GameObject camera = Obj("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraAspect>();
        return camera;
    }

    /// <summary>A buyable item: its lock or bought sprite, a cost label, a sound and, in the shop, a picture.</summary>
    static T Item<T>(string name, GameObject parent, int cost, string picture) where T : MonoBehaviour, new()
    {
        // fields is dynamic, so Cost, bought, buyBtn and costLabel are bound by name at run time.
        // Each T used here needs members with those names and assignable types, or the assignment
        // throws.
        T item = Sound(Button<T>(name, parent), "buy");
        dynamic fields = item;
        fields.Cost = cost;
        fields.bought = new Sprite("bought");
        // buyBtn is the item's own renderer from Button. Its sprite, first named after the item,
        // becomes locked.
        SpriteRenderer buyBtn = fields.buyBtn = item.GetComponent<SpriteRenderer>();
        buyBtn.sprite = new Sprite("locked");
        fields.costLabel = Text(Obj("Cost", item.gameObject, 0, -0.4f));
        // Main's board items pass null because their page already shows the board.
        if (picture != null)
            Show(Obj("Picture", item.gameObject, 0, 0.4f), picture);
        return item;
    }

    /// <summary>An object with a sprite named after it, a collider and the script T.</summary>
    static T Button<T>(string name, GameObject parent, float x = 0, float y = 0) where T : MonoBehaviour, new()
    {
        // Every collider goes into colliders, which BuildMain snapshots. The script is added last,
        // so the sprite and collider are already on the object.
        GameObject o = Obj(name, parent, x, y);
        Show(o, name);
        colliders.Add(o.AddComponent<Collider2D>());
        return o.AddComponent<T>();
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y end up relative to the parent. A null
    /// parent makes a root.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    /// <summary>
    /// Returns the same object so the call can wrap an Obj or Button call.
    /// </summary>
    static GameObject Hidden(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    /// <summary>
    /// Each call adds a new SpriteRenderer whose blank sprite carries only the given name.
    /// </summary>
    static void Show(GameObject o, string sprite)
    {
        o.AddComponent<SpriteRenderer>().sprite = new Sprite(sprite);
    }

    static TextMesh Text(GameObject o)
    {
        // The text starts as an empty string, so Look prints it as "" rather than leaving it null.
        TextMesh text = o.AddComponent<TextMesh>();
        text.text = "";
        return text;
    }

    static T Sound<T>(T component, string clip) where T : Component
    {
        // Sets the clip but plays nothing, and returns the component for chaining.
        component.gameObject.AddComponent<AudioSource>().clip = new AudioClip(clip);
        return component;
    }

    static Sprite[] Sprites(string name, int count)
    {
        // For example, Sprites("colour", 8) gives colour0 to colour7, each at the index matching
        // its number.
        return Enumerable.Range(0, count).Select(i => new Sprite(name + i)).ToArray();
    }
}
