/*
 * Loads the Shop scene once a touch on this pad ends.
 */
using UnityEngine;

public class ShopPad : TouchPad
{
    protected override void OnTouch(Touch touch)
    {
        if (touch.phase != TouchPhase.Ended)
        {
            return;
        }

        Application.LoadLevel("Shop");
    }
}
