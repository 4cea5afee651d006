using UnityEngine;

public class HelpScene : MonoBehaviour
{
	// Use this for initialization
	void Start()
    {
        NativePlugin.NonDisplayAst();
	}
	
	// Update is called once per frame
	void Update()
    {
        // Escape or the Android back key returns to the title.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("Title");
        }
    }
}
