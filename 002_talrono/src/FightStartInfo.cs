/*
 * Fills the pre-fight panel for both sides. FightStartInfo.init gives one FightStartTeamInfo the
 * local player's name, icon and myrole, and gives the other the opponent's name and icon from the
 * FightResult with otherrole.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class FightStartRoleInfo
{
    public Image icon;
    public Text name;
}
[System.Serializable]
public class FightStartTeamInfo
{
    public Text playername;
    public Text zhanli;
    public Text speed;
    public Image playrIcon;
    public FightStartRoleInfo[] roleinfo;

    /// <summary>
    /// Sums speed and zhandouli over the entries whose ri is set and shows them with the player
    /// name. It then fills the first three role entries, hiding the icon and name of any empty
    /// FightRole. rs and roleinfo must each have at least three elements.
    /// </summary>
    public void init(string n, string icon, FightRole[] rs)
    {
        int s = 0;
        int z = 0;

        foreach (var item in rs)
        {
            if (item.ri != null)
            {
                s += item.ri.ri.speed;
                z += item.ri.ri.zhandouli;
            }
        }

        playername.text = "玩家:" + n;
        zhanli.text = "战力:" + z.ToString();
        speed.text = "速度:" + s.ToString();

        PlayerInfo.loadPlayerIcon(playrIcon, icon);


        for (int i = 0; i < 3; i++)
        {
            FightStartRoleInfo fi = roleinfo[i];
            FightRole fr = rs[i];

            if (fr.ri == null)
            {
                fi.icon.enabled = false;
                fi.name.enabled = false;
            }
            else
            {
                fi.icon.enabled = true;
                fi.name.enabled = true;
                fr.ri.ri.setHeadIMG(fi.icon);
                fi.name.text = fr.ri.ri.config.name;
            }
        }
    }
}

public class FightStartInfo : MonoBehaviour
{
    public FightStartTeamInfo myteam;
    public FightStartTeamInfo otherteam;

    public void init(talrono.evderex.FightResult re, FightRole[] myrole, FightRole[] otherrole)
    {
        myteam.init(DataManager.playerinfo.name, DataManager.playerinfo.iconRes, myrole);
        otherteam.init(re.otherName, re.otherIcon, otherrole);
    }
}
