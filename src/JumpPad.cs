using UnityEngine;

public class JumpPad : TouchPad
{
    public GameObject stickman;

	// Use this for initialization
    protected override void Start ()
    {
        base.Start();
    }

    // Update is called once per frame
    protected override void Update()
    {
        // Touches are ignored while the game is paused.
        if (Time.timeScale == 0F)
        {
            // pause the game
            return;
        }

        base.Update();
    }

    protected override void OnTouch(Touch touch)
    {
        // Jumps once per touch, on the first frame.
        if (touch.phase != TouchPhase.Began)
        {
            return;
        }

        Stickman s = stickman.GetComponent<Stickman>();
        s.Jump();
    }
}
