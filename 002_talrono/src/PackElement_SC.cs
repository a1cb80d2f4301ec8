/*
 * Diamond-shop row for a currency commodity: shows name, price and description, and on click
 * checks diamonds, updates the daily limit, sends a buy request and applies the purchase locally
 * at once.
 */
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;

public class SCData
{
    public commodityConfig c;
}

public class PackElement_SC : PackElement {

    public Text namet;
    public Text pricet;
    public Text describe;
    public Text numbelimit;
    public CommodityView cv;

    public override void resetView(bool isNumberChange)
    {
        base.resetView(isNumberChange);
        SCData d = getData<SCData>();
        namet.text = d.c.name;
        pricet.text = "(售价:       " + d.c.priceIn+")";
        describe.text = d.c.describe;
        cv.init(d.c);
        GameObject nameimg = cv.transform.Find("nameimg").gameObject;
        Debug.Log(nameimg);
        nameimg.SetActive(false);
    }

    public void onCLickBtn()
    {
        SCData d = getData<SCData>();

        // Too few diamonds offers to open the diamond shop and stops before anything is sent.
        if (DataManager.playerinfo.zuanshi.value < d.c.priceIn)
        {
            PopWindow.showSelectWindow("钻石不足，是否购买", delegate(bool isok)
            {
                if (isok) 
                {
                    Main.self.zuanshisc.show(true);
                }
            });
            return;
        }

        // A source[2] of -2 skips limit bookkeeping; other values reduce the remaining buys and
        // refresh the label.
        if (d.c.source[2] != -2)
        {
            FuFeiMSG.reduceBuyTimes(d.c.key);
            numbelimit.text = "今日限购" + FuFeiMSG.getHasBuyTimes(d.c.key) + "/" + FuFeiMSG.GetmaxBuyTimes(d.c.key) + "次";
        }

        ReqBuyCommodity b = new ReqBuyCommodity();
        b.commodityKey = d.c.key;
        b.number = 1;
        Net2.sendMSG(eCommand.reqBuyCommodity, b);
        Debug.Log("buy:" + d.c.key);

        // source[0] is the key of the granted commodity and source[1] its count; both are added to
        // the pack and priceIn deducted without waiting for the server reply.
        int number = d.c.source[1];
        int commodityKey = d.c.source[0];

        MyPackData mp = Main.self.pack.addCommodity(commodityKey, number);
        DataManager.playerinfo.addZuanshi(-d.c.priceIn,"购买货币:"+d.c.key);

        Main.self.zuanshisc.onZhuanshiChange(DataManager.playerinfo.zuanshi.value);

        PopWindow.showString("获得" + number + d.c.name, 0.5f);

    }




}
