/*
 * Runs the card-draw screen: single draws, either free on a timer or paid in diamonds, and
 * ten-draws. show registers resGetAward for the resChouJiang reply and refreshes the costs, daily
 * counters and free-draw countdown. buyOnce and buyTence check limits and diamonds, stop UI input
 * and send the request. When the reply arrives, ShowAwardProc adds each award to the pack, plays
 * the reveal and waits for clicks, then restores the resource bar and clears isInChouKaAC. The
 * free timer lives in DataManager as remaining seconds plus the Time.time at which they were set.
 */
using UnityEngine;
using talrono.evderex;
using System.Collections;
using System;
using UnityEngine.UI;

public class ChouKa : MonoBehaviour {


    public Image bgIMG;

    public Text mainFeiTimetxt;
    public Text oneTimesShow;
    public Text tenTimesShow;

    public GameObject blackBg;
    public GameObject tenEffect;
    public GameObject oneEffect;
    public CommodityView oneCommodity;
    public Image oneEeefectIMG;
    public Sprite onEffectSpriteCard;
    public Sprite oneEffectSpriteLiwu;

    public GameObject ziCardEffect1;
    public GameObject ziCardEffect2;
    public Image ziCardIMG1;
    public Image ziCardIMG2;
    public Image ziCardFrame;
    public Image ChengCardFrame;

    public GameObject juebanObj;
    public Image juebanFrame;
    public Image juebanIcon;
    

    /// <summary>
    /// Eleven award slots filled by presetAward; in a multi-draw, ShowAwardProc puts the n-th award
    /// into slot n.
    /// </summary>
    public GameObject[] awardEffects;
    public CommodityView[] awardCommoditys;

    public Text onceZuanshi;
    public Text tenceZuanshi;

    public Image mianfeiHD;

    /// <summary>
    /// Set by show. When true, backbtn returns to the role view; when false, it returns to the main
    /// screen.
    /// </summary>
    bool isFromRI;
    /// <summary>
    /// Guards setScreenScale so the canvas is scaled only once.
    /// </summary>
    bool hasScreenScale = false;
    /// <summary>
    /// Busy flag that lasts from a buy until its reward display ends. Every early return resets it,
    /// and isInChouKaAction exposes it.
    /// </summary>
    bool isInChouKaAC = false;

    void Start()
    {
        if (!hasScreenScale)
        {
            hasScreenScale = true;
            UICanvas.setScreenScale(GetComponent<Canvas>());
        }
    }

    public void show( bool isFromRI )
    {
        // The reply to reqChouJiang is handled only through this registration, so show has to run
        // before either buy method.
        Net2.registRecvFunc(eCommand.resChouJiang, new recvMSGFunc(resGetAward)); 

        gameObject.SetActive(true);
        this.isFromRI = isFromRI;
        tenEffect.gameObject.SetActive(false);
        oneEffect.gameObject.SetActive(false);
        setHead();

        onceZuanshi.text ="花费："+ DataManager.gameconfig.chouKaZuanshi.ToString();
        tenceZuanshi.text ="花费："+ (DataManager.gameconfig.chouKaZuanshi * 10).ToString();
        resetOnceTimesView();
        resetTenTimesView();
        // Sets the background only when a different sprite is showing, which avoids a reload on
        // every show.
        if (bgIMG.sprite.name != "bgsuipian")
        {
            ResExtern.setIMG(bgIMG, "bgsuipian");
        }

        // The badge shows whether the next single draw is free.
        if (hasMianFei())
        {
            mianfeiHD.enabled = true;
        }
        else
        {
            mianfeiHD.enabled = false;
        }


        // Starts the countdown text; the coroutine ends by itself once the free draw is ready.
        StartCoroutine(mainfeiTimer());

        TalkingDataGA.OnEvent("抽卡");
    }

    public void hide()
    {
        Main.self.bar.hide();
        gameObject.SetActive(false);
    }

