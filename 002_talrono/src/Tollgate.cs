/*
 * Runs one level's story screen. A single window shows configured pages one at a time with a
 * typewriter effect, speaker name, portrait/CG images and emoji, and pauses at tagged pages to run
 * a mini-game, a popup window or a branch choice. show() reuses or loads the instance and calls
 * init(), which resets visuals and starts initProc to load pages and create one score entry per
 * game type. Each next() call, from a tap or from a game callback, advances a three-state machine
 * of page content, window and game. Game results pass through gameEnd and addScore, which animate
 * the score icon and meter and then call next() again. Branch choices read later pages from
 * branchkeys rows by selItemIndex, and one extra next() after the last page starts endProc, which
 * replays the meter fill and passes the result to Main.self.sc.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/*
关卡剧情界面

按下一步显示下一句
*/
public class Tollgate : UIWindow
{
    public Text title;
    public Text content;
    public Image imgbg;
    public GameObject allparent;
    /// <summary>
    /// Pool of image slots reused by ShowIMG and closed on init, hide and before every game; each
    /// slot shows one resource at a left, right or CG position.
    /// </summary>
    public AnimIMG[] animIMGS;
    public Image emol;
    public Image emor;
    public GameObject talkobj;
    public Text talktxt;
    public Animator doudonganim;
    /// <summary>
    /// Icon that flies from the tap point after a game or choice; addScore sets its sprite from
    /// scoreFlyEffSPS by a tier index 0 to 2, so that array needs at least three sprites.
    /// </summary>
    public RectMove scoreFlyEff;
    public Image scoreFlyEffIMG;
    public Sprite[] scoreFlyEffSPS;
    public BoliXinEff bolixinEff;
    public GameObject xinEndEffect;
    public ScoreTypeIMG scoreTypeIMG;
    public GameObject select;
    public Button[] selectBtn;
    public Text[] selectTxt;
    public LingGan linggan;

    public bool gmAutoTollgate;
    /// <summary>
    /// Read by setHead to hide the back button; hide() clears it, so it only applies to the showing
    /// during which it was set.
    /// </summary>
    public bool hideBack;

    /// <summary>
    /// The single live instance; the static show, load and unLoad act through it, and unLoad needs
    /// it to be non-null.
    /// </summary>
    static Tollgate self;
    static string resPath = "UI/Tollgate";
    /// <summary>
    /// Guards Start so the canvas screen scale is applied once per instance.
    /// </summary>
    bool hasScreenScale;
    List<tollgatePageConfig> pageList;

    /// <summary>
    /// 将数据表生成score的数据结构
    /// </summary>
	Dictionary<TollgateType,TollgateTypeScore> scores=new Dictionary<TollgateType, TollgateTypeScore>();

    /// <summary>
    /// 选中的分支
    /// </summary>
    int selItemIndex = -1;

    /// <summary>
    /// 第二关，狗仔队，显示数量是动态的，要选择前面的选，所以用这个值
    /// 表示当前分支，为-1表示不在分支中，比如第二个分支，这个值就表示2，分支启动，此状态下会显示下一页时遇到一个game就会停止
    /// 大于分支数量时表示分支完毕
    /// </summary>
    int branchindex = -1;
    //分支表，tollgatepage关卡表，游戏配表都要和这个表符合
    int[][] branchkeys;
    //显示状态，显示内容，显示游戏
    PageState curPageState;
    //显示到哪一张了
    int curShowPageIndex;

    /// <summary>
    /// 已经显示的资源，在hide退出时要记得释放掉
    /// 这个是唤字机用的
    /// </summary>
    List<string> loadedAnimRes = new List<string>();

    pagetInfo[] pages;
    tollgateConfig config;
    /// <summary>
    /// 0 while pages remain, 1 after the first next() past the last page, 2 once tollgateEnd has
    /// started, so the end runs once and needs one extra tap.
    /// </summary>
    int hasTollgateEndState;
    /// <summary>
    /// True while showContentProc is typing; next() clears it to finish the text at once instead of
    /// advancing.
    /// </summary>
    bool showingStrProc;


    /// <summary>
    /// 记载关卡剧情界面
    /// </summary>
    /// <param name="tc"></param>
    /// <param name="pageList"></param>
    /// <returns></returns>
    public static IEnumerator load(tollgateConfig tc,List<tollgatePageConfig> pageList)
    {

        // Waits for the prefab, then instantiates it and caches the component in self; it does not
        // call init, which show() runs in the doAfter callback.
        var res = ResLoader.LoadOrPeek<GameObject>(resPath);
        yield return res;
        self = res.instantiateResult().GetComponent<Tollgate>();
    }


