/*
 * Makes the object pulse continuously. Update grows the scale toward desSize, then shrinks it back
 * toward one, and the isBiger flag switches direction at each end.
 */
using UnityEngine;

public class TransformScaleHuXi : MonoBehaviour 
{
	public float speed = 0.3f;
	public float maxSizeScale = 1.5f;
	public Vector3 desSize ;
    public bool isBiger = true;

    float sizeError;

    private void OnEnable() {
        // Sets the closeness that counts as reaching the large size. With maxSizeScale 1.5 this is
        // 0.0075. A zero desSize defaults to a uniform maxSizeScale.
        sizeError = maxSizeScale * 0.005f;
        if (desSize == Vector3.zero) {
            desSize = Vector3.one * maxSizeScale;
        }
    }

    // Update is called once per frame
    void Update () 
	{
		if (isBiger) {
            transform.localScale = Vector3.Lerp (transform.localScale, desSize, speed);
			float interval = Mathf.Abs (transform.localScale.x - desSize.x);
			if (interval <= sizeError) {
				isBiger = false;
			}
		}else
		{
			// Once x is within 0.02 of one, the direction flips back to growing, which keeps the
			// pulse repeating.
			if (Mathf.Abs (transform.localScale.x - 1) > 0.02f)
			{
				transform.localScale = Vector3.Lerp (transform.localScale, Vector3.one, speed);
			} else {
                isBiger = true;
            }
		}
	}

    
}
