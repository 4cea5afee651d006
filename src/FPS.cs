/*
 * Counts frames for about one second at a time and shows the resulting rate in this object's
 * GUIText each GUI pass.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
    private float t = 0F;
    private int count = 0;
    private string info;

    void Awake()
    {
        // Asks the engine to aim for 60 frames per second.
        Application.targetFrameRate = 60;
    }

    // Use this for initialization
    void Start ()
    {
    }
	
    // Update is called once per frame
    void Update ()
    {
        t += Time.deltaTime;
        count += 1;

        if (t >= 1.0F)
        {
            // For example, 61 frames over 1.02 s gives "59.80 fps".
            info = (count / t).ToString("00.00") + " fps";
            t = 0F;
            count = 0;
        }
    }

    void OnGUI()
    {
        GUIText guitext = GetComponent<GUIText>();
        guitext.text = info;
    }
}
