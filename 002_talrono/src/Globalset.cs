/*
 * Holds game tuning values with built-in defaults that init() replaces from globalSetConfigLoader.
 * init reassigns every field, each from the config entry whose key is the field's own name: floats
 * from .fp, ints from .number and strings from .param1. Until init runs, the initializers below
 * are the values readers get. After init, a default edited only here no longer has any effect.
 */
using UnityEngine;

/// <summary>
/// Serializable, so Unity can store an instance and show it in the inspector when it is a field of
/// a serialized object.
/// </summary>
[System.Serializable]
public class Globalset {
	/// <summary>
	/// Base values for four stats; the Grow, PU and Upper groups after it use the same hp, ak,
	/// speed and luck names.
	/// </summary>
	public float hpBase=500;
	public float akBase=100;
	public float speedBase=50;
	public float luckBase=10;

	/// <summary>
	/// Per-stat growth amounts; by default speed has the largest (10) and ak the smallest (1).
	/// </summary>
	public float hpGrow=5;
	public float akGrow=1;
	public float luckGrow=2;
	public float speedGrow=10;

	/// <summary>
	/// All four PU values default to 10.
	/// </summary>
	public float hpPU=10;
	public float akPU=10;
	public float luckPU=10;
	public float speedPU=10;

	/// <summary>
	/// Caps are floats because init reads them from .fp, even though the defaults are whole
	/// numbers.
	/// </summary>
	public float lvUpper=100;
	public float starUpper=5;
	public float qualityUpper=10;
	public float naturalUpper=14;