    /// <summary>
    /// Only unplayed game pages (hasGame) are counted. Dictionary.Add throws on a repeated key, so
    /// each non-branch game type may appear on only one page per level. Branch pages share one
    /// entry through the ContainsKey guard, and branchCount counts them for
    /// TollgateMGR.branchScore, e.g. three branch pages give branchCount 3.
    /// </summary>
    void initScores()
    {
        scores.Clear();
        branchCount = 0;
        foreach (pagetInfo pi in pages)
        {
            if (hasGame(pi))
            {
                switch (pi.config.game)
                {
                    case "click":
                    TollgateTypeScore tts = new TollgateTypeScore(TollgateType.dianping);
                    scores.Add(TollgateType.dianping, tts);
                    break;

                    case "car":
                    TollgateTypeScore ttcar = new TollgateTypeScore(TollgateType.saiche);
                    scores.Add(TollgateType.saiche, ttcar);
                    break;

                    case "shoot":
                    TollgateTypeScore ttss = new TollgateTypeScore(TollgateType.daji);
                    scores.Add(TollgateType.daji, ttss);
                    break;

                    case "taobao":
                    case "taobao_new":
                    TollgateTypeScore tstb = new TollgateTypeScore(TollgateType.daoju);
                    scores.Add(TollgateType.daoju, tstb);
                    break;

                    // Shake pages create no entry, so they never change the meter.
                    case "shake":
                    break;

                    case "pk":
                    case "pk_new":
                    TollgateTypeScore tpk = new TollgateTypeScore(TollgateType.pk);
                    scores.Add(TollgateType.pk, tpk);
                    break;

                    case "branch":
					case "branch2":
                    //判断branch，有几个game
                    branchCount++;
                    if (!scores.ContainsKey(TollgateType.branch))
                    {
                        TollgateTypeScore ttb = new TollgateTypeScore(TollgateType.branch);
                        scores.Add(TollgateType.branch, ttb);
                    }
                    break;

                    // Unknown tags are only logged and get no score entry.
                    default:
                    Debug.LogError("error config:" + pi.config.game + "," + config.key);
                    break;
                }
            }
        }
    }

    public void reshow()
    {
        // Restarts the same level from its first page with a freshly fetched page list.
        List<tollgatePageConfig> pageList = ConfigExtern.getPageConfigs(config.key).pagelist;
        show(config, pageList);
    }

    public static void show(tollgateConfig tc, List<tollgatePageConfig> pageList)
    {
        // Prefers the instance held by Main; only when that is null is the prefab loaded and init
        // run after loading finishes.
        self = Main.self.tollgate;
        //如果没自己或则没选择配置，则什么都不做
        if (self != null)
        {
            self.init(tc, pageList);
        }
        else
        {
            //加载之后，显示，显示只有init操作
            FuncTask.doAfter(load(tc, pageList),()=> {
                self.init(tc, pageList);
            });
           
        }
    }

    void Start()
    {
        if (!hasScreenScale)
        {
            // Writes through self, which is this instance once show() has run.
            self.hasScreenScale = true;
            UICanvas.setScreenScale(self.GetComponent<Canvas>());
        }
    }

    //退出资源释放
    public static void unLoad()
    {
        // hide() releases the background and animation resources before the prefab resource itself
        // is destroyed.
        self.hide();
        self = null;
        //加载的资源，在退出时候释放出去
        ResLoader.destory(resPath);
        
    }

    public void init(tollgateConfig tc, List<tollgatePageConfig> pageList)
    {
        // The header is set before the window becomes active, and the level list behind it is
        // hidden.
        setHead();
        select.SetActive(false);
        if (TollgateMGR.self != null)
        {
            TollgateMGR.self.hide();
        }
        gameObject.SetActive(true);
        // Every image slot's component and its sk component are disabled and closed, so nothing
        // from a previous level remains visible.
        for (int i = 0; i < animIMGS.Length; i++)
        {
            if (animIMGS[i].sk != null && animIMGS[i].sk.enabled)
            {
                animIMGS[i].sk.enabled = false;
            }
            if (animIMGS[i].enabled)
            {
                animIMGS[i].enabled = false;
            }
            animIMGS[i].close();
        }
        hasTollgateEndState = 0;
        content.text = string.Empty;
        loadedAnimRes.Clear();
        // The background starts black and initProc fades it to white once the new sprite is
        // loaded.
        imgbg.color = new Color(0f, 0f, 0f, 1f);
        bolixinEff.init(0);
        bolixinEff.GetComponent<RectTransform>().anchoredPosition = new Vector2(286f, 589f);
        bolixinEff.transform.localScale = Vector3.one;
        xinEndEffect.SetActive(false);
        scoreTypeIMG.set(UnLockType.locked);
        linggan.init(this);
        // Input stays blocked until initProc has shown the first page and calls startUIInput.
        PopWindow.stopUIInput();
        // Started only after SetActive(true), because Unity cannot start a coroutine on an
        // inactive GameObject.
        StartCoroutine(initProc(tc, pageList));

        //预先下载下一关的资源
        tollgateConfig nextConfig = tollgateConfigLoader.GetConfig(tc.key + 1, false);
        if (nextConfig != null)
        {
            UpdateAPK3.bgdown.add("tollgatebg/" + nextConfig.background, false);
            UpdateAPK3.bgdown.add("ms/" + nextConfig.bgm, false);
            TollgatePageInfo nextPages = ConfigExtern.getPageConfigs(tc.key + 1);
            foreach (tollgatePageConfig tpc in nextPages.pagelist)
            {
                if (tpc.img1res != null && tpc.img1res != string.Empty)
                {
                    UpdateAPK3.bgdown.add("cards1/" + tpc.img1res + "/0", false);
                }
                if (tpc.img2res != null && tpc.img2res != string.Empty)
                {
                    UpdateAPK3.bgdown.add("cards1/" + tpc.img2res + "/0", false);
                }
                if (tpc.CG != null && tpc.CG != string.Empty)
                {
                    UpdateAPK3.bgdown.add("cg/" + tpc.CG, false);
                }
            }
        }

        // At tutorial step 2 the guide is shown after a 0.1 s delay.
        if (DataManager.yindaoStep == 2)
        {
            FuncTask.doOnceAfter(0.1f, () =>
            {
                Main.self.ydct.show("t21", null);
            });
        }
    }