    public void backbtn()
    {
        hide();
        if (isFromRI)
        {

            Main.self.rc.ri.setHead();
            Main.self.rc.ri.ripage.zbgetwindow.reset();
        }
        else
        {
            Main.self.show();
        }
    }

    public bool hasMianFei()
    {
        if (getMainfeiRemainSecond() <= 0)
        {
            return true;
        }
        return false;
    }

    public bool hasShow() { return gameObject.activeSelf; }
    //抽一次
    public void buyOnce()
    {
        Debug.Log("buyOnce");

        isInChouKaAC = true;

        PopWindow.stopUIInput();

        //免费
        if (hasMianFei())
        {
            // The free path skips both the diamond check and the daily limit. The timer restarts
            // at once, before the server answers, and the request carries mianfei=true.
            mianfeiHD.enabled = false;
            resetMainFeiTime();
            Main.self.bar.hide();
            RenwuWindow.doChengjiuRenwu(27);

            ReqChouJiang re = new ReqChouJiang();
            re.fufei=false;
            re.mianfei=true;
            Net2.sendMSG(eCommand.reqChouJiang, re);
        }
        //付费
        else
        {



            // Daily limit on paid single draws; input was stopped above, so this early return has
            // to restart it.
            if (DataManager.oneDoTimes >= DataManager.gameconfig.maxOnceChoukaTimes)
            {
                PopWindow.startUIInput();
                PopWindow.showString("今天的刷新次数已用完，明天再来噢！", 1f);
                isInChouKaAC = false;
                return;
            }



            // addZuanshi is called with a negative amount to spend diamonds, and a false return
            // leads to the top-up prompt instead. The counter, its text and doChengjiuRenwu(27)
            // are all updated before the request is sent.
            if (DataManager.playerinfo.addZuanshi(-DataManager.gameconfig.chouKaZuanshi , "单抽"))
            {
                DataManager.oneDoTimes++;
                resetOnceTimesView();
                Main.self.bar.hide();
                RenwuWindow.doChengjiuRenwu(27);

                ReqChouJiang re = new ReqChouJiang();
                re.fufei = true;
                re.onetimes = true;
                Net2.sendMSG(eCommand.reqChouJiang, re);
            }
            else
            {
                // No reply will come on this path, so input is restarted and the busy flag is
                // cleared here.
                PopWindow.showSelectWindow("钻石不足，是否购买", (isok) =>
                {
                    if (isok)
                    {
                        Main.self.zuanshisc.show(true);
                    }
                });
                PopWindow.startUIInput();
                isInChouKaAC = false;
            }
        }
    }


    public void buyTence()
    {
        Debug.Log("buyTence");

        isInChouKaAC = true;

        // This check runs before stopUIInput, so its early return does not need to restart input.
        if (DataManager.tenDoTimes >= DataManager.gameconfig.maxTenceChoukaTimes)
        {
            PopWindow.showString("今天的抽卡次数已用完，明天再来噢！", 1f);
            isInChouKaAC = false;
            return;
        }

        PopWindow.stopUIInput();
        // Costs ten times the single price; for example, chouKaZuanshi 30 gives 300. It reports
        // both doChengjiuRenwu 27 and 36.
        if (DataManager.playerinfo.addZuanshi(-DataManager.gameconfig.chouKaZuanshi * 10,"十连抽"))
        {
            
            DataManager.tenDoTimes++;
            resetTenTimesView();
            Main.self.bar.hide();
            RenwuWindow.doChengjiuRenwu(27);
            RenwuWindow.doChengjiuRenwu(36);

            ReqChouJiang re = new ReqChouJiang();
            re.fufei = true;
            re.tenTimes = true;
            Net2.sendMSG(eCommand.reqChouJiang, re);
        }
        else
        {
            PopWindow.showSelectWindow("钻石不足，是否购买", (isok) =>
            {
                if (isok)
                {
                    Main.self.zuanshisc.show(true);
                }
            });
            PopWindow.startUIInput();
            isInChouKaAC = false;
        }
    }

    public bool isInChouKaAction()
    {
        return isInChouKaAC;
    }




