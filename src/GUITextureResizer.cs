/*
 * Scales a GUITexture's pixel inset, both position and size, from a 1136x640 layout to the current
 * screen. It scales by height by default, by width when set, or by width in AUTO mode on screens
 * narrower than 3:2.
 */
using UnityEngine;

public class GUITextureResizer : MonoBehaviour
{
    public enum RESIZE_BASE
    {
        WIDTH,
        HEIGHT,
        AUTO
    };

    public RESIZE_BASE resizeBase = RESIZE_BASE.HEIGHT;
    public const float BASE_WIDTH = 1136.0f;
    public const float BASE_HEIGHT = 640.0f;

    private GUITexture myGUITexture;
    private float _baseWidthInverted;
    private float _baseHeightInverted;
    private float _originalPixelInsetWidth;
    private float _originalPixelInsetHeight;

    void Awake()
    {
        myGUITexture = GetComponent<GUITexture>();

        _baseWidthInverted = 1 / BASE_WIDTH;
        _baseHeightInverted = 1 / BASE_HEIGHT;
        _originalPixelInsetWidth = myGUITexture.pixelInset.width;
        _originalPixelInsetHeight = myGUITexture.pixelInset.height;
        // Height-based scaling is the default. For example, a 1280-pixel-tall screen gives a
        // factor of 2.
        float screenRatio = (float)Screen.height * _baseHeightInverted;

        // In AUTO mode, a 1024x768 screen has aspect 1.33, which is below 1.5, so the factor
        // becomes 1024/1136, about 0.90.
        if (resizeBase == RESIZE_BASE.WIDTH ||
            (resizeBase == RESIZE_BASE.AUTO &&
             (float)Screen.width / (float)Screen.height < 1.5f))
        {
            screenRatio = (float)Screen.width * _baseWidthInverted;
        }

        // Position and size use the same factor, so the texture keeps its proportions.
        myGUITexture.pixelInset = new Rect(
            myGUITexture.pixelInset.x * screenRatio,
            myGUITexture.pixelInset.y * screenRatio,
            _originalPixelInsetWidth * screenRatio,
            _originalPixelInsetHeight * screenRatio);
    }
}
