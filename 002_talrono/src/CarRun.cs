/*
 * Runs the road for a car race: initParam sets the speeds and distance goal, then LateUpdate
 * scrolls the road segments, accumulates walkLen, raises speed on a timer and updates speed
 * effects and the HUD. Speed changes requested by Car go through coroutines that share the
 * isChangeSpeed flag, so a boost and a slowdown run one after the other instead of overlapping.
 * Nothing moves until startGame is true, and scrolling also halts once the player's blood reaches
 * 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarRun : MonoBehaviour
{
    public float normalSpeed = 40;
    public CarUI carui;
    public List<Transform> lands;
    public Car mycar;
    public GameObject xiaojiasu;
    public GameObject dajiasu;
    public GameObject quanpingXian;
    public float speed;
    public float speedAdd;
    private updateInterval speedAddInterval = new updateInterval(1);
    public bool isChangeSpeed;
    public static float maxSpeed = 300;
    public float walkLen;
    public int maxWalkLen;
    public Action<int, int> onEnd;
    public bool startGame;
    public void initParam(int speed, int speedAdd, string name, int blood, int ms)
    {
        BackGroundDown.pause = true;
        
        walkLen = 0;
        this.speed = speed;
        normalSpeed = speed;
        this.speedAdd = speedAdd;
        maxWalkLen = ms;

        // When DataManager.yindaoStep is 13, the run waits for the overlay callback in startProc
        // to set startGame.
        if (DataManager.yindaoStep == 13)
        {
            Debug.Log("yindao step 13");
            startGame = false;
            StartCoroutine(startProc());
        }
        else
        {
            startGame = true;
        }
        carui.init(name, blood);
        mycar.init(blood);
        Music.PlayAudioLoop(string.Empty);
    }

    IEnumerator startProc()
    {
        Debug.Log("startProc");
        addYDCT();
        // The callback starts the race and returns the overlay to its home parent. The text stays
        // hidden for the first 3 seconds, and then setAnyPointDown is called.
        YDFuncs.showYDIMGCarRun(()=> {
            startGame = true;
            removeYDCT();
            Main.self.ydct.close();
        });
        Main.self.ydct.txt.enabled = false;
        yield return new WaitForSeconds(3.0f);
        Main.self.ydct.txt.enabled = true;
        Main.self.ydct.setAnyPointDown();
        
    }

    void addYDCT()
    {
        Main.self.ydct.transform.parent.SetParent(carui.transform, false);
        Main.self.ydct.transform.parent.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        Main.self.ydct.transform.parent.GetComponent<RectTransform>().localScale = Vector3.one;
    }

    void removeYDCT()
    {
        Main.self.ydct.transform.parent.SetParent(Main.self.yd.transform, false);
        Main.self.ydct.transform.parent.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        Main.self.ydct.transform.parent.GetComponent<RectTransform>().localScale = Vector3.one;
    }

    void LateUpdate()
    {
        if(! startGame)
        {
            return;
        }
        if (mycar.curblood == 0)
        {
            return;
        }
        for (var i = 0; i < lands.Count; i++)
        {
            lands[i].transform.position += new Vector3(0, 0, -speed) * Time.deltaTime;
        }

        // Once the nearest segment is 300 behind, it jumps 900 forward and moves to the end of the
        // list, which keeps lands ordered nearest first.
        if (lands[0].transform.position.z <= -300)
        {
            var l = lands[0];
            lands.RemoveAt(0);
            lands.Add(l);
            l.transform.position += new Vector3(0, 0, 900);
        }
        
        walkLen += speed * Time.deltaTime;

        

        if (speedAddInterval.update())
        {
            speed += speedAdd;
        }

        setSpeedEffect();

        carui.setSpeed(speed / maxSpeed);
        carui.setWalkLen((int) walkLen);

    }

    void setSpeedEffect()
    {
        // Clamping happens here, so speed can exceed maxSpeed for a frame after a boost. At the
        // cap, the effect objects keep whatever state they already had.
        if (speed >= maxSpeed)
        {
            speed = maxSpeed;
        }
        else if (speed > 200)
        {
            if (!xiaojiasu.activeSelf)
            {
                xiaojiasu.SetActive(true);
            }
            if (!quanpingXian.activeSelf)
            {
                quanpingXian.SetActive(true);
            }
        }
        else if (speed > 130)
        {
            if (xiaojiasu.activeSelf)
            {
                xiaojiasu.SetActive(false);
            }
            if (!quanpingXian.activeSelf)
            {
                quanpingXian.SetActive(true);
            }
        }
        else
        {
            if (xiaojiasu.activeSelf)
            {
                xiaojiasu.SetActive(false);
            }
            if (quanpingXian.activeSelf)
            {
                quanpingXian.SetActive(false);
            }
        }
    }

    public void reduceSpeed()
    {
        StartCoroutine(reduceSpeed1());
    }

    public void addSpeed()
    {
        StartCoroutine(addSpeed1());
    }

    IEnumerator addSpeed1()
    {
        while (isChangeSpeed)
        {
            yield return null;
        }
        isChangeSpeed = true;
        var i = 0;
        // Applies up to 14 frames of +5% each, about x1.98 overall (100 becomes about 198), and
        // stops early once past maxSpeed. The flag is then held for 5 more seconds, so queued
        // changes wait.
        while (i < 14)
        {
            speed += 0.05f * speed;
            if (speed > maxSpeed)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
            i++;
        }

        yield return new WaitForSeconds(5);
        isChangeSpeed = false;
    }

    IEnumerator reduceSpeed1()
    {
        while (isChangeSpeed)
        {
            yield return null;
        }
        isChangeSpeed = true;
        var i = 0;
        // Ten frames of -5% leave about 0.6 of the speed, so 100 becomes about 60.
        while (i < 10)
        {
            speed -= 0.05f * speed;
            yield return new WaitForEndOfFrame();
            i++;
        }
        isChangeSpeed = false;
    }
}
