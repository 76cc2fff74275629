/*
 * Plays each feature through the Game fixture and checks what a player would see: shown objects,
 * the score text, sounds in Engine.played, saved files and a few statics. At 0.02 s a frame, 50
 * frames make one game second.
 */
using UnityEngine;
using Xunit;

// One test a job the game offers, played as a player would.
public class JobTests
{
    [Fact]
    public void MenuDinoBlinksTheErrorShowsAndEscapeQuits()
    {
        using var g = new Game();
        var blinked = false;
        // Allows up to 650 frames, 13 seconds, for isClose to turn true.
        for (int i = 0; i < 650 && !blinked; i++)
        {
            g.Run(1);
            blinked = Game.Get<Animator>("menuDino").GetBool("isClose");
        }
        Assert.True(blinked);
        Assert.False(Game.Shown("error"));
        g.Click("menuError");
        Assert.True(Game.Shown("error"));
        g.Run(1, "escape");
        Assert.True(Engine.quit);
    }

    [Theory]
    [InlineData("key")]
    [InlineData("click")]
    public void AJumpOrAClickStartsTheRun(string how)
    {
        using var g = new Game();
        g.Run(20);
        if (how == "key")
        {
            g.Run(1, "space");
        }
        else
        {
            g.Click("menuDino");
        }
        // The jump sound is recorded on the frame of the key or click; the run's objects appear
        // one frame later.
        Assert.Contains("Jump", Engine.played);
        g.Run(1);
        Assert.True(Game.Shown("groundSummon"));
        Assert.False(Game.Shown("menuDino"));
        g.Run(100);
        Assert.False(Game.Shown("menuError"));
    }

    [Fact]
    public void TheScoreCountsUp()
    {
        using var g = new Game();
        g.Jump();
        g.Run(59);
        // 59 frames after Jump the score reads 10, shown after the high score as two five-digit
        // fields.
        Assert.Equal("HI 00000 00010", Game.Text);
    }

    [Fact]
    public void KeysFileIsWrittenAndPhoneButtonsPlay()
    {
        using var g = new Game();
        g.Run(20);
        // 20 menu frames write the default key file: each direction label followed by its key
        // names, comma separated.
        Assert.StartsWith("上,w,up,space,下,s,down,左,a,left,右,d,right,", g.Read("key/key.txt"));
        // Sending Down to the on-screen w button starts the run like the jump key.
        GameObject.Find("w").SendMessage("Down");
        g.Run(1);
        Assert.True(PlayerControler.isStart);
        g.Click("d", 10);
        // Holding the mouse on the d button for 10 frames moves Dino right of x = -28.
        Assert.True(Game.Position("Dino").x > -28);
    }

    [Fact]
    public void GroundCloudsSkyAndCactiMove()
    {
        using var g = new Game();
        g.Jump();
        g.Run(200, "o", "p");
        var tile = GameObject.Find("ground(Clone)");
        var cactus = GameObject.Find("killer(Clone)");
        float tileX = tile.transform.position.x, cactusX = cactus.transform.position.x;
        g.Run(10, "o", "p");
        // Both moved 6 units left in 10 frames, 30 units per second, compared to one decimal.
        Assert.Equal(tileX - 6, tile.transform.position.x, 1);
        Assert.Equal(cactusX - 6, cactus.transform.position.x, 1);
        Assert.True(Game.Shown("cloud(Clone)"));
        Assert.NotEqual(0, GameObject.Find("Sky").transform.localEulerAngles.z);
    }

    [Fact]
    public void ACactusEndsTheRun()
    {
        using var g = new Game();
        g.Jump();
        Engine.played.Clear();
        // Steps frame by frame, at most 12 seconds, until a cactus stops the run; one more frame
        // lets the end screen appear.
        for (int i = 0; i < 600 && !PlayerControler.isStop; i++)
        {
            g.Run(1);
        }
        g.Run(1);
        Assert.True(PlayerControler.isStop);
        Assert.Contains("Stop", Engine.played);
        Assert.True(Game.Shown("button"));
        Assert.True(Game.Get<MainCamera>("Main Camera").stop);
    }

    [Theory]
    [InlineData("space")]
    [InlineData("escape")]
    [InlineData("click")]
    public void ResetGoesBackToTheMenuWithTheNewHighScore(string how)
    {
        using var g = new Game();
        g.Jump();
        g.Run(300);
        var score = MySystem.score;
        if (how == "click")
        {
            g.Click("reset");
        }
        else
        {
            // Space, escape and a click on reset each return to the menu within 200 frames, keep
            // the game running and save the score reached.
            g.Run(1, how);
        }
        g.Run(200);
        Assert.False(Engine.quit);
        Assert.True(Game.Shown("menuDino"));
        Assert.Equal(score.ToString(), g.Read("score/HiScore.cup"));
        Assert.Equal($"HI {score:00000} 00000", Game.Text);
    }

