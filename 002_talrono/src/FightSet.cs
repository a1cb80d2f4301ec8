/*
 * Drives a team-setup screen for the maoxian, jingong and fangshou team types. Each of the three
 * show entry points records an EnterFightSetType, opens the page and presses a tab button, and the
 * tab handlers set curteamType and redraw the slots. showProc fills the Pack p with roles ordered
 * by zhanli, while addRoleToSite and FightSetSite clicks edit, in place, the list that
 * DataManager.getFightConfigRoleKeys returns for curteamType. okbtn, which is also wired to the
 * bar's back action, saves the teams and then, depending on entertype, requests a fight, opens the
 * challenge view, or returns to the main view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FightSet : MonoBehaviour
{
    public Pack p;
    public FightSetSite[] fs;
    public Fight ft;
    public SingleSelectBtnGroup selectGroup;
    public Text shuxingtxt;
    public Text teamDetial;

    /// <summary>
    /// Set by whichever show overload opened the page; okbtn branches on it to decide where the
    /// screen goes next.
    /// </summary>
    private EnterFightSetType entertype = EnterFightSetType.onlySet;
    /// <summary>
    /// Public because FightSetSite reads it through Main.self.fightconfig to know which team list
    /// to remove a key from.
    /// </summary>
    public TeamType curteamType = TeamType.maoxian;

    /// <summary>
    /// Both fields are set only by the juqing overload of show; okbtn sends otherRoleKeyAndLV and
    /// OnRecvFightResult hands juqingResult to ft.show.
    /// </summary>
    ConfigFightRoleKeyAndLv[] otherRoleKeyAndLV;
    Action<int, int> juqingResult;

    /// <summary>
    /// Ensures the canvas is scaled only the first time Start runs.
    /// </summary>
    private bool hasScreenScale = false;

    void Start()
    {
        if (!hasScreenScale)
        {
            hasScreenScale = true;
            UICanvas.setScreenScale(GetComponent<Canvas>());
        }
    }

    public void showSet()
    {
        entertype = EnterFightSetType.onlySet;
        showPage();

        // Programmatically presses a tab button so the page opens on a team tab: index 2 for
        // onlySet, 0 for challenge and 1 for juqing.
        selectGroup.selectBtns[2].OnPointerDown(null);
    }
    public void show()
    {
        entertype = EnterFightSetType.challenge;
        showPage();

        selectGroup.selectBtns[0].OnPointerDown(null);
    }
    public void show(ConfigFightRoleKeyAndLv[] otherRoleKeyAndLV, Action<int, int> juqingResult)
    {
        entertype = EnterFightSetType.juqing;
        this.otherRoleKeyAndLV = otherRoleKeyAndLV;
        this.juqingResult = juqingResult;
        showPage();

        selectGroup.selectBtns[1].OnPointerDown(null);
    }

    /// <summary>
    /// When yindaoStep is 25 the jingong team must be non-empty, and when it is 24 the fangshou
    /// team must be non-empty; any other step passes. A false result blocks both the back action
    /// and okbtn.
    /// </summary>
    bool isYindaoOK()
    {
        if (DataManager.yindaoStep == 25)
        {
            if (DataManager.getFightConfigRoleKeys(TeamType.jingong).Count == 0)
            {
                PopWindow.showOKWindow("请配置出战阵容");
                return false;
            }
        }
        else if (DataManager.yindaoStep == 24)
        {
            if (DataManager.getFightConfigRoleKeys(TeamType.fangshou).Count == 0)
            {
                PopWindow.showOKWindow("请配置防守阵容");
                return false;
            }
        }
        return true;
    }

    private void showPage()
    {
        gameObject.SetActive(true);
        // The bar's back action goes through okbtn, so leaving by back saves and navigates exactly
        // like pressing OK.
        Main.self.bar.show((RectTransform)transform, ResValueType.gongde, ResValueType.zuanshi, ResValueType.none, null);
        Main.self.bar.setBack(delegate
        {
            if (!isYindaoOK())
                return;

            okbtn();
        });

        // Runs as a coroutine because rebuilding the pack view may be yielded on across frames.
        StartCoroutine(showProc());

        if (entertype == EnterFightSetType.challenge)
        {
            TalkingDataGA.OnEvent("战斗配置");
        }
    }
    IEnumerator showProc()
    {
        // One row per three roles plus one; for example 7 roles give 3 rows, 6 roles also give 3
        // (one row left empty), and 0 roles give 1. The pack is rebuilt only when this count
        // differs from the current one.
        int needRowCount = DataManager.myroles.Values.Count / 3 + 1;
        if (p.rowCount != needRowCount)
        {
            yield return p.initPackView(needRowCount, 3, 4, 3);
        }

        if (DataManager.yindaoStep == 2)
        {
            // At yindaoStep 2, three temporary roles with keys 3, 0 and 6 are inserted so the pack
            // has cards to show; okbtn removes the same keys again.
            DataManager.myroles.Add(3, new RoleInfo(3, 1, 0, 4, 0, 0));
            DataManager.myroles.Add(0, new RoleInfo(0, 1, 0, 1, 0, 0));
            DataManager.myroles.Add(6, new RoleInfo(6, 1, 0, 1, 0, 0));
        }

        //根据战力重排顺序
        SortedList<int, RoleInfo> roles = RoleCultivate.reOrderPackData(ordertype.zhanli);

        // The pack is cleared and refilled with only those roles that have hasHecheng or
        // canHecheng and do not have hasYuehui.
        p.clear(false);
        foreach (var item in roles.Values)
        {
            if (item.hasHecheng() || item.canHecheng())
            {
                if (!item.hasYuehui())
                {
                    p.addData(item);
                }
            }
        }

        if (DataManager.yindaoStep == 2)
        {
            // Starts a chain of ydct prompts, t20 then t22, t23, t24 and t25, each started by the
            // callback of the one before.
            Main.self.ydct.show("t20", yindaot22);
            Main.self.ydct.setAnyPointDown();
        }

        // While isQiangZhiYindao holds, the list is locked and pinned to its top.
        if (DataManager.isQiangZhiYindao())
        {
            p.scroll.enabled = false;
            p.scroll.verticalNormalizedPosition = 1;
        }
        else
        {
            p.scroll.enabled = true;
        }
    }

    /// <summary>
    /// Each of these callbacks shows the next prompt in the chain, and t25 ends it with no
    /// callback.
    /// </summary>
    void yindaot22()
    {
        Main.self.ydct.show("t22", yinDao23);
    }
    void yinDao23()
    {
        Main.self.ydct.show("t23", yinDao24);
    }
    void yinDao24()
    {
        Main.self.ydct.show("t24", yinDao25);
    }
    void yinDao25()
    {
        Main.self.ydct.show("t25");
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Validation comes first, so a blocked step leaves nothing saved. At step 24 the guard has
    /// already ensured the fangshou team is non-empty, so the step is advanced to 25 there.
    /// </summary>
    public void okbtn()
    {
        if (!isYindaoOK())
            return;

        if (DataManager.yindaoStep == 24)
        {
            if (DataManager.getFightConfigRoleKeys(TeamType.fangshou).Count > 0)
            {
                DataManager.saveYindaoStep(25);
            }
        }

        //保存配置
        if (DataManager.yindaoStep == 2)
        {
            DataManager.myroles.Remove(3);
            DataManager.myroles.Remove(0);
            DataManager.myroles.Remove(6);
        }
        else
        {
            FightSetMSG.saveFightSet(TeamType.maoxian);
            FightSetMSG.saveFightSet(TeamType.jingong);
            FightSetMSG.saveFightSet(TeamType.fangshou);
        }

        // The juqing path needs a non-empty maoxian team. The result handler is registered before
        // the fight data is sent, so the reply is routed to OnRecvFightResult.
        if (entertype == EnterFightSetType.juqing)
        {
            if (DataManager.getFightConfigRoleKeys(TeamType.maoxian).Count == 0)
            {
                PopWindow.showString("冒险出战队伍空，不能出战", 2);
            }
            else
            {
                hide();
                PopWindow.showWaitWindow();
                Net2.registRecvFunc(talrono.evderex.eCommand.resFightResult, OnRecvFightResult);
                FightMSG.sendFightdata(otherRoleKeyAndLV);
            }
        }
        else if (entertype == EnterFightSetType.challenge)
        {
            // The challenge path needs a non-empty jingong team and passes that team's keys to the
            // challenge view.
            if (DataManager.getFightConfigRoleKeys(TeamType.jingong).Count == 0)
            {
                PopWindow.showString("进攻出战队伍空，不能出战", 2);
            }
            else
            {
                hide();
                Main.self.challenge.show(null);
                Main.self.challenge.freshTeamView(DataManager.getFightConfigRoleKeys(TeamType.jingong));
            }
        }
        else
        {
            // For the onlySet entry (the main page's team setup) the screen only closes back to the main view.
            hide();
            Main.self.show();
        }
    }
    /// <summary>
    /// Closes the wait window opened in okbtn, deserializes the FightResult and shows the fight,
    /// passing the callback stored by the juqing overload of show.
    /// </summary>
    void OnRecvFightResult(IRecvMSGData d)
    {
        PopWindow.hideWaitWindow();

        talrono.evderex.FightResult re = Net2.deserMSG<talrono.evderex.FightResult>(d);
        ft.show(re, juqingResult);
    }

    /// <summary>
    /// setRole(null) hides each slot's card, which also makes hasRole report the slot as empty.
    /// </summary>
    public void clearRoleSite()
    {
        for (int i = 0; i < fs.Length; i++)
        {
            fs[i].setRole(null);
        }
    }

    /// <summary>
    /// Called by each tab handler: clears the slots, then maps the current team's keys to roles in
    /// myroles and fills the slots in list order. Slots beyond the team size stay empty.
    /// </summary>
    void resetTeamRolesView()
    {
        //复位显示
        clearRoleSite();
        List<RoleInfo> teamrole = DataManager.getFightConfigRoleKeys(curteamType).ConvertAll(delegate(int key) { return DataManager.myroles[key]; });
        for (int i = 0; i < fs.Length && i < teamrole.Count; i++)
        {
            fs[i].setRole(teamrole[i]);
        }

        resetTeamProperty();
    }
    /// <summary>
    /// The crit figure is the baoji total divided by team size; for example a total of 30 over 3
    /// roles gives 10, shown as "10%". A zero total skips the division, so an empty team shows 0
    /// instead of 0/0.
    /// </summary>
    public void resetTeamProperty()
    {
        float count = DataManager.calculateFightRoleProperty(curteamType, PropertyType.baoji);
        float avg;
        if (count != 0)
        {
            avg = count / DataManager.getFightConfigRoleKeys(curteamType).Count;
        }
        else
        {
            avg = count;
        }
        // The zhandouli and speed totals are truncated to int, and the crit average is rounded to
        // two decimals inside rich-text colour and size tags.
        shuxingtxt.text =
            "<color=#83372d><size=24>战力:<color=#CA2C2CFF>" + (int)DataManager.calculateFightRoleProperty(curteamType, PropertyType.zhandouli) +
            "</color>\n魅力（速）:" +
            ((int)DataManager.calculateFightRoleProperty(curteamType, PropertyType.speed)) +
            "\n运气（暴）:" +
            (Math.Round(avg, 2)) + "%</size></color>";
    }

    /// <summary>
    /// A role already in the current team is rejected with a popup. Otherwise the role goes into
    /// the first empty slot, or nowhere if all slots are full. The team list is then rebuilt from
    /// slots 0 to 2: old keys lose their fight state, the list is cleared, and each occupied slot's
    /// key is re-added in slot order and marked fighting.
    /// </summary>
    public void addRoleToSite(RoleInfo ri)
    {
        //判断是否已经添加
        List<int> teamrole = DataManager.getFightConfigRoleKeys(curteamType);
        foreach (int item in teamrole)
        {
            if (item == ri.config.key)
            {
                PopWindow.showString("角色已经在队伍中", 1.2f);
                return;
            }
        }

        for (int i = 0; i < fs.Length; i++)
        {
            FightSetSite f = fs[i];
            if (!f.hasRole())
            {
                f.setRole(ri);
                break;
            }
        }

        //保存更改
        List<int> roles = DataManager.getFightConfigRoleKeys(curteamType);
        foreach (int item in roles)
        {
            DataManager.setRoleFightState(item, false);
        }
        roles.Clear();
        for (int i = 0; i < 3; i++)
        {
            if (fs[i].hasRole())
            {
                roles.Add(fs[i].getRoleKey());
                DataManager.setRoleFightState(fs[i].getRoleKey(), true);
            }
        }
        resetTeamProperty();
    }


    /// <summary>
    /// Keys not found in myroles are ignored.
    /// </summary>
    public void addRoleToSite(int rolekey)
    {
        RoleInfo ri = null;
        if (DataManager.myroles.TryGetValue(rolekey, out ri))
        {
            addRoleToSite(ri);
        }
    }

    /// <summary>
    /// The tab select handlers switch team type, redraw the slots and set the description text; the
    /// matching unselect handlers do nothing.
    /// </summary>
    public void onSelMaoXian()
    {
        curteamType = TeamType.maoxian;
        resetTeamRolesView();
        teamDetial.text = "用于冒险关卡中战斗";
    }
    public void onUnSelMaoXian()
    {
    }

    public void onSelJinGong()
    {
        curteamType = TeamType.jingong;
        resetTeamRolesView();
        teamDetial.text = "用于碎片争夺中进攻其他人";
    }
    public void onUnSelJinGong()
    {
    }
    public void onSelFangShou()
    {
        curteamType = TeamType.fangshou;
        resetTeamRolesView();
        teamDetial.text = "用于碎片争夺中防守其他人进攻";
    }
    public void onUnSelFangShou()
    {
    }

    /// <summary>
    /// Finds the pack card whose role key matches, returning true for it, and redraws it so its
    /// fighting state is current.
    /// </summary>
    public void resetPackRoleView(int rolekey)
    {
        p.search<PackElement_Card>(delegate(PackElement_Card c)
        {
            if (c.cardframe.ri.config.key == rolekey)
            {
                c.resetView(false);
                return true;
            }
            return false;
        });
    }
}
