/*
 * Shows one task row: icon, title, reward and a button whose sprite and action follow
 * stateinfo.dostate. In state 1 the button jumps to the page named in the task config; in state 2
 * it registers resGetRenwu and sends a claim request; state 3 disables it. A matching reply moves
 * the row to state 3, blocks UI input and runs playLingquEff, which slides the row away, reorders
 * the pack, adds the reward and restores input. Guide steps 6 and 14 get extra calls in the reply
 * and at the end of the effect.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using talrono.evderex;
using System.Collections.Generic;

public class RenWuData
{
    public renwuConfig rc;
    public ResRenWuInfo stateinfo;

    public RenWuData(int key,ResRenWuInfo info)
    {
        rc = renwuConfigLoader.GetConfig(key,true);
        stateinfo = info;
    }

    public int dostate
    {
        get
        {
            return stateinfo.dostate;
        }
    }

    public void wanChengState()
    {
        // State 2 makes the button claimable; state 3 disables it.
        stateinfo.dostate = 2;
    }

    public void lingQuState()
    {
        stateinfo.dostate = 3;
    }
}

public class PackElement_RenWu : PackElement
{

    public Image icon;

    public Text renwuTitle;
    public Text moneyNumber;

    public Image moneyIMG;
    public Sprite[] moneySprites;

    public Image buttonIMG;
    public Button button;
    public GameObject buttonLingquEff;
    public Sprite[] buttonSprites;

    public override void resetView(bool isNumberChange)
    {
        base.resetView(isNumberChange);
        RectTransform r = (RectTransform)transform;
        // x is reset to the pack's startIntervalX on every redraw, undoing the slide-off offset
        // that playLingquEff leaves on a recycled row.
        r.anchoredPosition = new Vector2(pack.startIntervalX,r.anchoredPosition.y);

        RenWuData d = getData<RenWuData>();
        icon.setIMG("icon/" + d.rc.icon);
        renwuTitle.text = d.rc.title;

        commodityConfig c = commodityConfigLoader.GetConfig(d.rc.moneyType, true);
        // Shard rewards use the fourth money sprite and the role config of the same key, e.g.
        // "Name x5"; other rewards load the commodity icon and show the bare count.
        if (c.type == "SP")
        {
            moneyIMG.sprite = moneySprites[3];
            moneyNumber.text = roleConfigLoader.GetConfig(d.rc.moneyType, true).name + " x" + d.rc.moneyNumber;
        }
        else
        {
            moneyIMG.setIMG("icon/" + c.iconres);
            moneyNumber.text = d.rc.moneyNumber.ToString();
        }

        // States outside 1 to 3 leave the button as it was.
        switch (d.dostate)
        {
            case 1:
                buttonIMG.sprite = buttonSprites[0];
                button.interactable = true;
                buttonLingquEff.SetActive(false);
                break;
            case 2:
                buttonIMG.sprite = buttonSprites[1];
                button.interactable = true;
                buttonLingquEff.SetActive(true);
                break;
            case 3:
                buttonIMG.sprite = buttonSprites[2];
                button.interactable = false;
                buttonLingquEff.SetActive(false);
                break;
        }
    }

    void goPage(string page)
    {
        // Known pages close the task panel and open their view; the task page itself does nothing;
        // one page also hides the main view; unknown names only close the panel.
        switch (page)
        {
            case "首页":
                Main.self.mainpage.renwu.closeBtn();
                break;
            case "签到":
                Main.self.mainpage.renwu.closeBtn();
                Main.self.mainpage.qiandao.show();
                break;
            case "关卡":
                Main.self.mainpage.renwu.closeBtn();
                Main.self.OpenTollgateMGRBtn();
                break;
            case "卡牌库":
                Main.self.mainpage.renwu.closeBtn();
                Main.self.OpenRoleCultivate();
                break;
            case "抽卡":
                Main.self.mainpage.renwu.closeBtn();
                Main.self.OpenChouKa();
                break;
            case "挑战":
                Main.self.mainpage.renwu.closeBtn();
                Main.self.OpenChallenge();
                break;
            case "人气榜":
                Main.self.hide();
                Main.self.mainpage.renwu.closeBtn();
                Main.self.forder.show(null,3);
                break;
            case "任务":
                break;
            default:
                Main.self.mainpage.renwu.closeBtn();
                break;
        }
    }

    public void onButton()
    {
        RenWuData d = getData<RenWuData>();
        if (d != null)
        {
            if (d.dostate == 1)
            {
                goPage(d.rc.gopage);
            }

            else if (d.dostate == 2)
            {
                // The wait window and reply handler are set up before sending; the sound plays
                // immediately.
                PopWindow.showWaitWindow();
                Net2.registRecvFunc(eCommand.resGetRenwu, resGetRenwu);
                Music.PlayAudioOnce("ms/lingqu");

                ReqGetRenwu r = new ReqGetRenwu();
                r.key = getData<RenWuData>().rc.key;
                r.type = getData<RenWuData>().rc.type;
                Net2.sendMSG(eCommand.reqGetRenwu, r);

            }
        }
    }

    void resGetRenwu(IRecvMSGData d)
    {
        PopWindow.hideWaitWindow();
        ResGetRenwu g = Net2.deserMSG<ResGetRenwu>(d);
        RenWuData dd = getData<RenWuData>();
        // The reply counts only if key and type match this row's task; otherwise it is logged.
        if (dd.rc.key == g.key && dd.rc.type == g.type)
        {
            Debug.Log("lq:"+dd.rc.key+","+YDFuncs.hasNoLingquChengjiu() + ","+DataManager.yindaoStep + ","+dd.dostate);

            // Only a row still in state 2 advances; UI input stopped here is restarted at the end
            // of playLingquEff, so that coroutine must run to its end.
            if (dd.dostate == 2)
            {
                dd.lingQuState();
                PopWindow.stopUIInput();
                FuncTask.self.StartCoroutine(playLingquEff(g));
            }
            else
            {
                PopWindow.hideWaitWindow();
                Debug.LogError("renwu has done");
            }
            if (DataManager.yindaoStep == 6)
            {
                YDFuncs.chengjiuHC6();
            }
            if (DataManager.yindaoStep == 14 && !YDFuncs.hasNoLingquChengjiu())
            {
                YDFuncs.closeRW14();
            }
        }
        else
        {
            PopWindow.hideWaitWindow();
            Debug.LogError("error key:" + g.key + g.type);
        }


    }

    IEnumerator playLingquEff(ResGetRenwu g)
    {
        EffectObj eff = Main.self.mainpage.renwu.lingquEff;
        eff.transform.position = button.transform.position;
        StartCoroutine( eff.play1()); 
        waitCrotines wc = new  waitCrotines();
        RectTransform rect = (RectTransform)transform;
        // The row slides to x -670 over 0.25 s, pauses 0.1 s, then the pack is reordered and the
        // reward added locally.
        yield return rect.moveTo(new Vector2(-670, rect.anchoredPosition.y),0.25f);
        yield return new WaitForSeconds(0.1f);
        Main.self.mainpage.renwu.reOrderActivePack();
        Main .self.pack.addCommodity(g.awards.key, g.awards.number);
        Debug.Log("getAward:"+g.awards.key + "," + g.awards.number);
        PopWindow.startUIInput();

        if (DataManager.yindaoStep == 6 && YDFuncs.hasNoLingquChengjiu())
        {
            YDFuncs.ydChengJiulingQu();
        }

        if (DataManager.yindaoStep == 14 && YDFuncs.hasNoLingquChengjiu())
        {
            YDFuncs.chengJiulingQu14();
        }

    }



}
