/*
 * Shows one wardrobe slot of a role's skins. getCellState classifies the slot from yiguiIndex
 * against the role's skin count and unlocked-slot count, resetView draws the matching view, and
 * the stored state decides what a press does: select the skin and move the highlight image under
 * this cell, or open the shop for an unlockable slot. The highlight belongs to the skin window and
 * is reparented on each selection, so one cell holds it at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using talrono.evderex;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class PiFuData
{
    public RoleInfo ri;
    public int pifuIndex;
    public int yiguiIndex;
    public PiFuData()
    {
    }

    public bool hasPifu()
    {
        // Valid indices run from 0 to pifuCount - 1; e.g. with pifuCount 3, indices 0 to 2 are
        // true and -1 or 3 are false.
        if (pifuIndex > -1 && pifuIndex < ri.config.pifuCount)
        {
            return true;
        }
        return false;
    }
}

public class PackElement_PiFu : PackElement,IPointerDownHandler {
    public Image roleimg;
    public Image lockIMG;
    public Image unlockIMG;

    /// <summary>
    /// Set by resetView; setSel reads it, so a press acts on the state from the last redraw.
    /// </summary>
    private PifuCellState pifuState;

    void OnDisable()
    {
    }

    public override void onCreated(float r)
    {
        base.onCreated(r);
        roleimg.enabled = false;
    }

    public override void resetView(bool isNumberChange)
    {
        base.resetView(isNumberChange);
        pifuState = getCellState();
        PiFuData d = this.getData<PiFuData>();
        switch (pifuState)
        {
            case PifuCellState.pifu:
                setPifuView(d);
                // The highlight goes to the cell whose skin index equals the role's selected card
                // image index.
                if (d.ri.selCardIMGIndex == d.pifuIndex)
                {
                    setLight();
                }
                break;
            case PifuCellState.unlock:
                setUnLockView();
                break;
            case PifuCellState.locked:
                setLockView();
                break;
            case PifuCellState.empt:
                setEmptView();
                break;
        }
    }


    protected override void clearView(object p)
    {
        roleimg.sprite = null;
        roleimg.enabled = false;
    }

    void setPifuView(PiFuData data)
    {
        roleimg.gameObject.SetActive(true);
        lockIMG.gameObject.SetActive(false);
        unlockIMG.gameObject.SetActive(false);

        if (data.hasPifu())
        {
            // The image stays disabled until the load callback fires; clearView disables it again
            // and drops the sprite.
            roleimg.setIMG("cards/" + data.ri.config.ename + "/" + data.pifuIndex, delegate
            {
                roleimg.enabled = true;

            });
        }
    }

    void setUnLockView()
    {
        roleimg.gameObject.SetActive(true);
        lockIMG.gameObject.SetActive(false);
        unlockIMG.gameObject.SetActive(true);
    }

    void setLockView()
    {
        roleimg.gameObject.SetActive(true);
        lockIMG.gameObject.SetActive(true);
        unlockIMG.gameObject.SetActive(false);
    }

    void setEmptView()
    {
        roleimg.gameObject.SetActive(false);

    }

    
    PifuCellState getCellState()
    {
        PiFuData d = this.getData<PiFuData>();
        // Example: pifuCount 4 with 2 unlocked gives yiguiIndex 0 and 1 pifu or unlock (by
        // hasPifu), 2 and 3 locked, 4 and above empt.
        if (d.yiguiIndex < d.ri.config.pifuCount)
        {
            if (d.yiguiIndex < d.ri.getUnlockCardNumber())
            {
                if (d.hasPifu())
                {
                    return PifuCellState.pifu;
                }
                return PifuCellState.unlock;
            }
            else
            {
                return PifuCellState.locked;
            }
        }
        else
        {
            return PifuCellState.empt;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        setSel();
    }

    public void setSel()
    {

        switch (pifuState)
        {
            case PifuCellState.pifu:
                setLight();
                Main.self.rc.ri.pifuWindow.changePifu(this.getData<PiFuData>());
                break;
            case PifuCellState.unlock:
                // An unlockable slot opens the shop's skin view, passing callbacks that refresh
                // the head and role display.
                Main.self.taobao.showPifu(()=>Main.self.rc.ri.setHead(),Main.self.rc.ri.showrole);
                break;
        }
    }

    bool hasUnLock()
    {
        PiFuData d = this.getData<PiFuData>();
        if (d.pifuIndex < d.ri.getUnlockCardNumber())
        {
            return true;
        }
        return false;
    }

    void setLight()
    {
        Main.self.rc.ri.pifuWindow.lightIMG.enabled = true;
        // Reparenting with worldPositionStays false and then zeroing the anchored position centres
        // the light on this cell.
        Main.self.rc.ri.pifuWindow.lightIMG.transform.SetParent(transform, false);
        Main.self.rc.ri.pifuWindow.lightIMG.rectTransform.anchoredPosition = Vector2.zero;
    }
}
