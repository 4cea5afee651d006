/*
 * Stretches this object's horizontal scale to fit the screen's height-to-width ratio.
 */
using UnityEngine;

public class GUITextResizer : MonoBehaviour {

    private static float nativeTextRatio = 0.666666f;

    void Awake() {
        float screenRatio = (float)Screen.height / (float)Screen.width;

        Vector3 localScale = transform.localScale;
        // For example, a 1920x1080 screen has ratio 0.5625, so x scales by 0.5625/0.6667, about
        // 0.84.
        localScale.x *= screenRatio / nativeTextRatio;
        transform.localScale = localScale;
    }
}
