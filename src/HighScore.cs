using UnityEngine;

public class HighScore : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Shows 0 when no high score has been saved.
        int highScore = PlayerPrefs.GetInt("HighScore", 0);
        guiText.text = highScore.ToString();
    }

    // Update is called once per frame
    void Update ()
    {
	
    }
}
