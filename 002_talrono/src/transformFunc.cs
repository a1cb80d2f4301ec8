using System.Collections;
using UnityEngine;

/// <summary>
/// RectFuncs for a plain Transform: coroutines that ease localScale or the world position a fixed
/// fraction (speed) of the remaining gap each frame, then snap to the target.
/// </summary>
static public class transformFunc
{
    static public IEnumerator scaleSize(Transform t, Vector3 desScale, float speed)
    {
        // Stops at 1% of the starting gap, clamped between 0.001 and 10, as RectFuncs.moveTo.
        float minlen = Mathf.Clamp(Vector3.Distance(t.localScale, desScale) * 0.01f, 0.001f, 10f);
        while (Vector3.Distance(t.localScale, desScale) > minlen)
        {
            yield return new WaitForEndOfFrame();
            t.localScale = Vector3.Lerp(t.localScale, desScale, speed);
        }
        t.localScale = desScale;
    }

    /// <summary>
    /// despos is a world position (transform.position of the target).
    /// </summary>
    static public IEnumerator moveTo(Transform t, Vector3 despos, float speed)
    {
        float minlen = Mathf.Clamp(Vector3.Distance(t.position, despos) * 0.01f, 0.001f, 10f);
        while (Vector3.Distance(t.position, despos) > minlen)
        {
            yield return new WaitForEndOfFrame();
            t.position = Vector3.Lerp(t.position, despos, speed);
        }
        t.position = despos;
    }

    /// <summary>
    /// Scales from the current localScale to persent times it, e.g. 0.5 halves it.
    /// </summary>
    static public IEnumerator scaleSize(Transform t, float persent, float speed)
    {
        return scaleSize(t, t.localScale * persent, speed);
    }
}
