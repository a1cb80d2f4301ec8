/*
 * On every enable, restarts a coroutine that grows rect's size from start toward end by lerping a
 * fraction speed per frame, snapping within 1% of the distance. Disabling resets the size to
 * start.
 */
using System.Collections;
using UnityEngine;

public class RectSizeScale : MonoBehaviour
{
    public Vector2 start;
    public Vector2 end;
    public float speed;
    public RectTransform rect;
    
	// Use this for initialization
	void OnEnable () {
	    StopAllCoroutines();
		StartCoroutine(Play());
	}
	
	void OnDisable()
	{
		rect.sizeDelta = start;
	}

	public IEnumerator Play()
	{
	    
		float minlen = Vector2.Distance(start , end);
		minlen *= 0.01f;
		rect.sizeDelta = start;
		while (Vector2.Distance(rect.sizeDelta, end) > minlen)
		{
			rect.sizeDelta = Vector2.Lerp(rect.sizeDelta, end, speed);
			yield return new WaitForEndOfFrame();
		}
        
		rect.sizeDelta = end;
	}
}
