/*
 * Shows an event window whose content is driven by the Lua script logic/huodong. show hooks the
 * scroller's stop callback to loadGG and registers the purchase response, and the script calls
 * setChild to lay out banner clones. btnLingqu claims a stamina reward in two daily time windows
 * decided by the HuoDong helpers, and resHuodong applies a purchase result. onClose unloads the
 * "huod" scene and its resources.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using talrono.evderex;
using UnityEngine.SceneManagement;
using protomsg;

public class HuoDongWindow : MonoBehaviour {

    public Image img;
    public Button lingquBtn;

    public HuoDongWindow()
    {
       
    }
	// Use this for initialization
    bool hasScreenScale = false;
	void Start () {
        // Screen scaling for the parent canvas is applied only on the first Start.
        if (!hasScreenScale)
        {
            hasScreenScale = true;
            UICanvas.setScreenScale(transform.parent.GetComponent<Canvas>());
        }
        LuaMGR.dofile("logic/huodong");
        show();
	}
	public void show()
    {
        
        this.gameObject.SetActive(true);
        transform.parent.GetComponent<Canvas>().worldCamera = Main.self.cam;
        ScrollStopWisePos scl = GetComponentInChildren<ScrollStopWisePos>();
        scl.onStopItemStart = btnOnScrollStopTo;
        Net2.registRecvFunc(eCommand.resHuodong, resHuodong);

        LuaMGR.callFunc("huodong.init", transform);
    }
    public void onClose()
    {
        this.gameObject.SetActive(false);
        if (Main.self.ydct.hasShow)
        {
            // The ydct parent is reactivated only if it was shown before and the tutorial is not
            // at step 17.
            if (DataManager.yindaoStep != 17)
            Main.self.ydct.transform.parent.gameObject.SetActive(true);
        }
        SceneManager.UnloadSceneAsync("huod");
        ResLoader.destory("scene/huod");
    }
    public void btnLingqu()
    {
        // Claiming works only while the banner sprite named gg3 is shown. cmd is 1 in the first
        // time window, 2 in the second and 0 otherwise, and the matching claimed flag is set
        // before the reply arrives.
        if (img.sprite.name == "gg3")
        {
            Net2.registRecvFunc(eCommand.resLingQuHuoDong, resLingquTili);
            CommonCMD cmd = new CommonCMD();
            cmd.cmd = 0;
            if (HuoDong.isInFirtYuanqiAward())
            {
                cmd.cmd = 1;
                DataManager.isLingquHuodongOne = true;
            }
            else if (HuoDong.isInSecondYuanqiAward())
            {
                cmd.cmd = 2;
                DataManager.isLingquHuodongTwo = true;
            }
            Net2.sendMSG<CommonCMD>(eCommand.reqLingQuHuoDong, cmd);
            lingquBtn.interactable = false;
            Main.self.mainpage.HuoDongHD.enabled = false;
        }
    }
    void resLingquTili(IRecvMSGData d)
    {
        CommonCMD res = Net2.deserMSG<CommonCMD>(d);
        // The reply's cmd goes to PopUI.tongbuTili, and the number it returns is shown as a
        // stamina item.
        int number =PopUI.tongbuTili(res.cmd);
        MyPackData pd = new MyPackData(number, commodityConfigLoader.GetConfig((int)eCommodityType.TILI, true));
        Main.self.popui.huoqutishi.show(new MyPackData[1] { pd });
    }
    public void loadGG(string name)
    {
        // Loading is skipped when the requested banner is already shown.
        if (img.sprite != null && img.sprite.name == name) return;
        LuaMGR.callFunc("huodong.load", name, img.transform);
    }
    public void btnOnScrollStopTo(Transform obj)
    {
        obj.GetComponent<Image>().color = Color.white;
        RectTransform rt = obj as RectTransform;
        loadGG(obj.name);
    }
    public void setChild(Action<Transform>[] setchilds)
    {
        Transform t = transform.Find("gg");
        List<SetChild> l = new List<SetChild>();
        for (int i = 0; i < setchilds.Length; i++)
        {
            // Clones the "gg" template once per action and pairs each clone with its action.
            GameObject obj = GameObject.Instantiate(t.gameObject);
            SetChild c;
            c.t = obj.transform;
            c.ac = setchilds[i];
            l.Add(c);
        }
        setChild(l.ToArray(), GetComponentInChildren<ScrollStopWisePos>());
    }
    public void setChild(SetChild[] t,ScrollStopWisePos s)
    {
        Vector2 pos = new Vector2(355f, 6.5f);
        for (int i = 0; i < t.Length; i++)
        {
            SetChild c = t[i];
            c.t.SetParent(s.content, false);
            RectTransform r = c.t as RectTransform;
            r.name = "gg" + (i + 1);
            // Banners are named gg1, gg2 and so on and spaced 363 apart starting at x = 355; each
            // action then fills its own banner.
            r.anchoredPosition = pos + new Vector2(363f * i, 0f);
            Image im = r.GetComponent<Image>();
            c.ac(c.t);
        }
        // Content width covers the last banner plus a margin: with 3 banners it is 355 + 2*363 +
        // 414 = 1495.
        float width = 355f + (t.Length - 1) * 363f + 414f;
        s.content.sizeDelta = new Vector2(width, 200f);
        s.freshPos();
    }
    void resHuodong(IRecvMSGData d)
    {
        PopWindow.hideWaitWindow();
        protomsg.resHuodong res = Net2.deserMSG<protomsg.resHuodong>(d);
        // Marks the purchase index as used and disables button bg/buy(index+1), so index 0
        // disables buy1.
        DataManager.canBuyHuodong[res.index] = false;
        transform.Find("bg/buy" + (res.index + 1)).GetComponent<Button>().interactable = false;
        List<MyPackData> l=new List<MyPackData>();
        foreach (protomsg.awardInfo info in res.awards)
        {
            MyPackData data = Main.self.pack.addCommodity(info.key, info.number);
            l.Add(data);
        }
        Main.self.popui.huoqutishi.show( l.ToArray());
    }
}
public static class HuoDong
{
    public static bool isInFirtYuanqiAward()
    {
        if (!DataManager.isLingquHuodongOne)
        {
            // True only from 12:00 to 13:59 local time, and only until the first reward is
            // claimed; the second window runs from 18:00 to 19:59.
            int h = System.DateTime.Now.Hour;
            if (h == 12 || h == 13)
            {
                return true;
            }
        }

        return false;
    }
    public static bool isInSecondYuanqiAward()
    {
        if (!DataManager.isLingquHuodongTwo)
        {
            int h = System.DateTime.Now.Hour;
            if (h == 18 || h == 19)
            {
                return true;
            }
        }
        return false;
    }
}
