/*
 * Runs a 30-second minigame where targets pop up from holes and the player taps them. show loads a
 * config by ID and init prepares the screen and every gameHitBtn child. startBtn hands each button
 * its timing and sprite from the config and starts the countdown. Buttons report taps back through
 * addHit, which updates the count, the grade bar and the combo animations. When time runs out, the
 * result panel shows the count, and closing it, like the back button, calls hide, which sends the
 * count and maxHitTimes to the caller.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;

public class gameHit : MonoBehaviour, IPresetInspectorBtn
{

    #region 管理打地鼠游戏界面的
    /// <summary>
    /// Collected once from the children in init2 and reused in later rounds.
    /// </summary>
    gameHitBtn[] btns;
    //游戏背景的图片
    public Image bgIMG;
    //击中次数
    public Text hitTimes;
    //当前倒计时的条
    public Image timePersentIMG;
    //对话框
    public Text saytxt;
    //开始界面
    public GameObject startPage;
    //显示结果
    public GameTimesResult resultView;

    //最大击中次数
    public const int maxHitTimes = 100;
    //击中光效
    public GameObject clickEff;
    //击空光效
    public GameObject errorEff;
    //击中炸弹光效
    public GameObject zhadanEff;
    //炸弹图片
    public Sprite zhadansp;

    //连击动画
    public Animator hitac1;
    public Animator hitac2;
    public Animator hitac3;

    //击中的评分图片
    public Image scoreTypeIMG;
    public Sprite[] scoreTypeSprites;
    public RectTransform scoreBar;

    //是否处于暂停
    public bool pauseState;

    //private
    int hittimes;
    /// <summary>
    /// Set by init2. startBtn reads it to configure the buttons.
    /// </summary>
    gameShootConfig gc;//当前游戏的配置
    /// <summary>
    /// Receives the hit count and maxHitTimes when the game closes.
    /// </summary>
    System.Action<int, int> result;
    static gameHit self;
    bool hasScreenScale;

    void Start()
    {
        if (!hasScreenScale)
        {
            hasScreenScale = true;
            UICanvas.setScreenScale(GetComponent<Canvas>());
        }
    }
    //显示打地鼠小游戏
    public static void show(int configID, System.Action<int, int> result)
    {
        // Reuses the scene's instance held in Main.self.gamehit.
        self = Main.self.gamehit;
        self.init(configID,result);
    }

    //隐藏打游戏小游戏
    public void hide()
    {
        BackGroundDown.pause = false;
        gameObject.SetActive(false);

        // Deactivating the object above also stops the timer coroutine, so closing early through
        // backBtn ends the round.
        if (self.result != null)
        {
            self.result(self.hittimes, maxHitTimes);
        }
    }

    //增加击中的次数
    public void addHit(bool isAdd)
    {
        if (isAdd)
        {
            hittimes++;
        }
        else
        {
            // A miss costs 10 hits but never goes below zero. For example, 25 drops to 15, and 7
            // drops to 0.
            if (hittimes < 10)
            {
                hittimes = 0;
            }
            else
            {
                hittimes -= 10;
            }
        }
        hitTimes.text = hittimes.ToString();
        showScoreType();
        StartCoroutine(hitAnim());

    }

    IEnumerator hitAnim()
    {
        // hitac1 and hitac3 start together, and hitac2 follows 0.1 s later.
        hitac1.Play("combo");
        hitac3.Play("combo");
        yield return new WaitForSeconds(0.1f);
        hitac2.Play("combo");
    }

    void showScoreType()
    {
        // The score is measured against maxHitTimes, which is 100.
        float score = TollgateMGR.DadishuScore(hittimes, maxHitTimes);
        // Each grade picks a sprite, from index 0 for locked up to 4 for the highest, and a bar
        // width that grows with it, from 0 to 324.1.
        switch (TollgateMGR.calculateTollgateUnLockType(score))
        {
            case UnLockType.beautiful:
                scoreTypeIMG.sprite = scoreTypeSprites[4];
                scoreBar.sizeDelta = new Vector2(324.1f, 28);
                scoreTypeIMG.SetNativeSize();
                break;
            case UnLockType.verygood:
                scoreTypeIMG.sprite = scoreTypeSprites[3];
                scoreBar.sizeDelta = new Vector2(244.9f, 28);
                scoreTypeIMG.SetNativeSize();
                break;
            case UnLockType.good:
                scoreTypeIMG.sprite = scoreTypeSprites[2];
                scoreBar.sizeDelta = new Vector2(163.89f, 28);
                scoreTypeIMG.SetNativeSize();
                break;
            case UnLockType.normal:
                scoreTypeIMG.sprite = scoreTypeSprites[1];
                scoreBar.sizeDelta = new Vector2(82, 28);
                scoreTypeIMG.SetNativeSize();
                break;
            case UnLockType.locked:
                scoreTypeIMG.sprite = scoreTypeSprites[0];
                scoreBar.sizeDelta = new Vector2(0, 28);
                scoreTypeIMG.SetNativeSize();
                break;
        }
    }

    //初始化gameHit这个类
    void init(int configID, System.Action<int, int> result)
    {
        BackGroundDown.pause = true;
        // This local gc only passes the loaded config on; init2 stores it in the field.
        gameShootConfig gc = gameShootConfigLoader.GetConfig(configID, true); 
        Main.self.bar.hide();
        gameObject.SetActive(true);
        startPage.SetActive(true);
        ResExtern.setIMG(bgIMG, "bggamehit");
        resultView.hide();
        pauseState = false;
        this.result = result;
        // Resets the count and grade and puts every button into its stopped state. The buttons
        // stay still until startBtn.
        init2(gc);
    }

    void init2(gameShootConfig gc)
    {
        this.gc = gc;
        hittimes = 0;
        hitTimes.text = "0";
        showScoreType();

        //init btns;
        if (btns == null)
        {
            btns = GetComponentsInChildren<gameHitBtn>();
        }
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i].init();
        }
        saytxt.text = gc.describe;


    }

    public void startBtn()
    {

        for (int i = 0; i < btns.Length; i++)
        {
            // The config's stop value becomes each button's stay time, gap becomes its wait while
            // hidden, and runres names the sprite under "icon/".
            btns[i].setParam(gc.stop, gc.gap, gc.runres);
        }

        StartCoroutine(timer());
    }

    IEnumerator timer()
    {
        // The bar shrinks in 0.3 s steps, 100 steps over 30 s. After 10 steps the timer is 27 and
        // the fill is 0.9. While paused it waits frame by frame.
        float maxtime = 30;
        float timer = maxtime;
        float step = 0.3f;
        while (timer > 0)
        {
            if (pauseState)
            {
                yield return new WaitForEndOfFrame();
            }
            else
            {
                yield return new WaitForSeconds(step);
                timer -= step;
                float timePersent = timer / maxtime;
                timePersentIMG.fillAmount = timePersent;
            }

        }
        end();
    }

    void end()
    {
        // Closing the result panel calls hide, which reports the count to the caller.
        resultView.show("成功击中", hittimes, () =>
            {
                hide();
            });
    }
    //返回按钮
    public void backBtn()
    {
        // Closes at once without the result panel, but the caller still receives the current
        // count.
        hide();
    }

    public void pauseBtn()
    {
        pauseState = !pauseState;
    }
    #endregion


    #region 地鼠设置


    void IPresetInspectorBtn.preset()
    {
        // Called through IPresetInspectorBtn to fit both hexagon groups with copies of maskTemp.
        Transform l = transform.Find("dadishu2d/liujiao-top");
        addTemp(l);
        
        Transform r = transform.Find("dadishu2d/liujiao-down");
        addTemp(r);
    }

    //把下滑部分调成和上面六角形相同样式
    void addTemp(Transform t)
    {
        GameObject temp = transform.Find("maskTemp").gameObject;
        // First calls destoryChildImmedity on every first-level child of t. After that, every
        // Image under t, including t's own, gets a fresh copy.
        t.getFirstLevelChild((c) =>
        {
            c.destoryChildImmedity();
        });
        Image[] imgs = t.GetComponentsInChildren<Image>();
        foreach (var img in imgs)
        {
            // Each copy of maskTemp is parented to its image, centred on it and activated.
            GameObject go = Instantiate(temp);
            go.transform.SetParent(img.rectTransform, false);
            RectTransform r = go.GetComponent<RectTransform>();
            r.anchoredPosition = Vector2.zero;
            go.gameObject.SetActive(true);
        }
    }



    #endregion
}
