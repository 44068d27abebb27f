/*
 * Each test sets up a game through the GameTest helpers, sometimes writing GlobalValue or money
 * directly to reach a branch at once, and checks money, homes, panels and turns.
 * RoundsUntilPlayer1Plays counts turns by running frames one at a time and watching the turn
 * flags. ComputerWinsTheAuction leaves square 23 owned by one of the computers for the trade and
 * auction cases.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths that the game rests on.
public class RuleTests : GameTest
{
    // Computer rounds (Player 4's turns) that go by until Player 1 holds his turn again.
    static int RoundsUntilPlayer1Plays()
    {
        // The loop ends once Player 1 has held the turn for three frames in a row, so a turn
        // handed on within fewer frames does not end the count; 20000 frames bound it.
        int rounds = 0, player1Frames = 0;
        bool player4 = false;
        for (int frame = 0; frame < 20000 && player1Frames < 3; frame++)
        {
            Engine.Frame();
            // A round is counted each time Player 4's turn flag rises from false to true.
            if (Turn(4).isTurn && !player4)
                rounds++;
            player4 = Turn(4).isTurn;
            player1Frames = Turn(1).isTurn ? player1Frames + 1 : 0;
        }
        // Cleared so the next command's answer holds only its own reports.
        Engine.output.Clear();
        return rounds;
    }

    // Computer player 2, 3 or 4 owns square 23 after the auction that Player 1 leaves: Cancel alone ends it.
    static int ComputerWinsTheAuction()
    {
        Roll(23);
        Do("click Auction");
        Do("click AuctionCancel");
        // Player 1's bidder image must be black once he has cancelled.
        Assert.Equal(Color.black, Named("p1").GetComponent<Image>().color);
        Do("wait 0.5");
        // Single throws unless exactly one of players 2 to 4 owns the home.
        return Enumerable.Range(2, 3).Single(n => Home("player" + n + "home23") != null);
    }

    [Fact]
    public void PassingGo_Pays1000AndLandingOnGoEndsTheTurn()
    {
        NewGame();
        // Starting from 36 - dice, the walk passes Go and ends on point 0: 12000 + 1000 = 13000,
        // and the turn passes on.
        Roll(36);
        Assert.Equal(13000, Money(1));
        Assert.Equal(Point(0), Named("Player1").transform.position);
        Assert.True(Turn(2).isTurn);
    }

    /// <summary>
    /// Rounds that pass before Player 1 plays again: one after an ordinary square (16), three after
    /// jail (9), two after the rest house (27). The rich computers keep the rounds turning.
    /// </summary>
    [Theory]
    [InlineData(16, 1)]
    [InlineData(9, 3)]
    [InlineData(27, 2)]
    public void JailAndRestHouse_SkipPlayer1sTurns(int square, int rounds)
    {
        NewGame();
        RichComputers();
        Roll(square);
        Assert.Equal(rounds, RoundsUntilPlayer1Plays());
        Assert.Contains("sound: diceSound", Do("click dice"));
    }

    [Fact]
    public void ChanceRepeat_WalksTheSameThrowAgain()
    {
        NewGame();
        int dice = Roll(7);
        Assert.True(Shown("ChanceRepeatMovesPanel"));
        Do("wait 3.5");
        // The same throw is walked again from 7, ending on 7 + dice.
        Assert.Equal(Point(7 + dice), Named("Player1").transform.position);
    }

    [Fact]
    public void ChanceRollAgain_GivesPlayer1TheDiceAgain()
    {
        NewGame();
        Roll(20);
        Assert.True(Shown("ChanceRollAgainPanel"));
        // Player 1 keeps the turn and can roll at once.
        Assert.True(Turn(1).isTurn);
        Assert.Contains("sound: diceSound", Do("click dice"));
    }

    [Fact]
    public void MoneyBelowZero_OpensTMRWithGiveUp_WhichResetsTheBoard()
    {
        NewGame();
        RichComputers();
        Roll(23);
        Do("click Buy");
        Do("click Done");
        WaitForTurn(1);
        // Tax of 500 takes 100 to -400; owning a city, Player 1 gets the panel with Give up
        // instead of losing.
        SetMoney(1, 100);
        Roll(16);
        Assert.True(Shown("TMRPanel"));
        Do("click GiveUp");
        Assert.All(Enumerable.Range(1, 4), n => Assert.Equal(12000, Money(n)));
        Assert.Equal("$12000", Text("money1"));
        Assert.Null(Home("home23"));
        Assert.False(Shown("TMRPanel"));
        Assert.True(Shown("MenuPanel"));
        Assert.True(Shown("PlayerSelectionPanel"));
    }

    [Fact]
    public void Buy_IsDisabledWhenMoneyIsNotAboveThePrice()
    {
        NewGame();
        // Money equal to the price is not enough: Do refuses the click, reporting the button
        // disabled, and nothing is paid.
        SetMoney(1, 2500);
        Roll(23);
        Assert.True(Shown("buy_btn_disable_reason_txt"));
        Assert.Equal("Buy is disabled", Do("click Buy").Split('\n')[0]);
        Assert.Equal(2500, Money(1));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ComputersCity_Player1PaysTheRentToItsOwner(bool characterChosen)
    {
        if (characterChosen)
            NewGame();
        else
            PlayWithoutACharacter();
        // Setting both flags makes Player 3 the owner, and the rent of 250 moves 12000 - 250 and
        // 12000 + 250.
        GlobalValue.city[23] = GlobalValue.Player3City[23] = true;
        Roll(23);
        Assert.True(Shown("RentPanel"));
        Assert.Equal("$250", Text("rent_panel_value_txt"));
        Assert.Equal(12000 - 250, Money(1));
        Assert.Equal(12000 + 250, Money(3));
    }

    [Fact]
    public void OwnCity_OpensTheTMRPanel()
    {
        NewGame();
        // On his own city Player 1 pays nothing and gets the trade panel, not the buying one.
        GlobalValue.city[23] = GlobalValue.Player1City[23] = true;
        Roll(23);
        Assert.True(Shown("TMRPanel"));
        Assert.False(Shown("cityPanel"));
        Assert.Equal(12000, Money(1));
    }

    [Fact]
    public void AuctionCancel_DropsPlayer1AndTheHighestComputerPays()
    {
        NewGame();
        int winner = ComputerWinsTheAuction();
        Assert.True(Money(winner) < 12000);
        Assert.True(GlobalValue.city[23]);
        Assert.Equal(12000, Money(1));
        Assert.True(Shown("TMRPanel"));
    }

    [Fact]
    public void AuctionEndedByPlayer1sLastBid_GoesToTheComputerThatBidAboveIt()
    {
        // Three OKs in one frame end the auction; the computers bid above 100 after them.
        NewGame();
        Roll(23);
        Do("click Auction");
        Do("slide AuctionSlider 100");
        // The first two OKs run with no frame between them; the third comes through Do. The
        // auction ends with Player 1 bidding only 100, so he is not charged.
        Button ok = Named("AuctionOk").GetComponent<Button>();
        ok.onClick.Invoke();
        ok.onClick.Invoke();
        Do("click AuctionOk");
        Do("wait 0.5");
        Assert.Equal(12000, Money(1));
        Assert.Null(Home("home23"));
        Assert.Single(Enumerable.Range(2, 3), n => Home("player" + n + "home23") != null);
    }

    [Fact]
    public void AuctionBidAboveThePrice_TheComputersDropOutAndCancelLeavesTheCityFree()
    {
        NewGame();
        Roll(23);
        Do("click Auction");
        // A bid of 3000, above the 2500 price, must turn all three computers' images black. Cancel
        // then leaves the city unowned.
        Do("slide AuctionSlider 3000");
        Do("click AuctionOk");
        Assert.All(new[] { "p2", "p3", "p4" }, p => Assert.Equal(Color.black, Named(p).GetComponent<Image>().color));
        Do("click AuctionCancel");
        Do("wait 0.5");
        Assert.Equal(12000, Money(1));
        Assert.Null(Home("home23"));
        Assert.False(GlobalValue.city[23]);
    }

    [Fact]
    public void WithoutACharacter_AuctionTradeMortgageAndRentWork()
    {
        PlayWithoutACharacter();
        int seller = ComputerWinsTheAuction();
        Do("click Trade");
        Do("tap player" + seller + "home23");
        Do("slide TradeSlider 2700");
        Do("click TradeOk");
        Assert.True(GlobalValue.Player1City[23]);
        Do("click TradeCancel");
        Do("click Mortgage");
        Do("tap home23");
        Do("click MortOk");
        // Trade and mortgage give 12000 - 2700 + 1250. Redeem takes the 1250 back, and Player 2's
        // rent then adds 250.
        Assert.Equal(12000 - 2700 + 1250, Money(1));
        Do("click MortCancel");
        Do("click Redeem");
        Do("tap home23");
        Do("click RedeemOk");
        Do("click RedeemCancel");
        Do("click Done");
        ComputerTo(2, 23);
        Assert.Equal(12000 - 2700 + 250, Money(1));
    }

    [Fact]
    public void Redeem_WithoutMoneyAboveTheMortgageValueChangesNothing()
    {
        NewGame();
        Roll(23);
        Do("click Buy");
        Do("click Mortgage");
        Do("tap home23");
        Do("click MortOk");
        Do("click MortCancel");
        // 1250 equals the mortgage value, not above it, so the redeem is refused and the home
        // stays grey and mortgaged.
        SetMoney(1, 1250);
        Do("click Redeem");
        Do("tap home23");
        Do("click RedeemOk");
        Assert.Equal(1250, Money(1));
        Assert.Equal(Color.gray, Home("home23").GetComponent<SpriteRenderer>().color);
        Assert.True(GlobalValue.mortCity[23]);
    }

    [Fact]
    public void AuctionOkTwiceWhenOut_EndsItOnceAndDoneEndsOnlyPlayer1sTurn()
    {
        // The first wait() to end, Cancel's, hides the auction panel, which stops the OKs'.
        NewGame();
        Roll(23);
        Do("click Auction");
        Do("click AuctionCancel");
        Do("click AuctionOk");
        Do("click AuctionOk");
        Do("wait 0.3");
        int winner = Enumerable.Range(2, 3).Single(n => Home("player" + n + "home23") != null);
        int money = Money(winner);
        Do("click Done");
        Do("wait 0.5");
        // The winner's home must exist once and its money not be taken twice; Done passes the turn
        // only to Player 2.
        Assert.Single(Engine.Objects, o => o.tag == "player" + winner + "home23");
        Assert.Equal(money, Money(winner));
        Assert.False(Shown("TMRPanel"));
        Assert.True(Turn(2).isTurn);
    }

    [Fact]
    public void Trade_WithoutAChosenHomeIsRefused()
    {
        NewGame();
        Roll(23);
        Do("click Buy");
        Do("click Trade");
        Assert.Contains("log: Please select property:", Do("click TradeOk"));
    }

    [Fact]
    public void Trade_OfferOfPricePlus100IsDeniedAndCancelClears()
    {
        NewGame();
        int seller = ComputerWinsTheAuction();
        int sellerMoney = Money(seller);
        Do("click Trade");
        Do("tap player" + seller + "home23");
        Do("slide TradeSlider 2600");
        Do("click TradeOk");
        Assert.Equal("Denied Your Offer", Text("OtherPlayerOffer"));
        Assert.Equal(12000, Money(1));
        Assert.Equal(sellerMoney, Money(seller));
        Assert.NotNull(Home("player" + seller + "home23"));
        Do("click TradeCancel");
        Assert.False(Shown("TradePanel"));
        Assert.Equal("Select the Property", Text("city_Name"));
    }

    /// <summary>
    /// Each case is a square and what a computer pays there, as Player 1 would.
    /// </summary>
    [Theory]
    [InlineData(9, 300)]
    [InlineData(16, 500)]
    [InlineData(18, 200)]
    public void ComputerOnSpecialSquare_Pays(int square, int cost)
    {
        NewGame();
        Roll(16);
        ComputerTo(2, square);
        Assert.Equal(12000 - cost, Money(2));
    }

    [Fact]
    public void ComputerOnPlayer1sCity_PaysHimTheRent()
    {
        NewGame();
        Roll(23);
        Do("click Buy");
        Do("click Done");
        ComputerTo(2, 23);
        // The rent of 250 moves from Player 2 to Player 1, who had 9500 after buying.
        Assert.Equal(9500 + 250, Money(1));
        Assert.Equal(12000 - 250, Money(2));
    }

    [Fact]
    public void ComputerPassingGo_Collects1000()
    {
        NewGame();
        Roll(16);
        ComputerTo(2, 36);
        Assert.Equal(13000, Money(2));
        // The computer passes Go, collects 1000 and stands on point 0.
        Assert.Equal(Point(0), Named("Player2").transform.position);
    }

    [Fact]
    public void ComputerWhoCannotPay_OpensTheAuction()
    {
        NewGame();
        Roll(16);
        // 1000 is less than the 2500 price, so the city goes to auction instead of being bought.
        SetMoney(2, 1000);
        ComputerTo(2, 23);
        Assert.True(Shown("AuctionPanel"));
        Assert.Equal("$2500", Text("totalPriceOfCity"));
        Assert.Null(Home("player2home23"));
    }

    [Fact]
    public void ComputerOnChance7_WalksTheSameThrowAgain()
    {
        NewGame();
        Roll(16);
        int dice = ComputerTo(2, 7);
        Assert.True(Shown("ChanceRepeatMovesPanel"));
        // The computer's square is already 7 + dice before the repeated walk ends there.
        Assert.Equal(7 + dice, GlobalValue.CompPlayer2No);
        Do("wait 3");
        Assert.Equal(Point(7 + dice), Named("Player2").transform.position);
    }

    [Fact]
    public void ComputerInTheRestHouse_LeavesItWhenItsSkippedTurnsComeRoundFast()
    {
        // Player 1 in jail and Players 2 and 3 out: Player 4's two skips pass within the 2 s of its move.
        NewGame();
        SetMoney(2, -1);
        SetMoney(3, -1);
        Do("click dice");
        // Player 1's start is set so his throw lands him in jail.
        GlobalValue.PlayerMoveNo = 9 - GlobalValue.diceNo;
        ComputerTo(4, 27);
        Do("wait 2");
        // 28 to 33 is 27 plus one throw, so Player 4 has left the rest house and moved once.
        Assert.InRange(GlobalValue.CompPlayer4No, 28, 33);
    }

    [Fact]
    public void ComputerGoingOutOnATaxSquare_TheNextComputerMovesOnce()
    {
        // Player 2's turn ends when it goes out; the tax square's own turn end comes a second later.
        NewGame();
        Roll(16);
        // 300 less the tax of 500 is -200 with no city to mortgage, so Player 2 goes out.
        SetMoney(2, 300);
        ComputerTo(2, 16);
        Assert.True(Shown("stop2"));
        Do("wait 0.5");
        int dice = GlobalValue.diceNo;
        Do("wait 4");
        // Player 3 started at 0, so a square equal to its throw shows it moved exactly once.
        Assert.Equal(dice, GlobalValue.CompPlayer3No);
    }

    [Fact]
    public void ComputerBelowZero_MortgagesAndStaysInWhenThatIsEnough()
    {
        Player2WithACityAndMoney(-500);
        // -500 + 1250 = 750 is enough, so Player 2 stays in with its home greyed.
        Assert.Equal(-500 + 1250, Money(2));
        Assert.Equal(Color.gray, Home("player2home23").GetComponent<SpriteRenderer>().color);
        Assert.False(Shown("stop2"));
    }

    [Fact]
    public void NewGameAfterQuit_ComputersPlayAgain()
    {
        NewGame();
        Do("click Quit");
        Do("click Yes");
        Do("click VsCom");
        Roll(16);
        WaitForTurn(2);
        Do("wait 2.5");
        // A non-zero square shows the computer moved in the new game.
        Assert.NotEqual(0, GlobalValue.CompPlayer2No);
    }
}
