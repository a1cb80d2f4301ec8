// Stand-in game server (see Servers.cs): stages: select, enter and play, the score, sweep, page rewards.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using ProtoBuf;
using talrono.evderex;

public partial class Servers
{
    /// <summary>A stage's stored grade and best game score; the day and count of its sweeps.</summary>
    public partial class Player
    {
        public readonly Dictionary<int, int> bestScores = new Dictionary<int, int>();
        public readonly Dictionary<int, int> sweeps = new Dictionary<int, int>();
        public DateTime sweepDay;
    }

    /// <summary>The grade stored for a stage (TollgateScoreType), 0 when it has none.</summary>
    static int Grade(Player p, int key)
    {
        TollgateInfo t = p.tollgates.tollgateInfo.Find(x => x.tollgateindex == key);
        return t == null ? 0 : t.score;
    }

    /// <summary>Today's sweeps of a stage; the counts start again on a new day.</summary>
    static int Swept(Player p, int key)
    {
        if (p.sweepDay != DateTime.Today)
        {
            p.sweeps.Clear();
            p.sweepDay = DateTime.Today;
        }
        return p.sweeps.TryGetValue(key, out int n) ? n : 0;
    }

    /// <summary>True when it answered the command.</summary>
    bool OnStages(Link k, Player p, eCommand cmd, MemoryStream body)
    {
        talrono.evderex.PlayerInfo pi = p.data.playerinfo;
        switch (cmd)
        {
            case eCommand.reqEnterTollgate:
            {
                // A stage is open when it is the next one to play or one played before, within the opened ones.
                int key = Serializer.Deserialize<ReqEnterTollgate>(body).tollgateKey;
                int tili = Global("tollgateUseTili");
                string err = key > p.data.tollgateIndex || key >= p.data.openedTollgateIndex || Row("tollgate", key) == null ? "关卡未解锁" : pi.tili < tili ? "体力不足" : "OK";
                if (err == "OK")
                {
                    pi.tili -= tili;
                    k.Send(eCommand.resTiLiTongBu, new CommonCMD { cmd = pi.tili });
                }
                k.Send(eCommand.reqEnterTollgate, new ResEnterTollgate { errorinfo = err, tollgatekey = key });
                return true;
            }
            case eCommand.reqTollgateResult:
                k.Send(eCommand.resTollgateResult, Result(p, Serializer.Deserialize<ReqTollgateResultMSG>(body)));
                return true;
            case eCommand.reqOneSaodang:
            {
                // A sweep is a perfect clear of a stage cleared perfectly before, once per ticket and stamina, a few a day.
                var r = Serializer.Deserialize<ReqTollgateResultMSG>(body);
                int tili = Global("saoDangUseTili");
                bool ok = Grade(p, r.TollgateKey) == (int)TollgateScoreType.beautiful && Swept(p, r.TollgateKey) < Global("maxSaoDangTimes") && pi.tili >= tili && pi.saodangJuan > 0;
                if (ok)
                {
                    p.sweeps[r.TollgateKey] = Swept(p, r.TollgateKey) + 1;
                    pi.tili -= tili;
                    pi.saodangJuan--;
                    k.Send(eCommand.resTiLiTongBu, new CommonCMD { cmd = pi.tili });
                }
                k.Send(eCommand.resTollgateResult, ok ? Result(p, r) : new ResTollgateResultMSG());
                return true;
            }
            case eCommand.reqSaoDangTimes:
            {
                int key = Serializer.Deserialize<CommonCMD>(body).cmd;
                k.Send(eCommand.resSaoDangTimes, new ResSaoDangTimes { saoDangTimes = Global("maxSaoDangTimes") - Swept(p, key) });
                return true;
            }
            case eCommand.reqPageAward:
            {
                // A page holds 8 stages; its stars are the grades of its stages (1 normal .. 4 beautiful); box n
                // opens at 8 + 8n stars (16, 24, 32) and gives stageStarBoxNum<n> of stageStarAwardId<n>.
                var r = Serializer.Deserialize<ReqPageAward>(body);
                int stars = 0;
                for (int i = r.pageindex * 8; i < r.pageindex * 8 + 8; i++)
                    stars += Math.Max(Grade(p, i) - 1, 0);
                while (p.data.pageAwards.Count <= r.pageindex)
                    p.data.pageAwards.Add(new TollgatePageAward { states = { false, false, false } });
                List<bool> states = p.data.pageAwards[r.pageindex].states;
                int n = r.btnIndex + 1;
                if (n < 1 || n > 3 || states[r.btnIndex] || stars < 8 + 8 * n)
                    return true;
                states[r.btnIndex] = true;
                Award(p, Global("stageStarAwardId" + n), Global("stageStarBoxNum" + n));
                return true;
            }
            case eCommand.reqCMD:
                // cmd 1: the newest opened stage; another cmd is left (unread) for another part's handler.
                if (Serializer.Deserialize<CommonCMD>(body).cmd != 1)
                {
                    body.Position = 0;
                    return false;
                }
                k.Send(eCommand.resCMD, new CommonCMD { cmd = p.data.openedTollgateIndex });
                return true;
            case eCommand.reqUseLingGan:
                if (pi.linggan > 0)
                    pi.linggan--;
                return true;
            case eCommand.reqTollgateTask:
            {
                // A task item handed over on a shopping page leaves the pack.
                TakeFromPack(p, Serializer.Deserialize<CommonCMD>(body).cmd, 1);
                return true;
            }
            default:
                return false;
        }
    }

    /// <summary>
    /// A stage's result: the grade is kept when it is better (the next stage opens on a clear), the stage's
    /// awards are added, and the best game scores of all players give the top three and the rank.
    /// </summary>
    ResTollgateResultMSG Result(Player p, ReqTollgateResultMSG r)
    {
        var res = new ResTollgateResultMSG();
        JsonData row = Row("tollgate", r.TollgateKey);
        if (row == null || r.score == TollgateScoreType.locked)
            return res;
        TollgateInfo t = p.tollgates.tollgateInfo.Find(x => x.tollgateindex == r.TollgateKey);
        if (t == null)
            p.tollgates.tollgateInfo.Add(t = new TollgateInfo { tollgateindex = r.TollgateKey });
        t.score = Math.Max(t.score, (int)r.score);
        if (r.TollgateKey == p.data.tollgateIndex)
            p.data.tollgateIndex++;
        for (int i = 1; i <= 10; i++)
            if (row.ContainsKey("award" + i) && (int)row["award" + i] != -1)
            {
                Award(p, (int)row["award" + i], 1);
                res.awardCommoditys.Add(new awardInfo { key = (int)row["award" + i], number = 1 });
            }
        if (r.tollgateScore >= 0)
            p.bestScores[r.TollgateKey] = Math.Max(r.tollgateScore, p.bestScores.TryGetValue(r.TollgateKey, out int b) ? b : 0);
        List<Player> order = players.Values.Where(x => x.bestScores.ContainsKey(r.TollgateKey)).OrderByDescending(x => x.bestScores[r.TollgateKey]).ToList();
        foreach (Player o in order.Take(3))
            res.topthree.Add(new TollgateTopPlayer { icon = o.data.playerinfo.iconres, playerName = o.data.playerinfo.name, tollgateScore = o.bestScores[r.TollgateKey] });
        res.myFightOrder = order.IndexOf(p) + 1;
        res.myPersent = order.Count == 0 ? 0 : (float)(order.Count - res.myFightOrder) / order.Count;
        return res;
    }
}
