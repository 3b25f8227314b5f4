using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestData
{
    /// <summary>Each test run keeps its saved data in a fresh folder, seeded with an earlier run's best.</summary>
    [ModuleInitializer]
    internal static void UseOwnFolder()
    {
        Environment.SetEnvironmentVariable("BLOCKGAME_DATA", Path.Combine(Path.GetTempPath(), "blockgame-tests-" + Guid.NewGuid()));
        PlayerPrefs.SetInt("scorecross", 1200);
        PlayerPrefs.Save();
    }
}

/// <summary>The game started once per process, as the program starts it: AppMain in the scene.</summary>
public class GameFixture
{
    public const float Frame = 1f / 30f;
    public readonly List<string> StartSounds;
    public readonly string StartTitle;
    public readonly string StartScore;

    public GameFixture()
    {
        new GameObject("AppMain").AddComponent<AppMain>();
        Host.RunFrame(Frame);
        StartSounds = Sounds();
        StartTitle = Label("ground/score");
        StartScore = Label("ground/score/value");
    }

    public static Transform View { get { return GameObject.Find("UIRoot_uipkg/Camera/UIParent/LoginUI").transform; } }

    public static void Run(int frames, float dt = Frame)
    {
        for (int i = 0; i < frames; i++)
        {
            Host.RunFrame(dt);
        }
    }

    public static void Click(string button)
    {
        GameObject go = View.Find("btnList/" + button).gameObject;
        UIEventListener.Get(go).onClick(go);
    }

    public static void Press(string button, bool state)
    {
        GameObject go = View.Find("btnList/" + button).gameObject;
        UIEventListener.Get(go).onPress(go, state);
    }

    /// <summary>Presses and lets go of a button in the preview.</summary>
    public static void Tap(string button, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            Press(button, true);
            Press(button, false);
        }
    }

    public static string Label(string path)
    {
        return View.Find(path).GetComponent<UILabel>().text;
    }

    public static float Alpha(string path)
    {
        Transform t = View.Find(path);
        UISprite sprite = t.GetComponent<UISprite>();
        return sprite != null ? sprite.color.a : t.GetComponent<UILabel>().color.a;
    }

    /// <summary>The board's 200 cells, row by row, as the screen shows them.</summary>
    public static bool[] Board()
    {
        Transform played = View.Find("ground/played");
        return Enumerable.Range(0, played.childCount).Select(i => played.GetChild(i).gameObject.activeSelf).ToArray();
    }

    /// <summary>The lit cells of the board, numbered from 1 as the game's drawings are.</summary>
    public static HashSet<int> Lit()
    {
        bool[] board = Board();
        return new HashSet<int>(Enumerable.Range(1, board.Length).Where(n => board[n - 1]));
    }

    public static List<string> Sounds()
    {
        return Host.Roots.Select(o => o.GetComponent<AudioSource>()).Where(s => s != null && s.isPlaying).Select(s => s.clip.name).ToList();
    }

    /// <summary>The Debug lines written while the action runs.</summary>
    public static string Logged(Action action)
    {
        StringWriter log = new StringWriter();
        TextWriter error = Console.Error;
        Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetError(error);
        }
        return log.ToString();
    }

    public static int Score()
    {
        return int.Parse(Label("ground/score/value"));
    }

    public static bool GameOverLit()
    {
        Color color = View.Find("ground/gameover/value").GetComponent<UILabel>().color;
        return color.a == 1f && color.r == 0f;
    }

    /// <summary>Drops any running game, chooses the game and lets a curtain still running end.</summary>
    public static void Choose(moldType type)
    {
        Click("reset");
        Run(100);
        while (Singleton<PlayManager>.Instance.Type != type)
        {
            Tap("btnRight");
        }
    }
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}
