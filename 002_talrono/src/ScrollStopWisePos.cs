/*
 * A horizontal ScrollRect that snaps to the nearest child after each drag. On enable it stores
 * every child's x position scaled between the first child (0) and the last (1). On drag end it
 * picks the stored value closest to horizontalNormalizedPosition, passes that child to
 * onStopItemStart, and eases there in a coroutine, which the next drag stops. Call freshPos again
 * after the layout changes, or the stop list is stale.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;


public class ScrollStopWisePos : ScrollRect  
{

    [SerializeField]
    private float[] stoppos;
    private Coroutine stopc;

    public new void OnEnable() 
    {
        base.OnEnable ();
        freshPos ();
    }

    // fresh pos , if rect layout change
    public void freshPos()
    {
        // Stays null when content has no children, and OnEndDrag then skips snapping.
        stoppos = checkChildNP ();
    }

    public UnityAction<Transform> onStopItemStart;


    public override void OnEndDrag (UnityEngine.EventSystems.PointerEventData eventData)
    {
        base.OnEndDrag (eventData);


        if (stoppos != null && stoppos.Length > 0) {
            int index;
            float np = getNearstop (out index);
            if (onStopItemStart != null) {
                onStopItemStart (content.GetChild (index));
            }
            // The handle is kept so that OnBeginDrag can cancel a snap that is still running when
            // the user grabs the list again.
            stopc = StartCoroutine (stopto (np));
        }
    }
    public override void OnBeginDrag (UnityEngine.EventSystems.PointerEventData eventData)
    {
        base.OnBeginDrag (eventData);

        if (stopc != null) {
            StopCoroutine (stopc);
        }    
    }

    private float[] checkChildNP()
    {
        if (content.childCount == 0) 
        {
            return null;
        }
        
        List<float> np = new List<float>();
        float sx = (content.GetChild (0).transform as RectTransform).anchoredPosition.x;
        float dx = (content.GetChild (content.childCount - 1).transform as RectTransform).anchoredPosition.x - sx;
        for (int i = 0; i < content.childCount; i++) 
        {
            // Each child's offset from the first child, divided by the span to the last child;
            // children 0, 100 and 200 give 0, 0.5 and 1. The list is built in child order, so the
            // index of a value is also its child index.
            float tnp = ((content.GetChild(i).transform as RectTransform).anchoredPosition.x-sx)/dx ;
            np.Add(tnp);
        }

        return np.ToArray ();
    }
    
    IEnumerator stopto (float np)
    {
        while (Mathf.Abs (horizontalNormalizedPosition - np) > 0.001f) {
            // Moves 35% of the remaining distance each frame, so going from 0 to 1 gives 0.35,
            // then 0.5775, and so on until it is within 0.001.
            horizontalNormalizedPosition = Mathf.Lerp(horizontalNormalizedPosition,np,0.35f);
            yield return null;
        }
    }
    private float getNearstop( out int index)
    {
        int cindex = 0;
        
        float mindis = 99999;

        float now = horizontalNormalizedPosition;
        
        for (int i =0;i<stoppos.Length;i++)
        {
            float td = Mathf.Abs(stoppos[i] - now);
            
            // Because the test is strict, a tie keeps the earlier child.
            if (td < mindis) 
            {
                cindex = i;
                
                mindis = td;
            }
        }

        index = cindex;
        return  stoppos[cindex];
    }
}
