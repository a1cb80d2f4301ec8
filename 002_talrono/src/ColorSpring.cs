/*
 * Coroutine that fades an Image's alpha toward desA, moving a fraction speed of the remaining gap
 * each frame and snapping to desA once within 0.03.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public static class ColorSpring
{
    public static IEnumerator ChangA(Image img, float desA , float speed)
    {
        // RGB is captured once, so colour changes made elsewhere during the fade are overwritten
        // every frame.
        float r = img.color.r;
        float g = img.color.g;
        float b = img.color.b;
        
        while (Mathf.Abs(img.color.a - desA) > 0.03f)
        {
            img.color = new Color(r ,g ,b , Mathf.Lerp(img.color.a, desA, speed));
            yield return new WaitForEndOfFrame();
        }

        img.color = new Color(r,g,b,desA);
    }
}
