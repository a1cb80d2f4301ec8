/*
 * One team slot on the FightSet screen; whether its CardFrame object is active is what records if
 * the slot holds a role. setRole fills or empties the slot and marks the role as fighting. A click
 * removes the role, asking first if the role hasYuehui, then deletes its key from the current team
 * list and refreshes the totals.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FightSetSite : MonoBehaviour, IPointerClickHandler
{
    public CardFrame cf;

    public void setRole(RoleInfo ri)
    {
        if (ri != null)
        {
            cf.gameObject.SetActive(true);
            cf.init(ri);

            ri.isFighting = true;
            Main.self.fightconfig.resetPackRoleView(cf.ri.config.key);
        }
        else
        {
            cf.gameObject.SetActive(false);
        }
    }

    public bool hasRole()
    {
        return cf.gameObject.activeSelf;
    }
    /// <summary>
    /// Returns -1 for an empty slot.
    /// </summary>
    public int getRoleKey()
    {
        if (hasRole())
            return cf.ri.config.key;
        else
            return -1;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!cf.gameObject.activeSelf)
            return;

        if (cf.ri.hasYuehui())
        {
            PopWindow.showSelectWindow("卡牌正在约会，撤下后无法再上阵，确定要撤下吗？", delegate(bool isok)
            {
                if (isok)
                {
                    onRemoveRole();
                }
            });
        }
        else
        {
            onRemoveRole();
        }
    }


    void onRemoveRole()
    {
        cf.ri.isFighting = false;
        Main.self.fightconfig.resetPackRoleView(cf.ri.config.key);

        // Removes the key directly from DataManager's list for the screen's current team type.
        DataManager.getFightConfigRoleKeys(Main.self.fightconfig.curteamType).Remove(cf.ri.config.key);
        setRole(null);
        Main.self.fightconfig.resetTeamProperty();
    }
}
