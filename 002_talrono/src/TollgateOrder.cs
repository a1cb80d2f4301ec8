/*
 * Fills a ranking panel from a stage result message. Entries in topthree get an icon plus
 * name-and-score text, then the player's percent, rank and score are shown. isSaiche switches the
 * score unit text and the suffix sprite between mi and ci.
 */
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;

public class TollgateOrder : MonoBehaviour
{

    public Image[] head;
    public Text[] name;

    public Text persent;
    public Text order;
    public Text times;
    /// <summary>秘 赛车图 </summary>
    public Image houzui;
    public Sprite mi;
    public Sprite ci;

    public void show(ResTollgateResultMSG re, bool isSaiche ,int myScore)
    {
        this.gameObject.SetActive(true);
        int addpos = 0;
        // topthree must hold no more entries than head and name have slots.
        foreach (var item in re.topthree)
        {
            ResExtern.setIMG(head[addpos], "icon/" + item.icon);
            if (isSaiche)
            {
                name[addpos].text = item.playerName + "\n成绩：" + item.tollgateScore + "米";
            }
            else
            {
                name[addpos].text = item.playerName + "\n成绩：" + item.tollgateScore + "次";
            }
            addpos++;
        }
        // myPersent is a fraction and is truncated, not rounded: 0.257 shows as 25%.
        persent.text = ((int)(re.myPersent * 100)).ToString() + "%";
        order.text = "我的排名：" + re.myFightOrder;
        times.text = myScore.ToString();
        if (isSaiche)
        {
            houzui.sprite = mi;
        }
        else
        {
            houzui.sprite = ci;
        }
    }

    public void hide()
    {
        this.gameObject.SetActive(false);
    }

}
