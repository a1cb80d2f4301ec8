/*
 * A popup for the stage the player has picked. show copies its fields from the tile and the award
 * icons from the info view, then asks the server how many sweeps are left. The enter button checks
 * stamina and opening, then the static EnterTollgate sends the request behind a wait window. The
 * reply is handled in a coroutine that opens the stage either from the selected tile, when
 * TollgateMGR exists, or from configs found by the returned key. The sweep button checks the
 * rating, stamina, tickets and remaining sweeps before it spends a ticket and starts the sweep.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using ICSharpCode.SharpZipLib.Zip;
using talrono.evderex;

public class TollgateEnterWindow : MonoBehaviour {

    public Text indextitle;
    public Text title;
    public Text tollgateType;
    public Text saoDangTimes;
    public Text xiaohaotil;

    public Image[] awards;
    public Text[] awardNames;

    public CardStarView star;

    public int remainSaodangTimes;
    [HideInInspector]
    public TollgateBtn usebtn;
    public void show(TollgateBtn btn){
        gameObject.SetActive(true);
        usebtn = btn;
        // Keys are zero-based, so the title shows key plus one.
        indextitle.text = "第"+(btn.config.key+1)+"关";
        title.text = btn.config.title;
        tollgateType.text = btn.tollgateType;
        saoDangTimes.text = "";
        int st = (int)btn.unlocktype;
        star.setStar(st,CharmType.N);

        xiaohaotil.text="消耗体力："+DataManager.gameconfig.tollgateUseTili;

        // Awards are copied from the info view, so it must already hold this tile's awards, which
        // sel does. The loop stops at the shorter array, and a six-character name shows its first
        // four characters plus "...".
        for (int i = 0; i < TollgateMGR.self.infoView.awardlist.Length; i++)
        {
            if (i == awards.Length) break;
            CommodityView cv = TollgateMGR.self.infoView.awardlist[i];
            if (cv.gameObject.activeSelf == false)
            {
                awards[i].enabled = false;
                awardNames[i].enabled = false;
            }
            else
            {
                awards[i].enabled = true;
                awards[i].sprite = cv.icon.sprite;
                awardNames[i].enabled = true;
                if(cv.config.name.Length>4)
                    awardNames[i].text = cv.config.name.Substring(0,4)+"...";
                else
                    awardNames[i].text = cv.config.name;
            }
        }

        Net2.registRecvFunc(eCommand.resSaoDangTimes, OnSaodangTimesMSG);
        // The count resets to 0 until the server replies, so a sweep pressed before the reply is
        // refused.
        remainSaodangTimes = 0;
        reqSaoDangTimes(usebtn.config.key);

        if (app.isInTestContext())
        {
            transform.Find("gmbtn").gameObject.SetActive(true);
        }
    }

    public void hide(){
        gameObject.SetActive(false);
	}

	public bool hasShow(){
		return gameObject.activeSelf;
	}

	public void closeBtn(){
        hide();
	}

	/// <summary>
	/// Checks run in this order: perfect rating, stamina, tickets, then sweeps left; the first one
	/// that fails shows its message and stops.
	/// </summary>
	public void SaodangBtn(){
        if (usebtn.unlocktype != UnLockType.beautiful)
        {
            PopWindow.showOKWindow("需要完美通关才能扫荡");
            return;
        }
        if (DataManager.playerinfo.tili.value < DataManager.gameconfig.saoDangUseTili)
        {
            PopWindow.showSelectWindow("体力不足，是否购买", (isok) =>
            {
                if (isok)
                {
                    Main.self.zuanshisc.show(false);
                }
            });
            return;
        }
        if (DataManager.playerinfo.saodaoJuan.value <= 0)
        {
            PopWindow.showOKWindow("扫荡券不足");
            return;
        }
        if (remainSaodangTimes <= 0)
        {
            PopWindow.showOKWindow("本关扫荡次数已经用完");
            return;
        }
        Debug.Log("reqOneSaoDang");


        
        // The page and section are saved, and a ticket is spent locally, before Main.self.sc is
        // shown in sweep mode with the beautiful rating.
        closeBtn();
        TollgateMGR.self.saveSelPage();
        TollgateMGR.self.saveSelSection();
        DataManager.playerinfo.saodaoJuan.add(-1);
        Main.self.sc.show(usebtn.config.key, UnLockType.beautiful,-1,usebtn.getTollgateType(),true);
    }

	public void GMBtn(){
	}
    public void EnterBtn()
    {
        if(DataManager.playerinfo.tili.value < DataManager.gameconfig.tollgateUseTili)
        {
            PopWindow.showSelectWindow("体力不足，是否购买", (isok) =>
            {
                if (isok)
                {
                    Main.self.zuanshisc.show(false);
                }
            });
            return;

        }

        if (usebtn.hasOpened() == false)
        {
            
            PopWindow.showOKWindow("本关今日还未解锁");
            return;
        }

        EnterTollgate(usebtn.config.key);
    }


    /// <summary>
    /// The wait window is hidden before it is shown, so a leftover one is not stacked. The handler
    /// is registered before the send.
    /// </summary>
    public static void EnterTollgate(int key)
    {
        PopWindow.hideWaitWindow();
        PopWindow.showWaitWindow();

        Net2.registRecvFunc(eCommand.reqEnterTollgate, ResEnterTollgate);

        ReqEnterTollgate rq = new ReqEnterTollgate();


        rq.tollgateKey = key;



        Net2.sendMSG(eCommand.reqEnterTollgate, rq);
    }

    static IEnumerator syncTollgate()
    {
        yield return Login.SyncTollgateUnlock();
        if (TollgateMGR.self != null)
        {
            TollgateMGR.self.resetPage();
            TollgateMGR.self.enterWindow.closeBtn();
        }
    }

    public static void ResEnterTollgate(IRecvMSGData d)
    {
        FuncTask.self.StartCoroutine(EnterTollgateProc(d));
    }

    /// <summary>
    /// The fallback branch reads page configs, so this waits a frame at a time until they are
    /// loaded. A reply other than "OK" shows its error, and one error text also resyncs the unlock
    /// data and resets the page.
    /// </summary>
    static IEnumerator EnterTollgateProc(IRecvMSGData d)
    {
        while (ConfigExtern.pages == null)
        {
            yield return null;
        }
        ResEnterTollgate r = Net2.deserMSG<ResEnterTollgate>(d);
        if(r.errorinfo != "OK")
        {
            PopWindow.hideWaitWindow();
            PopWindow.showOKWindow("关卡记录重置:"+r.errorinfo);
            if (r.errorinfo.Contains("关卡未解锁"))
            {
                FuncTask.self.StartCoroutine(syncTollgate());
            }
            yield break;
        }
        if(TollgateMGR.self!=null)
        {
            // When the map exists, the stage opened is the selected tile's, not the key in the
            // reply.
            tollgateConfig tce = TollgateMGR.self.curSelBtn.config;
            var tcp = TollgateMGR.self.curSelBtn.pagelist;

            Tollgate.show(tce, tcp);
            TollgateMGR.self.enterWindow.hide();
            TollgateMGR.self.hide();
        }
        else
        {
            tollgateConfig tce = tollgateConfigLoader.GetConfig(r.tollgatekey);
            var tcp = ConfigExtern.getPageConfigs(r.tollgatekey).pagelist;
            Main.self.hide();
            Tollgate.show(tce, tcp);
        }
        PopWindow.hideWaitWindow();
    }

    #region 扫荡界面

    /// <summary>
    /// The server reports the number left, and the label shows the number used: with a max of 10
    /// and 3 left, it shows "7/10".
    /// </summary>
    void OnSaodangTimesMSG(IRecvMSGData d)
    {
        ResSaoDangTimes r = Net2.deserMSG<ResSaoDangTimes>(d);
        saoDangTimes.text = "(已用次数：" + (DataManager.gameconfig.maxSaoDangTimes - r.saoDangTimes) + "/" + DataManager.gameconfig.maxSaoDangTimes + ")";
        remainSaodangTimes = r.saoDangTimes;
    }

    /// <summary>
    /// The stage key is sent in cmd.
    /// </summary>
    static void reqSaoDangTimes(int tollgatekey)
    {
        CommonCMD req = new CommonCMD();
        req.cmd = tollgatekey;
        req.attachInfo = "k";
        Net2.sendMSG(eCommand.reqSaoDangTimes, req);
    }

    #endregion

}
