// Stand-in game server (see Servers.cs): fights: the team, battles, the PvP challenge, ranking.
// A fight is played out here as the client plays it back: each side's roles get blood and attack from
// the role config times (level + stars + grade + 1); the side with more speed hits first, the sides
// take turns, each hit takes the attacker's attack from the first living role of the other side.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using ProtoBuf;
using talrono.evderex;

public partial class Servers
{
    /// <summary>The fan tickets given to each role key (reqRqTicket), for the popularity list of the role config's cards.</summary>
    readonly Dictionary<int, int> rqTickets = new Dictionary<int, int>();

    /// <summary>True when it answered the command.</summary>
    bool OnFights(Link k, Player p, eCommand cmd, MemoryStream body)
    {
        switch (cmd)
        {
            case eCommand.reqSaveFightConfig:
            {
                var r = Serializer.Deserialize<saveFightConfig>(body);
                List<int> team = r.teamtype == 1 ? p.data.maoXianRoleKeys : r.teamtype == 2 ? p.data.fightRolekeys : r.teamtype == 3 ? p.data.defenceRoleKeys : null;
                if (team != null)
                {
                    team.Clear();
                    team.AddRange(r.rolekeys);
                }
                return true;
            }
            case eCommand.reqStartFightWithConfigRole:
            {
                var r = Serializer.Deserialize<startFightWithConfigRole>(body);
                var other = r.roles.Where(x => x.roleKey != -1).Select(x => new talrono.evderex.RoleInfo { key = x.roleKey, lv = x.lv, roleStar = x.star, pinjie = x.pinjie });
                k.Send(eCommand.resFightResult, FightOf(Team(p, p.data.maoXianRoleKeys), other.ToList()));
                return true;
            }
            case eCommand.reqChangeGroup:
            {
                var res = new ResChangeGroup();
                foreach (Player o in players.Values.Where(x => x != p).OrderBy(x => OrderOf(x)).Take(5))
                    res.plist.Add(ChallengerOf(o));
                for (int i = res.plist.Count; i < 5; i++)
                    res.plist.Add(StandIn(i));
                k.Send(eCommand.resChangeGroup, res);
                return true;
            }
            case eCommand.reqStartFightWithPlayer:
            {
                var r = Serializer.Deserialize<startFightWithOtherPlayer>(body);
                Player o = players.Values.FirstOrDefault(x => long.Parse(x.data.playerinfo.roleID) == r.otherPlayerKey);
                ChallengePlayerInfo other = o != null ? ChallengerOf(o) : StandIn((int)Math.Max(0, -r.otherPlayerKey - 1));
                talrono.evderex.PlayerInfo pi = p.data.playerinfo;
                int use = Global("challengeUseQuan");
                FightResult re;
                if (pi.tiaoZhanJuan < use)
                    re = new FightResult { otherIcon = other.icon };   // no tickets: no fight, nothing changes
                else
                {
                    pi.tiaoZhanJuan -= use;
                    re = FightOf(Team(p, p.data.fightRolekeys), other.configRole);
                    if (re.iswin)
                    {
                        p.data.duanweiScore += Global("challengeWinJiFen");
                        foreach (JsonData d in Rows("dwanwei"))
                            if ((int)d["potint"] <= p.data.duanweiScore && (int)d["key"] > p.data.duanwei)
                                p.data.duanwei = (int)d["key"];
                    }
                }
                re.otherName = other.name;
                re.otherIcon = other.icon;
                re.duanwei = p.data.duanwei;
                re.duanweiScore = p.data.duanweiScore;
                re.myOrder = pi.myFightOrder = OrderOf(p);
                k.Send(eCommand.resFightResult, re);
                return true;
            }
            case eCommand.reqRankList:
                SendRankList(k, p, Serializer.Deserialize<CommonCMD>(body).cmd);
                return true;
            case eCommand.reqRqTicket:
            {
                var r = Serializer.Deserialize<ReqRqTicket>(body);
                if (p.data.playerinfo.renqiquannum > 0)
                {
                    p.data.playerinfo.renqiquannum--;
                    rqTickets[r.rolekey] = (rqTickets.TryGetValue(r.rolekey, out int n) ? n : 0) + 1;
                }
                return true;
            }
            default:
                return false;
        }
    }

