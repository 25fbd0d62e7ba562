/*
 * Drives the Scene from the example the way its Main does, feeding typed lines through Frame, then
 * reads the state of the scene's objects. Each test gets a new Scene from the field initializer,
 * whose constructor has already run Start on every object and one empty frame. Input and Screen
 * are static, but each new Scene resets the screen size and the mouse position, and every Frame
 * resets the left button. Some tests call Land directly right after a click so the collision comes
 * without another Update.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of shared/JOBS.md, played through the example's scene and frames.</summary>
public class JobTests
{
    readonly Scene scene = new Scene();
    /// <summary>
    /// The position the landing tests expect the hemlock to be left at, whether it hit Socrates or
    /// the floor.
    /// </summary>
    static readonly Vector3 parked = new Vector3(0, 5.464668f, 8);

    /// <summary>
    /// Each line is one full frame, in order.
    /// </summary>
    void Play(params string[] lines)
    {
        foreach (var line in lines)
            scene.Frame(line);
    }

    int Step => scene.soc.i;
    string Text => scene.soc.myText.text;
    /// <summary>
    /// Reading name assumes a sprite is set, unlike Show, which uses ?. for that case.
    /// </summary>
    string Sprite => scene.socrates.GetComponent<SpriteRenderer>().sprite.name;
    Vector3 Hemlock => scene.hemlock.transform.position;
    bool Falling => scene.hemlock.GetComponent<Rigidbody>().useGravity;
    static string Playing(GameObject o) => o.GetComponent<Animator>().state;

    void AssertStartScreen()
    {
        Assert.Equal(0, Step);
        Assert.Equal("", Text);
        Assert.True(scene.startButton.activeSelf);
        Assert.False(scene.playButton.activeSelf);
        Assert.Equal("alive", Sprite);
        Assert.Equal("alive", Playing(scene.socrates));
    }

    [Fact]
    public void StartScreenThenStartShowsTheFirstLine()
    {
        AssertStartScreen();
        Play("start");
        Assert.Equal(1, Step);
        Assert.Equal("Socrates was accused of corrupting the youth of Athens. ", Text);
        Assert.False(scene.startButton.activeSelf);
    }

    [Fact]
    public void NextMovesOneQuestionAtATime()
    {
        Play("start");
        var texts = new[] { Text }.ToList();
        for (int step = 2; step <= 18; step++)
        {
            Play("next");
            Assert.Equal(step, Step);
            texts.Add(Text);
        }
        Assert.Equal(18, texts.Where(t => t != "").Distinct().Count());
    }

    [Fact]
    public void SceneAnimationPlaysOncePerChangeOfStep()
    {
        Play("start");
        Assert.Equal("1", Playing(scene.sceneAnimator));
        // Clearing the state shows whether an empty frame, which leaves the step alone, plays the
        // animation again.
        scene.sceneAnimator.GetComponent<Animator>().state = null;
        Play("");
        Assert.Null(Playing(scene.sceneAnimator));
        Play("next");
        Assert.Equal("2", Playing(scene.sceneAnimator));
    }

    [Fact]
    public void HemlockFollowsTheMouseInsideTheScreenUntilDropped()
    {
        var cam = scene.mainCamera.GetComponent<Camera>();
        // Mouse x is held to the 800-pixel screen, so -100 gives 0 and 900 gives 800. For 300 the
        // world x is (600/800 - 1) * 8 * tan 30° * 800/600 ≈ -1.54.
        foreach (var (mouse, x) in new[] { (300, 300), (-100, 0), (900, 800) })
        {
            Play($"mouse {mouse}");
            Assert.Equal(cam.ScreenToWorldPoint(new Vector3(x, 550, 8)), Hemlock);
        }
        Play("click");
        Assert.True(Falling);
        var dropped = Hemlock;
        // Only the hemlock gets Update, so nothing else can move it.
        Input.mousePosition = new Vector3(100, 0, 0);
        scene.hemlock.SendMessage("Update");
        Assert.Equal(dropped, Hemlock);
    }

    [Fact]
    public void HemlockOnSocratesKillsHimAndPlayAgainRestarts()
    {
        // Mouse 400 is mid-screen, world x 0, within one unit of Socrates, so Land picks him.
        Play("start", "mouse 400", "click");
        scene.Land();
        Assert.Equal(parked, Hemlock);
        Assert.False(Falling);
        Play("");
        Assert.Equal(20, Step);
        Assert.Equal("Socrates took the hemlock, and so he died, not choosing to avoid his fate.", Text);
        Assert.Equal("dead", Sprite);
        Assert.Equal("die", Playing(scene.socrates));
        Assert.True(scene.playButton.activeSelf);
        Play("again");
        AssertStartScreen();
    }

    [Fact]
    public void MissOntoTheFloorMovesTheStoryOn()
    {
        // Mouse 20 gives world x ≈ -5.85, too far from Socrates, so the floor is hit.
        Play("start", "next", "mouse 20", "click");
        scene.Land();
        Assert.Equal(3, Step);
        Assert.Equal(parked, Hemlock);
        Assert.False(Falling);
    }

    [Fact]
    public void StepNineteenQuitsAndKeepsTheLastMessage()
    {
        Play("start");
        for (int step = 2; step <= 18; step++)
            Play("next");
        var last = Text;
        Assert.False(scene.quit);
        // Application.Quit raises quitting, which sets scene.quit.
        Play("next");
        Assert.True(scene.quit);
        Assert.Equal(last, Text);
    }

    [Fact]
    public void StepOutsideTheStoryLogsAndKeepsTheText()
    {
        // The hemlock kills Socrates even from the start screen; Next is still shown at step 20.
        Play("mouse 400", "click", "");
        var deathText = Text;
        var console = Console.Out;
        var log = new StringWriter();
        // MonoBehaviour.print writes to Console; finally restores it even if Play throws.
        Console.SetOut(log);
        try { Play("next"); }
        finally { Console.SetOut(console); }
        Assert.Equal(21, Step);
        Assert.Contains("Incorrect intelligence level.", log.ToString());
        Assert.Equal(deathText, Text);
    }
}
