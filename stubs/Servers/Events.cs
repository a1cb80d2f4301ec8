// Stand-in game server (see Servers.cs): events, share, recharge and VIP, the live room, error reporting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using ProtoBuf;
using talrono.evderex;

public partial class Servers
{
    /// <summary>The live room a player is in (its anchor's role key, a zhiBo row; -1 for none), the errors its client reported.</summary>
    public partial class Player { public int room = -1; public List<string> errors = new List<string>(); }

    /// <summary>
    /// A new player's event state: the day's three packs can be bought, and every recharge row is a first
    /// recharge (both lists in the order the client indexes them: pack index, recharge rows by key).
    /// </summary>
    void NewEventsPlayer(Player p)
    {
        p.data.isBuyTodayHuoDong.AddRange(new[] { true, true, true });
        p.data.firstCZ.AddRange(Rows("recharge").Cast<JsonData>().Select(r => true));
    }

    /// <summary>True when it answered the command.</summary>
    bool OnEvents(Link k, Player p, eCommand cmd, MemoryStream body)
    {
        GameInitInfo d = p.data;
        switch (cmd)
        {
            case eCommand.reqLingQuHuoDong:
            {
                // cmd 1 claims the noon stamina (12-13 h), 2 the evening's (18-19 h), each once.
                int window = Serializer.Deserialize<CommonCMD>(body).cmd, h = DateTime.Now.Hour;
                if (window == 1 && (h == 12 || h == 13) && !d.isLingQuHuoDongOne)
                    d.isLingQuHuoDongOne = true;
                else if (window == 2 && (h == 18 || h == 19) && !d.isLingQuHuoDongTwo)
                    d.isLingQuHuoDongTwo = true;
                else
                    window = 0;
                if (window != 0)
                    Award(p, -4, Global("huodongTili"));
                k.Send(eCommand.resLingQuHuoDong, new CommonCMD { err_code = eErrorCode.OK, cmd = d.playerinfo.tili });
                return true;
            }
            case eCommand.reqShareOnce:
                if (!d.tadayHasShare)
                {
                    d.tadayHasShare = true;
                    d.sharetimes++;
                }
                return true;
            case eCommand.reqTestCMD:
                // The test build's recharge bypass: no order was paid, so nothing is granted.
                k.Send(eCommand.resBuyZuanshi, new CommonCMD { err_code = eErrorCode.UNKNOWN, attachInfo = "未支付" });
                return true;
            case eCommand.reqEnterRoom:
            {
                int key = Serializer.Deserialize<ReqEnterRoom>(body).rolekey;
                JsonData row = Row("zhiBo", key);
                if (row == null)
                {
                    k.Send(eCommand.resGameError, new CommonCMD { err_code = eErrorCode.UNKNOWN, cmd = 100, attachInfo = "直播间不存在" });
                    return true;
                }
                p.room = key;
                List<Player> others = InRoom(p);
                var res = new ResEnterRoom
                {
                    channelID = key.ToString(), zhuboName = (string)row["name"], zhuboIconRes = "icon/" + key, zhuboID = key,
                    anchorNums = others.Count + 1, jinQuan = d.playerinfo.zuanshi, yinQuan = d.playerinfo.renqiquannum, playerName = d.playerinfo.name,
                };
                res.imgsList.AddRange(others.Select(o => o.data.playerinfo.iconres ?? string.Empty));
                k.Send(eCommand.resEnterRoom, res);
                foreach (Player o in others)
                    o.link.Send(eCommand.resOtherEnter, new ResOtherEnter { otherPlayerName = d.playerinfo.name });
                return true;
            }
            case eCommand.reqSendChat:
            {
                var r = Serializer.Deserialize<ReqSendChat>(body);
                foreach (Player o in InRoom(p))
                    o.link.Send(eCommand.resOtherChatMessage, new ResOtherChatMessage { name = d.playerinfo.name, msg = r.msg });
                return true;
            }
            case eCommand.reqSendGifts:
            {
                var r = Serializer.Deserialize<ReqSendGifts>(body);
                foreach (Player o in InRoom(p))
                    o.link.Send(eCommand.resOtherSendGift, new ResOtherSendGift { giftKey = r.key, giftNumber = r.number, sendPlayerName = d.playerinfo.name, sendPlayerIcon = d.playerinfo.iconres ?? string.Empty });
                return true;
            }
            case eCommand.reqLeavRoom:
                p.room = -1;
                return true;
            case eCommand.reqErrorCollect:
                p.errors.Add(Serializer.Deserialize<CommonCMD>(body).attachInfo);
                return true;
            case eCommand.logout:
                // the player quit the game: it leaves its live room
                p.room = -1;
                return true;
            default:
                return false;
        }
    }

