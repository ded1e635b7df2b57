// One test a job, through the scene that Program.Load builds, turning frames as Main does.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
    readonly StringWriter screen = new();

    public JobTests()
    {
        GameMaster.isPlaying = GameMaster.gameOver = Application.quit = false;
        GameMaster.currentScore = HighScore.topScore = 0;
        System.Console.SetOut(screen);
        Object.scene.Clear();
        Application.loader = Program.Load;
        Application.LoadLevel("FlappySydano");
    }

    static void Frame(params string[] keys) { Input.keys = keys; Object.Frame(); }
    static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
    // Plays from the title, flapping every 24 frames to stay clear of the ground.
    static void Play(int count) { for (int i = 0; i < count; i++) Frame(i % 24 == 0 ? ["space"] : []); }
    static void Crash(int score) { Frame("space"); GameMaster.currentScore = score; Frames(40); }
    static GameObject Sydano => Object.scene.Find(o => o.tag == "Player");
    static GameObject[] With<T>() => Object.scene.Where(o => o.GetComponent<T>() != null).ToArray();

    [Fact]
    public void AnyKeyHidesTheTitleAndStartsPlay()
    {
        var title = With<GameMaster>()[0].GetComponent<GameMaster>().titlePage.gameObject;
        Frame();
        Assert.True(title.activeSelf && !GameMaster.isPlaying);
        Frame("space");
        Assert.True(!title.activeSelf && GameMaster.isPlaying);
    }

    [Fact]
    public void SydanoFallsInPlayAndAKeyFlapsWithASound()
    {
        Frame("space");
        Frames(10);
        Assert.True(Sydano.transform.position.y < 0);
        Frame("space");
        Assert.Equal(8 - 9.81f * 4 / 60, Sydano.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.Equal(1, Sydano.GetComponent<AudioSource>().plays);
    }

    [Fact]
    public void GroundTilesSpawnEveryFiveFramesAndScrollLeft()
    {
        Frames(5);
        var tiles = With<GroundMovement>();
        Assert.Equal(33, tiles.Length);
        Assert.Equal(new Vector3(19.15f, -8.2f, 0), tiles[32].transform.position);
        Frame();
        Assert.Equal(19.15f - 0.18f, tiles[32].transform.position.x, 3);
    }

    [Fact]
    public void PipesSpawnEveryFiftyFramesOfPlayAtARandomHeightAndScrollLeft()
    {
        Frames(60);
        Assert.Empty(With<PipeController>());
        Play(50);
        var gap = With<PipePickup>().Single().transform;
        Assert.Equal(3, With<PipeController>().Length);
        Assert.InRange(gap.position.y - 2.5f, -7.4f, 2.5f);
        Frame();
        Assert.Equal(12 - 0.18f, gap.position.x, 3);
    }

    [Fact]
    public void OnlySydanoPassingTheGapScoresAndOnlyOnce()
    {
        Play(50);
        var gap = With<PipePickup>().Single();
        gap.transform.position = With<GroundMovement>().Last().transform.position;
        Frame();
        Assert.Equal(0, GameMaster.currentScore);
        gap.transform.position = Sydano.transform.position;
        Frames(2);
        Assert.Equal(1, GameMaster.currentScore);
        Assert.DoesNotContain(gap, Object.scene);
    }

    [Fact]
    public void HittingTheGroundEndsTheRunOnceAndStopsTheWorld()
    {
        Crash(0);
        Assert.True(GameMaster.gameOver && !GameMaster.isPlaying);
        var tile = With<GroundMovement>()[0].transform;
        var x = tile.position.x;
        Frame("space");
        Assert.False(GameMaster.isPlaying);
        Assert.Equal(x, tile.position.x);
        Assert.Equal(1, With<SydanoCollide>().Sum(o => o.GetComponent<AudioSource>().plays));
    }

    [Fact]
    public void AfterACrashTheLevelReloadsAndKeepsTheBestScore()
    {
        Crash(3);
        Frames(95);
        Assert.True(!GameMaster.gameOver && GameMaster.currentScore == 0 && HighScore.topScore == 3);
        Crash(1);
        Frames(95);
        Assert.Equal(3, HighScore.topScore);
    }

    [Fact]
    public void ScoreIsShownAndLoggedEveryFrame()
    {
        Frame();
        GameMaster.currentScore = 2;
        HighScore.topScore = 5;
        Frame();
        Assert.EndsWith("Score:  2         High Score:  5\nCurrent Score is 2\n", screen.ToString());
    }

    [Fact]
    public void TheKillZoneDestroysWhatReachesIt()
    {
        Frame();
        var tiles = With<GroundMovement>();
        Frames(30);
        Assert.DoesNotContain(tiles[0], Object.scene);
        Assert.Contains(tiles[1], Object.scene);
    }

    [Fact]
    public void EscapeQuitsAndMainStopsThere()
    {
        System.Console.SetIn(new StringReader("escape\n\n\n"));
        Program.Main();
        Assert.True(Application.quit);
        Assert.Single(screen.ToString().Split('\n'), l => l.StartsWith("Current Score"));
    }
}
