/*
 * Draws a ranking row for a RankPlayerInfo_tz: name, zhanli, haogan, one-based rank, player icon,
 * and the duanwei name, color, image and jifen from the dwanweiConfig for info.dw. Three
 * roleConfig entries from selCardKey1 to selCardKey3 are stored so clearView can free their icon
 * resources.
 */
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;

public class PackElement_order_tz : PackElement
{
    public Image itembg;
    public Sprite emptCardSP;
    public Text nametxt;
    public Text fightPower;
    public Text haogan;
    public OrderTxt ordertxt;
    public Text duanweiName;
    public Text jifen;
    public Image duanweiIMG;
    public Image playerIcon;


    private roleConfig rc1;
    private roleConfig rc2;
    private roleConfig rc3;

    private RankPlayerInfo_tz getInfo()
    {
        return (RankPlayerInfo_tz)data;
    }

    public override void onCreated(float r)
    {
        base.onCreated(r);

    }

    protected override void clearView(object p)
    {
        RankPlayerInfo_tz info = getInfo();
        if (info != null)
        {
            // Each slot is checked on its own, because any of the three may be null, such as
            // before a resetView has run.
            if (rc1 != null)
            {
                ResLoader.destory("icon/" + rc1.ename);
            }
            if (rc2 != null)
            {
                ResLoader.destory("icon/" + rc2.ename);
            }
            if (rc3 != null)
            {
                ResLoader.destory("icon/" + rc3.ename);
            }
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

        RankPlayerInfo_tz info = getInfo();
        if (info == null)
        {
            TransformExtern.hideAllChild(this.transform);
            return;
        }
        TransformExtern.showAllChild(this.transform);
        rc1 = roleConfigLoader.GetConfig(info.selCardKey1,false);
        rc2 = roleConfigLoader.GetConfig(info.selCardKey2, false);
        rc3 = roleConfigLoader.GetConfig(info.selCardKey3, false);
        nametxt.text = info.info.name;
        fightPower.text = "战力：" + info.info.zhanli;
        haogan.text = "好感：" + info.info.haogan + "级";
        ordertxt.settxt(elementRowIndex + 1);
        ResExtern.setIMG(playerIcon, "icon/" + info.playerIcon);
        dwanweiConfig dwcc = dwanweiConfigLoader.GetConfig(info.dw);
        // The config's color string is placed into a rich-text color tag; e.g. a color of FF0000FF
        // would give a red name.
        duanweiName.text = "<color='#" + dwcc.color + "'>" + dwcc.name + "</color>";
        ResExtern.setIMG(duanweiIMG, "dw/" + dwcc.key);
        // The score is prefixed with x, e.g. 250 shows as x250.
        jifen.text = "x" + (info.dwJiFen).ToString();
    }
}
