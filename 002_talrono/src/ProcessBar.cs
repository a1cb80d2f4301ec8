/*
 * Drives a horizontal progress bar by stretching the lightBar child to a fraction of this object's
 * own width. start() and end() show and hide the optional effect object, and setProcess() also
 * moves that effect to the bar's leading edge. getProcess() reads the fraction back from the bar's
 * current width.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProcessBar : MonoBehaviour {
    public RectTransform lightBar;
    public EffectObj effect;

    public void start() {
        if (width == -1) {
            width = ((RectTransform)transform).sizeDelta.x;
        }
        if (effect != null) {
            effect.gameObject.SetActive(true);
        }
    }

    public void end() {
        if (effect != null) {
            effect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// -1 means the width has not been read yet. It is taken from this RectTransform's sizeDelta on
    /// first use and then kept.
    /// </summary>
    float width = -1;
    public Text txt;
    public void setProcess(float t) {
        if (width == -1) {
            width = ((RectTransform)transform).sizeDelta.x;
        }

        // The fraction t scales the full width. For example, with t = 0.25 and width 400 the bar
        // becomes 100 wide.
        lightBar.sizeDelta = new Vector2(t*width,lightBar.sizeDelta.y );
        if (effect != null) {
            ((RectTransform)effect.transform).anchoredPosition = lightBar.anchoredPosition + new Vector2(t * width, 0);
        }
    }

    public float getProcess() {
        // This is the inverse of setProcess, so width 400 and a bar 100 wide gives 0.25. It
        // assumes width has already been set.
        return lightBar.sizeDelta.x/width;
    }
}
