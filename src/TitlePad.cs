/*
 * A touch pad that restores normal time speed and opens the Title scene.
 */
using UnityEngine;

public class TitlePad : TouchPad
{
	protected override void OnTouch(Touch touch){
		// Only reacts when the finger is lifted.
		if(touch.phase != TouchPhase.Ended) return;
		Title();
	}
	
	void Title(){
		Time.timeScale = 1;
		Application.LoadLevel("Title");
	}
}
