/*
 * Closes the pause window that is its parent and restores normal time, on either a touch ending or
 * a mouse click.
 */
using UnityEngine;

public class PauseCancelPad : TouchPad
{
    protected override void OnTouch(Touch touch)
    {
        if (touch.phase != TouchPhase.Ended)
        {
            return;
        }

        // Touch input reuses the mouse handler so both paths resume the game the same way.
        OnMouseUp();
    }

    void OnMouseUp()
    {
        transform.parent.gameObject.SetActive(false);
        Time.timeScale = 1F;
    }
}
