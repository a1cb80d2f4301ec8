// Stand-in game server (see Servers.cs): the card draw, the shop, the bag and buying resources.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using ProtoBuf;
using talrono.evderex;

public partial class Servers
{
    /// <summary>
    /// The time of the last free draw, the day the day's counts belong to, the day's shop refreshes and
    /// currency-pack purchases (key -> bought) and the shop's offer list.
    /// </summary>
    public partial class Player
    {
        public DateTime freeDraw = DateTime.MinValue, day;
        public int refreshes;
        public Dictionary<int, int> scBought = new Dictionary<int, int>();
        public List<int> offers;
    }

    readonly Random random = new Random();

    /// <summary>True when it answered the command.</summary>
    bool OnShop(Link k, Player p, eCommand cmd, MemoryStream body)
    {
        Today(p);
        talrono.evderex.PlayerInfo pi = p.data.playerinfo;
        switch (cmd)
        {
            case eCommand.reqChouJiang:
            {
                var r = Serializer.Deserialize<ReqChouJiang>(body);
                int cost = r.mianfei ? 0 : Global("chouKaZuanshi") * (r.tenTimes ? 10 : 1);
                // the client's whole-second clock may read the free draw up to a second early
                bool refused = r.mianfei ? ChouKaRemain(p) > 1
                    : pi.zuanshi < cost || (r.tenTimes ? p.data.tenceTimes >= Global("maxTenceChoukaTimes") : p.data.onceTimes >= Global("maxOnceChoukaTimes"));
                if (refused)
                    return true;
                pi.zuanshi -= cost;
                if (r.mianfei)
                    p.freeDraw = DateTime.Now;
                else if (r.tenTimes)
                    p.data.tenceTimes++;
                else
                    p.data.onceTimes++;
                var re = new ResChouJiang();
                for (int i = 0; i < (r.tenTimes ? 10 : 1); i++)
                {
                    // a pool row by its weight (weight2 for the ten draw), one of its card bags by the bag's weight, one key of the bag
                    JsonData pool = Pick(Rows("pool"), r.tenTimes ? "weight2" : "weight", null);
                    JsonData bag = Pick(Rows("cardBag"), "weight", pool["cardBag"]);
                    var a = new awardInfo { key = (int)bag["cardBag"][random.Next(bag["cardBag"].Count)], number = (int)pool["number"] };
                    Award(p, a.key, a.number);
                    re.awardsuipians.Add(a);
                }
                k.Send(eCommand.resChouJiang, re);
                return true;
            }
            case eCommand.reqFreshTQ:
            {
                // 1: the list as it stands (the first one of the day free); 2: a new list for 2 diamonds more than the last refresh
                var r = Serializer.Deserialize<CommonCMD>(body);
                if (r.cmd == 2)
                {
                    int cost = 2 * (p.refreshes + 1);
                    if (p.refreshes >= new GameConfig().maxTaobaoRefreshTimes || pi.zuanshi < cost)
                        return true;
                    pi.zuanshi -= cost;
                    p.refreshes++;
                    p.offers = null;
                }
                if (p.offers == null)
                {
                    var all = new List<int>();
                    foreach (JsonData c in Rows("commodity"))
                        if (c.ContainsKey("priceIn") && (int)c["priceIn"] > 0 && TypeOf(c) != "TS" && TypeOf(c) != "PF" && TypeOf(c) != "RW")
                            all.Insert(random.Next(all.Count + 1), (int)c["key"]);
                    p.offers = all.GetRange(0, Math.Min(12, all.Count));
                }
                var re = new ResFreshTQ { needDiamond = 2 * p.refreshes, isFirstFresh = p.refreshes == 0 };
                re.idlist.AddRange(p.offers);
                k.Send(eCommand.resFreshTQ, re);
                return true;
            }
            case eCommand.reqBuyCommodity:
            {
                // a currency pack (a TS row, its source: key, number, daily limit) costs diamonds, a skin diamonds, anything else merit
                var r = Serializer.Deserialize<ReqBuyCommodity>(body);
                JsonData c = Row("commodity", r.commodityKey);
                if (c == null || r.number <= 0 || !c.ContainsKey("priceIn"))
                    return true;
                int price = (int)c["priceIn"] * r.number;
                if (TypeOf(c) == "TS")
                {
                    JsonData s = c["source"];
                    p.scBought.TryGetValue(r.commodityKey, out int bought);
                    if (pi.zuanshi < price || ((int)s[2] != -2 && bought + r.number > (int)s[2]))
                        return true;
                    pi.zuanshi -= price;
                    p.scBought[r.commodityKey] = bought + r.number;
                    Award(p, (int)s[0], (int)s[1] * r.number);
                }
                else if (TypeOf(c) == "PF")
                {
                    if (pi.zuanshi < price)
                        return true;
                    pi.zuanshi -= price;
                    Award(p, r.commodityKey, r.number);
                }
                else
                {
                    if (pi.gongde < price)
                        return true;
                    pi.gongde -= price;
                    Award(p, r.commodityKey, r.number);
                }
                return true;
            }
            case eCommand.reqSellCommodity:
            {
                // sold for its price in merit
                var r = Serializer.Deserialize<ReqSellCommodity>(body);
                JsonData c = Row("commodity", r.commodityKey);
                if (!TakeFromPack(p, r.commodityKey, r.number))
                    return true;
                pi.gongde += (c != null && c.ContainsKey("priceIn") ? (int)c["priceIn"] : 0) * r.number;
                return true;
            }
            case eCommand.reqBuytili:
                if (Buy(pi, "buyTiliOnceZuanshi"))
                {
                    pi.tili += Global("buyTiliOnceNumber");
                    k.Send(eCommand.resTiLiTongBu, new CommonCMD { err_code = eErrorCode.OK, cmd = pi.tili });
                }
                return true;
            case eCommand.reqBuyJingli:
                if (Buy(pi, "buyJingLiOnceZuanshi"))
                {
                    pi.jingli += Global("buyJingLiOnceNumber");
                    k.Send(eCommand.resJingLiTongBu, new CommonCMD { err_code = eErrorCode.OK, cmd = pi.jingli });
                }
                return true;
            case eCommand.reqBuyTiaoZhanQuan:
                if (Buy(pi, "buyTiaoZhanQuanOnceZuanshi"))
                    pi.tiaoZhanJuan += Global("buyTiaoZhanQuanOnceNumber");
                return true;
            case eCommand.reqBuyGongde:
                if (Buy(pi, "buyGongdeZuanshi"))
                    pi.gongde += Global("buyGongdeNumber");
                return true;
            default:
                return false;
        }
    }

