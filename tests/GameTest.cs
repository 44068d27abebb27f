using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts scene 1 as the host builds it, with a fresh store and the scripts' statics as at start.
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "propertytrading-test-prefs.txt");
        PlayerPrefs.DeleteAll();
        typeof(GlobalValue).TypeInitializer.Invoke(null, null);
        QuitScript.exit = false;
        Application.quitRequested = false;
        Scenes.Register();
        SceneManager.LoadScene(1);
        Do("show");
    }

    protected static string Do(string command) => Program.Command(command);

    protected static GameObject Named(string name) => Engine.Objects.First(o => o.name == name);

    protected static bool Shown(string name) => Named(name).activeInHierarchy;

    protected static string Text(string name) => Named(name).GetComponent<Text>().text;

    protected static int Money(int player) => PlayerPrefs.GetInt(player == 1 ? "PlayerMoney" : "Player" + player + "Money");

    // Chooses a character and starts a game against the computer.
    protected static void NewGame(int character = 1)
    {
        Do("click Char" + character);
        Do("click Newgame");
        Do("click VsCom");
    }
}
