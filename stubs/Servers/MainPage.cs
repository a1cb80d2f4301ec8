// Stand-in game server (see Servers.cs): the main page after init: mail, notices, the gift code, the timed gift.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using ProtoBuf;
using talrono.evderex;

public partial class Servers
{
    /// <summary>The notices every player is shown.</summary>
    public readonly List<GongGaoItem> notices = new List<GongGaoItem>
    {
        new GongGaoItem { title = "开服公告", des = "欢迎来到本服", isTanChuang = false },
    };

    /// <summary>The gift codes the server accepts, each with its award (key, number); each player uses a code once.</summary>
    public readonly Dictionary<int, int[]> giftCodes = new Dictionary<int, int[]> { { 20180511, new[] { -2, 100 } }, { 20180512, new[] { -10, 30 } } };

    public partial class Player
    {
        /// <summary>The mailbox; a new player finds a welcome mail in it.</summary>
        public List<YouJianItem> mail = new List<YouJianItem> { Mail("欢迎", "欢迎来到游戏", -4, 30) };
        public HashSet<int> usedCodes = new HashSet<int>();
    }

    static long mailKey;

    static YouJianItem Mail(string name, string des, int key, int number)
    {
        var m = new YouJianItem { key = ++mailKey, name = name, des = des, hasLingqu = false, date = new YouJianDate { month = DateTime.Now.Month, day = DateTime.Now.Day } };
        m.awards.Add(new awardInfo { key = key, number = number });
        return m;
    }

    /// <summary>True when it answered the command.</summary>
    bool OnMainPage(Link k, Player p, eCommand cmd, MemoryStream body)
    {
        switch (cmd)
        {
            case eCommand.reqYouJianAwardList:
            {
                var r = new ResYouJianAwardList();
                r.awards.AddRange(p.mail);
                k.Send(eCommand.resYouJianAwardList, r);
                return true;
            }
            case eCommand.reqGongGaoList:
            {
                var r = new ResGongGaoList();
                r.gonggaoList.AddRange(notices);
                k.Send(eCommand.resGongGaoList, r);
                return true;
            }
            case eCommand.reqDelYouJian:
            {
                // the claimed mail goes; the rest is answered
                p.mail.RemoveAll(m => m.hasLingqu);
                var r = new ResDelYouJian();
                r.awards.AddRange(p.mail);
                k.Send(eCommand.resDelYouJian, r);
                return true;
            }
            case eCommand.reqLingQuYouJian:
                foreach (long key in Serializer.Deserialize<ReqLingQuYouJian>(body).keys)
                {
                    YouJianItem m = p.mail.Find(x => x.key == key && !x.hasLingqu);
                    if (m == null)
                        continue;
                    m.hasLingqu = true;
                    foreach (awardInfo a in m.awards)
                        if (a.number > 0)
                            Award(p, a.key, a.number);
                    // a VIP award (-10, -11, -12: VIP 2, 3, 4 for number days) is answered with the VIP state
                    if (m.awards.Count > 0 && m.awards[0].key <= -10 && m.awards[0].key >= -12)
                    {
                        ResVipInfo v = p.data.vipinfo;
                        v.vipkey = -8 - m.awards[0].key;
                        v.remainDays += m.awards[0].number;
                        k.Send(eCommand.resVipInfo, v);
                    }
                }
                return true;
            case eCommand.reqDuiHuanMa:
            {
                int code = Serializer.Deserialize<CommonCMD>(body).cmd;
                int[] award;
                string re = !giftCodes.TryGetValue(code, out award) ? "兑换码不存在" : p.usedCodes.Contains(code) ? "兑换码已使用" : "OK";
                k.Send(eCommand.resDuiHUanMa, new CommonCMD { err_code = re == "OK" ? eErrorCode.OK : eErrorCode.UNKNOWN, attachInfo = re });
                if (re != "OK")
                    return true;
                p.usedCodes.Add(code);
                YouJianItem m = Mail("兑换码奖励", "兑换码" + code + "的奖励", award[0], award[1]);
                p.mail.Add(m);
                // the new mail, as the mail list's answer brings it (the client adds it to its list)
                var r = new ResYouJianAwardList();
                r.awards.Add(m);
                k.Send(eCommand.resYouJianAwardList, r);
                return true;
            }
            case eCommand.reqArrivedLibao:
            {
                // the timed gift on offer: the first of the config, for its duration from the player's creation
                JsonData g = Rows("timedGift")[0];
                int remain = (int)g["duration"] - (int)((DateTimeOffset.Now.ToUnixTimeMilliseconds() - p.data.playerinfo.createTime) / 1000);
                k.Send(eCommand.resTimedLibao, new TimedGiftInfo { liBaoKey = remain > 0 ? (int)g["key"] : 0, remainSeconds = Math.Max(remain, 0) });
                return true;
            }
            default:
                return false;
        }
    }
}
