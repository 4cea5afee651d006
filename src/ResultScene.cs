using UnityEngine;

public class ResultScene : MonoBehaviour
{
    // Use this for initialization
	void Start ()
    {
        // Shows the native overlay on the results screen.
        NativePlugin.DisplayAstForResult();
	}
	
    // Update is called once per frame
	void Update ()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("Title");
        }
	}
}
