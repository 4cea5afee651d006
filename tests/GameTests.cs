/*
 * Plays the game scene frame by frame and checks the intro, scrolling, controls, jumps, coins,
 * level-ups, the super coin, hearts, deaths, pausing and screen fitting. It reads object
 * positions, component state, saved ints and printed lines. Play and Until advance frames until
 * the status reaches Start, and Run passes command lines such as hold, tap, key and wait.
 * Untouchable turns off the stickman's collider once play begins, so long waits are not cut short
 * by hazards.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
    /// <summary>
    /// Looked up on each use, and Find skips inactive or dying objects, so once the stickman is
    /// gone this throws NullReferenceException.
    /// </summary>
    private static Transform Man => GameObject.Find("Stickman").transform;

    private void Play(params (string key, int value)[] saved)
    {
        Launch("GameScene", saved);
        Until(() => Global.gameStatus == GameStatus.Start, 600);
    }

    /// <summary>Frames until the condition holds, at most the given number.</summary>
    private void Until(System.Func<bool> done, int frames)
    {
        // The condition is checked before every frame, so no frame runs if it already holds; after
        // the limit the loop just stops, without failing.
        for (int i = 0; i < frames && !done(); i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>No more triggers on the stickman, so nothing kills it.</summary>
    private static void Untouchable() => Man.GetComponent<Collider>().enabled = false;

    [Fact]
    public void IntroFallsLandsReadiesAndZoomsOutBeforePlay()
    {
        // Launched without Play so the intro can be sampled. It starts in Enter with the camera
        // box at y 2, z -5, is Ready after 40 frames with the stickman at y 1, reaches ZoomOut
        // after 60 more and Start after another 40, with the camera at (0, 3.8, -10).
        Launch("GameScene");
        Assert.Equal((GameStatus.Enter, 2F, -5F), (Global.gameStatus, GameObject.Find("CameraBox").transform.position.y, GameObject.Find("CameraBox").transform.position.z));
        Run("wait 40");
        Assert.Equal((GameStatus.Ready, 1F), (Global.gameStatus, Man.position.y));
        Assert.True(Man.GetComponent<Animation>().IsPlaying("Ready"));
        Run("wait 60");
        Assert.Equal(GameStatus.ZoomOut, Global.gameStatus);
        Run("wait 40");

        Assert.Equal(GameStatus.Start, Global.gameStatus);
        Assert.Equal(new Vector3(0, 3.8F, -10), GameObject.Find("CameraBox").transform.position);
        Assert.Equal(1, Count("NativeCodeAD.nonDisplayAst()"));
    }

    [Fact]
    public void CourseScrollsChainsAndDropsWhatIsPast()
    {
        Play();
        // The checks below run 540 frames, and a hit on the spikes could end the run first.
        Untouchable();
        Transform first = GameObject.Find("StagePiece").transform;
        float x = first.position.x, wallX = GameObject.Find("Wall").transform.position.x, spikeWallX = GameObject.Find("SpikeWall").transform.position.x;
        Assert.Null(GameObject.Find("Spike"));
        Assert.NotNull(GameObject.Find("StagePiece/Spikes(Clone)"));
        Run("wait 60");

        // Over 60 frames the piece moves 4 units and the wall 5, so the wall scrolls faster than
        // the course.
        Assert.Equal(x - 4, first.position.x, 3);
        Assert.Equal(wallX - 5, GameObject.Find("Wall").transform.position.x, 3);
        Assert.NotEqual(spikeWallX, GameObject.Find("SpikeWall").transform.position.x);
        // The newest StagePiece whose parentTransform is the first piece is the one chained after
        // it: 20 units further right, at speed 4.
        StagePiece next = Engine.Objects.Select(o => o.GetComponent<StagePiece>()).Last(p => p is not null && p.parentTransform == first);
        Assert.Equal(first.position.x + 20, next.transform.position.x, 3);
        Assert.Equal(4, next.speed);
        Run("wait 420");
        Assert.Null(GameObject.Find("StagePiece"));
        Assert.Null(GameObject.Find("Wall"));
        float nextX = next.transform.position.x;
        Run("wait 60");
        Assert.Equal(nextX - 4, next.transform.position.x, 3);
    }

    [Fact]
    public void TitleBoxScrollsAndWraps()
    {
        Launch("Title");
        Run("wait 60");
        Assert.Equal(25, GameObject.Find("box").transform.position.x, 3);
        Run("wait 662");
        Assert.InRange(GameObject.Find("box").transform.position.x, 29.8F, 30F);
    }

    [Fact]
    public void PadsAndKeysMoveOnlyInPlayAndJumpTwiceAtMost()
    {
        Launch("GameScene");
        Run("hold RightPad 20");
        Assert.Equal(0, Man.position.x);
        Until(() => Global.gameStatus == GameStatus.Start, 600);
        Untouchable();
        // Each wait 1 is a frame with no input. Thirty frames on a pad or key move 5 units, so the
        // stickman goes 0, 5, 0, -5.
        Run("hold RightPad 30", "wait 1");
        Assert.Equal(5, Man.position.x, 3);
        Run("hold LeftPad 30", "wait 1", "key Left 30");
        Assert.Equal(-5, Man.position.x, 3);
        // Of three jump inputs, the Jump key and two pad taps, only two play the jump sound, so no
        // more than two jumps are taken.
        Run("key Right 30", "key Jump", "tap JumpPad", "tap JumpPad");
        Assert.Equal(0, Man.position.x, 3);
        Assert.Equal(2, Count("sound jump"));
        Assert.True(Man.position.y > 1.5F);
    }

    [Theory]
    [InlineData(1, 2.967F)]
    [InlineData(3, 3.367F)]
    public void JumpSpeedGrowsWithTheJumpLevel(int level, float height)
    {
        // Eleven frames after the tap, level 3 stands 0.4 higher than level 1 (3.367 against
        // 2.967), compared to two decimals.
        Play(("JumpLevel", level));
        Run("tap JumpPad", "wait 11");

        Assert.Equal(height, Man.position.y, 2);
    }

    [Fact]
    public void CoinsFlyToTheScoreAndEvery200BlinkLevelUpAndRaiseTheLevel()
    {
        Play();
        Untouchable();
        // The trigger is sent straight to a coin clone with the stickman's collider, so no
        // collision is needed.
        GameObject coin = GameObject.Find("coinPrefab(Clone)");
        Engine.Send(coin, "OnTriggerEnter", Man.GetComponent<Collider>());
        Assert.Equal(1, Count("sound coin"));
        Until(() => Get<GUIText>("Score").text != "00000", 60);
        Assert.Equal("00001", Get<GUIText>("Score").text);
        Assert.False(coin);
        Assert.Equal(72, Get<GUITexture>("Score/ScoreCoin").pixelInset.width);
        Run("wait 10");
        Assert.Equal(60, Get<GUITexture>("Score/ScoreCoin").pixelInset.width);

        // These 198 increments plus the coin bring the score to 199 with no level-up sound; the
        // 200th increment plays it once.
        for (int i = 1; i < 199; i++)
        {
            Global.gameScore.Increment();
        }
        Assert.Equal(0, Count("sound levelup"));
        Global.gameScore.Increment();
        Assert.Equal(1, Count("sound levelup"));
        GUITexture levelUp = Get<GUITexture>("LevelUP");
        int shown = 0;
        // Counts frames where LevelUP turns on after being off: three blinks within 200 frames,
        // ending hidden.
        for (int i = 0; i < 200; i++)
        {
            bool was = levelUp.enabled;
            Engine.Frame();
            shown += levelUp.enabled && !was ? 1 : 0;
        }
        Assert.Equal(3, shown);
        Assert.False(levelUp.enabled);

        StagePieceSpawnPoint spawnPoint = Get<StagePieceSpawnPoint>("StagePieceSpawnPoint");
        // At level 2 all twelve spawned pieces run at speed 5, Level2Piece appears among them and
        // Level1Piece never does.
        string[] spawned = Enumerable.Range(0, 12).Select(_ => { spawnPoint.Spawn(Man); return Engine.Objects.Last(o => o.transform.parent is null && o.name.Contains("Piece")); })
            .Select(o => { Assert.Equal(5, o.GetComponent<StagePiece>().speed); return o.name; }).ToArray();
        Assert.Contains("Level2Piece(Clone)", spawned);
        Assert.DoesNotContain("Level1Piece(Clone)", spawned);
    }

    [Fact]
    public void SuperCoinPullsSeenCoinsForItsTime()
    {
        Play(("SuperCoinLevel", 2));
        // The pickup frame runs before Untouchable, because the pickup needs the collider still
        // on.
        Object.Instantiate(Resources.Load("superCoinPrefab"), Man.position, Quaternion.identity);
        Engine.Frame();
        Untouchable();
        ParticleSystem particles = Get<ParticleSystem>("Stickman/SuperCoinParticle");
        Assert.Equal(1, Count("sound supercoin"));
        Assert.True(particles.IsAlive());
        Run("wait 60");
        Assert.NotEqual("00000", Get<GUIText>("Score").text);
        Assert.Null(GameObject.Find("StagePiece/coinPrefab(Clone)"));

        // Counting the pickup frame, the particles are still alive after 896 frames and gone by
        // 906.
        Run("wait 835");
        Assert.True(particles.IsAlive());
        Run("wait 10");
        Assert.False(particles.IsAlive());
    }

    [Fact]
    public void SpikeTakesAHeartThenBlinkingInvincibility()
    {
        Play(("HeartLevel", 3));
        Assert.True(new[] { 1, 2, 3 }.All(i => Get<GUITexture>("Stickman/Heart" + i).enabled));
        Until(() => Count("sound damage") > 0, 600);
        Assert.False(Get<GUITexture>("Stickman/Heart3").enabled);
        // A spike right after the first hit plays no second damage sound and leaves Heart2 shown,
        // and the renderer is off at least once within 10 frames.
        Object.Instantiate(Resources.Load("Spikes"), Man.position, Quaternion.identity);
        Run("wait 2");
        Assert.Equal(1, Count("sound damage"));
        Assert.True(Get<GUITexture>("Stickman/Heart2").enabled);
        Assert.Contains(Enumerable.Range(0, 10).Select(_ => { Engine.Frame(); return Man.GetComponent<Renderer>().enabled; }), shown => !shown);
    }

    [Theory]
    [InlineData("Spike")]
    [InlineData("SpikeWall")]
    [InlineData("DeadLine")]
    public void TheLastHeartTheSpikeWallAndTheDeadLineKill(string killer)
    {
        // One heart makes the course spike fatal; with three, only the spike wall (reached by
        // holding left) or a drop to y -7 below the dead line kills.
        Play(("HeartLevel", killer == "Spike" ? 1 : 3));
        Get<GUIText>("Score").GetComponent<GameScore>().Increment();
        if (killer == "SpikeWall")
        {
            Run("hold LeftPad 60");
        }
        else if (killer == "DeadLine")
        {
            Man.position = new Vector3(0, -7, 0);
        }
        // Death plays dead and never damage. The scene is still GameScene one frame later and
        // becomes Result 62 frames after that.
        Until(() => Count("sound dead") > 0, 600);
        Run("wait 1");
        Assert.Equal(1, Count("sound dead"));
        Assert.Equal(0, Count("sound damage"));
        Assert.False(Man.GetComponent<Renderer>().enabled);
        Assert.Equal("GameScene", Engine.Scene);
        Run("wait 62");
        Assert.Equal("Result", Engine.Scene);
        Assert.InRange(PlayerPrefs.GetInt("HighScore"), 1, 10);
        Assert.Equal(1, Count("NativeCodeLauncher.reportScore(" + PlayerPrefs.GetInt("HighScore") + ")"));
    }

    [Theory]
    [InlineData("tap PausePad", "tap PauseCancelPad", "GameScene")]
    [InlineData("key Escape", "tap RetryPad", "GameScene")]
    [InlineData("tap PausePad", "tap TitlePad", "Title")]
    public void PauseStopsTimeUntilTheWindowResumesOrLeaves(string pause, string leave, string scene)
    {
        Play();
        Run(pause);
        Transform first = GameObject.Find("StagePiece").transform;
        float x = first.position.x;
        Run("wait 30", "tap JumpPad");

        Assert.Equal((0F, x), (Time.timeScale, first.position.x));
        Assert.NotNull(GameObject.Find("PauseWindow"));
        Assert.Equal(0, Count("sound jump"));
        // Retry reloads GameScene, printing its scene line a second time, while cancel resumes
        // without reloading.
        Run(leave);
        Assert.Equal(1F, Time.timeScale);
        Assert.Equal(scene, Engine.Scene);
        Assert.Equal(leave == "tap RetryPad" ? 2 : 1, Count("scene GameScene"));
        Assert.Null(GameObject.Find("PauseWindow"));
    }

    [Theory]
    [InlineData(1136, 640, 26.625F, 0.845F, 200F)]
    [InlineData(1024, 768, 20F, 1.125F, 180.28F)]
    public void ScreenFitAndFps(int width, int height, float wallX, float textScale, float padWidth)
    {
        // Wall x is 15 × width / height (15 × 1136 / 640 = 26.625). Text scale is 1.5 × height /
        // width (≈ 0.845). Pad width is 200 × width / 1136 (180.28 at 1024).
        Engine.SetScreen(width, height);
        Play();

        Assert.Equal(wallX, GameObject.Find("InvisibleWall").transform.position.x, 2);
        Assert.Equal(textScale, GameObject.Find("Score").transform.localScale.x, 3);
        Assert.Equal(textScale, GameObject.Find("FPS").transform.localScale.x, 3);
        Assert.Equal(padWidth, Get<GUITexture>("JumpPad").pixelInset.width, 2);
        Assert.Equal("60.00 fps", Get<GUIText>("FPS").text);
    }
}
