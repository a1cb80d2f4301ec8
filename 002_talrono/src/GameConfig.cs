/*
 * Holds tuning values for stamina, energy, purchases, card draws, stages, role stats and card
 * upgrades, most with a built-in default. init replaces most of them with entries read by name
 * from globalSetConfigLoader. It takes .number for ints, .fp for floats and .param1 for text, so
 * after it runs the loaded table wins over the initializers. tiliHuiFuSecond, maxGongdeBuyTimes,
 * maxTaobaoRefreshTimes, maxClickNumber and naturalPara are never assigned by init and keep their
 * defaults. tollgateTips stays null and the stage star fields stay 0 until init has run, so code
 * reading them must come after it.
 */
using UnityEngine;

public class GameConfig
{
    /// <summary>
    /// The default of 60 only lasts until init reads the maxTili entry; the purchase amounts and
    /// prices below default to 0 until then.
    /// </summary>
    public int maxTili = 60;
    public int buyTiliOnceNumber;
    public int buyTiliOnceZuanshi;
    public int buyGongdeNumber;
    public int buyGongdeZuanshi;
    public int maxJingLi;       //精力上限
    /// <summary>
    /// Not read by init, so this stays 180 whatever the table holds; TiLiRecoveryTime, which init
    /// does load, is a separate field.
    /// </summary>
    public int tiliHuiFuSecond = 180;
    public int TiLiRecoveryTime;
    public int JingLiRecoveryTime;
    /// <summary>
    /// Not read by init, so this stays 6 while the other buy limits come from the table.
    /// </summary>
    public int maxGongdeBuyTimes = 6;
    public int maxJingLiBuyTimes;
    public int maxTiaoZhanQuanBugTimes;
    public int buyTiaoZhanQuanOnceZuanshi;
    public int buyTiaoZhanQuanOnceNumber;
    /// <summary>
    /// Neither this nor maxClickNumber below is read by init, so both keep their initializers; the
    /// two draw limits between them are loaded.
    /// </summary>
    public int maxTaobaoRefreshTimes = 40;
    public int maxOnceChoukaTimes = 40;
    public int maxTenceChoukaTimes = 4;
    public int maxSaoDangTimes = 2;
    public int chatUseJingLi;
    public int dateUseJingLi;
    public int buyJingLiOnceNumber;
    public int buyJingLiOnceZuanshi;
    public int maxClickNumber=200;

    /// <summary>
    /// Per-action costs and the draw interval and price; init replaces all five of these defaults
    /// from entries with the same names.
    /// </summary>
    public int challengeUseQuan = 5;
    public int tollgateUseTili = 10;
    public int saoDangUseTili = 10;
    public int chouKaInterval = 4;
    public int chouKaZuanshi = 30;
    /// <summary>
    /// Base, growth, PU and upper values are floats, read from the .fp member of entries named
    /// exactly like the fields.
    /// </summary>
    public float hpBase = 70f;
    public float akBase = 14f;
    public float speedBase = 50f;
    public float luckBase = 10f;
    public float hpGrow = 5f;
    public float akGrow = 1f;
    public float luckGrow = 2f;
    public float speedGrow = 10f;
    public float hpPU = 10f;
    public float akPU = 10f;
    public float luckPU = 10f;
    public float speedPU = 10f;
    public float lvUpper = 100f;
    public float starUpper = 5f;
    public float naturalUpper = 14f;
    public float qualityUpper = 10f;
    /// <summary>
    /// damp is loaded like the values above, but naturalPara below is not read by init and stays 2.
    /// </summary>
    public float damp = 0.8f;
    public float naturalPara = 2f;

    /// <summary>
    /// Four tiers named 40, 60, 80 and 100; init reloads each from the entry with the same name,
    /// replacing defaults that grow from 1000 to 50000.
    /// </summary>
    public int dateBaseExp40 = 1000;
    public int dateBaseExp60 = 5000;
    public int dateBaseExp80 = 25000;
    public int dateBaseExp100 = 50000;

    /// <summary>
    /// The three chat rarity values and the four chat experience tiers are all reloaded by init
    /// from entries named like the fields.
    /// </summary>
    public int chatUR = 10;
    public int chatSR = 15;
    public int chatR = 25;
    public int chatBaseExp40 = 10;
    public int chatBaseExp60 = 50;
    public int chatBaseExp80 = 250;
    public int chatBaseExp100 = 500;

    public int clickBloodP = 100;
    public int cardNhechengSuipian = 10;
    public int cardNhechengGongde = 100;
    public int hechengGongde = 1000;

    /// <summary>
    /// Null until init allocates seven slots; slot i holds the param1 text of entry
    /// tollgateTips(i+1), so slot 0 comes from tollgateTips1.
    /// </summary>
    public string[] tollgateTips;