    /// <summary>The other players in p's live room.</summary>
    List<Player> InRoom(Player p)
    {
        return p.room < 0 ? new List<Player>() : players.Values.Where(o => o != p && o.room == p.room).ToList();
    }

    /// <summary>
    /// The billing side's paid switch, called by a test alone: the player's order for the recharge row is
    /// paid, attachinfo the order's own. An order for one of the day's packs (attachinfo the pack's index,
    /// the row its tier's rechargeId in dailyRecharge) gives that pack's award pairs, once a day, pushed as
    /// resHuodong. Any other order adds the row's diamonds (doubled on that row's first recharge); a privilege
    /// row (key below 5) makes its VIP level current for the row's vip keepday. The client is sent its new
    /// diamond total; a player's first recharge of all is pushed as resHasFristCZ.
    /// </summary>
    public void Paid(Player p, int rechargeKey, string attachinfo = "")
    {
        lock (this)
        {
            GameInitInfo d = p.data;
            JsonData day = Row("dailyRecharge", 1);
            int pack;
            if (int.TryParse(attachinfo, out pack) && pack >= 0 && pack < d.isBuyTodayHuoDong.Count && (int)day["rechargeId" + (pack + 1)] == rechargeKey)
            {
                if (!d.isBuyTodayHuoDong[pack])
                    return;
                d.isBuyTodayHuoDong[pack] = false;
                var res = new protomsg.resHuodong { index = pack };
                JsonData award = day["award" + (pack + 1)];
                for (int i = 0; i + 1 < award.Count; i += 2)
                {
                    Award(p, (int)award[i], (int)award[i + 1]);
                    res.awards.Add(new protomsg.awardInfo { key = (int)award[i], number = (int)award[i + 1] });
                }
                p.link.Send(eCommand.resHuodong, res);
                return;
            }
            List<int> keys = Rows("recharge").Cast<JsonData>().Select(r => (int)r["key"]).OrderBy(x => x).ToList();
            int index = keys.IndexOf(rechargeKey);
            int diamonds = (int)Row("recharge", rechargeKey)["getZuanshi"];
            if (d.firstCZ[index])
                diamonds *= 2;
            d.firstCZ[index] = false;
            Award(p, -2, diamonds);
            if (rechargeKey < 5)
                d.vipinfo = new ResVipInfo { vipkey = rechargeKey, remainDays = (int)Row("vip", rechargeKey)["keepday"] };
            p.link.Send(eCommand.resBuyZuanshi, new CommonCMD { err_code = eErrorCode.OK, cmd = d.playerinfo.zuanshi });
            if (!d.hasDoFristCZ)
            {
                d.hasDoFristCZ = true;
                p.link.Send(eCommand.resHasFristCZ, new CommonCMD { err_code = eErrorCode.OK });
            }
        }
    }

    /// <summary>
    /// A day has passed for the player: the day's claims, packs and share are offered again, and a VIP level
    /// whose days run out falls back to level 1 (pushed as resVipLost).
    /// </summary>
    public void DayPassed(Player p)
    {
        lock (this)
        {
            GameInitInfo d = p.data;
            d.isLingQuHuoDongOne = d.isLingQuHuoDongTwo = d.tadayHasShare = false;
            for (int i = 0; i < d.isBuyTodayHuoDong.Count; i++)
                d.isBuyTodayHuoDong[i] = true;
            if (d.vipinfo.vipkey > 1 && --d.vipinfo.remainDays <= 0)
            {
                d.vipinfo = new ResVipInfo { vipkey = 1, remainDays = 0 };
                p.link.Send(eCommand.resVipLost, new CommonCMD { err_code = eErrorCode.OK });
            }
        }
    }
}
