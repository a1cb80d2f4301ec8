/*
 * Draws a popularity-vote ranking row: rank, card name and ticketNumber for a RankPlayerInfo_rq,
 * and lets the player spend one renQiJuan to vote for that card. The card's roleConfig is kept in
 * rc between resetView and clearView, which frees the head icon resource that loadHead loads. The
 * vote is counted locally and the view redrawn at once, alongside the reqRqTicket message to the
 * server.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;

public class PackElement_order_rq : PackElement
{
    public Image itembg;
    public OrderTxt ordertxt;
    public Image cardHead;
    public Text cardName;
    public Text ticketNumber;

    private roleConfig rc;

    private RankPlayerInfo_rq getInfo()
    {
        return (RankPlayerInfo_rq)data;
    }

    public override void onCreated(float r)
    {
        base.onCreated(r);

    }

    protected override void clearView(object p)
    {
        // rc is whatever the last resetView set; no icon is freed when the slot has no data.
        RankPlayerInfo_rq info = getInfo();
        if (info != null)
        {
            ResLoader.destory("icon/" + rc.ename);
        }
    }

    public override void resetView(bool isNumberChange)
    {
        if (elementRowIndex % 2 == 0)
        {
            itembg.color = new Color(0.796875f, 0.7890625f, 0.7734375f);
        }
        else
        {
            itembg.color = new Color(0.87109375f, 0.87109375f, 0.83203125f);
        }

        RankPlayerInfo_rq info = getInfo();
        if (info == null)
        {
            TransformExtern.hideAllChild(this.transform);
            return;
        }
        TransformExtern.showAllChild(this.transform);
        ordertxt.settxt(elementRowIndex + 1);
        rc = roleConfigLoader.GetConfig(info.cardkey);
        cardName.text = rc.name;
        // Rows 0, 1 and 2 each get their own number color; every later row is plain text.
        if (elementRowIndex == 0)
        {
            ticketNumber.text = "<color='#E20000FF'>" + info.ticketNumber.ToString() + "</color>";
        }
        else if (elementRowIndex == 1)
        {
            ticketNumber.text = "<color='#103FC8FF'>" + info.ticketNumber.ToString() + "</color>";
        }
        else if (elementRowIndex == 2)
        {
            ticketNumber.text = "<color='#009B14FF'>" + info.ticketNumber.ToString() + "</color>";
        }
        else {
            ticketNumber.text = info.ticketNumber.ToString();
        }

        FuncTask.self.StartCoroutine(loadHead(info));
    }

    IEnumerator loadHead(RankPlayerInfo_rq info)
    {
        // Reads rc when the coroutine starts. The sprite is applied only if the row still holds
        // the same card when the load finishes.
        ResLoader.LoadTask<Sprite> headres = ResLoader.LoadOrPeek<Sprite>("icon/" + rc.ename);
        yield return headres;
        if (getInfo() == info)
        {
            cardHead.sprite = headres.peekResult;
        }
    }

    public void touPiaoBtn()
    {
        // Example: with 3 renQiJuan a press leaves 2 and raises this row's count by one before any
        // server reply; with 0 only the message window appears.
        if (DataManager.playerinfo.renQiJuan.value > 0)
        {
            RankPlayerInfo_rq info = getInfo();
            if (info != null)
            {
                info.ticketNumber += 1;
                DataManager.playerinfo.renQiJuan.add(-1);
                ReqRqTicket msg = new ReqRqTicket();
                msg.rolekey = info.cardkey;
                Net2.sendMSG(eCommand.reqRqTicket, msg);
                // resetView(false) redraws the new count; row order is not changed here.
                this.resetView(false);
            }
        }
        else
        {
            PopWindow.showOKWindow("没有人气卷了");
        }

    }
}
