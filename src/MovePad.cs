using UnityEngine;

public class MovePad : TouchPad
{
    public GameObject stickman;
    public Stickman.MOVE direction;

	// Use this for initialization
    protected override void Start ()
    {
        base.Start();
    }

    // Update is called once per frame
    protected override void Update()
    {
        // Ignored while paused.
        if (Time.timeScale == 0F)
        {
            // pause the game
            return;
        }

        base.Update();
    }

    /// <summary>
    /// Reacts in every touch phase, so holding the pad keeps moving.
    /// </summary>
    protected override void OnTouch(Touch touch)
    {
        Stickman s = stickman.GetComponent<Stickman>();
        s.Move(direction);
    }
}