    IEnumerator initProc(tollgateConfig tc, List<tollgatePageConfig> pageList)
    {
        // Waits one frame before resetting state and showing the first page.
        yield return null;
        showAll();
        config = tc;
        // pages holds the level's pages after ConfigExtern.ignorPagesDlg has filtered the list;
        // branch text is loaded separately by key.
        pages = ConfigExtern.ignorPagesDlg(pageList);
        curShowPageIndex = -1;
        curPageState = PageState.pageContent;
        selItemIndex = -1;
        branchindex = -1;
        branchkeys = null;
        initScores();
        dadishuTimes = -1;
        clickTimes = -1;
        runLen = -1;
        if (pages == null)
        {
            Debug.LogError("tollgate config error:" + tc.key);
        }
        if (pages.Length < 1)
        {
            Debug.LogError("tollgate config errorlen:" + pages.Length + "," + tc.key);
        }
        title.text = tc.title;
        // Shows page 0 while input is still blocked; the background sprite loads afterwards.
        next();
        PopWindow.startUIInput();
        var re = ResLoader.LoadOrPeek<Sprite>("tollgatebg/" + tc.background);
        yield return re;
        imgbg.sprite = re.peekResult;
        StartCoroutine(IMGAnimFunc.setIMGColor(imgbg, Color.white, 0.1f));
        Music.PlayAudioLoop("ms/" + tc.bgm);
        // The mission label is the level key plus 1, and endProc and backBtn report against the
        // same label.
        TDGAMission.OnBegin("关卡:" + (tc.key + 1).ToString());
    }

    public void setHead()
    {
        // Forced tutorial mode always hides the back button; otherwise hideBack decides between
        // hiding it and wiring it to backBtn.
        Main.self.bar.show((RectTransform)transform, ResValueType.none, ResValueType.none, ResValueType.none);
        Main.self.bar.hideBG();
        if (DataManager.isQiangZhiYindao())
        {
            Main.self.bar.hideBack();
        }
        else
        {
            if (hideBack)
            {
                Main.self.bar.hideBack();
            }
            else
            {
                Main.self.bar.setBack(backBtn);
            }
        }
    }

    #region 界面相关

