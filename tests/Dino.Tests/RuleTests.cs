/*
 * Checks the single rules behind the jobs: boss script parsing and timing, the high score text and
 * file, speed and score steps, which obstacles spawn at which score, controls, angle wrapping and
 * the soul's falling.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests
{
    [Fact]
    public void BossScriptSkipsWordsAndWaitsForItsTime()
    {
        // A line without a leading time is skipped, and words after a command on a timed line are
        // ignored.
        using var g = new Game("Words: here, and (there); no numbers\n1.50: 0(1000, 2000) move, right; now\n");
        g.Boss();
        while (MySystem.bossTimmer < 1.45f)
        {
            g.Run(1, "o", "p");
        }
        // Just before 1.50 s of boss time, the boss still sits at x = -3.75.
        Assert.Equal(-3.75f, Game.Position("Boss").x, 2);
        g.Run(50, "o", "p");
        // 50 frames later it has reached (10, 20), so the arguments 1000 and 2000 act as
        // hundredths of a unit.
        Assert.Equal(10, Game.Position("Boss").x, 1);
        Assert.Equal(20, Game.Position("Boss").y, 1);
    }

    [Theory]
    [InlineData(null, "HI 00000 00000")]
    [InlineData("42", "HI 00042 00000")]
    [InlineData("114514", "HI Compeleted 00000")]
    public void HighScoreText(string saved, string shown)
    {
        // No file reads as 0, 42 is padded to five digits and 114514 shows as Compeleted.
        using var g = new Game(hiScore: saved);
        g.Run(100);
        Assert.Equal(shown, Game.Text);
    }

    [Fact]
    public void ResetKeepsAHigherSavedScore()
    {
        using var g = new Game(hiScore: "9999");
        g.Jump();
        g.Run(300);
        g.Run(1, "space");
        g.Run(200);
        // A run ending below the saved 9999 leaves both the file and the text unchanged.
        Assert.Equal("9999", g.Read("score/HiScore.cup"));
        Assert.Equal("HI 09999 00000", Game.Text);
    }

    [Fact]
    public void SpeedStepsEveryFiftyPointsUpToSixtyAndTheScoreFlashesEveryHundred()
    {
        using var g = new Game();
        g.Jump();
        g.Run(300, "o", "p");
        // 300 frames after Jump the speed is 35; at 100 points the score sound plays and the last
        // three digits blank out, returning 13 frames later.
        Assert.Equal(35, MySystem.speed);
        Assert.DoesNotContain("Score", Engine.played);
        g.Run(300, "o", "p");
        Assert.Contains("Score", Engine.played);
        Assert.Equal("HI 00000 00   ", Game.Text);
        g.Run(13, "o", "p");
        Assert.Equal("HI 00000 00100", Game.Text);
        GameObject.Find("System").SendMessage("Kuaijin");
        g.Run(10, "o", "p");
        Assert.Equal(60, MySystem.speed);
    }

    [Theory]
    [InlineData(0, "killer(Clone)", "killer2(Clone)")]
    [InlineData(150, "killer2(Clone)", "killer3(Clone)")]
    [InlineData(301, "killer3(Clone)", null)]
    public void ObstaclesFollowTheScore(int score, string seen, string unseen)
    {
        using var g = new Game();
        g.Jump();
        // The score is set just after Jump, so spawns come from its tier; a null unseen name is
        // never found, so the 301 case only checks that killer3 appears.
        MySystem.score = score;
        var names = new HashSet<string>();
        for (int i = 0; i < 600; i++)
        {
            g.Run(1, "o", "p");
            names.UnionWith(Engine.objects.Select(o => o.name));
        }
        Assert.Contains(seen, names);
        Assert.DoesNotContain(unseen, names);
    }

    [Fact]
    public void AMeteorBurstsACactus()
    {
        using var g = new Game();
        g.Jump();
        var cactus = Object.Instantiate(Engine.objects.First(o => o.name == "killer"));
        var meteor = Object.Instantiate(Engine.objects.First(o => o.name == "killer3"));
        g.Run(1, "o", "p");
        // One frame after cloning, the meteor is put 2 left of and 1 above the cactus; within 5
        // frames the cactus is gone and rocks show.
        meteor.transform.position = cactus.transform.position + new Vector3(-2, 1);
        g.Run(5, "o", "p");
        Assert.DoesNotContain(cactus, Engine.objects);
        Assert.True(Game.Shown("rocks(Clone)"));
    }

    [Fact]
    public void ControlsHeldJumpDuckAndRemappedKey()
    {
        float Peak(int held)
        {
            using var g = new Game();
            g.Jump();
            g.Run(60);
            float top = -10;
            for (int i = 0; i < 40; i++)
            {
                // Holding space for 10 frames peaks over a unit higher than for 1; none is held in
                // its place afterwards.
                g.Run(1, i < held ? "space" : "none");
                top = Mathf.Max(top, Game.Position("Dino").y);
            }
            return top;
        }
        Assert.True(Peak(10) > Peak(1) + 1);

        using var game = new Game();
        // Remapping up to e lets e start the run, and holding s switches Dino to its ducking
        // sprite.
        game.Write("key/key.txt", "上,e,up,space,下,s,down,左,a,left,右,d,right,");
        game.Run(20);
        game.Run(1, "e");
        Assert.True(PlayerControler.isStart);
        game.Run(60, "s");
        var dino = Game.Get<PlayerControler>("Dino");
        Assert.True(dino.down.enabled && !dino.stand.enabled);
    }

    [Fact]
    public void CheckAngleTurnsDegreesIntoPlusMinus180()
    {
        using var g = new Game();
        g.Jump();
        var dino2 = Game.Get<Dino_2>("Dino_2");
        // 350 wraps to -10, 10 stays 10, and 180 stays 180 rather than -180.
        Assert.Equal(-10, dino2.CheckAngle(350), 3);
        Assert.Equal(10, dino2.CheckAngle(10), 3);
        Assert.Equal(180, dino2.CheckAngle(180), 3);
    }

    [Fact]
    public void SoulFallsUpDownOrNotAtAll()
    {
        using var g = new Game("1.00: 5(2)\n1.50: 13(5, 0, 43700)\n2.00: 12(-1)\n3.00: 12(1)\n4.00: 12(0)\n");
        g.Boss();
        g.Run(60, "o", "p");
        while (MySystem.bossTimmer < 2.9f)
        {
            g.Run(1);
        }
        Assert.Equal(395.5f, Game.Position("Determination").y, 2);
        g.Run(50);
        // At 3.00, 12(1) sets the soul falling: 50 frames take it from 395.5 down to 388.5.
        Assert.Equal(388.5f, Game.Position("Determination").y, 2);
        g.Run(60);
        Assert.False(Game.Shown("g"));
        g.Run(10, "up");
        g.Run(1);
        var y = Game.Position("Determination").y;
        // After 12(0) at 4.00, holding up lifts the soul into 390..391, and it then stays put.
        Assert.InRange(y, 390, 391);
        g.Run(20);
        Assert.Equal(y, Game.Position("Determination").y);
    }
}
