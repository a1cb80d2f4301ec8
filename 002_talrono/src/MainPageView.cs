/*
 * Drives the main menu page. It shows the player's name, icon and currency counters, keeps the
 * counters live through change events, and sets notification badges for sign-in, free card draw,
 * tasks and other features. Feature buttons listed in DataManager.unLightBtnList are disabled on
 * the first show and re-enabled one by one through static unlock methods that reach this page via
 * Main.self.mainpage. It also handles the redeem-code panel, which sends a number to the server
 * and reports the reply in a popup, and it opens the additive activity scene.
 */
using System.Collections;
using System.Collections.Generic;
using talrono.evderex;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainPageView : MonoBehaviour 
{
    public Text nametxt;
    public Text zuanshi;
    public Text gongde;
    public Text tili;
    public Text jingli;
    public QianDaoWindow qiandao;
    public RenwuWindow renwu;
    public Image roleIcon;
    public Image vipIMG;
    public Image maoxianHD;
    public Image renwuHD;
    public Image chouKaHD;
    public Image YCHD;
    public Image QDHD;
    public Image XXHD;
    public Image HuoDongHD;
    public GameObject nvpuLight; 
    public InputField duiHuanInput;

    /// <summary>
    /// Makes lockBtns run only on the first show.
    /// </summary>
    private bool hasLightOff = false;
    /// <summary>
    /// Holds the locked buttons by key. It stays null when nothing was locked, which unLockBtn
    /// checks for.
    /// </summary>
    private Dictionary<int, Button> lightOffButtons;

    public Button tiaozhanbtn;
    public Button paihangbtn;
    public Button taobaobtn;
    public Button choukabtn;
    public Button renwubtn;
    public Button yangchengbtn;
    public Button zhenrongbtn;

    void Awake()
    {
    }

    public void init()
    {
        tili.text = DataManager.playerinfo.tili.value.ToString() + "/" + DataManager.gameconfig.maxTili.ToString();
        zuanshi.text = DataManager.playerinfo.zuanshi.value.ToString();
        gongde.text = DataManager.playerinfo.gongde.value.ToString();
        jingli.text = DataManager.playerinfo.jingli.value.ToString();
    }

    void Update()
    {
        // This only ever turns the HuoDongHD badge on; checkHD turns it off when the page is
        // shown.
        if(HuoDong.isInFirtYuanqiAward() || HuoDong.isInSecondYuanqiAward())
        {
            HuoDongHD.enabled = true;
        }

    }

    public void show()
    {
        nvpuLight.SetActive(false);
        nametxt.text = DataManager.playerinfo.name;
        
        if(!hasLightOff)
        {
            hasLightOff = true;
            lockBtns();
        }
        resetPlayerIcon();

        // Handlers are subscribed and then called once with the current values, so the labels are
        // filled right away.
        DataManager.playerinfo.gongde.changeEvent += onGongdeChange;
        DataManager.playerinfo.tili.changeEvent += onTiliChange;
        DataManager.playerinfo.zuanshi.changeEvent += onZuanshiChange;
        DataManager.playerinfo.jingli.changeEvent += onJingliChange;
        onGongdeChange(DataManager.playerinfo.gongde.value);
        onTiliChange(DataManager.playerinfo.tili.value);
        onZuanshiChange(DataManager.playerinfo.zuanshi.value);
        onJingliChange(DataManager.playerinfo.jingli.value);

        // Otherwise the shouchong child is removed when the resHasFristCZ reply arrives.
        if (DataManager.hasFirstCZ)
        {
            destoryFristCZView();
        }
        else
        {
            Net2.registRecvFunc(eCommand.resHasFristCZ, resHasFristCZ);
        }

        StartCoroutine(checkHD());
    }

    void resHasFristCZ(IRecvMSGData d)
    {
        destoryFristCZView();
    }

    void destoryFristCZView()
    {
        var o = transform.Find("shouchong");
        if (o != null)
        {
            Destroy(o.gameObject);
        }

    }

    /// <summary>
    /// Spreads badge checks across several frames with yield null. nvpuLight, which show hides,
    /// comes back on if sign-in or a free draw is pending.
    /// </summary>
    System.Collections.IEnumerator checkHD()
    {
        HuoDongHD.enabled = false;
        // maoxianHD shows only while desTollgateIndex is below both the tollgate count and
        // opendTollgateIndex.
        if (DataManager.desTollgateIndex >= ConfigExtern.getTollgateCount() || DataManager.desTollgateIndex >= DataManager.opendTollgateIndex)
        {
            maoxianHD.enabled = false;
        }
        else
        {
            maoxianHD.enabled = true;
        }

        yield return null;
        if (!qiandao.hasDoQianDao())
        {
            QDHD.enabled = true;
            if(!nvpuLight.activeSelf)
            {
                nvpuLight.SetActive(true);
            }
        }
        else
        {
            QDHD.enabled = false; 
        }
        if (Main.self.ck.hasMianFei())
        {
            chouKaHD.enabled = true;
            if (! nvpuLight.activeSelf)
            {
                nvpuLight.SetActive(true);
            }
        }
        else
        {
            chouKaHD.enabled = false;
        }
        yield return null;

        resetRenwuHd();
        yield return null;

        if(Main.self.rc.hasNewCardAction())
        {
            YCHD.enabled = true;
        }
        else
        {
            YCHD.enabled = false;
        }
    }

    public void resetRenwuHd()
    {
        if (renwu.hasNotLingqu())
        {
            renwuHD.enabled = true;
        }
        else
        {
            renwuHD.enabled = false;
        }
    }

    void resetPlayerIcon()
    {
        roleIcon.enabled = false;
        PlayerInfo.loadPlayerIcon(roleIcon, DataManager.playerinfo.iconRes, () =>
        {
            roleIcon.enabled = true;
        
        });
    }

    public void onJingliChange(int v)
    {
        // Each handler writes only while its label is active in the hierarchy, so values that
        // change while the label is hidden wait for the next show.
        if (jingli != null && jingli.gameObject != null && jingli.gameObject.activeInHierarchy)
        {
            jingli.text = v.ToString();
        }
    }

    public void onZuanshiChange(int v)
    {
        if (zuanshi != null && zuanshi.gameObject.activeInHierarchy)
        {
            zuanshi.text = v.ToString();
        }
    }

    public void onGongdeChange(int v)
    {
        if (gongde != null && gongde.gameObject.activeInHierarchy)
        {
            gongde.text = v.ToString();
        }
    }

    public void onTiliChange(int v)
    {
        if (tili != null && tili.gameObject.activeInHierarchy)
        {
            tili.text = v.ToString() + "/" + DataManager.gameconfig.maxTili.ToString();
        }
    }

    public void addTiliBtn()
    {
        // The tili and gongde buttons both open the same shop with false; only the zuanshi button
        // passes true.
        Main.self.zuanshisc.show(false);
    }

    public void addGongdeBtn()
    {
        Main.self.zuanshisc.show(false);
    }

    public void addZuanshiBtn()
    {
        Main.self.zuanshisc.show(true);
    }

    public void openQiandaoBtn()
    {
        qiandao.show();
        // Closes the overlay only when its key is t171.
        if (Main.self.ydct.key == "t171")
        {
            Main.self.ydct.close();
        }
    }

    public void openRenquBtn()
    {
        renwu.open();
    }
    
    public void openGongGaoBtn()
    {
        Main.self.gonggao.show();
    }
    
    public void btnHuoDong()
    {
        StartCoroutine(loadHD());
    }

    public IEnumerator loadHD()
    {
        // Nothing loads while DataManager.isQiangZhiYindao is true. Otherwise the scene/huod
        // resource is awaited and its scene is loaded additively on top.
        if (DataManager.isQiangZhiYindao())
        {
            yield break;
        }
        var res = ResLoader.LoadOrPeek<UnityEngine.Object>("scene/huod");
        yield return res;
        var ao = res.loadSceneAsync(LoadSceneMode.Additive);
        yield return ao;
    }

    /// <summary>
    /// Reads and fills the current page's lightOffButtons, so lockBtns must create that dictionary
    /// first. Dictionary.Add would throw if the same key were locked twice into one dictionary.
    /// </summary>
    private static void lockBtn(int key, Button btn)
    {
        if (DataManager.unLightBtnList.Contains(key))
        {
            btn.interactable = false;
            var des = btn.transform.Find("des");
            if (des != null)
            {
                des.gameObject.SetActive(true);
            }
            Main.self.mainpage.lightOffButtons.Add(key, btn);
        }
    }

    private static void unLockBtn(int key)
    {
        Button btn;
        // Acts only on keys that were locked: it re-enables the button, hides its des child, drops
        // the key from unLightBtnList and reports the key through RenwuWindow.
        if (Main.self.mainpage.lightOffButtons != null && Main.self.mainpage.lightOffButtons.Count > 0 && Main.self.mainpage.lightOffButtons.TryGetValue(key, out btn))
        {
            Debug.Log("lightbtn:" + key);
            btn.interactable = true;
            var des = btn.transform.Find("des");
            if (des != null)
            {
                des.gameObject.SetActive(false);
            }
            DataManager.unLightBtnList.Remove(key);
            RenwuWindow.reqRemoveYindaoOrJieSuoKey(key);
        }
    }

    public void lockBtns()
    {
        if (DataManager.unLightBtnList != null && DataManager.unLightBtnList.Count > 0)
        {
            Main.self.mainpage.lightOffButtons = new Dictionary<int, Button>();
            // Keys are 1 renwu, 2 yangcheng, 3 taobao, 4 tiaozhan, 5 paihang, 6 chouka and 7
            // zhenrong, matching the static unlock methods below.
            lockBtn(1, renwubtn);
            lockBtn(2, yangchengbtn);
            lockBtn(4, tiaozhanbtn);
            lockBtn(3, taobaobtn);
            lockBtn(5, paihangbtn);
            lockBtn(6, choukabtn);
            lockBtn(7, zhenrongbtn);
        }
    }

    public static void unlockRenwuBtn()
    {
        unLockBtn(1);
    }

    public static void unlockYanchengBtn()
    {
        unLockBtn(2);
    }

    public static void unlockTiaozhanBtn()
    {
        unLockBtn(4);
    }

    public static void unlockTaobaoBtn()
    {
        unLockBtn(3);
    }

    public static void unlockPaihangBtn()
    {
        unLockBtn(5);
    }

    public static void unlockChoukaBtn()
    {
        unLockBtn(6);
    }

    public static void unlockZhenRongBtn()
    {
        unLockBtn(7);
    }

    public void DuiHuanMaOpenBtn()
    {
        // The redeem panel is the input field's grandparent.
        duiHuanInput.transform.parent.parent.gameObject.SetActive(true);
    }

    public void DuiHUanMaCloseBtn()
    {
        duiHuanInput.transform.parent.parent.gameObject.SetActive(false);
    }

    public void DuiHuanMaBtn()
    {
        string s = duiHuanInput.text;
        int num;
        try
        {
            // Empty text, non-digits or a value outside int range all fail here and show a
            // format-error popup without sending anything.
            num = int.Parse(s);
        }
        catch
        {
            PopWindow.showOKWindow("格式错误", null);
            return;
        }
        var cmd = new CommonCMD();
        cmd.cmd = num;
        Net2.sendMSG(eCommand.reqDuiHuanMa, cmd);
        Net2.registRecvFunc(eCommand.resDuiHUanMa, resDuiHuanMa);
        duiHuanInput.transform.parent.parent.gameObject.SetActive(false);

    }

    void resDuiHuanMa(IRecvMSGData d)
    {
        var cmd = Net2.deserMSG<CommonCMD>(d);
        // An attachInfo of OK means success and points the player to the mailbox; any other text
        // is shown after an error prefix.
        if (cmd.attachInfo == "OK")
        {
            PopWindow.showOKWindow("兑换成功请在邮箱查看", null);
        }
        else
        {
            PopWindow.showOKWindow("错误:" + cmd.attachInfo, null);
        }
    }

    public void btnShouChong()
    {
        // Shows the sc child, which is a separate object from the shouchong child handled by
        // destoryFristCZView.
        transform.Find("sc").gameObject.SetActive(true);
    }

    public void btnChongZhi()
    {
        Main.self.zuanshisc.show(true);
    }
}
