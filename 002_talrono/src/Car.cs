/*
 * Controls the player's car in a three-lane run: a mouse release picks a target lane, LateUpdate
 * eases the car toward it, and the trigger callbacks wired in init turn contact with road objects
 * into score, shield, magnet, speed change or damage. Shield and magnet are countdown timers
 * ticked in Update, and all per-frame work waits for CarRun.startGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Car : MonoBehaviour {
    
    public Camera cam;
    public Animator qicheanim;
    public CarRun cr;
    public ColliderTrigger ct;
    public ColliderTrigger citie;
    public GameObject citieEffect;

    
    public EffectObj daojuEffect;
    public EffectObj jinbiEffect;
    public EffectObj pengzhuang;

    /// <summary>
    /// Target lane centre. The shown code only ever assigns -3.85, 0 or 3.85, which is why the
    /// exact float comparisons in moveControl and carBone work.
    /// </summary>
    public float desx;

    public int score;
    public float fangyuTime = -1;
    public float citieTime = -1;
    public int curblood;
    public int maxblood;
    public void init(int blood)
    {
        ct.onTriggerEnter = onHitOther;
        citie.onTriggerEnter = onCitie;
        curblood = maxblood = blood;
        score = 0;

    }


    void Update () {
        
        if (!cr.startGame)
        {
            return;
        }
        moveControl();

        fangYuStateUpdate();

        if (citieTime >= 0)
        {
            citieTime -= Time.deltaTime;
            if (citieTime < 0)
            {
                citie.gameObject.SetActive(false);
                citieEffect.SetActive(false);
            }

        }
    }

    void LateUpdate()
    {
        if (!cr.startGame)
        {
            return;
        }
        // Each frame closes 30% of the remaining gap until it is within 0.05: going from 0 toward
        // 3.85 the car reaches 1.155, then about 1.96. The z position is reset to 0 and y is held
        // at 0.13.
        if (Mathf.Abs(transform.position.x - desx) > 0.05f)
        {
            var x = Mathf.Lerp(transform.position.x, desx, 0.3f);
            transform.transform.position = new Vector3(x, 0.13f);
        }
    }

    void OnDisable()
    {
    }

    void moveControl()
    {
        // A release left of the car's screen position moves one lane left, and any other release
        // moves one lane right. A release toward the outside from an outer lane does nothing.
        var posv = cam.WorldToScreenPoint(transform.position);
        if (Input.GetMouseButtonUp(0))
        {
            if (Input.mousePosition.x < posv.x)
            {
                if (desx == 3.85f)
                {
                    desx = 0;
                    qicheanim.Play("zwl");
                }
                else if (desx == 0)
                {
                    desx = -3.85f;
                    qicheanim.Play("zwl");
                }
            }
            else
            {
                if (desx == -3.85f)
                {
                    desx = 0;
                    qicheanim.Play("zwr");
                }
                else if (desx == 0)
                {
                    desx = 3.85f;
                    qicheanim.Play("zwr");
                }
            }
        }
    }

    void onCitie(Collider c)
    {
        var other = c.GetComponent<CarOther>();
        if (other.type == cartype.score)
        {
            score++;
        }
    }

    public void onHitOther(Collider c)
    {
        var other = c.GetComponent<CarOther>();
        OnTriggerEnter1(other);
    }

    void OnTriggerEnter1(CarOther co)
    {
        switch (co.type)
        {
            case cartype.car:
                if(! hasFangyu())
                    carBone();
                break;
            case cartype.fangyu:
                onFangyu();
                onJiasu();
                daojuEffect.play();
                break;
            case cartype.score:
                score ++;
                jinbiEffect.play();
                break;
            case cartype.citie:
                daojuEffect.play();

                citie.gameObject.SetActive(true);
                citieEffect.SetActive(true);
                // The magnet lasts 35 seconds, and a new pickup restarts the timer rather than
                // adding to it.
                citieTime = 35f;
                
                break;
            
        }
    }

    public void onEnd()
    {
        cr.speed = 0;
        cr.carui.endwindow.open((int)cr.walkLen);
    }

    void carBone()
    {
        pengzhuang.play();
        // Each hit costs 100 blood, clamped at 0, so a car with 250 blood survives two hits and
        // the run ends on the third.
        curblood -= 100;
        if(curblood < 0)
        {
            curblood = 0;
        }
        cr.carui.frinfo.setBlood(curblood, maxblood);

        if(curblood == 0)
        {
            onEnd();
        }

        // Knocks the car to another lane: from the right or left lane it goes to the middle. From
        // the middle, Random.Range(0, 3) gives 0 to 2, so it goes left one time in three and right
        // otherwise.
        if (desx == 3.85f)
        {
            desx = 0;
            qicheanim.Play("zcr");
        }
        else if (desx == 0)
        {
            if (Random.Range(0, 3) == 2)
            {
                desx = -3.85f;
                qicheanim.Play("zcr");
            }
            else
            {
                desx = 3.85f;
                qicheanim.Play("zcl");
            }
        }
        else
        {
            desx = 0;
            qicheanim.Play("zcl");
        }
        cr.reduceSpeed();
    }

    void fangYuStateUpdate()
    {
        fangyuTime -= Time.deltaTime;
        if (fangyuTime > 0)
        {
            if (!cr.dajiasu.activeSelf)
            {
                cr.dajiasu.SetActive(true);    
            }
        }
        else
        {
            if (cr.dajiasu.activeSelf)
            {
                cr.dajiasu.SetActive(false);
            }
        }
    }

    public void onFangyu()
    {
        // Refreshes the shield to 3.5 seconds only when under 1 second remains, so pickups don't
        // stack: 2 seconds left stays 2, and 0.5 becomes 3.5.
        if (fangyuTime < 1f)
        {
            fangyuTime = 3.5f;
        }
    }

    public bool hasFangyu()
    {
        if (fangyuTime > 0)
        {
            return true;
        }
        return false;
    }

    public void onJiasu()
    {
        cr.addSpeed();
    }
}