	/// <summary>
	/// naturalPara and damp are the last float values; every field after them is an int or a
	/// string.
	/// </summary>
	public float naturalPara=2;
    public float damp = 0.8f;
    /// <summary>
    /// Four tiers named 40, 60, 80 and 100; defaults climb steeply from 940 to 19789, about 21
    /// times the first tier.
    /// </summary>
    public int dateBaseExp40 = 940;
    public int dateBaseExp60 = 2089;
    public int dateBaseExp80 = 6714;
    public int dateBaseExp100 = 19789;
    /// <summary>
    /// Values per rarity name: UR 10, SR 15, R 25 by default.
    /// </summary>
    public int chatUR = 10;
    public int chatSR = 15;
    public int chatR = 25;
    /// <summary>
    /// Same 40 to 100 tiers as dateBaseExp, with defaults from 24 to 495, each far below the
    /// matching dateBaseExp value.
    /// </summary>
    public int chatBaseExp40 = 24;
    public int chatBaseExp60 = 52;
    public int chatBaseExp80 = 168;
    public int chatBaseExp100 = 495;
    public int clickBloodP = 100;
    /// <summary>
    /// Fragment and gongde costs for cardN, plus hechengGongde as a separate, larger gongde default
    /// of 1000.
    /// </summary>
    public int cardNhechengSuipian = 10;
    public int cardNhechengGongde = 100; 
    public int hechengGongde = 1000;
    /// <summary>
    /// Five jinJie fragment steps plus a gongde cost for each of R, SR and UR. Defaults rise by
    /// step and by rarity: step 1 is 20/25/30, step 5 is 280/380/480, and gongde is 3000/6000/9000.
    /// </summary>
    public int cardRjinJieSuipian1 = 20;
    public int cardRjinJieSuipian2 = 40;
    public int cardRjinJieSuipian3 = 80;
    public int cardRjinJieSuipian4 = 180;
    public int cardRjinJieSuipian5 = 280;
    public int cardRjinJieGongde = 3000;
    public int cardSRjinJieSuipian1 = 25;
    public int cardSRjinJieSuipian2 = 55;
    public int cardSRjinJieSuipian3 = 100;
    public int cardSRjinJieSuipian4 = 220;
    public int cardSRjinJieSuipian5 = 380;
    public int cardSRjinJieGongde = 6000;
    public int cardURjinJieSuipian1 = 30;
    public int cardURjinJieSuipian2 = 70;
    public int cardURjinJieSuipian3 = 120;
    public int cardURjinJieSuipian4 = 270;
    public int cardURjinJieSuipian5 = 480;
    public int cardURjinJieGongde = 9000;
    /// <summary>
    /// Recovery times for tili and jingli, defaulting to 6 and 36; their unit is decided by the
    /// code that reads them.
    /// </summary>
    public int TiLiRecoveryTime = 6;
    public int JingLiRecoveryTime = 36;
    /// <summary>
    /// Purchase limits, all defaulting to 3. The TiaoZhanQuan key string is spelled with Bug, and
    /// it has to stay that way to match its config entry.
    /// </summary>
    public int maxTiliBuyTimes = 3;
    public int maxGongdeBuyTimes = 3;
    public int maxJingLiBuyTimes = 3;
    public int maxTiaoZhanQuanBugTimes = 3;
    /// <summary>
    /// An amount paired with a zuanshi price: 1 TiaoZhanQuan for 50 by default.
    /// </summary>
    public int buyTiaoZhanQuanOnceZuanshi = 50;
    public int buyTiaoZhanQuanOnceNumber = 1;
    /// <summary>
    /// Maximums for jingli (30) and tili (120).
    /// </summary>
    public int maxJingLi = 30;
    public int maxTili = 120;
    /// <summary>
    /// Per-action costs: 6 tili for tollgate and saoDang, 2 jingli for chat and date. At defaults,
    /// 120 / 6 gives 20 tollgate entries from a full maxTili.
    /// </summary>
    public int tollgateUseTili = 6;
    public int saoDangUseTili = 6;
    public int chatUseJingLi = 2;
    public int dateUseJingLi = 2;
    /// <summary>
    /// Purchase bundles: 60 tili or 10 jingli for 50 zuanshi each, and 500 gongde for 50 zuanshi.
    /// One tili bundle is half of the default maxTili.
    /// </summary>
    public int buyTiliOnceNumber = 60;
    public int buyJingLiOnceNumber = 10;
    public int buyTiliOnceZuanshi = 50;
    public int buyJingLiOnceZuanshi = 50;
    public int buyGongdeNumber = 500;
    public int buyGongdeZuanshi = 50;
    public int challengeUseQuan = 1;
    /// <summary>
    /// chouKaZuanshi is 30 by default, and choukaTenTimes is 300, which equals ten times 30.
    /// </summary>
    public int chouKaInterval = 1;
    public int chouKaZuanshi = 30;
    public int maxOnceChoukaTimes = 40;
    public int maxTenceChoukaTimes = 40;
    public int storeRefrehZuanshi = 2;
    public int cardNumber = 70;
    public int maxSaoDangTimes = 5;
    public int isFirstTest = 1;
    public int choukaTenTimes = 300;
    public int xinShouYinDaoStep = 17;
    public int chouURkaKey = 25;
    public int testaa = 1;
    public int unlock = 10;
    /// <summary>
    /// Nine thresholds: class1 to class8 run from 100 to 450 in steps of 50, then class9 jumps to
    /// 10000.
    /// </summary>
    public int class1 = 100;
    public int class2 = 150;
    public int class3 = 200;
    public int class4 = 250;
    public int class5 = 300;
    public int class6 = 350;
    public int class7 = 400;
    public int class8 = 450;
    public int class9 = 10000;
    /// <summary>
    /// Rank awards for positions 1 to 3, defaulting to 30, 20 and 10.
    /// </summary>
    public int tollgateRankAward1 = 30;
    public int tollgateRankAward2 = 20;
    public int tollgateRankAward3 = 10;
    /// <summary>
    /// Text values that init reads from .param1; the defaults are Chinese text.
    /// </summary>
    public string tollgateTips1 = "抢占关卡前三名，上榜期间每通关一位玩家，可获得一定关税收入";
    public string tollgateTips2 = "关卡更新、扫荡重置在每天凌晨5：00";
    public string tollgateTips3 = "关卡小排行每天凌晨5：00结算，当时在榜可以获得50%奖励加成";
    public string tollgateTips4 = "关卡首通的奖励会加成噢";
    public string tollgateTips5 = "通关越往后的关卡，产出的功德点总体会提高";
    public string tollgateTips6 = "震惊！研发组的戳屏最高记录竟然只有998！";
    public string tollgateTips7 = "打地鼠什么的，两个人合作更更厉害哦";
    /// <summary>
    /// Three award id and box count pairs. The default ids -1, -2 and -7 are negative keys that
    /// GiftPack.addCommodity sends to playerinfo's gongde, zuanshi and saodaoJuan.
    /// </summary>
    public int stageStarAwardId1 = -1;
    public int stageStarBoxNum1 = 500;
    public int stageStarAwardId2 = -2;
    public int stageStarBoxNum2 = 30;
    public int stageStarAwardId3 = -7;
    public int stageStarBoxNum3 = 10;
    /// <summary>
    /// Last value init reads. A new field is only loaded if init gets a matching line and the
    /// config holds an entry with the same name.
    /// </summary>
    public int tiliDailyAward = 30;
    

