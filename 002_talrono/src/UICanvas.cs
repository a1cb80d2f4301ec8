/*
 * Fits a Canvas to a 750 by 1334 design size by comparing the screen aspect with that design
 * aspect. If the screen is noticeably narrower, the scale is reduced in proportion. If it is
 * noticeably wider, a fixed scale is used. When the aspects match within a small tolerance, the
 * canvas is left untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICanvas {
    public static float widthScale;
    public static float heightScale;

    public static float getWidthScale() {
        return widthScale;
    }

    public static float getHeightScale() {
        return heightScale;
    }

    public static void setScreenScale(Canvas c) {
        if (Screen.resolutions.Length == 0) {
            return;
        }
        // The aspect is taken from the first entry of Screen.resolutions. An empty list returns
        // early.
        var maxres = Screen.resolutions[0];
        float width = maxres.width;
        float height = maxres.height;
        float scale = width/height;
        float scaleStand = 750.0f / 1334.0f;
        float floatError = 0.0005f;
        float cscale;
        // A narrower screen scales the fixed factor by scale / scaleStand. For 1080 by 2160, the
        // aspect is 0.5, and 0.5 × 1334 / 750 ≈ 0.889 of the factor.
        if (scale < scaleStand && scaleStand - scale > floatError) {
            cscale = scale * 1334 / 750;
            cscale *= 0.007496252f;
            float h = height - (cscale/0.007496252f)*height;
            Debug.Log("new h:" + (cscale / 0.007496252f) * height);
        } else if (scale > scaleStand && scale - scaleStand > floatError) {
            cscale = 0.007496252f;
        } else {
            return;
        }
        // The canvas is switched to camera space and given the fixed design size and a centered
        // pivot, with both anchors at zero. The uniform localScale then sizes it.
        c.renderMode = RenderMode.ScreenSpaceCamera;
        RectTransform ctr = (RectTransform) c.transform;
        ctr.sizeDelta = new Vector2(750, 1334);
        ctr.pivot = new Vector2(0.5f, 0.5f);
        ctr.anchorMin = Vector2.zero;
        ctr.anchorMax = Vector2.zero;
        ctr.anchoredPosition = Vector2.zero;
        ctr.localScale = new Vector3(cscale, cscale, cscale);
    }

    static Vector2 GetScreenPixelDimensions() {
        Vector2 dim = new Vector2();
        dim.x = Camera.main.pixelWidth;
        dim.y = Camera.main.pixelHeight;
        return dim;
    }
}
