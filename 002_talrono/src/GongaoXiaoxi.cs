/*
 * Drives a window with two tabs, announcements and mail with claimable rewards, backed by
 * DataManager.gongGaoList and DataManager.youjianList. reqGonggao and reqXiaoxi register handlers
 * and send requests. The handlers append received entries to the lists and start the reShow
 * coroutines, which build or resize each Pack and refill it sorted by descending order value.
 * Unclaimed mail turns on the main page's mail indicator through onHasNewXiaoXi. isLingquState and
 * isLingquAllState mark claims in progress, and the mail pack is not rebuilt while either is set.
 */
using UnityEngine;
using System.Collections;
using System;
using talrono.evderex;
using UnityEngine.UI;
using System.Collections.Generic;

public class GongaoXiaoxi : MonoBehaviour {

	public Pack youjianPack;        
	public Pack gongGaoPack;
    public SingleSelectBtnGroup btnGroup;
    public EffectObj lingquEff;
    public GameObject clearBtn;
    public GameObject lingquBtn;
    public Text bigTxt;
    public int newXiaoXiCount;
    public XiaoXiDes xxdes;
    public IMGWindow imgwindow;
    /// <summary>
    /// Set while a single claim is in progress; la and reShowYoujianPack poll it each frame.
    /// </summary>
    public bool isLingquState =false;
    public bool isLingquAllState = false;
	public void show(){
        isLingquState = false;
        isLingquAllState = false;
        this.gameObject.SetActive (true);
        gongGaoPack.gameObject.SetActive(false);
        youjianPack.gameObject.SetActive(false);
        // Simulates a press on the mail tab when any mail is unclaimed, and on the announcement
        // tab otherwise.
        if (hasNewXiaoxi())
        {
            btnGroup.selectBtns[1].OnPointerDown(null);
        }
        else
        {
            btnGroup.selectBtns[0].OnPointerDown(null);
        }
	}
    public IEnumerator reShowYoujianPack()
    {
        // Waits for any claim to finish, so the pack is not rebuilt in the middle of it.
        while(isLingquState||isLingquAllState)
        {
            yield return null;
        }
        youjianPack.gameObject.SetActive(true);
        if (DataManager.youjianList != null)
        {
            // The pack is rebuilt when it was never built or its row count differs from the mail
            // count, giving one row per mail.
            if (!youjianPack.hasInit || youjianPack.rowCount!=DataManager.youjianList.Count)
            {
                yield return youjianPack.initPackView(DataManager.youjianList.Count, 1, 3, 1);

            }
            reOrderYoujian();
        }
    }
    public IEnumerator reShowGongGaoPack()
    {
        gongGaoPack.gameObject.SetActive(true);
        if (DataManager.gongGaoList != null)
        {
            // The announcement pack is rebuilt only when it has fewer rows than entries; a larger
            // pack is reused.
            if(!gongGaoPack.hasInit||gongGaoPack.rowCount<DataManager.gongGaoList.Count)
            {
                yield return gongGaoPack.initPackView(DataManager.gongGaoList.Count, 1, 3, 1);

            }
            reOrderGongGao();
        }
    }
	public void closeBtn(){
        checkHDState();
		this.gameObject.SetActive (false);
	}
    public void checkHDState()
    {
        // Keeps the main page indicator on while unclaimed mail remains and turns it off
        // otherwise.
        if (hasNewXiaoxi())
        {
            onHasNewXiaoXi();
        }
        else
        {
            Main.self.mainpage.XXHD.enabled = false;
        }
       
    }
	public void reqGonggao(){
		Net2.registRecvFunc (eCommand.resGongGaoList, resGetGongGao);
		Net2.sendMSG<CommonCMD> (eCommand.reqGongGaoList, new CommonCMD ());
    }
    public void reqXiaoxi()
    {
        Net2.registRecvFunc(eCommand.resYouJianAwardList, resGetYouJian);
        Net2.sendMSG<CommonCMD>(eCommand.reqYouJianAwardList, new CommonCMD());
    }
    void resGetYouJian(IRecvMSGData d)
    {
        ResYouJianAwardList res = Net2.deserMSG<ResYouJianAwardList>(d);
        if (DataManager.youjianList == null)
        {
            DataManager.youjianList = new List<XiaoXi>();
        }
        // Received entries are appended without clearing the list, and any unclaimed entry turns
        // the indicator on.
        foreach (YouJianItem netxiaoxi in res.awards)
        {
            XiaoXi xiaoxi = new XiaoXi(netxiaoxi);
            DataManager.youjianList.Add(xiaoxi);
            if(!netxiaoxi.hasLingqu)
            {
                Main.self.gonggao.onHasNewXiaoXi();
            }
        }
        // Runs on FuncTask.self rather than on this component, so the rebuild can start while this
        // window is inactive.
        FuncTask.self.StartCoroutine(Main.self.gonggao.reShowYoujianPack());
    }
    void resGetGongGao(IRecvMSGData d){
        ResGongGaoList res = Net2.deserMSG<ResGongGaoList>(d);
        if (DataManager.gongGaoList == null)
        {
            DataManager.gongGaoList = new List<GongGaoData>();
        }
        foreach (GongGaoItem g in res.gonggaoList)
        {
            DataManager.gongGaoList.Add(new GongGaoData(g));
        }
        FuncTask.self.StartCoroutine(Main.self.gonggao.reShowGongGaoPack());
    }
    public void selGongGao()
    {
        gongGaoPack.gameObject.SetActive(true);
        clearBtn.SetActive(false);
        lingquBtn.SetActive(false);
    }
    public void unSelGongGao()
    {
        gongGaoPack.gameObject.SetActive(false);
    }
    public void selXiaoXi()
    {
        youjianPack.gameObject.SetActive(true);
        clearBtn.SetActive(true);
        lingquBtn.SetActive(true);
    }
    public void unSelXiaoXi()
    {
        youjianPack.gameObject.SetActive(false);
    }
    public void lingquAll()
    {
        StartCoroutine(la());
    }
    IEnumerator la()
    {
        isLingquAllState = true;
        // Claims only when the pack has at least one element. It keeps pressing claim on element
        // [0,0], waits between presses until isLingquState clears, and stops once that element's
        // mail is claimed.
        if (youjianPack.elements.GetLength (0) > 0 && youjianPack.elements.GetLength (1) > 0) {
            while (!youjianPack.elements[0,0].getData<XiaoXi>().itemData.hasLingqu)
            {
                ((PackElement_XiaoXi)youjianPack.elements [0,0]).lingQuBtn ();
                while (isLingquState)
                {
                    yield return null;
                }
            }
        }
        isLingquAllState = false;
    }
    public void clearAll()
    {
        // UI input is blocked for the whole delete round trip and restored at the end of
        // clearProc.
        PopWindow.stopUIInput();
        StartCoroutine(clearProc());
    }
    IEnumerator clearProc()
    {
        WaitNetMSG wait = Net2.sendMSG1<CommonCMD>(eCommand.reqDelYouJian, eCommand.resDelYouJian, new CommonCMD());
        yield return wait;
        // The response holds the mail that remains, which replaces the local list entirely before
        // the pack is redrawn.
        ResDelYouJian res = wait.deserRes<ResDelYouJian>();
        Debug.Log(res.awards.Count);
        DataManager.youjianList.Clear();
        foreach (YouJianItem netxiaoxi in res.awards)
        {
            XiaoXi xiaoxi = new XiaoXi(netxiaoxi);
            DataManager.youjianList.Add(xiaoxi);
            if(!netxiaoxi.hasLingqu)
            {
                Main.self.gonggao.onHasNewXiaoXi();
            }
        }
        yield return Main.self.gonggao.reShowYoujianPack();
        PopWindow.startUIInput();
    }
    public void reOrderYoujian()
    {
        youjianPack.clear();
        // Sorts in descending order by getOrder: an order of 5 comes before 3 because y minus x is
        // positive when y is larger.
        DataManager.youjianList.Sort(delegate(XiaoXi x, XiaoXi y) { 
            return y.getOrder() - x.getOrder(); });
        foreach (XiaoXi xiaoxi in DataManager.youjianList)
        {
            youjianPack.addData(xiaoxi);
        }

    }
    public void reOrderGongGao()
    {
        gongGaoPack.clear();
         DataManager.gongGaoList.Sort(delegate(GongGaoData x, GongGaoData y) { 
             return y.getOrderInt() - x.getOrderInt(); });
        foreach (GongGaoData data in DataManager.gongGaoList)
        {
            gongGaoPack.addData(data);
        }
    }
    public void openXiaoXiDesWindow(XiaoXi xx,PackElement_XiaoXi px){
        xxdes.show(xx,px);
    }
    static Comparison<XiaoXi> dif = (XiaoXi p1, XiaoXi p2) =>
    {
        return p2.getOrder() - p1.getOrder();
    };
    static Comparison<GongGaoData> dig = (GongGaoData p1, GongGaoData p2) =>
    {
        return p2.getOrderInt() - p1.getOrderInt();
    };
    public bool hasNewXiaoxi()
    {
        if (DataManager.youjianList != null)
        {
            foreach (XiaoXi xx in DataManager.youjianList)
            {
                if (!xx.itemData.hasLingqu)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void onHasNewXiaoXi()
    {
        Main.self.mainpage.XXHD.enabled = true;
        if(!Main.self.mainpage.nvpuLight.activeSelf)
             Main.self.mainpage.nvpuLight.SetActive(true);
    }
    public void gongGaoTanChuang()
    {
        FuncTask.self.StartCoroutine(tanchuangProc());
    }
    IEnumerator tanchuangProc()
    {
        // Polls every 0.2 s until the announcement pack exists. It then opens an entry flagged for
        // popup and clears its flag, so that entry does not pop up again.
        while (!gongGaoPack.hasInit)
        {
            yield return new WaitForSeconds(0.2f);
        }
        gongGaoPack.search<PackElement_GongGao>(delegate(PackElement_GongGao p)
        {
            GongGaoData data = p.getData<GongGaoData>();
            if (data.item.isTanChuang)
            {
                data.item.isTanChuang = false;
                p.openBigText();
                return true;
            }
            return false;
        });
    }
}
