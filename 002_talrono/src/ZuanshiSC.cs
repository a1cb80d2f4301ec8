using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The diamond screen. show(true) opens the recharge page (money for diamonds or a privilege, one
/// PackElement_CZ row per recharge table entry); show(false) opens the shop page, where diamonds buy
/// stamina, energy, challenge tickets and merit, and the currency packs of PackElement_SC.
/// </summary>
public class ZuanshiSC : MonoBehaviour
{
    public TeQuanWindow tequan;
    public GameObject czPage;
    public GameObject scPage;
    public Pack czPack;
    public Pack scPack;
    public Text zuanshiTxt;

    public void show(bool isCZ = false)
    {
        gameObject.SetActive(true);
        czPage.SetActive(isCZ);
        scPage.SetActive(!isCZ);
        onZhuanshiChange(DataManager.playerinfo.zuanshi.value);
        if (isCZ)
        {
            StartCoroutine(showCZ());
        }
        else
        {
            StartCoroutine(showSC());
        }
    }

    /// <summary>
    /// Rows run in key order, and a row's place in that order is its index into
    /// DataManager.isFirstCZ.
    /// </summary>
    IEnumerator showCZ()
    {
        List<rechargeConfig> list = new List<rechargeConfig>(rechargeConfigLoader.Data.Values);
        list.Sort((a, b) => a.key - b.key);
        yield return resetPack(czPack, list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            czPack.addData(new CZData() { config = list[i], index = i }, null);
        }
    }

    /// <summary>
    /// The shop keys are those the server listed in the init data's SCbuyTimes.
    /// </summary>
    IEnumerator showSC()
    {
        List<int> keys = new List<int>(DataManager.scHasBuyTimes.Keys);
        keys.Sort();
        yield return resetPack(scPack, keys.Count);
        foreach (int k in keys)
        {
            scPack.addData(new SCData() { c = commodityConfigLoader.GetConfig(k) }, null);
        }
    }

    IEnumerator resetPack(Pack p, int count)
    {
        if (!p.hasInit || p.rowCount != count)
        {
            yield return p.initPackView(count, 1, 4, 1);
        }
        else
        {
            p.clear(null);
        }
    }

    public void onZhuanshiChange(int v)
    {
        zuanshiTxt.text = v.ToString();
    }

    public void buyTiliBtn()
    {
        GameConfig c = DataManager.gameconfig;
        buy(c.buyTiliOnceZuanshi, MainMSG.buyTili, DataManager.playerinfo.tili, c.buyTiliOnceNumber, "体力");
    }

    public void buyJingliBtn()
    {
        GameConfig c = DataManager.gameconfig;
        buy(c.buyJingLiOnceZuanshi, MainMSG.buyJingli, DataManager.playerinfo.jingli, c.buyJingLiOnceNumber, "精力");
    }

    public void buyTiaoZhanQuanBtn()
    {
        GameConfig c = DataManager.gameconfig;
        buy(c.buyTiaoZhanQuanOnceZuanshi, MainMSG.buyTiaoZhanQuan, DataManager.playerinfo.tiaozhanjuan, c.buyTiaoZhanQuanOnceNumber, "挑战卷");
    }

    public void buyGongdeBtn()
    {
        GameConfig c = DataManager.gameconfig;
        buy(c.buyGongdeZuanshi, MainMSG.buyGongde, DataManager.playerinfo.gongde, c.buyGongdeNumber, "功德");
    }

    /// <summary>
    /// Like the currency packs, the cost and the amount are applied locally as the request goes
    /// out; the server's stamina and energy pushes then set those two to its own totals. Short of
    /// diamonds, nothing is sent and the recharge page is offered.
    /// </summary>
    void buy(int zuanshi, System.Action send, ResValueRef v, int number, string name)
    {
        if (!DataManager.playerinfo.addZuanshi(-zuanshi, "购买" + name))
        {
            PopWindow.showSelectWindow("钻石不足，是否购买", delegate(bool isok)
            {
                if (isok)
                {
                    show(true);
                }
            });
            return;
        }
        send();
        v.add(number);
        onZhuanshiChange(DataManager.playerinfo.zuanshi.value);
        PopWindow.showString("获得" + number + name, 0.5f);
    }
}
