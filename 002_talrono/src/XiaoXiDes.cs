/*
 * Shows the detail popup for one message item: its name, its description, up to awards.Length
 * reward slots and a claim button. show fills the views and keeps the PackElement_XiaoXi, so
 * btnLingQu can forward the claim to it, drop it and close. AwardView is one reward slot whose
 * parent object set shows and clear hides.
 */
using talrono.evderex;
using UnityEngine;
using UnityEngine.UI;

public class XiaoXiDes : MonoBehaviour {
    public Text destxt;
    public Text nametxt;
    public AwardView[] awards;
    public Button btn;
    public Sprite lingquSP, yilingquSP;
    PackElement_XiaoXi px;
    public void show(XiaoXi xx, PackElement_XiaoXi px) {
        gameObject.SetActive(true);
        this.px = px;
        nametxt.text = xx.itemData.name;
        destxt.text = xx.itemData.des;
        int i = 0;
        // Every slot is cleared first so that slots left over from a previous item stay hidden
        // when this item has fewer rewards.
        foreach (AwardView a in awards) {
            a.clear();
        }
        foreach (awardInfo ai in xx.itemData.awards) {
            // Rewards beyond the slot count are dropped: with 3 slots and 5 rewards only the first
            // 3 are shown.
            if (i == awards.Length) {
                break;
            }
            awards[i].set(ai);
            i++;
        }
        // A claimed item disables the button and gets the claimed sprite; SetNativeSize then
        // resizes the button to whichever sprite was set.
        if (xx.itemData.hasLingqu) {
            btn.interactable = false;
            Image im = btn.GetComponent<Image>();
            im.sprite = yilingquSP;
            im.SetNativeSize();
        } else {
            btn.interactable = true;
            Image im = btn.GetComponent<Image>();
            im.sprite = lingquSP;
            im.SetNativeSize();
        }
    }

    public void btnClose() {
        foreach (AwardView a in awards) {
            a.clear();
        }
        gameObject.SetActive(false);
    }
    public void btnLingQu() {
        px.lingQuBtn();
        px = null;
        btnClose();
    }
}
[System.Serializable]
public class AwardView {
    public Image img;
    public Text txt;
    public Text numbertxt;
    public void set(awardInfo info) {
        img.transform.parent.gameObject.SetActive(true);
        commodityConfig c = commodityConfigLoader.GetConfig(info.key, true);
        txt.text = c.name;
        numbertxt.text = "数量:" + info.number.ToString();
        string path = "icon/" + c.iconres;
        // For items of type PF the icon path uses the ename of the role config found by
        // getPifuRoleKey instead of the item's own iconres.
        if (c.type == "PF") {
            string sName = roleConfigLoader.GetConfig(ConfigExtern.getPifuRoleKey(c), true).ename;
            path = "icon/" + sName;

        }
        ResExtern.setIMG(img, path, null);
    }
    public void clear() {
        img.transform.parent.gameObject.SetActive(false);
    }
}
