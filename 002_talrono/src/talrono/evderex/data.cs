/*
 * Defines protobuf-net enum contracts: eCommand numbers the commands, and eSex, two identical
 * eErrorCode types and propertyType hold small coded values. Each member carries a ProtoEnum
 * attribute whose Name and Value repeat the C# name and constant, and the two should be kept equal
 * when editing. Protobuf writes an enum as the varint of its number, so the numbers are the wire
 * contract with the peer, not the names or the order of declaration. Values 0 to 127 encode in one
 * byte, 128 to 16383 in two and up to 2097151 in three. No executable code is present.
 */
namespace talrono.evderex
{
    /// <summary>
    /// Members are not declared in numeric order and the numbers have gaps, for example 2, then 4,
    /// then 7. Reordering members changes nothing on the wire. Changing a number breaks agreement
    /// with any peer still using the old one. A new command needs a number not already taken here,
    /// because C# accepts two members with the same value and both would then stand for the same
    /// code.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"eCommand")]
  public enum eCommand
  {
        
    /// <summary>
    /// Zero is the default of every enum, so a field of this type that is never assigned reads as
    /// NOP rather than as any other command.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"NOP", Value=0)]
    NOP = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"LOGIN", Value=1)]
    LOGIN = 1,
            
    /// <summary>
    /// Declared among the login members but numbered 183, so position in this list says nothing
    /// about the number; 183 takes two varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"logout", Value=183)]
    logout = 183,
            
    [global::ProtoBuf.ProtoEnum(Name=@"QuickLogin", Value=101)]
    QuickLogin = 101,
            
    [global::ProtoBuf.ProtoEnum(Name=@"REGISTER", Value=2)]
    REGISTER = 2,
            
    /// <summary>
    /// The response is declared before its request yet holds the higher number, 191 against 190, so
    /// pairs are matched by number, not by position.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"resRegistCheckZH", Value=191)]
    resRegistCheckZH = 191,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqRegistCheckZH", Value=190)]
    reqRegistCheckZH = 190,
            
    /// <summary>
    /// This value sits far above the small command range; 600001 is below 2097152, so it encodes in
    /// three varint bytes.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SendSessionKeyForServer", Value=600001)]
    SendSessionKeyForServer = 600001,
            
    /// <summary>
    /// 1000002 is the largest command number here and still encodes in three varint bytes, since it
    /// is below 2097152; it is well inside the int range an enum uses by default.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"RANKFORSER", Value=1000002)]
    RANKFORSER = 1000002,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqErrorCollect", Value=173)]
    reqErrorCollect = 173,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqYiJieSDKLogin", Value=165)]
    reqYiJieSDKLogin = 165,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resYiJieSDKLogin", Value=166)]
    resYiJieSDKLogin = 166,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqProtoVersion", Value=142)]
    reqProtoVersion = 142,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resProtoVersion", Value=143)]
    resProtoVersion = 143,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resRankListCommoditys", Value=124)]
    resRankListCommoditys = 124,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqCreatePlayer", Value=134)]
    reqCreatePlayer = 134,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resCreatePlayer", Value=135)]
    resCreatePlayer = 135,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqYindaoStep", Value=137)]
    reqYindaoStep = 137,
            
    /// <summary>
    /// Many pairs follow the pattern request n, response n+1, as 120 and 121 do here, but not all
    /// of them, so a response number cannot be computed from a request number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"reqServerList", Value=120)]
    reqServerList = 120,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resServerList", Value=121)]
    resServerList = 121,
            
    /// <summary>
    /// Counterexample to that pattern: this request is 131 and resGetRenwu below is 138, with
    /// resRenWuInfo at 136 between them.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"reqGetRenwu", Value=131)]
    reqGetRenwu = 131,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resGetRenwu", Value=138)]
    resGetRenwu = 138,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resRenWuInfo", Value=136)]
    resRenWuInfo = 136,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqNewTask", Value=140)]
    reqNewTask = 140,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqRemoveNewPlayerState", Value=141)]
    reqRemoveNewPlayerState = 141,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqRandomName", Value=132)]
    reqRandomName = 132,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resRandomName", Value=133)]
    resRandomName = 133,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqSetName", Value=230)]
    reqSetName = 230,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resSetName", Value=231)]
    resSetName = 231,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqSelectServer", Value=122)]
    reqSelectServer = 122,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resSelectServer", Value=123)]
    resSelectServer = 123,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqGameServerPass", Value=152)]
    reqGameServerPass = 152,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resGameServerPass", Value=153)]
    resGameServerPass = 153,
            
    /// <summary>
    /// 60011 lies between 16384 and 2097151, so it takes three varint bytes, one more than any
    /// command from 128 to 16383.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"SYS_EXIT", Value=60011)]
    SYS_EXIT = 60011,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqChouJiang", Value=8)]
    reqChouJiang = 8,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resChouJiang", Value=9)]
    resChouJiang = 9,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqChangeInfo", Value=99)]
    reqChangeInfo = 99,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resGameError", Value=18)]
    resGameError = 18,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqGameInit", Value=19)]
    reqGameInit = 19,
            
    /// <summary>
    /// The lower-case g is part of both the member name and the attribute Name, so renaming one
    /// without the other makes the schema name and the C# name disagree.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"resgameInit", Value=20)]
    resgameInit = 20,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqRankList", Value=10)]
    reqRankList = 10,
            
    /// <summary>
    /// Four consecutive responses, 11 to 14, share the resRankList prefix and follow request 10;
    /// resRankListCommoditys, declared near the top, is 124 and falls outside that run.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"resRankListcg", Value=11)]
    resRankListcg = 11,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resRankListtz", Value=12)]
    resRankListtz = 12,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resRankListhg", Value=13)]
    resRankListhg = 13,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resRankListrq", Value=14)]
    resRankListrq = 14,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqRqTicket", Value=15)]
    reqRqTicket = 15,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqSaveFightConfig", Value=23)]
    reqSaveFightConfig = 23,
            
    /// <summary>
    /// resFightResult, 22, directly follows this request's 21 but not the other start request's
    /// 100, so adjacency alone is not a reliable way to pair messages.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"reqStartFightWithPlayer", Value=21)]
    reqStartFightWithPlayer = 21,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqStartFightWithConfigRole", Value=100)]
    reqStartFightWithConfigRole = 100,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resFightResult", Value=22)]
    resFightResult = 22,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqTaobaoNotice", Value=25)]
    reqTaobaoNotice = 25,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resTaobaoNotice", Value=26)]
    resTaobaoNotice = 26,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqChangeGroup", Value=27)]
    reqChangeGroup = 27,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resChangeGroup", Value=28)]
    resChangeGroup = 28,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqFreshTQ", Value=160)]
    reqFreshTQ = 160,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resFreshTQ", Value=161)]
    resFreshTQ = 161,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqSellCommodity", Value=29)]
    reqSellCommodity = 29,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqBuyCommodity", Value=24)]
    reqBuyCommodity = 24,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqBuytili", Value=30)]
    reqBuytili = 30,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqBuyGongde", Value=31)]
    reqBuyGongde = 31,
            
    /// <summary>
    /// This member and reqBuyTiaoZhanQuan are declared with the buy requests numbered 24 to 31 but
    /// hold 197 and 199, so members with related names are not grouped by number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"reqBuyJingli", Value=197)]
    reqBuyJingli = 197,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqBuyTiaoZhanQuan", Value=199)]
    reqBuyTiaoZhanQuan = 199,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqEnterTollgate", Value=34)]
    reqEnterTollgate = 34,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqTollgateResult", Value=35)]
    reqTollgateResult = 35,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resTollgateResult", Value=36)]
    resTollgateResult = 36,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqOneSaodang", Value=37)]
    reqOneSaodang = 37,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqSaoDangTimes", Value=38)]
    reqSaoDangTimes = 38,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resSaoDangTimes", Value=39)]
    resSaoDangTimes = 39,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqTollgateInfo", Value=48)]
    reqTollgateInfo = 48,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resTollgateInfo", Value=49)]
    resTollgateInfo = 49,
            
    /// <summary>
    /// This value, 164, is far from the other Tollgate numbers, 34 to 36 and 48 to 49, so searching
    /// by number range will not find it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"reqTollgateTask", Value=164)]
    reqTollgateTask = 164,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqPageAward", Value=200)]
    reqPageAward = 200,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqUseLingGan", Value=201)]
    reqUseLingGan = 201,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resRoleExp", Value=40)]
    resRoleExp = 40,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqRoleChat", Value=41)]
    reqRoleChat = 41,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqRoleGift", Value=42)]
    reqRoleGift = 42,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqRoleDate", Value=43)]
    reqRoleDate = 43,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqRoleDateExp", Value=44)]
    reqRoleDateExp = 44,
            
    /// <summary>
    /// The request is 4 and its response below is 7; numbers 3, 5 and 6 are not assigned to any
    /// member of this enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"reqRoleHeCheng", Value=4)]
    reqRoleHeCheng = 4,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resRoleHeCheng", Value=7)]
    resRoleHeCheng = 7,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqRoleJinJie", Value=46)]
    reqRoleJinJie = 46,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqRoleAddLike", Value=163)]
    reqRoleAddLike = 163,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqClearLikeState", Value=228)]
    reqClearLikeState = 228,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqChangeCardIndex", Value=47)]
    reqChangeCardIndex = 47,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqEquipHecheng", Value=194)]
    reqEquipHecheng = 194,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqShengPin", Value=195)]
    reqShengPin = 195,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqLingQuYouJian", Value=150)]
    reqLingQuYouJian = 150,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqDelYouJian", Value=151)]
    reqDelYouJian = 151,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resDelYouJian", Value=185)]
    resDelYouJian = 185,
            
    /// <summary>
    /// 606 lies between 128 and 16383, so it encodes in two varint bytes, and it is apart from both
    /// the low and the 600000 ranges.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"sendYouJianFromServer", Value=606)]
    sendYouJianFromServer = 606,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqQiandao", Value=154)]
    reqQiandao = 154,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqQDBaoXiang", Value=155)]
    reqQDBaoXiang = 155,
            
    /// <summary>
    /// The order is reversed here: the request is 157 and the response declared next is 156.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"reqYouJianAwardList", Value=157)]
    reqYouJianAwardList = 157,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resYouJianAwardList", Value=156)]
    resYouJianAwardList = 156,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqGongGaoList", Value=158)]
    reqGongGaoList = 158,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resGongGaoList", Value=159)]
    resGongGaoList = 159,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqGongGaoTanchuangItem", Value=170)]
    reqGongGaoTanchuangItem = 170,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resTiLiTongBuXiaoYan", Value=171)]
    resTiLiTongBuXiaoYan = 171,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resPropterXiaoYan", Value=192)]
    resPropterXiaoYan = 192,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resTiLiTongBu", Value=193)]
    resTiLiTongBu = 193,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resJingLiTongBu", Value=198)]
    resJingLiTongBu = 198,
            
    /// <summary>
    /// The request is 176 and resEnterRoom is 181, with the other room members 174 to 180 and 182
    /// in between, so the pair is not adjacent.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"reqEnterRoom", Value=176)]
    reqEnterRoom = 176,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resEnterRoom", Value=181)]
    resEnterRoom = 181,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqSendGifts", Value=182)]
    reqSendGifts = 182,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqSendChat", Value=174)]
    reqSendChat = 174,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqLeavRoom", Value=175)]
    reqLeavRoom = 175,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resOtherEnter", Value=178)]
    resOtherEnter = 178,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resOtherSendGift", Value=179)]
    resOtherSendGift = 179,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resOtherChatMessage", Value=180)]
    resOtherChatMessage = 180,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqGMOrder", Value=196)]
    reqGMOrder = 196,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqArrivedLibao", Value=205)]
    reqArrivedLibao = 205,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resArrivedLibao", Value=206)]
    resArrivedLibao = 206,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqLingQuLibao", Value=212)]
    reqLingQuLibao = 212,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqVipLvUp", Value=208)]
    reqVipLvUp = 208,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqVipXuFei", Value=209)]
    reqVipXuFei = 209,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resVipInfo", Value=211)]
    resVipInfo = 211,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resVipLost", Value=224)]
    resVipLost = 224,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqDuiHuanMa", Value=213)]
    reqDuiHuanMa = 213,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resDuiHUanMa", Value=214)]
    resDuiHUanMa = 214,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqHuaWeiLogin", Value=215)]
    reqHuaWeiLogin = 215,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resHuaWeiLogin", Value=216)]
    resHuaWeiLogin = 216,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqUCLogin", Value=217)]
    reqUCLogin = 217,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resUCLogin", Value=218)]
    resUCLogin = 218,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqU8SDKLogin", Value=236)]
    reqU8SDKLogin = 236,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resU8SDKLogin", Value=237)]
    resU8SDKLogin = 237,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqCMD", Value=221)]
    reqCMD = 221,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resCMD", Value=222)]
    resCMD = 222,
            
    /// <summary>
    /// This member, 220, is declared after reqCMD and resCMD but is numbered just below them at 221
    /// and 222.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"reqTestCMD", Value=220)]
    reqTestCMD = 220,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resBuyZuanshi", Value=223)]
    resBuyZuanshi = 223,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqLingQuHuoDong", Value=226)]
    reqLingQuHuoDong = 226,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resLingQuHuoDong", Value=227)]
    resLingQuHuoDong = 227,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqDicMSG", Value=232)]
    reqDicMSG = 232,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resDicMSG", Value=233)]
    resDicMSG = 233,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resLoginGongGao", Value=235)]
    resLoginGongGao = 235,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqHuodong", Value=238)]
    reqHuodong = 238,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resHuodong", Value=239)]
    resHuodong = 239,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resHasFristCZ", Value=240)]
    resHasFristCZ = 240,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqAddXieZhan", Value=241)]
    reqAddXieZhan = 241,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resTimedLibao", Value=242)]
    resTimedLibao = 242,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqBuyTimedLibao", Value=243)]
    reqBuyTimedLibao = 243,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqShareOnce", Value=244)]
    reqShareOnce = 244,
            
    [global::ProtoBuf.ProtoEnum(Name=@"reqCaoHuaLogin", Value=245)]
    reqCaoHuaLogin = 245,
            
    [global::ProtoBuf.ProtoEnum(Name=@"resCaoHuaLogin", Value=246)]
    resCaoHuaLogin = 246,
            
    /// <summary>
    /// These two members use a capital R prefix and share the high range with
    /// SendSessionKeyForServer, 600001; 600010 and 600030 both encode in three bytes.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ReqFromPay", Value=600010)]
    ReqFromPay = 600010,
            
    /// <summary>
    /// As the last member it has no trailing comma, so a member added after it needs a comma added
    /// here.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ReqListerService", Value=600030)]
    ReqListerService = 600030
  }

    /// <summary>
    /// The three values fit in one varint byte each.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"eSex")]
  public enum eSex
  {
        
    /// <summary>
    /// At 0 this member is the default, so a sex value that was never set reads as UNKNOWN1 rather
    /// than as MAN or WOMAN.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN1", Value=0)]
    UNKNOWN1 = 0,
            
    [global::ProtoBuf.ProtoEnum(Name=@"MAN", Value=1)]
    MAN = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"WOMAN", Value=2)]
    WOMAN = 2
  }
 
    /// <summary>
    /// UNKNOWN is declared first but OK holds 0, so default(eErrorCode), and any field of this type
    /// left unassigned, is OK rather than UNKNOWN.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"eErrorCode")]
    public enum eErrorCode
    {
            
      /// <summary>
      /// Every member other than OK is nonzero, so an equality test against OK treats UNKNOWN,
      /// FAILED and each code after them alike.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN", Value=1)]
      UNKNOWN = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
      OK = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FAILED", Value=2)]
      FAILED = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"USERNAME_REPEAT", Value=3)]
      USERNAME_REPEAT = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_USERNAME_ERROR", Value=4)]
      LOGIN_USERNAME_ERROR = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_USERPASSWORD_ERROR", Value=5)]
      LOGIN_USERPASSWORD_ERROR = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NO_PLAYER_ERROR", Value=6)]
      NO_PLAYER_ERROR = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"THE_USER_ACCOUNT_NOT_ACTIVATE", Value=7)]
      THE_USER_ACCOUNT_NOT_ACTIVATE = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ROLE_NO_EXIST", Value=8)]
      ROLE_NO_EXIST = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"OFFLINE_PLAYER_EXIST_CACHE", Value=9)]
      OFFLINE_PLAYER_EXIST_CACHE = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LOAD_ONLINE_PLAYER_DOING", Value=10)]
      LOAD_ONLINE_PLAYER_DOING = 10,
            
      /// <summary>
      /// 10000 stands far apart from the run 0 to 10 and takes two varint bytes where the others
      /// take one.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ONLINE_MAXCOUNT", Value=10000)]
      ONLINE_MAXCOUNT = 10000
    }
 
}

