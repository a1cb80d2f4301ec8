/*
 * Coroutines that ease a RectTransform's position or size toward a target. Each frame they lerp a
 * fraction of the remaining gap, then snap to the target once close enough.
 */
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

static public class RectFuncs
{
    static public IEnumerator MoveY(RectTransform r, float desy, float speed)
    {
        // MoveY stops within 3 units, and a speed of 0 never arrives.
        while (Mathf.Abs(r.anchoredPosition.y - desy) > 3f)
        {
            r.anchoredPosition = new Vector2(r.anchoredPosition.x, Mathf.Lerp(r.anchoredPosition.y, desy, speed));
            yield return new WaitForEndOfFrame();
        }
        r.anchoredPosition = new Vector2(r.anchoredPosition.x, desy);
    }    
    static public IEnumerator MoveHeight(RectTransform r, float desy, float speed)
    {
        while (Mathf.Abs(r.sizeDelta.y - desy) > 3f)
        {
            // Only this one scales speed by deltaTime. When speed × deltaTime reaches 1, it jumps
            // to the target in one frame.
            r.sizeDelta = new Vector2(r.sizeDelta.x, Mathf.Lerp(r.sizeDelta.y, desy, speed * Time.deltaTime));
            yield return new WaitForEndOfFrame();
        }
        r.sizeDelta = new Vector2(r.sizeDelta.x, desy);
    }

    static public IEnumerator moveTo( this RectTransform rect , Vector2 despos , float speed )
    {
        // The stop distance is 1% of the starting distance, clamped to [0.001, 10]. A distance of
        // 2000 gives 10, and 50 gives 0.5.
        float minlen = Vector2.Distance(rect.anchoredPosition , despos);
        minlen *= 0.01f;
        minlen = Mathf.Clamp(minlen, 0.001f, 10f);
        while (Vector2.Distance(rect.anchoredPosition, despos) > minlen)
        {
            // The first change happens on the next frame, not immediately.
            yield return new WaitForEndOfFrame();
            rect.anchoredPosition = Vector2.Lerp(rect.anchoredPosition, despos, speed);
        }        
        rect.anchoredPosition = despos;
    }    
    static public IEnumerator scale( RectTransform r , Vector2 desSize , float speed )
    {
        float minlen = Vector2.Distance(r.sizeDelta , desSize);
        minlen *= 0.01f;
        minlen = Mathf.Clamp(minlen, 0.001f, 10f);
        while (Vector2.Distance(r.sizeDelta , desSize) > minlen)
        {
            r.sizeDelta = Vector2.Lerp(r.sizeDelta, desSize, speed);
            yield return new WaitForEndOfFrame();
        }        
        r.sizeDelta = desSize;
    } 
    
    static public IEnumerator scaleSize( RectTransform r , float persent , float speed )
    {
        // Scales from the current size. The final size uses the last scale, which is within 0.01
        // of persent rather than exactly equal to it.
        float scale = 1f;
        Vector2 orgsize = r.sizeDelta;
        
        while (Mathf.Abs(scale - persent) > 0.01f)
        {
            yield return new WaitForEndOfFrame();
            scale = Mathf.Lerp(scale , persent, speed);
            
            r.sizeDelta = orgsize * scale;
        }
        r.sizeDelta = orgsize * scale;
    }
    
}
