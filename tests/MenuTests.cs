/*
 * Runs the title, help, shop and result scenes and checks the scene changes, the native calls they
 * print and the ints they save. Launch clears the title's first-load flag, so each test starts as
 * a fresh launch. LeftScore leaves the score that Result then shows.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    private class LeftScore : Score
    {
        /// <summary>
        /// Sets scoreValue on a throwaway Score subclass; the Result tests then expect this value
        /// on screen.
        /// </summary>
        public static void Leave(int score) => new LeftScore().scoreValue = score;
    }

    [Theory]
    [InlineData(0, "")]
    [InlineData(2, "NativeCodeLauncher.showReviewAlert()\n")]
    [InlineData(5, "NativeCodeLauncher.showMargeAppsAlert()\n")]
    public void FirstTitleLoadInitsAndCountsTheLaunch(int launches, string alert)
    {
        Launch("Title", ("LaunchCount", launches), ("HighScore", 42));

        // Checks the whole printed log in order; only a saved launch count of 2 or 5 adds an alert
        // line. Carriage returns are dropped so Windows line ends compare.
        Assert.Equal("scene Title\nNativeCodeLauncher.preloadAppNotifier()\nNativeCodeAD.initADynamic()\nNativeCodeAD.initAst()\n" +
            "NativeCodeAD.displayADynamic()\n" + alert + "NativeCodeAD.nonDisplayAst()\nNativeCodeAD.displayAst()\n" +
            "NativeCodeLauncher.showAppNotifier()\n", Printed.Replace("\r", ""));
        Assert.Equal(launches + 1, PlayerPrefs.GetInt("LaunchCount"));
        Assert.Equal("42", Get<GUIText>("HighScore").text);
    }

    [Fact]
    public void LaterTitleLoadsOnlyShowTheOverlayAndAZeroHighScore()
    {
        Launch("Help");
        // The tap reaches Title as a first load and counts the launch. The later direct load
        // counts nothing and runs no init, but shows the notifier again; with no saved record it
        // shows 0.
        Run("tap TitlePad");

        Assert.Equal(1, PlayerPrefs.GetInt("LaunchCount"));
        Engine.Load("Title");

        Assert.Equal(1, PlayerPrefs.GetInt("LaunchCount"));
        Assert.Equal(1, Count("NativeCodeAD.initAst()"));
        Assert.Equal(2, Count("NativeCodeLauncher.showAppNotifier()"));
        Assert.Equal("0", Get<GUIText>("HighScore").text);
    }

    [Fact]
    public void EscapeOnTitleCallsDisplayBeadAndTheReviewRewardAddsCoins()
    {
        Launch("Title", ("Coins", 100));
        // Escape held 3 frames counts once, since GetKeyDown holds only on the first frame, so two
        // presses give two displayBead calls. The reward turns 100 coins into 5100.
        Run("key Escape 3", "wait 1", "key Escape", "send TitleScene AddReviewCoins");

        Assert.Equal(2, Count("NativeCodeAD.displayBead()"));
        Assert.Equal("Title", Engine.Scene);
        Assert.Equal(5100, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void PadsActOnLiftShowingThePressedColourWhileTouched()
    {
        Launch("Title");
        GUITexture pad = Get<GUITexture>("HelpPad");
        Color released = pad.color;
        // The point (350, 50) lies on HelpPad: a beginning touch darkens the pad without leaving
        // Title, and the next frame without a touch restores its colour.
        Engine.Touch(new Vector2(350, 50), TouchPhase.Began);
        Engine.Frame();

        Assert.Equal(new Color(0.25F, 0.25F, 0.25F, 1F), pad.color);
        Assert.Equal("Title", Engine.Scene);
        Engine.Frame();
        Assert.Equal(released, pad.color);

        Run("tap HelpPad");
        Assert.Equal("Help", Engine.Scene);
    }

    [Theory]
    [InlineData("tap StartPad", "GameScene")]
    [InlineData("tap HelpPad", "Help")]
    [InlineData("tap ShopPad", "Shop")]
    [InlineData("tap ShopPad|tap TitlePad", "Title")]
    [InlineData("tap HelpPad|key Escape", "Title")]
    [InlineData("tap ShopPad|key Escape", "Title")]
    [InlineData("tap RankingPad|tap AppsPad", "Title")]
    public void MenusGoWherePadsAndEscapeSay(string commands, string scene)
    {
        Launch("Title");
        // The ranking and apps pads print their call once and stay on Title.
        Run(commands.Split('|'));

        Assert.Equal(scene, Engine.Scene);
        Assert.Equal(commands.Contains("Ranking") ? 1 : 0, Count("NativeCodeLauncher.showRankings()"));
        Assert.Equal(commands.Contains("Apps") ? 1 : 0, Count("NativeCodeLauncher.showApps()"));
    }

    [Theory]
    [InlineData("Help", "NativeCodeAD.nonDisplayAst()")]
    [InlineData("Shop", "NativeCodeAD.nonDisplayAst()")]
    [InlineData("Result", "NativeCodeAD.displayAstForResult()")]
    public void EachSceneSetsTheOverlay(string scene, string call)
    {
        LeftScore.Leave(0);
        Launch(scene);

        Assert.Equal(1, Count(call));
    }

    [Fact]
    public void ResultCountsUpDropsCoinsAndSavesAReportedNewRecord()
    {
        LeftScore.Leave(42);
        // 42 beats the saved 41, so it is reported and saved. The coins grow 8 + 42 = 50, shown as
        // 21 to 42 coin clones with one sound each.
        Launch("Result", ("HighScore", 41), ("Coins", 8));
        Run("wait 200");

        Assert.Equal("00042", Get<GUIText>("Score").text);
        Assert.Equal(1, Count("NativeCodeLauncher.reportScore(42)"));
        Assert.Equal((42, 50), (PlayerPrefs.GetInt("HighScore"), PlayerPrefs.GetInt("Coins")));
        Assert.True(Get<GUITexture>("Score/NewRecord").enabled);
        Assert.False(Get<GUITexture>("Score/NoNewRecord").enabled);
        int coins = System.Linq.Enumerable.Count(Engine.Objects, o => o.name == "ResultCoin(Clone)");
        Assert.InRange(coins, 21, 42);
        Assert.Equal(coins, Count("sound coin"));
        Run("key Escape");
        Assert.Equal("Title", Engine.Scene);
    }

    [Fact]
    public void ResultUnderTheRecordIsBankedButNotReported()
    {
        LeftScore.Leave(42);
        // Under the record nothing is reported, but the 42 are still banked: 0 saved coins become
        // 42.
        Launch("Result", ("HighScore", 100));
        Run("wait 60");

        Assert.DoesNotContain("reportScore", Printed);
        Assert.Equal((100, 42), (PlayerPrefs.GetInt("HighScore"), PlayerPrefs.GetInt("Coins")));
        Assert.True(Get<GUITexture>("Score/NoNewRecord").enabled);
        Assert.False(Get<GUITexture>("Score/NewRecord").enabled);
    }
}
