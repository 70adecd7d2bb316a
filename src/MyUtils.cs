/*
 * Stateless math helpers for angles, world-to-canvas placement and texture resizing.
 */
using UnityEngine;

public class MyUtils
{
    public static float GetAngle(Vector2 rotateObj, Vector2 center)
    {
        Vector2 delta = rotateObj - center;
        // Atan yields -90 to 90 degrees, and the checks below shift it to 0 to 360
        // counterclockwise from +x; for an offset of (-1, 1), atan(-1) is -45, plus 180 gives 135.
        float ang = Mathf.Atan(delta.y / delta.x) * (180 / Mathf.PI);

        if (delta.y >= 0 && delta.x < 0)
        {
            ang = 180 + ang;
        }

        if (delta.y < 0 && delta.x < 0)
        {
            ang = 180 + ang;
        }

        if (delta.y < 0 && delta.x >= 0)
        {
            ang = 360 + ang;
        }

        return ang;
    }

    public static Vector2 WorldToUGUIPosition(RectTransform canvasRectTransform, Camera camera,Vector3 worldPosition)
    {
        var viewportPoint = camera.WorldToViewportPoint(worldPosition);
        // Viewport 0 to 1 is scaled by the canvas rect size, measuring from the canvas's
        // bottom-left; viewport (0.5, 0.5) on an 800x600 canvas gives (400, 300).
        return new Vector2(canvasRectTransform.rect.width * viewportPoint.x,
            canvasRectTransform.rect.height * viewportPoint.y);
    }

    public static Texture2D ScaleTexture2D(Texture2D source, int targetWidth, int targetHeight)
    {
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, false);
        for (int i = 0; i < result.height; ++i)
        {
            for (int j = 0; j < result.width; ++j)
            {
                Color newColor = source.GetPixelBilinear((float)j / result.width, (float)i / result.height);
                result.SetPixel(j, i, newColor);
            }
        }
        result.Apply();
        return result;
    }
}
