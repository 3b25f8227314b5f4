using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static GameFixture;

/// <summary>Diamonds, the brick breaker, played through LoginUI's buttons.</summary>
[Collection("game")]
public class DiamondsTests
{
    public DiamondsTests(GameFixture game)
    {
        Choose(moldType.diamonds);
        Click("start");
    }

    static int[] Paddle()
    {
        return Lit().Where(n => n > 190).OrderBy(n => n).ToArray();
    }

    /// <summary>The ball is the one lit cell between the wall and the paddle's row.</summary>
    static int Ball()
    {
        return Lit().Where(n => n > 50 && n <= 190).DefaultIfEmpty(0).Single();
    }

    const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;

    static void Hold(string button, int frames)
    {
        Press(button, true);
        Run(frames);
        Press(button, false);
    }

    /// <summary>Keeps the paddle away from the ball until the game is over.</summary>
    static void LoseBall()
    {
        string held = null;
        for (int i = 0; i < 3000 && !GameOverLit(); i++)
        {
            int ball = Ball();
            string want = ball == 0 ? held : (ball - 1) % 10 >= 5 ? "btnLeft" : "btnRight";
            if (want != held)
            {
                Press(want, true);
                held = want;
            }
            Run(1);
        }
        Press(held, false);
        Assert.True(GameOverLit());
    }

    [Fact]
    public void ThePaddleFollowsLeftAndRight()
    {
        Assert.Equal(new[] { 195, 196, 197 }, Paddle());
        Hold("btnRight", 4);
        Assert.True(Paddle()[0] > 195);
        int moved = Paddle()[0];
        Hold("btnLeft", 4);
        Assert.True(Paddle()[0] < moved);
        Click("reset");
    }

    [Fact]
    public void ThePaddleStopsAtTheBoardsEdges()
    {
        Hold("btnLeft", 40);
        Assert.Equal(new[] { 191, 192, 193 }, Paddle());
        Hold("btnRight", 60);
        Assert.Equal(new[] { 198, 199, 200 }, Paddle());
        Click("reset");
    }

    [Fact]
    public void ABallOnThePaddleIsCarriedWithIt()
    {
        Assert.Equal(186, Ball());
        Press("btnLeft", true);
        Run(3, 0.006f);
        Press("btnLeft", false);
        Assert.Equal(new[] { 194, 195, 196 }, Paddle());
        Assert.Equal(185, Ball());
        Click("reset");
    }

    [Fact]
    public void EachBrickScores100()
    {
        bool[] before = Board();
        for (int i = 0; i < 1000 && Score() == 0; i++)
        {
            before = Board();
            Run(1);
        }
        bool[] after = Board();
        int dark = Enumerable.Range(0, 200).Count(i => before[i] && !after[i]);
        // The ball left one cell; every other cell that went dark is a brick.
        Assert.Equal(100 * (dark - 1), Score());
        Click("reset");
    }

    [Fact]
    public void TheWallsBrickCountIsTheBricksShown()
    {
        // Holes are drawn at random and may fall on one already made; each new wall must still
        // count only the bricks it shows, or it is rebuilt before it is cleared.
        for (int i = 0; i < 10; i++)
        {
            object game = typeof(PlayManager).GetField("game", Flags).GetValue(Singleton<PlayManager>.Instance);
            int size = (int)game.GetType().GetField("_size", Flags).GetValue(game);
            Assert.Equal(Lit().Count(n => n <= 180), size);
            Click("reset");
            Choose(moldType.diamonds);
            Click("start");
        }
        Click("reset");
    }

    [Fact]
    public void StartPausesAndResumesTheGameAndTheStopIconFollows()
    {
        Run(10);
        Assert.Equal(0.3f, Alpha("ground/stop"));
        Click("start");
        Assert.Equal(1f, Alpha("ground/stop"));
        bool[] paused = Board();
        Run(30);
        Hold("btnRight", 10);
        Hold("btnLeft", 10);
        Assert.Equal(paused, Board());
        Click("start");
        Assert.Equal(0.3f, Alpha("ground/stop"));
        Hold("btnRight", 4);
        Assert.True(Paddle()[0] > 195);
        Run(30);
        Assert.NotEqual(paused, Board());
        Click("reset");
    }

    [Fact]
    public void ALostBallEndsTheGameWithTheCurtainSoundAndAnAd()
    {
        string log = Logged(LoseBall);
        Assert.Contains("gameover_soundpkg", Sounds());
        Assert.Contains("SDKManager: an ad was requested", log);
        Assert.True(Singleton<GameData>.Instance.scores[moldType.diamonds] >= Score());

        // The curtain fills the board from the bottom, then clears it from the top.
        List<int> lit = new List<int>();
        for (int i = 0; i < 100; i++)
        {
            Run(1);
            lit.Add(Lit().Count);
        }
        int full = lit.IndexOf(200);
        Assert.True(full > 0);
        Assert.Contains(lit.Skip(full), n => n < 200);
        Assert.Equal(0.3f, Alpha("ground/gameover/value"));

        // The game is gone: left and right choose the game again, and start begins a new one.
        Tap("btnRight");
        Tap("btnLeft");
        Assert.Equal(moldType.diamonds, Singleton<PlayManager>.Instance.Type);
        Click("start");
        Assert.Equal(new[] { 195, 196, 197 }, Paddle());
        Assert.Equal("0", Label("ground/score/value"));
        Click("reset");
    }

    [Fact]
    public void InAGameTheKeysGoToTheGameNotThePreview()
    {
        Tap("btnTop");
        Tap("btnBottom");
        Hold("btnRight", 4);
        Assert.Equal("1", Label("ground/speed/value"));
        Assert.Equal("1", Label("ground/level/value"));
        Assert.Equal(moldType.diamonds, Singleton<PlayManager>.Instance.Type);
        Assert.True(Paddle()[0] > 195);
        Click("reset");
    }
}
