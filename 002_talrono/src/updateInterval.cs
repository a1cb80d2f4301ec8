/*
 * Fires at a fixed period from per-frame calls: update adds the frame time and returns true once
 * the total passes interval.
 */
using UnityEngine;

public class updateInterval
{
    private float interval;
    private float timer;
    
    private updateInterval()
    {
        
    }

    public updateInterval(float interval)
    {
        this.interval = interval;
        this.timer = 0;
    }
    

    public bool update()
    {
        timer += Time.deltaTime;
        if (timer > interval)
        {
            // Keeps the leftover time, e.g. interval 0.5 and timer 0.6 leave 0.1. It gives at most
            // one true per call.
            timer -= interval;

            return true;
        }
        
        return false;
    }
}
