// Stand-in game server (see Servers.cs): roles: cultivate and interact, fusion and advancement, equipment, skins and support partner.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using ProtoBuf;
using talrono.evderex;

public partial class Servers
{
    /// <summary>When each role's date ends and which date it is, by role key.</summary>
    public partial class Player { public Dictionary<int, DateTime> dateEnds = new Dictionary<int, DateTime>(); public Dictionary<int, int> dateKeys = new Dictionary<int, int>(); }

    /// <summary>True when it answered the command.</summary>
    bool OnRoles(Link k, Player p, eCommand cmd, MemoryStream body)
    {
        talrono.evderex.PlayerInfo pi = p.data.playerinfo;
        switch (cmd)
        {
            case eCommand.reqRoleChat:
            {
                var r = Serializer.Deserialize<ReqRoleChat>(body);
                talrono.evderex.RoleInfo ri = RoleOf(p, r.rolekey);
                int cost = Global("chatUseJingLi");
                if (ri == null || ri.roleStar < 1 || pi.jingli < cost)
                    return true;
                // the chat score times the level band's experience, as MSGRole.getexp counts it
                string band = ri.lv < 40 ? "40" : ri.lv < 60 ? "60" : ri.lv < 80 ? "80" : "100";
                SpendJingli(k, pi, cost);
                AddExp(k, ri, 1, Math.Max(0, r.score) * Global("chatBaseExp" + band));
                return true;
            }
            case eCommand.reqRoleGift:
            {
                var r = Serializer.Deserialize<ReqRoleGift>(body);
                talrono.evderex.RoleInfo ri = RoleOf(p, r.rolekey);
                JsonData c = Row("commodity", r.commodityKey);
                if (ri == null || ri.roleStar < 1 || c == null || !TakeFromPack(p, r.commodityKey, r.number))
                    return true;
                AddExp(k, ri, 0, (c.ContainsKey("exp") ? (int)c["exp"] : 0) * r.number);
                return true;
            }
            case eCommand.reqRoleAddLike:
            {
                var r = Serializer.Deserialize<ReqRoleAddLike>(body);
                talrono.evderex.RoleInfo ri = RoleOf(p, r.roleKey);
                JsonData gifts = ri == null ? null : Row("role", r.roleKey)[r.isVeryLike ? "gift1" : "gift2"];
                if (gifts == null || !gifts.IsArray || !Contains(gifts, r.commodityKey))
                    return true;
                List<int> likes = r.isVeryLike ? ri.likeVeryList : ri.likeList, news = r.isVeryLike ? ri.unlokcLikeVeryiList : ri.unlokcLikeList;
                if (!likes.Contains(r.commodityKey))
                {
                    likes.Add(r.commodityKey);
                    news.Add(r.commodityKey);
                }
                return true;
            }
            case eCommand.reqClearLikeState:
            {
                talrono.evderex.RoleInfo ri = RoleOf(p, Serializer.Deserialize<CommonCMD>(body).cmd);
                if (ri != null)
                {
                    ri.unlokcLikeList.Clear();
                    ri.unlokcLikeVeryiList.Clear();
                }
                return true;
            }
            case eCommand.reqRoleDate:
            {
                var r = Serializer.Deserialize<ReqRoleDate>(body);
                talrono.evderex.RoleInfo ri = RoleOf(p, r.rolekey);
                JsonData d = Row("date", r.dateKey);
                if (ri == null || ri.roleStar < 1 || d == null || p.dateEnds.ContainsKey(r.rolekey) || (string)d["name"] != (string)Row("role", r.rolekey)["charmtype"] || (int)d["level"] > ri.lv)
                    return true;
                int cost = Global("dateUseJingLi") * (int)d["time"];
                if (pi.jingli < cost)
                    return true;
                SpendJingli(k, pi, cost);
                p.dateEnds[r.rolekey] = DateTime.Now.AddHours((int)d["time"]);
                p.dateKeys[r.rolekey] = r.dateKey;
                ri.dateRemainSecond = (int)d["time"] * 3600;
                return true;
            }
            case eCommand.reqRoleDateExp:
            {
                var r = Serializer.Deserialize<ReqRoleDateExp>(body);
                talrono.evderex.RoleInfo ri = RoleOf(p, r.roleKey);
                if (ri == null || !p.dateEnds.TryGetValue(r.roleKey, out DateTime end) || end > DateTime.Now)
                    return true;
                p.dateEnds.Remove(r.roleKey);
                ri.dateRemainSecond = -2;
                AddExp(k, ri, 2, (int)Row("date", p.dateKeys[r.roleKey])["exp"]);
                return true;
            }
            case eCommand.reqRoleHeCheng:
            {
                var r = Serializer.Deserialize<ReqRoleHeCheng>(body);
                talrono.evderex.RoleInfo ri = RoleOf(p, r.roleKey);
                if (ri == null || ri.roleStar != -1)
                    return true;
                bool n = Charm(r.roleKey) == "N";
                int shards = n ? Global("cardNhechengSuipian") : Global("card" + Charm(r.roleKey) + "jinJieSuipian1");
                int gongde = n ? Global("cardNhechengGongde") : Global("hechengGongde");
                if (ri.suiPianCount < shards || pi.gongde < gongde)
                    return true;
                ri.suiPianCount -= shards;
                pi.gongde -= gongde;
                ri.roleStar = 1;
                ri.lv = 1;
                k.Send(eCommand.resRoleHeCheng, new ResRoleHeCheng { roleKey = r.roleKey, star = ri.roleStar });
                return true;
            }
            case eCommand.reqRoleJinJie:
            {
                var r = Serializer.Deserialize<ReqRoleJinJie>(body);
                talrono.evderex.RoleInfo ri = RoleOf(p, r.roleKey);
                if (ri == null || ri.roleStar < 1 || ri.roleStar >= 5 || Charm(r.roleKey) == "N")
                    return true;
                // the shards of the current star (cardXXjinJieSuipian<star+1>), as RoleInfo.getJinJieSuipian reads them
                int shards = Global("card" + Charm(r.roleKey) + "jinJieSuipian" + (ri.roleStar + 1)), gongde = Global("card" + Charm(r.roleKey) + "jinJieGongde");
                if (ri.suiPianCount < shards || pi.gongde < gongde)
                    return true;
                ri.suiPianCount -= shards;
                pi.gongde -= gongde;
                ri.roleStar++;
                return true;
            }
            case eCommand.reqEquipHecheng:
            {
                var r = Serializer.Deserialize<ReqEquipHecheng>(body);
                talrono.evderex.RoleInfo ri = RoleOf(p, r.rolekey);
                JsonData e = Row("equip", r.equipkey);
                if (ri == null || ri.roleStar < 1 || e == null || (int)e["equiptype"] != (int)Row("role", r.rolekey)["sex"] || (int)e["order"] != ri.pinjie + 1)
                    return true;
                List<int> parts = ((int)e["equiptype"] == 1 ? p.data.zhuangbeiDataNan : p.data.zhuangbeiDataNv)[(int)e["order"] - 1].numberList;
                int type = (int)e["type"] - 1, need = (int)e["commodityNum"], expend = e.ContainsKey("expend") ? (int)e["expend"] : 0;
                while (ri.zhuangbeiState.Count < 6)
                    ri.zhuangbeiState.Add(false);
                if (ri.zhuangbeiState[type] || parts[type] < need || pi.gongde < expend || ri.lv < (int)e["lvLimit"])
                    return true;
                parts[type] -= need;
                pi.gongde -= expend;
                ri.zhuangbeiState[type] = true;
                return true;
            }
            case eCommand.reqShengPin:
            {
                talrono.evderex.RoleInfo ri = RoleOf(p, Serializer.Deserialize<CommonCMD>(body).cmd);
                if (ri == null || ri.pinjie >= 11 || ri.zhuangbeiState.Count < 6 || ri.zhuangbeiState.Contains(false))
                    return true;
                ri.pinjie++;
                for (int i = 0; i < 6; i++)
                    ri.zhuangbeiState[i] = false;
                return true;
            }
            case eCommand.reqChangeCardIndex:
            {
                var r = Serializer.Deserialize<ReqChangeCardIndex>(body);
                talrono.evderex.RoleInfo ri = RoleOf(p, r.cardkey);
                if (ri != null && (r.cardIndex == 0 || ri.ownPifuList.Exists(s => Row("commodity", s) is JsonData c && (string)c["iconres"] == r.cardIndex.ToString())))
                    ri.selCardIndex = r.cardIndex;
                return true;
            }
            case eCommand.reqAddXieZhan:
            {
                var r = Serializer.Deserialize<TwoInt>(body);
                talrono.evderex.RoleInfo ri = RoleOf(p, r.v1), partner = RoleOf(p, r.v2);
                if (ri == null || ri.lv < 100)
                    return true;
                if (r.v2 == -1)
                    ri.xieZhanRoleKey = -1;
                else if (partner != null && partner != ri && partner.roleStar >= 1 && !p.data.rolelist.rolelist.Exists(x => x.xieZhanRoleKey == r.v2))
                    ri.xieZhanRoleKey = r.v2;
                return true;
            }
            default:
                return false;
        }
    }

