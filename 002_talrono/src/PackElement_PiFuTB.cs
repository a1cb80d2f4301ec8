/*
 * Wraps a shop commodity that sells a role skin, resolving the skin index, the role and its ename,
 * and shows it as a shop cell with image, price, shortened name and an owned marker; clicking a
 * skin not yet owned selects it in the shop.
 */
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class TBPiFu
{
    public RoleInfo ri;
    public string ename;
    public int pifuIndex;
    public commodityConfig cc;

    public TBPiFu(commodityConfig pc)
    {
        pifuIndex = ConfigExtern.getPifuIndex(pc);
        cc = pc;
        checkRole();
    }

    public void checkRole()
    {
        // When the role is not owned, ri stays null and ename comes from the role config, so isOwn
        // and hasUnlock both return false.
        DataManager.myroles.TryGetValue(ConfigExtern.getPifuRoleKey(cc), out ri);
        if (ri != null)
        {
            ename = ri.config.ename;
        }else
        {
            ename = roleConfigLoader.GetConfig(ConfigExtern.getPifuRoleKey(cc),true).ename;
        }
    }

    public bool isOwn()
    {
        if (ri != null && ri.ownPifuIndexList.Contains(pifuIndex))
        {
            return true;
        }
        return false;
    }

    public int getPrice()
    {
        return cc.priceIn;
    }
    public string getName()
    {
        return cc.name;
    }

    public commodityConfig pifuConfig()
    {
        return cc;
    }

    public bool hasUnlock()
    {
        // True when the role owns fewer skins than it has unlocked slots.
        if (ri != null && ri.ownPifuIndexList.Count < ri.getUnlockCardNumber())
        {
            return true;
        }
        return false;
    }


}

public class PackElement_PiFuTB : PackElement,IPointerClickHandler {

    public Image roleimg;
    public Text price;
    public Text namet;

    public Image ownimg;

    public override void onCreated(float r)
    {
        base.onCreated(r);
        roleimg.enabled = false;
        price.text = string.Empty;
        namet.text = string.Empty;
    }

    public override void resetView(bool isNumberChange)
    {
        TBPiFu p = this.getData<TBPiFu>();
        roleimg.setIMG("cards/" + p.ename + "/" + p.pifuIndex, delegate
        {
            roleimg.enabled = true;
        });
        price.text = p.getPrice().ToString();
        // The cut keeps the separator and everything after it, e.g. "A•B" shows "•B"; names
        // without it are shown whole.
        int index = p.getName().IndexOf("•");
        if (index == -1)
        {
            namet.text = p.getName();
        }
        else
        {
            namet.text = p.getName().Substring(index, p.getName().Length - index);
        }
        ownimg.enabled = p.isOwn();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        TBPiFu p = this.getData<TBPiFu>();
        // Owned skins ignore clicks; otherwise the shop selection view moves here and the shop
        // gets the config and this cell.
        if (p != null && !p.isOwn())
        {
            PackElement_commodity.setTaoBaoSelView(transform);
            Main.self.taobao.onItemSel(this.getData<TBPiFu>().pifuConfig(), this);
        }
    }


}
