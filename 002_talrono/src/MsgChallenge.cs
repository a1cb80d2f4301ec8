/*
 * Builds challenge messages: sendChangeGroup sends an empty CommonCMD as reqChangeGroup, and
 * testResChangeGroup fakes a ResChangeGroup reply with random players and routes it through
 * Net2.sendMSGToLocal under resChangeGroup.
 */
using System;
using talrono.evderex;
using UnityEngine;

public class MSGChallenge
{
    public static void testResChangeGroup()
    {
        // Three made-up players with three, two and three random roles; every playerKey is 1 and
        // each name gets a random suffix.
        ResChangeGroup svrMsg = new ResChangeGroup();
        ChallengePlayerInfo playerInfo;
        playerInfo = new ChallengePlayerInfo();
        playerInfo.playerKey = 1;
        playerInfo.name = "aaa"+UnityEngine.Random.Range(1,50);
        playerInfo.order = UnityEngine.Random.Range(1, 100);
        playerInfo.icon = "bx";
        playerInfo.configRole.Add(randomRole());
        playerInfo.configRole.Add(randomRole());
        playerInfo.configRole.Add(randomRole());
        svrMsg.plist.Add(playerInfo);

        playerInfo = new ChallengePlayerInfo();
        playerInfo.playerKey = 1;
        playerInfo.name = "aaa" + UnityEngine.Random.Range(1, 50);
        playerInfo.order = UnityEngine.Random.Range(1, 100);
        playerInfo.icon = "bx";
        playerInfo.configRole.Add(randomRole());
        playerInfo.configRole.Add(randomRole());
        svrMsg.plist.Add(playerInfo);

        playerInfo = new ChallengePlayerInfo();
        playerInfo.playerKey = 1;
        playerInfo.name = "aaa" + UnityEngine.Random.Range(1, 50);
        playerInfo.order = UnityEngine.Random.Range(1, 100);
        playerInfo.icon = "bx";
        playerInfo.configRole.Add(randomRole());
        playerInfo.configRole.Add(randomRole());
        playerInfo.configRole.Add(randomRole());
        svrMsg.plist.Add(playerInfo);

        // Local delivery lets the registered resChangeGroup handler run without a server round
        // trip.
        Net2.sendMSGToLocal(eCommand.resChangeGroup, svrMsg);
    }

    /// <summary>
    /// The request carries no fields; the answer comes back as resChangeGroup.
    /// </summary>
    public static void sendChangeGroup()
    {
        CommonCMD ccmd = new CommonCMD();
        Net2.sendMSG(eCommand.reqChangeGroup, ccmd);
    }

    static talrono.evderex.RoleInfo randomRole()
    {
        talrono.evderex.RoleInfo uc = new talrono.evderex.RoleInfo();
        // Integer Random.Range excludes its upper bound: key 0 to 19, level 1 to 19, star 1 to 5.
        uc.key = UnityEngine.Random.Range(0, 20);
        uc.lv = UnityEngine.Random.Range(1, 20);
        uc.roleStar = UnityEngine.Random.Range(1, 6);
        uc.selCardIndex = 0;
        return uc;
    }

}
