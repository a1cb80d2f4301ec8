/*
 * Shows a GetEquipData row and acts on its button: ion "ck" uses the picchouka icon and opens
 * Main.self.ck, any other value uses picmaoxian and opens the tollgate view with tollgateIndex
 * selected.
 */
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;
using UnityEngine.Events;

public class PackElement_getEquip : PackElement
{
    public Image img;
    public Text des;

    public override void resetView(bool isNumberChange)
    {
        GetEquipData ged = this.getData<GetEquipData>();
        if(ged.ion == "ck")
        {
            // SetNativeSize runs in the load callback so the image is sized after its sprite
            // arrives.
            ResExtern.setIMG(img, "icon/picchouka", () => { img.SetNativeSize(); });
        }
        else
        {
            ResExtern.setIMG(img, "icon/picmaoxian", () => { img.SetNativeSize(); });
        }
        des.text = ged.describe;
    }
    protected override void clearView(object p)
    {
        img.sprite = null;
        des.text = string.Empty;
    }
    public void qwBtn()
    {
        GetEquipData ged = this.getData<GetEquipData>();
        if(ged.ion == "ck")
        {
            Main.self.ck.show(true);
        }
        else
        {
            TollgateMGR.show(true);
            Main.self.tollgatemgr.selectTollgateBtn(ged.tollgateIndex);
        }
    }
}
