using UnityEngine;

public class ShopScene : MonoBehaviour
{
	// Use this for initialization
	void Start()
    {
        NativePlugin.NonDisplayAst();
	}
	
    // Update is called once per frame
	void Update () {
        // Escape or back returns to the title.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("Title");
        }
    }
}