    /// <summary>
    /// Overwrites every field with one globalSetConfigLoader lookup each, passing true as the
    /// second argument every time.
    /// </summary>
    public void init()
    {
        hpBase = globalSetConfigLoader.GetConfig("hpBase", true).fp;
        akBase = globalSetConfigLoader.GetConfig("akBase", true).fp;
        speedBase = globalSetConfigLoader.GetConfig("speedBase", true).fp;
        luckBase = globalSetConfigLoader.GetConfig("luckBase", true).fp;

        hpGrow = globalSetConfigLoader.GetConfig("hpGrow", true).fp;
        akGrow = globalSetConfigLoader.GetConfig("akGrow", true).fp;
        luckGrow = globalSetConfigLoader.GetConfig("luckGrow", true).fp;
        speedGrow = globalSetConfigLoader.GetConfig("speedGrow", true).fp;

        hpPU = globalSetConfigLoader.GetConfig("hpPU", true).fp;
        akPU = globalSetConfigLoader.GetConfig("akPU", true).fp;
        luckPU = globalSetConfigLoader.GetConfig("luckPU", true).fp;
        speedPU = globalSetConfigLoader.GetConfig("speedPU", true).fp;

        lvUpper = globalSetConfigLoader.GetConfig("lvUpper", true).fp;
        starUpper = globalSetConfigLoader.GetConfig("starUpper", true).fp;
        qualityUpper = globalSetConfigLoader.GetConfig("qualityUpper", true).fp;
        naturalUpper = globalSetConfigLoader.GetConfig("naturalUpper", true).fp;

        naturalPara = globalSetConfigLoader.GetConfig("naturalPara", true).fp;
        damp = globalSetConfigLoader.GetConfig("damp", true).fp;
        // From here on, numeric values come from .number as ints.
        dateBaseExp40 = globalSetConfigLoader.GetConfig("dateBaseExp40", true).number;
        dateBaseExp60 = globalSetConfigLoader.GetConfig("dateBaseExp60", true).number;
        dateBaseExp80 = globalSetConfigLoader.GetConfig("dateBaseExp80", true).number;
        dateBaseExp100 = globalSetConfigLoader.GetConfig("dateBaseExp100", true).number;
        chatUR = globalSetConfigLoader.GetConfig("chatUR", true).number;
        chatSR = globalSetConfigLoader.GetConfig("chatSR", true).number;
        chatR = globalSetConfigLoader.GetConfig("chatR", true).number;
        chatBaseExp40 = globalSetConfigLoader.GetConfig("chatBaseExp40", true).number;
        chatBaseExp60 = globalSetConfigLoader.GetConfig("chatBaseExp60", true).number;
        chatBaseExp80 = globalSetConfigLoader.GetConfig("chatBaseExp80", true).number;
        chatBaseExp100 = globalSetConfigLoader.GetConfig("chatBaseExp100", true).number;
        clickBloodP = globalSetConfigLoader.GetConfig("clickBloodP", true).number;
        cardNhechengSuipian = globalSetConfigLoader.GetConfig("cardNhechengSuipian", true).number;
        cardNhechengGongde = globalSetConfigLoader.GetConfig("cardNhechengGongde", true).number;
        hechengGongde = globalSetConfigLoader.GetConfig("hechengGongde", true).number;
        cardRjinJieSuipian1 = globalSetConfigLoader.GetConfig("cardRjinJieSuipian1", true).number;
        cardRjinJieSuipian2 = globalSetConfigLoader.GetConfig("cardRjinJieSuipian2", true).number;
        cardRjinJieSuipian3 = globalSetConfigLoader.GetConfig("cardRjinJieSuipian3", true).number;
        cardRjinJieSuipian4 = globalSetConfigLoader.GetConfig("cardRjinJieSuipian4", true).number;
        cardRjinJieSuipian5 = globalSetConfigLoader.GetConfig("cardRjinJieSuipian5", true).number;
        cardRjinJieGongde = globalSetConfigLoader.GetConfig("cardRjinJieGongde", true).number;
        cardSRjinJieSuipian1 = globalSetConfigLoader.GetConfig("cardSRjinJieSuipian1", true).number;
        cardSRjinJieSuipian2 = globalSetConfigLoader.GetConfig("cardSRjinJieSuipian2", true).number;
        cardSRjinJieSuipian3 = globalSetConfigLoader.GetConfig("cardSRjinJieSuipian3", true).number;
        cardSRjinJieSuipian4 = globalSetConfigLoader.GetConfig("cardSRjinJieSuipian4", true).number;
        cardSRjinJieSuipian5 = globalSetConfigLoader.GetConfig("cardSRjinJieSuipian5", true).number;
        cardSRjinJieGongde = globalSetConfigLoader.GetConfig("cardSRjinJieGongde", true).number;
        cardURjinJieSuipian1 = globalSetConfigLoader.GetConfig("cardURjinJieSuipian1", true).number;
        cardURjinJieSuipian2 = globalSetConfigLoader.GetConfig("cardURjinJieSuipian2", true).number;
        cardURjinJieSuipian3 = globalSetConfigLoader.GetConfig("cardURjinJieSuipian3", true).number;
        cardURjinJieSuipian4 = globalSetConfigLoader.GetConfig("cardURjinJieSuipian4", true).number;
        cardURjinJieSuipian5 = globalSetConfigLoader.GetConfig("cardURjinJieSuipian5", true).number;
        cardURjinJieGongde = globalSetConfigLoader.GetConfig("cardURjinJieGongde", true).number;
        TiLiRecoveryTime = globalSetConfigLoader.GetConfig("TiLiRecoveryTime", true).number;
        JingLiRecoveryTime = globalSetConfigLoader.GetConfig("JingLiRecoveryTime", true).number;
        maxTiliBuyTimes = globalSetConfigLoader.GetConfig("maxTiliBuyTimes", true).number;
        maxGongdeBuyTimes = globalSetConfigLoader.GetConfig("maxGongdeBuyTimes", true).number;
        maxJingLiBuyTimes = globalSetConfigLoader.GetConfig("maxJingLiBuyTimes", true).number;
        maxTiaoZhanQuanBugTimes = globalSetConfigLoader.GetConfig("maxTiaoZhanQuanBugTimes", true).number;
        buyTiaoZhanQuanOnceZuanshi = globalSetConfigLoader.GetConfig("buyTiaoZhanQuanOnceZuanshi", true).number;
        buyTiaoZhanQuanOnceNumber = globalSetConfigLoader.GetConfig("buyTiaoZhanQuanOnceNumber", true).number;
        maxJingLi = globalSetConfigLoader.GetConfig("maxJingLi", true).number;
        maxTili = globalSetConfigLoader.GetConfig("maxTili", true).number;
        tollgateUseTili = globalSetConfigLoader.GetConfig("tollgateUseTili", true).number;
        saoDangUseTili = globalSetConfigLoader.GetConfig("saoDangUseTili", true).number;
        chatUseJingLi = globalSetConfigLoader.GetConfig("chatUseJingLi", true).number;
        dateUseJingLi = globalSetConfigLoader.GetConfig("dateUseJingLi", true).number;
        buyTiliOnceNumber = globalSetConfigLoader.GetConfig("buyTiliOnceNumber", true).number;
        buyJingLiOnceNumber = globalSetConfigLoader.GetConfig("buyJingLiOnceNumber", true).number;
        buyTiliOnceZuanshi = globalSetConfigLoader.GetConfig("buyTiliOnceZuanshi", true).number;
        buyJingLiOnceZuanshi = globalSetConfigLoader.GetConfig("buyJingLiOnceZuanshi", true).number;
        buyGongdeNumber = globalSetConfigLoader.GetConfig("buyGongdeNumber", true).number;
        buyGongdeZuanshi = globalSetConfigLoader.GetConfig("buyGongdeZuanshi", true).number;
        challengeUseQuan = globalSetConfigLoader.GetConfig("challengeUseQuan", true).number;
        chouKaInterval = globalSetConfigLoader.GetConfig("chouKaInterval", true).number;
        chouKaZuanshi = globalSetConfigLoader.GetConfig("chouKaZuanshi", true).number;
        maxOnceChoukaTimes = globalSetConfigLoader.GetConfig("maxOnceChoukaTimes", true).number;
        maxTenceChoukaTimes = globalSetConfigLoader.GetConfig("maxTenceChoukaTimes", true).number;
        storeRefrehZuanshi = globalSetConfigLoader.GetConfig("storeRefrehZuanshi", true).number;
        cardNumber = globalSetConfigLoader.GetConfig("cardNumber", true).number;
        maxSaoDangTimes = globalSetConfigLoader.GetConfig("maxSaoDangTimes", true).number;
        isFirstTest = globalSetConfigLoader.GetConfig("isFirstTest", true).number;
        choukaTenTimes = globalSetConfigLoader.GetConfig("choukaTenTimes", true).number;
        xinShouYinDaoStep = globalSetConfigLoader.GetConfig("xinShouYinDaoStep", true).number;
        chouURkaKey = globalSetConfigLoader.GetConfig("chouURkaKey", true).number;
        testaa = globalSetConfigLoader.GetConfig("testaa", true).number;
        unlock = globalSetConfigLoader.GetConfig("unlock", true).number;
        class1 = globalSetConfigLoader.GetConfig("class1", true).number;
        class2 = globalSetConfigLoader.GetConfig("class2", true).number;
        class3 = globalSetConfigLoader.GetConfig("class3", true).number;
        class4 = globalSetConfigLoader.GetConfig("class4", true).number;
        class5 = globalSetConfigLoader.GetConfig("class5", true).number;
        class6 = globalSetConfigLoader.GetConfig("class6", true).number;
        class7 = globalSetConfigLoader.GetConfig("class7", true).number;
        class8 = globalSetConfigLoader.GetConfig("class8", true).number;
        class9 = globalSetConfigLoader.GetConfig("class9", true).number;
        tollgateRankAward1 = globalSetConfigLoader.GetConfig("tollgateRankAward1", true).number;
        tollgateRankAward2 = globalSetConfigLoader.GetConfig("tollgateRankAward2", true).number;
        tollgateRankAward3 = globalSetConfigLoader.GetConfig("tollgateRankAward3", true).number;

        // String values come from .param1.
        tollgateTips1= globalSetConfigLoader.GetConfig("tollgateTips1", true).param1;
        tollgateTips2 = globalSetConfigLoader.GetConfig("tollgateTips2", true).param1;
        tollgateTips3 = globalSetConfigLoader.GetConfig("tollgateTips3", true).param1;
        tollgateTips4 = globalSetConfigLoader.GetConfig("tollgateTips4", true).param1;
        tollgateTips5 = globalSetConfigLoader.GetConfig("tollgateTips5", true).param1;
        tollgateTips6 = globalSetConfigLoader.GetConfig("tollgateTips6", true).param1;
        tollgateTips7 = globalSetConfigLoader.GetConfig("tollgateTips7", true).param1;
        stageStarAwardId1 = globalSetConfigLoader.GetConfig("stageStarAwardId1", true).number;
        stageStarBoxNum1 = globalSetConfigLoader.GetConfig("stageStarBoxNum1", true).number;
        stageStarAwardId2 = globalSetConfigLoader.GetConfig("stageStarAwardId2", true).number;
        stageStarBoxNum2 = globalSetConfigLoader.GetConfig("stageStarBoxNum2", true).number;
        stageStarAwardId3 = globalSetConfigLoader.GetConfig("stageStarAwardId3", true).number;
        stageStarBoxNum3 = globalSetConfigLoader.GetConfig("stageStarBoxNum3", true).number;
        tiliDailyAward = globalSetConfigLoader.GetConfig("tiliDailyAward", true).number;
    }
}
