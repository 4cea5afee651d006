/*
 * Loads the Help scene once a touch on this pad ends.
 */
using UnityEngine;

public class HelpPad : TouchPad
{
    protected override void OnTouch(Touch touch)
    {
        if (touch.phase != TouchPhase.Ended)
        {
            return;
        }

        Application.LoadLevel("Help");
    }
}
