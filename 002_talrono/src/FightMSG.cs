/*
 * Sends the request to start a fight against configured enemy roles, converting up to three
 * entries into the wire message. During tutorial step 2 nothing is sent. Instead, a complete
 * scripted FightResult is built on the client and delivered locally for the fight screen to
 * replay. Its hit list uses the firstIsMe index layout and ends with every enemy at zero blood.
 */
using System;
using ProtoBuf;
using talrono.evderex;
using UnityEngine;

public static class FightMSG
{
    static FightMSG()
    {
    }
    /// <summary>
    /// Copies key, level, star and pinjie for entries 0–2 only; later entries are ignored, and an
    /// empty array sends no roles. Tutorial step 2 replaces the request with the local scripted
    /// fight.
    /// </summary>
    public static void sendFightdata(ConfigFightRoleKeyAndLv[] otherRoleKey)
    {
        Debug.Log("send sendFightdata");

        startFightWithConfigRole d = new startFightWithConfigRole();
        // A fresh RoleKeyAndLV is created for each entry, because each one is added to the list.
        RoleKeyAndLV re;
        if (otherRoleKey.Length > 0)
        {
            re = new RoleKeyAndLV();
            re.roleKey = otherRoleKey[0].rolekey;
            re.lv = otherRoleKey[0].lv;
            re.star = otherRoleKey[0].star;
            re.pinjie = otherRoleKey[0].pinjie;
            d.roles.Add(re);
        }

        if (otherRoleKey.Length > 1)
        {
            re = new RoleKeyAndLV();
            re.roleKey = otherRoleKey[1].rolekey;
            re.lv = otherRoleKey[1].lv;
            re.star = otherRoleKey[1].star;
            re.pinjie = otherRoleKey[1].pinjie;
            d.roles.Add(re);
        }

        if (otherRoleKey.Length > 2)
        {
            re = new RoleKeyAndLV();
            re.roleKey = otherRoleKey[2].rolekey;
            re.lv = otherRoleKey[2].lv;
            re.star = otherRoleKey[2].star;
            re.pinjie = otherRoleKey[2].pinjie;
            d.roles.Add(re);
        }
        if (DataManager.yindaoStep == 2)
        {
            sendTestData();
        }
        else
        {
            Net2.sendMSG<startFightWithConfigRole>(eCommand.reqStartFightWithConfigRole, d);
        }

    }
    /// <summary>
    /// Builds the fixed tutorial fight: three player cards against three identical enemy cards,
    /// with the player winning (iswin true).
    /// </summary>
    static void sendTestData()
    {
        FightResult re = new FightResult();
        re.otherName = "光头佬";
        re.otherIcon = "guangtoulao";
        // Every card uses cardIndex 0 and level 1; only the key, star and blood differ.
        talrono.evderex.FightRoleInfo r = new talrono.evderex.FightRoleInfo();
        r.roleKey = 3;
        r.cardIndex = 0;
        r.roleLV = 1;
        r.curStar = 4;
        // maxBlood is each role's starting blood. Fight sums it per side: 675 + 504 + 284 = 1463
        // for the player and 3 × 300 = 900 for the enemy.
        r.maxBlood = 675;
        re.myroles.Add(r);
        r = new talrono.evderex.FightRoleInfo();
        r.roleKey = 0;
        r.cardIndex = 0;
        r.roleLV = 1;
        r.curStar = 1;
        r.maxBlood = 504;
        re.myroles.Add(r);
        r = new talrono.evderex.FightRoleInfo();
        r.roleKey = 6;
        r.cardIndex = 0;
        r.roleLV = 1;
        r.curStar = 1;
        r.maxBlood = 284;
        re.myroles.Add(r);

        r = new talrono.evderex.FightRoleInfo();
        r.roleKey = 8;
        r.cardIndex = 0;
        r.roleLV = 1;
        r.curStar = 5;
        r.maxBlood = 300;
        re.otherRoles.Add(r);

        r = new talrono.evderex.FightRoleInfo();
        r.roleKey = 8;
        r.cardIndex = 0;
        r.roleLV = 1;
        r.curStar = 5;
        r.maxBlood = 300;
        re.otherRoles.Add(r);

        r = new talrono.evderex.FightRoleInfo();
        r.roleKey = 8;
        r.cardIndex = 0;
        r.roleLV = 1;
        r.curStar = 5;
        r.maxBlood = 300;
        re.otherRoles.Add(r);

        re.iswin = true;
        // Integer Random.Range excludes its upper bound, so there are 1–3 award entries, each with
        // a key and a number in 1–4.
        int tc = UnityEngine.Random.Range(1, 4);
        for (int a = 0; a < tc; a++)
        {
            awardInfo ai = new awardInfo();
            ai.key = UnityEngine.Random.Range(1, 5);
            ai.number = UnityEngine.Random.Range(1,5);
            re.awardCommoditys.Add(ai);
        }

        // With firstIsMe, indices 0–2 are the player's roles and 3–5 the enemy's.
        // beHitRoleRemainBlood is the target's blood after the hit. Example: enemy 3 goes 300 →
        // 150 → 80 → 38, and the enemy replies take player role 0 from 675 to 630, 585 and 540.
        FightProcInfo f = new FightProcInfo();
        f.hitRoleIndex = 0;
        f.beHitRoleIndex = 3;
        f.beHitRoleRemainBlood = 150;
        f.isCri = false;
        re.proclist.Add(f);

        f = new FightProcInfo();
        f.hitRoleIndex = 1;
        f.beHitRoleIndex = 3;
        f.beHitRoleRemainBlood = 80;
        f.isCri = false;
        re.proclist.Add(f);

        f = new FightProcInfo();
        f.hitRoleIndex = 2;
        f.beHitRoleIndex = 3;
        f.beHitRoleRemainBlood = 38;
        f.isCri = false;
        re.proclist.Add(f);

        f = new FightProcInfo();
        f.hitRoleIndex = 3;
        f.beHitRoleIndex = 0;
        f.beHitRoleRemainBlood = 630;
        f.isCri = false;
        re.proclist.Add(f);

        f = new FightProcInfo();
        f.hitRoleIndex = 4;
        f.beHitRoleIndex = 0;
        f.beHitRoleRemainBlood = 585;
        f.isCri = false;
        re.proclist.Add(f);

        f = new FightProcInfo();
        f.hitRoleIndex = 5;
        f.beHitRoleIndex = 0;
        f.beHitRoleRemainBlood = 540;
        f.isCri = false;
        re.proclist.Add(f);


        // Second round: enemy 3 is finished off, so from here only enemies 4 and 5 strike back,
        // and later only 5.
        f = new FightProcInfo();
        f.hitRoleIndex = 0;
        f.beHitRoleIndex = 3;
        f.beHitRoleRemainBlood = 0;
        f.isCri = false;
        re.proclist.Add(f);
        f = new FightProcInfo();
        f.hitRoleIndex = 1;
        f.beHitRoleIndex = 4;
        f.beHitRoleRemainBlood = 230;
        f.isCri = false;
        re.proclist.Add(f);
        f = new FightProcInfo();
        f.hitRoleIndex = 2;
        f.beHitRoleIndex = 4;
        f.beHitRoleRemainBlood = 188;
        f.isCri = false;
        re.proclist.Add(f);

        f = new FightProcInfo();
        f.hitRoleIndex = 4;
        f.beHitRoleIndex = 0;
        f.beHitRoleRemainBlood = 495;
        f.isCri = false;
        re.proclist.Add(f);
        f = new FightProcInfo();
        f.hitRoleIndex = 5;
        f.beHitRoleIndex = 0;
        f.beHitRoleRemainBlood = 405;
        // The only critical hit in the script, taking 90 blood (495 → 405).
        f.isCri = true;
        re.proclist.Add(f);

        f = new FightProcInfo();
        f.hitRoleIndex = 0;
        f.beHitRoleIndex = 4;
        f.beHitRoleRemainBlood = 38;
        f.isCri = false;
        re.proclist.Add(f);
        f = new FightProcInfo();
        f.hitRoleIndex = 1;
        f.beHitRoleIndex = 4;
        f.beHitRoleRemainBlood = 0;
        f.isCri = false;
        re.proclist.Add(f);
        f = new FightProcInfo();
        f.hitRoleIndex = 2;
        f.beHitRoleIndex = 5;
        f.beHitRoleRemainBlood = 258;
        f.isCri = false;
        re.proclist.Add(f);

        f = new FightProcInfo();
        f.hitRoleIndex = 5;
        f.beHitRoleIndex = 0;
        f.beHitRoleRemainBlood = 360;
        f.isCri = false;
        re.proclist.Add(f);

        f = new FightProcInfo();
        f.hitRoleIndex = 0;
        f.beHitRoleIndex = 5;
        f.beHitRoleRemainBlood = 108;
        f.isCri = false;
        re.proclist.Add(f);
        f = new FightProcInfo();
        f.hitRoleIndex = 1;
        f.beHitRoleIndex = 5;
        f.beHitRoleRemainBlood = 38;
        f.isCri = false;
        re.proclist.Add(f);
        // This leaves enemies 3, 4 and 5 all at 0 blood, matching iswin.
        f = new FightProcInfo();
        f.hitRoleIndex = 2;
        f.beHitRoleIndex = 5;
        f.beHitRoleRemainBlood = 0;
        f.isCri = false;
        re.proclist.Add(f);

        if (UnityEngine.Random.Range(1, 3) == 2)
        {
            re.firstIsMe = true;
        }
        else
        {
            re.firstIsMe = false;
        }
        // firstIsMe is set true here regardless of the random draw, and the proc indices above
        // depend on that.
        re.firstIsMe = true;
        // Posted under resFightResult through Net2's local path, so the scripted result goes to
        // whatever handles that command.
        Net2.sendMSGToLocal<FightResult>(eCommand.resFightResult, re);
    }
}
