/*
 * Draws a ranking row for a RankPlayerInfo_hg: player name, zhanli and haogan, one-based rank, and
 * a card block built from the roleConfig looked up by cardkey (name plus pinjie, level, stars,
 * owned count and head image).
 */
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;

public class PackElement_order_hg : PackElement
{
    public Image itembg;
    public Text nametxt;
    public Text fightPower;
    public Text haogan;
    public OrderTxt ordertxt;
    public Image playerIcon;
    public Image cardhead;
    public Text cardname;
    public Text cardlv;
    public CardStarView cardStar;
    public Text ownedCard;



    private roleConfig rc;

    private RankPlayerInfo_hg getInfo()
    {
        return (RankPlayerInfo_hg)data;
    }

    public override void onCreated(float r)
    {
        base.onCreated(r);

    }

    /// <summary>
    /// Nothing is cleared here; the next resetView overwrites every field or hides the children for
    /// an empty slot.
    /// </summary>
    protected override void clearView(object p)
    {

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

        RankPlayerInfo_hg info = getInfo();
        if (info == null)
        {
            TransformExtern.hideAllChild(this.transform);
            return;
        }
        TransformExtern.showAllChild(this.transform);
        // rc is refreshed on every resetView and feeds the card name, star maximum and head image
        // path below.
        rc = roleConfigLoader.GetConfig(info.cardkey);
        nametxt.text = info.info.name;
        fightPower.text = "战力：" + info.info.zhanli;
        haogan.text = "好感：" + info.info.haogan;
        ordertxt.settxt(elementRowIndex + 1);
        cardname.text = rc.name + "+" + info.pinjie;
        cardlv.text = "等级：" + info.cardLV.ToString();
        cardStar.setStar(info.cardStar, ConfigExtern.getMaxCharmT(rc));
        // The owned count is colored and followed by the total from
        // DataManager.gameconfig.cardNumber, e.g. 12/40.
        ownedCard.text = "<color=#1F5F01FF>" + info.ownerCardNumber.ToString() + "</color>/" + DataManager.gameconfig.cardNumber;

        // Both images load with no callback, so their sizes are not adjusted.
        ResExtern.setIMG(playerIcon, "icon/" + info.playerIcon, null);
        ResExtern.setIMG(cardhead, "icon/" + rc.ename, null);
    }
}
