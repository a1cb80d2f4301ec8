/*
 * Shows one message row in a list: its name, a shortened description with its award list, a
 * relative date label and a claim button whose sprite reflects the message state. Pressing the
 * button marks the message claimed, drops awards with zero or negative amounts, adds the rest to
 * Main.self.pack and sends the claim request to the server. UI input is stopped during the claim
 * and started again only when the slide-out coroutine ends and the list is reordered. When the
 * first granted item has key -10, -11 or -12, the gain popup is left to the static resVipInfo
 * handler, which runs when the server's VIP info reply arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PackElement_XiaoXi : PackElement {

    public Text des;
    public Text timedes;
    public Button lingquBtn;
    public Image lingquBtnIMG;
    public Sprite lingquSP, LiaoJieSP, yiLiaoJie;
    public RectTransform rect;
    public GameObject lookAllBtnObj;

    public enum btspstate
    {
        lingqu, liaojie, yiliaojie
    }

    public override void resetView(bool isNumberChange)
    {
        base.resetView(isNumberChange);
        rect.anchoredPosition = new Vector2(this.pack.startIntervalX, rect.anchoredPosition.y);
        XiaoXi info = this.getData<XiaoXi>();
        // An empty slot only hides its children; no text or button state is written.
        if (info == null)
        {
            TransformExtern.hideAllChild(this.transform);
            return;
        }
        setDes(info);
        timeToStr(info);
        setLingquBtn(info);
    }

    private void setDes(XiaoXi xx)
    {
        // The cut-off length is the character count of this fixed literal. With a limit of N, a
        // description of N+1 characters keeps its first N-1 characters followed by "..."; one of
        // exactly N characters is shown whole.
        int ShowdesNumber = "尊敬的VIP以下是小姐姐给".Length;
        if (xx.itemData.des.Length > ShowdesNumber)
        {
            des.text = xx.itemData.name + "\n" + xx.itemData.des.Substring(0, ShowdesNumber - 1) + "...\n";
        }
        else { des.text = xx.itemData.name + "\n" + xx.itemData.des + "\n"; }
 
        // Each award appends its commodity name, "x" and amount; amounts below zero are wrapped in
        // a rich-text color tag, e.g. number -3 shows the name followed by x-3 in that color.
        foreach (var k in xx.itemData.awards)
        {
            if (k.number < 0)
            {
                des.text += "<color=#F30000FF>" + commodityConfigLoader.GetConfig(k.key).name + "x" + k.number + "</color> ";
            }
            else
            {
                des.text += commodityConfigLoader.GetConfig(k.key).name + "x" + k.number + " ";
            }
        }
    }

    public void timeToStr(XiaoXi xx)
    {
        // Only month and day are compared, not the year. In the same month a day difference of 0,
        // 1, 2 or more than 2 picks one of four labels; a negative difference (message day later
        // than today) and any other month fall back to the final label. E.g. today the 10th,
        // message the 7th: 10 - 7 = 3 gives the more-than-two-days label.
        if (DateTime.Now.Month == xx.itemData.date.month)
        {
            if (DateTime.Now.Day - xx.itemData.date.day == 0)
            {
                timedes.text = "今天";
            }
            else if (DateTime.Now.Day - xx.itemData.date.day == 1)
            {
                timedes.text = "昨天";
            }
            else if (DateTime.Now.Day - xx.itemData.date.day == 2)
            {
                timedes.text = "前天";
            }
            else if (DateTime.Now.Day - xx.itemData.date.day > 2)
            {
                timedes.text = "三天前";
            }
            else
            {
                timedes.text = "一周前";
            }
        }
        else
        {
            timedes.text = "一周前";
        }
    }

    private void setLingquBtn(XiaoXi xx)
    {
        // A claimed message gets a disabled button and the yiliaojie sprite; an unclaimed one
        // stays pressable, with liaojie when isFightMSG() is true and lingqu otherwise.
        if (xx.itemData.hasLingqu == true)
        {
            this.lingquBtn.interactable = false;
            setLingquBtnSP(btspstate.yiliaojie);
        }
        else
        {
            this.lingquBtn.interactable = true;
            if (xx.isFightMSG() == true)
            {
                setLingquBtnSP(btspstate.liaojie);
            }
            else
            {
                setLingquBtnSP(btspstate.lingqu);
            }
        }
    }

    private void setLingquBtnSP(btspstate s)
    {
        switch (s)
        {
            case btspstate.liaojie:
                if (lingquBtnIMG.sprite != LiaoJieSP)
                {
                    lingquBtnIMG.sprite = LiaoJieSP;
                }
                break;
            case btspstate.lingqu:
                if (lingquBtnIMG.sprite != lingquSP)
                {
                    lingquBtnIMG.sprite = lingquSP;
                }
                break;
            case btspstate.yiliaojie:
                if (lingquBtnIMG.sprite != yiLiaoJie)
                {
                    lingquBtnIMG.sprite = yiLiaoJie;
                }
                break;
        }
        // The sprite is only reassigned when it differs, but SetNativeSize runs every time so the
        // image takes the current sprite's pixel size.
        lingquBtnIMG.SetNativeSize();
    }

    protected override void clearView(object p)
    {
        // Children are hidden only when a non-null argument is passed; a null argument leaves the
        // row as it is.
        if (p != null)
        {
            TransformExtern.hideAllChild(this.transform);
        }
    }

    public void lingQuBtn()
    {
        // isLingquState stays true and UI input stays stopped until resetView12 finishes; nothing
        // in this method restores them.
        Main.self.gonggao.isLingquState = true;
        PopWindow.stopUIInput();
        XiaoXi xx = this.getData<XiaoXi>();
        // The flag and the award removal below change the stored message itself, so a later
        // resetView shows it claimed and without the dropped awards.
        xx.itemData.hasLingqu = true;

        // Entries with zero or negative amounts are removed before granting, so they are neither
        // added to the pack nor shown in the popup.
        xx.itemData.awards.RemoveAll((talrono.evderex.awardInfo a) => {
            if (a.number <= 0)
            {
                return true;
            }
            return false;
        });
        
        MyPackData[] pds = xx.itemData.awards.ConvertAll((talrono.evderex.awardInfo a) => {
            // The popup gets a copy holding the granted amount, so it shows what this claim added and
            // the pack's own entry keeps its total.
            return new MyPackData(a.number, Main.self.pack.addCommodity(a.key, a.number).config);
        }).ToArray();

        // Only the first granted entry decides; a VIP claim shows no popup now and waits for the
        // server's resVipInfo reply instead.
        bool isVips = isVip(pds);
        if (isVips == true)
        {
            Net2.registRecvFunc(talrono.evderex.eCommand.resVipInfo, resVipInfo);
        }
        else
        {
            // No popup when every award was removed.
            if (pds.Length > 0)
            {
                Main.self.popui.huoqutishi.show(pds);
            }
        }
        // The request carries only this message's key.
        long key = this.getData<XiaoXi>().itemData.key;
        talrono.evderex.ReqLingQuYouJian msg = new talrono.evderex.ReqLingQuYouJian();
        msg.keys.Add(key);
        Net2.sendMSG(talrono.evderex.eCommand.reqLingQuYouJian, msg);
        FuncTask.self.StartCoroutine(resetView12(isVips));
        Music.PlayAudioOnce("ms/lingqu", -1f);
    }

    private bool isVip(MyPackData[] pds)
    {
        if (pds.Length > 0)
        {
            // An empty array returns false; entries after the first are never checked.
            if (pds[0].config.key == -10 || pds[0].config.key == -11 || pds[0].config.key == -12)
            {
                return true;
            }
        }
        return false;
    }

    IEnumerator resetView12(bool isVips)
    {
        // The shared claim effect is moved to this button and played in parallel, not awaited.
        EffectObj eff = Main.self.gonggao.lingquEff;
        eff.transform.position = lingquBtn.transform.position;
        FuncTask.self.StartCoroutine(eff.play1());

        RectTransform rect = (RectTransform)this.transform;
        // The row slides to x = -670 over 0.25 s, then a 0.1 s pause comes before the list is
        // reordered, input restarted and the claim flag cleared, in that order.
        yield return RectFuncs.moveTo(rect, new Vector2(-670, rect.anchoredPosition.y), 0.25f);
        yield return new WaitForSeconds(0.1f);
        Main.self.gonggao.reOrderYoujian();
        PopWindow.startUIInput();
        Main.self.gonggao.isLingquState = false;
    }

    public void lookAllBtn()
    {
        XiaoXi xx = this.getData<XiaoXi>();
        Main.self.gonggao.openXiaoXiDesWindow(xx,this);
    }

    public static void resVipInfo(IRecvMSGData d)
    {
        talrono.evderex.ResVipInfo msg = Net2.deserMSG<talrono.evderex.ResVipInfo>(d);
        // The reply replaces DataManager.vipInfo before remainDays is read from it.
        DataManager.vipInfo = msg;
        int commodityKey = -10;
        // vipkey 2 maps to -10, 3 and 4 both to -11; any other value keeps the initial -10. E.g.
        // vipkey 4 with remainDays 30 shows a popup of 30 of commodity -11.
        switch (msg.vipkey)
        {
            case 2:
                commodityKey = -10;
                break;
            case 3:
                commodityKey = -11;
                break;
            case 4:
                commodityKey = -11;
                break;
            default:
                break;
        }
        int days = DataManager.vipInfo.remainDays;
        Main.self.popui.huoqutishi.show(new MyPackData[] { new MyPackData(days, commodityKey) });
    }
}