    void resetOnceTimesView()
    {
        oneTimesShow.text = "(" + DataManager.oneDoTimes + "/" + DataManager.gameconfig.maxOnceChoukaTimes + ")";
    }

    void resetTenTimesView()
    {
        tenTimesShow.text = "(" + DataManager.tenDoTimes + "/" + DataManager.gameconfig.maxTenceChoukaTimes + ")";
    }


    IEnumerator mainfeiTimer()
    {
        // Rewrites the countdown once a second. With 3725 seconds left, TimeSpan gives Hours 1,
        // Minutes 2 and Seconds 5, shown as "1:2:5" with no zero padding. At zero or below it
        // shows the free text and ends.
        while (true)
        {
            int remainSecond = getMainfeiRemainSecond();
            if (remainSecond <= 0)
            {
                mainFeiTimetxt.text = "<color=#00FFCAFF>免费</color>";
                yield break;
            }

            TimeSpan ts = new TimeSpan(0, 0, remainSecond);

            mainFeiTimetxt.text = ts.Hours + ":" + ts.Minutes + ":" + ts.Seconds + "后免费";
            yield return new WaitForSeconds(1);
        }
    }

    int getMainfeiRemainSecond()
    {
        // Stored seconds minus the seconds passed since they were stored. For example, 600 stored
        // at Time.time 100 and read at 250 gives 450; zero or below means the draw is free.
        return DataManager.ChouKaRemainSecond - ((int)Time.time - DataManager.ChouKaRemainSecondSetTime);
    }

    void resetMainFeiTime()
    {
        // The interval is in hours and counts from now: chouKaInterval 8 gives 28800 seconds.
        DataManager.ChouKaRemainSecond = DataManager.gameconfig.chouKaInterval*3600;
        DataManager.ChouKaRemainSecondSetTime = (int)Time.time;
        StartCoroutine(mainfeiTimer());
    }

    void setHead()
    {
        // Shows the bar with diamonds only and sets its back action to backbtn. The buy methods
        // hide the bar, so ShowAwardProc calls this again at the end.
        Main.self.bar.show((RectTransform)base.transform, ResValueType.zuanshi, ResValueType.none, ResValueType.none);
        Main.self.bar.setBack(backbtn);
    }


    /// <summary>
    /// Builds a reply with len random awards and sends it through the local receive path, where
    /// resGetAward handles it like a server reply. Integer Random.Range excludes its upper bound,
    /// so keys fall in 1 to 29 or 300 to 410 with equal odds, and amounts in 1 to 4.
    /// </summary>
    void testData(int len)
    {
        ResChouJiang re = new ResChouJiang();

        for (int i = 0; i < len; i++)
        {
            awardInfo award = new awardInfo();
            if (UnityEngine.Random.Range(1, 3) == 2)
            {
                award.key = UnityEngine.Random.Range(1, 30);

            }
            else
            {
                award.key = UnityEngine.Random.Range(300, 411);
            }
            award.number = UnityEngine.Random.Range(1, 5);
            re.awardsuipians.Add(award);   
        }

        Net2.sendMSGToLocal(eCommand.resChouJiang, re);
    }

    void resGetAward(IRecvMSGData d)
    {
        Debug.Log("chouka resGetAward");
        ResChouJiang re = Net2.deserMSG<ResChouJiang>(d);

        StartCoroutine(ShowAwardProc(re));

    }


