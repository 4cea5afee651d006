/*
 * Moves this object horizontally about x = 0.9 to suit the screen's aspect ratio.
 */
using UnityEngine;

public class ShopCoinTextFixer : MonoBehaviour {

    private static float originalScreenRatio = 3.0f / 4.0f;

    void Awake()
    {
        float screenRatio = (float)Screen.height / (float)Screen.width;

        Vector3 pos = transform.position;
        float xRatio = originalScreenRatio / screenRatio;
        // On a 4:3 screen xRatio is 1 and nothing moves. On 16:9, height/width is 0.5625, so
        // xRatio is about 1.33 and the offset from 0.9 stretches by that much.
        pos.x = 0.9F + (pos.x - 0.9F) * xRatio;
        transform.position = pos;
    }
}
