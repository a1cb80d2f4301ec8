/*
 * Runs a shop screen with three lists: a server-refreshed TQ list in tiantingPack, an RW list in
 * shenMiPack and a PF skin list in pifuPack. show resets the screen, picks the visible tab buttons
 * from showtype and opens the first tab. Each tab handler activates its pack, fills it in a
 * coroutine, then clicks its first element so something is selected. onItemSel passes the chosen
 * commodity to BuyInfo for quantity and price and to ShowInfo for the preview. Buying deducts
 * currency locally, adds the goods to the pack and sends ReqBuyCommodity through TaobaoMSG.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using talrono.evderex;
using UnityEngine.UI;
using UnityEngine.Events;
using Spine.Unity;

public class TaobaoCity : MonoBehaviour {
    
    public Pack shenMiPack;
    public Pack tiantingPack;
    public Pack pifuPack;
    
    public SingleSelectBtn tqbtn;
    public SingleSelectBtn pifubtn;

    public GameObject smbtn;

    public GameObject freshBtn;
    public Text refreshUseZuanshi;
    public Text refreshTimes;

    public Image selIMG;

    public BuyInfo buyinfo;
    public ShowInfo showinfo;

    /// <summary>
    /// Used refresh count, shown against maxTaobaoRefreshTimes; refreshTQ derives it from the
    /// server's needDiamond.
    /// </summary>
    public int hasRefreshTimes=0;

    public RoleInfo pifuRole;
    public PackElement_PiFuTB selpifu;
    /// <summary>
    /// Set by showPifu to whether the passed role differs from the previous one.
    /// </summary>
    bool pifuRoleChange;

    /// <summary>
    /// Label put into refreshUseZuanshi when a refresh costs nothing.
    /// </summary>
    private const string mianfeistr = "免费";

    private System.Action closeAction;
    public showtype t;
    public enum showtype
    {
        renwu = 0,
        yunying = 1,
        gift=2,
        pifu = 3,
    }

    /// <summary>
    /// Guards Start so the canvas scale is applied only once per instance.
    /// </summary>
    bool hasScreenScale;
    /// <summary>
    /// False until the TQ tab has requested its first list. It picks request code 1 or 2 and makes
    /// tqBtn fetch only once per show.
    /// </summary>
    bool hasFirstTqShow;
    private static System.Action<bool> dld;
    /// <summary>
    /// Reset by each show; the first refresh reply after that is not charged.
    /// </summary>
    private bool isFirstFresh = true;

    public void show(System.Action closeAction,showtype t)
    {
        gameObject.SetActive(true);
        // The refresh button is visible only while the TQ tab is open.
        freshBtn.SetActive(false);

        // The resource bar shows the zuanshi and gongde values and routes its back action to
        // backBtn.
        Main.self.bar.show((RectTransform)transform, ResValueType.zuanshi, ResValueType.gongde, ResValueType.none,null);
        Main.self.bar.setBack(backBtn);
        Main.self.taobao.selIMG.enabled = false;
        showinfo.init ();

        this.closeAction = closeAction;
        this.t = t;
        hasFirstTqShow = false;
        isFirstFresh = true;
        // All three packs start hidden; the tab opened below activates its own pack.
        tiantingPack.gameObject.SetActive(false);
        pifuPack.gameObject.SetActive(false);
        shenMiPack.gameObject.SetActive(false);

        switch (t)
        {
            // yunying and gift behave alike: TQ and skin tabs are visible, the RW tab is hidden,
            // and a simulated press on tqbtn with null event data opens TQ first.
            case showtype.yunying:
            case showtype.gift:
                tqbtn.gameObject.SetActive(true);
                pifubtn.gameObject.SetActive(true);
                smbtn.gameObject.SetActive(false);

                tqbtn.OnPointerDown(null);
                break;
            // renwu shows only the RW tab and opens it directly through SMbtn.
            case showtype.renwu:
                tqbtn.gameObject.SetActive(false);
                pifubtn.gameObject.SetActive(false);
                smbtn.gameObject.SetActive(true);

                SMbtn();
                break;
            // pifu shows the same tabs as yunying but opens the skin tab first.
            case showtype.pifu:
                tqbtn.gameObject.SetActive(true);
                pifubtn.gameObject.SetActive(true);
                smbtn.gameObject.SetActive(false);
                pifubtn.OnPointerDown(null);

                break;
            default:
                Debug.LogError("error taobao type");
                break;
        }
		// At guide step 11 the guide helper runs after the screen is set up.
		if(DataManager.yindaoStep == 11)
		{
            YDFuncs.selShenTui();
		}
    }

    public void showPifu(System.Action backAction,RoleInfo ri)
    {

        // Passing the same RoleInfo twice gives false the second time; a different one gives true.
        if (pifuRole != ri)
        {
            pifuRole = ri;
            pifuRoleChange = true;
        }
        else
        {
            pifuRoleChange = false;
        }
         show(backAction, showtype.pifu);
    }


    void Start()
    {
        if (!hasScreenScale)
        {
            hasScreenScale = true;
            UICanvas.setScreenScale(GetComponent<Canvas>());
        }
    }

    /// <summary>
    /// Checks the daily refresh cap first. For a paid refresh it compares the cost shown in
    /// refreshUseZuanshi with the player's zuanshi and offers the top-up window when short.
    /// Otherwise it registers refreshTQ and sends the request.
    /// </summary>
    public void refreshTQbtn()
    {

        if (getDoTimes() >= DataManager.gameconfig.maxTaobaoRefreshTimes)
        {
            PopWindow.showOKWindow("今日刷新次数已经用完了啊！");
            return;
        }

        if (refreshTimes.text != mianfeistr)
        {
            int zuanshi = 0;
            try
            {
                // Cost text that does not parse leaves zuanshi at 0, which passes the balance
                // check.
                zuanshi = Convert.ToInt32(refreshUseZuanshi.text);
            }
            catch
            { }

            if (zuanshi > DataManager.playerinfo.zuanshi.value)
            {
                PopWindow.showSelectWindow("钻石不足，是否购买", (bool isok) =>
                {
                    if (isok)
                    {
                        Main.self.zuanshisc.show(true);
                    }
                });
                return;
            }
        }



        // The reply handler is registered before sending so the response reaches refreshTQ.
        Net2.registRecvFunc(eCommand.resFreshTQ, refreshTQ);
        CommonCMD cmd = new CommonCMD();
        // Code 1 is sent for the first request after show, code 2 for later ones.
        if (!hasFirstTqShow)
            cmd.cmd = 1;
        else
            cmd.cmd = 2;
        Net2.sendMSG(eCommand.reqFreshTQ, cmd);




    }

    

    public void refreshTQ(IRecvMSGData d)
    {
        ResFreshTQ data = Net2.deserMSG<ResFreshTQ>(d);

        // Rebuilds the shared TQ list from the returned ids in reply order.
        DataManager.commodityListTQ.Clear();
        foreach (int key in data.idlist)
        {
            DataManager.commodityListTQ.Add(commodityConfigLoader.GetConfig(key));
        }

        // All three values derive from needDiamond. With needDiamond 4 the label shows 6, the
        // count becomes 2, and 4 is deducted unless this is the first reply since show.
        int refreshZuanshi = -data.needDiamond;
        // A free first refresh shows the free label and resets the count to zero.
        if (data.isFirstFresh && data.needDiamond == 0)
        {
            refreshUseZuanshi.text = mianfeistr;
            hasRefreshTimes = 0;
        }
        else
        {
            refreshUseZuanshi.text = (data.needDiamond + 2).ToString();
            hasRefreshTimes = data.needDiamond / 2;
        }

        refreshTimes.text = "换一批(" + getDoTimes().ToString() + "/" + DataManager.gameconfig.maxTaobaoRefreshTimes.ToString() + ")";

        // The first reply after show is never charged, even if it carries a cost; later replies
        // add the negated needDiamond.
        if (isFirstFresh)
            isFirstFresh = false;
        else
            DataManager.playerinfo.addZuanshi(refreshZuanshi, "淘宝城刷新");

        // Redraws the TQ list through the shared FuncTask host.
        FuncTask.self.StartCoroutine(showProc(true));
    }
	public int getDoTimes()
	{
        return hasRefreshTimes;
      
	}





    IEnumerator showProc(bool isTianTing)
    {
        if (isTianTing)
        {
            // The TQ grid is built once with fixed arguments (2, 6, 2, 4); later refreshes only
            // clear and refill it.
            if (!tiantingPack.hasInit)
            {
                yield return tiantingPack.initPackView(2, 6, 2, 4);
            }
            tiantingPack.clear();



            foreach (commodityConfig cc in DataManager.commodityListTQ)
            {
                tiantingPack.addData(cc);
            }
            // Clicking the first element gives the detail panels a starting selection.
            tiantingPack.elements[0, 0].OnPointerClick(null);
        }
        else
        {
            // Both branches gather the same RW commodities, so every non-TQ mode shows that list.
            if (t == showtype.renwu)
            {
                List<commodityConfig> showlist = new List<commodityConfig>();
                foreach (commodityConfig cc in commodityConfigLoader.Data.Values)
                {
                    if (cc.type == "RW")
                        showlist.Add(cc);
                }
                yield return showShenmiList(showlist);
                
            }
            else
            {
                List<commodityConfig> showlist = new List<commodityConfig>();
                foreach (commodityConfig cc in commodityConfigLoader.Data.Values)
                {
                    if (cc.type == "RW")
                        showlist.Add(cc);
                }
                yield return showShenmiList(showlist);
            }
            shenMiPack.elements[0, 0].OnPointerClick(null);
        }
    }

    IEnumerator showShenmiList(List<commodityConfig> showlist)
    {
        // Columns are the item count halved and rounded up, e.g. 7 items give 4 columns.
        int clomnCount = showlist.Count / 2;
        if (showlist.Count % 2 != 0)
            clomnCount++;
        if (!shenMiPack.hasInit)
            yield return shenMiPack.initPackView(2, clomnCount, 2, 4);
        else if (shenMiPack.clomnCount < clomnCount||shenMiPack.clomnCount-clomnCount>3)
        {
            yield return shenMiPack.initPackView(2, clomnCount, 2, 4);
        }

        shenMiPack.clear();
        foreach (commodityConfig cc in showlist)
        {
            shenMiPack.addData(cc);
        }
        // During forced guide steps scrolling is disabled and pinned to the top.
        if (DataManager.isQiangZhiYindao())
        {
            shenMiPack.scroll.enabled = false;
            shenMiPack.scroll.verticalNormalizedPosition = 1f;
        }
        else
        {
            shenMiPack.scroll.enabled = true;
        }
    }

    public void hide()
    {
        // The selection marker is reparented to this object before the screen is hidden.
        Main.self.taobao.selIMG.rectTransform.SetParent(transform);
        Main.self.popui.hideYinaoHand();
        Main.self.popui.hideYindaoTxt();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Closes the screen, runs the caller's close action if one was given, and for yunying also
    /// shows the main screen.
    /// </summary>
    public void backBtn()
    {
        hide();
        shenMiPack.initPackView(0, 0, 0, 0);
        if(closeAction != null)
        {
            closeAction();
        }

        if (t == showtype.yunying)
        {
            Main.self.show();
        }
    }
    public void tqBtn()
    {
        tiantingPack.gameObject.SetActive(true);
        freshBtn.SetActive(true);
        // The first open of the TQ tab in each show fetches the list; later opens reuse it until
        // refreshed.
        if (!hasFirstTqShow)
        {
            refreshTQbtn();
            hasFirstTqShow = true;
        }
    }
    public void tqBtnClose()
    {
        tiantingPack.gameObject.SetActive(false);
        freshBtn.SetActive(false);
    }

    public void SMbtn()
    {
        tiantingPack.gameObject.SetActive(false);
        pifuPack.gameObject.SetActive(false);
        shenMiPack.gameObject.SetActive(true);

        StartCoroutine(showProc(false));
    }

    public void SMBtnClose()
    {
        shenMiPack.gameObject.SetActive(false);
    }

    public void btnPifuOpen()
    {
        pifuPack.gameObject.SetActive(true);
        
        StartCoroutine(showPifuProc());
    }

    public void btnPifuClose()
    {
        pifuPack.gameObject.SetActive(false);
    }

    IEnumerator showPifuProc()
    {
        // The skin list is built only on first use. It keeps the PF commodities that ConfigExtern
        // allows in the shop, wraps each in TBPiFu, and rounds columns up like the RW list.
        if (!pifuPack.hasInit)
        {


            List<commodityConfig> list = new List<commodityConfig>();
            foreach (commodityConfig cc in commodityConfigLoader.Data.Values)
            {
                if(cc.type=="PF"&&ConfigExtern.getPifuIsShowInTaobao(cc))
                    list.Add(cc);
            }

            int cCount = list.Count / 2;
            if (list.Count % 2 == 1)
                cCount++;
            yield return pifuPack.initPackView(2, cCount, 2, 4);
            foreach (commodityConfig cc in list)
            {
                TBPiFu tbpf = new TBPiFu(cc);
                pifuPack.addData(tbpf);
            }
        }
        pifuPack.elements[0, 0].OnPointerClick(null);
        
    }

    public void btnBuy()
    {
        // selpifu is passed for every item; when it is set, its element view is reset after the
        // purchase attempt.
        buyinfo.buybtn(selpifu);
        if(selpifu != null)
        {
            selpifu.resetView(false);
        }
    }

    public void btnMax()
    {
        buyinfo.maxbtn();
    }
    public void btnAdd()
    {
        buyinfo.addBtn();
    }

    public void btnReduce()
    {
        buyinfo.reducebtn();
    }

    /// <summary>
    /// Quick buttons step twice, e.g. 3 becomes 5, still capped by addBtn and floored by reducebtn.
    /// </summary>
    public void btnAddQuik()
    {
        btnAdd();
        btnAdd();
    }

    public void btnReduceQuik()
    {
        btnReduce();
        btnReduce();
    }

    

    /// <summary>
    /// selpf defaults to null and is kept for btnBuy; both panels switch to the chosen commodity.
    /// </summary>
    public void onItemSel(commodityConfig info,PackElement_PiFuTB selpf = null)
    {
        selpifu = selpf;
        buyinfo.set(info);
        showinfo.set(info);
    }

}

[System.Serializable]
public class Informs
{
    public Text showtxt;

    public GameObject bigObj;
    public Text bigTxt;

    public void showBig()
    {
        bigObj.gameObject.SetActive(true);
        // Sizes the text box to its preferred height plus 100, e.g. 240 becomes 340.
        bigTxt.GetComponent<RectTransform>().sizeDelta = new Vector2(0, bigTxt.preferredHeight+100);
    }

}



[System.Serializable]
public class BuyInfo
{
    /// <summary>
    /// Upper bound on quantity for non-skin items, shown as the denominator of the quantity label.
    /// </summary>
    const int maxBuyNumber = 500;

    public Text buyNumberTxt;
    public Text priceCount;
    public int buyNumber;
    public Image priceIcon;
    commodityConfig info;
    static Action<bool> dlf;
    static Action<bool> dlg;

    public void init()
    {
    }
    public void set(commodityConfig info1)
    {
        // Resetting to 0 and then calling addBtn starts each selection at quantity 1 with its
        // price shown.
        buyNumber = 0;
        info = info1;
        if (info1.type == "PF")
        {
            // Skins are paid in zuanshi and use icon slot 2; everything else is paid in gongde and
            // uses slot 3.
            priceIcon.sprite = Main.self.commonIcon.sps[2];
        }
        else
        {
            priceIcon.sprite = Main.self.commonIcon.sps[3];
        }
        addBtn();
    }

    #region api
    public void buybtn(PackElement_PiFuTB selpifu)
    {
        // A zero quantity stops before any check or currency change.
        if (buyNumber == 0)
        {
            PopWindow.showString("购买数量0", 2f);
            return;
        }
        ResValueRef currency;
        if (info.type == "PF")
        {
            // If the skin's role is missing, checkRole looks it up again and the purchase stops if
            // it is still missing. Otherwise the role must pass hasHecheng, the skin must not be
            // owned, and hasUnlock must hold. These three checks are not run when checkRole has
            // only just found the role.
            if (selpifu != null)
            {
                TBPiFu tbpf = selpifu.getData<TBPiFu>();
                if (tbpf.ri == null)
                {
                    tbpf.checkRole();
                    if (tbpf.ri == null)
                    {
                        PopWindow.showOKWindow("没有这个角色");
                        return;
                    }
                }
                else
                {
                    if (!tbpf.ri.hasHecheng())
                    {
                        PopWindow.showOKWindow("角色未合成");
                        return;
                    }
                    if ( tbpf.isOwn())
                    {
                        PopWindow.showOKWindow("已经拥有这个皮肤了");
                        return;
                    }
                    if (!tbpf.hasUnlock())
                    {
                        PopWindow.showOKWindow("衣柜没有空间了，升级解锁更多衣柜");
                        return;
                    }

                }

            }
            currency = DataManager.playerinfo.zuanshi;
        }
        else
        {
            currency = DataManager.playerinfo.gongde;
        }

        // Total cost is priceIn times quantity, e.g. 30 at quantity 4 needs 120. The balance is
        // charged locally before the request is sent and the goods are added to the pack.
        if (currency.value>= info.priceIn * buyNumber)
        {
            currency.add(-info.priceIn * buyNumber);
            int key = info.key;
            TaobaoMSG.sendBuy(key, buyNumber);
            MyPackData mit = Main.self.pack.addCommodity(key, buyNumber);

            PopWindow.showString("购买  " + mit.config.name + "  成功," + buyNumber.ToString(), 1.5f);
            if (info.type == "PF")
            {

                // After a skin purchase, its resource path ending in "a" is queued for background
                // download.
                string resName = "cards1/" + selpifu.getData<TBPiFu>().ename + "/" + ConfigExtern.getPifuIndex(info) + "a";
                UpdateAPK3.bgdown.add(resName,false);
            }
        }
        else
        {
            // A short balance opens a purchase prompt; the flag passed to zuanshisc.show is true
            // for skins and false otherwise.
            if(info.type == "PF")
            {
                PopWindow.showSelectWindow("钻石不足，是否购买", (bool isok) =>
                {
                    if (isok)
                    {
                        Main.self.zuanshisc.show(true);
                    }
                });
            }
            else
            {
                PopWindow.showSelectWindow("功德点不足，是否购买", (bool isok) =>
                {
                    if (isok)
                    {
                        Main.self.zuanshisc.show(false);
                    }
                });
            }

            

        }
    }

    
    public void addBtn()
    {
        // Skins are fixed at quantity 1, so add shows 1/1 and reduce and max do nothing.
        if (info.type == "PF")
        {
            buyNumber = 1;
            buyNumberTxt.text = "1/1";
            priceCount.text = (info.priceIn * buyNumber).ToString();
        }
        else
        {
            // Other items step up by one and clamp at 500.
            buyNumber++;

            if (buyNumber > maxBuyNumber)
            {

                buyNumber = maxBuyNumber;
            }

            buyNumberTxt.text = buyNumber.ToString() + "/" + maxBuyNumber;
            priceCount.text = (info.priceIn * buyNumber).ToString();
        }

    }

    public void reducebtn()
    {
        if (info.type == "PF")
            return;
        buyNumber--;
        // Clamped at 0, a quantity that buybtn rejects.
        if (buyNumber < 0)
        {
            buyNumber = 0;
        }
        
        buyNumberTxt.text = buyNumber.ToString() + "/" + maxBuyNumber;
        priceCount.text = (info.priceIn * buyNumber).ToString();
    }
    public void maxbtn()
    {
        if (info.type == "PF")
            return;
        // Max buys what gongde affords, up to 500, by integer division, e.g. price 30 with 1000
        // gongde gives 33.
        if(info.priceIn*maxBuyNumber>DataManager.playerinfo.gongde.value)
        {
            buyNumber = DataManager.playerinfo.gongde.value / info.priceIn;
        }
        else
        {
            buyNumber = maxBuyNumber;
        }

        buyNumberTxt.text = buyNumber.ToString() + "/" + maxBuyNumber;
        priceCount.text = (info.priceIn * buyNumber).ToString();
    }
    #endregion
}

[System.Serializable]
public class ShowInfo
{
    public Image icon;
    public Image typeIcon;
    public Spine.Unity.SkeletonGraphic rolespine;
    public Text des;
    public Text ownNumber;
    public Text name;
    

    public ShowInfo()
    {
    }

    public void init()
    {
        // init blanks the preview until an item is selected.
        icon.gameObject.SetActive(false);
        rolespine.gameObject.SetActive(false);
        des.text = "请选择购买物品";
        ownNumber.text = string.Empty;
        name.text = "无";
        typeIcon.enabled = false;
    }

    public void set(commodityConfig info)
    {
        if (info.type == "PF")
        {
            // Skin previews load cards1/<role ename>/<skin index>; if that resource is missing,
            // cards1/temp is shown at native size instead.
            roleConfig rc = roleConfigLoader.GetConfig(ConfigExtern.getPifuRoleKey(info));
            string resName = "cards1/" + rc.ename + "/" + ConfigExtern.getPifuIndex(info);
            typeIcon.enabled = false;
            if (ResLoader.ResExsitUsePath(resName))
            {
                icon.gameObject.SetActive(true);
                rolespine.gameObject.SetActive(false);
                ResExtern.setIMG(icon, resName, ()=>
                {
                    // Skin art is forced to 200 by 420 rather than native size.
                    icon.rectTransform.sizeDelta = new Vector2(200, 420);
                });
            }
            else
            {
                icon.gameObject.SetActive(true);
                rolespine.gameObject.SetActive(false);
                ResExtern.setIMG(icon,"cards1/temp", ()=>
                {
                    icon.SetNativeSize();
                });
            }
            
        }
        else
        {
            icon.gameObject.SetActive(true);
            rolespine.gameObject.SetActive(false);
            ResExtern.setIMG(icon, "icon/" + info.iconres, () =>
            {
                icon.SetNativeSize();
            });
            typeIcon.sprite = CommodityView.getCommodityTypeSPS(info.type);
            // The type badge is hidden when the type has no sprite.
            typeIcon.enabled = typeIcon.sprite != null;

        }

        des.text = info.describe;
        MyPackData mid;
        // The owned count comes from mypack and is 0 when the key is absent.
        if (DataManager.mypack.TryGetValue(info.key, out mid))
        {
            ownNumber.text = "已拥有：" + mid.commodityNumber;
        }
        else
        {
            ownNumber.text = "已拥有：" + 0;
        }
        name.text = info.name;
    }

}

public static class TaobaoMSG
{
    /// <summary>
    /// Sends the commodity key and quantity as ReqBuyCommodity; BuyInfo.buybtn has already deducted
    /// the currency when it calls this.
    /// </summary>
    public static void sendBuy(int commodityKey,int number1)
    {
        ReqBuyCommodity rbc = new ReqBuyCommodity();
        rbc.commodityKey = commodityKey;
        rbc.number = number1;
        Net2.sendMSG(eCommand.reqBuyCommodity, rbc);
    }
}
