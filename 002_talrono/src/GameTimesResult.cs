/*
 * Shows an end-of-minigame panel with a message and a count, then waits for a click before
 * closing. show fills both texts and activates the panel with the count hidden, and showProc
 * brings the count in and later runs the end callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;

public class GameTimesResult : MonoBehaviour
{
    public Text timesui;
    public Text sayui;
    public GameObject timesObj;

    public void show(string say,int times, UnityAction endac)
    {
        sayui.text = say;
        timesui.text = times.ToString();
        this.gameObject.SetActive(true);
        timesObj.SetActive(false);
        StartCoroutine(showProc(say, times, endac));
    }

    IEnumerator showProc(string say, int times, UnityAction endac)
    {
        // The count pops in 0.6 s after the panel appears, growing from zero to full size over
        // 0.45 s; after that, any click hides the panel first and then calls endac.
        yield return new WaitForSeconds(0.6f);
        timesObj.SetActive(true);
        timesObj.transform.localScale = Vector3.zero;
        

        yield return transformFunc.scaleSize(timesObj.transform, Vector3.one, 0.45f);

        yield return new WaitMouseDown();

        hide();
        if (endac != null)
        {
            endac();
        }
    }


    public  void hide()
    {
        this.gameObject.SetActive(false);
    }
}
