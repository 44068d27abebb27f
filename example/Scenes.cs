// The host's share of Unity's work: it builds scene 0 and scene 1 in code, as the Unity editor's scenes
// (which are not here) would hold them, puts each script on its object, fills the scripts' public fields
// from what their names name, and wires the buttons. No game rule lives here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Game builds in a fixed order. It makes every object and records it in objects under its Key,
/// then takes the prefabs out of the scene and stores plain data in values. Only after that does it
/// add scripts, whose Script call fills their fields from those two tables, and last it wires
/// buttons to the script instances it got back. Both tables are static and cleared at the start of
/// Game, so each build of scene 1 starts from empty tables.
/// </summary>
public static class Scenes
{
    // The 26 city squares with the names and prices that Mort_RedeemScript gives them. No file of the game
    // gives rent and mortgage: here the mortgage value is half the price and the rent a tenth of it.
    static readonly int[] citySquares = { 1, 2, 3, 4, 6, 8, 10, 11, 12, 13, 14, 15, 17, 19, 21, 22, 23, 24, 25, 26, 28, 30, 32, 33, 34, 35 };
    /// <summary>
    /// cityNames and cityPrices run parallel to citySquares: index 0 is square 1, named DUBAI,
    /// price 8500, which gives a mortgage value of 4250 and a rent of 850 further down in Game. All
    /// three arrays hold 26 entries, and the ten squares left out are 0, 5, 7, 9, 16, 18, 20, 27,
    /// 29 and 31.
    /// </summary>
    static readonly string[] cityNames = { "DUBAI", "SECURITY", "METRO", "ROME", "FINLAND", "HAWAII", "GREECE", "CANADA", "LIGHT HOUSE",
        "TEXI SERVICE", "PRAGUE", "SWEDAN", "FIJI", "FRANCE", "TURKEY", "VANICE", "RUSSIA", "LUFTHANSA", "UKRAIN", "SINGAPORE", "U.K.",
        "GERMANY", "EGYPT", "MAXICO", "BALLOON RIDE", "POLAND" };
    /// <summary>
    /// Every price is a multiple of 100, so the integer halves and tenths taken in Game come out
    /// exact: 2200 gives 1100 and 220.
    /// </summary>
    static readonly int[] cityPrices = { 8500, 3200, 9500, 4000, 1500, 3000, 6000, 2500, 2500, 3500, 2200, 3300, 5000, 2500, 4000, 2000,
        2500, 10500, 6500, 3500, 7000, 4000, 2500, 3000, 5500, 4000 };

    /// <summary>
    /// Every object made by Add, keyed by Key(name): Player1 becomes player1 and
    /// buy_btn_disable_reason_txt becomes buybtndisablereasontxt. A second object with the same key
    /// replaces the first here, though both stay in the scene.
    /// </summary>
    static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    /// <summary>
    /// Non-object data for fields, kept as key and value pairs rather than a dictionary. Script
    /// takes the first entry whose key matches and whose value fits the field's type, so one key
    /// could serve fields of different types.
    /// </summary>
    static readonly List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();

    // Where scripts name one thing under different field names; "Script.field" holds for that script only.
    static readonly Dictionary<string, string> alias = new Dictionary<string, string>
    {
        ["incomtaxpanel"] = "incometaxcommupanel",
        ["playerselctionpanel"] = "playerselectionpanel",
        ["totalpricetxt"] = "money1",
        ["citypanelpoints"] = "citypoints",
        ["cityno"] = "citypoints",
        ["Mort_RedeemScript.points"] = "citypoints",
        ["playerfaces"] = "faces",
        ["playerimgs"] = "faces",
        ["home"] = "homeimg",
        ["playershome"] = "homeimg",
        ["imgs"] = "diceimg",
        ["TradeManager.tagname"] = "computertags",
        ["enemyMoveScript09.tagname"] = "computertags",
        ["buybtn"] = "buy",
        ["giveupbtn"] = "giveup",
        ["musicbutton"] = "music",
        ["TradeManager.slider"] = "tradeslider",
        ["AuctionManager.slider"] = "auctionslider",
        ["TradeManager.player1img"] = "tradeplayer1img",
        ["TradeManager.player1homeimg"] = "tradeplayer1homeimg",
        ["SoundManager.dice"] = "dicesound",
        ["SoundManager.money"] = "moneysound",
        ["SoundManager.buttonclicked"] = "buttonclickedsound",
        ["SoundManager.bg"] = "bgsound",
    };

