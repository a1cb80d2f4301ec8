/*
 * Holds the client's session-wide state as static fields: player, roles, pack, rank lists, mail
 * and notice lists, VIP data and the guide step, plus helpers that read them. init clears the
 * per-login lists, the rank lists and the load flags. Role, team and VIP fields are not touched by
 * init, so they must be filled before the helpers that read them run. The guide step changes
 * through saveYindaoStep, which updates the local value and then reports it to the server in the
 * same call. Fight helpers map a team type to a key list and index myroles with those keys.
 */
using System;
using System.Collections.Generic;
using talrono.evderex;
using UnityEngine;

public static class DataManager
{
    public static string useNvPu ="luoli";
    public static int fightLevel = 1; 
    public static int fightLevelScore = 12 ;
    public static long fightLevelUpTime = 1 ; 
    public static bool isReLogin=false;
    public static bool hasInitEnd = false;
    public static bool needRefreshOpenTollgate = false;
    public static DateTime loginDate;

    public static int _yindaoStep = 0;
    public static bool hasConfigLoad = false;
    /// <summary>
    /// Last guide step; isInYindao reports the guide as finished once the step reaches this value.
    /// </summary>
    public const int maxYindaoStep =29;
    public static int hgOrder = -1;
    public static int cgOrder = -1;

    public static int oneDoTimes, tenDoTimes;

    public static GameConfig gameconfig;
    public static ChatConfigN chatConfigNumbers;

    public static PlayerInfo playerinfo;
    public static string selServerName;
    public static int selServerID;

    public static List<int> fightConfigRoleMaoXian;
    public static List<int> fightConfigRoleJinGong;
    public static List<int> fightConfigRoleFangShow;

    public static ResRankList_cg ranklistcg = null;
    public static ResRankList_tz ranklisttz = null;
    public static ResRankList_hg ranklisthg = null;
    public static ResRankList_rq ranklistrq = null;
    public static List<ResRenWuInfo> renwuList;
    public static List<XiaoXi> youjianList;
    public static List<GongGaoData> gongGaoList;
    public static HashSet<int> undoChengJiuList;
    public static HashSet<int> undoYinDaoList;
    public static HashSet<int> unLightBtnList;

    public static HashSet<int> qianDaoList;
    public static bool[] baoXiangLingquState;
    public static Dictionary<int, RoleInfo> myroles;
    public static List<commodityConfig> commodityListTQ;
    public static Dictionary<int, MyPackData> mypack;
    public static int ChouKaRemainSecond, ChouKaRemainSecondSetTime;

    public static int opendTollgateIndex, desTollgateIndex; 
    public static DateTime tollgateRefreshTime;

    public static ZhuangbeiData zhuangbeiData;

    /// <summary>
    /// The outer array has nine slots, but each inner array stays null until it is assigned.
    /// </summary>
    public static bool[][] pageAwardHasLingqu=new bool[9][];

    public static ResVipInfo vipInfo;

    public static Dictionary<int,int> scHasBuyTimes = new Dictionary<int, int>();

    public static bool[] isFirstCZ;
    public static bool isLingquHuodongOne = false;
    public static bool isLingquHuodongTwo = false;
    /// <summary>
    /// Three flags, all false until set.
    /// </summary>
    public static bool[] canBuyHuodong = new bool[3];
    public static bool hasFirstCZ = false;
    /// <summary>
    /// Built by the static initializer, so the object already exists before init or any other
    /// member is first used.
    /// </summary>
    public static ClientDB yindaodb = new ClientDB("yindao.db");
    public static libaoData libao;

    public static int shareTimes;
    public static bool tadayHasShare;
    /// <summary>
    /// Replaces the shop, notice and mail lists with new empty ones instead of clearing them, so
    /// references taken earlier keep the old contents. myroles, playerinfo, vipInfo and the team
    /// key lists keep their values.
    /// </summary>
    public static void init()
    {
        hasInitEnd = false;
        hasConfigLoad = false;
        commodityListTQ = new List<commodityConfig>();
        gongGaoList = new List<GongGaoData>();
        youjianList = new List<XiaoXi>();
        ranklistcg = null;
        ranklisttz = null;
        ranklisthg = null;
        ranklistrq = null;
    }

