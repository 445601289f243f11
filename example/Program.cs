// The start: plays the engine's part. It loads the scene, runs frames and turns typed commands into
// the player's touches, and after each command prints the panels shown with their texts and buttons.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: swipe X1 Y1 X2 Y2 | tap NAME (or PANEL/NAME) | back | wait SECONDS | quit";

    public static void Main()
    {
        Console.WriteLine(Usage);
        Engine.LoadScene(Scene.Build);
        Engine.Frame();
        Show();
        string line;
        while (!Engine.hasQuit && (line = Console.ReadLine()) != null)
        {
            Run(line);
            if (!Engine.hasQuit)
                Show();
        }
        // The end of input is the player leaving the game.
        Engine.Quit();
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null: break;
                case "swipe": Swipe(Number(words[1]), Number(words[2]), Number(words[3]), Number(words[4])); break;
                case "tap": Tap(words[1]); break;
                case "back": Back(); break;
                case "wait": Wait(Number(words[1])); break;
                case "quit": Engine.Quit(); break;
                default: Console.WriteLine(Usage); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine(Usage);
        }
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>
    /// Presses at one screen point on one frame and lets go at the other on the next.
    /// </summary>
    public static void Swipe(float x1, float y1, float x2, float y2)
    {
        Input.Press(new Vector3(x1, y1));
        Engine.Frame();
        Input.Release(new Vector3(x2, y2));
        Engine.Frame();
    }

    /// <summary>
    /// Taps the first button of that name (or PANEL/NAME) whose panel is shown and takes taps.
    /// </summary>
    public static bool Tap(string name)
    {
        Button button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b =>
            (b.gameObject.name == name || b.transform.parent.gameObject.name + "/" + b.gameObject.name == name) &&
            Shown(PanelOf(b.transform)) && PanelOf(b.transform).interactable);
        if (button == null)
        {
            Console.WriteLine("no button " + name + " on screen");
            return false;
        }
        button.onClick.Invoke();
        Engine.Frame();
        return true;
    }

    public static void Back()
    {
        Input.ReleaseKey(KeyCode.Escape);
        Engine.Frame();
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Engine.step) && !Engine.hasQuit; i++)
            Engine.Frame();
    }

    static CanvasGroup PanelOf(Transform t)
    {
        while (t.GetComponent<CanvasGroup>() == null)
            t = t.parent;
        return t.GetComponent<CanvasGroup>();
    }

    static bool Shown(CanvasGroup panel)
    {
        return panel.alpha > 0f && panel.transform.position.y >= 0f && panel.transform.position.y <= Scene.Height;
    }

    public static void Show()
    {
        Rigidbody2D spinner = GameObject.Find("Spinner").GetComponent<Rigidbody2D>();
        Console.WriteLine("-- t={0:F2}s, spinner {1:F0} deg/s", Time.time, spinner.angularVelocity);
        foreach (CanvasGroup panel in UnityEngine.Object.FindObjectsOfType<CanvasGroup>().Where(Shown))
        {
            string texts = string.Join(" | ", UnityEngine.Object.FindObjectsOfType<Text>()
                .Where(t => PanelOf(t.transform) == panel).Select(t => t.gameObject.name + " " + t.text));
            string buttons = string.Join(" ", UnityEngine.Object.FindObjectsOfType<Button>()
                .Where(b => PanelOf(b.transform) == panel).Select(b => "[" + b.gameObject.name + "]"));
            Console.WriteLine("{0}: {1} {2}", panel.gameObject.name, texts, buttons);
        }
    }
}
