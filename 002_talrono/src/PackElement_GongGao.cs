/*
 * Pairs an announcement entry with a read flag and shows it in a pack cell as a title plus either
 * an icon or description text; opening it shows a pop-up image or the full text and marks the
 * entry read.
 */
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;
using UnityEngine.Events;

public class GongGaoData
{
    public GongGaoItem item;
    public bool hasLook;
    public GongGaoData(GongGaoItem i)
    {
        item = i;
        hasLook = false;
    }

    public int getOrderInt()
    {
        // Read entries give 0 and unread ones 1; the sort direction is left to the caller.
        if (hasLook)
        {
            return 0;
        }
        else
        {
            return 1;
        }
    }
}



public class PackElement_GongGao : PackElement {
    public Text title;
    public Text des;

    public Image img;
    public override void resetView(bool isNumberChange)
    {
        GongGaoData d = this.getData<GongGaoData>();
        if (d == null)
        {
            this.transform.hideAllChild();
            return;
        }

        title.text = d.item.title;
        // A non-empty iconres wins: the icon is shown and the description text hidden.
        if (d.item.iconres != null && d.item.iconres != string.Empty)
        {
            des.enabled = false;
            img.enabled = true;
            img.setIMG("gg/" + d.item.iconres);
        }
        else
        {
            img.enabled = false;
            des.enabled = true;
            des.text = d.item.des;
        }

    }

    public void openBigText()
    {
        GongGaoData d = this.getData<GongGaoData>();
        if (d.item.popres != null && d.item.popres != string.Empty)
        {
            Main.self.gonggao.imgwindow.show("gg/"+ d.item.popres);
        }
        else
        {
            Main.self.popui.openTxtWindow(d.item.des);
        }
        // Only the flag is set here; the cell is not redrawn.
        d.hasLook = true;
    }


}
