// The engine's part, played in a terminal: it makes the scene's AppMain object, runs frames, turns
// keys into NGUI events on the game's buttons and draws the screen as text. Debug lines go to
// standard error.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// Each pass of the loop reads every waiting key, releases holds that have gone stale, runs one
/// engine frame with the time since the last pass, redraws, and then sleeps out the rest of a 33 ms
/// budget; q shows the cursor again and ends the program.
/// </summary>
class Program
{
    /// <summary>
    /// GameObject.Find returns null until AppMain's loaded UI root holds an active object at this
    /// path, so until then keys other than q are dropped and nothing is drawn.
    /// </summary>
    const string ScreenPath = "UIRoot_uipkg/Camera/UIParent/LoginUI";
    // A console sends no key release, so a held button is let go when its key stops repeating.
    const double ReleaseAfter = 0.1;

    /// <summary>
    /// Maps the path of each held direction button to the time, in clock seconds, when its key was
    /// last seen; a path is in here exactly while its onPress(true) still waits for its
    /// onPress(false).
    /// </summary>
    static readonly Dictionary<string, double> held = new Dictionary<string, double>();

    static void Main()
    {
        new GameObject("AppMain").AddComponent<AppMain>();
        Console.CursorVisible = false;
        // The screen is cleared only once here; each frame then moves the cursor home and writes
        // over the old text.
        Console.Write("\x1b[2J");
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        while (true)
        {
            double now = clock.Elapsed.TotalSeconds;
            GameObject screen = GameObject.Find(ScreenPath);
            while (Console.KeyAvailable)
            {
                ConsoleKey key = Console.ReadKey(true).Key;
                if (key == ConsoleKey.Q)
                {
                    Console.CursorVisible = true;
                    return;
                }
                if (screen != null)
                {
                    Key(screen, key, now);
                }
            }
            // The keys are copied to a list because entries are removed inside the loop. For
            // example, a key seen at 1.00 s and not repeated is let go on the first frame after
            // 1.10 s.
            foreach (string button in new List<string>(held.Keys))
            {
                if (now - held[button] > ReleaseAfter)
                {
                    held.Remove(button);
                    Listener(screen, button).onPress(screen.transform.Find(button).gameObject, false);
                }
            }
            // last starts at 0, so the first frame's delta is the time since the clock started.
            Host.RunFrame((float)(now - last));
            last = now;
            if (screen != null)
            {
                Draw(screen.transform);
            }
            // Sleeps what is left of 33 ms, measured from now: a pass that took 10 ms sleeps 23
            // ms, and one that took 40 ms gives a negative value, which Math.Max turns into 0.
            Thread.Sleep(Math.Max(0, 33 - (int)((clock.Elapsed.TotalSeconds - now) * 1000)));
        }
    }

    static UIEventListener Listener(GameObject screen, string button)
    {
        // UIEventListener.Get adds a listener to the button if it has none, so this always yields
        // one whose handlers are whatever the game has set.
        return UIEventListener.Get(screen.transform.Find(button).gameObject);
    }

    static void Key(GameObject screen, ConsoleKey key, double now)
    {
        // Direction keys become press and release pairs, so the game sees a held button; the other
        // mapped keys become single clicks, and an unmapped key leaves both null and does nothing.
        string press = null, click = null;
        switch (key)
        {
            case ConsoleKey.LeftArrow: case ConsoleKey.A: press = "btnList/btnLeft"; break;
            case ConsoleKey.RightArrow: case ConsoleKey.D: press = "btnList/btnRight"; break;
            case ConsoleKey.UpArrow: case ConsoleKey.W: press = "btnList/btnTop"; break;
            case ConsoleKey.DownArrow: case ConsoleKey.S: press = "btnList/btnBottom"; break;
            case ConsoleKey.Spacebar: click = "btnList/btnTurning"; break;
            case ConsoleKey.Enter: click = "btnList/start"; break;
            case ConsoleKey.R: click = "btnList/reset"; break;
            case ConsoleKey.M: click = "btnList/sound"; break;
        }
        if (press != null)
        {
            // A held key repeats, so only its first arrival sends onPress(true); each repeat just
            // moves its time forward, which puts the release off.
            if (!held.ContainsKey(press))
            {
                Listener(screen, press).onPress(screen.transform.Find(press).gameObject, true);
            }
            held[press] = now;
        }
        if (click != null)
        {
            Listener(screen, click).onClick(screen.transform.Find(click).gameObject);
        }
    }