    /// <summary>
    /// A reply with exactly one award takes the single-draw branch; any other count takes the
    /// multi-draw branch.
    /// </summary>
    IEnumerator ShowAwardProc(ResChouJiang cj)
    {
        blackBg.SetActive(true);
        // blackBg stays on until the final click in either branch.
        PopWindow.startUIInput();

        //单抽

        if (cj.awardsuipians.Count == 1)
        {

            Music.PlayAudioOnce("ms/chouka", 1f);

            oneEffect.SetActive(true);
            awardInfo award = cj.awardsuipians[0];


            string resPath;
            // A role key shows the role's icon over the card effect sprite; any other key shows
            // the commodity icon over the other effect sprite.
            if (ConfigExtern.isRoleKey(award.key))
            {
                roleConfig rcc = roleConfigLoader.GetConfig(award.key, false);
                resPath = "icon/" + rcc.ename;
                oneEeefectIMG.sprite = onEffectSpriteCard;
            }
            else
            {
                commodityConfig cc = commodityConfigLoader.GetConfig(award.key);
                resPath = "icon/" + cc.iconres;
                oneEeefectIMG.sprite = oneEffectSpriteLiwu;
            }


            // The award is added to the pack. The view gets a copy holding this draw's amount, so it
            // shows what was drawn and the pack's own entry keeps its total.
            MyPackData pd = new MyPackData(award.number, Main.self.pack.addCommodity(award.key, award.number).config);

            // Waits for the icon sprite to load and then for 2 seconds of effect before filling in
            // the view.
            ResLoader.LoadTask<Sprite> re = ResLoader.LoadOrPeek<Sprite>(resPath);
            yield return re;
            yield return new WaitForSeconds(2);
            oneCommodity.init(pd);
            oneCommodity.setNumberBright(true);
            oneCommodity.setNameUpOrdown(true);

            Music.PlayAudioOnce("ms/lingqu", -1f);
            yield return new WaitForSeconds(0.5f);

            Debug.Log("wait Mouse");
            // The single-draw display stays up until a click.
            yield return new WaitMouseDown();
            oneEffect.SetActive(false);
            oneCommodity.hide();
            blackBg.SetActive(false);
            isInChouKaAC = false;
        }
        //十连抽
        else
        {

            Music.PlayAudioOnce("ms/shilianc", 1f);

            blackBg.SetActive(true);

            tenEffect.SetActive(true);
            yield return new WaitForSeconds(1.35f);
            tenEffect.SetActive(false);



            int index = 0;



            foreach (awardInfo ai in cj.awardsuipians)
            {

                // A null result from the role lookup sends the award to the commodity branch.
                roleConfig rc = roleConfigLoader.GetConfig(ai.key, false);
                if (rc != null)
                {
                    MyPackData pd = new MyPackData(ai.number, Main.self.pack.addCommodity(ai.key, ai.number).config);
                    // SR and UR roles, and commodities of type L80 below, get an extra zikaAnim
                    // reveal that waits for a click before their slot fills.
                    if (ConfigExtern.getMaxCharmT(rc) == CharmType.SR)
                    {
                        Music.PlayAudioOnce("ms/xiy", -1f);
                        yield return zikaAnim(zikaAnimT.sr, rc.ename, index);
                    }
                    else if (ConfigExtern.getMaxCharmT(rc) == CharmType.UR)
                    {
                        Music.PlayAudioOnce("ms/xiy", -1f);
                        yield return zikaAnim(zikaAnimT.ur, rc.ename, index);
                    }
                    Music.PlayAudioOnce("ms/lingqu", -1f);
                    awardEffects[index].SetActive(true);

                    awardCommoditys[index].init(pd);
                    awardCommoditys[index].setNumberBright(true);
                    awardCommoditys[index].setNameUpOrdown(true);
                }
                else
                {
                    commodityConfig cc = commodityConfigLoader.GetConfig(ai.key);
                    MyPackData pd = new MyPackData(ai.number, Main.self.pack.addCommodity(ai.key, ai.number).config);
                    if (cc.type == "L80")
                    {
                        Debug.Log("绝版");
                        Music.PlayAudioOnce("ms/xiy", -1f);
                        yield return zikaAnim(zikaAnimT.jueban, cc.iconres, index);
                    }
                    Music.PlayAudioOnce("ms/lingqu", -1f);
                    awardEffects[index].SetActive(true);


                    awardCommoditys[index].init(pd);
                    awardCommoditys[index].setNumberBright(true);
                    awardCommoditys[index].setNameUpOrdown(true);
                }
                // Slot number for the next award; it has to stay below the 11 slots that
                // presetAward creates.
                index++;
                yield return new WaitForSeconds(0.2f);

            }
            yield return new WaitMouseDown();
            blackBg.SetActive(false);
            // Clears all 11 slots, however many were filled.
            for (int i = 0; i < 11; i++)
            {
                awardEffects[i].SetActive(false);

                awardCommoditys[i].hide();
            }


        }

        setHead();
        isInChouKaAC = false;
    }

