/*
 * Draws one row of a ranking of RankPlayerInfo_cg entries: name, zhanli, haogan, rank and
 * tollgateIndex progress, plus a player icon.
 */
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;

public class PackElement_order_cg : PackElement
{
    public Image itembg;
    public Text nametxt;
    public Text fightPower;
    public Text haogan;
    public OrderTxt ordertxt;
    public Text tollgateIndex;
    public Image playerHead;

    private RankPlayerInfo_cg getInfo()
    {
        return (RankPlayerInfo_cg)data;
    }

    public override void onCreated(float r)
    {
        base.onCreated(r);

    }

    protected override void clearView(object p)
    {
        RankPlayerInfo_cg info = getInfo();
    }

    public override void resetView(bool isNumberChange)
    {
        // Even rows get the first grey, odd rows the second, giving alternating stripes.
        if (elementRowIndex % 2 == 0)
        {
            itembg.color = new Color(0.796875f, 0.7890625f, 0.7734375f);
        }
        else
        {
            itembg.color = new Color(0.87109375f, 0.87109375f, 0.83203125f);
        }

        RankPlayerInfo_cg info = getInfo();
        // An empty slot hides all children; a filled one shows them again, since the row object
        // may have been hidden by an earlier empty use.
        if (info == null)
        {
            TransformExtern.hideAllChild(this.transform);
            return;
        }
        TransformExtern.showAllChild(this.transform);
        nametxt.text =info.info.name;
        fightPower.text = "战力：" + info.info.zhanli;
        haogan.text = "好感：" + info.info.haogan;
        // The rank shown is one-based: row 0 displays 1.
        ordertxt.settxt(elementRowIndex+1);
        tollgateIndex.text = "副本进度：<color='#21802FFF'>" + info.tollgateIndex.ToString() + "</color>关";
        PlayerInfo.loadPlayerIcon(playerHead, info.playeIcon);
    }
    
}
