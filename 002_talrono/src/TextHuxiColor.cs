/*
 * Makes a UI Text's alpha pulse between minA and maxA at speed alpha units per second, reversing
 * direction at each bound. It starts by fading down.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Text))]
public class TextHuxiColor : MonoBehaviour
{

    private Text img;
    public float speed = 3;
    public float minA;
    public float maxA = 1;
    private bool isAdding;

    void Start()
    {
        img = GetComponent<Text>();
    }
    void Update()
    {
        if (isAdding)
        {
            if (img.color.a >= maxA)
            {
                isAdding = false;
            }
            else
            {
                Color c = img.color;
                // A step can overshoot a bound by one frame's change before the direction flips.
                // At speed 3 and 60 frames a second, each step is 0.05.
                c.a += speed * Time.deltaTime;
                img.color = c;
            }
        }
        else
        {
            if (img.color.a <= minA)
            {
                isAdding = true;
            }
            else
            {
                Color c = img.color;
                c.a -= speed * Time.deltaTime;
                img.color = c;
            }
        }
    }
}
