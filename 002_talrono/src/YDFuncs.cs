/*
 * A numbered sequence of prompts is driven here from the saved DataManager.yindaoStep.
 * checkYindaoStepMain and checkYDStepTMGR read that step and start the matching handler. The low
 * steps chain plain calls by passing the next method as the action to Main.self.ydct.show. Steps
 * from 30 up run as coroutines on FuncTask.self, kept in dyd or dyd70 so that a repeat dispatch
 * while one is running starts nothing. Each stage saves the next step number before moving on, so
 * a later dispatch resumes from there. It then either starts the next coroutine itself or clears
 * dyd and calls the dispatcher again.
 */
using UnityEngine;
using System.Collections;

public static class YDFuncs
{
    /// <summary>
    /// Holds the running coroutine for steps 30 and up. Every dispatch case starts one only while
    /// this is null. A finished coroutine either overwrites it with the next one, as yd30 does with
    /// yd40, or sets it to null before handing off.
    /// </summary>
    public static Coroutine dyd;

    /// <summary>
    /// Holds the running checkYD70 coroutine, so that opening the stage list again does not start
    /// a second one.
    /// </summary>
    public static Coroutine dyd70;

    #region 引导点击任务
    /// <summary>
    /// Shows the "rc" key with ac as the follow-up action. Cases 8, 9, 15 and 16 and closeRW14 use
    /// it to put one more prompt in front of a chain.
    /// </summary>
    public static void clickRC(System.Action ac)
    {
        Main.self.ydct.show("rc", ac);
    }
    #endregion

    #region 引导点击抽卡
    public static void clickKaPai1(System.Action ac)
    {
        Main.self.ydct.show("kapai", ac);
    }
    #endregion