    [Fact]
    public void HoldingOAndPShowsDebugAndSurvivesAndKuaijinJumpsTo480()
    {
        using var g = new Game();
        g.Jump();
        g.Run(600, "o", "p");
        Assert.False(PlayerControler.isStop);
        Assert.True(Game.Shown("debug"));
        GameObject.Find("System").SendMessage("Kuaijin");
        // SendMessage runs the method at once, so the score is 480 before another frame.
        Assert.Equal(480, MySystem.score);
        g.Run(1);
        Assert.False(Game.Shown("debug"));
    }

    [Fact]
    public void TheBossPlaysTheWholeScript()
    {
        using var g = new Game();
        g.Boss();
        Assert.Contains("boss", Engine.played);
        bool words = false, hands = false, flying = false, shot = false, soul = false, bone = false;
        // The flags are OR-ed each frame because each stage's objects exist only for a while; the
        // loop ends at completion or after 70 seconds.
        for (int i = 0; i < 3500 && !Score.compeleted; i++)
        {
            g.Run(1, "o", "p");
            words |= Game.Shown("txt(Clone)");
            hands |= Game.Shown("left");
            flying |= Game.Get<Rigidbody2D>("Dino_2").simulated;
            shot |= Game.Shown("killer_5(Clone)");
            soul |= Game.Shown("sans(Clone)") && Game.Shown("g");
            bone |= Game.Shown("killer_9(Clone)");
        }
        g.Run(1);
        Assert.True(words && hands && flying && shot && soul && bone);
        // With no saved script, the save folder ends up holding the shipped one; the path is
        // relative to the working folder.
        Assert.Equal(System.IO.File.ReadAllText("Resources/bossbehavior.txt"), g.Read("boss/boss.behavior"));
        Assert.EndsWith("Compeleted", Game.Text);
    }

    [Fact]
    public void TheFlyingStageMovesDino2WithTheKeys()
    {
        // Each script line is a time in seconds, a colon and a numbered command with its
        // arguments; this one runs only command 5 with 1.
        using var g = new Game("1.00: 5(1)\n");
        g.Boss();
        g.Run(100, "o", "p");
        var start = Game.Position("Dino_2");
        g.Run(20, "right");
        g.Run(20, "up");
        // 20 frames holding right add 6 to x, 15 units per second; 20 frames of up lift it more
        // than 4.
        Assert.Equal(start.x + 6, Game.Position("Dino_2").x, 1);
        Assert.True(Game.Position("Dino_2").y > start.y + 4);
    }

    [Fact]
    public void SansTurnsTheSoulsFallAndAHitEndsTheRun()
    {
        using var g = new Game("1.00: 5(2)\n1.50: 13(5, 0, 43700)\n2.00: 12(-1)\n2.10: 11(-90, -1000, 2000)\n3.00: 14(-270, 1000, 39500, 30)\n");
        g.Boss();
        g.Run(60, "o", "p");
        g.Run(80);
        // After 60 + 80 frames the soul rests at y = 395.5.
        Assert.Equal(395.5f, Game.Position("Determination").y, 2);
        Assert.True(Game.Shown("g"));
        g.Run(100);
        // The soul is dead, but the run goes on until the later frames show d2 and stop it.
        Assert.True(Game.Get<Determination>("Determination").isDead);
        Assert.False(PlayerControler.isStop);
        Assert.Equal(270, GameObject.Find("blaster(Clone)").transform.localEulerAngles.z, 0);
        Assert.Equal(90, GameObject.Find("killer_9(Clone)").transform.localEulerAngles.z, 0);
        g.Run(200);
        Assert.True(Game.Shown("d2"));
        Assert.True(PlayerControler.isStop);
        Assert.True(Game.Shown("button"));
    }

    [Fact]
    public void CompletionIsSavedAndShownOnTheMenu()
    {
        using var g = new Game("1.00: 15()\n");
        g.Boss();
        g.Run(60, "o", "p");
        Assert.Equal("HI 00000 Compeleted", Game.Text);
        // Completion is saved as a score beginning 114514, which the menu shows as Compeleted.
        Assert.StartsWith("114514", g.Read("score/HiScore.cup"));
        g.Run(1, "escape");
        g.Run(200);
        Assert.True(Game.Shown("menuDino"));
        Assert.StartsWith("HI Compeleted ", Game.Text);
    }

    [Fact]
    public void TheCameraGoesToItsTargetAndShakes()
    {
        using var g = new Game();
        g.Boss();
        g.Run(100, "o", "p");
        var camera = GameObject.Find("Main Camera").transform;
        // After 100 frames the camera rests at (0, 8); a nonzero shake moves it off on the next
        // frame.
        Assert.Equal(0, camera.position.x, 2);
        Assert.Equal(8, camera.position.y, 2);
        MainCamera.shake = 0.1f;
        g.Run(1, "o", "p");
        Assert.NotEqual(8, camera.position.y, 2);
    }
}
