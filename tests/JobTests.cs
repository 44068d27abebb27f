/*
 * Each test drives the game only through the host's commands, via Do, and checks the result
 * through object names, the PlayerPrefs money keys and GlobalValue. Every Do runs 0.1 s of game
 * time on top of any wait, so the waits count that in. The money checks take 12000 as each
 * player's starting sum. Square 23 is the city used throughout: price 2500, rent 250, mortgage
 * value 1250.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One short test for each thing the game does, from the splash screen to the sounds, in that order.
public class JobTests : GameTest
{
    [Fact]
    public void Splash_ShowsTheBannerAndLoadsTheGameAfterThreeSeconds()
    {
        // This replaces the game scene loaded by the base constructor. The splash is built when
        // frames next run, inside the following show.
        SceneManager.LoadScene(0);
        Assert.Contains("ad: banner shown", Do("show"));
        // "soon" is not a number, so the wait is refused with the command list, but it still runs
        // its 0.1 s.
        Assert.StartsWith("commands:", Do("wait soon"));
        // Game time since the splash load is now 0.1 + 0.1 + 2.7 + 0.1 s, and the game scene must
        // not exist yet. The next 0.4 s must bring it in.
        Do("wait 2.7");
        Assert.Null(GameObject.Find("Canvas"));
        Do("wait 0.3");
        Assert.NotNull(GameObject.Find("Canvas"));
    }

    [Fact]
    public void PlayerSetup_MarksTheChoiceAndDealsTheImagesInTurn()
    {
        // The chosen character and its home are greyed and its plane image enabled. The others
        // stay white and hidden.
        Do("click Char3");
        Assert.Equal(Color.gray, ColorOf("Char3"));
        Assert.Equal(Color.gray, ColorOf("Home3"));
        Assert.Equal(Color.white, ColorOf("Char1"));
        Assert.True(Named("plane3").GetComponent<Image>().enabled);
        Assert.False(Named("plane1").GetComponent<Image>().enabled);
        Assert.Equal("Businessman", Text("player_name"));
        // The name typed into the field must appear in the player's name text.
        Do("type Inputfield_name Alice");
        Assert.Equal("Alice", Text("player_name"));
        Assert.Equal("face3", Named("Player1").GetComponent<SpriteRenderer>().sprite.name);
        // Images are dealt starting from the chosen one: with 3 chosen, players 1 to 4 get 3, 4,
        // 1, 2.
        Assert.Equal(new[] { "face3", "face4", "face1", "face2" }, Enumerable.Range(1, 4).Select(n => Named("Player" + n + "ImgOnPanel").GetComponent<Image>().sprite.name));
        Assert.Equal(new[] { "house3", "house4", "house1", "house2" }, Enumerable.Range(1, 4).Select(n => Named("player" + n + "Home").GetComponent<Image>().sprite.name));
    }

    [Fact]
    public void NewGame_IsRefusedWithoutACharacterThenShowsTheAdAndClosesTheSelection()
    {
        // Without a chosen character, New game only logs a message and the selection stays open.
        Assert.Contains("log: Please select HOme And Player", Do("click Newgame"));
        Assert.True(Shown("PlayerSelectionPanel"));
        Do("click Char2");
        string said = Do("click Newgame");
        Assert.Contains("ad: interstitial shown", said);
        Assert.Contains("ad: banner hidden", said);
        Assert.False(Shown("PlayerSelectionPanel"));
        Assert.False(Named("bgSound").GetComponent<AudioSource>().isPlaying);
        // The panel is reopened by hand to check that Resume closes it.
        Named("PlayerSelectionPanel").SetActive(true);
        Do("click Resume");
        Assert.False(Shown("PlayerSelectionPanel"));
    }

    [Fact]
    public void VsComputer_ResetsTheBoard()
    {
        NewGame();
        Roll(23);
        Do("click Buy");
        // Escape opens the menu, where VsCom starts a fresh game. Money, the bought home and the
        // token's place must all go back to the start.
        Do("key escape");
        Do("click VsCom");
        Assert.All(Enumerable.Range(1, 4), n => Assert.Equal(12000, Money(n)));
        Assert.Equal("$12000", Text("money1"));
        Assert.Null(Home("home23"));
        Assert.Equal(GlobalValue.p1_startPos.x, Named("Player1").transform.position.x);
        Assert.False(Shown("MenuPanel"));
    }

    [Fact]
    public void Dice_RollsAFaceAndWalksThatManySquares()
    {
        NewGame();
        Assert.Contains("sound: diceSound", Do("click dice"));
        int dice = GlobalValue.diceNo;
        Assert.InRange(dice, 1, 6);
        Assert.Equal("dice" + dice, Named("dice").GetComponent<Image>().sprite.name);
        // A second click while the token walks is refused, so no dice sound is reported.
        Assert.DoesNotContain("diceSound", Do("click dice"));
        Do("wait 1");
        Assert.Equal(Point(1), Named("Player1").transform.position);
        Do("wait 0.2");
        // One step is expected per 0.2 s after the first second; with a throw of 1 the token is
        // still on point 1, hence the Min.
        Assert.Equal(Point(System.Math.Min(2, dice)), Named("Player1").transform.position);
        Do("wait 2.5");
        Assert.Equal(Point(dice), Named("Player1").transform.position);
    }

    /// <summary>
    /// Each case gives the square, what landing there costs and the panel it shows. The rest house
    /// costs nothing, and each panel must hide again after a second.
    /// </summary>
    [Theory]
    [InlineData(9, 300, "JailPanel")]
    [InlineData(27, 0, "RestHousePanel")]
    [InlineData(16, 500, "IncometaxCommuPanel")]
    [InlineData(18, 200, "ClubHousePanel")]
    public void SpecialSquare_ChargesPlayer1AndShowsItsPanel(int square, int cost, string panel)
    {
        NewGame();
        Roll(square);
        Assert.Equal(12000 - cost, Money(1));
        Assert.Equal("$" + (12000 - cost), Text("money1"));
        Assert.True(Shown(panel));
        Do("wait 1");
        Assert.False(Shown(panel));
    }

    [Fact]
    public void City_ShowsItsPanelAndBuyPutsTheHomeOnTheBoard()
    {
        NewGame(2);
        Roll(23);
        Assert.True(Shown("cityPanel"));
        // Character 2 owns house2. After buying, money is 12000 - 2500 = 9500 and the panel for
        // trade, mortgage and redeem opens.
        Assert.Equal(new[] { "RUSSIA", "250", "1250", "$ 2500" }, new[] { "CityNameTxt", "RentTxt", "MortgageTxt", "PriceText" }.Select(Text));
        Assert.True(Named("Buy").GetComponent<Button>().interactable);
        Do("click Buy");
        Assert.Equal(9500, Money(1));
        Assert.Equal("house2", Home("home23").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(GlobalValue.Player1City[23]);
        Assert.True(Shown("TMRPanel"));
    }

    [Fact]
    public void Auction_HighestBidderPaysAndGetsTheHome()
    {
        NewGame();
        Roll(23);
        Do("click Auction");
        Assert.True(Shown("AuctionPanel"));
        Assert.Equal("$2500", Text("totalPriceOfCity"));
        // "lots" fails to parse, so the slider keeps its value and the answer is the command list.
        Assert.StartsWith("commands:", Do("slide AuctionSlider lots"));
        Do("slide AuctionSlider 5000");
        // Three OKs at 5000, twice the price, end the auction with Player 1 paying 5000.
        for (int bid = 0; bid < 3; bid++)
            Do("click AuctionOk");
        Do("wait 0.5");
        Assert.Equal(12000 - 5000, Money(1));
        Assert.NotNull(Home("home23"));
        Assert.True(GlobalValue.Player1City[23]);
        Assert.False(Shown("AuctionPanel"));
        Assert.True(Shown("TMRPanel"));
    }

    [Fact]
    public void TMRPanel_OpensItsPanelsAndDoneEndsTheTurn()
    {
        NewGame();
        Roll(23);
        Do("click Buy");
        foreach (string panel in new[] { "Trade", "Mortgage", "Redeem" })
        {
            Do("click " + panel);
            Assert.True(Shown(panel + "Panel"));
        }
        Assert.Contains("ad: interstitial shown", Do("click Done"));
        Assert.False(Shown("TMRPanel"));
        Assert.True(Turn(2).isTurn);
    }

    [Fact]
    public void Trade_AcceptedOfferMovesTheMoneyAndTheHome()
    {
        NewGame();
        Roll(23);
        // Cancel takes Player 1 out, so the computers' bids decide the owner. The seller is
        // whichever of players 2 to 4 holds the player-tagged home.
        Do("click Auction");
        Do("click AuctionCancel");
        Do("click AuctionOk");
        Do("wait 0.5");
        int seller = Enumerable.Range(2, 3).Single(n => Home("player" + n + "home23") != null);
        int sellerMoney = Money(seller);
        Do("click Trade");
        Do("tap player" + seller + "home23");
        Assert.Equal("RUSSIA", Text("city_Name"));
        // 2700 is the price plus 200 and is accepted; RuleTests checks that price plus 100 is
        // denied. The home turns into Player 1's house1.
        Do("slide TradeSlider 2700");
        Do("click TradeOk");
        Assert.Equal("Accept Your Offer", Text("OtherPlayerOffer"));
        Assert.Equal(12000 - 2700, Money(1));
        Assert.Equal(sellerMoney + 2700, Money(seller));
        Assert.Equal("house1", Home("home23").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(GlobalValue.Player1City[23]);
        // A second OK after the trade has no home chosen, so it is refused and no money moves
        // twice.
        Assert.Contains("log: Please select property:", Do("click TradeOk"));
        Assert.Equal(12000 - 2700, Money(1));
    }

    [Fact]
    public void MortgageAndRedeem_MoveTheMortgageValueAndGreyTheHome()
    {
        NewGame();
        Roll(23);
        Do("click Buy");
        Do("click Mortgage");
        // OK with no home tapped changes nothing. Tapping home23 first adds its 1250 and greys it,
        // and Redeem takes the 1250 back.
        Do("click MortOk");
        Assert.Equal(9500, Money(1));
        Do("tap home23");
        Do("click MortOk");
        Assert.Equal(9500 + 1250, Money(1));
        Assert.Equal(Color.gray, Home("home23").GetComponent<SpriteRenderer>().color);
        Do("click MortCancel");
        Do("click Redeem");
        Do("tap home23");
        Do("click RedeemOk");
        Assert.Equal(9500, Money(1));
        Assert.Equal(Color.white, Home("home23").GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void Turns_GoRoundAndPlayer1RollsAgainOnHisNextTurn()
    {
        NewGame();
        Assert.Equal(Color.gray, ColorOf("Player1ImgOnPanel"));
        Roll(16);
        // After Player 1's move the turn must go round 2, 3, 4 and back to 1, who can then roll.
        int[] order = { 2, 3, 4, 1 };
        foreach (int player in order)
        {
            WaitForTurn(player);
            Assert.Equal(Color.gray, ColorOf("Player" + player + "ImgOnPanel"));
        }
        Assert.Contains("sound: diceSound", Do("click dice"));
    }

    [Fact]
    public void ComputerTurn_BuysTheCityItLandsOn()
    {
        NewGame();
        Roll(16);
        ComputerTo(2, 23);
        // The computer pays the full price: 12000 - 2500.
        Assert.Equal(9500, Money(2));
        Assert.Equal("RUSSIA", Text("cityPanelCityName"));
        Assert.True(Shown("CityPanelForComputer"));
        Assert.Equal("house2", Home("player2home23").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(GlobalValue.Player2City[23]);
    }

    [Fact]
    public void ComputerBankruptcy_MortgagesThenGoesOut()
    {
        // Mortgaging gives -2000 + 1250 = -750, still below zero, so Player 2 goes out and its
        // city is freed.
        Player2WithACityAndMoney(-2000);
        Assert.Equal(-2000 + 1250, Money(2));
        Assert.True(Shown("stop2"));
        Assert.Null(Home("player2home23"));
        Assert.False(GlobalValue.city[23]);
        Assert.Equal("Player 2", Text("player_name_on_money_less_panel"));
    }

    [Fact]
    public void ComputersAllOut_Player1WinsOnce()
    {
        NewGame();
        // All three computers at -1 go out on their turns, leaving Player 1 as winner, counted
        // once.
        for (int n = 2; n <= 4; n++)
            SetMoney(n, -1);
        Roll(16);
        Do("wait 1");
        Assert.True(Shown("win_losePanel"));
        Assert.Equal("Congratulation", Text("congratsTxt"));
        Assert.Equal("You win...", Text("winTxt"));
        Assert.Equal(1, PlayerPrefs.GetInt("win"));
    }

    [Fact]
    public void Player1WithoutMoneyOrCities_LosesOnce()
    {
        NewGame();
        // Tax of 500 on square 16 takes 100 to -400, and with no city to mortgage Player 1 loses.
        SetMoney(1, 100);
        Roll(16);
        Do("wait 1");
        Assert.True(Shown("win_losePanel"));
        Assert.Equal("Sorry", Text("congratsTxt"));
        Assert.Equal("You lose...", Text("winTxt"));
        Assert.True(Shown("stop1"));
        Assert.Equal(1, PlayerPrefs.GetInt("lose"));
    }

    [Fact]
    public void Record_ShowsWinsAndLossesKeptAcrossARestart()
    {
        PlayerPrefs.SetInt("win", 2);
        PlayerPrefs.SetInt("lose", 1);
        // The store path is assigned again and scene 1 reloaded, as a restart would do. The record
        // texts must show the saved counts.
        PlayerPrefs.path = PlayerPrefs.path;
        SceneManager.LoadScene(1);
        Do("show");
        Assert.Equal("2", Text("win"));
        Assert.Equal("1", Text("lose"));
    }

    [Fact]
    public void Settings_PauseTheGameAndToggleTheMusic()
    {
        NewGame();
        Do("click Settings");
        Assert.True(GlobalValue.game_pause);
        // While paused the dice refuse to roll, so no dice sound.
        Assert.DoesNotContain("diceSound", Do("click dice"));
        Do("click Music");
        // A sound value of 1 means music off, and all four sources are set to volume 0.
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("music off", Named("Music").GetComponent<Image>().sprite.name);
        Assert.All(new[] { "diceSound", "bgSound", "moneySound", "buttonClickedSound" }, s => Assert.Equal(0f, Named(s).GetComponent<AudioSource>().volume));
        Do("click Rules");
        Assert.True(Shown("RulesPanel"));
        Do("click RulesClose");
        Assert.False(Shown("RulesPanel"));
        Do("click SettingsClose");
        Assert.False(GlobalValue.game_pause);
        Assert.False(Shown("settingPanel"));
    }

    [Fact]
    public void Quit_YesResetsToTheMenuNoClosesEscapeOpensTheMenuThenQuits()
    {
        NewGame();
        Do("click Quit");
        // No closes the quit panel and the game goes on.
        Do("click No");
        Assert.False(Shown("QuitPanel"));
        Roll(23);
        Do("click Quit");
        // Yes closes the open city panel and resets money to 12000. It brings back the menu and
        // selection and shows the banner again.
        Assert.Contains("ad: banner shown", Do("click Yes"));
        Assert.False(Shown("cityPanel"));
        Assert.True(Shown("MenuPanel"));
        Assert.True(Shown("PlayerSelectionPanel"));
        Assert.Equal(12000, Money(1));
        Do("click VsCom");
        Do("key escape");
        Assert.True(Shown("MenuPanel"));
        Assert.False(Application.quitRequested);
        // Escape with the menu already shown asks the application to quit.
        Assert.Contains("quit", Do("key escape"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ShareAndRate_OpenTheStorePageAndSendTheText()
    {
        Assert.Contains("url: https://play.google.com/store/apps/details?id=com.example.propertytrading", Do("click Rate"));
        string said = Do("click Share");
        // Share goes through the Android bridge, whose reported calls carry the subject and text
        // put on the intent.
        Assert.Contains("putExtra(android.content.Intent.EXTRA_SUBJECT, This Game is Owsome)", said);
        Assert.Contains("putExtra(android.content.Intent.EXTRA_TEXT, To try this amazing game please follow link \nhttps://play.google.com/store/apps/details?id=com.example.propertytrading)", said);
        Assert.Contains("startActivity", said);
    }

    [Fact]
    public void Camera_SizeFollowsTheAspectRatio()
    {
        // The size is fixed when the scene is built: the screen is reset before the check. For
        // 1000x2000 the ratio is 2.0, so 5 + 5 × (2.0 - 1.77) / 2 = 5.575.
        Screen.width = 1000;
        Screen.height = 2000;
        SceneManager.LoadScene(1);
        Do("show");
        Screen.width = 1080;
        Screen.height = 1920;
        Assert.Equal(5f + 5f * (2f - 1.77f) / 2f, Camera.main.orthographicSize, 3);
    }

    [Fact]
    public void Sounds_PlayAndAreMutedWhenTheMusicIsOff()
    {
        NewGame();
        Assert.Contains("sound: click", Do("click Settings"));
        Do("click Music");
        Do("click SettingsClose");
        // Once music is off the dice sound is still played but reported muted.
        Assert.Contains("sound: diceSound (muted)", Do("click dice"));
    }
}
