// The game's start: a console host that does the engine's part of running the frames (Scenes.cs builds
// the scenes) and passes on the player's clicks, one command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Printed at start and returned by Do for any command it does not know or whose arguments fail
    /// its checks, as with "wait soon" or "slide NAME lots".
    /// </summary>
    const string Commands = "commands: click NAME | type NAME TEXT | slide NAME VALUE | tap TAG | key escape | wait SECONDS | show | quit";

    public static void Main()
    {
        // Scene builders must be registered before the load. LoadScene only records index 0, and
        // the splash is built when frames first run, inside the show below.
        Scenes.Register();
        SceneManager.LoadScene(0);
        Console.WriteLine(Commands);
        Console.WriteLine(Command("show"));
        string line;
        // The quit request is checked before each read, so after a command that asks to quit the
        // loop ends without waiting for input.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Console.WriteLine(Command(line));
    }

    // Carries out one command, runs a short moment of game time, and tells what happened and the screen.
    public static string Command(string line)
    {
        // At most three words, so the last keeps its spaces: "type Inputfield_name Ann Lee" gives
        // the text "Ann Lee".
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string refused = words.Length == 0 ? null : Do(words[0], words.Skip(1).ToArray());
        // Every line, even a refused or blank one, advances 0.1 s, so "wait 2" moves the game on
        // 2.1 s in all.
        Engine.Run(0.1f);
        // The refusal comes first, then whatever the engine reported during those frames; nulls
        // are dropped.
        string said = string.Join("\n", Engine.output.Prepend(refused).Where(s => s != null));
        Engine.output.Clear();
        return (said == "" ? "" : said + "\n") + Screen();
    }

    static string Do(string command, string[] args)
    {
        // Matched by name, ignoring case, first match taken; tap, key and wait do not use it.
        GameObject target = args.Length == 0 ? null : Engine.Objects.FirstOrDefault(o => string.Equals(o.name, args[0], StringComparison.OrdinalIgnoreCase));
        switch (command)
        {
            // The button must exist, be active in the hierarchy and be interactable, checked in
            // that order, before its listeners run.
            case "click":
                Button button = target?.GetComponent<Button>();
                if (button == null)
                    return "no button " + string.Join(" ", args);
                if (!target.activeInHierarchy)
                    return target.name + " is not shown";
                if (!button.interactable)
                    return target.name + " is disabled";
                button.onClick.Invoke();
                return null;
            // When a guard fails the case falls to default, so a name without an InputField gives
            // the command list; with no text the field is emptied.
            case "type" when target?.GetComponent<InputField>() != null:
                target.GetComponent<InputField>().text = args.Length > 1 ? args[1] : "";
                return null;
            // Invariant culture, so "0.5" reads the same under any locale.
            case "slide" when target?.GetComponent<Slider>() != null && args.Length > 1 && float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value):
                target.GetComponent<Slider>().value = value;
                return null;
            // Looked up by tag, not name; the main camera projects its position to the clicked
            // screen point.
            case "tap" when args.Length > 0:
                GameObject home = GameObject.FindGameObjectWithTag(args[0]);
                if (home == null)
                    return "nothing tagged " + args[0] + " on the board";
                Input.Click(Camera.main.WorldToScreenPoint(home.transform.position));
                return null;
            case "key" when args.Length > 0 && args[0] == "escape":
                Input.Press(KeyCode.Escape);
                return null;
            case "wait" when args.Length > 0 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Engine.Run(seconds);
                return null;
            case "show":
                return null;
            default:
                return Commands;
        }
    }

    // The four players (name, money, square, whose turn, who is out), the dice, the homes and the panels shown.
    static string Screen()
    {
        // Without a Canvas only the splash line is printed, since Named throws when an object is
        // missing.
        GameObject canvas = GameObject.Find("Canvas");
        if (canvas == null)
            return "== splash screen ==";
        // Per player: name (P2 to P4 for computers), face and home sprites, money, square, a turn
        // marker when its panel image is gray and OUT when its stop object is active.
        string players = string.Join(" | ", Enumerable.Range(1, 4).Select(n => (n == 1 ? Text("player_name") : "P" + n) + " " + Named("Player" + n + "ImgOnPanel").GetComponent<Image>().sprite
            + "/" + Named("player" + n + "Home").GetComponent<Image>().sprite + " " + Text("money" + n)
            + " sq" + Square(Named("Player" + n)) + (Named("Player" + n + "ImgOnPanel").GetComponent<Image>().color.Equals(Color.gray) ? " *turn*" : "")
            + (Named("stop" + n).activeSelf ? " OUT" : "")));
        // Matches "home23" or "player2home23"; "home" alone does not.
        string homes = string.Join(" ", Engine.Objects.Where(o => Regex.IsMatch(o.tag, @"^(home|player\dhome)\d+$"))
            .Select(o => o.tag + ":" + o.GetComponent<SpriteRenderer>().sprite + Grey(o.GetComponent<SpriteRenderer>().color)));
        string panels = string.Concat(canvas.transform.Children.Select(c => c.gameObject).Where(p => p.activeSelf && p.name != "Players").Select(p => "\n" + (p.GetComponent<Text>() is Text t ? "floating \"" + t.text + "\"" : Panel(p))));
        return "== " + players + "\n   dice:" + Named("dice").GetComponent<Image>().sprite + " homes: " + (homes == "" ? "none" : homes) + panels;
    }

    static string Panel(GameObject panel) => "[" + panel.name + "] " + string.Join(" ", panel.transform.Children.Select(c => Element(c.gameObject)).Where(s => s != ""));

    /// <summary>
    /// The first component found in the order Button, Text, Slider, InputField, Image decides the
    /// printing; inactive objects print nothing.
    /// </summary>
    static string Element(GameObject g)
    {
        if (!g.activeSelf)
            return "";
        if (g.GetComponent<Button>() is Button b)
            return "<" + g.name + (b.interactable ? "" : " disabled") + Grey(g.GetComponent<Image>().color) + ">";
        if (g.GetComponent<Text>() is Text t)
            return g.name + "=\"" + t.text + "\"";
        if (g.GetComponent<Slider>() is Slider s)
            return g.name + "=" + s.value + "(" + s.minValue + ".." + s.maxValue + ")";
        if (g.GetComponent<InputField>() is InputField f)
            return g.name + "=\"" + f.text + "\"";
        if (g.GetComponent<Image>() is Image i)
            return i.enabled && i.sprite != null ? g.name + ":" + i.sprite + Grey(i.color) : "";
        return g.transform.Children.Any() ? Panel(g) : "";
    }

    static string Grey(Color c) => c.Equals(Color.gray) ? " grey" : c.Equals(Color.black) ? " black" : "";

    static GameObject Named(string name) => Engine.Objects.First(o => o.name == name);

    static string Text(string name) => Named(name).GetComponent<Text>().text;

    // The square a token stands on; the start places beside Go count as Go.
    static int Square(GameObject token)
    {
        GameObject[] points = Enumerable.Range(0, 36).Select(n => Named("point" + n)).ToArray();
        // Only x and y within 0.01 count; a token between points matches none, and Math.Max turns
        // -1 into 0.
        int square = Array.FindIndex(points, p => Math.Abs(p.transform.position.x - token.transform.position.x) < 0.01f
            && Math.Abs(p.transform.position.y - token.transform.position.y) < 0.01f);
        return Math.Max(square, 0);
    }
}
