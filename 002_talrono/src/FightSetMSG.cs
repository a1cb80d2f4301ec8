/*
 * Sends one team's role keys to the server as a saveFightConfig message, with maoxian, jingong and
 * fangshou mapped to teamtype 1, 2 and 3.
 */
using UnityEngine;
using talrono.evderex;

public static class FightSetMSG
{
    public static void saveFightSet(TeamType t)
    {
        saveFightConfig msg = new saveFightConfig();
        foreach (var item in DataManager.getFightConfigRoleKeys(t))
        {
            msg.rolekeys.Add(item);
        }
        switch (t)
        {
            case TeamType.maoxian:
                msg.teamtype = 1;
                break;
            case TeamType.jingong:
                msg.teamtype = 2;
                break;
            case TeamType.fangshou:
                msg.teamtype = 3;
                break;
        }
        
        Net2.sendMSG(talrono.evderex.eCommand.reqSaveFightConfig, msg);
    }
}
