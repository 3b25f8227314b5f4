using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's controller: while no game runs the preview runs and the keys choose the game, its
/// speed and level; start creates the chosen game, and from then on the keys go to it.
/// </summary>
public class PlayManager
{
    //打印调试
    public static bool printf = false;

    public Dictionary<int, GameObject> Map;
    public int Width = 10;
    public int Height = 20;
    public int SpeedMax = 10;
    public int LevelMax = 10;

    public InfoDelegate UpdateLevel;
    public InfoDelegate UpdateSpeed;
    public InfoDelegate UpdateScore;
    public SceneDelegate UpdateScene;
    public SceneDelegate UpdatePreShow;
    public ColorDelegate UpdateCounteract;
    public SoundDelegate PlayStartSound;
    public SoundDelegate PlayClickSound;
    public SoundDelegate PlayGameOverSound;
    public SoundDelegate PlayActionSound;
    public ColorDelegate ShowHearten;
    public ColorDelegate UpdateGameOver;
    public InfoDelegate UpdateStopStatus;

    /// <summary>The games offered, in the order left and right go through them.</summary>
    public moldType[] ShowTypes = { moldType.diamonds, moldType.cross };
    /// <summary>The chosen game.</summary>
    public moldType Type;

    private int level = 1;
    private int speed = 1;
    private MoldBase game = null;

    public void Init()
    {
        UpdateLevel(level, 0);
        UpdateSpeed(speed, 0);
        UpdatePreShow(null);
    }

    public void Update()
    {
        if (game != null)
        {
            game.Update();
        }
        else
        {
            MoldPreview.Instance.Update();
        }
    }

    public void Left(bool state)
    {
        if (game != null)
        {
            game.Left(state);
        }
        else if (state)
        {
            choose(-1);
        }
    }

    public void Right(bool state)
    {
        if (game != null)
        {
            game.Right(state);
        }
        else if (state)
        {
            choose(1);
        }
    }

    public void Top(bool state)
    {
        if (game != null)
        {
            game.Top(state);
        }
        else if (state)
        {
            speed = speed % SpeedMax + 1;
            UpdateSpeed(speed, 0);
        }
    }

    public void Bottom(bool state)
    {
        if (game != null)
        {
            game.Bottom(state);
        }
        else if (state)
        {
            level = level % LevelMax + 1;
            UpdateLevel(level, 0);
        }
    }

    public void Rotate()
    {
        if (game != null)
        {
            game.Rotate(true);
        }
    }

    /// <summary>Starts the chosen game, or pauses and resumes the one that runs.</summary>
    public void PauseOrStart()
    {
        if (game == null)
        {
            if (Type == moldType.cross)
            {
                game = new CrossBus(level, speed, Width, Height);
            }
            else
            {
                game = new Diamonds(level, speed, Width, Height);
            }
            game.ScoreFun = UpdateScore;
            game.SceneFun = UpdateScene;
            game.PreShowFun = UpdatePreShow;
            Singleton<GameData>.Instance.mold = Type;
            PlayStartSound(Type);
            UpdateScore(0, 0);
        }
        game.PauseOrStart();
    }

    /// <summary>The game has ended; the preview plays its curtain and runs again.</summary>
    public void GameOver()
    {
        game = null;
    }

    public void Reset()
    {
        game = null;
        UpdateScore(0, 1);
    }

    // 选择上一个或下一个游戏
    private void choose(int step)
    {
        int index = System.Array.IndexOf(ShowTypes, Type) + step;
        Type = ShowTypes[(index + ShowTypes.Length) % ShowTypes.Length];
        MoldPreview.Instance.Type = Type;
        UpdateScore(0, 1);
    }
}
