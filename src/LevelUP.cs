/*
 * Blinks this GUITexture three times on request, with each toggle 0.4 s apart.
 */
using UnityEngine;

public class LevelUP : MonoBehaviour
{
    const int BLINK_COUNT = 3;
    const float BLINK_INTERVAL = 0.4f;

    int blinks = 0;
    float lastBlinkTime = 0.0f;

    // Use this for initialization
    void Start ()
    {
	
    }

    // Update is called once per frame
    void Update ()
    {
        if (blinks <= 0)
        {
            return;
        }

        if (Time.time < lastBlinkTime + BLINK_INTERVAL)
        {
            return;
        }

        // The count drops only when the texture turns off, so each blink is a full on-and-off
        // cycle and the texture ends up hidden.
        if (guiTexture.enabled)
        {
            blinks--;
        }
        
        guiTexture.enabled = !guiTexture.enabled;
        lastBlinkTime = Time.time;
    }

    public void blink()
    {
        blinks = BLINK_COUNT;
    }
}
