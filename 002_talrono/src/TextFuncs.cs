/*
 * Coroutines that reveal a string in a Text one character at a time and fade a Text's alpha. Both
 * slowShow overloads start with startIndex characters and end with the full string. The second
 * overload times steps with deltaTime and can be stopped early by interrupt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public static class TextFuncs
{
    public static  IEnumerator slowShow( Text t , string str , float interval = 0.06f , int startIndex = 3)
    {
        int  pos = startIndex;
        // A string no longer than startIndex is shown at once. For example, "abc" with startIndex
        // 3 never animates.
        if (str.Length < startIndex + 1)
        {
            t.text = str;
            yield break;
        }
		
        string showstr = str.Substring(0 , pos);
        while (pos < str.Length)
        {
            // Each added character waits 0.06 s.
            yield return new WaitForSeconds(0.06f);
            pos++;
            showstr = str.Substring(0 , pos);
            t.text = (showstr);
        }
        t.text = str;
    }
	
    public static  IEnumerator slowShow( Text t , string str , Func<bool> interrupt , float interval = 0.06f , int startIndex = 3)
    {
        int  pos = startIndex;
        if (str.Length < startIndex + 1)
        {
            t.text = str;
            yield break;
        }

        string showstr = str.Substring(0 , pos);
        float timer = 0;
        while (pos < str.Length)
        {
            if (interrupt != null)
                if (interrupt())
                {
                    break;
                }

            // timer accumulates frame time, and at most one character is added per frame once it
            // passes interval.
            yield return new WaitForEndOfFrame();
            timer += Time.deltaTime;
            if (timer > interval)
            {
                timer = 0;
                pos++;
                showstr = str.Substring(0 , pos);
                t.text = (showstr);
            }
            
        }

        t.enabled = false;
        t.text = str;
        yield return null;
        t.enabled = true;
    }

    public static  IEnumerator setTextAlhpa( Text img , float desa , float stepPerFrame)
    {
        float a = img.color.a;
        // Adds stepPerFrame each frame and snaps once within two steps. From 0 toward 1 at 0.1, it
        // stops at 0.8 and snaps to 1. The step's sign must point toward desa, and the colour is
        // forced to white.
        while (Mathf.Abs(img.color.a - desa) > Mathf.Abs(stepPerFrame*2) )
        {
            yield return new WaitForEndOfFrame();
            img.color = new Color(1,1,1 , img.color.a + stepPerFrame);
        }
        img.color = new Color(1,1,1 , desa);
    }     
    
}