    public void hide()
    {
        hideBack = false;
        // Only an active window releases resources, so repeated hide calls do not destroy anything
        // twice.
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
            // The background is released by the sprite's name under the same tollgatebg/ prefix it
            // was loaded with.
            ResLoader.destory("tollgatebg/" + imgbg.sprite.name);
            Resources.UnloadUnusedAssets();
            for (int i = 0; i < animIMGS.Length; i++)
            {
                animIMGS[i].close();
            }

            // Releases each resource recorded by ShowIMG callbacks; the list itself is cleared in
            // init.
            for (int i = 0; i < loadedAnimRes.Count; i++)
            {
                ResLoader.destory(loadedAnimRes[i]);
            }
        }
    }
    /// <summary>
    /// 关卡结束
    /// </summary>
    void tollgateEnd()
    {
        //关卡结束，隐藏顶部的信息
        Main.self.sc.gameObject.SetActive(false);
        
        // Runs on FuncTask.self, so the end sequence is not stopped by this object being
        // deactivated or by its StopAllCoroutines.
        FuncTask.self.StartCoroutine(endProc());
    }

    /// <summary>
    /// Waits for a tap, hides the page, waits for the score icon to land, then replays the meter
    /// from 0 to desp in 0.05 steps every 0.1 s. For example desp 0.32 calls setPersent with 0,
    /// 0.05 … 0.30 (7 steps, about 0.7 s) before the final unlock type is set from desp itself. The
    /// loop sound plays only when desp exceeds 0.1.
    /// </summary>
    IEnumerator endProc()
    {
        //显示点屏幕看小说
        yield return new waitMouse();
        hideAll();
        yield return new WaitForSeconds(0.1f);
        //等当前移动完毕，然后移动到结束位置去
        while(scoreFlyEff.isMoving)
        {
            yield return null;
        }
        yield return new WaitForSeconds(0.2f);
        float desp = bolixinEff.desp;
        bolixinEff.init(0);

        bolixinEff.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0f);
        bolixinEff.transform.localScale = new Vector3(2f, 2f,0);
        float curp = 0;
        AudioSource audios=null;
        if(desp-curp>0.1f)
        {
            audios = Music.PlayAudioLoop("ms/jiesuanbolixin");
        }
        while (desp - curp > 0){
            yield return new WaitForSeconds(0.1f);
            bolixinEff.setPersent(curp);
            curp += 0.05f;
            
            scoreTypeIMG.set(TollgateMGR.calculateTollgateUnLockType(curp));
        }
        UnLockType ult = TollgateMGR.calculateTollgateUnLockType(desp);
        scoreTypeIMG.set(ult);
        if(audios!=null)
        {
            audios.Stop();
        }
        xinEndEffect.SetActive(true);
        yield return new WaitForSeconds(0.3f);

        // A locked result is reported as a failure, any other type as completed.
        if(ult==UnLockType.locked)
        {
            TDGAMission.OnFailed("关卡:" + (config.key + 1).ToString(), "");
        }
        else
        {
            TDGAMission.OnCompleted("关卡:" + (config.key + 1).ToString());
        }
        // score is left at -1 unless a click, shoot or car entry exists, and then holds the one
        // the loop visits last. t is the last non-branch key visited, and stays branch when the
        // level had only branch choices.
        int score = -1;
        TollgateType t =TollgateType.branch;
        foreach (KeyValuePair<TollgateType,TollgateTypeScore> pair in scores)
        {
            switch ((TollgateType)pair.Key)
            {
                case TollgateType.dianping:
                score = pair.Value.score;
                break;
                case TollgateType.daji:
                score = pair.Value.score;
                break;
                case TollgateType.saiche:
                score = pair.Value.score;
                break;
            }
            if(pair.Key!=TollgateType.branch)
            {
                t = pair.Key;
            }
        }


        Main.self.sc.show(config.key, ult,score,t);
    }

    void hideAll()
    {
        allparent.SetActive(false);
    }

    void showAll()
    {
        allparent.SetActive(true);
    }

    bool inbranch()
    {
        // True only after a choice has been made, while branch mode is active and rows remain;
        // otherwise branchindex is reset to -1, so branch mode stays off until doGame sets it
        // again.
        if (selItemIndex != -1 && branchindex != -1 && branchindex < branchkeys.Length)
        {
            return true;
        }
        else
        {
            //分支结束，删除数据以免错误
            branchindex = -1;
            return false;
        }
    }

    pagetInfo getBranchPageInfo()
    {
        // Returns the page at the chosen column of the current row and advances to the next row.
        // It returns null when the column is past the row or the page has no content, and showPage
        // then continues with the main page list.
        if (selItemIndex >= branchkeys[branchindex].Length)
        {
            return null;
        }
        tollgatePageConfig tpc = tollgatePageConfigLoader.GetConfig(branchkeys[branchindex][selItemIndex]);
        if (tpc.content != null && tpc.content != string.Empty)
        {
            pagetInfo np = new pagetInfo(tpc);
            branchindex++;
            return np;
        }
        return null;
    }

    int branchCount = 0;

	IEnumerator addScore(TollgateType t, float p,int branchScore=-1)
    {
        // Needs t to have an entry from initScores. p is accumulated, while score is replaced by
        // the latest raw value.
        var ts = scores[t];
        ts.p += p;
        ts.score = branchScore;
        
        int index = 0;
        // Branch tiers come from the raw choice score: 1 gives 0, 10 gives 2, anything else gives
        // 1. Games use p instead, e.g. p 0.45 falls in [0.3, 0.6) and gives tier 1.
        if(t==TollgateType.branch)
        {
            if(branchScore==1)
            {
                index = 0;
            }else if(branchScore==10)
            {
                index = 2;
            }
            else{
                index = 1;
            }
        }
        else
        {
            if (p < 0.3f)
            {
                index = 0;
            }
            else if (p < 0.6f)
            {
                index = 1;
            }
            else
            {
                index = 2;
            }
        }

        if(scoreFlyEff.gameObject.activeSelf)
        {
            scoreFlyEff.gameObject.SetActive(false);
        }
        Vector2 starpos;
        // The fly effect starts at the current mouse/touch point, converted into the background's
        // local space.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(imgbg.rectTransform, Input.mousePosition, Main.self.cam, out starpos);
        scoreFlyEff.startpos= starpos;
        ((RectTransform)scoreFlyEff.transform).anchoredPosition = starpos;
        scoreFlyEffIMG.sprite = scoreFlyEffSPS[index];
        scoreFlyEff.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.17f);
	    yield return scoreFlyEff.play();
        // After the icon lands, the meter and unlock icon are recalculated from all entries, not
        // just this one.
        float p1= TollgateMGR.calculateTollgateScoreP(scores);
        bolixinEff.setNewPersentView(p1);
        scoreTypeIMG.set(TollgateMGR.calculateTollgateUnLockType(p1));
    }

    pagetInfo getPageInfo(int index)
    {
        // Returning null past the end is what showPage uses to detect the level end.
        if (index < pages.Length)
        {
            return pages[index];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 如果已经显示了，继续显示，删除掉旧的
    /// 图片关闭：
    /// 图片显示中，新的不显示，那么指定keepShow标志位，显示结束时检测删除
    /// 新的正在显示，那么关闭就关闭
    /// </summary>
    /// <param name="res"></param>
    void ShowIMG(List<ShowIMGInfo> res)
    {

        //将继续显示的找出来，keepShow避免被删除
        foreach (ShowIMGInfo sii in res)
        {
            // Checks every showing slot against the requested images; a slot with the same path
            // and position keeps showing, and the request is marked hasShow so it is not loaded
            // again.
            for (int i = 0; i < animIMGS.Length; i++)
            {
                AnimIMG img = animIMGS[i];
                if (img.isShowing())
                {
                    img.keepShow = false;
                    if (img.setResPath== sii.resPath&&img.p == sii.p)
                    {
                        sii.hasShow = true;
                        img.keepShow = true;
                    }
                }
            }
        }



        //播放完并且没有设置过keepShow的删除
        for (int i = 0; i < animIMGS.Length; i++)
        {
            AnimIMG img = animIMGS[i];
            // Showing slots that were not matched are closed, except those still animating.
            if (img.isShowing() && img.keepShow == false && img.isAnim == false)
            {
                img.close();

            }
        }

        //只显示未显示过的新图片，显示的时候判断hasShow标志避免显示

        for (int i = 0; i < animIMGS.Length; i++)
        {
            AnimIMG img = animIMGS[i];
            // Free slots receive the requests not yet shown; the callback records each loaded
            // resource so hide() can release it.
            if (!img.isShowing())
            {
                foreach (ShowIMGInfo sii in res)
                {
                    if (sii.hasShow == false)
                    {
                        sii.hasShow = true;
                        img.show(sii.resPath, sii.p, (lres)=>
						{
							loadedAnimRes.Add(lres);
						});
                        //这些参数设置应该在show设置，参考gameHit的设置然后被覆盖了
                        switch (sii.p)
                        {
                            // Left and right images anchor to the bottom-left and bottom-right
                            // corners, 290 units up; CG images are centred.
                            case tollgateIMGpos.left:
                            img.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,290);
                            img.GetComponent<RectTransform>().anchorMin = new Vector2(0,0);
                            img.GetComponent<RectTransform>().anchorMax = new Vector2(0,0);
                            img.GetComponent<RectTransform>().pivot = new Vector2(0, 0);
                            break;

                            case tollgateIMGpos.right:
                            img.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,290);
                            img.GetComponent<RectTransform>().anchorMin = new Vector2(1, 0);
                            img.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0);
                            img.GetComponent<RectTransform>().pivot = new Vector2(1, 0);
                            break;

                            case tollgateIMGpos.cg:
                            img.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                            img.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
                            img.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
                            img.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
                            break;
                        }
                    }
                }
            }
        }
    }

    

    /// <summary>
    /// 点击下一张
    /// </summary>
    public void next()
    {
        // Taps are ignored while the choice panel is open.
        if(select.gameObject.activeSelf)
        {
            return;
        }
        // A tap during typing only completes the text and does not advance.
        if(showingStrProc==true)
        {
            showingStrProc = false;
            return;
        }
        switch(curPageState)
        {
            
            case PageState.pageContent:
            pagetInfo pi = showPage();
            //如果为空，dg已经播放完了，会自动判断走amin和结算
            if (pi != null)
            {
                // A page with a window text opens the window first; its game, if any, runs on the
                // following step.
                if (pi.config.window != null && pi.config.window != string.Empty)
                {
                    curPageState = PageState.window;
                }
                else if (hasGame(getPageInfo(curShowPageIndex)))
                {
                    curPageState = PageState.game;
                }
            }
            break;

            case PageState.window:
            // After the window, the state goes to game when the page still has an unplayed game,
            // otherwise back to page content.
            showWindow(getPageInfo(curShowPageIndex).config.game);
            //这里继续做3种状态的运行，但是game这种也有window
            //所以这样游戏就游戏先运行，然后在进入window
            if (hasGame(getPageInfo(curShowPageIndex)))
            {
                curPageState = PageState.game;
            }
            else
            {
                curPageState = PageState.pageContent;
            }
            break;
            case PageState.game:
                // Plays the page's game and returns to page content; the game's callback later
                // calls next() through gameEndProc.
                doGame();
                curPageState = PageState.pageContent;
            break;

        }
    }

    bool hasGame(pagetInfo pi)
    {
        // "dlg" pages are plain branch or shopping text, and hasDogame stops a page's game from
        // running twice.
        if (pi != null && pi.config.game != null && pi.config.game != string.Empty && pi.hasDogame == false&&pi.config.game!="dlg")
        {
            return true;
        }
        return false;
    }

    void showWindow(string game)
    {
        pagetInfo pi = getPageInfo(curShowPageIndex);
        // Closing the popup calls next() straight away only when the page has a game tag, so
        // window and game run back to back; otherwise the player taps on.
        PopWindow.showOKWindow(pi.config.window,()=> {
            switch (game)
            {
                case null:
                case "":
                break;
                default:
                next();
                break;
            }
        });
    }

    int runLen = -1;

    /// <summary>
    /// 赛车场景加载完毕，设置委托在运行结束时返回
    /// </summary>
    /// <param name="s"></param>
    /// <param name="mode"></param>
    void onRunLoad(Scene s, LoadSceneMode mode)
    {
        if (s.name == "run")
        {
            CarRun car = GameObject.Find("carLand").GetComponent<CarRun>();
            car.initParam(runenterParam[0], runenterParam[1], DataManager.playerinfo.name, runenterParam[2], runenterParam[3]);
            car.onEnd = onRunEnd;
        }
    }
    /// <summary>
    /// 赛道返回，设置到paramTemp，卸载赛道，后续运行会调用addscore之类的
    /// </summary>
    /// <param name="s"></param>
    /// <param name="m"></param>
    void onRunEnd(int s, int m)
    {
        Debug.Log("onRunEnd");
        // runLen keeps the raw first result value; the deferred block unloads the run scene and
        // restores the window and camera that loadRunScene deactivated.
        runLen = s;
        FuncTask.doOnceAfter(0,()=> {
            SceneManager.UnloadScene("run");
            gameObject.SetActive(true);
            Main.self.cam.gameObject.SetActive(true);
            Debug.Log("score:" + s + "," + m);
            gameEnd(TollgateMGR.saiCheScore(s, m), TollgateType.saiche, s);
            setHead();
        });
        
    }

    int dadishuTimes = -1;
    int clickTimes=-1;
    int[] runenterParam;

    void doGame()
    {
        // The page is marked played before dispatch, and every image slot is closed; each case
        // hands control to another UI whose callback ends in gameEnd.
        pagetInfo pi = getPageInfo(curShowPageIndex);
        pi.hasDogame = true;

        foreach(AnimIMG ai in animIMGS)
        {
            ai.close();
        }
        switch (pi.config.game)
        {
            case "click":
            gameObject.SetActive(false);
            string[] ses = ConfigExtern.getGameParemStrs(pi.config);
            // A click page needs exactly four string params: image type, image resource, pre-text
            // and result text.
            if (ses.Length != 4)
            {
                Debug.LogError("tollgatepage click config error:" + pi.config.key);
            }
            GameClickInfo gci = new GameClickInfo() { imgtype = ses[0], imgres = ses[1], preSay = ses[2], resultSay = ses[3] };
            gameClick.show(gci, (cs, ms) =>
            {
                setHead();
                if(!DataManager.isInYindao())
                {
                    Main.self.bar.setBack(backBtn);
                }
                clickTimes = cs;
                gameEnd(TollgateMGR.clickScore(cs, ms), TollgateType.dianping, cs);
            });
            break;

            case "car":
            int[] enterTimeAndLen = ConfigExtern.getGameParems(pi.config);
            runenterParam = enterTimeAndLen;

            StartCoroutine(loadRunScene());
            // Removing before adding keeps exactly one onRunLoad subscription however often a car
            // page runs.
            SceneManager.sceneLoaded -= onRunLoad;
            SceneManager.sceneLoaded += onRunLoad;
            break;


            case "shoot":
            gameObject.SetActive(false);
            gameHit.show(ConfigExtern.getGameParam(pi.config), (cs, ms) =>
            {
                setHead();
                dadishuTimes = cs;
                gameEnd(TollgateMGR.DadishuScore(cs, ms), TollgateType.daji, cs);
            });
            break;

            // Groups consecutive dlg pages after this page into rows of five. For key 100 with dlg
            // pages 101–110 and a non-dlg page at 111, the rows are [101–105] and [106–110]. The
            // selected column later comes from UseCommodity.getTollgateTaskIndexByScore on the
            // shop result.
            case "taobao_new":
            case "taobao":
            List<int[]> jl = new List<int[]>();
            int ti = pi.config.key;
            int add = 5;
            int tj = 0;
            while (tollgatePageConfigLoader.GetConfig(ti + 1).game == "dlg")
            {
                int index0 = ti + 1;
                int index1 = ti + 2;
                int index2 = ti + 3;
                int index3 = ti + 4;
                int index4 = ti + 5;
                if (tollgatePageConfigLoader.GetConfig(index1).game != "dlg" || tollgatePageConfigLoader.GetConfig(index2).game != "dlg"
                    || tollgatePageConfigLoader.GetConfig(index3).game != "dlg"
                    || tollgatePageConfigLoader.GetConfig(index4).game != "dlg")
                {
                    Debug.LogError("购物分支错误：" + ti);
                }
                tj++;
                ti = pi.config.key + add * tj;
                jl.Add(new int[] { index0, index1, index2, index3, index4 });
            }
            branchkeys = jl.ToArray();
            branchindex = 0;
            Main.self.pack.show(ConfigExtern.getGameParems(pi.config), (cs, ms) =>
            {
                setHead();
                selItemIndex = UseCommodity.getTollgateTaskIndexByScore(cs);
                gameEnd(((float)cs) / ms, TollgateType.daoju,cs);
            });
            break;

            case "shake":
            // Only plays the shake animation; it adds no score and the state returns to page
            // content.
            doudonganim.Play("doudong");
            break;

            case "pk_new":
            case "pk":

            gameObject.SetActive(false);
            Main.self.fightconfig.show(getConfigFightRole(pi), (score, maxscore) =>
             {
                 setHead();
                 gameEnd(TollgateMGR.pkScore(score, maxscore), TollgateType.pk,score);
             });
            break;

            case "branch":
            // The three pages after this one become the choices, and each later step i (1 to
            // blen-1) is a row of three starting at key+3i+1. For example key 200 with blen 3
            // gives choices 201–203 and rows [204,205,206] and [207,208,209].
            int blen = ConfigExtern.getGameParam(pi.config);
            //这里在初始化，笨放的，
            List<int[]> brlist = new List<int[]>();
            for (int i = 1; i < blen; i++)
            {
                int z = i * 3;
                int ztag1 = pi.config.key + z + 1;
                int ztag2 = pi.config.key + z + 2;
                int ztag3 = pi.config.key + z + 3;
                brlist.Add(new int[] { ztag1, ztag2, ztag3 });
            }
            branchkeys = brlist.ToArray();
            branchindex = 0;
            showSelItems3(pi.config.key + 1, pi.config.key + 2, pi.config.key + 3);
                if (DataManager.yindaoStep == 3 && pi.config.content.Contains("彼时"))
                {
                    YDFuncs.yindao33();
                }
                break;

            // Rows of two start at key+2i+1 for i from 1 to blen2-1; e.g. key 300 with blen2 3
            // gives [303,304] and [305,306].
            case "branch2":
                branchindex = 0;
                int blen2 = ConfigExtern.getGameParam(pi.config);
                List<int[]> brlist2 = new List<int[]>();
                for (int i = 1; i < blen2; i++)
                {
                    int z = i * 2;
                    int ztag1 = pi.config.key + z + 1;
                    int ztag2 = pi.config.key + z + 2;
                    brlist2.Add(new int[] { pi.config.key + z + 1, pi.config.key + z + 2});
                }
                branchkeys = brlist2.ToArray();
                break;

            default:
            // Clearing the flag leaves the page counted as an unplayed game.
            pi.hasDogame = false;
            Debug.LogError("dogame game error config:" + pi.config.game + "," + config.key);
            break;
        }
    }

    void gameEnd(float p, TollgateType t,int score)
    {
        gameObject.SetActive(true);
        // p is clamped to 1 before it is accumulated and drawn.
        if(p>1)
        {
            p = 1;
        }
        StartCoroutine(gameEndProc(p, t, score));
    }

    IEnumerator gameEndProc(float p, TollgateType t,int score)
    {
        // The meter animation finishes first, then the level music resumes and the story advances.
        yield return addScore(t, p, score);
        Music.PlayAudioLoop("ms/" + config.bgm);
        next();
    }

    IEnumerator loadRunScene()
    {
        var res = ResLoader.LoadOrPeek<UnityEngine.Object>("scene/run");
        yield return res;
        // The run scene is added on top; this window and the main camera are deactivated, and
        // StopAllCoroutines ends this object's coroutines, so the result only comes back through
        // onRunEnd.
        res.loadSceneAsync(LoadSceneMode.Additive);
        gameObject.SetActive(false);
        Main.self.cam.gameObject.SetActive(false);
        StopAllCoroutines();
        //runLen 统计在call end的回调里面。

    }

    //为了可以构造2的幂次方的个数，用填充法，直接是把第三角色写成普通npc
    ConfigFightRoleKeyAndLv[] getConfigFightRole(pagetInfo pi)
    {
        // Each role takes four ints. The array has three slots that default to key -1, and (i+1)/4
        // maps i = 0, 4, 8 to slots 0, 1, 2, so at most three roles are filled.
        int[] gameparams = ConfigExtern.getGameParems(pi.config);
        if (gameparams.Length % 4 != 0)
        {
            Debug.LogError("config error:" + pi.config.key + "," + gameparams.Length);
        }
        ConfigFightRoleKeyAndLv[] roles = new ConfigFightRoleKeyAndLv[1 + 1 + 1] { new ConfigFightRoleKeyAndLv(-1, 0, 0,0),new ConfigFightRoleKeyAndLv(-1, 0, 0, 0), new ConfigFightRoleKeyAndLv(-1, 0, 0, 0) };
        for (int i = 0; i < gameparams.Length; i += 4)
        {
            roles[(i + 1) / 4] = new ConfigFightRoleKeyAndLv(gameparams[i], gameparams[i + 1],gameparams[i+2],gameparams[i+3]);
        }
        return roles;
    }

    pagetInfo showPage()
    {
        pagetInfo pi;
        // In branch mode the page comes from the current branch row, falling back to the next main
        // page when none is returned.
        if (inbranch())
        {
            pi = getBranchPageInfo();
            //如果不是分支就增加位置，否则表示进入分支或则退出
            if (pi == null)
            {
                pi = getPageInfo(++curShowPageIndex);
            }
        }
        else
        {
            pi = getPageInfo(++curShowPageIndex);
        }

        if (pi != null)
        {
            tollgatePageConfig tpc = pi.config;
            //人物语
            if (tpc.person != null && tpc.person != string.Empty)
            {
                talkobj.SetActive(true);
                talktxt.text = tpc.person;
                talktxt.text = replacePlayerName(talktxt.text);
            }
            else
            {
                talkobj.SetActive(false);
            }

            //旁白语音
            string path= "tm/"+pi.config.key.ToString();
            if(ResLoader.ResExsitUsePath(path))
            {
                Music.PlayAudioSingleOnce(path, 1);
            }

            //内容
            string str = "　　"+tpc.content;

            str = replacePlayerName(str);

            showContent1(str);

            processPageIMG(tpc);
        }
        else
        {
            // The first next() past the last page only sets the state to 1; the second one starts
            // tollgateEnd, and later calls do nothing.
            if (hasTollgateEndState == 1)
            {
                hasTollgateEndState = 2;
                tollgateEnd();
            }
            if (hasTollgateEndState == 0)
            {
                hasTollgateEndState = 1;
            }
        }
        return pi;


    }

    public static string replacePlayerName(string a)
    {
        // Each fixed character name is replaced with the player's name; the longer form that
        // contains a shorter one is replaced first, so it is swapped as a whole.
        a = a.Replace("宋小刀", DataManager.playerinfo.name);
        a = a.Replace("小刀", DataManager.playerinfo.name);
        a = a.Replace("宋记者", DataManager.playerinfo.name);
        a = a.Replace("刀哥", DataManager.playerinfo.name);
        return a;
    }

    /// <summary>
    /// 运行img动画，表情动画等
    /// </summary>
    /// <param name="md"></param>
    void processPageIMG(tollgatePageConfig md)
    {
        // Image requests are built in left, right, CG order. Each emoji image is re-enabled only
        // in its load callback and disabled when the page has none.
        List<ShowIMGInfo> res = new List<ShowIMGInfo>();
        if (md.img1res != null && md.img1res != string.Empty)
        {
            res.Add(new ShowIMGInfo("cards1/" + md.img1res + "/0", tollgateIMGpos.left));
        }

        if (md.img2res != null && md.img2res != string.Empty)
        {
            res.Add(new ShowIMGInfo("cards1/" + md.img2res + "/0", tollgateIMGpos.right));
        }
        if (md.CG != null && md.CG != string.Empty)
        {
            res.Add(new ShowIMGInfo("cg/" + md.CG, tollgateIMGpos.cg));
        }
        ShowIMG(res);

        //显示表情动画
        if (md.emojileft != null && md.emojileft != string.Empty)
        {
            ResExtern.setIMG(emol, "emo/" + md.emojileft, () =>
            {
                emol.enabled = true;
            });
        }
        else
        {
            emol.enabled = false;
        }

        if (md.emojiright != null && md.emojiright != string.Empty)
        {
            ResExtern.setIMG(emor, "emo/" + md.emojiright, () =>
            {
                emor.enabled = true;
            });
        }
        else
        {
            emor.enabled = false;
        }
    }

    #endregion

    #region 字符串相关

    /// <summary>
    /// 显示字符串，清除上次的字符串
    /// </summary>
    /// <param name="str"></param>
    void showContent1(string str)
    {
        // A new text is ignored while typing is still running.
        if (!showingStrProc)
        {
            FuncTask.self.StartCoroutine(showContentProc(str));
        }
    }

    IEnumerator showContentProc(string str)
    {
        showingStrProc = true;
        // Starts with three visible characters and adds one every 0.06 s; a 10-character string
        // goes from 4 to 10 characters in 7 steps (about 0.42 s). Strings shorter than 4 are shown
        // whole at once, and clearing showingStrProc ends the loop with the full text.
        int pos = 3;
        if(str.Length<4)
        {
            content.text = str;
        }
        string showstr = str.Substring(0, Math.Min(pos, str.Length));
        while (pos < str.Length && showingStrProc)
        {
            yield return new WaitForSeconds(0.06f);
            pos++;
            showstr = str.Substring(0, pos);
            content.text = showstr;
        }
        content.text = str;
        showingStrProc = false;
    }

    #endregion

    public void backBtn()
    {
        //如果已经出现了，说还没结束，记录点击放弃行为
        hide();
        // Leaving counts as a failed mission with a back reason; TollgateMGR.fromRI decides which
        // screen is restored.
        TDGAMission.OnFailed("关卡:" + (config.key + 1).ToString(), "返回");
        if (TollgateMGR.fromRI)
        {
            Main.self.rc.ri.setHead();
            Main.self.rc.ri.ripage.zbgetwindow.reset();
            return;
        }
        else
        {
            TollgateMGR.show(false);
        }
        
    }

    public void lingGanBtn()
    {
        // Inspiration is refused during tutorial step 3.
        if (DataManager.yindaoStep == 3)
        {
            PopWindow.showString("新手任务还没完成，该功能暂不开放", 1.5f);
        }
        else
        {
            linggan.click();
        }
    }

    #region 分支选路径

    /// <summary>
    /// Param values of the three choice pages, set by showSelItems3 and compared by the inspiration
    /// helpers and by onSelectItem.
    /// </summary>
    public int showItemScore1 = 0;
    public int showItemScore2 = 0;
    public int showItemScore3 = 0;

    void showSelItems3(int index0, int index1, int index2)
    {
        // Choice texts come from the pages' content after name replacement, and the panel opens
        // together with the inspiration control.
        tollgatePageConfig tpc1 = tollgatePageConfigLoader.GetConfig(index0);
        tollgatePageConfig tpc2 = tollgatePageConfigLoader.GetConfig(index1);
        tollgatePageConfig tpc3 = tollgatePageConfigLoader.GetConfig(index2);

        int score1 = ConfigExtern.getGameParam(tpc1);
        int score2 = ConfigExtern.getGameParam(tpc2);
        int score3 = ConfigExtern.getGameParam(tpc3);

        select.gameObject.SetActive(true);
        linggan.show();
        selectTxt[0].text = replacePlayerName(tpc1.content);
        selectTxt[1].text = replacePlayerName(tpc2.content);
        selectTxt[2].text = replacePlayerName(tpc3.content);

        showItemScore1 = score1;
        showItemScore2 = score2;
        showItemScore3 = score3;
    }

    /*选择后也可以点击灵感，所以不确定那个为判断是否禁用过，直接按大小判断*/
    public int getMinScoreIndex()
    {
        // On ties the first slot in order 1, 2, 3 wins; e.g. scores 5, 1, 1 sort to 1, 1, 5 and
        // return index 1.
        List<int> is3 = new List<int>() { showItemScore1, showItemScore2, showItemScore3 };
        is3.Sort();
        if(is3[0]==showItemScore1)
        {
            return 0;
        }
        else
        {
            if(is3[0]==showItemScore2)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }
    }

    public int getSecendScoreIndex()
    {
        // Returns the slot holding the second-smallest value; e.g. 1, 10, 5 sort to 1, 5, 10 and
        // return index 2.
        List<int> is3 = new List<int>() { showItemScore1, showItemScore2, showItemScore3 };
        is3.Sort();
        if (is3[1] == showItemScore1)
        {
            return 0;
        }
        else
        {
            if (is3[1] == showItemScore2)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        } 
    }


    public void onSelectItem(int index)
    {
        switch (index)
        {
            case 0:
            // The score coroutine runs on FuncTask.self, and the raw item score also picks the
            // fly-icon tier in addScore; selItemIndex is set so showPage reads the chosen column.
            FuncTask.self.StartCoroutine(addScore(TollgateType.branch, TollgateMGR.branchScore(showItemScore1,branchCount), showItemScore1));
            selItemIndex = 0;
            next();
            break;
            case 1:
            FuncTask.self.StartCoroutine(addScore(TollgateType.branch, TollgateMGR.branchScore(showItemScore2, branchCount), showItemScore2));
            selItemIndex = 1;
            next();
            break;
            case 2:
            FuncTask.self.StartCoroutine(addScore(TollgateType.branch, TollgateMGR.branchScore(showItemScore3, branchCount), showItemScore3));
            selItemIndex = 2;
                break;
        }
        // The panel and inspiration are closed and all three buttons re-enabled, ready for the
        // next choice.
        select.gameObject.SetActive(false);
        linggan.hide();
        selectBtn[0].interactable = true;
        selectBtn[1].interactable = true;
        selectBtn[2].interactable = true;
        next();
    }

    /// <summary>
    /// 灵感点击后，恢复禁用，所以要判断一个参数
    /// </summary>
    public void disableLowItem()
    {
        // Only the strictly smallest value is disabled in the first two checks; e.g. scores 2, 5,
        // 8 disable the first button.
        if (showItemScore1 < showItemScore2 && showItemScore1 < showItemScore3)
        {
            selectBtn[0].interactable = false;
        }else if (showItemScore2 < showItemScore1 && showItemScore2 < showItemScore3)
        {
            selectBtn[1].interactable = false;
        }else
        {
            selectBtn[2].interactable = false;
        }
    }

    #endregion
}
