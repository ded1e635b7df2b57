// The game, played through Program.Main's scene and frames.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    StringWriter screen = new();

    /// <summary>
    /// Game state lives in static fields, so each test resets it. With empty input, Main's loop
    /// reads null at once, which leaves the scene built but no frame run.
    /// </summary>
    public GameTests()
    {
        GameMaster.isPlaying = GameMaster.gameOver = false;
        HighScore.topScore = 0;
        System.Console.SetOut(screen);
        System.Console.SetIn(new StringReader(""));
        Program.Main();
    }

    /// <summary>
    /// Holds the same keys for every one of the count frames.
    /// </summary>
    static void Frames(int count, params string[] keys) { for (int i = 0; i < count; i++) { Input.keys = keys; Object.Frame(); } }
    static GameObject Sydano => Object.scene.Find(o => o.tag == "Player");
    static T[] With<T>() => Object.scene.SelectMany(o => o.components.OfType<T>()).ToArray();

    [Fact]
    public void AKeyLeavesTheTitleThenFlapsAgainstGravity()
    {
        var title = With<GameMaster>()[0].titlePage.gameObject;
        Frames(1, "space");
        Frames(10);
        Assert.True(!title.activeSelf && Sydano.transform.position.y < 0);
        Frames(1, "space");
        // Expects a flap to set the velocity to 8, less one frame of gravity at scale 4 under
        // Frame's update.
        Assert.Equal(8 - 9.81f * 4 / 60, Sydano.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.Equal(1, Sydano.GetComponent<AudioSource>().plays);
    }

    [Fact]
    public void GroundScrollsInAndTheKillZoneDestroysIt()
    {
        Frames(6);
        var tiles = With<GroundMovement>();
        Assert.Equal(33, tiles.Length);
        Assert.Equal(19.15f - 0.18f, tiles[32].transform.position.x, 3);
        Frames(25);
        Assert.True(!Object.scene.Contains(tiles[0].gameObject) && Object.scene.Contains(tiles[1].gameObject));
    }

    [Fact]
    public void PipesScrollInDuringPlayAndOnlySydanoScoresAtTheGapOnce()
    {
        // No pipe appears in 60 frames while no key has been pressed.
        Frames(60);
        Assert.Empty(With<PipeController>());
        Frames(51, "space");
        var gap = With<PipePickup>().Single().transform;
        Assert.Equal(12 - 0.18f, gap.position.x, 3);
        Assert.InRange(gap.position.y - 2.5f, -7.4f, 2.5f);
        // A ground tile carries SydanoCollide but not the Player tag, so overlapping it must not
        // score.
        gap.position = With<GroundMovement>().Last().transform.position;
        Frames(1);
        Assert.Equal(0, GameMaster.currentScore);
        gap.position = Sydano.transform.position;
        Frames(2);
        // OnGUI writes both lines every frame, so the end of the output shows the score after the
        // second frame.
        Assert.EndsWith("Score:  1         High Score:  0\nCurrent Score is 1\n", screen.ToString());
    }

    [Fact]
    public void HittingTheGroundEndsTheRunAndTheLevelRestartsKeepingTheBestScore()
    {
        Frames(1, "space");
        GameMaster.currentScore = 3;
        Frames(40);
        var tile = With<GroundMovement>()[0].transform;
        var x = tile.position.x;
        Frames(1, "space");
        // An unchanged tile x shows that scrolling stops once the run ends.
        Assert.True(GameMaster.gameOver && !GameMaster.isPlaying && tile.position.x == x);
        // Counted across every SydanoCollide, exactly one sound was played.
        Assert.Equal(1, With<SydanoCollide>().Sum(collide => collide.audio.plays));
        Frames(95);
        // After 95 more frames the level has reloaded: the current score is back to 0 while the
        // best score of 3 is kept.
        Assert.True(!GameMaster.gameOver && GameMaster.currentScore == 0 && HighScore.topScore == 3);
    }

    [Fact]
    public void MainShowsTheScoresEachFrameAndStopsAtEscape()
    {
        // The first line holds escape for one frame and the game quits, so the blank second line
        // is never read and only one frame's text is printed.
        System.Console.SetIn(new StringReader("escape\n\n"));
        Program.Main();
        Assert.Equal("Score:  0         High Score:  0\nCurrent Score is 0\n", screen.ToString());
    }
}
