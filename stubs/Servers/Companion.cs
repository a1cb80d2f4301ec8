// Stand-in game server (see Servers.cs): the companion and name, daily sign-in, tasks and achievements, the guide.
using System;
using System.IO;
using System.Linq;
using LitJson;
using ProtoBuf;
using talrono.evderex;

public partial class Servers
{
    /// <summary>The month (year * 100 + month) of the stored sign-in days.</summary>
    public partial class Player { public int qiandaoMonth; }

    static readonly string[] nameHeads = { "林", "苏", "夏", "叶", "白", "沈", "顾", "陆" };
    static readonly string[] nameTails = { "小雨", "星辰", "晓月", "清风", "若溪", "子墨", "安然", "一诺" };
    readonly Random nameRandom = new Random();

    /// <summary>A new player's tasks: every row of the renwu table, not yet done.</summary>
    void NewTasks(Player p)
    {
        foreach (JsonData r in Rows("renwu"))
            p.data.renWuList.Add(new ResRenWuInfo { type = (int)r["type"], key = (int)r["key"], dostate = 1 });
    }

    /// <summary>A task not yet done becomes finished (claimable), and the client is told (the 136 push).</summary>
    static void Finish(Link k, ResRenWuInfo t)
    {
        if (t == null || t.dostate != 1)
            return;
        t.dostate = 2;
        k.Send(eCommand.resRenWuInfo, t);
    }

    bool NameTaken(Player p, string name)
    {
        return players.Values.Any(o => o != p && o.data.playerinfo.name == name);
    }

    /// <summary>True when it answered the command.</summary>
    bool OnCompanion(Link k, Player p, eCommand cmd, MemoryStream body)
    {
        switch (cmd)
        {
            case eCommand.reqRandomName:
            {
                string name = nameHeads[nameRandom.Next(nameHeads.Length)] + nameTails[nameRandom.Next(nameTails.Length)];
                while (NameTaken(p, name))
                    name += nameRandom.Next(10);
                k.Send(eCommand.resRandomName, new ResRandomName { rName = name });
                return true;
            }
            case eCommand.reqSetName:
            {
                // The client's codes: 1 the name is taken, 3 a naming error (an empty name).
                var r = Serializer.Deserialize<ReqSetName>(body);
                int code = string.IsNullOrWhiteSpace(r.name) ? 3 : NameTaken(p, r.name) ? 1 : 0;
                if (code == 0)
                {
                    p.data.playerinfo.name = r.name;
                    p.data.selNvPu = r.selnvpu;
                }
                k.Send(eCommand.resSetName, new ResSetName { errorCode = code });
                return true;
            }
            case eCommand.reqQiandao:
            {
                // The sign-in day starts at 05:00 as the client's calendar counts it; a day is signed once.
                DateTime day = DateTime.Now.AddHours(-5);
                int month = day.Year * 100 + day.Month;
                if (p.qiandaoMonth != month)
                {
                    p.qiandaoMonth = month;
                    p.data.qiandaoDates.Clear();
                    for (int i = 0; i < 3; i++)
                        p.data.qiandaoBaoXiangStates[i] = false;
                }
                if (!p.data.qiandaoDates.Contains(day.Day))
                {
                    p.data.qiandaoDates.Add(day.Day);
                    JsonData row = Row("qiandao", day.Day);
                    Award(p, (int)row["commodity"], (int)row["number"]);
                    // A task that leads to the sign-in page is done by signing in: pushed as finished.
                    foreach (JsonData r in Rows("renwu"))
                        if ((string)r["gopage"] == "签到")
                            Finish(k, p.data.renWuList.Find(x => x.key == (int)r["key"] && x.type == (int)r["type"]));
                }
                return true;
            }
            case eCommand.reqQDBaoXiang:
            {
                // Box 1..3 opens at 9, 18, 27 signed days, once.
                int box = Serializer.Deserialize<CommonCMD>(body).cmd;
                if (box >= 1 && box <= 3 && p.data.qiandaoDates.Count >= box * 9 && !p.data.qiandaoBaoXiangStates[box - 1])
                {
                    p.data.qiandaoBaoXiangStates[box - 1] = true;
                    JsonData row = Row("qiandao", 31 + box);
                    Award(p, (int)row["commodity"], (int)row["number"]);
                }
                return true;
            }
            case eCommand.reqGetRenwu:
            {
                // A finished task (2) gives its configured award and is claimed (3); any other claim is
                // answered for no task, which the client takes as an error and leaves the task as it was.
                var r = Serializer.Deserialize<ReqGetRenwu>(body);
                ResRenWuInfo t = p.data.renWuList.Find(x => x.key == r.key && x.type == r.type);
                var res = new ResGetRenwu { awards = new awardInfo() };
                if (t != null && t.dostate == 2)
                {
                    JsonData row = Row("renwu", t.key);
                    t.dostate = 3;
                    res.type = t.type;
                    res.key = t.key;
                    res.awards.key = (int)row["moneyType"];
                    res.awards.number = (int)row["moneyNumber"];
                    Award(p, res.awards.key, res.awards.number);
                }
                k.Send(eCommand.resGetRenwu, res);
                return true;
            }
            case eCommand.reqNewTask:
            {
                // An achievement the client reports done becomes claimable.
                int key = Serializer.Deserialize<CommonCMD>(body).cmd;
                ResRenWuInfo t = p.data.renWuList.Find(x => x.key == key && x.type == 3);
                if (t != null && t.dostate == 1)
                    t.dostate = 2;
                return true;
            }
            case eCommand.reqRemoveNewPlayerState:
                p.data.undoYinDaoList.Remove(Serializer.Deserialize<CommonCMD>(body).cmd);
                return true;
            case eCommand.reqYindaoStep:
                p.data.yindaoStep = Serializer.Deserialize<CommonCMD>(body).cmd;
                return true;
            default:
                return false;
        }
    }
}