    /// <summary>Before the init reply: the free draw's remaining seconds and the currency packs (TS rows) with today's purchases.</summary>
    void ShopInit(Player p)
    {
        Today(p);
        p.data.choukaRemainSeconds = ChouKaRemain(p);
        p.data.SCbuyTimes.Clear();
        foreach (JsonData c in Rows("commodity"))
            if (TypeOf(c) == "TS")
                p.data.SCbuyTimes.Add(new TwoInt { v1 = (int)c["key"], v2 = p.scBought.TryGetValue((int)c["key"], out int n) ? n : 0 });
    }

    /// <summary>A new day starts the day's counts again.</summary>
    static void Today(Player p)
    {
        if (p.day == DateTime.Today)
            return;
        p.day = DateTime.Today;
        p.data.onceTimes = p.data.tenceTimes = p.refreshes = 0;
        p.scBought.Clear();
        p.offers = null;
    }

    /// <summary>Seconds until the next free draw, chouKaInterval hours after the last one; 0 when free.</summary>
    int ChouKaRemain(Player p)
    {
        double s = Global("chouKaInterval") * 3600 - (DateTime.Now - p.freeDraw).TotalSeconds;
        return s > 0 ? (int)Math.Ceiling(s) : 0;
    }

    bool Buy(talrono.evderex.PlayerInfo pi, string price)
    {
        if (pi.zuanshi < Global(price))
            return false;
        pi.zuanshi -= Global(price);
        return true;
    }

    static string TypeOf(JsonData commodity)
    {
        return commodity.ContainsKey("type") ? (string)commodity["type"] : null;
    }

    /// <summary>A row by its weight field, among the rows whose keys are listed (all rows when keys is null).</summary>
    JsonData Pick(JsonData rows, string weight, JsonData keys)
    {
        var from = new List<JsonData>();
        int total = 0;
        foreach (JsonData r in rows)
        {
            bool listed = keys == null;
            for (int i = 0; !listed && i < keys.Count; i++)
                listed = (int)keys[i] == (int)r["key"];
            if (listed)
            {
                from.Add(r);
                total += (int)r[weight];
            }
        }
        int n = random.Next(total);
        foreach (JsonData r in from)
            if ((n -= (int)r[weight]) < 0)
                return r;
        throw new InvalidDataException("no " + weight + " in the draw's rows");
    }
}
