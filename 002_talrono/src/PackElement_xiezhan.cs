/*
 * Lists RoleInfo cards in a XieZhanWindow, taken from pack.contextRef, for choosing the support
 * role of the window's mainri. Clicking a card adds it as support, removes it if it already is, or
 * swaps it for the current one, then refreshes the property view. resetView turns chuzhanimg,
 * xiezhanimg and xiezhanMask on but never off; clearView turns them all off, so a reused row
 * relies on clearView running before it is redrawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class XieZhanData
{
    public RoleInfo ri;
    public XieZhanData()
    {

    }
}

public class PackElement_xiezhan : PackElement {

    public CardFrame card;
    public Image chuzhanimg,xiezhanimg;
    public GameObject xiezhanMask,chuxingMask;

    public override void onCreated(float r)
    {
        base.onCreated(r);

        // The listener is added once per created element.
        GetComponent<Button>().onClick.AddListener(onClick);
    }

    public override void resetView(bool isNumberChange)
    {
        XieZhanData x = this.getData<XieZhanData>();

        card.gameObject.SetActive(true);
        card.init(x.ri);

        if(x.ri.isFighting)
        {
            chuzhanimg.enabled = true;
        }

        if (x.ri.isInXieZhan)
        {
            XieZhanWindow window = pack.contextRef as XieZhanWindow;
            if(window.mainri.xiezhanRole != null && window.mainri.xiezhanRole == x.ri)
            {
                xiezhanMask.SetActive(true);
            }
            else
            {
                xiezhanimg.enabled = true;
            }
        }

        if (x.ri.hasYuehui())
        {
            chuxingMask.SetActive(true);
        }
        else
        {
            chuxingMask.SetActive(false);
        }
    }

    protected override void clearView(object p)
    {
        base.clearView(p);
        card.gameObject.SetActive(false);
        xiezhanimg.enabled = false;
        chuzhanimg.enabled = false;
        xiezhanMask.SetActive(false);
        chuxingMask.SetActive(false);
    }

    void onClick()
    {
        if (data == null) { return; }

        XieZhanData x = this.getData<XieZhanData>();
        XieZhanWindow window = pack.contextRef as XieZhanWindow;
        RoleInfo mainri = window.mainri;

        // The current support may always be picked again to remove it; any other role must be
        // neither fighting, in a xiezhan, nor have a yuehui.
        if (x.ri != mainri.xiezhanRole)
        {
            if (x.ri.isFighting || x.ri.isInXieZhan || x.ri.hasYuehui())
            {
                PopWindow.showString("请选择空闲的角色",1f);
                return;
            }
        }

        // A role that has its own xiezhanRole is refused even if it is the current support.
        if (x.ri.xiezhanRole != null)
        {
            PopWindow.showString("该角色已经拥有协战角色", 1f);
            return;
        }

        if (mainri.xiezhanRole == null)
        {
            window.addxiezhan(x.ri);
            window.addXieZhanMSG(x.ri);
        }
        else if (mainri.xiezhanRole == x.ri)
        {
            window.removeXiezhanMSG();
            window.removexiezhan();
        }
        else
        {
            window.removexiezhan();
            window.addxiezhan(x.ri);
            window.addXieZhanMSG(x.ri);
        }

        window.resetPropertyView();
    }

    public void addXieZhanView()
    {
        xiezhanMask.SetActive(true);
    }

    public void removeXieZhanView()
    {
        xiezhanMask.SetActive(false);
    }
}
