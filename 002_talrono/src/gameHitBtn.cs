/*
 * Drives one pop-up target in gameHit's minigame as a per-frame state machine. init caches
 * references and leaves the target stopped, and setParam starts the cycle: hidden, rising,
 * staying, then hidden again. Taps during the rising or staying states score through
 * gameHit.addHit, while taps at other times only show a miss effect. The whole cycle stops while
 * gameHit is paused.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class gameHitBtn : MonoBehaviour, IPointerDownHandler
{
    /// <summary>
    /// The cycle runs outside, then move, then stay, then stayend, then back to outside. stopGame
    /// holds still until setParam is called.
    /// </summary>
    public enum MoveState
    {
        outside, move, stay, stayend, stopGame
    }
    /// <summary>
    /// How long the target stays up once it arrives. setParam replaces this from the config's stop
    /// value.
    /// </summary>
    float stayTime = 1;
    /// <summary>
    /// setParam replaces this from the config's gap value. It sets the wait before a hidden target
    /// first tries to rise.
    /// </summary>
    float outsideTime = 1;
    gameHit hit;
    RectTransform rect;
    RectTransform rolerect;
    UnityEngine.UI.Image btnimg;
    MoveState ms;
    float stayTimer;
    float outsideTimer;
    /// <summary>
    /// Path under "icon/" built from the config's runres name.
    /// </summary>
    string showSPPath;
    /// <summary>
    /// Filled in when loadSP finishes. Each rise uses it unless the bomb sprite is picked.
    /// </summary>
    Sprite showsp;

    public void init()
    {
        if (hit == null)
        {
            hit = Main.self.gamehit;
        }
        if (rect == null)
        {
            rect = GetComponent<RectTransform>();
        }
        if (rolerect == null)
        {
            // The moving target is the first grandchild, found through the first child at each
            // level.
            rolerect = transform.GetChild(0).GetChild(0).GetComponent<RectTransform>();
        }
        if (btnimg == null)
        {
            btnimg = rolerect.GetComponent<UnityEngine.UI.Image>();
            btnimg.enabled = false;
        }
        // Every round starts stopped, so Update does nothing until setParam.
        ms = MoveState.stopGame;
    }

    void OnDisable()
    {
    }

    public void setParam(float staytime, float outsideTime, string name)
    {
        this.stayTime = staytime;
        this.outsideTime = outsideTime;
        showSPPath = "icon/" + name;
        // The image takes whatever showsp holds at this moment. The sprite named here is stored
        // only when loadSP finishes, and later rises use it.
        btnimg.sprite = showsp;
        btnimg.enabled = true;
        // Hides the target at once and starts the wait before it can rise.
        setStayEnd();
        StartCoroutine(loadSP());
        
    }

    IEnumerator loadSP()
    {
        ResLoader.LoadTask<Sprite> re = ResLoader.LoadOrPeek<Sprite>(showSPPath);
        yield return re;
        showsp = re.peekResult;
    }

    // Update is called once per frame
    void Update()
    {
        if (hit.pauseState)
        {
            return;
        }
        switch (ms)
        {
            case MoveState.outside:
                setOutSide();
                break;
            case MoveState.move:
                setMove();
                break;
            case MoveState.stay:
                setStay();
                break;
            case MoveState.stayend:
                setStayEnd();
                break;
            case MoveState.stopGame:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// After the wait passes -0.1, the target gets a chance to rise about every 0.1 s. Each chance
    /// draws an integer from 1 to 99, and a draw below 10 (9 of 99 values) makes it rise. A second
    /// draw of the same kind decides whether it rises as a bomb.
    /// </summary>
    void setOutSide()
    {
        outsideTimer -= Time.deltaTime;
        if (outsideTimer < -0.1f)
        {
            outsideTimer = 0;
            int ran = Random.Range(1, 100);
            if (ran < 10)
            {
                int zhadanran = Random.Range(1, 100);
                if (zhadanran < 10) btnimg.sprite = hit.zhadansp;
                else btnimg.sprite = showsp;
                ms = MoveState.move;
            }
        }
    }

    void setMove()
    {
        // Moves 12% of the remaining distance each frame. From 200 units away, it passes the
        // 5-unit mark after about 29 frames and starts its stay.
        rolerect.anchoredPosition = Vector2.Lerp(rolerect.anchoredPosition, Vector2.zero, 0.12f);
        if (Vector2.Distance(rolerect.anchoredPosition, Vector2.zero) < 5)
        {
            ms = MoveState.stay;
            stayTimer = stayTime;
        }
    }

    void setStay()
    {
        stayTimer -= Time.deltaTime;
        if (stayTimer < 0)
        {
            ms = MoveState.stayend;
        }
    }

    void setStayEnd()
    {
        // Puts the target at a random point 200 units from the centre, hidden inside the hole.
        rolerect.anchoredPosition = Random.insideUnitCircle.normalized * 200;
        ms = MoveState.outside;
        outsideTimer = outsideTime;
    }

    void setPressIMG(bool isZhaDan)
    {
        // The next Update hides the target, so one rise can be hit only once.
        ms = MoveState.stayend;
        Music.PlayAudioOnce("ms/shoot");
        if (isZhaDan)
        {
            // Hitting a bomb counts as a miss in gameHit, which costs up to 10 hits.
            hit.addHit(false);
            doEff(hit.zhadanEff,0.8f);
        }
        else
        {
            hit.addHit(true);
            doEff(hit.clickEff,2);
        }

    }

    void setPressEmpt()
    {
        doEff(hit.errorEff, 0.7f);
    }


    void doEff(GameObject efftemp,float keept)
    {
        GameObject obj = GameObject.Instantiate(efftemp);
        RectTransform rect = obj.GetComponent<RectTransform>();
        obj.SetActive(true);
        // The effect goes under this button's parent, at the button's own position, and is
        // destroyed after keept seconds.
        rect.SetParent( transform.parent, false);
        rect.anchoredPosition = this.rect.anchoredPosition;
        FuncTask.doOnceAfter(keept,
            () =>
            {
                Destroy(obj);
            });
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        switch (ms)
        {
            // Taps while the target is hidden or just being reset only show the miss effect and do
            // not change the count.
            case MoveState.outside:
                setPressEmpt();
                break;
            case MoveState.move:
                if (btnimg.sprite == hit.zhadansp)
                {
                    setPressIMG(true);
                }
                else
                {
                    setPressIMG(false);
                }
                break;
            case MoveState.stay:
                if (btnimg.sprite == hit.zhadansp)
                {
                    setPressIMG(true);
                }
                else
                {
                    setPressIMG(false);
                }
                break;
            case MoveState.stayend:
                setPressEmpt();
                break;
            // Stopped targets ignore taps.
            case MoveState.stopGame:
                break;
            default:
                break;
        }
    }

    IEnumerator presProc(GameObject obj, float t)
    {
        yield return new WaitForSeconds(t);
        Destroy(obj);
    }


}
