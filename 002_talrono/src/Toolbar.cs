using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The resource bar across the top of a window: three BarResItem counters, a back button and a
/// background. Each window calls show with its own three resources; ResValueType.none hides that
/// counter. The back button's enabled state is kept across show calls.
/// </summary>
public class Toolbar : MonoBehaviour
{
    public BarResItem[] items;
    /// <summary>
    /// Counter icons indexed by ResValueType.
    /// </summary>
    public Sprite[] icons;
    public Button backBtn;
    public GameObject bg;

    // Fragments belong to a role, not to the player, so the bar holds the count of the role it was
    // last shown with.
    ResValueRef suipian = new ResValueRef(0);

    /// <summary>
    /// Moves the bar into parent and binds the counters. Stamina is shown against its cap, every
    /// other value on its own.
    /// </summary>
    public void show(RectTransform parent, ResValueType t1, ResValueType t2, ResValueType t3, RoleInfo role = null)
    {
        transform.SetParent(parent, false);
        gameObject.SetActive(true);
        bg.SetActive(true);
        backBtn.gameObject.SetActive(true);
        if (role != null)
        {
            suipian = new ResValueRef(role.suipianCount);
        }
        showItem(items[0], t1);
        showItem(items[1], t2);
        showItem(items[2], t3);
    }

    void showItem(BarResItem item, ResValueType t)
    {
        ResValueRef v = getValue(t);
        if (v == null)
        {
            item.hide();
            return;
        }
        item.maxValue = t == ResValueType.tili ? PlayerInfo.maxTili : -1;
        item.show(v, icons[(int)t], t);
    }

    ResValueRef getValue(ResValueType t)
    {
        PlayerInfo p = DataManager.playerinfo;
        switch (t)
        {
            case ResValueType.tili:
                return p.tili;
            case ResValueType.gongde:
                return p.gongde;
            case ResValueType.zuanshi:
                return p.zuanshi;
            case ResValueType.renqijuan:
                return p.renQiJuan;
            case ResValueType.jingli:
                return p.jingli;
            case ResValueType.suipian:
                return suipian;
            case ResValueType.tioazhanjuan:
                return p.tiaozhanjuan;
            case ResValueType.linggan:
                return p.linggan;
            case ResValueType.saodang:
                return p.saodaoJuan;
            default:
                return null;
        }
    }

    /// <summary>
    /// The given action replaces the one set before.
    /// </summary>
    public void setBack(UnityAction back)
    {
        backBtn.onClick.RemoveAllListeners();
        backBtn.onClick.AddListener(back);
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void enableBack()
    {
        backBtn.interactable = true;
    }

    public void disableBack()
    {
        backBtn.interactable = false;
    }

    public void hideBG()
    {
        bg.SetActive(false);
    }

    public void hideBack()
    {
        backBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Changes the shown fragment count by number (negative to spend), after the role's own count
    /// has changed.
    /// </summary>
    public void addSuiPian(int number)
    {
        suipian.add(number);
    }
}
