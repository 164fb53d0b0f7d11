/*
 * Each test first calls Program.Load, which clears the static object list, time and keys, rebuilds
 * the scene and sends Start. The test then feeds frame lines through Run and checks the objects it
 * finds by name in GameObject.all. Those names, such as "Main Player", are the ones the objects
 * carry after Start, not the ones Load gives them. Console output is captured so that the scripts'
 * logs and GUI calls can be matched as text.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test for each thing the scripts do, through the example's scene and frames; the
// engine's state is static, so they stay in one class, which runs them one after another.
public class ScriptTests
{
    static StringWriter output;

    static string Run(params string[] lines)
    {
        // Each Run installs a new writer, so its result holds only the lines written during these
        // frames. The field keeps that writer so a test can also read lines written after Run
        // returns.
        Console.SetOut(output = new StringWriter());
        Array.ForEach(lines, Program.Frame);
        return output.ToString();
    }

    static string[] Repeat(string line, int times) => Enumerable.Repeat(line, times).ToArray();

    static GameObject Get(string name) => GameObject.all.Find(o => o.name == name);

    static string Facing(string name) => (Get(name).transform.rotation * Vector3.forward).ToString();

    static string Position(string name) => Get(name).transform.position.ToString();

    static string Playing() => Get("Main Player").GetComponent<Animator>().playing;

    [Fact]
    public void EnemyFacesThePlayerAsItMoves()
    {
        Program.Load();
        foreach (string line in new[] { "right", "", "" })
        {
            Run(line);
            Vector3 facing = Get("Cube").transform.rotation * Vector3.forward;
            Vector3 toPlayer = Get("Main Player").transform.position - Get("Cube").transform.position;
            // The x/z ratios are compared to four decimals, so the check holds wherever the player
            // moves. Because the same ratio fits both the facing and its opposite, the z sign
            // check below makes sure the enemy looks toward the player and not away.
            Assert.Equal(toPlayer.x / toPlayer.z, facing.x / facing.z, 4);
            Assert.True(facing.z < 0);
        }
    }

    [Fact]
    public void EnemyDrawsItsBarsAndLabelAboveItself()
    {
        Program.Load();
        string gui = Run("");
        Assert.Contains("GUI.DrawTexture (350, 290, 100, 10) blood_black", gui);
        Assert.Contains("GUI.DrawTexture (350, 290, 100, 10) blood_red", gui);
        // The label measures 48 × 32 in the stub: "HP:100", the longer line, is 6 characters × 8
        // pixels, and two lines × 16 make 32. At x 376 = 400 − 24 it is centred on the 800-pixel
        // screen, like the 100-wide bars at 350.
        Assert.Contains("GUI.Label (376, 258, 48, 32) RGBA(1, 1, 0, 1) NPC / HP:100", gui);
        // One click costs 5 HP, and the red bar shrinks to 95 of its 100 pixels, so its width
        // follows HP.
        Assert.Contains("(350, 290, 95, 10) blood_red", Run("click"));
    }

    [Fact]
    public void ClicksAndHitsTakeFiveHpDownToZero()
    {
        Program.Load();
        string log = Run("click", "hit");
        foreach (string message in new[] { "鼠标进入该对象区域时", "鼠标停留在该对象区域时", "鼠标按下时", "鼠标拖动该模型区域时", "鼠标抬起时", "鼠标离开该模型区域时", "碰撞到的物体的名字是：Main Player", "HP:95", "HP:90" })
        {
            Assert.Contains(message, log);
        }
        // The first Run left HP at 90, and 18 more clicks at 5 each bring it to exactly 0. The
        // click and hit that follow must then keep it at 0 rather than go below.
        Run(Repeat("click", 18));
        log = Run("click", "hit");
        Assert.Contains("HP:0" + Environment.NewLine, log);
        Assert.DoesNotContain("HP:-", log);
    }

    [Fact]
    public void KeysMoveThePeopleAlongTheirOwnAxes()
    {
        Program.Load();
        Run("up", "left", "w");
        Assert.Equal("(-2.8, 0.2, 0.2)", Position("Main People"));
        Run("down", "s", "right");
        // Down, s and right undo up, w and left, so each key moves the People by the same step in
        // both directions.
        Assert.Equal("(-3, 0, 0)", Position("Main People"));
        Assert.Equal("run", Get("Main People").GetComponent<Animation>().playing);
    }

    [Fact]
    public void ZoomMovesTheCameraWithinItsRange()
    {
        Program.Load();
        Run("ZoomOut");
        Assert.Equal("(-3, 0, -5.5)", Position("Camera"));
        Run(Repeat("ZoomOut", 5));
        // Five more ZoomOuts stop at −7.5 and twelve ZoomIns stop at −2.5, so these are the two
        // ends of the zoom range.
        Assert.Equal("(-3, 0, -7.5)", Position("Camera"));
        Run(Repeat("ZoomIn", 12));
        Assert.Equal("(-3, 0, -2.5)", Position("Camera"));
    }

    [Fact]
    public void AHeldPlaysTheDefaultClip()
    {
        Program.Load();
        Run("right", "a");
        Assert.Equal("idle", Get("Main People").GetComponent<Animation>().playing);
    }

    [Fact]
    public void WarriorStartHidesTheTraceAndWarnsWithoutACamera()
    {
        Program.Load();
        Assert.NotNull(Get("Main Player"));
        Assert.False(Get("Trace").activeSelf);

        Get("Trace").SetActive(true);
        Get("Camera").SetActive(false);
        // A Run with no lines plays no frame; it only swaps in a fresh writer, so the check sees
        // only what the direct Start message prints.
        Run();
        Get("Main Player").SendMessage("Start");
        Assert.Contains("no main camera found", output.ToString());
    }

    [Fact]
    public void AttackStopsShowsTheTraceAndHidesItAfterTheClip()
    {
        Program.Load();
        Run("Attack:9");
        Assert.True(Get("Trace").activeSelf);
        Assert.Null(Playing());

        Run("right", "Attack:5");
        Assert.Equal("attack5", Playing());
        string stopped = Position("Main Player");
        // With 0.1 s a frame and every stub Animator state lasting one second, nine more frames
        // still fall inside the attack clip. The clip ends within the two frames after that, which
        // hide the trace.
        Run(Repeat("", 9));
        Assert.True(Get("Trace").activeSelf);
        Assert.Equal(stopped, Position("Main Player"));
        Run("", "");
        Assert.False(Get("Trace").activeSelf);
        Run("a");
        Assert.Equal("attack3", Playing());
    }

    [Fact]
    public void DirectionsToggleWalkAndRunAndFaceTheirAxis()
    {
        Program.Load();
        Run("right", "right");
        Assert.Equal("(1, 0, 0)", Facing("Main Player"));
        Run("");
        Assert.Equal("(0.3, 0, 0)", Position("Main Player"));
        Assert.Equal("walk", Playing());
        Run("forAndroidRight", "");
        Assert.Equal("(0.8, 0, 0)", Position("Main Player"));
        Assert.Equal("run", Playing());
        Run("left");
        Assert.Equal("(-1, 0, 0)", Facing("Main Player"));
        Run("w");
        Assert.Equal("(0, 0, 1)", Facing("Main Player"));
        Run("s", "forAndroidJump", "");
        Assert.Equal("(0, 0, -1)", Facing("Main Player"));
        Assert.Equal("(0.8, 0, 0.2)", Position("Main Player"));
        Assert.Equal("jump", Playing());
        Run("forAndroidCrouch");
        Assert.Equal("standup", Playing());
    }

    [Fact]
    public void FallingBelowTenRespawnsTheWarriorStopped()
    {
        Program.Load();
        // The "fall" word drops the Warrior before that frame's Update runs, so the respawn is
        // checked without any frame in between.
        Run("right", "fall", "");
        Assert.Equal("(8, 0, 6)", Position("Main Player"));
    }
}
