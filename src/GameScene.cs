using UnityEngine;

public class GameScene : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // Hides the native overlay during play.
        NativePlugin.NonDisplayAst();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