    /// <summary>A player's place in the challenge ranking: by points, then by who came first.</summary>
    int OrderOf(Player p)
    {
        return 1 + players.Values.Count(o => o.data.duanweiScore > p.data.duanweiScore || o.data.duanweiScore == p.data.duanweiScore && long.Parse(o.data.playerinfo.roleID) < long.Parse(p.data.playerinfo.roleID));
    }

    /// <summary>The stored roles of a team's keys (-1 and unknown keys left out).</summary>
    static List<talrono.evderex.RoleInfo> Team(Player p, List<int> keys)
    {
        return keys.Select(key => RoleOf(p, key)).Where(x => x != null).ToList();
    }

    ChallengePlayerInfo ChallengerOf(Player o)
    {
        talrono.evderex.PlayerInfo pi = o.data.playerinfo;
        var c = new ChallengePlayerInfo { playerKey = long.Parse(pi.roleID), name = pi.name, icon = pi.iconres, jifen = o.data.duanweiScore, duanwei = o.data.duanwei, order = OrderOf(o) };
        c.configRole.AddRange(Team(o, o.data.defenceRoleKeys));
        return c;
    }

    /// <summary>A stand-in opponent (index 0..4, key -1-index) with a role of the role config, below every player.</summary>
    ChallengePlayerInfo StandIn(int i)
    {
        JsonData roles = Rows("role");
        JsonData role = roles[i % roles.Count];
        var c = new ChallengePlayerInfo { playerKey = -1 - i, name = (string)role["name"], icon = (string)role["ename"], jifen = 0, duanwei = 1, order = players.Count + 1 + i };
        c.configRole.Add(new talrono.evderex.RoleInfo { key = (int)role["key"], lv = 1 + i, roleStar = 1, pinjie = 0, xieZhanRoleKey = -1, dateRemainSecond = -2 });
        return c;
    }

    class Fighter { public talrono.evderex.RoleInfo r; public int blood, atk, speed; }

    List<Fighter> Fighters(List<talrono.evderex.RoleInfo> roles)
    {
        var res = new List<Fighter>();
        foreach (talrono.evderex.RoleInfo r in roles.Take(3))
        {
            JsonData c = Row("role", r.key);
            int f = r.lv + r.roleStar + r.pinjie + 1;
            if (c != null)
                res.Add(new Fighter { r = r, blood = (int)c["hp"] * f, atk = (int)c["atk"] * f, speed = (int)c["spd"] + r.roleStar });
        }
        return res;
    }

    /// <summary>The fight of my roles against the other's, as the client plays it back.</summary>
    FightResult FightOf(List<talrono.evderex.RoleInfo> mine, List<talrono.evderex.RoleInfo> others)
    {
        List<Fighter> me = Fighters(mine), other = Fighters(others);
        var re = new FightResult { firstIsMe = me.Sum(x => x.speed) >= other.Sum(x => x.speed) };
        foreach (Fighter f in me)
            re.myroles.Add(new talrono.evderex.FightRoleInfo { roleKey = f.r.key, roleLV = f.r.lv, curStar = f.r.roleStar, pinjie = f.r.pinjie, cardIndex = f.r.selCardIndex, maxBlood = f.blood });
        foreach (Fighter f in other)
            re.otherRoles.Add(new talrono.evderex.FightRoleInfo { roleKey = f.r.key, roleLV = f.r.lv, curStar = f.r.roleStar, pinjie = f.r.pinjie, cardIndex = f.r.selCardIndex, maxBlood = f.blood });
        // proc indices: 0..2 the side that hits first, 3..5 the other
        List<Fighter>[] sides = re.firstIsMe ? new[] { me, other } : new[] { other, me };
        int[] next = new int[2];
        for (int turn = 0; turn < 60 && sides.All(s => s.Any(x => x.blood > 0)); turn++)
        {
            int a = turn % 2;
            List<Fighter> hit = sides[a], behit = sides[1 - a];
            while (hit[next[a] % hit.Count].blood <= 0)
                next[a]++;
            int h = next[a]++ % hit.Count, b = behit.FindIndex(x => x.blood > 0);
            behit[b].blood = Math.Max(0, behit[b].blood - hit[h].atk);
            re.proclist.Add(new FightProcInfo { hitRoleIndex = h + 3 * a, beHitRoleIndex = b + 3 * (1 - a), beHitRoleRemainBlood = behit[b].blood, isCri = false });
        }
        bool meDead = me.All(x => x.blood <= 0), otherDead = other.All(x => x.blood <= 0);
        re.iswin = !meDead && (otherDead || me.Sum(x => x.blood) > other.Sum(x => x.blood));
        return re;
    }