    /// <summary>
    /// Chooses the frame and art that zikaAnim shows.
    /// </summary>
    public enum zikaAnimT
    {
        ur,
        sr,
        jueban
    }

    /// <summary>
    /// Loads the art and sets the frames: ChengCardFrame for ur, ziCardFrame for sr, and juebanObj
    /// with its icon for jueban. It shows the first effect until a click, then puts the second
    /// effect at anchored position zero and moves it onto the award's slot over 0.25 seconds.
    /// </summary>
    IEnumerator zikaAnim(zikaAnimT t , string res , int awardindex )
    {
        switch( t )
        {
            case zikaAnimT.ur:
                {
                    ResLoader.LoadTask<Sprite> re1 = ResLoader.LoadOrPeek<Sprite>("cards/" + res + "/0");
                    yield return re1;
                    ziCardFrame.enabled = false;
                    ChengCardFrame.enabled = true;
                    juebanObj.SetActive(false);
                    ziCardIMG1.sprite = re1.peekResult;
                    ziCardIMG2.sprite = re1.peekResult;
                    break;
                }
            case zikaAnimT.sr:
                {
                    ResLoader.LoadTask<Sprite> re1 = ResLoader.LoadOrPeek<Sprite>("cards/" + res + "/0");
                    yield return re1;
                    ziCardFrame.enabled = true;
                    ChengCardFrame.enabled = false;
                    juebanObj.SetActive(false);
                    ziCardIMG1.sprite = re1.peekResult;
                    ziCardIMG2.sprite = re1.peekResult;
                    break;
                }
            case zikaAnimT.jueban:
                {
                    ResLoader.LoadTask<Sprite> re2 = ResLoader.LoadOrPeek<Sprite>("icon/" + res);
                    yield return re2;
                    ziCardFrame.enabled = false;
                    ChengCardFrame.enabled = false;
                    juebanObj.SetActive(true);
                    ziCardIMG2.sprite = juebanFrame.sprite;
                    juebanIcon.sprite = re2.peekResult;
                    juebanIcon.SetNativeSize();
                    break;
                }
        }
        ziCardEffect1.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        yield return new WaitMouseDown();
        ziCardEffect1.gameObject.SetActive(false);
        ziCardEffect2.gameObject.SetActive(true);
        ((RectTransform)ziCardEffect2.transform).anchoredPosition   = Vector2.zero;
        yield return new WaitForSeconds(0.4f);
        yield return RectFuncs.moveTo((RectTransform)ziCardEffect2.transform, ((RectTransform)awardEffects[awardindex].transform).anchoredPosition, 0.25f);
        ziCardEffect2.gameObject.SetActive(false);
        // Only the card art loaded for ur and sr is released; the icon loaded for jueban stays
        // loaded.
        switch (t)
        {
            case zikaAnimT.ur:
            case zikaAnimT.sr:
                {
                    ResLoader.destory("cards/" + res + "/0");
                    break;
                }
        }
        yield break;

    }



    /// <summary>
    /// Context-menu helper that fills both arrays from the children of "awards" named 0 to 10 and
    /// c0 to c10; a missing child throws.
    /// </summary>
    [ContextMenu("presetAward")]
    public void presetAward()
    {

        awardEffects = new GameObject[11];
        awardCommoditys = new CommodityView[11];

        Transform at = transform.Find("awards");
        for (int i = 0; i < 11; i++ )
        {
            awardEffects[i] = at.Find(i.ToString()).gameObject;
            awardCommoditys[i] = at.Find("c"+i.ToString()).GetComponent<CommodityView>();
        }



    }





}
