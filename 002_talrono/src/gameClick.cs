/*
 * Runs a timed tapping minigame on its own canvas and reports the tap count to a caller. show
 * hands a GameClickInfo and a result callback to init, which resets the UI, loads the picture to
 * tap and waits for a first click before starting the countdown. Taps only count in the click
 * stage, and each tap updates the counter, the grade icon and the hit effects. When the countdown
 * runs out or the back button is pressed, showResult opens the result panel once, and closing that
 * panel calls hide, which releases the picture and passes the count and the configured maximum to
 * the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
/// <summary>
/// imgtype picks the picture source in init and hide ("1", "2" or "3"), imgres names or numbers the
/// picture within it, preSay is shown before the start, and resultSay is shown on the result panel.
/// </summary>
public class GameClickInfo
{
    public string imgtype;
    public string imgres;
    public string preSay;
    public string resultSay;


}

public class gameClick : MonoBehaviour {

    const string resPath = "UI/GameClick";
    public GameObject timeStateShow;
    public Text numbertxt;
    public Text timetxt;
    public TransformScale1 timesScale;
    public Image roleimg;
    public RectTransform roleimgrect;
    public Animator rc;
    public Animator screenAnim;
    public Text describeTxt;
    public Text bloodtxt;
    public RectTransform[] hitEffect;
    public GameTimesResult resultView;

    public ScoreTypeIMG scoretype;
    public GameObject hitbloodCri;
    public GameObject hitblood;

    public GameClickInfo config;
    GameStage gameStage;
    public int clickNumber;
    public int timeSecond;
    bool pauseState;

    /// <summary>
    /// Ensures UICanvas.setScreenScale runs only once per instance, even if Start runs again.
    /// </summary>
    bool hasScreenScale;
    public UnityAction<int, int> result;
    /// <summary>
    /// Set by show to the instance held in Main.self.gameclick.
    /// </summary>
    static gameClick self;
    void Start()
    {
        if (!hasScreenScale)
        {
            hasScreenScale = true;
            UICanvas.setScreenScale(GetComponent<Canvas>());
        }
    }

    /// <summary>
    /// Only the click stage reacts, and a pause ignores every tap. On WebGL each tap adds 121
    /// rather than 1.
    /// </summary>
    public void OnClickRoleEvent()
    {
        if (pauseState) return;
        switch (gameStage)
        {
            case GameStage.enter:

                break;
            case GameStage.click:
                clickNumber++;
                if (Application.platform == RuntimePlatform.WebGLPlayer)
                {
                    clickNumber += 120;
                }
                numbertxt.text = clickNumber.ToString();
                timesScale.play(1.3f);
                Vector2 anchorpos;
                // Converts the mouse position into the picture's local space through
                // Main.self.cam, so the hit effect appears where the player tapped.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(roleimg.rectTransform,Input.mousePosition, Main.self.cam,out anchorpos);
                showHitEffect(anchorpos);
                showScoreType(clickNumber);
                rc.Play("doudong");
                screenAnim.Play("doudong");
                Music.PlayAudioOnce("ms/hit");
                break;
            case GameStage.result:

                break;
        }

    }

    void showScoreType(int clickNumber)
    {
        // The grade comes from the count measured against DataManager.gameconfig.maxClickNumber,
        // through TollgateMGR.
        float score = TollgateMGR.clickScore(clickNumber, DataManager.gameconfig.maxClickNumber);
        scoretype.set(TollgateMGR.calculateTollgateUnLockType(score));
    }

    void showHitEffect(Vector2 anchorpos)
    {
        // Uses hitEffect as a fixed pool: it takes the first inactive entry, and if all entries
        // are active the tap shows no effect. For example, with three entries, a fourth tap within
        // one second shows nothing.
        for (int i = 0; i < hitEffect.Length; i++)
        {
            if (hitEffect[i].gameObject.activeSelf == false)
            {
                RectTransform rect = hitEffect[i];
                rect.anchoredPosition = anchorpos;
                rect.gameObject.SetActive(true);
                // Each effect goes back into the pool one second after it is shown.
                FuncTask.doOnceAfter(1, () =>
                    {
                        rect.gameObject.SetActive(false);
                    });
                break;
            }
        }
    }

    void showBlood(int num,Vector2 pos,bool cri)
    {
        GameObject hiteff;
        if (cri)
        {
             hiteff = Instantiate(hitbloodCri);
        }
        else
        {
             hiteff = Instantiate(hitblood);
        }
            hiteff.SetActive(true);
            hiteff.transform.SetParent(roleimg.transform, false);
        if (cri)
        {
            hiteff.GetComponent<Text>().text = "暴击！！-"+num.ToString();
        }
        else
        {
            hiteff.GetComponent<Text>().text = "-"+num.ToString();
        }

        RectTransform rect = hiteff.GetComponent<RectTransform>();
        rect.anchoredPosition = pos;
        StartCoroutine(fly(rect));
    }

    IEnumerator fly(RectTransform rect)
    {
        // The target x is an integer from -150 to 149. The target y is 20 to 130 units above the
        // height of the role image.
        Vector2 despos = new Vector2(Random.Range(-150, 150), Random.Range(roleimgrect.sizeDelta.y+20, roleimgrect.sizeDelta.y + 130));

        // Each frame moves 15% of the remaining distance. A gap of 100 units falls below 0.2 after
        // about 38 frames, and the label is destroyed then.
        while (Mathf.Abs(rect.anchoredPosition.y-despos.y) >0.2f)
        {
            rect.anchoredPosition = Vector2.Lerp(rect.anchoredPosition, despos, 0.15f);
            yield return new WaitForEndOfFrame();
        }
       Destroy( rect.gameObject);
    }

    /// <summary>
    /// Reuses the scene's instance. The coroutine runs on FuncTask.self because this GameObject may
    /// still be inactive, and Unity does not start coroutines on inactive objects. init activates
    /// it.
    /// </summary>
    public static void show(GameClickInfo config,UnityAction<int,int> result)
    {
        self = Main.self.gameclick;
        FuncTask.self.StartCoroutine(self.init(config,result));
    }

    static IEnumerator loadProc(GameClickInfo config, UnityAction<int, int> result)
    {
        var res = ResLoader.LoadOrPeek<GameObject>(resPath);
        yield return res;
        self = res.instantiateResult().GetComponent<gameClick>();
        self.GetComponent<Canvas>().worldCamera = Main.self.cam;
        yield return self.init(config,result);
    }
    /// <summary>
    /// This order matters: the stage is set to enter before the screen opens, so taps made while
    /// the picture loads are ignored. The pre-start text stays up until the player clicks, and only
    /// that click starts the countdown and opens the click stage.
    /// </summary>
    public IEnumerator init(GameClickInfo config,UnityAction<int,int> result)
    {
        BackGroundDown.pause = true;
        this.config = config;
        gameStage = GameStage.enter;
        pauseState = false;
        this.result = result;

        describeTxt.transform.parent.gameObject.SetActive(true);
        this.gameObject.SetActive(true);//gamecanvas
        roleimg.enabled = true;
        numbertxt.transform.parent.gameObject.SetActive(true);
        timetxt.transform.parent.gameObject.SetActive(true);
        describeTxt.enabled = true;
        resultView.hide();
        scoretype.set(UnLockType.locked);
        // 20 seconds by default, but only 2 seconds on WebGL.
        timeSecond = 20;
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            timeSecond = 2;
        }
        clickNumber = 0;
        numbertxt.text = "0";
        describeTxt.text = config.preSay;
        // Each picture type uses its own path prefix, scale and position once it has loaded. For
        // type "1", imgres is turned into an int and looked up in roleConfigLoader to get the
        // ename folder. Any other type only logs an error and leaves the picture as it was.
        switch(config.imgtype)
        {
            case "1":
                ResExtern.setIMG(roleimg, "cards1/" + roleConfigLoader.GetConfig(System.Convert.ToInt32(config.imgres), true).ename + "/0", () =>
                {
                    roleimg.SetNativeSize();
                    roleimg.rectTransform.sizeDelta *= 1.3f;
                    roleimg.rectTransform.anchoredPosition = new Vector2(0, 0);
                });
                break;
            case "2":
                ResExtern.setIMG(roleimg, "cg/" + config.imgres, () => {
                    roleimg.SetNativeSize();
                    roleimg.rectTransform.sizeDelta *= 1.5f;
                    roleimg.rectTransform.anchoredPosition = new Vector2(0, 250);
                });
                break;
            case "3":
                ResExtern.setIMG(roleimg, "icon/" + config.imgres, () =>
                {
                    roleimg.SetNativeSize();
                    roleimg.rectTransform.sizeDelta *= 2f;
                    roleimg.rectTransform.anchoredPosition = new Vector2(0, 250);
                });
                break;
            default:
                Debug.LogError("click init error config:" + config.imgtype);
                break;
        }

        // With the default of 20 seconds this shows "00:20" before the countdown starts.
        timetxt.text = "00:" + timeSecond.ToString();
        yield return new WaitForSeconds(0.4f);
        timeStateShow.SetActive(true);
        yield return new WaitMouseDown();
        StartCoroutine(timeProc());
        timeStateShow.SetActive(false);
        gameStage = GameStage.click;
        describeTxt.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Turning off the GameObject also stops timeProc if it is still running. The image is released
    /// by the same path init built, except for type "3", which is not released.
    /// </summary>
    public void hide()
    {
        BackGroundDown.pause = false;
        gameObject.SetActive(false);
        switch (config.imgtype)
        {
            case "1":
                ResLoader.destory("cards1/" + roleConfigLoader.GetConfig(System.Convert.ToInt32(config.imgres), true).ename + "/0");
                break;
            case "2":
                ResLoader.destory("cg/" + config.imgres);
                break;
            case "3":
                break;
            default:
                Debug.LogError("game click error config:" + config.imgtype);
                break;

        }
        if (result != null)
        {
            // Sends the caller the tap count and the maximum used for grading.
            result(clickNumber, DataManager.gameconfig.maxClickNumber);
        }
    }

    /// <summary>
    /// While paused, the loop waits a frame at a time without counting down. Starting from 20, the
    /// label shows 20 down to 1, one second apart, and the loop ends after 20 unpaused seconds.
    /// </summary>
    IEnumerator timeProc()
    {
        while (timeSecond > 0)
        {
            if (pauseState)
            {
                yield return new WaitForEndOfFrame();
            }
            else
            {
                timetxt.text = "00:" + timeSecond.ToString();
                yield return new WaitForSeconds(1);
                timeSecond--;
            }
        }

        // Skipped if backbtn already opened the result panel, so the panel never opens twice.
        if (gameStage != GameStage.result)
        {
            showResult();
        }
    }

    void showResult()
    {
        numbertxt.transform.parent.gameObject.SetActive(false);
        timetxt.transform.parent.gameObject.SetActive(false);
        describeTxt.enabled = false;

        // Moving to the result stage stops further taps from counting and prevents a second
        // showResult.
        gameStage = GameStage.result;
        resultView.show(config.resultSay,clickNumber, () =>
        {
            hide();
        });
    }

    /// <summary>
    /// Resumes the background at once and ends the round early. The countdown keeps running, but
    /// once it ends it finds the result stage and does nothing.
    /// </summary>
    public void backbtn()
    {
        BackGroundDown.pause = false;
        if (gameStage != GameStage.result)
        {
            showResult();
        }
    }

    /// <summary>
    /// Toggles pause. While paused, timeProc holds and OnClickRoleEvent ignores taps.
    /// </summary>
    public void pauseBtn()
    {
        pauseState = !pauseState;
    }

}
