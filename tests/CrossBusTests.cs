/*
 * Plays the lane game through the fixture's buttons and reads it only from lit cells and labels.
 * Dodge steps a frame, first switching lanes when a car nears and the other lane is clear. Lane
 * mirrors the player's lane, so every lane tap must go through Switch.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static GameFixture;

/// <summary>CrossBus, the lane dodge, played through LoginUI's buttons.</summary>
[Collection("game")]
public class CrossBusTests
{
    /// <summary>
    /// 0 is the left lane and 1 the right; a new game puts the player in lane 0.
    /// </summary>
    int lane = 0;

    public CrossBusTests(GameFixture game)
    {
        Choose(moldType.cross);
        Click("start");
    }

    /// <summary>Whether a car (or the player) lights the lane's columns in the rows given, from 0.</summary>
    static bool CarIn(int lane, int fromRow, int toRow)
    {
        bool[] board = Board();
        // Cells are numbered r*10+c from 0. Lane 0 covers columns 2 to 4 and lane 1 columns 5 to
        // 7, so lane 1 in row 8 checks cells 85 to 87.
        return Enumerable.Range(fromRow, toRow - fromRow + 1).Any(r => Enumerable.Range(2 + 3 * lane, 3).Any(c => board[r * 10 + c]));
    }

    void Switch()
    {
        Tap(lane == 0 ? "btnRight" : "btnLeft");
        lane = 1 - lane;
    }

    /// <summary>Steps one frame, first leaving the lane of a car that comes near.</summary>
    void Dodge(float dt)
    {
        // The other lane is checked down to row 19, the player's own rows, so the switch is not
        // taken into a car already beside the player.
        if (CarIn(lane, 8, 15) && !CarIn(1 - lane, 8, 19))
        {
            Switch();
        }
        Run(1, dt);
    }

    [Fact]
    public void LeftAndRightChangeLaneEachCarPassedScoresAndACrashEndsTheGame()
    {
        Run(4, 0.1f);
        // Lit numbers cells from 1: 164 is row 16, column 3, the middle of lane 0, and 167 is the
        // same cell in lane 1.
        Assert.Contains(164, Lit());
        Switch();
        Assert.Contains(167, Lit());
        Assert.DoesNotContain(164, Lit());
        Switch();
        Assert.Contains(164, Lit());

        for (int i = 0; i < 2000 && Score() == 0; i++)
        {
            Dodge(0.1f);
        }
        Assert.Equal(100, Score());

        bool switched = false;
        for (int i = 0; i < 2000 && !GameOverLit(); i++)
        {
            if (!switched && CarIn(1 - lane, 16, 19))
            {
                Switch();
                switched = true;
            }
            Run(1, 0.1f);
        }
        Assert.True(GameOverLit());
        Click("reset");
    }

    [Fact]
    public void PausingAndResumingKeepsTheCarsAndTheScore()
    {
        for (int i = 0; i < 2000 && Score() == 0; i++)
        {
            Dodge(0.1f);
        }
        bool[] board = Board();
        Click("start");
        Assert.Equal(1f, Alpha("ground/stop"));
        Click("start");
        Assert.Equal(0.3f, Alpha("ground/stop"));
        Assert.Equal(board, Board());
        Assert.Equal(100, Score());
        for (int i = 0; i < 16; i++)
        {
            Dodge(0.1f);
        }
        Assert.Equal(100, Score());
        Click("reset");
    }

    [Fact]
    public void Every2400PointsItRunsFasterAndShowsTheEncouragementFrames()
    {
        Dictionary<int, int> reached = new Dictionary<int, int>();
        HashSet<string> faces = new HashSet<string>();
        for (int frame = 0; frame < 20000 && Score() < 2600; frame++)
        {
            Dodge(0.01f);
            reached[Score()] = reached.ContainsKey(Score()) ? reached[Score()] : frame;
            if (Score() >= 2400)
            {
                faces.Add(View.Find("ground/action").GetComponent<UISprite>().spriteName);
            }
        }
        Assert.False(GameOverLit());
        // With 0.01-second steps, fewer frames from 2500 to 2600 than from 200 to 300 means the
        // game sped up after 2400.
        Assert.True(reached[2600] - reached[2500] < reached[300] - reached[200]);
        Assert.Subset(faces, new HashSet<string> { "01", "02" });
        Click("reset");
    }
}