    /// <summary>
    /// R升级消耗
    /// </summary>
    public CardStarUp cardR = new CardStarUp()
    {
        jinJieGongde = 2000,
        jinJieSuipian = new int[] { 20, 30, 40, 50, 60 }
    };
    /// <summary>
    /// SR升级消耗
    /// </summary>
    public CardStarUp cardSR = new CardStarUp()
    {
        jinJieGongde = 5000,
        jinJieSuipian = new int[] { 30, 40, 50, 60, 70 }
    };
    /// <summary>
    /// UR升级消耗
    /// </summary>
    public CardStarUp cardUR = new CardStarUp()
    {
        jinJieGongde = 8000,
        jinJieSuipian = new int[] { 40, 50, 60, 70, 80 }
    };
    /// <summary>
    /// Defaults to 33 and is replaced by the cardNumber entry as the last step of init.
    /// </summary>
    public int cardNumber = 33;

    /// <summary>
    /// Three award id and box count pairs, numbered 1 to 3; being plain ints they read 0 before
    /// init.
    /// </summary>
    public int stageStarAwardId1;
    public int stageStarBoxNum1;
    public int stageStarAwardId2;
    public int stageStarBoxNum2;
    public int stageStarAwardId3;
    public int stageStarBoxNum3;
    /// <summary>
    /// Each assignment calls GetConfig with the field's own name and the flag true and copies one
    /// member of the result. Running it again rebuilds tollgateTips and the three CardStarUp
    /// objects as new instances. Callers still holding the old cardR or tollgateTips keep the old
    /// data.
    /// </summary>
    public void init()
    {
        maxTili = globalSetConfigLoader.GetConfig("maxTili", true).number;
        buyTiliOnceNumber = globalSetConfigLoader.GetConfig("buyTiliOnceNumber", true).number;
        buyTiliOnceZuanshi = globalSetConfigLoader.GetConfig("buyTiliOnceZuanshi", true).number;
        buyGongdeNumber = globalSetConfigLoader.GetConfig("buyGongdeNumber", true).number;
        buyGongdeZuanshi = globalSetConfigLoader.GetConfig("buyGongdeZuanshi", true).number;
        challengeUseQuan = globalSetConfigLoader.GetConfig("challengeUseQuan", true).number;
        tollgateUseTili = globalSetConfigLoader.GetConfig("tollgateUseTili", true).number;
        saoDangUseTili = globalSetConfigLoader.GetConfig("saoDangUseTili", true).number;
        chouKaInterval = globalSetConfigLoader.GetConfig("chouKaInterval", true).number;
        chouKaZuanshi = globalSetConfigLoader.GetConfig("chouKaZuanshi", true).number;
        maxOnceChoukaTimes = globalSetConfigLoader.GetConfig("maxOnceChoukaTimes", true).number;
        maxTenceChoukaTimes = globalSetConfigLoader.GetConfig("maxTenceChoukaTimes", true).number;
        maxSaoDangTimes = globalSetConfigLoader.GetConfig("maxSaoDangTimes", true).number;
        TiLiRecoveryTime = globalSetConfigLoader.GetConfig("TiLiRecoveryTime", true).number;
        JingLiRecoveryTime = globalSetConfigLoader.GetConfig("JingLiRecoveryTime", true).number;
        maxJingLiBuyTimes = globalSetConfigLoader.GetConfig("maxJingLiBuyTimes", true).number;
        maxTiaoZhanQuanBugTimes = globalSetConfigLoader.GetConfig("maxTiaoZhanQuanBugTimes", true).number;
        buyTiaoZhanQuanOnceZuanshi = globalSetConfigLoader.GetConfig("buyTiaoZhanQuanOnceZuanshi", true).number;
        buyTiaoZhanQuanOnceNumber = globalSetConfigLoader.GetConfig("buyTiaoZhanQuanOnceNumber", true).number;
        maxJingLi = globalSetConfigLoader.GetConfig("maxJingLi", true).number;
        chatUseJingLi = globalSetConfigLoader.GetConfig("chatUseJingLi", true).number;
        dateUseJingLi = globalSetConfigLoader.GetConfig("dateUseJingLi", true).number;
        buyJingLiOnceNumber = globalSetConfigLoader.GetConfig("buyJingLiOnceNumber", true).number;
        buyJingLiOnceZuanshi = globalSetConfigLoader.GetConfig("buyJingLiOnceZuanshi", true).number;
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
        naturalUpper = globalSetConfigLoader.GetConfig("naturalUpper", true).fp;
        qualityUpper = globalSetConfigLoader.GetConfig("qualityUpper", true).fp;
        damp = globalSetConfigLoader.GetConfig("damp", true).fp;
        lvUpper = globalSetConfigLoader.GetConfig("lvUpper", true).fp;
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
        cardNhechengSuipian= globalSetConfigLoader.GetConfig("cardNhechengSuipian", true).number;
        cardNhechengGongde= globalSetConfigLoader.GetConfig("cardNhechengGongde", true).number;
        hechengGongde= globalSetConfigLoader.GetConfig("hechengGongde", true).number;

        // The size of seven matches the seven keys read below, so adding a tip needs both a larger
        // array and another key.
        tollgateTips = new string[7];
        tollgateTips[0] = globalSetConfigLoader.GetConfig("tollgateTips1", true).param1;
        tollgateTips[1] = globalSetConfigLoader.GetConfig("tollgateTips2", true).param1;
        tollgateTips[2] = globalSetConfigLoader.GetConfig("tollgateTips3", true).param1;
        tollgateTips[3] = globalSetConfigLoader.GetConfig("tollgateTips4", true).param1;
        tollgateTips[4] = globalSetConfigLoader.GetConfig("tollgateTips5", true).param1;
        tollgateTips[5] = globalSetConfigLoader.GetConfig("tollgateTips6", true).param1;
        tollgateTips[6] = globalSetConfigLoader.GetConfig("tollgateTips7", true).param1;

        // Each award id is read next to the box count with the same suffix, so pair 2 is
        // stageStarAwardId2 with stageStarBoxNum2.
        stageStarAwardId1 = globalSetConfigLoader.GetConfig("stageStarAwardId1", true).number;
        stageStarBoxNum1 = globalSetConfigLoader.GetConfig("stageStarBoxNum1", true).number;
        stageStarAwardId2 = globalSetConfigLoader.GetConfig("stageStarAwardId2", true).number;
        stageStarBoxNum2 = globalSetConfigLoader.GetConfig("stageStarBoxNum2", true).number;
        stageStarAwardId3 = globalSetConfigLoader.GetConfig("stageStarAwardId3", true).number;
        stageStarBoxNum3 = globalSetConfigLoader.GetConfig("stageStarBoxNum3", true).number;

        // Replaces the default object wholesale: jinJieGongde comes from cardRjinJieGongde and the
        // five-slot jinJieSuipian from cardRjinJieSuipian1 to 5. Index 0 holds suffix 1, so the
        // default 20 there gives way to the table value for cardRjinJieSuipian1.
        cardR = new CardStarUp()
        {
            jinJieGongde = globalSetConfigLoader.GetConfig("cardRjinJieGongde", true).number,
            jinJieSuipian = new int[] {
            globalSetConfigLoader.GetConfig("cardRjinJieSuipian1", true).number,
            globalSetConfigLoader.GetConfig("cardRjinJieSuipian2", true).number,
            globalSetConfigLoader.GetConfig("cardRjinJieSuipian3", true).number,
            globalSetConfigLoader.GetConfig("cardRjinJieSuipian4", true).number,
            globalSetConfigLoader.GetConfig("cardRjinJieSuipian5", true).number,
            }
        };
        // Same layout as cardR with the cardSR prefix; the array again has exactly five slots,
        // matching the five defaults of 30 to 70.
        cardSR = new CardStarUp()
        {
            jinJieGongde = globalSetConfigLoader.GetConfig("cardSRjinJieGongde", true).number,
            jinJieSuipian = new int[] {
            globalSetConfigLoader.GetConfig("cardSRjinJieSuipian1", true).number,
            globalSetConfigLoader.GetConfig("cardSRjinJieSuipian2", true).number,
            globalSetConfigLoader.GetConfig("cardSRjinJieSuipian3", true).number,
            globalSetConfigLoader.GetConfig("cardSRjinJieSuipian4", true).number,
            globalSetConfigLoader.GetConfig("cardSRjinJieSuipian5", true).number,
            }
        };
        // Same layout with the cardUR prefix; the defaults of 8000 and 40 to 80 apply only if init
        // is never called.
        cardUR = new CardStarUp()
        {
            jinJieGongde = globalSetConfigLoader.GetConfig("cardURjinJieGongde", true).number,
            jinJieSuipian = new int[] {
            globalSetConfigLoader.GetConfig("cardURjinJieSuipian1", true).number,
            globalSetConfigLoader.GetConfig("cardURjinJieSuipian2", true).number,
            globalSetConfigLoader.GetConfig("cardURjinJieSuipian3", true).number,
            globalSetConfigLoader.GetConfig("cardURjinJieSuipian4", true).number,
            globalSetConfigLoader.GetConfig("cardURjinJieSuipian5", true).number,
            }
        };
        // Read after the three card tables; it overwrites the default of 33.
        cardNumber = globalSetConfigLoader.GetConfig("cardNumber", true).number;
    }
}
