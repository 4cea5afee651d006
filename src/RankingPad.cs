/*
 * Opens the native rankings screen once a touch on this pad ends.
 */
using UnityEngine;

public class RankingPad : TouchPad
{
    protected override void OnTouch(Touch touch)
    {
        if (touch.phase != TouchPhase.Ended)
        {
            return;
        }

        NativePlugin.ShowRankings();
    }
}
