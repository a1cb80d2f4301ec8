/*
 * Shows a ranking panel with four tabs, types 1 to 4, each backed by a Pack view and a response
 * list stored in DataManager. show opens the panel, hides all four packs and presses the tab
 * button at showIndex. selectBtn either reuses a Pack that already holds data or sends
 * MSGRankList.sendReqRankList and shows waitbg. Each response handler stores its list in
 * DataManager, writes the player's rank into myOrder or myOrder2, and starts refreshPack on
 * FuncTask.self to fill the Pack. waitbg acts as a busy flag: it blocks tab switches until
 * refreshPack or hide turns it off. The file also holds small CustomYieldInstruction helpers and
 * the builder for the rank request message.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public class FightOrder : MonoBehaviour
{
    /// <summary>
    /// Tab type in the 1 to 4 scheme used by getPack and gePackData, updated by selectBtn and
    /// passed to the Lua description in btnDes.
    /// </summary>
    public int curShowPackType = 1;
    public System.Action closeAC;

    public Pack packcg;
    public Pack packtz;
    public Pack packhg;
    public Pack packrq;

    public Text myOrder;
    public Text myOrder2;

    public GameObject prefobj;
    public PreFirstRQ[] prefrq;

    public FightSet fightconfig;

    public GameObject waitbg;

    bool hasInitPack = false;
    public SingleSelectBtnGroup selectgroup;
    bool hasScreenScale = false;
    private void Start()
    {
        // hasScreenScale makes the canvas scaling run only on the first Start of this instance.
        if (!hasScreenScale)
        {
            hasScreenScale = true;
            UICanvas.setScreenScale(GetComponent<Canvas>());
        }
    }
    public void show(System.Action closeAC, int showIndex = 0)
    {
        this.closeAC = closeAC;
        Main.self.bar.show(transform as RectTransform, ResValueType.tili, ResValueType.renqijuan, ResValueType.tioazhanjuan, null);
        Main.self.bar.setBack(backClick);
        gameObject.SetActive(true);
        // The four handlers are registered only while no cg list has been received.
        if (DataManager.ranklistcg == null)
        {
            Net2.registRecvFunc(talrono.evderex.eCommand.resRankListcg, onRecRandListcg);
            Net2.registRecvFunc(talrono.evderex.eCommand.resRankListtz, onRecRandListtz);
            Net2.registRecvFunc(talrono.evderex.eCommand.resRankListhg, onRecRandListhg);
            Net2.registRecvFunc(talrono.evderex.eCommand.resRankListrq, onRecRandListrq);
        }
        packcg.gameObject.SetActive(false);
        packtz.gameObject.SetActive(false);
        packhg.gameObject.SetActive(false);
        packrq.gameObject.SetActive(false);
        // Pressing the tab button at showIndex lets the button group run its own selection
        // handling, which then drives the tab switch.
        selectgroup.selectBtns[showIndex].OnPointerDown(null);

        // showIndex 0 logs the ranking event with no parameter; any other index logs it through
        // OnEvent1 with a second argument.
        if (showIndex == 0)
            TalkingDataGA.OnEvent("排行榜", null);
        else
            TalkingDataGA.OnEvent1("排行榜", "任务");

    }

    public void hide()
    {
        waitbg.SetActive(false);
        packcg.clear();
        packtz.clear();
        packhg.clear();
        // packrq is cleared only after its view has been initialised, unlike the other three
        // packs.
        if (packrq.hasInit)
            packrq.clear();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Builds the view on first use, then clears it, waits until the list exists and adds every
    /// entry followed by one null entry; with 120 entries the view is sized initPackView(121, 1, 7,
    /// 1) and receives 121 addData calls, the last one null.
    /// </summary>
    public IEnumerator refreshPack(int type)
    {
        Pack p = getPack(type);
        if (!p.hasInit)
        {
            yield return p.initPackView(gePackData(type).Count + 1, 1, 7, 1);
        }
        p.clear();
        p.gameObject.SetActive(true);
        // Polls once per frame until gePackData returns a list for this type.
        while (gePackData(type) == null)
            yield return new WaitForEndOfFrame();
        int index = 0;
        foreach (var item in gePackData(type))
        {
            p.addData(item);
            index++;
        }
        p.addData(null);
        // Hiding waitbg re-enables selectBtn.
        waitbg.SetActive(false);
    }

    void onRecRandListcg(IRecvMSGData data)
    {
        talrono.evderex.ResRankList_cg res = Net2.deserMSG<talrono.evderex.ResRankList_cg>(data);
        DataManager.ranklistcg = res;
        // A myorder of -1 means the player has no rank; the branch below then clears myOrder and
        // shows myOrder2.
        DataManager.cgOrder = res.myorder;
        Debug.Log("冲关count:" + res.plistcg.Count);
        // The coroutine runs on FuncTask.self, so it is not tied to this panel's own lifetime.
        FuncTask.self.StartCoroutine(refreshPack(1));
        Debug.Log("我的排名" + res.myorder);
        myOrder2.enabled = false;
        if (res.myorder != -1)
        {
            myOrder.text = res.myorder.ToString();
        }
        else
        {
            myOrder.text = string.Empty;
            myOrder2.enabled = true;
        }
    }

    void onRecRandListtz(IRecvMSGData data)
    {
        talrono.evderex.ResRankList_tz res = Net2.deserMSG<talrono.evderex.ResRankList_tz>(data);
        DataManager.ranklisttz = res;
        // The tz rank is kept in playerinfo.fightorder, and this handler always shows it as a
        // number, with no -1 check.
        DataManager.playerinfo.fightorder = res.myorder;
        FuncTask.self.StartCoroutine(refreshPack(2));
        myOrder.text = DataManager.playerinfo.fightorder.ToString();
        myOrder2.enabled = false;
    }

    void onRecRandListhg(IRecvMSGData data)
    {
        talrono.evderex.ResRankList_hg res = Net2.deserMSG<talrono.evderex.ResRankList_hg>(data);
        DataManager.ranklisthg = res;
        DataManager.hgOrder = res.myorder;
        FuncTask.self.StartCoroutine(refreshPack(3));
        Debug.Log("我的排名" + res.myorder);
        myOrder2.enabled = false;
        if (res.myorder != -1)
        {
            myOrder.text = res.myorder.ToString();
        }
        else
        {
            myOrder.text = string.Empty;
            myOrder2.enabled = true;
        }
    }

    void onRecRandListrq(IRecvMSGData data)
    {
        // The rq tab never shows a numeric rank: myOrder2 is always shown and myOrder cleared.
        talrono.evderex.ResRankList_rq res = Net2.deserMSG<talrono.evderex.ResRankList_rq>(data);
        DataManager.ranklistrq = res;
        Debug.Log("人气count:" + res.plistrq.Count);
        FuncTask.self.StartCoroutine(refreshPack(4));
        myOrder2.enabled = true;
        myOrder.text = string.Empty;
        // Only exactly three entries are accepted; entry 0 goes to slot 1, entry 1 to slot 0 and
        // entry 2 to slot 2.
        if (res.PreWeakFrist != null && res.PreWeakFrist.Count == 3)
        {
            //设置人气榜前3
            prefrq[1].init(res.PreWeakFrist[0]);
            prefrq[0].init(res.PreWeakFrist[1]);
            prefrq[2].init(res.PreWeakFrist[2]);
        }
        else
        {
            // Without three entries, three locally built entries are shown in the same slot order,
            // with cardkey 2, 3 and 1 and random ticketNumber values in descending ranges
            // (2200–3299, 1500–2199, 80–1499).
            Debug.Log("人气假数据");
            talrono.evderex.RankPlayerInfo_rq testinfo = new talrono.evderex.RankPlayerInfo_rq();
            testinfo.cardkey = 2;
            testinfo.ticketNumber = UnityEngine.Random.Range(2200, 3300);
            prefrq[1].init(testinfo);
            testinfo = new talrono.evderex.RankPlayerInfo_rq();
            testinfo.cardkey = 3;
            testinfo.ticketNumber = UnityEngine.Random.Range(1500, 2200);
            prefrq[0].init(testinfo);
            testinfo = new talrono.evderex.RankPlayerInfo_rq();
            testinfo.cardkey = 1;
            testinfo.ticketNumber = UnityEngine.Random.Range(80, 1500);
            prefrq[2].init(testinfo);
        }
    }

    public void selectBtn(int type)
    {
        // Tab changes are ignored while a request is still pending.
        if (waitbg.activeSelf)
            return;
        curShowPackType = type;
        // Tab 4 shows prefobj and hides head2; selectBtnUnsel undoes both.
        if (type == 4)
        {
            prefobj.SetActive(true);
            transform.Find("head2").gameObject.SetActive(false);
        }
        Pack p = getPack(type);
        // An empty Pack triggers a server request; refreshPack fills it when the matching response
        // arrives.
        if (p.dataCount == 0)
        {
            waitbg.SetActive(true);
            MSGRankList.sendReqRankList(type);
        }
        else
        {
            p.gameObject.SetActive(true);
            // For type 4, getOrder returns -1, so a cached rq tab always shows myOrder2.
            if (getOrder(type) == -1)
            {
                myOrder.text = string.Empty;
                myOrder2.enabled = true;
            }
            else
            {
                myOrder.text = getOrder(type).ToString();
                myOrder2.enabled = false;
            }
        }
    }

    /// <summary>
    /// Returns the cached rank for types 1 to 3; type 4 and any unknown type give -1, the same
    /// value used for "no rank".
    /// </summary>
    public int getOrder(int type)
    {
        switch (type)
        {
            case 1:
                return DataManager.cgOrder;
            case 2:
                return DataManager.playerinfo.fightorder;
            case 3:
                return DataManager.hgOrder;
            default:
                return -1;
        }
    }

    public void selectBtnUnsel(int type)
    {
        getPack(type).gameObject.SetActive(false);
        if (type == 4)
        {
            prefobj.SetActive(false);
            transform.Find("head2").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Maps a tab type to its Pack; any other value logs an error and returns null.
    /// </summary>
    Pack getPack(int type)
    {
        switch (type)
        {
            case 1:
                return packcg;
            case 2:
                return packtz;
            case 3:
                return packhg;
            case 4:
                return packrq;
            default:
                Debug.LogError("error type:" + type);
                return null;
        }
    }

    /// <summary>
    /// Returns the entry list of the stored response for the type, typed as IList so refreshPack
    /// can treat all four lists the same way.
    /// </summary>
    IList gePackData(int type)
    {
        switch (type)
        {
            case 1:
                return DataManager.ranklistcg.plistcg;
            case 2:
                return DataManager.ranklisttz.plisttz;
            case 3:
                return DataManager.ranklisthg.plisthg;
            case 4:
                return DataManager.ranklistrq.plistrq;
            default:
                Debug.LogError("error type:" + type);
                return null;
        }
    }

    /// <summary>
    /// The panel is hidden first; then the caller's closeAC runs if show received one, otherwise
    /// the main screen is shown.
    /// </summary>
    public void backClick()
    {
        hide();
        if (closeAC != null)
            closeAC();
        else
            Main.self.show();
    }

    public void openFightConfig()
    {
        if (hasInitPack)
            fightconfig.show();
    }

    public void btnDes()
    {
        // The common Lua logic is loaded before fightdes.showFightDes is called with this panel's
        // transform and the current tab type.
        LuaMGR.dofile("logic/common");
        LuaMGR.callFunc("fightdes.showFightDes", transform, curShowPackType);
    }
}

/// <summary>
/// Makes a coroutine wait until set stores a value in obj; keepWaiting stays true until then.
/// </summary>
public class WaitObject<T> : CustomYieldInstruction
{
    public T obj;
    bool wait = true;
    public void set(T o)
    {
        obj = o;
        wait = false;
    }

    public override bool keepWaiting
    {
        get
        {
            return wait;
        }
    }
}
/// <summary>
/// Same behaviour as WaitObject: a coroutine waits until set has stored objp.
/// </summary>
public class waitSetObj<T> : CustomYieldInstruction
{
    public T obj;
    bool hasSet = false;
    public void set(T objp)
    {
        obj = objp;
        hasSet = true;
    }
    public override bool keepWaiting
    {
        get
        {
            if (!hasSet)
                return true;
            return false;
        }
    }
}
/// <summary>
/// Calls checkFunc(param) on every check and keeps the coroutine waiting until it returns true.
/// </summary>
public class WaitFunc : CustomYieldInstruction
{
    public object param;
    Func<object, bool> waitfunc;
    public WaitFunc(Func<object, bool> checkFunc, object param)
    {
        waitfunc = checkFunc;
        this.param = param;
    }
    public override bool keepWaiting
    {
        get
        {
            if (!waitfunc(param))
                return true;
            return false;
        }
    }
}
/// <summary>
/// 排行榜
/// </summary>
public class MSGRankList
{
    /// <summary>
    /// Builds 120 random entries for each of the four list types, then delivers only the response
    /// matching index (1 to 4) through getdata.
    /// </summary>
    static void testResRankList(int index)
    {
        talrono.evderex.ResRankList_cg res1 = new talrono.evderex.ResRankList_cg();
        talrono.evderex.ResRankList_tz res2 = new talrono.evderex.ResRankList_tz();
        talrono.evderex.ResRankList_hg res3 = new talrono.evderex.ResRankList_hg();
        talrono.evderex.ResRankList_rq res4 = new talrono.evderex.ResRankList_rq();
        //冲关
        for (int i = 0; i < 120; i++)
        {
            talrono.evderex.RankPlayerInfo_cg o = new talrono.evderex.RankPlayerInfo_cg();
            talrono.evderex.RankPlayerBaseInfo info = new talrono.evderex.RankPlayerBaseInfo();
            info.haogan = UnityEngine.Random.Range(1, 200);
            info.name = "测试玩家" + UnityEngine.Random.Range(1, 200);
            info.zhanli = UnityEngine.Random.Range(1, 20000);
            o.info = info;
            o.tollgateIndex = UnityEngine.Random.Range(1, 300);
            res1.plistcg.Add(o);
        }
        for (int i = 0; i < 120; i++)
        {
            talrono.evderex.RankPlayerInfo_tz o = new talrono.evderex.RankPlayerInfo_tz();
            talrono.evderex.RankPlayerBaseInfo info = new talrono.evderex.RankPlayerBaseInfo();
            info.haogan = UnityEngine.Random.Range(1, 200);
            info.name = "测试玩家" + UnityEngine.Random.Range(1, 200);
            info.zhanli = UnityEngine.Random.Range(1, 20000);
            o.info = info;
            o.selCardKey1 = UnityEngine.Random.Range(0, 20);
            o.selCardKey2 = UnityEngine.Random.Range(0, 20);
            o.selCardKey3 = UnityEngine.Random.Range(0, 20);
            res2.plisttz.Add(o);
        }
        for (int i = 0; i < 120; i++)
        {
            talrono.evderex.RankPlayerInfo_hg o = new talrono.evderex.RankPlayerInfo_hg();
            talrono.evderex.RankPlayerBaseInfo info = new talrono.evderex.RankPlayerBaseInfo();
            info.haogan = UnityEngine.Random.Range(1, 200);
            info.name = "测试玩家" + UnityEngine.Random.Range(1, 200);
            info.zhanli = UnityEngine.Random.Range(1, 20000);
            o.info = info;
            o.cardLV = UnityEngine.Random.Range(1, 100);
            o.cardkey = UnityEngine.Random.Range(0, 20);
            o.cardStar = UnityEngine.Random.Range(1, 6);
            o.ownerCardNumber = UnityEngine.Random.Range(1, 25);
            res3.plisthg.Add(o);
        }
        for (int i = 0; i < 120; i++)
        {
            talrono.evderex.RankPlayerInfo_rq o = new talrono.evderex.RankPlayerInfo_rq();
            o.cardkey = UnityEngine.Random.Range(0, 20);
            o.ticketNumber = UnityEngine.Random.Range(1, 20000);
            res4.plistrq.Add(o);
        }
        if (index == 1)
            FuncTask.self.StartCoroutine(getdata(res1, 1));
        else if (index == 2)
            FuncTask.self.StartCoroutine(getdata(res2, 2));
        else if (index == 3)
            FuncTask.self.StartCoroutine(getdata(res3, 3));
        else if (index == 4)
            FuncTask.self.StartCoroutine(getdata(res4, 4));
    }
    static IEnumerator getdata<T>(T reslist, int index)
    {
        // After a random delay of 0.01 to 0.3 seconds, the list is posted under the same response
        // command the FightOrder handlers register for.
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.01f, 0.3f));
        if (index == 1)
        {
            Net2.sendMSGToLocal(talrono.evderex.eCommand.resRankListcg, reslist);
        }
        else if (index == 2)
        {
            Net2.sendMSGToLocal(talrono.evderex.eCommand.resRankListtz, reslist);
        }
        else if (index == 3)
        {
            Net2.sendMSGToLocal(talrono.evderex.eCommand.resRankListhg, reslist);
        }
        else if (index == 4)
        {
            Net2.sendMSGToLocal(talrono.evderex.eCommand.resRankListrq, reslist);
        }
    }
    //客户端向服务器请求数据
    public static void sendReqRankList(int index)
    {
        talrono.evderex.CommonCMD o = new talrono.evderex.CommonCMD();
        o.cmd = index;
        Net2.sendMSG<talrono.evderex.CommonCMD>(talrono.evderex.eCommand.reqRankList, o);
    }
}
