using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The detail panel of the bag (GiftPack). It shows the selected slot's item, and its use button
/// spends one of it on what the bag was opened for: a gift to the shown role, or the item a shopping
/// stage asks for.
/// </summary>
public class UseCommodity : MonoBehaviour
{
    public Text namet;
    public Text describet;
    public Text numbert;
    public Image icon;

    PackElement_pack sel;

    public void show(PackElement_pack e)
    {
        sel = e;
        MyPackData d = e.getData<MyPackData>();
        gameObject.SetActive(true);
        namet.text = d.config.name;
        describet.text = d.config.describe;
        numbert.text = "x" + d.commodityNumber.ToString();
        ResExtern.setIMG(icon, "icon/" + d.config.iconres, null);
    }

    /// <summary>
    /// In the other bag modes the button does nothing.
    /// </summary>
    public void useBtn()
    {
        GiftPack gp = Main.self.pack;
        MyPackData d = sel.getData<MyPackData>();
        switch (gp.entertype)
        {
            case GiftPack.EnterType.gift:
                if (!Main.self.rc.ri.showrole.isGiftCanUse(d.config.type))
                {
                    PopWindow.showOKWindow("等级不足,不能赠送这个礼物", null);
                    return;
                }
                sel.reduce(1);
                gp.hide();
                gp.giftaction(d.config, 1);
                break;
            case GiftPack.EnterType.task:
                MyPackMSG.useAsTask(d.config.key);
                sel.reduce(1);
                gp.hide();
                gp.taskresult(getTaskScore(gp.taskCommodityKeys, d.config.key), GiftPack.maxDaojuScore);
                break;
        }
    }

    /// <summary>
    /// The stage lists its items best first: the first earns the full GiftPack.maxDaojuScore and
    /// each later one a share less, so with 4 keys they earn 100, 75, 50 and 25. An unlisted item
    /// earns 0.
    /// </summary>
    public static int getTaskScore(int[] taskKeys, int key)
    {
        int index = taskKeys == null ? -1 : Array.IndexOf(taskKeys, key);
        if (index < 0)
        {
            return 0;
        }
        return GiftPack.maxDaojuScore * (taskKeys.Length - index) / taskKeys.Length;
    }

    /// <summary>
    /// Picks which of a shopping stage's 5-page outcome groups is played: the score is graded with
    /// the stage rating bands, so a score of 0 gives group 0 (locked) and 95 or more gives group 4
    /// (beautiful).
    /// </summary>
    public static int getTollgateTaskIndexByScore(int score)
    {
        return (int)TollgateMGR.calculateTollgateUnLockType((float)score / GiftPack.maxDaojuScore);
    }
}
