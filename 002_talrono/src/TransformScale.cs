/*
 * Animates one chosen axis of localScale from start to end each time the object is enabled,
 * leaving the other two axes as they were. OnEnable restarts the Play coroutine. Play snaps the
 * axis to start, then eases it toward end once per frame and finally snaps it exactly to end.
 * OnDisable puts that axis back to start, so the next enable replays the same animation.
 */
using UnityEngine;
using System.Collections;

public class TransformScale : MonoBehaviour {
    public float start;
    public float end;
    public float speed;
    public axis xyz;

    /// <summary>
    /// Any coroutine still running from an earlier enable is stopped first, so only one animation
    /// changes the scale at a time.
    /// </summary>
    private void OnEnable() {
        StopAllCoroutines();
        StartCoroutine(Play());
    }

    /// <summary>
    /// Only the selected axis is reset. An axis value outside x, y and z matches no case and
    /// changes nothing.
    /// </summary>
    private void OnDisable() {
        float x = transform.localScale.x;
        float y = transform.localScale.y;
        float z = transform.localScale.z;
        switch (xyz) {
            case axis.x:
                transform.localScale = new Vector3(start, y, z);
                break;
            case axis.y:
                transform.localScale = new Vector3(x, start, z);
                break;
            case axis.z:
                transform.localScale = new Vector3(x, y, start);
                break;
        }
    }

    public IEnumerator Play() {
        float orgx = transform.localScale.x;
        float orgy = transform.localScale.y;
        float orgz = transform.localScale.z;
        // The loop stops once the gap is within 1% of the whole distance. For start 0 and end 1
        // that threshold is 0.01. If start equals end, the threshold is 0 and the gap is already
        // 0, so the loop is skipped.
        float minlen = Mathf.Abs(end - start) * 0.01f;
        switch (xyz) {
            case axis.x:
                transform.localScale = new Vector3(start, orgy, orgz);
                // Each frame moves the axis by the fraction speed of the remaining gap. With speed
                // 0.2 the gap goes 1, 0.8, 0.64 and so on, shrinking geometrically rather than
                // reaching end on its own.
                while (Mathf.Abs(transform.localScale.x - end) > minlen) {
                    transform.localScale = new Vector4(Mathf.Lerp(transform.localScale.x, end, speed),
                        transform.localScale.y, transform.localScale.z);
                    yield return new WaitForEndOfFrame();
                }
                // The final snap removes the leftover gap and restores the other two axes to their
                // values from the start of Play.
                transform.localScale = new Vector3(end, orgy, orgz);
                break;
            case axis.y:
                transform.localScale = new Vector3(orgx, start, orgz);
                while (Mathf.Abs(transform.localScale.y - end) > minlen) {
                    transform.localScale = new Vector4(orgx, Mathf.Lerp(transform.localScale.y, end, speed),
                        transform.localScale.z);
                    yield return new WaitForEndOfFrame();
                }
                transform.localScale = new Vector3(orgx, end, orgz);
                break;
            case axis.z:
                transform.localScale = new Vector3(orgx, orgy, start);
                while (Mathf.Abs(transform.localScale.z - end) > minlen) {
                    transform.localScale = new Vector3(orgx, orgy, Mathf.Lerp(transform.localScale.z, end, speed));
                    yield return new WaitForEndOfFrame();
                }
                transform.localScale = new Vector3(orgx, orgy, end);
                break;
        }
    }
}
