/*
 * Checks Level at sample scores: the level goes up one per 200 points, from 1 at 0 to 14 at 2600,
 * and each next threshold is the following multiple of 200.
 */
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
    [Fact]
    public void LevelsAndNextThresholdsBelowAtAndPastTheLast()
    {
        Assert.Equal((1, 200), (Level.getLevel(0), Level.getNextLevelScore(0)));
        Assert.Equal((1, 200), (Level.getLevel(199), Level.getNextLevelScore(199)));
        Assert.Equal((2, 400), (Level.getLevel(200), Level.getNextLevelScore(200)));
        Assert.Equal((3, 600), (Level.getLevel(450), Level.getNextLevelScore(450)));
        Assert.Equal((13, 2600), (Level.getLevel(2599), Level.getNextLevelScore(2599)));
        // Level 14 is the last: from 2600 on, the next threshold reads 0 however high the score.
        Assert.Equal((14, 0), (Level.getLevel(2600), Level.getNextLevelScore(2600)));
        Assert.Equal((14, 0), (Level.getLevel(99999), Level.getNextLevelScore(99999)));
    }
}