    /// <summary>The seconds left of each role's date as the init carries them, -1 once it has ended.</summary>
    static void DatesLeft(Player p)
    {
        foreach (KeyValuePair<int, DateTime> d in p.dateEnds)
            RoleOf(p, d.Key).dateRemainSecond = d.Value > DateTime.Now ? (int)Math.Ceiling((d.Value - DateTime.Now).TotalSeconds) : -1;
    }

    static talrono.evderex.RoleInfo RoleOf(Player p, int key)
    {
        return p.data.rolelist.rolelist.Find(x => x.key == key);
    }

    string Charm(int roleKey)
    {
        return (string)Row("role", roleKey)["charmtype"];
    }

    static bool Contains(JsonData list, int key)
    {
        foreach (JsonData v in list)
            if ((int)v == key)
                return true;
        return false;
    }

    /// <summary>Spends energy and tells the client its new value (resJingLiTongBu).</summary>
    static void SpendJingli(Link k, talrono.evderex.PlayerInfo pi, int cost)
    {
        pi.jingli -= cost;
        k.Send(eCommand.resJingLiTongBu, new CommonCMD { cmd = pi.jingli });
    }

    /// <summary>
    /// Adds experience to a role, levelling it as the client's RoleInfo.reCalculateProperty does with the
    /// feelLevelExp row of each level (the role's charm column; past the table or for N no level), at most
    /// level 100, and answers resRoleExp of the given type (0 gift, 1 chat, 2 date end).
    /// </summary>
    void AddExp(Link k, talrono.evderex.RoleInfo ri, int type, int exp)
    {
        JsonData levels = Rows("feelLevelExp");
        string charm = Charm(ri.key);
        ri.lvOverflowExp += exp;
        while (ri.lv < 100 && ri.lv >= 1 && ri.lv <= levels.Count && levels[ri.lv - 1].ContainsKey(charm) && ri.lvOverflowExp >= (int)levels[ri.lv - 1][charm])
        {
            ri.lvOverflowExp -= (int)levels[ri.lv - 1][charm];
            if (++ri.lv >= 100)
                ri.lvOverflowExp = 1;
        }
        k.Send(eCommand.resRoleExp, new ResRoleExp { roleid = ri.key, type = type, exp = exp });
    }
}
