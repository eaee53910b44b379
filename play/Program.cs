using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the title, then runs frames from the commands typed, one a line, and prints
/// the screen after each.
/// </summary>
public static class Program
{
    static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode>
    {
        ["left"] = KeyCode.LeftArrow,
        ["right"] = KeyCode.RightArrow,
        ["up"] = KeyCode.UpArrow,
        ["down"] = KeyCode.DownArrow,
        ["space"] = KeyCode.Space,
        ["enter"] = KeyCode.Return,
        ["esc"] = KeyCode.Escape,
        ["o"] = KeyCode.O,
        ["n"] = KeyCode.N
    };

    public static void Main()
    {
        Console.Write(Begin());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Run(line));
        }
    }

    /// <summary>
    /// Loads the title and runs its first frame.
    /// </summary>
    public static string Begin()
    {
        Scenes.Register();
        Engine.Load(GameState.TITLE_SCENE);
        Engine.Frame();
        return Screen();
    }

    /// <summary>
    /// "KEYS [N]" holds the keys joined by '+' for N frames, "wait N" runs N frames with no key,
    /// "click PATH" clicks the active Button there and runs a frame. A scene loaded on the way ends
    /// the command once it has run its first frame.
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string[] keys = words[0].Split('+');
        bool wait = words[0] == "wait";
        int frames = 1;
        if (words[0] == "click" && words.Length == 2)
        {
            Button button = GameObject.Find(words[1])?.GetComponent<Button>();
            if (button == null)
            {
                return "No active Button at " + words[1] + "\n";
            }
            button.onClick.Invoke();
        }
        else if ((words.Length == 2 && !int.TryParse(words[1], out frames)) || frames < 1
            || (wait ? words.Length == 1 : !keys.All(Keys.ContainsKey)))
        {
            return "Unknown command: " + line + "\n";
        }
        else if (!wait)
        {
            Input.Hold(keys.Select(key => Keys[key]).ToArray());
        }
        for (int i = 0; i < frames; i++)
        {
            string scene = Engine.SceneName;
            Engine.Frame();
            // A new scene ends the command: its keys are let go, and it runs its first frame.
            if (Engine.SceneName != scene)
            {
                Input.Hold();
                Engine.Frame();
                break;
            }
        }
        Input.Hold();
        return Screen();
    }

    /// <summary>
    /// The scene's name, its active texts and pictures, the player and the camera.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("== " + Engine.SceneName + " ==\n");
        foreach (GameObject shown in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            string path = Engine.Path(shown);
            Text text = shown.GetComponent<Text>();
            Image image = shown.GetComponent<Image>();
            SpriteRenderer renderer = shown.GetComponent<SpriteRenderer>();
            if (text != null)
            {
                screen.AppendLine(path + ": " + text.text?.Replace("\r\n", "\n    "));
            }
            if (image != null || renderer != null)
            {
                Sprite sprite = image != null ? image.sprite : renderer.sprite;
                float alpha = image != null ? image.color.a : renderer.color.a;
                screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}: [{1}] alpha {2:F2}", path, sprite?.name ?? "none", alpha));
            }
        }
        GameObject player = GameObject.Find("Player");
        if (player != null)
        {
            Animator animator = player.GetComponent<Animator>();
            // The town's player faces where it walks; the maze's player turns.
            string facing = player.GetComponent<Rigidbody2D>() != null
                ? "direction (" + animator.GetInteger("DirectionX") + ", " + animator.GetInteger("DirectionY") + ")"
                : player.transform.eulerAngles.y.ToString("F0", CultureInfo.InvariantCulture) + "°";
            screen.AppendLine("Player at " + player.transform.position + ", facing " + facing);
        }
        Camera camera = GameObject.Find("Main Camera")?.GetComponent<Camera>();
        if (camera != null)
        {
            screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "Main Camera at {0}, size {1:F2}", camera.transform.position, camera.orthographicSize));
        }
        return screen.ToString();
    }
}
