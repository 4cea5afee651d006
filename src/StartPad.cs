/*
 * Starts the game scene once a touch on this start pad ends.
 */
using UnityEngine;

public class StartPad : TouchPad
{
    protected override void OnTouch(Touch touch)
    {
        if (touch.phase != TouchPhase.Ended)
        {
            return;
        }
        
        Application.LoadLevel("GameScene");
    }
}