    /// <summary>
    /// Runs before Scenes is first used, so these per-player aliases exist before any Script call
    /// reads the table.
    /// </summary>
    static Scenes()
    {
        for (int n = 1; n <= 4; n++)
        {
            // For n = 2, fields named player2price, player2pricetxt, money2txt, onpaneltxtplayer2
            // and totalplayer2 all resolve to the money2 text.
            foreach (string name in new[] { "player" + n + "price", "player" + n + "pricetxt", "money" + n + "txt", "onpaneltxtplayer" + n, "totalplayer" + n })
                alias[name] = "money" + n;
            // A script-specific alias is tried first, so AuctionManager's player2price goes to the
            // bid2 text while any other script's goes to money2.
            alias["AuctionManager.player" + n + "price"] = "bid" + n;
            alias["playerManager.player" + n + "img"] = "player" + n + "imgonpanel";
        }
    }

    /// <summary>
    /// Sets Application.identifier and hands SceneManager the builders for build indexes 0 and 1.
    /// </summary>
    public static void Register()
    {
        Application.identifier = "com.example.propertytrading";
        // The splash script is added by the GameObject constructor, not by Script, so none of its
        // fields are filled here.
        SceneManager.Register(0, () => new GameObject("Splash", typeof(splashscreen)));
        SceneManager.Register(1, Game);
    }

