/*
 * Shows one opponent in the challenge list and starts a fight against them. reset fills in the
 * name, score, rank, icons and up to three role cards from a ChallengePlayerInfo. challengebtn
 * checks the local team and the ticket count, then challengeBtnProc sends the fight request, waits
 * for the server's FightResult and passes it to onRecvFightResult. Tickets and rank change only
 * after that result arrives.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;
using talrono.evderex;

public class ChallengeRole : MonoBehaviour {

    public Text nametxt;
    public Text shuxingtxt;
    public Text zhandouli;
    public Image playerIcon;
    public Image DuanWeiIcon;
    

    public Image[] cardHead;
    public IMGListShow[] cardType;
    public Text[] cardLV;
    public Text[] cardName;
    public CardStarView[] cardStars;
    

    public GameObject emptView;


    /// <summary>
    /// Opponent set by reset; challengebtn reads its order and playerKey, so reset must run before
    /// the button is used.
    /// </summary>
    public ChallengePlayerInfo info;

    public void challengebtn(GameObject btn)
    {
        Debug.Log("挑战:" + info.order);
        Debug.Log("我的排名:"+DataManager.playerinfo.fightorder);

        // An empty jingong team stops the challenge before the ticket check or any request.
        if (DataManager.getFightConfigRoleKeys(TeamType.jingong).Count==0)
        {
            PopWindow.showString("出战队伍空，不能出战" , 2);
            return;
        }

        // Tickets are only compared here, not spent; onRecvFightResult takes them off after the
        // server replies.
        if (DataManager.playerinfo.tiaozhanjuan.value < DataManager.gameconfig.challengeUseQuan)
        {
            PopWindow.showSelectWindow("挑战卷不足，是否购买", (isOK) =>
            {
                if (isOK)
                {
                    Main.self.zuanshisc.show(false);
                }
            });
            return;
        }

        StartCoroutine(challengeBtnProc());

        // At yindaoStep 26 with ydct key "t261", the click also advances ydct and saves step 27.
        // By then the request coroutine has already started.
        if (DataManager.yindaoStep == 26)
        {
            if (Main.self.ydct.key == "t261")
            {
                Main.self.ydct.ClickAC();
                DataManager.saveYindaoStep(27);
            }
        }
    }

    IEnumerator challengeBtnProc()
    {
        startFightWithOtherPlayer p = new startFightWithOtherPlayer();
        p.otherPlayerKey = info.playerKey;
        PopWindow.showWaitWindow();
        // Sends the request and yields until the reply tagged eCommand.resFightResult comes back.
        WaitNetMSG wait=Net2.sendMSG1<startFightWithOtherPlayer>(eCommand.reqStartFightWithPlayer, eCommand.resFightResult, p);
        yield return wait;
        PopWindow.hideWaitWindow();
        FightResult re=wait.deserRes<FightResult>();
        onRecvFightResult(re);
    }

    void onRecvFightResult(FightResult re)
    {

        Debug.Log("onRecvFightResult");
        // An opponent already in another fight only brings up a message; no tickets are spent and
        // the rank stays the same.
        if (re.isFightWithOther)
        {
            PopWindow.showOKWindow("被挑战的玩家正在被其他玩家挑战", null);
        }
        else
        {
            // Deducts challengeUseQuan tickets locally, stores the new rank from the server and
            // swaps the challenge screen for the fight screen.
            DataManager.playerinfo.tiaozhanjuan.add(-DataManager.gameconfig.challengeUseQuan);
            Main.self.challenge.hide();
            DataManager.playerinfo.fightorder = re.myOrder;

            Main.self.fight.show(re);
        }
    }

    /// <summary>
    /// Fills card slot i. A null role hides its head image, and the attribute string picks type
    /// frame 0 to 3 in the same way as CardHeadView.
    /// </summary>
    void setCard(int i, RoleInfo ri)
    {
        if (ri == null)
        {
            cardHead[i].gameObject.SetActive(false);
            return;
        }
        cardHead[i].gameObject.SetActive(true);
        ri.setHeadIMG(cardHead[i]);

        switch (ri.config.attrType)
        {
            case "暴": cardType[i].setSPS(0); break;
            case "攻": cardType[i].setSPS(1); break;
            case "速": cardType[i].setSPS(2); break;
            case "血": cardType[i].setSPS(3); break;
            default: Debug.LogError("错误的属性类型：" + ri.config.name); break;
        }

        cardLV[i].text = ri.lv.ToString();
        cardName[i].text = ri.config.name+"+"+ri.pinjie;
        cardStars[i].setStar(ri.roleStar, ri.getcharmtype);
    }


    public void reset( ChallengePlayerInfo info )
    {
        this.info = info;
        // Shows the challenge button again, found by the child path bg/btn.
        transform.Find("bg/btn").gameObject.SetActive(true);
        nametxt.text = info.name+"\n积分："+info.jifen+"\n排名："+info.order;
        ResExtern.setIMG(playerIcon, "icon/" + info.icon);
        ResExtern.setIMG(DuanWeiIcon, "dw/" + dwanweiConfigLoader.GetConfig(info.duanwei).icon);

        // With no roles it shows the empty view, hides the card row and the attribute text, and
        // returns before the average below, so that average never divides by zero.
        if( info.configRole.Count==0 )
        {
            emptView.gameObject.SetActive( true );
            shuxingtxt.enabled = false;
            cardHead[0].transform.parent.gameObject.SetActive( false );
            zhandouli.text = "0";
            return;
        }
        emptView.gameObject.SetActive( false );
        shuxingtxt.enabled = true;
        cardHead[0].transform.parent.gameObject.SetActive( true );

        float critical = 0;
        int speed = 0;
        int zhandouliT=0;
        int len = 0;
        // Always walks three slots. Slots past the role count are hidden, and roles past the third
        // are not shown.
        for (int i = 0; i < 3; i++)
        {
            if (i >= info.configRole.Count)
            {
                setCard(i, null);
                continue;
            }
            RoleInfo ri = new RoleInfo(info.configRole[i]);
            critical += ri.critical;
            speed += ri.speed;
            zhandouliT += ri.zhandouli;
            len++;
            setCard(i, ri);
        }
        zhandouli.text = zhandouliT.ToString();
        // Critical is averaged over configRole.Count and speed is summed; for example, criticals
        // 5.5 and 10 show as "7.75%" with two decimals. The speed value is concatenated into the
        // format string itself.
        shuxingtxt.text = string.Format("属性： 暴击：{0:F2}% 速度："+speed, critical / info.configRole.Count);


    }


}
