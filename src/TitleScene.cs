/*
 * Sets up the title screen. A static flag survives scene reloads, so native setup and launch
 * counting run once per process, and the later native calls run on every visit.
 */
using UnityEngine;

public class TitleScene : MonoBehaviour
{
    static bool isInited=false;
	void Start(){
        if(!isInited){
		    NativePlugin.PreloadAppNotifier();
            NativePlugin.InitADynamic();
            NativePlugin.InitAst();
            isInited = true;

            NativePlugin.DisplayADynamic();
            // The launch count is stored in PlayerPrefs. The third launch shows a review alert and
            // the sixth shows the other alert.
            int count = PlayerPrefs.GetInt("LaunchCount", 0);
            count++;
            if (count == 3)
            {
                NativePlugin.ShowReviewAlert();
            }
            else if (count == 6)
            {
                NativePlugin.ShowMargeAppsAlert();
            }
            PlayerPrefs.SetInt("LaunchCount", count);
            PlayerPrefs.Save();

            float factor = Screen.height/640f;
            factor = 1.0f;
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3 (factor, factor, 1));
        }
	    NativePlugin.NonDisplayAst();
        NativePlugin.DisplayAst();
		NativePlugin.ShowAppNotifier();
		
	}
	
	void Update (){
		if(Input.GetKeyDown(KeyCode.Escape)){
			NativePlugin.DisplayBead ();
		}
	}
	
	
	/// <summary>
	/// Adds 5000 to the saved coin total and writes it to disk at once.
	/// </summary>
	public void AddReviewCoins(){
		int coins = PlayerPrefs.GetInt("Coins", 0);
		coins+=5000;
		
		PlayerPrefs.SetInt("Coins", coins);
		PlayerPrefs.Save();
	}
	
}