    static string Text(Transform screen, string path)
    {
        return screen.Find(path).GetComponent<UILabel>().text;
    }

    // The screen is an LCD: the code lights a sign in opaque black and dims it to 0.3 alpha; a sign
    // still in the widget's default white has not been lit.
    static bool Lit(Color color)
    {
        // For example, opaque black (0,0,0,1) is lit, black at 0.3 alpha fails the alpha test, and
        // the default white (1,1,1,1) fails the red test.
        return color.a >= 1f && color.r == 0f;
    }

    static string Sign(Transform screen, string path, string name)
    {
        // A lit sign shows as "[PAUSE]" and an unlit one as " pause ", both the same width, so the
        // line does not shift.
        return Lit(screen.Find(path).GetComponent<UISprite>().color) ? "[" + name + "]" : " " + name.ToLower() + " ";
    }

    static void Draw(Transform screen)
    {
        // The board's cells are read as 200 children, 10 to a row, and the preview's as 16
        // children, 4 to a row, each in row-major order.
        Transform board = screen.Find("ground/played");
        Transform preview = screen.Find("ground/preshow");
        List<string> side = new List<string>
        {
            Text(screen, "ground/score") + ": " + Text(screen, "ground/score/value"),
            Text(screen, "ground/level") + ": " + Text(screen, "ground/level/value"),
            Text(screen, "ground/speed") + ": " + Text(screen, "ground/speed/value"),
            "",
        };
        for (int row = 0; row < 4; row++)
        {
            StringBuilder cells = new StringBuilder("  ");
            for (int col = 0; col < 4; col++)
            {
                // Cell index is row * 4 + col; for example, row 2, col 1 is child 9.
                cells.Append(preview.GetChild(row * 4 + col).gameObject.activeSelf ? "[]" : " .");
            }
            side.Add(cells.ToString());
        }
        UILabel over = screen.Find("ground/gameover/value").GetComponent<UILabel>();
        side.Add("");
        // The game-over label is shown only while it is lit; when dimmed or white, its line stays
        // blank.
        side.Add(Lit(over.color) ? over.text.ToUpper() : "");
        side.Add(Sign(screen, "ground/stop", "PAUSE") + Sign(screen, "ground/sound", "MUTE"));
        side.Add("face " + screen.Find("ground/action").GetComponent<UISprite>().spriteName);
        side.Add("time " + Text(screen, "ground/time/value"));
        StringBuilder sounds = new StringBuilder("sound:");
        // Lists the clip of every root object whose AudioSource is playing; AudioTools puts each
        // sound on a new object of its own, which starts at the root.
        foreach (GameObject obj in Host.Roots)
        {
            AudioSource source = obj.GetComponent<AudioSource>();
            if (source != null && source.isPlaying)
            {
                sounds.Append(" " + source.clip.name.Replace("_soundpkg", ""));
            }
        }
        side.Add(sounds.ToString());

        // \x1b[H moves the cursor home; each line ends in \x1b[K to clear what a longer earlier
        // frame left, and the final \x1b[J clears anything below.
        StringBuilder output = new StringBuilder("\x1b[H");
        output.Append("+--------------------+\x1b[K\n");
        // The side panel has 14 lines, so board rows 14 to 19 have nothing beside them.
        for (int row = 0; row < 20; row++)
        {
            output.Append('|');
            for (int col = 0; col < 10; col++)
            {
                // Cell index is row * 10 + col; for example, row 3, col 7 is child 37.
                output.Append(board.GetChild(row * 10 + col).gameObject.activeSelf ? "[]" : " .");
            }
            output.Append("|  " + (row < side.Count ? side[row] : "") + "\x1b[K\n");
        }
        output.Append("+--------------------+\x1b[K\n");
        // buttons and keys are parallel arrays; each caption is read from the button's own text
        // child, so it shows whatever words the game set.
        string[] buttons = { "btnLeft", "btnRight", "btnTop", "btnBottom", "btnTurning", "start", "reset", "sound" };
        string[] keys = { "<-/a", "->/d", "up/w", "down/s", "space", "enter", "r", "m" };
        for (int i = 0; i < buttons.Length; i++)
        {
            output.Append(keys[i] + " " + Text(screen, "btnList/" + buttons[i] + "/text") + "  ");
        }
        output.Append("q Quit\x1b[K\n\x1b[J");
        Console.Out.Write(output.ToString());
        Console.Out.Flush();
    }
}
