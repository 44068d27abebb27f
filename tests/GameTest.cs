using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts scene 1 as the host builds it, with a fresh store and the scripts' statics as at start,
// and plays through the host's commands.
public abstract class GameTest
{
    protected GameTest()
    {
        // A file of its own in the temp folder, emptied before each test so money and the win
        // record start fresh.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "propertytrading-test-prefs.txt");
        PlayerPrefs.DeleteAll();
        // Bool arrays are cleared in place, so the scripts keep holding the same array objects;
        // ints and bools go to 0 and false; fields of other types keep their values.
        foreach (FieldInfo f in typeof(GlobalValue).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            if (f.FieldType == typeof(bool[]))
                System.Array.Clear((bool[])f.GetValue(null));
            else if (f.FieldType == typeof(int) || f.FieldType == typeof(bool))
                f.SetValue(null, System.Activator.CreateInstance(f.FieldType));
        }
        // These three start true, not at their default.
        GlobalValue.PlayerDice = GlobalValue.stop = GlobalValue.enemyTurn = true;
        QuitScript.exit = false;
        Application.quitRequested = false;
        Scenes.Register();
        SceneManager.LoadScene(1);
        // Runs the frames that build scene 1.
        Do("show");
    }

    protected static string Do(string command) => Program.Command(command);

    protected static GameObject Named(string name) => Engine.Objects.First(o => o.name == name);

    protected static bool Shown(string name) => Named(name).activeInHierarchy;

    protected static string Text(string name) => Named(name).GetComponent<Text>().text;

    protected static Color ColorOf(string name) => Named(name).GetComponent<Image>().color;

    protected static GameObject Home(string tag) => GameObject.FindGameObjectWithTag(tag);

    protected static int Money(int player) => PlayerPrefs.GetInt(player == 1 ? "PlayerMoney" : "Player" + player + "Money");

    protected static void SetMoney(int player, int money) => PlayerPrefs.SetInt(player == 1 ? "PlayerMoney" : "Player" + player + "Money", money);

    protected static TurnClass09 Turn(int player) => Named("Turn-basedSystem").GetComponent<turnSystemScript09>().playersGroup[player - 1];

    protected static Vector3 Point(int square) => Named("point" + square).transform.position;

    // Chooses a character and starts a game against the computer.
    protected static void NewGame(int character = 1)
    {
        Do("click Char" + character);
        Do("click Newgame");
        Do("click VsCom");
    }

    // Starts a game with no character chosen: the selection panel closed with Resume.
    protected static void PlayWithoutACharacter()
    {
        Do("click Resume");
        Do("click VsCom");
    }

    // Player 1 rolls and, from the square that the throw needs, lands on `square` (36: Go, passing it).
    // No start may be jail or the rest house (9, 27), where the turn would be skipped before the walk.
    // Returns the throw: once the turn has passed, GlobalValue.diceNo is the next player's.
    protected static int Roll(int square)
    {
        Do("click dice");
        int dice = GlobalValue.diceNo;
        // The start is the square minus the throw: for square 23 and a throw of 4, player 1 walks
        // from 19.
        GlobalValue.PlayerMoveNo = square - dice;
        // A longer throw takes longer to walk.
        Do("wait " + (dice < 4 ? "2.5" : "3.5"));
        return dice;
    }

    protected static void WaitForTurn(int player)
    {
        // At most 5000 frames. The extra frame after lets the start of the turn run, and its
        // output is dropped.
        for (int frame = 0; frame < 5000 && !Turn(player).isTurn; frame++)
            Engine.Frame();
        Assert.True(Turn(player).isTurn);
        Engine.Frame();
        Engine.output.Clear();
    }

    // On its next turn, the computer player's throw takes it to `square`, as Roll does; returns the throw once it has landed.
    protected static int ComputerTo(int player, int square)
    {
        WaitForTurn(player);
        int dice = GlobalValue.diceNo;
        // Set by field name, so each of players 2 to 4 needs its CompPlayer field.
        typeof(GlobalValue).GetField("CompPlayer" + player + "No").SetValue(null, square - dice);
        Do("wait 4.2");
        return dice;
    }

    // Computer player 2 buys square 23; its next turn starts with `money`.
    protected static void Player2WithACityAndMoney(int money)
    {
        NewGame();
        RichComputers();
        Roll(16);
        ComputerTo(2, 23);
        WaitForTurn(1);
        SetMoney(2, money);
        Roll(16);
        Do("wait 0.2");
    }

    // Computer players rich enough never to leave a city to the auction, so that rounds run on their own.
    protected static void RichComputers()
    {
        for (int n = 2; n <= 4; n++)
            SetMoney(n, 1000000);
    }
}
