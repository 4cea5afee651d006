/*
 * Base class for on-screen buttons. It finds the GUITexture's screen rectangle, tints the button
 * while a touch is inside it and passes that touch to the subclass's OnTouch.
 */
using UnityEngine;

public abstract class TouchPad : MonoBehaviour
{

	private GUITexture gui;

	private static Color touchColor;
	private Rect touchZone;

 	private Color defaultColor;

    static TouchPad()
    {
        touchColor = new Color(0.25f, 0.25f, 0.25f, 1.0f);
    }
	
	protected abstract void OnTouch(Touch touch);
	
	void Awake(){
		// Saves the original color before any tint, so it can be restored later.
		defaultColor = guiTexture.color;
	}
	
	protected virtual void Start()
	{
		gui = GetComponent<GUITexture>();
		touchZone = gui.pixelInset;
		// The transform position is in viewport units. At x = 0.5 on a screen 960 pixels wide, the
		// zone moves right by 480 pixels.
		touchZone.x += transform.position.x * Screen.width;
		touchZone.y += transform.position.y * Screen.height;
	}
	
	protected virtual void Update()
	{
		int touchCount = Input.touchCount;
		// Only the first touch inside the zone is handled, and OnTouch is called again every frame
		// while it stays there.
		for (int i = 0; i < touchCount; i++){
			Touch touch = Input.GetTouch(i);
			if (touchZone.Contains(touch.position)){
				gui.color = touchColor;
				OnTouch(touch);
				return;
			}
		}

		if (gui.color.Equals(touchColor)) {
			gui.color = defaultColor;
		}
	}

}
