/*
 * Counts down from a start time and a number of seconds, showing the remaining time in txt once a
 * second and invoking the callback when the time runs out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YuehuiTimer : MonoBehaviour {
    public Text txt;
    System.DateTime start;
    TimeSpan remainTime;
    Action dateEnd;

    void Start() {

    }

    public void setTime(System.DateTime start, int remainSeconds, Action dateEnd) {
        this.dateEnd = dateEnd;
        this.start = start;
        remainTime = new TimeSpan(0, 0, remainSeconds);
        StartCoroutine(timer());
    }

    IEnumerator timer() {
        TimeSpan ts;
        do {
            // Remaining time is remainSeconds minus the time elapsed since start on the local
            // clock; e.g. 3700 s with 40 s elapsed leaves 3660 s, shown as 1:1:0 because the
            // fields are not zero-padded.
            TimeSpan hostRemain = DateTime.Now.Subtract(start);
            ts = remainTime.Subtract(hostRemain);
            txt.text = "出行中\n" + ts.Hours + ":" + ts.Minutes + ":" + ts.Seconds;
            yield return new WaitForSeconds(1);
        } while (ts.TotalSeconds > 1);
        dateEnd();
    }
}
