using UnityEngine;

public class InvisibleWall : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        // Puts the wall at 15 units per aspect unit: a 16:9 screen gives x of about 26.7.
        float screenRatio = (float)Screen.width / (float)Screen.height;
        Vector3 pos = transform.position;
        pos.x = screenRatio * 15;
        transform.position = pos;
    }
	
    // Update is called once per frame
    void Update ()
    {
	
    }
}
