// The start program: does the engine host's part for the game in src/ on the stand-in engine. It
// loads "home", reads one command a line (the remote's keys, waits and the physics contacts that
// the stand-in doesn't simulate) and prints what the screen shows after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>
    {
        ["enter"] = KeyCode.Return, ["esc"] = KeyCode.Escape, ["menu"] = KeyCode.Menu, ["up"] = KeyCode.UpArrow,
        ["down"] = KeyCode.DownArrow, ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow,
        ["space"] = KeyCode.Space, ["r"] = KeyCode.R
    };

    public static void Main()
    {
        // The game's texts are not ASCII, so output is UTF-8.
        Console.OutputEncoding = Encoding.UTF8;
        Start();
        Console.WriteLine(Screen());
        string line;
        // Stops when the game quits or input ends; Player.End runs in both cases.
        while (!Player.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e) when (e is FormatException || e is KeyNotFoundException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("? " + line + ": enter, esc, menu, up, down, left [frames], right [frames], space, r, wait S, hit N, land X");
            }
            Console.WriteLine(Screen());
        }
        Player.End();
    }

    public static void Start()
    {
        Scenes.Register();
        Player.LoadScene("home");
        Frames(1);
    }

    /// <summary>One command, then frames enough for what it started to show.</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "wait":
                // Seconds become 0.02 s frames: "wait 0.2" runs 10 and "wait 3" runs 150. Only
                // this command skips the two closing frames.
                Frames((int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / 0.02));
                return;
            case "hit":
                // N counts from 1 in the order Screen lists the targets; the contact is with the
                // first ball found.
                Player.Contact(Balls()[0], Targets()[int.Parse(words[1]) - 1]);
                break;
            case "land":
                GameObject ball = Balls()[0];
                // The ball is put at the given x and y -300, the cannon's height, before it
                // touches the ground.
                ball.transform.localPosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), -300, 0);
                Player.Contact(ball, GameObject.FindGameObjectWithTag("diMian"));
                break;
            default:
                KeyCode key = keys[words[0]];
                if (words.Length > 1)
                {
                    // With a frame count the direction is held first, -1 for left and +1 for any
                    // other key, and released before the key press itself.
                    Player.Hold(key == KeyCode.LeftArrow ? -1 : 1);
                    Frames(int.Parse(words[1]));
                    Player.Hold(0);
                }
                Player.Key(key);
                break;
        }
        // Two frames let what the command started show on the next screen.
        Frames(2);
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Player.quit; i++)
            Player.Frame();
    }

    static GameObject[] Balls()
    {
        return GameObject.FindGameObjectsWithTag("qiu");
    }

    static GameObject[] Targets()
    {
        return GameObject.FindGameObjectsWithTag("zhuan");
    }

    /// <summary>The scene, the open dialogs, the frames, the shown texts, and in a round the bricks, the cannon and the balls.</summary>
    public static string Screen()
    {
        if (Player.quit)
            return "[quit]";
        StringBuilder screen = new StringBuilder("[" + Player.scene + "]");
        // Only objects active through all their parents count as shown.
        GameObject[] shown = Player.Objects.Where(o => o.activeInHierarchy).ToArray();
        foreach (GameObject obj in shown)
        {
            Windows window = obj.GetComponent<Windows>();
            // HomeBtn and GamePage are Windows too but are not listed as dialogs.
            if (window != null && !(window is HomeBtn || window is GamePage))
                screen.Append("\n  dialog: " + obj.name);
            if (obj.name == "kuang")
                screen.Append("\n  frame on: " + shown.First(b => b != obj && b.transform.parent == obj.transform.parent && b.transform.localPosition.Equals(obj.transform.localPosition)).name);
            // Brick texts are left to the numbered target list below.
            if (obj.GetComponent<Text>() != null && obj.tag != "zhuan")
                screen.Append("\n  " + obj.name + ": " + obj.GetComponent<Text>().text.Replace("\n", " "));
            if (obj.GetComponent<QiuPage>() != null)
                screen.Append("\n  lit skins: " + string.Join(" ", obj.GetComponent<QiuPage>().qius.Select((q, i) => q.GetComponent<Image>().color.r == 1 ? i + "" : null).Where(i => i != null)));
            if (obj.GetComponent<AnimQiuChange>() != null)
                screen.Append("\n  preview: " + obj.GetComponent<Image>().sprite.name + ", size " + (obj.transform as RectTransform).sizeDelta.x + "x" + (obj.transform as RectTransform).sizeDelta.y);
            if (obj.GetComponent<Pao>() != null)
                screen.Append("\n  cannon: angle " + Signed(obj.transform.rotation.eulerAngles.z) + ", x " + obj.transform.localPosition.x);
        }
        GameObject[] targets = Targets();
        for (int i = 0; i < targets.Length; i++)
        {
            Vector3 at = targets[i].transform.localPosition;
            string what = targets[i].GetComponent<Text>() != null ? "brick " + targets[i].GetComponent<Text>().text : targets[i].name;
            // Numbered from 1, the N that "hit N" takes.
            screen.Append("\n  " + (i + 1) + ". " + what + " at (" + at.x + ", " + at.y + ")");
        }
        foreach (GameObject ball in Balls())
        {
            Vector2 v = ball.GetComponent<Rigidbody2D>().velocity;
            screen.Append("\n  ball in flight from x " + ball.transform.localPosition.x + ", velocity (" + v.x.ToString("0.0") + ", " + v.y.ToString("0.0") + ")");
        }
        return screen.ToString();
    }

    static string Signed(float angle)
    {
        // Euler z runs 0 to 360; 290 prints as -70.
        return (angle > 180 ? angle - 360 : angle).ToString("0.#");
    }
}
