/*
 * Runs the stage-selection screen. The static show binds the shared instance; a coroutine then
 * waits for page config, restores the saved section and page from PlayerPrefs, draws the page and
 * applies tutorial-step jumps. Stages are grouped into sections of 24, each split into three pages
 * of 8, so a stage index maps to section, page and slot by division. Page moves, setPage and
 * direct selection rebuild the view through resetPage, which also refreshes the three star-reward
 * boxes. Unlock grades are stored per account and stage in PlayerPrefs. Static helpers turn
 * mode-specific results into a 0–1 score and then a grade.
 */
using talrono.evderex;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TollgateMGR : MonoBehaviour
{
    /// <summary>
    /// Compared by initproc with the last stage index of the restored page; on a match the screen
    /// opens one page further right. -1 matches no page, because a page's last index is at least 7.
    /// </summary>
    static public int crossNewTollgate = -1;
    public TollgateBtn curSelBtn;
    public TollgateInfoView infoView;
    public Button leftbtn;
    public Button rightbtn;
    public TollgateView[] views;
    public Material graymat;
    public TollgateEnterWindow enterWindow;
    public TollgateListWindow listWindow;
    public GameObject openEffect;
    public Sprite imgDaiXuBG;
    public Image newimg;
    public ProcessView lingjiangBar;
    public BaoXiangBtn[] lingjiangBtns;
    public Text lingjiangValue;
    /// <summary>
    /// Zeroed by resetPage before the page view is built. The reward boxes open at 16, 24 and
    /// exactly 32, and 32 is also the bar maximum.
    /// </summary>
    public static int curpageScore = 0;

    /// <summary>
    /// Chooses where closeBtn returns to.
    /// </summary>
    public static bool fromRI;
    public Action onResetPageEnd;
    /// <summary>
    /// Page within the current section, 0 to 2; curSectionIndex counts sections of 24 stages.
    /// </summary>
    public int curSectionPageIndex;
    public int curSectionIndex;
    static public TollgateMGR self;
    private bool hasScreenScale = false;
    public bool hasInitEnd;

    private void Start()
    {
        if (!hasScreenScale)
        {
            hasScreenScale = true;
            UICanvas.setScreenScale(this.GetComponent<Canvas>());
        }
    }

    /// <summary>
    /// Forces stages 0 to 41 back to locked without changing desTollgateIndex, since
    /// isCrossNewTollgate is false.
    /// </summary>
    [ContextMenu("clearUnLock")]
    public void clearUnlock()
    {
        for (int i = 0; i < 42; i++)
        {
            saveUnlock(i, UnLockType.locked, true, false);
        }
    }

    /// <summary>
    /// Raises stages 0 to 99 to at least verygood. Each call also advances desTollgateIndex, so it
    /// ends at 100.
    /// </summary>
    [ContextMenu("testUnLock")]
    public void testUnLock()
    {
        for (int i = 0; i < 100; i++)
        {
            saveUnlock(i, UnLockType.verygood, false, true);
        }
    }

    static private Action<bool> dmg;
    /// <summary>
    /// Binds self from Main before init, so the coroutine and static callers see the same instance.
    /// </summary>
    static public void show(bool fromRI)
    {
        self = Main.self.tollgatemgr;
        TollgateMGR.fromRI = fromRI;
        self.init();
    }

    public bool hasShow()
    {
        return this.gameObject.activeSelf;
    }

    /// <summary>
    /// hasInitEnd stays false until initproc has finished its setup. The coroutine runs on
    /// FuncTask.self, not on this object.
    /// </summary>
    private void init()
    {
        hasInitEnd = false;
        this.gameObject.SetActive(true);
        FuncTask.self.StartCoroutine(initproc());
    }

    IEnumerator initproc()
    {
        // Waits one frame at a time behind a wait window until the page config exists.
        if (ConfigExtern.pages == null)
        {
            PopWindow.showWaitWindow();
            while (ConfigExtern.pages == null)
            {
                yield return null;
            }
            PopWindow.hideWaitWindow();
        }

        this.openEffect.SetActive(false);
        loadSelPage();
        loadSelSection();

        // Example: section 0, page 1 gives 0 + 8 + 8 - 1 = 15. If crossNewTollgate is 15, the view
        // moves right; otherwise the restored page is drawn.
        if (getCurPageLastTollgateIndex() == TollgateMGR.crossNewTollgate)
        {
            Debug.Log("new t right page");
            rightPage();
        }
        else
        {
            resetPage();
        }

        Music.PlayAudioLoop("ms/bgmain01");
        Main.self.bar.show((RectTransform)transform, ResValueType.tili, ResValueType.linggan, ResValueType.saodang);
        Main.self.bar.transform.SetSiblingIndex(3);
        Main.self.bar.enableBack();
        Main.self.bar.setBack(closeBtn);
        hasInitEnd = true;
        TalkingDataGA.OnEvent("关卡选择", null);
        if (DataManager.desTollgateIndex == 0)
        {
            DataManager.saveYindaoStep(2);
        }
        // Each listed tutorial step forces section 0, page 0 before calling its matching selection
        // helper.
        if (DataManager.yindaoStep == 3)
        {
            Main.self.tollgatemgr.setPage(0, 0);
            YDFuncs.selT2();
        }
        if (DataManager.yindaoStep == 4)
        {
            Main.self.tollgatemgr.setPage(0, 0);
            YDFuncs.selT3();
        }
        if (DataManager.yindaoStep == 11)
        {
            Main.self.tollgatemgr.setPage(0, 0);
            YDFuncs.selT4();
        }
        if (DataManager.yindaoStep == 12)
        {
            Main.self.tollgatemgr.setPage(0, 0);
            YDFuncs.selT5();
        }
        if (DataManager.yindaoStep == 13)
        {
            Main.self.tollgatemgr.setPage(0, 0);
            YDFuncs.selT6();
        }
        if (DataManager.yindaoStep == 18)
        {
            Main.self.tollgatemgr.setPage(0, 0);
            YDFuncs.sel7();
        }
        if (DataManager.yindaoStep == 19)
        {
            Main.self.tollgatemgr.setPage(0, 0);
            YDFuncs.sel8();
        }
        YDFuncs.checkYDStepTMGR();
        // During steps 11 and 12 both page arrows are hidden. Otherwise they are shown again if
        // they were hidden.
        if (DataManager.yindaoStep == 11 || DataManager.yindaoStep == 12)
        {
            leftbtn.gameObject.SetActive(false);
            rightbtn.gameObject.SetActive(false);
        }
        else if (!leftbtn.gameObject.activeSelf)
        {
            leftbtn.gameObject.SetActive(true);
            rightbtn.gameObject.SetActive(true);
        }
    }

    public void showCrossNewTollgateEff(TollgateBtn btn)
    {
        this.openEffect.transform.position = btn.transform.position;
        this.openEffect.SetActive(true);
    }

    /// <summary>
    /// Saving before deactivating lets the next open restore the same section and page.
    /// </summary>
    public void hide()
    {
        saveSelSection();
        saveSelPage();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Closes the enter window first, then returns to the screen chosen by fromRI.
    /// </summary>
    public void closeBtn()
    {
        if (enterWindow.gameObject.activeSelf) enterWindow.closeBtn();
        Main.self.popui.hideYinaoHand();
        hide();
        if (fromRI)
        {
            Main.self.rc.ri.setHead();
            Main.self.rc.ri.ripage.zbgetwindow.reset();
        }
        else
        {
            Main.self.show();
        }
    }

    public void openTollgateListBtn()
    {
        listWindow.open();
    }

    /// <summary> 无论屏幕左右滑动，均返回当前场景的索引,作为查找页面图和星星数据的key </summary>
    /// <returns></returns>
    public int getCurPageIndex()
    {
        // Example: section 2, page 1 gives 7. This index is the row used in pageAwardHasLingqu.
        return curSectionIndex * 3 + curSectionPageIndex;
    }

    public int getCurPageLastTollgateIndex()
    {
        // Example: section 1, page 2 gives 24 + 16 + 8 - 1 = 47.
        return curSectionIndex * getSectionBtnCount() + getPageStartTollgateIndex(curSectionPageIndex) + getCurPageTollgateCount() - 1;
    }

    public int getCurPageFristIndex()
    {
        // Example: section 1, page 2 gives 24 + 16 = 40.
        return curSectionIndex * getSectionBtnCount() + getPageStartTollgateIndex(curSectionPageIndex);
    }

    /// <summary>保存部落星点开后选中的部落 </summary>
    public void saveSelSection()
    {
        PlayerPrefs.SetInt("tollgateSection" + DataManager.playerinfo.account, curSectionIndex);
    }

    private void loadSelSection()
    {
        curSectionIndex = PlayerPrefs.GetInt("tollgateSection" + DataManager.playerinfo.account, 0);
        // Until the player's target stage reaches 8, the section is forced to 0.
        if (DataManager.desTollgateIndex < 8)
        {
            curSectionIndex = 0;
        }
    }

    /// <summary> 保存当前页面 </summary>
    public void saveSelPage()
    {
        PlayerPrefs.SetInt("tollgatepage" + DataManager.playerinfo.account, curSectionPageIndex);
    }

    private void loadSelPage()
    {
        curSectionPageIndex = PlayerPrefs.GetInt("tollgatepage" + DataManager.playerinfo.account, 0);
        if (DataManager.desTollgateIndex < 8)
        {
            curSectionIndex = 0;
        }
        // Clamped because the saved value can be anything; page indices outside 0 to 2 would fail
        // getPageStartTollgateIndex.
        curSectionPageIndex = Mathf.Clamp(curSectionPageIndex, 0, getLastPageIndex());
    }

    private int getCurSetionPageStartOffset()
    {
        return getPageStartTollgateIndex(curSectionPageIndex);
    }

    private int getSectionBtnCount()
    {
        return 24;
    }

    /// <summary>
    /// Each page starts 8 stages after the previous one. Other indices log an error and fall back
    /// to 0.
    /// </summary>
    static public int getPageStartTollgateIndex(int pageindex)
    {
        switch (pageindex)
        {
            case 0:
                return 0;
            case 1:
                return 8;
            case 2:
                return 16;
            default:
                Debug.LogError("ERROR PAGE INDEX");
                return 0;
        }
    }

    private int getCurPageTollgateCount()
    {
        switch (curSectionPageIndex)
        {
            case 0:
                return 8;
            case 1:
                return 8;
            case 2:
                return 8;
            default:
                Debug.LogError("ERROR PAGE INDEX1");
                return 0;
        }
    }

    private int getLastPageIndex()
    {
        return 2;
    }

    private int getMaxSetion()
    {
        // Rounds up: 50 configured stages give 2 full sections plus 1 partial, so 3.
        int secCount = tollgateConfigLoader.Data.Count / getSectionBtnCount();
        int otherTollgateCount = tollgateConfigLoader.Data.Count % getSectionBtnCount();
        if (otherTollgateCount == 0)
            return secCount;
        else
            return secCount + 1;
    }

    /// <summary> 保存解锁部落 </summary>
    static public void saveUnlock(int tollgateIndex, UnLockType unlockType, bool forceChange, bool isCrossNewTollgate)
    {
        // With forceChange the grade is written as given. Otherwise it is written only if it ranks
        // above the stored one by enum order.
        if (forceChange)
        {
            PlayerPrefs.SetInt("unlock" + DataManager.playerinfo.account + tollgateIndex, (int)unlockType);
        }
        else
        {
            UnLockType lastunlock = loadUnlock(tollgateIndex);
            if (lastunlock < unlockType)
            {
                PlayerPrefs.SetInt("unlock" + DataManager.playerinfo.account + tollgateIndex, (int)unlockType);
            }
        }

        // Reads the stored grade back after the write. If both it and the new grade are not
        // locked, the target stage becomes the next index, so passing stage 5 sets 6.
        if (isCrossNewTollgate)
        {
            UnLockType lastunlock = loadUnlock(tollgateIndex);
            if (unlockType != UnLockType.locked && lastunlock != UnLockType.locked)
            {
                Debug.Log("解锁下一个关卡:" + (tollgateIndex + 1));
                DataManager.desTollgateIndex = tollgateIndex + 1;
            }
        }
    }

    static public UnLockType loadUnlock(int tollgateIndex)
    {
        // A missing key reads as enum value 0.
        return (UnLockType)PlayerPrefs.GetInt("unlock" + DataManager.playerinfo.account + tollgateIndex, 0);
    }

    static public bool hasUnlockInfo(int tollgateIndex)
    {
        // Tells a never-saved stage apart from one whose stored grade equals the default.
        return PlayerPrefs.HasKey("unlock" + DataManager.playerinfo.account + tollgateIndex);
    }

    public void setPage(int section, int pageindex)
    {
        this.curSectionIndex = section;
        this.curSectionPageIndex = pageindex;
        resetPage();
    }

    /// <summary>
    /// Hides every page view, clears the selection and score, and builds only the current page from
    /// its first stage index. resetBaoXiangBtn runs after initView, so it reads whatever
    /// curpageScore holds once the view is built.
    /// </summary>
    public void resetPage()
    {
        Main.self.popui.hideYinaoHand();
        for (int i = 0; i < views.Length; i++)
        {
            views[i].hide();
        }
        curSelBtn = null;
        newimg.enabled = false;
        this.infoView.hide();
        curpageScore = 0;
        views[this.curSectionPageIndex].initView(curSectionIndex * getSectionBtnCount() + getCurSetionPageStartOffset());
        resetBaoXiangBtn();
        if (onResetPageEnd != null) onResetPageEnd();
    }

    /// <summary>
    /// Steps back within the section, or wraps to the last page of the previous section. Returns
    /// false only at section 0, page 0.
    /// </summary>
    private bool leftPage()
    {
        if (curSectionPageIndex > 0)
        {
            curSectionPageIndex--;
            resetPage();
            return true;
        }
        else if (curSectionIndex > 0)
        {
            curSectionIndex--;
            this.curSectionPageIndex = getLastPageIndex();
            resetPage();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Stays put but returns true when the current page starts within the last 8 configured stages.
    /// Otherwise it moves to the next page, or to page 0 of the next section while one exists.
    /// </summary>
    private bool rightPage()
    {
        if (isPageOutConifg())
        {
            return true;
        }
        if (curSectionPageIndex < views.Length - 1)
        {
            curSectionPageIndex++;
            resetPage();
            return true;
        }
        int maxSec = getMaxSetion();
        if (curSectionIndex < maxSec - 1)
        {
            curSectionIndex++;
            this.curSectionPageIndex = 0;
            resetPage();
            return true;
        }
        return false;
    }

    private bool isPageOutConifg()
    {
        // Example: with 40 stages configured, section 1 page 1 starts at 32 ≥ 32, so this is true.
        if ((curSectionIndex * getSectionBtnCount() + getCurSetionPageStartOffset()) >= (tollgateConfigLoader.Data.Count - 8)) return true;
        return false;
    }

    static public float DadishuScore(float score, float maxScore)
    {
        return score / maxScore;
    }

    static public float clickScore(float score, float maxScore)
    {
        return score / maxScore;
    }

    static public float saiCheScore(float score, float max)
    {
        return score / max;
    }

    static public float pkScore(float curBlood, float maxBlood)
    {
        float per = (float)curBlood / (float)maxBlood;
        // Maps remaining health to fixed bands. Example: 60 of 100 is 0.6, which gives 0.93; any
        // health above 0 but under 0.2 gives 0.69.
        if (per >= 0.75f)
        {
            per = 1;
        }
        else if (per >= 0.5f)
        {
            per = 0.93f;
        }
        else if (per >= 0.2f)
        {
            per = 0.89f;
        }
        else if (per > 0)
        {
            per = 0.69f;
        }
        else
        {
            per = 0;
        }
        return per;
    }

    static public float branchScore(int s, int maxBranch)
    {
        // Scales by 10 points per branch. Example: 35 with 4 branches gives 35 / 40 = 0.875.
        // Branch counts outside 1 to 5 log an error and score 0.
        switch (maxBranch)
        {
            case 5:
                return (float)s / 50f;
            case 4:
                return (float)s / 40f;
            case 3:
                return (float)s / 30f;
            case 2:
                return (float)s / 20f;
            case 1:
                return (float)s / 10f;
            default:
                Debug.LogError("error brachCount:" + maxBranch);
                return 0;
        }
    }

    static public float calculateTollgateScoreP(Dictionary<TollgateType, TollgateTypeScore> score)
    {
        float maxscore = 0;
        int count = 0;
        // Averages p over all mode entries. An empty dictionary scores 1 rather than dividing by
        // zero.
        foreach (var item in score.Values)
        {
            count++;
            maxscore += item.p;
        }
        if (count <= 0)
        {
            Debug.LogWarning("no score item");
            return 1;
        }
        else
        {
            return maxscore / (float)count;
        }
    }

    static public UnLockType calculateTollgateUnLockType(float p)
    {
        float maxscore = p;
        // Example: 0.5 is still locked, 0.6 normal, 0.85 good, 0.92 verygood, and 0.95 or more
        // beautiful.
        if (maxscore <= 0.5) return UnLockType.locked;
        if (maxscore < 0.7f) return UnLockType.normal;
        if (maxscore < 0.9f) return UnLockType.good;
        if (maxscore < 0.95f) return UnLockType.verygood;
        return UnLockType.beautiful;
    }

    static public UnLockType calculateTollgateUnLockType(Dictionary<TollgateType, TollgateTypeScore> score)
    {
        float maxscore = calculateTollgateScoreP(score);
        if (maxscore <= 0.5) return UnLockType.locked;
        if (maxscore < 0.7f) return UnLockType.normal;
        if (maxscore < 0.9f) return UnLockType.good;
        if (maxscore < 0.95f) return UnLockType.verygood;
        return UnLockType.beautiful;
    }

    public void EnterTollgateBtn()
    {
        // Without a selection a popup is shown. An enterable stage opens the enter window.
        // Otherwise low stamina is reported first, then a locked stage; if neither applies,
        // nothing is shown.
        if (curSelBtn == null)
        {
            PopWindow.showOKWindow("请选择要进入的关卡");
            return;
        }

        if (curSelBtn.canEnter())
        {
            Main.self.popui.hideYinaoHand();
            this.enterWindow.show(curSelBtn);
        }
        else
        {
            if (DataManager.playerinfo.tili.value < DataManager.gameconfig.saoDangUseTili)
            {
                PopWindow.showSelectWindow("体力不足，是否购买", (bool isok) =>
                {
                    if (isok)
                    {
                        Main.self.zuanshisc.show(false);
                    }
                });
            }
            else if (curSelBtn.unlocktype == UnLockType.locked)
            {
                PopWindow.showOKWindow("关卡未解锁");
            }
        }
    }

    public void leftpageBtn()
    {
        // A failed move disables this arrow, and a successful one re-enables the opposite arrow.
        if (!leftPage())
            leftbtn.interactable = false;
        else
            rightbtn.interactable = true;
    }

    public void rightpageBtn()
    {
        if (!rightPage())
            rightbtn.interactable = false;
        else
            leftbtn.interactable = true;
    }

    public void selectTollgateBtn(int tollgateIndex)
    {
        int selSecIndex = tollgateIndex / getSectionBtnCount();
        int otherTollgateCount = tollgateIndex % getSectionBtnCount();
        int newpageindex = 0;
        int pagebtn = 0;
        // Example: stage 37 gives section 1 and remainder 13, which is at least 8, so page 1 with
        // pagebtn 8. The slot is then 37 - 24 - 8 = 5.
        if (otherTollgateCount >= (pagebtn = getPageStartTollgateIndex(2)))
        {
            newpageindex = 2;
        }
        else if (otherTollgateCount >= (pagebtn = getPageStartTollgateIndex(1)))
        {
            newpageindex = 1;
        }
        else
        {
            pagebtn = 0;
            newpageindex = 0;
        }
        this.curSectionIndex = selSecIndex;
        this.curSectionPageIndex = newpageindex;
        // Saves before rebuilding, so reopening the screen returns to the selected stage's page.
        saveSelSection();
        saveSelPage();
        resetPage();

        int pbIndex = tollgateIndex - this.curSectionIndex * getSectionBtnCount() - pagebtn;

        // A slot outside the page's button list is caught and logged instead of thrown.
        try
        {
            views[curSectionPageIndex].tollgateBtnList[pbIndex].SelTollgate();
        }
        catch
        {
            Debug.LogError("selectTollgateBtn:" + pbIndex + "," + curSectionPageIndex + "," + tollgateIndex);
        }
    }

    /// <summary>
    /// Box 0 opens at 16 points, box 1 at 24, and box 2 only at exactly 32. Any other index shows
    /// an error popup.
    /// </summary>
    public bool checkHasBaoXiang(int bxIndex)
    {
        if (bxIndex == 0)
        {
            if (TollgateMGR.curpageScore < 16)
                return false;
        }
        else if (bxIndex == 1)
        {
            if (TollgateMGR.curpageScore < 24)
                return false;
        }
        else if (bxIndex == 2)
        {
            if (TollgateMGR.curpageScore != 32)
                return false;
        }
        else
        {
            PopWindow.showOKWindow("error bxindex:" + bxIndex);
            return false;
        }
        return true;
    }

    /// <summary>
    /// True means this page's box is already claimed. A page past the array's end counts as
    /// unclaimed.
    /// </summary>
    private bool checkCanLQBaoXiang(int bxIndex)
    {
        int curpageindex = getCurPageIndex();
        if (DataManager.pageAwardHasLingqu.Length > curpageindex && DataManager.pageAwardHasLingqu[curpageindex][bxIndex])
        {
            return true;
        }
        return false;
    }

    private void resetBaoXiangBtn()
    {
        lingjiangBar.setPersent(TollgateMGR.curpageScore, 32);
        lingjiangValue.text = TollgateMGR.curpageScore.ToString();

        setBXState(0);
        setBXState(1);
        setBXState(2);
    }

    /// <summary>
    /// Each box is disabled below its threshold. Above it, the box shows as claimed or as claimable
    /// depending on the record.
    /// </summary>
    void setBXState(int index)
    {
        if (checkHasBaoXiang(index))
        {
            if (checkCanLQBaoXiang(index))
            {
                lingjiangBtns[index].setHasLingqu();
            }
            else
            {
                lingjiangBtns[index].setCanLingqu();
            }
        }
        else
        {
            lingjiangBtns[index].setDisable();
        }
    }

    public bool hasCanLingquBX(int index)
    {
        return lingjiangBtns[index].isCanLingqu() ? true : false;
    }

    /// <summary>
    /// Grants the item locally, shows it after 0.2 s, and sends the claim. checkPageAwardStates
    /// runs before the flag is set, so a page past the array's end gets a row first.
    /// </summary>
    public void onGetJiangli16()
    {
        lingjiangBtns[0].setLingquAnim();
        var pd = Main.self.pack.addCommodity(DataManager.gameconfig.stageStarAwardId1, DataManager.gameconfig.stageStarBoxNum1);
        FuncTask.doOnceAfter(0.2f, () =>
        {
            Main.self.popui.huoqutishi.show(new MyPackData[] { pd });
        });
        // Same value as getCurPageIndex.
        int curpageindex = curSectionIndex * 3 + curSectionPageIndex;
        var req = new ReqPageAward();
        req.btnIndex = 0;
        req.pageindex = curpageindex;
        Net2.sendMSG(talrono.evderex.eCommand.reqPageAward, req);
        checkPageAwardStates(curpageindex);
        DataManager.pageAwardHasLingqu[curpageindex][0] = true;
    }

    /// <summary>
    /// Same sequence as onGetJiangli16, for box 1 and the second award.
    /// </summary>
    public void onGetJiangli24()
    {
        lingjiangBtns[1].setLingquAnim();
        var pd = Main.self.pack.addCommodity(DataManager.gameconfig.stageStarAwardId2, DataManager.gameconfig.stageStarBoxNum2);
        FuncTask.doOnceAfter(0.2f, () =>
        {
            Main.self.popui.huoqutishi.show(new MyPackData[] { pd });
        });
        int curpageindex = curSectionIndex * 3 + curSectionPageIndex;
        var req = new ReqPageAward();
        req.btnIndex = 1;
        req.pageindex = curpageindex;
        Net2.sendMSG(talrono.evderex.eCommand.reqPageAward, req);
        checkPageAwardStates(curpageindex);
        DataManager.pageAwardHasLingqu[curpageindex][1] = true;
    }

    /// <summary>
    /// Same sequence as onGetJiangli16, for box 2 and the third award.
    /// </summary>
    public void onGetJiangli32()
    {
        lingjiangBtns[2].setLingquAnim();
        var pd = Main.self.pack.addCommodity(DataManager.gameconfig.stageStarAwardId3, DataManager.gameconfig.stageStarBoxNum3);
        FuncTask.doOnceAfter(0.2f, () =>
        {
            Main.self.popui.huoqutishi.show(new MyPackData[] { pd });
        });
        int curpageindex = curSectionIndex * 3 + curSectionPageIndex;
        var req = new ReqPageAward();
        req.btnIndex = 2;
        req.pageindex = curpageindex;
        Net2.sendMSG(talrono.evderex.eCommand.reqPageAward, req);
        checkPageAwardStates(curpageindex);
        DataManager.pageAwardHasLingqu[curpageindex][2] = true;
    }

    /// <summary>
    /// Replaces the array only when it is too short. Example: length 5 and page 7 gives
    /// Math.Max(15, 8) = 15 rows.
    /// </summary>
    void checkPageAwardStates(int pageindex)
    {
        if (DataManager.pageAwardHasLingqu.Length <= pageindex)
        {
            // Grows by 10 pages past the current length, or further if the page needs it. Existing
            // rows are kept and new pages start with all three boxes unclaimed.
            int newPageCount = Math.Max(DataManager.pageAwardHasLingqu.Length + 10, pageindex + 1);
            bool[][] newb = new bool[newPageCount][];
            for (int i = 0; i < newb.Length; i++)
            {
                if (DataManager.pageAwardHasLingqu.Length > i)
                {
                    newb[i] = DataManager.pageAwardHasLingqu[i];
                }
                else
                {
                    newb[i] = new bool[3] { false, false, false };
                }
            }
            DataManager.pageAwardHasLingqu = newb;
        }
    }
}
