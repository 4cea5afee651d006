/*
 * Opens the native apps screen once a touch on this pad ends.
 */
using UnityEngine;

public class AppsPad : TouchPad
{
    protected override void OnTouch(Touch touch)
    {
        if (touch.phase != TouchPhase.Ended)
        {
            return;
        }

        NativePlugin.ShowApps();
    }
}
