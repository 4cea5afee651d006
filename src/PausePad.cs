using UnityEngine;

public class PausePad : TouchPad
{
    public GameObject pauseWindow;

    protected override void OnTouch(Touch touch)
    {
        if (touch.phase != TouchPhase.Began)
        {
            return;
        }

        Pause();
    }

    /// <summary>
    /// Does nothing while paused, so Escape cannot pause twice.
    /// </summary>
    protected override void Update()
    {
        if (Time.timeScale == 0F)
        {
            // pause the game
            return;
        }

        // you can pause by esc key on PC
        if (Input.GetKey(KeyCode.Escape))
        {
            Pause();
        }

        base.Update();
    }

    void Pause()
    {
        // Guards against repeated calls while already paused.
        if (Time.timeScale == 0F)
        {
            // pause the game
            return;
        }

        Time.timeScale = 0F;
        pauseWindow.SetActive(true);
    }
}
