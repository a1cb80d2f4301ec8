/*
 * Fills one card header from a RoleInfo: the level, the name joined to its pinjie value with "+",
 * the stars and the head image. A null role only hides the head image and leaves the other fields
 * as they were.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class CardHeadView
{
    public Image head;
    public IMGListShow type;
    public Text lv;
    public Text name;
    public CardStarView star;

    public void init(RoleInfo ri)
    {
        if (ri == null)
        {
            head.gameObject.SetActive(false);
            return;
        }
        head.gameObject.SetActive(true);
        lv.text = ri.lv.ToString();
        name.text = ri.config.name + "+" + ri.pinjie;
        star.setStar(ri.roleStar, ri.getcharmtype);
        ri.setHeadIMG(head);

        // Each attribute string picks frame 0 to 3 of the type sprite list; any other value logs
        // an error and keeps the frame already shown.
        switch (ri.config.attrType)
        {
            case "暴": type.setSPS(0); break;
            case "攻": type.setSPS(1); break;
            case "速": type.setSPS(2); break;
            case "血": type.setSPS(3); break;
            default: Debug.LogError("错误的属性类型：" + ri.config.name); break;
        }
    }
}