    #region 判断是否是选中该关卡
    /// <summary>
    /// Returns true only when TollgateMGR.self exists, it has a selected button, and that button's
    /// config key equals key. A null manager or no selection gives false instead of throwing.
    /// </summary>
    static bool hasSelTollgate(int key)
    {
        if (TollgateMGR.self != null
            && TollgateMGR.self.curSelBtn != null
            && TollgateMGR.self.curSelBtn.config.key == key)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion
    #region 打开副本
    /// <summary>
    /// Same "tmgr" prompt as toTollgateMGR, followed by setFree on the same ydct. setFree is called
    /// after show, so it applies to the prompt just shown.
    /// </summary>
    public static void toTollgateMGRZiYou()
    {
        Main.self.ydct.show("tmgr", null);
        Main.self.ydct.setFree();
    }

    public static void toTollgateMGR()
    {
        Main.self.ydct.show("tmgr", null);
    }
    #endregion

    #region 关卡界面 进入关卡
    /// <summary>
    /// The three tollgateEnter variants share the "enterfree" key. They differ only in the
    /// follow-up action and in whether setFree or setBtnModelDown comes after.
    /// </summary>
    static void tollgateEnterFree()
    {
        Main.self.ydct.show("enterfree", null);
        Main.self.ydct.setFree();
    }
    static void tollgateEnter(System.Action ac)
    {
        Main.self.ydct.show("enterfree", ac);
        Main.self.ydct.setBtnModelDown();
    }


    /// <summary>
    /// The action sets Main.self.tollgate.hideBack before closing the prompt. sel7 and sel8 reach
    /// this once their stage is selected.
    /// </summary>
    static void tollgateEnterHideBack()
    {
        Main.self.ydct.show("enterfree", () =>
        {
            Main.self.tollgate.hideBack = true;
            Main.self.ydct.close();
        });
        Main.self.ydct.setBtnModelDown();
    }
    #endregion

    #region 日程合成任务
    /// <summary>
    /// Scans DataManager.renwuList in order and returns on the first entry with key 25 and dostate
    /// 1. An empty list gives false.
    /// </summary>
    public static bool hasHeChengRW()
    {
        foreach (var one in DataManager.renwuList)
        {
            if (one.key == 25 && one.dostate == 1)
            {
                return true; 
            }
        }
        return false;
    }
    #endregion

    #region 日程 是否有可领取的任务
    /// <summary>
    /// True as soon as any entry has type 3 and dostate 2. ydCJ, chengjiuHC6 and chengJiulingQu14
    /// branch on this.
    /// </summary>
    public static bool hasNoLingquChengjiu()
    {
        foreach (var one in DataManager.renwuList)
        {
            if (one.type == 3 && one.dostate == 2)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Counts entries that meet the same type 3, dostate 2 test. For example, three such entries
    /// give 3, and an empty list gives 0.
    /// </summary>
    static int getNoLingquChengJiuN()
    {
        int n = 0;
        foreach (var one in DataManager.renwuList)
        {
            if (one.type == 3 && one.dostate == 2)
            {
                n++;
            }
        }
        return n;
    }
    #endregion

    #region 主页引导阶段判断
    /// <summary>
    /// Returns true for every step it handles and false for any other value, such as 17, 20 to 29
    /// or 160. Steps 60 and 130 are plain calls rather than coroutines, and their prompts end in
    /// checkyd and checkNext, which dispatch again.
    /// </summary>
    public static bool checkYindaoStepMain()
    {
        switch (DataManager.yindaoStep)
        {
            case 2:
                // Step 2 skips the prompts and enters stage 0 directly.
                TollgateEnterWindow.EnterTollgate(0);
                return true;
            // Steps 3 and 4 do the same thing: hide the main page and show the stage list.
            case 3: Main.self.hide(); TollgateMGR.show(false); return true;
            case 4: Main.self.hide(); TollgateMGR.show(false); return true;
            case 5:
                //对白界面
                Main.self.yindaoDuibai.show(() =>
                {
                    Main.self.ShowSelNvpu();
                }); Main.self.yindaoDuibai.onDuiBai = (index) =>
                    {
                        if (index == 1)
                        {
                            Main.self.yindaoDuibai.GetComponent<Animator>().Play("doudong");
                        }
                    }; return true;
            case 6: clickRichengBiao(); return true;
            case 7: clickRCBtn7(); return true;
            // Step 8 chains rc, then kapai, then clickChat. Step 9 chains rc, then kapai1, then
            // shengji.
            case 8: clickRC(clickKaPai); return true;
            case 9: clickRC(() => { clickKaPai1(shengji); }); return true;
            case 10: showDuiHua10(DataManager.useNvPu); return true;
            case 11: clickMaoxianBtn11(); return true;
            case 12: clickMaoxianBtn12(); return true;
            case 13: clickMaoxianBtn13(); return true;
            case 14: showDuiHua14(); return true;
            case 15: clickRC(clickCard15); return true;
            case 16: clickRC(() => { clickKaPai1(shengpin16); }); return true;
            case 18: toTollgateMGR(); return true;
            case 19: toTollgateMGR(); return true;
            // Each coroutine case checks dyd first, so calling the dispatcher twice on the same
            // step starts only one coroutine.
            case 30: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd30()); return true;
            case 40: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd40()); return true;
            case 50: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd50()); return true;
            case 60: yd60(); return true;
            case 70: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd70()); return true;
            case 80: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd80()); return true;
            case 90: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd90()); return true;
            case 100: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd100()); return true;
            case 110: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd110()); return true;
            case 120: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd120()); return true;
            case 130: yd130(); return true;
            case 140: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd140()); return true;
            case 150: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd150()); return true;
            default:
                return false;
        }
    }
    #endregion

    public static void checkYDStepTMGR() {
        // Dispatch used from the stage list. Only steps 70, 80, 90 and 100 start anything; any
        // other step does nothing. Steps 80 to 100 share dyd with checkYindaoStepMain, so
        // whichever caller comes first owns the coroutine.
        switch (DataManager.yindaoStep)
        {
            // This call is guarded by dyd70, not dyd. checkYD70 therefore rechecks the saved step itself.
            case 70: if (dyd70 == null) dyd70 = FuncTask.self.StartCoroutine(checkYD70()); break;
            case 80: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd80()); break;
            case 90: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd90()); break;
            case 100: if (dyd == null) dyd = FuncTask.self.StartCoroutine(yd100()); break;
        }
    }
    #region 点击副本页面
    #region 点击副本二级页面一

    /// <summary>
    /// Both branches show "t31". If stage key 1 is already selected, the follow-up skips straight
    /// to selT2Enter; otherwise selT2OK shows "t311" first. selT3, selT4 and selT5 follow the same
    /// pattern with keys 2, 3 and 4.
    /// </summary>
    public static void selT2()
    {
        if (hasSelTollgate(1))//判断选中副本
        {
            Main.self.ydct.show("t31", selT2Enter);
            Main.self.ydct.setBtnModelDown();
        }
        else
        {
            Main.self.ydct.show("t31", selT2OK);
            Main.self.ydct.setBtnModelDown();
        }

    }
    public static void selT2OK()
    {
        Main.self.ydct.show("t311", selT2Enter);
        Main.self.ydct.setBtnModelDown();
    }

    public static void selT2Enter()
    {
        Main.self.ydct.show("t312", null);

    }
    #endregion
    #region 关卡一通关提示
    public static void yindao33()
    {
        Main.self.ydct.show("t33", null);
    }
    #endregion
    #region 选择副本三级页面
    public static void selT3()
    {
        if (hasSelTollgate(2))//判断选中副本
        {
            Main.self.ydct.show("t41", selT3Enter);
            Main.self.ydct.setBtnModelDown();
        }
        else
        {
            Main.self.ydct.show("t41", selT3Ok);
            Main.self.ydct.setBtnModelDown();
        }
    }
    public static void selT3Ok()
    {
        Main.self.ydct.show("t411", selT3Enter);
        Main.self.ydct.setBtnModelDown();
    }

    public static void selT3Enter()
    {
        Main.self.ydct.show("t412", null);
    }
    #endregion
    #endregion

    #region 点击日成表
    /// <summary>
    /// The key is chosen by DataManager.useNvPu. "yujie" gives t601, "yinv" gives t602, and any
    /// other value, null included, gives t603. All three play the clip at "nvpu/&lt;useNvPu&gt;/2".
    /// C# concatenation turns a null name into "nvpu//2".
    /// </summary>
    public static void richengDes()
    {
        if (DataManager.useNvPu == "yujie")
        {
            Main.self.ydct.show("t601", clickRichengBiao); Main.self.ydct.setBackWhite(); Music.PlayAudioOnce("nvpu/" + DataManager.useNvPu + "/2",-1);
        }
        else if (DataManager.useNvPu == "yinv")
        {
            Main.self.ydct.show("t602", clickRichengBiao); Main.self.ydct.setBackWhite();
            Music.PlayAudioOnce("nvpu/" + DataManager.useNvPu + "/2", -1);
        }
        else {
            Main.self.ydct.show("t603", clickRichengBiao); Main.self.ydct.setBackWhite();
            Music.PlayAudioOnce("nvpu/" + DataManager.useNvPu + "/2", -1);
        }

    }
    #endregion

    #region 主页引导任务和成就
    public static void clickRichengBiao()
    {
        // animBtnsShow runs after the prompt is shown, and ydCJ is queued as its follow-up.
        Main.self.ydct.show("t61", ydCJ);

        Main.self.animBtnsShow();
    }

    public static void ydCJ()
    {
        // If a type 3, dostate 2 entry exists, t63 is shown, and chengjiuHC6 then does nothing
        // because its own check fails. Without such an entry, chengjiuHC6 chooses between the
        // merge prompt and closeRW.
        Main.self.ydct.show("t62", () =>
        {
            if (YDFuncs.hasNoLingquChengjiu())
            {
                ydChengJiulingQu();
            }
            chengjiuHC6();
        });
    }

    public static void ydChengJiulingQu()
    {
        Main.self.ydct.show("t63", null);
    }

    /// <summary>
    /// Acts only when no type 3, dostate 2 entry remains. If renwu key 25 is at dostate 1, the t63
    /// action saves step 7, closes renwu and opens role cultivation. Otherwise it goes to closeRW.
    /// </summary>
    public static void chengjiuHC6()
    {
        if (!hasNoLingquChengjiu())
        {
            if (YDFuncs.hasHeChengRW())
            {
                Debug.Log("领取合成任务");
                Main.self.ydct.show("t63", () =>
                {
                    DataManager.saveYindaoStep(7);
                    Main.self.mainpage.renwu.closeBtn();
                    Main.self.OpenRoleCultivate();
                });//锁屏点领取
                // setCenterStopRay is applied after show, to the t63 prompt just opened.
                Main.self.ydct.setCenterStopRay();
            }
            else
            {

                closeRW();
            }
        }
    }

    public static void closeRW()
    {
        // Step 7 is saved before clickRCBtn7 runs, so a later dispatch lands on case 7, which
        // shows the same t71 prompt.
        Main.self.ydct.show("t64", () =>
        {
            DataManager.saveYindaoStep(7);
            YDFuncs.clickRCBtn7();
        });
    }

    public static void clickRCBtn7()
    {
        Main.self.ydct.show("t71", null);
        Main.self.ydct.setBackWhite();
    }

    public static void ydKaPaiHecheng()
    {
        Main.self.ydct.show("t72", null);
    }

    public static void heChengOK()
    {
        // Saving step 8 first means that a later dispatch resumes at case 8, which routes back to
        // clickChat through rc and kapai.
        Main.self.ydct.show("t73", () =>
        {
            DataManager.saveYindaoStep(8);
            clickChat();
        });
    }

    public static void clickKaPai()
    {
        Main.self.ydct.show("kapai", clickChat);
    }
    #endregion
    #region 聊天提醒
    public static void clickChat()
    {
        Main.self.ydct.show("t82", selChat);
    }

    public static void selChat()
    {
        Main.self.ydct.show("t83", null);
    }

    public static void endChat()
    {
        shengji();
    }

    /// <summary>
    /// shengji, songli, selLiwu, selMax and zengsong form one chain, each handing the next method
    /// to show as its action.
    /// </summary>
    public static void shengji()
    {
        Main.self.ydct.show("t91", songli);
    }

    #endregion
    #region 赠送礼物
    public static void songli()
    {
        Main.self.ydct.show("t92", selLiwu);
    }
    #region 选择礼物界面
    public static void selLiwu()
    {
        Main.self.ydct.show("t93", selMax);
    }

    public static void selMax()
    {
        { Main.self.ydct.show("t931", zengsong); }
    }
    #endregion 选择礼物界面

    public static void zengsong()
    {
        // The final action stops UI input through PopWindow, saves step 10 and closes the prompt.
        // Case 10 resumes at showDuiHua10.
        Main.self.ydct.show("t94", () =>
        {
            PopWindow.stopUIInput();
            DataManager.saveYindaoStep(10);
            Main.self.ydct.close();
        });
    }
    #region 羁绊
    public static void clickXiHao()
    {
        Main.self.ydct.show("t95", null);
    }
    #endregion 羁绊

    /// <summary>
    /// setStopInput is paired with cancelStopInput in cancelInput. Both act on the same ydct that
    /// shows t951.
    /// </summary>
    public static void stopInput()
    {
        Main.self.ydct.show("t951", null);
        Main.self.ydct.setBackWhite();
        Main.self.ydct.setStopInput();
    }

    public static void cancelInput()
    {
        Main.self.ydct.cancelStopInput();
    }

    /// <summary>
    /// Chains t96, then t99 in goRC, then t100 in goMain, then showDuiHua10 with the current
    /// useNvPu. Input modes are set after the first show.
    /// </summary>
    public static void showClickTishi()
    {
        Main.self.ydct.show("t96", goRC);
        Main.self.ydct.setBackWhite();
        Main.self.ydct.setAnyPointDown();
        Main.self.ydct.setBackRayFalse();
    }

    public static void goRC()
    {
        Main.self.ydct.show("t99", goMain);
    }

    public static void goMain()
    {
        Main.self.ydct.show("t100", () =>
        {
            showDuiHua10(DataManager.useNvPu);
        });
    }

    /// <summary>
    /// The key is chosen from np, but the audio path reads DataManager.useNvPu. Both callers here
    /// pass useNvPu, so the two agree. Every branch saves 11 before clickMaoxianBtn11, which
    /// matches case 11.
    /// </summary>
    public static void showDuiHua10(string np)
    {
        if (np == "yujie")
        {
            Main.self.ydct.show("t101", () =>
            {
                DataManager.saveYindaoStep(11);
                clickMaoxianBtn11();
            });
        }
        else if (np == "yinv")
        {
            Main.self.ydct.show("t102", () =>
           {

               DataManager.saveYindaoStep(11);
               clickMaoxianBtn11();
           }
           );
        }
        else
        {
            Main.self.ydct.show("t103", () =>
            {

                DataManager.saveYindaoStep(11);
                clickMaoxianBtn11();
            }
            );
        }
         // Audio and setBackWhite run after whichever prompt was shown, for all three branches.
         Music.PlayAudioOnce("nvpu/" + DataManager.useNvPu + "/3", -1);
        Main.self.ydct.setBackWhite();
    }
    public static void clickMaoxianBtn11()
    {
        Main.self.ydct.show("t111", selT4);
        Main.self.ydct.setBackWhite();
    }


    //打开冒险副本--引导２
    public static void selT4()
    {
        if (hasSelTollgate(3))
        {
            Main.self.ydct.show("t112", selT4Enter);
            Main.self.ydct.setBtnModelDown();
        }
        else
        {
            
            Main.self.ydct.show("t112", selT4OK);
            Main.self.ydct.setBtnModelDown();
        }

    }
    public static void selT4OK()
    {
        Main.self.ydct.show("t113", selT4Enter);
        Main.self.ydct.setBtnModelDown();
    }

    public static void selT4Enter()
    {
        Main.self.ydct.show("t114", null);

    }
    //前往淘宝
    public static void selTaobao()
    {
        Main.self.ydct.show("t115", null);
    }
    //购买伸腿买票
    public static void selShenTui()
    {
        Main.self.ydct.show("t116", buyShenTui);
    }
    public static void buyShenTui()
    {
        Main.self.ydct.show("t117", selBack);
    }
    public static void selBack()
    {
        Main.self.ydct.show("t118", selUse);
    }
    public static void selUse()
    {
        Main.self.ydct.show("t119", null);
    }
    public static void clickMaoxianBtn12()
    {
        Main.self.ydct.show("t1201", selT5);
        Main.self.ydct.setBackWhite();
    }
    public static void selT5()
    {
        if (hasSelTollgate(4))
        {
            Main.self.ydct.show("t121", selT5Enter);
            Main.self.ydct.setBtnModelDown();
        }
        else
        {

            Main.self.ydct.show("t121", selT5OK);
            Main.self.ydct.setBtnModelDown();
        }
    }
    public static void selT5OK()
    {
        Main.self.ydct.show("t122", selT5Enter);
    }
    public static void selT5Enter()
    {
        Main.self.ydct.show("t123", null);
    }

    public static void clickMaoxianBtn13()
    {
        Main.self.ydct.show("t1301", selT6);
        Main.self.ydct.setBackWhite();
    }

    /// <summary>
    /// If stage 5 is not selected, the follow-up is selT6 itself, so t131 is shown again until the
    /// selection matches. Then selT6Enter shows t133.
    /// </summary>
    public static void selT6()
    {
        if (hasSelTollgate(5))
        {
            Main.self.ydct.show("t131", selT6Enter);
            Main.self.ydct.setBtnModelDown();
        }
        else
        {
            Main.self.ydct.show("t131", selT6);
            Main.self.ydct.setBtnModelDown();
        }
    }
    public static void selT6Enter()
    {
        Main.self.ydct.show("t133", null);
    }

    public static void showYDIMGCarRun(System.Action ac)
    {
        Main.self.ydct.show("t134", ac);
    }

    /// <summary>
    /// animBtnsShow runs before the prompt. The key is chosen by useNvPu as t141, t1401 or t1402,
    /// and then the "/11" clip plays.
    /// </summary>
    public static void showDuiHua14()
    {
        Main.self.animBtnsShow();
        if (DataManager.useNvPu == "yujie")
        {
            Main.self.ydct.show("t141", openRiCheng); Main.self.ydct.setBackWhite();
        }
        else if (DataManager.useNvPu == "yinv")
        {
            Main.self.ydct.show("t1401", openRiCheng);
            Main.self.ydct.setBackWhite();
        }
        else
        {
            Main.self.ydct.show("t1402", openRiCheng);
            Main.self.ydct.setBackWhite();
        }
        Music.PlayAudioOnce("nvpu/" + DataManager.useNvPu + "/11", -1);

    }

    public static void openRiCheng()
    {
        Main.self.ydct.show("t142", ClickChengJiu);
    }

    public static void ClickChengJiu()
    {
        Main.self.ydct.show("t143", chengJiulingQu14);
    }

    /// <summary>
    /// With a pending type 3, dostate 2 entry, only t144 is shown and nothing follows. Otherwise
    /// closeRW14 moves on.
    /// </summary>
    public static void chengJiulingQu14()
    {
        if (hasNoLingquChengjiu())
        {
            Main.self.ydct.show("t144", null);
        }
        else
        {
            closeRW14();
        }
    }

    public static void closeRW14()
    {
        // Step 15 is saved before t145, whose action runs rc and then clickCard15, the same path
        // as case 15.
        DataManager.saveYindaoStep(15);
        Main.self.ydct.show("t145", () => { clickRC(clickCard15); });
    }

    public static void clickCard15()
    {
        Main.self.ydct.show("t151", clickXingji15);
    }

    public static void clickXingji15()
    {
        Main.self.ydct.show("t152", shengXing15);

    }

    public static void shengXing15()
    {
        Main.self.ydct.show("t153", null);
    }

    /// <summary>
    /// Only clickZB1 is chained from shengpin16. clickZB11 and clickZB2 to clickZB6 each show a
    /// single key with no follow-up.
    /// </summary>
    public static void shengpin16()
    {
        Main.self.ydct.show("t161", clickZB1);
    }

    public static void clickZB1()
    {
        Main.self.ydct.show("t162", null);
    }

    public static void clickZB11()
    {
        Main.self.ydct.show("t1621", null);
    }

    public static void clickZB2()
    {
        Main.self.ydct.show("t163", null);
    }

    public static void clickZB3()
    {
        Main.self.ydct.show("t164", null);
    }

    public static void clickZB4()
    {
        Main.self.ydct.show("t165", null);
    }

    public static void clickZB5()
    {
        Main.self.ydct.show("t166", null);
    }

    public static void clickZB6()
    {
        Main.self.ydct.show("t167", null);
    }

    public static void clickSPBtn()
    {
        // Step 18 is saved before t168, so a later dispatch goes to case 18 and toTollgateMGR.
        DataManager.saveYindaoStep(18);
        Main.self.ydct.show("t168", null);
    }

    public static void backtoRc16()
    {
        Main.self.ydct.show("t169", goMain16);
    }

    public static void goMain16()
    {
        Main.self.ydct.show("t1610", null);
    }


    /// <summary>
    /// sel7 and sel8 repeat their own prompt, t182 or t192, until stage 6 or 7 is selected. Then
    /// they go to tollgateEnterHideBack.
    /// </summary>
    public static void sel7()
    {
        if (hasSelTollgate(6))
        {
            Main.self.ydct.show("t182", tollgateEnterHideBack);
            Main.self.ydct.setBtnModelDown();
        }
        else
        {
            Main.self.ydct.show("t182", sel7);
            Main.self.ydct.setBtnModelDown();
        }
    }
    public static void sel8()
    {
        if (hasSelTollgate(7))
        {
            Main.self.ydct.show("t192", tollgateEnterHideBack);
            Main.self.ydct.setBtnModelDown();
        }
        else
        {
            Main.self.ydct.show("t192", sel8);
            Main.self.ydct.setBtnModelDown();
        }
    }

    public static IEnumerator yd30()
    {
        // If the main page is showing, the tmgr prompt comes first. The coroutine then waits for
        // tollgatemgr.hasInitEnd before checking anything.
        if (Main.self.hasShow())
        {
            yield return Main.self.ydct.show2("tmgr", null);
            Main.self.ydct.close();
        }
        yield return new WaitUntil(() => Main.self.tollgatemgr.hasInitEnd);

        //开始宝箱
        if (Main.self.tollgatemgr.hasCanLingquBX(0))
        {
            yield return Main.self.ydct.show2("t32clickBaoxiang0", null);
            Main.self.ydct.close();
            yield return null;
            yield return null;
            yield return new WaitUntil(() => Main.self.popui.huoqutishi.hasShow());
            yield return new WaitWhile(() => Main.self.popui.huoqutishi.hasShow());
        }
        if (Main.self.tollgatemgr.hasCanLingquBX(1))
        {
            yield return Main.self.ydct.show2("t32clickBaoxiang1", null);
            Main.self.ydct.close();
            yield return null;
            yield return null;
            yield return new WaitUntil(() => Main.self.popui.huoqutishi.hasShow());
            yield return new WaitWhile(() => Main.self.popui.huoqutishi.hasShow());
        }
        if (Main.self.tollgatemgr.hasCanLingquBX(2))
        {
            yield return Main.self.ydct.show2("t32clickBaoxiang2", null);
            Main.self.ydct.close();
            yield return null;
            yield return null;
            yield return new WaitUntil(() => Main.self.popui.huoqutishi.hasShow());
            yield return new WaitWhile(() => Main.self.popui.huoqutishi.hasShow());
        }

        // Saving 40 before the back prompts means that a later dispatch starts yd40 through case
        // 40.
        DataManager.saveYindaoStep(40);//抽卡
        yield return Main.self.ydct.show2("t32backToMain", null);//抽卡
        // t32backToMain is shown once, then up to twice more while the main page is still not
        // showing, so at most three times.
        if (!Main.self.hasShow())
        {
            yield return Main.self.ydct.show2("t32backToMain", null);//抽卡
        }
        if (!Main.self.hasShow())
        {
            yield return Main.self.ydct.show2("t32backToMain", null);//抽卡
        }
        // dyd is handed straight to yd40 rather than cleared, so no dispatch can start a second
        // yd40 in between.
        dyd = FuncTask.self.StartCoroutine(yd40());
    }
    public static IEnumerator yd40()
    {
        Main.self.animBtnsShow();
        yield return Main.self.ydct.show2("t32openChouKa", null);
        // Waits until ck is showing before the single-draw prompt. After each draw, it waits while
        // isInChouKaAction holds.
        yield return new WaitUntil(() => Main.self.ck.hasShow());
        yield return Main.self.ydct.show2("t32clickOne", null);
        Main.self.ydct.close();
        WaitWhile waitcone = new WaitWhile(() => Main.self.ck.isInChouKaAction());
        yield return waitcone;
        yield return Main.self.ydct.show2("t32clickTen", null);
        Main.self.ydct.close();
        WaitWhile waitten = new WaitWhile(() => Main.self.ck.isInChouKaAction());
        yield return waitten;
        DataManager.saveYindaoStep(50);
        yield return Main.self.ydct.show2("t32ToMain", null);//回到主页点击日成成就
        dyd = FuncTask.self.StartCoroutine(yd50());
    }
    public static IEnumerator yd50()
    {
        Main.self.animBtnsShow();
        yield return Main.self.ydct.show2("t34RiChengBtn", null);
        yield return Main.self.ydct.show2("t34ChengJiuBtn", null);
        // The pchengjiu pack is reordered before hasHongDian is read. The third out value, cj2,
        // decides whether to show the claim prompt.
        Main.self.mainpage.renwu.reOrderPack(Main.self.mainpage.renwu.pchengjiu);
        bool rc1, tz3, cj2;
        Main.self.mainpage.renwu.hasHongDian(out rc1, out tz3, out cj2);//如果有成就领取，先领取
        if (cj2) {
            yield return Main.self.ydct.show2("t34ChengjiuLQ", null); 
            // The lambda receives the third out value in b, so this waits until the same flag as
            // cj2 clears.
            WaitWhile wcj = new WaitWhile(() => { bool a, b, c; Main.self.mainpage.renwu.hasHongDian(out a, out c, out b); return b; }); yield return wcj;
        }
        DataManager.saveYindaoStep(60);
        yield return Main.self.ydct.show2("t34CloseRW", null);
        // dyd is cleared because yd60 ends in checkyd and then the dispatcher, whose case 70 can
        // start yd70 only while dyd is null.
        dyd = null;
        yd60();
    }

    public static void yd60()
    {
        // Key t17901, t17902 or t17903 is chosen by useNvPu. Each branch adds setAnyPointDown and
        // ends in checkyd.
        if (DataManager.useNvPu == "yujie")
        {
            Main.self.ydct.show("t17901", checkyd);
            Main.self.ydct.setBackWhite();
            Main.self.ydct.setAnyPointDown();
        }
        else if (DataManager.useNvPu == "yinv")
        {
            Main.self.ydct.show("t17902", checkyd);
            Main.self.ydct.setBackWhite();
            Main.self.ydct.setAnyPointDown();
        }
        else
        {
            Main.self.ydct.show("t17903", checkyd);
            Main.self.ydct.setBackWhite();
            Main.self.ydct.setAnyPointDown();
        }
    }

    static void checkyd()
    {
        DataManager.saveYindaoStep(70);
        YDFuncs.checkYindaoStepMain();
    }
    /// <summary>
    /// Clears dyd once the stage list is showing. From there checkYDStepTMGR's case 70 drives
    /// checkYD70 under dyd70.
    /// </summary>
    public static IEnumerator yd70()
    {
        yield return Main.self.ydct.show2("OpenTMGR", null);
        yield return new WaitUntil(()=> Main.self.tollgatemgr.hasShow());
        dyd = null;
    }
    /// <summary>
    /// Acts only if the step is still 70. It opens section 0 page 1, waits for the enter window to
    /// become active, and sets hideBack. It then waits until sc.hasCrossSate(8), saves 80, clears
    /// dyd and dispatches, which starts yd80. dyd70 is cleared whether or not the step matched.
    /// </summary>
    static IEnumerator checkYD70()
    {
        if (DataManager.yindaoStep == 70) {
            Main.self.tollgatemgr.setPage(0, 1);
            yield return Main.self.ydct.show2("t70_sel9", null);
            yield return new WaitWhile(() => Main.self.tollgatemgr.enterWindow.gameObject.activeSelf == false);
            yield return Main.self.ydct.show2("TGMREnter", null);
            Main.self.ydct.close();
            Main.self.tollgate.hideBack = true;
            yield return new WaitUntil(() => Main.self.sc.hasCrossSate(8));
            DataManager.saveYindaoStep(80);
            dyd = null;
            YDFuncs.checkYindaoStepMain();
        }
        dyd70 = null;
    }
    public static IEnumerator yd80()
    {
        // Each pass runs the three phases for stage 9. A pass that does not cross the stage leaves
        // the step at 80, so the loop repeats.
        while (DataManager.yindaoStep == 80)
        {
            yield return tollgateFreeYD(9, "t80_sel10", 90);
        }
        dyd = null;
    }


    /// <summary>
    /// Runs in order: open the stage list from the main page, select and enter stage tkey, then
    /// check the result. For example, yd90 passes 10, "t90_sel11" and 100.
    /// </summary>
    static IEnumerator tollgateFreeYD(int tkey, string ydkey, int nextYD)
    {
        yield return checkOpenTMGR();
        yield return checkOpenTollgate(ydkey, tkey);
        yield return checkTollgateRe(tkey, nextYD);
    }

    static IEnumerator checkOpenTMGR()
    {
        // Repeats the OpenTMGR prompt, with setFree as its action, for as long as the main page
        // shows and zuanshisc is inactive.
        while (Main.self.hasShow() && Main.self.zuanshisc.gameObject.activeSelf == false)
        {
            yield return Main.self.ydct.show2("OpenTMGR", () => { Main.self.ydct.setFree(); });
            Main.self.ydct.close();
        }
    }
    static IEnumerator checkOpenTollgate(string selkey, int tkey)
    {
        // Prompts only while the list is on section 0, page 1. On any other page the whole
        // coroutine ends at once.
        while (Main.self.tollgatemgr.hasShow() && Main.self.tollgatemgr.enterWindow.hasShow() == false)
        {
            if (Main.self.tollgatemgr.curSectionIndex == 0 && Main.self.tollgatemgr.curSectionPageIndex == 1)
            {
                yield return Main.self.ydct.show2(selkey, () => { Main.self.ydct.setFree(); });
                Main.self.ydct.close();
            }
            else {
                yield break;
            }
        }
        // Prompts TGMREnter only when the open window's button key equals tkey, and then closes
        // the window through closeBtn. A different key ends the coroutine.
        while (Main.self.tollgatemgr.hasShow() && Main.self.tollgatemgr.enterWindow.hasShow())
        {
            if (Main.self.tollgatemgr.enterWindow.usebtn.config.key == tkey) {
                yield return Main.self.ydct.show2("TGMREnter", () => { Main.self.ydct.setFree(); });
                Main.self.ydct.close();
                Main.self.tollgatemgr.enterWindow.closeBtn();
            }
            else
            {
                yield break;
            }
        }
    }
    static IEnumerator checkTollgateRe(int tollgatekey,int nextStep)
    {
        // Both branches leave after one frame, so the result is checked once per call. If sc is
        // not showing, it returns without waiting. For example, in yd80 a crossed stage 9 saves
        // 90, which ends yd80's loop.
        while (Main.self.sc.hasShow())
        {
            yield return null;
            if (Main.self.sc.hasCrossSate(tollgatekey))
            {
                DataManager.saveYindaoStep(nextStep);
                yield break;
            }
            else
            {
                yield break;
            }
        }
    }
    public static IEnumerator yd90()
    {
        while (DataManager.yindaoStep == 90) {
            yield return tollgateFreeYD(10, "t90_sel11", 100);
        }
        dyd = null;
    }

    public static IEnumerator yd100() {
        while (DataManager.yindaoStep == 100)
        {
            yield return tollgateFreeYD(11, "t90_sel12", 110);
        }
        // After the step moves past 100, the coroutine waits for the stage list, shows backToMain,
        // and hands dyd to yd110.
        yield return new WaitUntil(()=> Main.self.tollgatemgr.hasShow());
        yield return Main.self.ydct.show2("backToMain", null);
        dyd = null;
        //进行下一步
        dyd = FuncTask.self.StartCoroutine(yd110());
    }
    public static IEnumerator yd110() {
        Main.self.animBtnsShow();
        yield return Main.self.ydct.show2("t110_OpenZR", null);
        yield return null;
        yield return Main.self.ydct.show2("t110_OpenJG", null);
        yield return null;
        // Scrolling of the fightconfig pack is disabled across the three poitToFightSetPack passes
        // and enabled again before step 120 is saved.
        Main.self.fightconfig.p.scroll.enabled = false;
        yield return poitToFightSetPack();
        yield return Main.self.ydct.show2("t110_OpenFS", null);
        yield return poitToFightSetPack();
        yield return Main.self.ydct.show2("t110_OpenMX", null);
        yield return poitToFightSetPack();
        Main.self.fightconfig.p.scroll.enabled = true;
        DataManager.saveYindaoStep(120);
        yield return Main.self.ydct.show2("t110_BackToMain", null);
        dyd = FuncTask.self.StartCoroutine(yd120());
    }
    /// <summary>
    /// Walks rows, then columns, and stops at the first card whose role reports isCanSetFight. It
    /// shows t110_Open1Role and places that card only if fight site 0 has no role. If no card
    /// qualifies, nothing is shown.
    /// </summary>
    static IEnumerator poitToFightSetPack() {
        int xl = Main.self.fightconfig.p.rowCount;
        int yl = Main.self.fightconfig.p.clomnCount;
        for (int x = 0; x < xl; x++)
        {
            for (int y = 0; y < yl; y++)
            {
                var c = Main.self.fightconfig.p.elements[x, y] as PackElement_Card;
                RoleInfo ri = c.getRoleInfo();
                if (ri!=null && ri.isCanSetFight())
                {
                    Debug.Log(ri.config.name);
                    yield return Main.self.ydct.show2("t110_Open1Role",null);
                    if (Main.self.fightconfig.fs[0].hasRole() == false)
                    {
                        c.trySetToFightSite();
                    }
                    yield break;
                }
                else {
                    if (ri != null) Debug.Log(ri.config.name);
                }
            }
        }
    }
    public static IEnumerator yd120() {
        Main.self.animBtnsShow();
        yield return Main.self.ydct.show2("t120_OpenZD", null);
        yield return Main.self.ydct.show2("t120_SelR", null);
        Main.self.ydct.close();
        // Step 130 is saved right after the selection prompt closes, before the 0.4 second wait
        // and the wait for challenge to show.
        DataManager.saveYindaoStep(130);
        yield return new WaitForSeconds(0.4f);
        yield return new WaitUntil(()=> Main.self.challenge.hasShow());
        yield return Main.self.ydct.show2("backToMain", null);
        // Cleared before yd130, because that step's checkNext dispatches to case 140, which needs
        // dyd to be null.
        dyd = null;
        yd130();
    }

    public static void yd130()
    {
        if (DataManager.useNvPu == "yujie")
        {
            Main.self.ydct.show("t130_t1", checkNext);
            Main.self.ydct.setBackWhite();
            Main.self.ydct.setAnyPointDown();
        }
        else if (DataManager.useNvPu == "yinv")
        {
            Main.self.ydct.show("t130_t2", checkNext);
            Main.self.ydct.setBackWhite();
            Main.self.ydct.setAnyPointDown();
        }
        else
        {
            Main.self.ydct.show("t130_t3", checkNext);
            Main.self.ydct.setBackWhite();
            Main.self.ydct.setAnyPointDown();
        }
    }
    /// <summary>
    /// Closes the prompt, saves 140, clears dyd and stops UI input, and only then dispatches. yd140
    /// turns input back on after two frames.
    /// </summary>
    static void checkNext() {
        Main.self.ydct.close();
        DataManager.saveYindaoStep(140);
        dyd = null;
        PopWindow.stopUIInput();
        YDFuncs.checkYindaoStepMain();
    }
    public static IEnumerator yd140() {
        Main.self.animBtnsShow();
        yield return null;
        yield return null;
        PopWindow.startUIInput();
        yield return Main.self.ydct.show2("t140OpenRC", null);
        yield return Main.self.ydct.show2("t140CJBtn", null);
        Main.self.mainpage.renwu.reOrderPack(Main.self.mainpage.renwu.pchengjiu);
        yield return null;
        yield return null;
        bool rc1, tz1, cj1;
        Main.self.mainpage.renwu.hasHongDian(out rc1, out tz1, out cj1);//如果有成就领取，先领取 
        if (cj1)
        {
            yield return Main.self.ydct.show2("t140CJLQ", null);
            // Here the third out value lands in a, so this waits on the same flag as cj1.
            yield return new WaitWhile(() => { bool a, b, c; Main.self.mainpage.renwu.hasHongDian(out c, out b, out a); return a; });
        }
        yield return Main.self.ydct.show2("t140TZBtn", null);
        Main.self.mainpage.renwu.reOrderPack(Main.self.mainpage.renwu.ptiaozhan);
        yield return null;
        yield return null;
        //判断有木有进入副本
        PackElement[,] elments = Main.self.mainpage.renwu.ptiaozhan.elements;
        int ExcelCount = elments.GetLength(0);
        int Page = elments.GetLength(1);
        bool found = false;
        // Looks for the first challenge entry whose rc.key is 11 and shows t140AllTollgate at most
        // once. found stops the outer loop, and break stops the inner one. If no entry matches, no
        // prompt is shown.
        for (int index = 0; index < ExcelCount && !found; index++)
        {
            for (int pindex = 0; pindex < Page; pindex++)
            {
                var rw = (PackElement_RenWu)elments[index, pindex];
                RenWuData rd = rw.getData<RenWuData>();
                if (rd.rc.key == 11)
                {
                    yield return Main.self.ydct.show2("t140AllTollgate", null);
                    found = true;
                    break;
                }
            }
        }
        // The close and the save of 150 run whether or not entry 11 was found.
        Main.self.ydct.close();
        DataManager.saveYindaoStep(150);
        dyd = null;//清空dyd防止yd110未停止 把yd140挤掉
        if (dyd == null)
        {
            dyd = FuncTask.self.StartCoroutine(yd150());
        }
    }
    public static IEnumerator yd150()
    {
        // Same loop as yd80, for stage 12. Success saves 160, which checkYindaoStepMain has no
        // case for, so later dispatches return false.
        while (DataManager.yindaoStep == 150) {
            yield return tollgateFreeYD(12, "t150Sel13", 160);
        }
        dyd = null;
    }
    #endregion
}