    /// <summary>
    /// Read-only view of _yindaoStep; saveYindaoStep is the method here that both changes it and
    /// sends it to the server.
    /// </summary>
    public static int yindaoStep
    {
        get
        {
            return _yindaoStep;
        }
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so this is true for steps 2–19, 24–29 and 32–34; steps 1,
    /// 20–23, 30 and 31 return false.
    /// </summary>
    public static bool isQiangZhiYindao()
    {
        if (yindaoStep > 1 && yindaoStep < 20 || (yindaoStep > 23 && yindaoStep <= maxYindaoStep) || yindaoStep == 32 || yindaoStep == 33 || yindaoStep==34)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The local step is set before the message is built, and the step travels as the cmd field of
    /// a CommonCMD under reqYindaoStep.
    /// </summary>
    public static void saveYindaoStep(int s)
    {
        Debug.Log("save Yindao:" + s);
        _yindaoStep = s;
        CommonCMD tmp = new CommonCMD();
        tmp.cmd = s;

        Net2.sendMSG<CommonCMD>(eCommand.reqYindaoStep, tmp);
    }

    /// <summary>
    /// True for any step below 29, so steps 32–34, which isQiangZhiYindao treats as forced, count
    /// here as outside the guide.
    /// </summary>
    public static bool isInYindao()
    {
        if (yindaoStep >= maxYindaoStep)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// An unknown team type logs an error and yields null.
    /// </summary>
    public static List<int> getFightConfigRoleKeys(TeamType tt)
    {
        switch (tt)
        {
            case TeamType.fangshou:
                return fightConfigRoleFangShow;
            case TeamType.jingong:
                return fightConfigRoleJinGong;
            case TeamType.maoxian:
                return fightConfigRoleMaoXian;
            default:
                Debug.LogError("error team type:" + tt);
                return null;
        }
    }

    /// <summary>
    /// Sums one property over the team's roles. t must map to a non-null list whose keys all exist
    /// in myroles, or the loop throws. critical is cast to int per role, so criticals 1.7 and 2.9
    /// add up to 3. A property type not listed adds nothing, and the result is 0.
    /// </summary>
    public static float calculateFightRoleProperty(TeamType t, PropertyType pt)
    {
        float res = 0;
        foreach (int rolekey in getFightConfigRoleKeys(t) )
        {
            switch (pt)
            {
                case PropertyType.speed:
                    res += myroles[rolekey].speed;
                    break;
                case PropertyType.zhandouli:
                    res += myroles[rolekey].zhandouli;
                    break;
                case PropertyType.baoji:
                    res += (int)myroles[rolekey].critical;
                    break;
            }
        }
        return res;
    }

    /// <summary>
    /// A key missing from myroles ends in the catch, which logs the key and leaves every role
    /// unchanged.
    /// </summary>
    public static void setRoleFightState(int key, bool isChuZhan)
    {
        try
        {
            myroles[key].isFighting = isChuZhan;
        }
        catch
        {
            Debug.LogError("error fight rolekey:" + key);
            return;
        }
    }
    public static int getCanFightRoleCount()
    {
        int cnt = 0;
        // myroles must be set; an empty dictionary gives 0.
        foreach (RoleInfo r in myroles.Values)
        {
            if (r.hasHecheng() && !r.isYueHui())
            {
                cnt++;
            }
        }
        return cnt;
    }

    public static int getVipKey()
    {
        return vipInfo.vipkey;
    }

    /// <summary>
    /// The message argument is not read. VIP falls back to key 1 with zero remaining days, and
    /// vipInfo must already exist.
    /// </summary>
    public static void onLostVip(IRecvMSGData d)
    {
        vipInfo.remainDays = 0;
        vipInfo.vipkey = 1;
    }

}
