/*
 * Restarts the game scene once a touch on this pad ends.
 */
using UnityEngine;

public class RetryPad : TouchPad
{
    protected override void OnTouch(Touch touch)
    {
        if (touch.phase != TouchPhase.Ended)
        {
            return;
        }

        Retry();
    }

    void Retry()
    {
        // Time scale is reset first because pausing sets it to 0, and a retry from the pause
        // window would otherwise start frozen.
        Time.timeScale = 1F;
        Application.LoadLevel("GameScene");
    }
}
