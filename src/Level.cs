/*
 * Maps a score to a level from 1 to 14 and gives the next threshold to reach. The thresholds step
 * by 200 up to 2600.
 */
using UnityEngine;

public class Level {
    private static int[] thresholds = {
        0,
        200, 400, 600, 800, 1000,
        1200, 1400, 1600, 1800, 2000,
        2200, 2400, 2600
    };
    
    /// <summary>
    /// Scans from the highest threshold down. For example, a score of 450 first meets 400 at index
    /// 2 and returns level 3. Any score that meets no threshold gets level 1.
    /// </summary>
    public static int getLevel(long score) {
        for (int i = thresholds.Length - 1; i >= 0; i--) {
            if (score >= thresholds[i]) {
                return i + 1;
            }
        }

        return 1;
    }

    /// <summary>
    /// Returns the first threshold above the score, for example 600 for 450, or 0 for 2600 and
    /// above.
    /// </summary>
    public static int getNextLevelScore(long score) {
        for (int i = 0; i < thresholds.Length; i++) {
            if (score < thresholds[i]) {
                return thresholds[i];
            }
        }

        return 0;
    }
}
