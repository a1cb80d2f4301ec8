/*
 * Runs a vertically scrolling mini-game in which the player moves a character between three lanes
 * to avoid blocks. show() resets the hits and the timer, and on its first call only it starts
 * createLand, which builds the looping ground cells and the two block grids of BlockManager. Each
 * frame, LateUpdate scrolls the ground and both grids by speed, wraps them once they pass a lower
 * limit, regenerates the gaps of a wrapped grid and turns taps into lane changes. Collisions
 * reported by gameRunRole are counted through addHit; reaching maxHitCount or pressing back hides
 * the game and reports the elapsed seconds and maxTime to the result callback.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;

public class gameRun : MonoBehaviour {
    public GameObject landtemplate;
    public RectTransform landParent;
    public RectTransform[] landCells = new RectTransform[10];
    public LandDecorate[] landDecorates = new LandDecorate[10];
    public float speed = 50f;
    public float speedAdd = 5f;

    public BlockManager block;
    public RectTransform thisrect;
    public RectTransform rolerect;
    public float roledesx;

    public gameRunRole role;

    public int hitcount;

    public float startTime;

    public updateInterval update = new updateInterval(1f);
    public bool isToLefting;
    public bool isToRighting;

    /// <summary>
    /// Y position a block grid jumps back to when it wraps.
    /// </summary>
    public int rollTopPos = 1439;

    public int maxHitCount = 20;

    public int maxTime = 60;

    /// <summary>
    /// Receives the whole seconds played and maxTime; it may be null.
    /// </summary>
    private UnityAction<int, int> result;
    void Start()
    {
        show(100, 0,null);
    }

    bool created = false;

    public IEnumerator createLand(float speed,float speedAdd)
    {
        this.speed = speed;
        this.speedAdd = speedAdd;
        // Ten ground cells spaced 256 apart are created one per frame, from y = -960 for a = 0 up
        // to y = 1344 for a = 9.
        for (int a=0; a<10;a++)
        {
            var o = Instantiate(landtemplate);
            o.SetActive(true);
            o.transform.SetParent(landParent, false);
            RectTransform rect = o.GetComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(0, -768 - 192 + a * 256);

            landCells[a] = rect;
            yield return null;
        }

        block.create();

        // Grid 0 gets gaps with lv 1 and grid 1 starts fully hidden with lv 0; the character
        // appears only after both grids are laid out.
        yield return block.updateCollider(block.decorateParent0,1);
        yield return block.updateCollider(block.decorateParent1,0);

        rolerect.gameObject.SetActive(true);
    }

    void LateUpdate()
    {


        // Whenever the interval timer fires, speed changes by speedAdd; with the -350 and -5 that
        // show() passes, speed grows more negative each time.
        if (update.update())
        {
            speed += speedAdd;

            if(speed==400)
            {
                speed += (int)(speedAdd * 0.3f);
            }
        }


        // Subtracting (0, -speed * dt) adds speed * dt to y, so a negative speed moves the ground
        // and the blocks downward.
        landParent.anchoredPosition -= new Vector2(0, -speed * Time.deltaTime);
        block.decorateParent0.anchoredPosition -= new Vector2(0, -speed * Time.deltaTime);
        block.decorateParent1.anchoredPosition -= new Vector2(0, -speed * Time.deltaTime);

        // Shifting up by 768, which is three cells of 256, keeps the ground pattern continuous.
        if (landParent.anchoredPosition.y < -400)
        {
            landParent.anchoredPosition = landParent.anchoredPosition + new Vector2(0, 768);
        }



        // A grid that has scrolled below -2980 jumps back to rollTopPos and gets new gaps and new
        // decoration visibility.
        if (block.decorateParent0.anchoredPosition.y < -2980)
        {
            block.decorateParent0.anchoredPosition = new Vector2(-256, rollTopPos);
            StartCoroutine(onUpdateBlock(block.decorateParent0));
            block.moveDepPos0();
        }

        if (block.decorateParent1.anchoredPosition.y < -2980)
        {
            block.decorateParent1.anchoredPosition = new Vector2(-256, rollTopPos);
            StartCoroutine(onUpdateBlock(block.decorateParent1));
            block.moveDepPos1();
        }

        Vector2 localpos;
        // Taps are converted into this panel's local space; a tap more than 100 units to the right
        // or left of the character changes lane, and closer taps do nothing.
        if (Input.GetMouseButtonDown(0) && RectTransformUtility.ScreenPointToLocalPointInRectangle(thisrect, Input.mousePosition, Main.self.cam, out localpos)) {

            if ( (localpos.x- rolerect.anchoredPosition.x)>100)
            {
                roleToRight();
            }
            else if ((localpos.x - rolerect.anchoredPosition.x) < -100)
            {
                roleToleft();
            }

        }


        // The direction flags are cleared every frame and set only while the character is more
        // than 10 units from its target; gameRunRole reads them to choose its hit effect.
        isToRighting = false;
        isToLefting = false;
        if (Mathf.Abs(rolerect.anchoredPosition.x - roledesx)>10)
        {
            if (rolerect.anchoredPosition.x > roledesx)
            {
                isToLefting = true;
            }

            if (rolerect.anchoredPosition.x < roledesx)
            {
                isToRighting = true;
            }

            // Each frame covers a quarter of the remaining distance, e.g. moving from 0 toward 201
            // gives 50.25, then 87.9, and movement stops once within 10.
            float realx = Mathf.Lerp(rolerect.anchoredPosition.x, roledesx, 0.25f);

            rolerect.anchoredPosition = new Vector2(realx, rolerect.anchoredPosition.y);
        }

    }
    
    IEnumerator onUpdateBlock(RectTransform rect)
    {
        if (UnityEngine.Random.Range(0, 5) == 1)
        {
            yield return block.updateCollider(rect,2);
        }
        else
        {
            yield return block.updateCollider(rect,2);
        }
    }

    void add(RectTransform rect,string a)
    {
        
    }

    /// <summary>
    /// Lanes sit at x = -201, 0 and 201. Both checks use the current position rather than the
    /// target, so one tap moves one lane: from near -256 to the centre, or from near the centre to
    /// 201.
    /// </summary>
    public void roleToRight()
    {
        Debug.Log("toright");
        if (Mathf.Abs(rolerect.anchoredPosition.x-(-256))<100)
        {
            roledesx = 0;
        }
        if (Mathf.Abs(rolerect.anchoredPosition.x) < 100)
        {
            roledesx = 256- 55;
        }
    }

    public void roleToleft()
    {
        Debug.Log("toleft");
        if (Mathf.Abs(rolerect.anchoredPosition.x - 256) < 100)
        {
            roledesx = 0;
        }
        if (Mathf.Abs(rolerect.anchoredPosition.x) < 100)
        {
            roledesx = -256 + 55;
        }
    }

    /// <summary>
    /// Blocks are hidden on every call, but the ground and grids are built only once, guarded by
    /// created; the character appears 3.5 seconds later.
    /// </summary>
    public void show(int startSpeed,int roleSpeedAdd, UnityAction<int, int> result)
    {
        hitcount = 0;

        startTime = Time.time;

        this.result = result;


        gameObject.SetActive(true);

        block.disableAllCollider();

        if (!created)
        {
            created = true;
            StartCoroutine(createLand(-350,-5));
        }

        FuncTask.doOnceAfter(3.5f, () => role.gameObject.SetActive(true));
    }

    public void hide()
    {
        gameObject.SetActive(false);
        role.gameObject.SetActive(false);
    }

    public void initDecorate(RectTransform rect)
    {
    }

    [ContextMenu("block0")]
    void generblock0()
    {
        block.create();
    }

    public void addHit()
    {
        hitcount += 1;
        // Only the hit that makes hitcount equal to maxHitCount ends the game.
        if (hitcount == maxHitCount)
        {
            onDead();
        }
    }

    public void onDead()
    {
        hide();
        if (result != null)
        {
            // Elapsed time is truncated, so 12.8 seconds is reported as 12.
            result.Invoke((int)(Time.time - startTime), maxTime);
        }
    }

    public void backBtn()
    {
        hide();
        if (result!=null)
        {
            result.Invoke((int)(Time.time - startTime), maxTime);
        }
    }
}
