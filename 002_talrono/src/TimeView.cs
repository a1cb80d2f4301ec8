/*
 * Counts down from a number of seconds and writes the remainder as minutes:seconds into a Text
 * component. reset() arms the timer. Update then recomputes the remainder whenever the interval
 * helper reports a tick. On reaching zero it shows "0:0", fires both the endac delegate and the
 * end UnityEvent, and disables itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

[RequireComponent(typeof(Text))]
public class TimeView : MonoBehaviour {
    public updateInterval interval = new updateInterval(1.0f);
    public Text txt;
    public Action endac;
    public float startTime;
    public int timeLong;
    public int remainS;
    public UnityEvent end;

    /// <summary>
    /// Re-enables the component and records the start time floored to whole seconds. A zero or
    /// negative count ends the timer at once without waiting for a tick.
    /// </summary>
    public void reset(int remainSecond) {
        enabled = true;
        timeLong = remainSecond;
        startTime = Mathf.FloorToInt(Time.time);
        if (timeLong <= 0) {
            txt.text = "0:0";
            if (endac != null) {
                endac();
            }
            if (end != null) {
                end.Invoke();
            }
            enabled = false;
        }
    }

    void Update() {
        if (interval.update()) {
            // Whole seconds elapsed since reset. With timeLong 90 and 25 s elapsed, remainSecond
            // is 65.
            int remainTime = Mathf.FloorToInt(Time.time - startTime);
            int remainSecond = timeLong - remainTime;
            remainS = remainSecond;
            // 65 gives m = 1 and s = 5, shown as "1:5". Seconds are not zero-padded.
            int s = remainSecond%60;
            int m = remainSecond/60;
            if (remainSecond > 0) {
                txt.text = m + ":" + s;
            } else {
                txt.text = "0:0";
                if (endac != null) {
                    endac();
                }
                if (end != null) {
                    end.Invoke();
                }
                enabled = false;
            }

        }
    }
}
