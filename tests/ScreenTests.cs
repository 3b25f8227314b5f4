/*
 * Plays the game screen through the buttons by means of GameFixture's helpers (Choose, Tap, Click,
 * Press, Run) and checks what the screen and the saved data show. Lit gives the lit cell indexes,
 * Label a label's text, Sounds the sounds played, and Score the current score. A new GameData is
 * built to read back what a button saved, as a fresh run would. Start-up values are taken from the
 * fixture, because earlier tests may already have changed the labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameFixture;

/// <summary>The start, the preview and the settings, played through LoginUI's buttons.</summary>
[Collection("game")]
public class ScreenTests
{
    /// <summary>
    /// Cell indexes that must be lit for each game's preview, in Lit's numbering.
    /// </summary>
    static readonly int[] LetterA = { 5, 14, 16, 23, 27, 33, 34, 35, 36, 37, 43, 47 };
    static readonly int[] LetterB = { 3, 4, 5, 6, 13, 17, 23, 24, 25, 26, 33, 37, 43, 44, 45, 46 };
    /// <summary>
    /// The animated cells of each diamonds preview frame; each is joined with LetterA to form one
    /// full expected picture.
    /// </summary>
    static readonly int[][] DiamondsFrames =
    {
        new[] { 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 84, 85, 86, 87, 89, 90, 95, 96, 155, 163, 164, 165 },
        new[] { 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 84, 85, 86, 87, 89, 90, 95, 96, 157, 165, 166, 167 },
        new[] { 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 84, 85, 86, 87, 89, 90, 95, 96, 130, 165, 166, 167 },
        new[] { 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 84, 85, 86, 87, 89, 90, 95, 96, 108, 165, 166, 167 },
    };

    readonly GameFixture game;

    public ScreenTests(GameFixture game)
    {
        this.game = game;
    }

    [Fact]
    public void StartOpensTheScreenWithTheBestScoreAndTheStartSound()
    {
        // PopWordUI lives under UITips, not under the panel parent.
        Assert.NotNull(GameObject.Find("UIRoot_uipkg/Camera/UITips/PopWordUI"));
        Assert.Equal(200, View.Find("ground/played").childCount);
        Transform preshow = View.Find("ground/preshow");
        Assert.Equal(16, preshow.childCount);
        // All 16 preshow cells start inactive.
        Assert.All(Enumerable.Range(0, 16), i => Assert.False(preshow.GetChild(i).gameObject.activeSelf));
        Assert.Equal(new[] { "Top", "Bottom", "Left", "Right", "Reset", "Sound", "Start", "Rotate" },
            new[] { "btnTop", "btnBottom", "btnLeft", "btnRight", "reset", "sound", "start", "btnTurning" }.Select(b => Label("btnList/" + b + "/text")));
        Assert.Equal("Level", Label("ground/level"));
        Assert.Equal("1", Label("ground/level/value"));
        Assert.Equal("1", Label("ground/speed/value"));
        Assert.Equal("Game Over", Label("ground/gameover/value"));
        // StartTitle, StartScore and StartSounds were recorded by the fixture when the scene
        // started.
        Assert.Equal("Hi-Score", game.StartTitle);
        Assert.Equal("0", game.StartScore);
        Assert.Contains("start_soundpkg", game.StartSounds);
    }

    [Fact]
    public void LeftAndRightSwitchTheGameShownInThePreview()
    {
        Choose(moldType.diamonds);
        Run(20);
        // Subset makes Lit the superset: every LetterA cell must be lit, while animation cells may
        // also be on.
        Assert.Subset(Lit(), new HashSet<int>(LetterA));
        Tap("btnRight");
        Run(20);
        Assert.Equal(moldType.cross, Singleton<PlayManager>.Instance.Type);
        Assert.Subset(Lit(), new HashSet<int>(LetterB));
        Assert.Equal("Hi-Score", Label("ground/score"));
        Assert.Equal(Singleton<GameData>.Instance.scores[moldType.cross].ToString(), Label("ground/score/value"));
        Tap("btnLeft");
        Run(20);
        Assert.Equal(moldType.diamonds, Singleton<PlayManager>.Instance.Type);
        // Cell 3 belongs to LetterB only, so the cross preview is gone after switching back.
        Assert.DoesNotContain(3, Lit());
    }

    [Fact]
    public void ThePreviewShowsTheLetterWithEachFrameOfItsAnimation()
    {
        Choose(moldType.diamonds);
        HashSet<string> seen = new HashSet<string>();
        // 150 frames pass through every animation frame; the sorted, joined cell lists turn each
        // distinct picture into one string.
        for (int i = 0; i < 150; i++)
        {
            Run(1);
            seen.Add(string.Join(",", Lit().OrderBy(n => n)));
        }
        IEnumerable<string> expected = DiamondsFrames.Select(f => string.Join(",", f.Concat(LetterA).OrderBy(n => n)));
        // Comparing the sorted string sets requires exactly the four expected pictures and no
        // other.
        Assert.Equal(expected.OrderBy(s => s), seen.OrderBy(s => s));
    }

    [Fact]
    public void TopAndBottomSetSpeedAndLevelAndWrapAfterTheirMaximum()
    {
        Choose(moldType.diamonds);
        Tap("btnTop");
        Assert.Equal("2", Label("ground/speed/value"));
        // Speed goes 1, 2, then 8 more taps reach 10, and the next tap wraps to 1.
        Tap("btnTop", 8);
        Assert.Equal("10", Label("ground/speed/value"));
        Tap("btnTop");
        Assert.Equal("1", Label("ground/speed/value"));
        // Bottom raises the level: 9 taps from 1 reach 10, and one more wraps to 1.
        Tap("btnBottom", 9);
        Assert.Equal("10", Label("ground/level/value"));
        Tap("btnBottom");
        Assert.Equal("1", Label("ground/level/value"));
    }

    [Fact]
    public void ResetDropsTheGameAndReplaysTheLoadSound()
    {
        Choose(moldType.diamonds);
        Click("start");
        Run(10);
        Assert.Equal("Score", Label("ground/score"));
        // Reset leaves play: the start sound is heard again, the label returns to Hi-Score and the
        // preview and game switching work again.
        Click("reset");
        Assert.Contains("start_soundpkg", Sounds());
        Assert.Equal("Hi-Score", Label("ground/score"));
        Run(20);
        Assert.Subset(Lit(), new HashSet<int>(LetterA));
        Tap("btnRight");
        Assert.Equal(moldType.cross, Singleton<PlayManager>.Instance.Type);
    }

    [Fact]
    public void TheSoundButtonFlipsAndSavesTheSoundAndItsIcon()
    {
        Choose(moldType.diamonds);
        Click("sound");
        Assert.False(Singleton<GameData>.Instance.sound);
        // A new GameData reading false shows the click saved the setting, not only the in-memory
        // one.
        Assert.False(new GameData().sound);
        // The icon is fully opaque with the sound off and at 0.3 with it on.
        Assert.Equal(1f, Alpha("ground/sound"));
        Click("start");
        Press("btnLeft", true);
        Run(20);
        Press("btnLeft", false);
        // Twenty frames of holding left during play produce no turn or startplay sound while the
        // sound is off.
        Assert.DoesNotContain("turn_soundpkg", Sounds());
        Assert.DoesNotContain("startplay_soundpkg", Sounds());
        Click("sound");
        Assert.True(new GameData().sound);
        Assert.Equal(0.3f, Alpha("ground/sound"));
        Assert.Contains("turn_soundpkg", Sounds());
        // Reset returns to the preview for the tests that follow.
        Click("reset");
    }

    [Fact]
    public void BestScoresAreSavedAndReadBackByANewRun()
    {
        Choose(moldType.cross);
        Assert.True(Singleton<GameData>.Instance.scores[moldType.cross] >= 1200);
        Assert.Equal(Singleton<GameData>.Instance.scores[moldType.cross].ToString(), Label("ground/score/value"));
        Choose(moldType.diamonds);
        Click("start");
        Assert.Equal(moldType.diamonds, new GameData().mold);
        // The in-memory best is zeroed so that any positive score from this play counts as the new
        // best.
        Singleton<GameData>.Instance.scores[moldType.diamonds] = 0;
        Run(400);
        int score = Score();
        Assert.True(score > 0);
        Click("reset");
        // Reset saves the best, and a new GameData reads back the same score.
        Assert.Equal(score, new GameData().scores[moldType.diamonds]);
    }

    [Fact]
    public void TheClockLabelShowsTheTime()
    {
        Run(1);
        string shown = Label("ground/time/value");
        // Either the current or the previous minute is accepted, since the minute may turn between
        // the label update and this check.
        Assert.Contains(shown, new[] { DateTime.Now.ToShortTimeString(), DateTime.Now.AddMinutes(-1).ToShortTimeString() });
    }
}