    static void Game()
    {
        // Emptying both tables first keeps objects from an earlier build of scene 1 from being
        // handed to the new scripts.
        objects.Clear();
        values.Clear();
        // The MainCamera tag is what Camera.main searches for.
        GameObject camera = Add("Main Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);

        GameObject board = Add("Board", null);
        // Square n of the board is point n, so the array index equals the square number used by
        // citySquares, and Square(n) gives each one its place.
        GameObject[] points = Enumerable.Range(0, 36).Select(n => Add("point" + n, board)).ToArray();
        for (int n = 0; n < 36; n++)
            points[n].transform.position = Square(n);
        Vector3[] startPlaces = { GlobalValue.p1_startPos, GlobalValue.p2_startPos, GlobalValue.p3_startPos, GlobalValue.p4_startPos };
        for (int n = 1; n <= 4; n++)
        {
            // The pieces start on their GlobalValue start places, not on a board square.
            Add("Player" + n, board, typeof(SpriteRenderer)).transform.position = startPlaces[n - 1];
            Add("stop" + n, board, typeof(SpriteRenderer)).SetActive(false);
        }

        GameObject canvas = Add("Canvas", null, typeof(Canvas));
        GameObject side = Add("Players", canvas);
        for (int n = 1; n <= 4; n++)
        {
            Images(side, "Player" + n + "ImgOnPanel", "player" + n + "Home");
            Texts(side, "money" + n);
        }
        Texts(side, "player_name");
        Buttons(side, "dice", "Settings", "Quit");

        // Only the menu and the player selection start visible, because Panel hides every other
        // panel.
        GameObject menu = Panel("MenuPanel", canvas, true);
        Buttons(menu, "VsCom", "Rate", "Share");
        GameObject selection = Panel("PlayerSelectionPanel", canvas, true);
        Add("Inputfield_name", selection, typeof(InputField));
        for (int n = 1; n <= 4; n++)
        {
            Buttons(selection, "Char" + n, "Home" + n);
            Images(selection, "plane" + n);
            objects["plane" + n].GetComponent<Image>().sprite = new Sprite("plane");
            objects["plane" + n].GetComponent<Image>().enabled = false;
        }
        Texts(selection, "win", "lose");
        Buttons(selection, "Newgame", "Resume");
        // These arrays read objects by Key, so they must follow the Buttons and Images calls
        // above: char1 is the Char1 button and home1 the Home1 button.
        Value("playerbtn", Enumerable.Range(1, 4).Select(n => objects["char" + n].GetComponent<Button>()).ToArray());
        Value("homebtn", Enumerable.Range(1, 4).Select(n => objects["home" + n].GetComponent<Button>()).ToArray());
        Value("planesimg", Enumerable.Range(1, 4).Select(n => objects["plane" + n].GetComponent<Image>()).ToArray());

        GameObject city = Panel("cityPanel", canvas);
        Texts(city, "CityNameTxt", "RentTxt", "MortgageTxt", "PriceText", "buy_btn_disable_reason_txt");
        // This key is buy_btn_disable_reason_txt after Key drops the underscores and lowers the
        // case.
        objects["buybtndisablereasontxt"].GetComponent<Text>().text = "Not enough money to buy";
        Buttons(city, "Buy", "Auction");
        Texts(Panel("CityPanelForComputer", canvas), "cityPanelCityName", "cityPanelRentBy", "cityPanelMortage", "cityPanelPriceValue");
        GameObject auction = Panel("AuctionPanel", canvas);
        Texts(auction, "totalPriceOfCity", "bid1", "bid2", "bid3", "bid4");
        Images(auction, "p1", "p2", "p3", "p4");
        Add("AuctionSlider", auction, typeof(Slider));
        Buttons(auction, "AuctionOk", "AuctionCancel");
        GameObject rent = Panel("RentPanel", canvas);
        Images(rent, "rentGiverImg", "rentTakerImg");
        Texts(rent, "rent_panel_value_txt");
        // These panels get no children; scripts reach them only as whole objects.
        foreach (string name in new[] { "IncometaxCommuPanel", "ChanceRollAgainPanel", "ChanceRepeatMovesPanel", "ClubHousePanel", "JailPanel", "RestHousePanel" })
            Panel(name, canvas);
        GameObject tmr = Panel("TMRPanel", canvas);
        Buttons(tmr, "Trade", "Mortgage", "Redeem", "Done", "GiveUp");
        GameObject trade = Panel("TradePanel", canvas);
        Images(trade, "tradePlayer1Img", "tradePlayer1HomeImg", "OtherPlayerImg");
        Texts(trade, "city_Name", "priceTxt", "playerOffer", "OtherPlayerOffer");
        Add("TradeSlider", trade, typeof(Slider));
        Buttons(trade, "TradeOk", "TradeCancel");
        GameObject mortgage = Panel("MortgagePanel", canvas);
        Images(mortgage, "Player1ImgMort", "Player1HomeImgMort");
        Texts(mortgage, "cityNameMort", "PriceMort", "MortgagePrice");
        Buttons(mortgage, "MortOk", "MortCancel");
        GameObject redeem = Panel("RedeemPanel", canvas);
        Images(redeem, "Player1ImgRedeem", "Player1HomeImgRedeem");
        Texts(redeem, "cityNameRedeem", "PriceRedeem", "RedeemPrice");
        Buttons(redeem, "RedeemOk", "RedeemCancel");
        Texts(Panel("player_money_less_display_panel", canvas), "player_name_on_money_less_panel");
        GameObject winLose = Panel("win_losePanel", canvas);
        Texts(winLose, "congratsTxt", "winTxt");
        Buttons(winLose, "Menu");
        GameObject settings = Panel("settingPanel", canvas);
        Buttons(settings, "Music", "Rules", "SettingsClose");
        // RulesPanel is a child of settingPanel, so it can show only while settingPanel is active.
        Buttons(Panel("RulesPanel", settings), "RulesClose");
        GameObject quit = Panel("QuitPanel", canvas);
        Buttons(quit, "Yes", "No");
        GameObject sound = Add("Sound", null);
        foreach (string name in new[] { "diceSound", "bgSound", "moneySound", "buttonClickedSound" })
            Add(name, sound, typeof(AudioSource));

        // Prefab takes each of these out of the scene's object list, so Find and Physics2D.Raycast
        // never see the template itself, while the objects table still hands it to script fields.
        // The 0.25 box is what Raycast tests clicks against on each copy.
        Engine.Prefab(Add("HomeImg", null, typeof(SpriteRenderer), typeof(BoxCollider2D))).GetComponent<BoxCollider2D>().size = new Vector2(0.25f, 0.25f);
        // Passing RectTransform makes the GameObject constructor give it a RectTransform in place
        // of a plain Transform.
        Engine.Prefab(Add("floatingTxt", null, typeof(RectTransform), typeof(Text))).tag = "text";
        // Copies made by Instantiate keep this tag, since the copy takes the original's tag.
        Engine.Prefab(Add("diceAnim", null, typeof(SpriteRenderer))).tag = "dice(Clone)";

        Value("points", points);
        Value("citypoints", citySquares);
        Value("cityname", cityNames);
        Value("pricevalue", cityPrices);
        Value("mortgagevalue", cityPrices.Select(p => p / 2).ToArray());
        Value("rentvalue", cityPrices.Select(p => p / 10).ToArray());
        // Scripts with a tagname field get all four tags, except TradeManager and
        // enemyMoveScript09, which alias tagname to the three computertags.
        Value("tagname", new[] { "home", "player2home", "player3home", "player4home" });
        Value("computertags", new[] { "player2home", "player3home", "player4home" });
        Value("faces", Sprites("face", 1, 4));
        Value("homeimg", Sprites("house", 1, 4));
        Value("diceimg", Sprites("dice", 0, 6));
        Value("musicon", new Sprite("music on"));
        Value("musicoff", new Sprite("music off"));
        Value("buttonclickedclip", new AudioClip("click"));
        // One turn record per player object, in the order Player1 to Player4, with both flags
        // false; this is the list a playersGroup field receives.
        Value("playersgroup", Enumerable.Range(1, 4).Select(n => new TurnClass09 { playerGameObject = objects["player" + n] }).ToList());

        // Scripts go on only now, after every object and value exists, because Script fills fields
        // at once and throws on the first one it cannot fill.
        Script<DynamicCamera>(camera);
        Script<turnSystemScript09>(Add("Turn-basedSystem", null));
        // Player1 gets playerMoveScript09, and Player2 to Player4 get enemyMoveScript09.
        playerMoveScript09 player = Script<playerMoveScript09>(objects["player1"]);
        for (int n = 2; n <= 4; n++)
            Script<enemyMoveScript09>(objects["player" + n]);
        diceManager dice = Script<diceManager>(objects["dice"]);
        // Several scripts share the Canvas object, and Script fills each one from the same tables
        // on its own.
        PlayerSelection playerSelection = Script<PlayerSelection>(canvas);
        SettingScript setting = Script<SettingScript>(canvas);
        QuitScript quitScript = Script<QuitScript>(canvas);
        TMRPanelManager tmrManager = Script<TMRPanelManager>(canvas);
        Script<playerManager>(canvas);
        Script<SoundManager>(sound);
        MenuManager menuManager = Script<MenuManager>(menu);
        ShareAndRate share = Script<ShareAndRate>(menu);
        AuctionManager auctionManager = Script<AuctionManager>(auction);
        TradeManager tradeManager = Script<TradeManager>(trade);
        Mort_RedeemScript mortRedeem = Script<Mort_RedeemScript>(tmr);
        for (int n = 1; n <= 4; n++)
        {
            CharacterNo character = Script<CharacterNo>(objects["char" + n]);
            // Script skips value-typed fields, so these numbers, 1 to 4 after the button, are set
            // by hand.
            character.no = character.homeNo = n;
            On("Char" + n, character.no_Char);
        }

        // Each On call adds its actions to the button in the order given, so the click sound is
        // added ahead of the action.
        On("dice", dice.diceClicked);
        On("Settings", setting.buttonClickedSound, setting.settingBtn);
        // The Quit button shows the quit panel directly rather than through a script method.
        On("Quit", quitScript.buttonClickedSound, () => quit.SetActive(true));
        On("VsCom", menuManager.buttonClickedSound, menuManager.VsComBtn);
        On("Rate", share.rateClicked);
        On("Share", share.OnAndroidTextSharingClick);
        On("Newgame", playerSelection.buttonClickedSound, playerSelection.Newgame);
        On("Resume", playerSelection.buttonClickedSound, playerSelection.Resume);
        On("Buy", player.buttonClickedSound, player.Buy);
        On("Auction", player.buttonClickedSound, player.Acution);
        On("AuctionOk", auctionManager.okBtn);
        On("AuctionCancel", auctionManager.cancelBtn);
        On("Trade", tmrManager.buttonClickedSound, tmrManager.TradeBtn);
        On("Mortgage", tmrManager.buttonClickedSound, tmrManager.MortgageBtn);
        On("Redeem", tmrManager.buttonClickedSound, tmrManager.RedeemBtn);
        On("Done", tmrManager.buttonClickedSound, tmrManager.DoneBtn);
        On("GiveUp", tmrManager.buttonClickedSound, tmrManager.giveUpBtn);
        On("TradeOk", tradeManager.buttonClickedSound, tradeManager.OkBtn);
        On("TradeCancel", tradeManager.buttonClickedSound, tradeManager.CancelBtn);
        On("MortOk", mortRedeem.buttonClickedSound, mortRedeem.OkMort);
        On("MortCancel", mortRedeem.buttonClickedSound, mortRedeem.CancelMort);
        On("RedeemOk", mortRedeem.buttonClickedSound, mortRedeem.OkRedeem);
        On("RedeemCancel", mortRedeem.buttonClickedSound, mortRedeem.CancelRedeem);
        // Menu runs quitScript.yes and then hides the win or lose panel.
        On("Menu", quitScript.buttonClickedSound, quitScript.yes, () => winLose.SetActive(false));
        On("Music", setting.buttonClickedSound, setting.music);
        On("Rules", setting.buttonClickedSound, setting.Rules);
        On("RulesClose", setting.buttonClickedSound, setting.cancel);
        On("SettingsClose", setting.buttonClickedSound, setting.settingBtnInPanel);
        On("Yes", quitScript.buttonClickedSound, quitScript.yes);
        On("No", quitScript.buttonClickedSound, quitScript.no);
        // bgsound is the Key of bgSound; the background sound starts only once the whole scene is
        // built.
        objects["bgsound"].GetComponent<AudioSource>().Play();
    }

    // Go (0) at the bottom right, beside the start places; the homes stand inside the ring.
    static Vector3 Square(int n)
    {
        // The 36 squares run nine to a side, clockwise from Go, with corners at n = 0, 9, 18 and
        // 27. The other squares of a side are spread 3.8 / 7, about 0.543, apart.
        float step = 3.8f / 7;
        // The corners are 0 at (2.5, -3.62), 9 at (-2.5, -3.62), 18 at (-2.5, 3.2) and 27 at (2.5,
        // 3.2).
        if (n % 9 == 0)
            return new Vector3(n == 0 || n == 27 ? 2.5f : -2.5f, n < 18 ? -3.62f : 3.2f, 0);
        // Bottom row: square 1 sits at x 1.9 and square 8 at about -1.9.
        if (n < 9)
            return new Vector3(1.9f - (n - 1) * step, -3.62f, 0);
        // Left side: y runs from -2 at square 10 to about 1.8 at square 17.
        if (n < 18)
            return new Vector3(-2.5f, -2f + (n - 10) * step, 0);
        // Top row: x runs from -1.85 at square 19 to 1.85 at square 26.
        if (n < 27)
            return new Vector3(-1.85f + (n - 19) * 3.7f / 7, 3.2f, 0);
        // Right side, squares 28 to 35: y runs from 1.8 down to about -2.
        return new Vector3(2.5f, 1.8f - (n - 28) * step, 0);
    }

    /// <summary>
    /// Field names and object names meet through this form: a field named player_Faces and an
    /// object named playerFaces both give playerfaces.
    /// </summary>
    static string Key(string name) => name.Replace("_", "").ToLowerInvariant();

    /// <summary>
    /// A null parent leaves the object at the root, and the GameObject constructor also puts it in
    /// the engine's scene list.
    /// </summary>
    static GameObject Add(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        go.transform.SetParent(parent?.transform);
        objects[Key(name)] = go;
        return go;
    }

    /// <summary>
    /// Panels start hidden unless shown is true, so the Awake and Start of scripts on them wait
    /// until they are first shown.
    /// </summary>
    static GameObject Panel(string name, GameObject parent, bool shown = false)
    {
        GameObject panel = Add(name, parent);
        panel.SetActive(shown);
        return panel;
    }

    static void Texts(GameObject parent, params string[] names)
    {
        foreach (string name in names)
            Add(name, parent, typeof(Text));
    }

    static void Images(GameObject parent, params string[] names)
    {
        foreach (string name in names)
            Add(name, parent, typeof(Image));
    }

    static void Buttons(GameObject parent, params string[] names)
    {
        foreach (string name in names)
            Add(name, parent, typeof(Image), typeof(Button));
    }

    /// <summary>
    /// Both ends count: first 0 and last 6 give seven sprites, named dice0 to dice6.
    /// </summary>
    static Sprite[] Sprites(string name, int first, int last) => Enumerable.Range(first, last - first + 1).Select(n => new Sprite(name + n)).ToArray();

    /// <summary>
    /// Appends without checking for an earlier entry of the same key, so in Script the first one
    /// added wins.
    /// </summary>
    static void Value(string key, object value) => values.Add(new KeyValuePair<string, object>(key, value));

    /// <summary>
    /// A name that was never added throws KeyNotFoundException from the objects table; otherwise
    /// the button gets one listener per call.
    /// </summary>
    static void On(string button, params UnityAction[] calls)
    {
        foreach (UnityAction call in calls)
            objects[Key(button)].GetComponent<Button>().onClick.AddListener(call);
    }

    // Adds the script and fills its empty public fields as the inspector would; the scripts' own types
    // (the turn system's) are left for their Start to find.
    static T Script<T>(GameObject go) where T : MonoBehaviour
    {
        T script = go.AddComponent<T>();
        // DeclaredOnly limits this to fields declared on T itself, so public fields of base
        // classes are never filled.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            // Fields of value type, fields typed by the script's own assembly and fields that
            // already hold a value after AddComponent are left alone.
            if (f.FieldType.IsValueType || f.FieldType.Assembly == typeof(T).Assembly || f.GetValue(script) != null)
                continue;
            string key = Key(f.Name);
            // The script-specific alias wins over the plain one, which wins over the key itself:
            // TradeManager.tagname gives computertags, while a tagname field on another script
            // stays tagname.
            key = alias.TryGetValue(typeof(T).Name + "." + key, out string name) || alias.TryGetValue(key, out name) ? name : key;
            object value;
            // A GameObject field takes the object itself and a component field takes the first
            // component of its type on the object. Anything else, such as arrays, lists, sprites
            // and clips, comes from values.
            if (f.FieldType == typeof(GameObject))
                value = objects.GetValueOrDefault(key);
            else if (typeof(Component).IsAssignableFrom(f.FieldType))
                value = objects.GetValueOrDefault(key)?.GetComponent(f.FieldType);
            else
                value = values.FirstOrDefault(v => v.Key == key && f.FieldType.IsInstanceOfType(v.Value)).Value;
            // A field left null stops the build with an exception naming the script and field, so
            // every field Script fills is non-null when it returns.
            f.SetValue(script, value ?? throw new InvalidOperationException("scene 1 has nothing for " + typeof(T).Name + "." + f.Name));
        }
        return script;
    }
}
