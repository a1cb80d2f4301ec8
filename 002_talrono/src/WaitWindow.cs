/*
 * A dimming overlay for waiting. On enable, the image resets to transparent black, waitAnim
 * appears after 0.3 s, and the alpha grows toward 162/255 through grow every frame. Disabling
 * hides waitAnim again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WaitWindow : MonoBehaviour
{
    public GameObject waitAnim;
    public Image img;
    void OnEnable()
    {
        img.color = new Color(0 , 0 , 0 , 0 );
        StartCoroutine(showWaitAnim());
        StartCoroutine(alphaGrow());
    }
    void OnDisable()
    {
        waitAnim.SetActive(false);
    }

    IEnumerator showWaitAnim()
    {
        yield return new WaitForSeconds(0.3f);
        waitAnim.SetActive(true);
    }
    
    IEnumerator alphaGrow()
    {
        

        float max = 162f / 255;
        float cur = 0;
        while (true)
        {
            yield return null;
            cur = grow(cur , max , 0.15f);
            img.color = new Color( 0 ,0,0,cur );
            // grow clamps to max exactly, so this ends on the frame the clamp hits. With p 0.15,
            // that is roughly 14 frames.
            if (Mathf.Abs(max - cur) < 0.005f)
            {
                break;
            }
        }
        
        img.color = new Color( 0 ,0,0,max );
    }

    float inverseLerp( float a , float b , float p)
    {
        float t = 0;
        
        
        return t;
    }

    float grow(float start , float max , float p)
    {
        // p must lie strictly between 0 and 1.
        if (p <= 0 || p>=1)
        {
            throw new System.Exception("grow param error p [0-1]");
        }

        // A value at zero cannot grow by ratio, so it is first seeded with p × max. For max ≈
        // 0.635, that gives 0.095.
        if (start < 0.001f && start > -0.001f)
        {
            if ( max > 0 )
                start = (max - start) * p ;
            else
                start = (max - start) * p;
        }
        
        
        // Each call grows the value by a fraction p of itself. With p 0.15, 0.095 becomes 0.110,
        // then 0.126.
        start = start + (start * p);

        // A start whose sign is opposite to max throws. A max of 0 returns start unchanged.
        if (max > 0)
        {
            if ( start > max)
                return max;
            
            if ( start < 0 )
                throw new System.Exception("grow argument error start max 不能正负相反");
        }
        else if (max < 0)
        {
            if ( start < max)
                return max;
            
            if ( start > 0 )
                throw new System.Exception("grow argument error start max 不能正负相反");
        }
        
        
        
        
        return start ;
    }
}