    void SendRankList(Link k, Player p, int type)
    {
        List<Player> all = players.Values.ToList();
        switch (type)
        {
            case 1:
            {
                var res = new ResRankList_cg();
                all = all.OrderByDescending(x => x.tollgates.tollgateInfo.Count).ToList();
                foreach (Player o in all)
                    res.plistcg.Add(new RankPlayerInfo_cg { info = BaseOf(o), tollgateIndex = o.tollgates.tollgateInfo.Count, playeIcon = o.data.playerinfo.iconres });
                res.myorder = all.IndexOf(p) + 1;
                k.Send(eCommand.resRankListcg, res);
                break;
            }
            case 2:
            {
                var res = new ResRankList_tz();
                foreach (Player o in all.OrderBy(OrderOf))
                {
                    List<int> t = o.data.fightRolekeys;
                    res.plisttz.Add(new RankPlayerInfo_tz { info = BaseOf(o), selCardKey1 = t.Count > 0 ? t[0] : -1, selCardKey2 = t.Count > 1 ? t[1] : -1, selCardKey3 = t.Count > 2 ? t[2] : -1, dw = o.data.duanwei, dwJiFen = o.data.duanweiScore, playerIcon = o.data.playerinfo.iconres });
                }
                res.myorder = OrderOf(p);
                k.Send(eCommand.resRankListtz, res);
                break;
            }
            case 3:
            {
                var res = new ResRankList_hg();
                all = all.Where(x => x.data.rolelist.rolelist.Count > 0).OrderByDescending(x => x.data.rolelist.rolelist.Max(r => r.lv)).ToList();
                foreach (Player o in all)
                {
                    talrono.evderex.RoleInfo best = o.data.rolelist.rolelist.OrderByDescending(r => r.lv).First();
                    res.plisthg.Add(new RankPlayerInfo_hg { info = BaseOf(o), ownerCardNumber = o.data.rolelist.rolelist.Count, cardkey = best.key, cardLV = best.lv, cardStar = best.roleStar, pinjie = best.pinjie, playerIcon = o.data.playerinfo.iconres });
                }
                res.myorder = all.IndexOf(p) < 0 ? -1 : all.IndexOf(p) + 1;
                k.Send(eCommand.resRankListhg, res);
                break;
            }
            case 4:
            {
                var res = new ResRankList_rq();
                foreach (JsonData r in Rows("role"))
                    res.plistrq.Add(new RankPlayerInfo_rq { cardkey = (int)r["key"], ticketNumber = rqTickets.TryGetValue((int)r["key"], out int n) ? n : 0 });
                res.plistrq.Sort((a, b) => b.ticketNumber - a.ticketNumber);
                if (res.plistrq.Count >= 3)
                    res.PreWeakFrist.AddRange(res.plistrq.Take(3));
                k.Send(eCommand.resRankListrq, res);
                break;
            }
        }
    }

    /// <summary>A player's name, fighting power (the sum of its challenge team's blood and attack) and affection (its best card's level).</summary>
    RankPlayerBaseInfo BaseOf(Player o)
    {
        List<talrono.evderex.RoleInfo> roles = o.data.rolelist.rolelist;
        return new RankPlayerBaseInfo { name = o.data.playerinfo.name, zhanli = Fighters(Team(o, o.data.fightRolekeys)).Sum(x => x.blood + x.atk), haogan = roles.Count == 0 ? 0 : roles.Max(r => r.lv) };
    }
}