namespace protomsg {
	  /// <summary>
	  /// This is a second copy of talrono.evderex.eErrorCode, with identical names and values. A
	  /// value handled through one type compares with the other only after converting through int.
	  /// Any code added or changed must be mirrored in both copies.
	  /// </summary>
	  [global::ProtoBuf.ProtoContract(Name=@"eErrorCode")]
    public enum eErrorCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN", Value=1)]
      UNKNOWN = 1,
            
      /// <summary>
      /// As in the first copy, OK holds 0, so it is also the default value of this type.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
      OK = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"FAILED", Value=2)]
      FAILED = 2,
            
      [global::ProtoBuf.ProtoEnum(Name=@"USERNAME_REPEAT", Value=3)]
      USERNAME_REPEAT = 3,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_USERNAME_ERROR", Value=4)]
      LOGIN_USERNAME_ERROR = 4,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LOGIN_USERPASSWORD_ERROR", Value=5)]
      LOGIN_USERPASSWORD_ERROR = 5,
            
      [global::ProtoBuf.ProtoEnum(Name=@"NO_PLAYER_ERROR", Value=6)]
      NO_PLAYER_ERROR = 6,
            
      [global::ProtoBuf.ProtoEnum(Name=@"THE_USER_ACCOUNT_NOT_ACTIVATE", Value=7)]
      THE_USER_ACCOUNT_NOT_ACTIVATE = 7,
            
      [global::ProtoBuf.ProtoEnum(Name=@"ROLE_NO_EXIST", Value=8)]
      ROLE_NO_EXIST = 8,
            
      [global::ProtoBuf.ProtoEnum(Name=@"OFFLINE_PLAYER_EXIST_CACHE", Value=9)]
      OFFLINE_PLAYER_EXIST_CACHE = 9,
            
      [global::ProtoBuf.ProtoEnum(Name=@"LOAD_ONLINE_PLAYER_DOING", Value=10)]
      LOAD_ONLINE_PLAYER_DOING = 10,
            
      /// <summary>
      /// Like the first copy, this is the last member and has no trailing comma, so any member
      /// added after it needs one here as well.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"ONLINE_MAXCOUNT", Value=10000)]
      ONLINE_MAXCOUNT = 10000
    }
  
}

namespace talrono.evderex
{
  /// <summary>
  /// Numbering starts at 1, so default(propertyType), which is 0, matches none of the three
  /// members. A switch over this type reaches its default branch for a value that was never set.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"propertyType")]
  public enum propertyType
  {
            
    [global::ProtoBuf.ProtoEnum(Name=@"gongde", Value=1)]
    gongde = 1,
            
    [global::ProtoBuf.ProtoEnum(Name=@"tili", Value=2)]
    tili = 2,
            
    /// <summary>
    /// 3 is the highest value; a new member can take 4 or above without changing any existing
    /// number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"zuanshi", Value=3)]
    zuanshi = 3
  }
}
