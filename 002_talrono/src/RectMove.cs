/*
 * Slides rect from startpos to endpos by lerping a fraction speed of the gap each frame, stopping
 * within 2% of the total distance, snapping, then invoking arrived. It starts on enable when
 * auToPlay is set, and disabling stops it and resets to startpos.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using Object = UnityEngine.Object;

public class RectMove : MonoBehaviour
{
    public Vector2 startpos;
    public Vector2 endpos;
    public float speed;
	
    public RectTransform rect;

    public UnityEvent arrived;
    

    public bool isMoving;
	
    public bool auToPlay = true;

    void OnEnable()
    {
	    if ( auToPlay )
		    StartCoroutine(play());
    }

    void OnDisable()
    {
	    StopAllCoroutines();
	    rect.anchoredPosition = startpos;
    }
    
    public IEnumerator play()
    {
	    isMoving = true;
	    rect.anchoredPosition = startpos;
	    float minlen = Vector2.Distance(startpos , endpos);
	    minlen *= 0.02f;
	    while (Vector2.Distance(rect.anchoredPosition, endpos) > minlen)
	    {
		    yield return new WaitForEndOfFrame();
		    rect.anchoredPosition = Vector2.Lerp(rect.anchoredPosition, endpos, speed);
	    }        
	    rect.anchoredPosition = endpos;

		if (arrived !=null )
			arrived.Invoke();
	    isMoving = false;
    }
}
