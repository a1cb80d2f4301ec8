/*
 * Exposes GameConfig to Lua through the LuaInterface binding layer. Register opens a class on a
 * LuaState, maps init, New and __tostring to callbacks, and pairs each of 72 field names with a
 * get_ and a set_ callback. Each field callback and init takes the raw Lua state pointer and finds
 * the GameConfig at stack index 1; setters also take the new value from index 2. On success a
 * callback returns how many values it pushed: 1 for getters and New, 0 for setters and init.
 * Values are converted at the boundary: most fields are truncated to int, one block is narrowed to
 * float and widened back to double, tollgateTips moves as a string array, and three fields move as
 * CardStarUp objects, while every callback hands any caught exception to toluaL_exception.
 */
using System;
using LuaInterface;

/// <summary>
/// Has no fields, so the callbacks share no state; everything each one needs comes from the Lua
/// stack handed to it.
/// </summary>
public class GameConfigWrap
{
	/// <summary>
	/// Nothing in Register or the callbacks needs an instance, since all of them are static.
	/// </summary>
	public GameConfigWrap()
	{
	}
	/// <summary>
	/// Installs the GameConfig binding on L; Lua code can use the names below only after this has
	/// run on that state. Every RegFunction and RegVar call sits after BeginClass and before
	/// EndClass, because they attach to the class being opened.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(GameConfig), typeof(Object), null);
		// A Lua call written cfg:init() reaches the static init callback below, which expects
		// exactly the instance as its single argument.
		L.RegFunction("init", init);
		// New is backed by _CreateGameConfig, which accepts only a call with no arguments, so Lua
		// must write GameConfig.New() rather than GameConfig:New().
		L.RegFunction("New", _CreateGameConfig);
		// __tostring uses the shared ToLua.op_ToString helper rather than a GameConfig-specific
		// callback, so tostring(cfg) in Lua goes through that library routine.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a Lua field name with a getter and a setter; all 72 fields here are
		// registered read-write, and each Lua name matches the C# field its callbacks touch, so
		// renaming a field means changing the string, both callbacks and their error messages
		// together.
		L.RegVar("maxGongdeBuyTimes", get_maxGongdeBuyTimes, set_maxGongdeBuyTimes);
		L.RegVar("maxTili", get_maxTili, set_maxTili);
		L.RegVar("tiliHuiFuSecond", get_tiliHuiFuSecond, set_tiliHuiFuSecond);
		L.RegVar("maxTaobaoRefreshTimes", get_maxTaobaoRefreshTimes, set_maxTaobaoRefreshTimes);
		L.RegVar("maxOnceChoukaTimes", get_maxOnceChoukaTimes, set_maxOnceChoukaTimes);
		L.RegVar("maxTenceChoukaTimes", get_maxTenceChoukaTimes, set_maxTenceChoukaTimes);
		L.RegVar("maxSaoDangTimes", get_maxSaoDangTimes, set_maxSaoDangTimes);
		L.RegVar("maxClickNumber", get_maxClickNumber, set_maxClickNumber);
		L.RegVar("buyTiliOnceNumber", get_buyTiliOnceNumber, set_buyTiliOnceNumber);
		L.RegVar("buyTiliOnceZuanshi", get_buyTiliOnceZuanshi, set_buyTiliOnceZuanshi);
		L.RegVar("buyGongdeNumber", get_buyGongdeNumber, set_buyGongdeNumber);
		L.RegVar("buyGongdeZuanshi", get_buyGongdeZuanshi, set_buyGongdeZuanshi);
		L.RegVar("challengeUseQuan", get_challengeUseQuan, set_challengeUseQuan);
		L.RegVar("tollgateUseTili", get_tollgateUseTili, set_tollgateUseTili);
		L.RegVar("saoDangUseTili", get_saoDangUseTili, set_saoDangUseTili);
		L.RegVar("chouKaInterval", get_chouKaInterval, set_chouKaInterval);
		L.RegVar("chouKaZuanshi", get_chouKaZuanshi, set_chouKaZuanshi);
		L.RegVar("TiLiRecoveryTime", get_TiLiRecoveryTime, set_TiLiRecoveryTime);
		L.RegVar("JingLiRecoveryTime", get_JingLiRecoveryTime, set_JingLiRecoveryTime);
		L.RegVar("maxJingLiBuyTimes", get_maxJingLiBuyTimes, set_maxJingLiBuyTimes);
		L.RegVar("maxTiaoZhanQuanBugTimes", get_maxTiaoZhanQuanBugTimes, set_maxTiaoZhanQuanBugTimes);
		L.RegVar("buyTiaoZhanQuanOnceZuanshi", get_buyTiaoZhanQuanOnceZuanshi, set_buyTiaoZhanQuanOnceZuanshi);
		L.RegVar("buyTiaoZhanQuanOnceNumber", get_buyTiaoZhanQuanOnceNumber, set_buyTiaoZhanQuanOnceNumber);
		L.RegVar("maxJingLi", get_maxJingLi, set_maxJingLi);
		L.RegVar("chatUseJingLi", get_chatUseJingLi, set_chatUseJingLi);
		L.RegVar("dateUseJingLi", get_dateUseJingLi, set_dateUseJingLi);
		L.RegVar("buyJingLiOnceNumber", get_buyJingLiOnceNumber, set_buyJingLiOnceNumber);
		L.RegVar("buyJingLiOnceZuanshi", get_buyJingLiOnceZuanshi, set_buyJingLiOnceZuanshi);
		// From hpBase through naturalPara the callbacks move values as double on the way out and
		// float on the way in, unlike the integer fields registered above.
		L.RegVar("hpBase", get_hpBase, set_hpBase);
		L.RegVar("akBase", get_akBase, set_akBase);
		L.RegVar("speedBase", get_speedBase, set_speedBase);
		L.RegVar("luckBase", get_luckBase, set_luckBase);
		L.RegVar("hpGrow", get_hpGrow, set_hpGrow);
		L.RegVar("akGrow", get_akGrow, set_akGrow);
		L.RegVar("luckGrow", get_luckGrow, set_luckGrow);
		L.RegVar("speedGrow", get_speedGrow, set_speedGrow);
		L.RegVar("hpPU", get_hpPU, set_hpPU);
		L.RegVar("akPU", get_akPU, set_akPU);
		L.RegVar("luckPU", get_luckPU, set_luckPU);
		L.RegVar("speedPU", get_speedPU, set_speedPU);
		L.RegVar("lvUpper", get_lvUpper, set_lvUpper);
		L.RegVar("starUpper", get_starUpper, set_starUpper);
		L.RegVar("naturalUpper", get_naturalUpper, set_naturalUpper);
		L.RegVar("qualityUpper", get_qualityUpper, set_qualityUpper);
		L.RegVar("damp", get_damp, set_damp);
		L.RegVar("naturalPara", get_naturalPara, set_naturalPara);
		// The dateBaseExp and chatBaseExp groups, chatUR, chatSR, chatR and the stage star pairs
		// return to plain int handling: integer push out, truncating cast in.
		L.RegVar("dateBaseExp40", get_dateBaseExp40, set_dateBaseExp40);
		L.RegVar("dateBaseExp60", get_dateBaseExp60, set_dateBaseExp60);
		L.RegVar("dateBaseExp80", get_dateBaseExp80, set_dateBaseExp80);
		L.RegVar("dateBaseExp100", get_dateBaseExp100, set_dateBaseExp100);
		L.RegVar("chatUR", get_chatUR, set_chatUR);
		L.RegVar("chatSR", get_chatSR, set_chatSR);
		L.RegVar("chatR", get_chatR, set_chatR);
		L.RegVar("chatBaseExp40", get_chatBaseExp40, set_chatBaseExp40);
		L.RegVar("chatBaseExp60", get_chatBaseExp60, set_chatBaseExp60);
		L.RegVar("chatBaseExp80", get_chatBaseExp80, set_chatBaseExp80);
		L.RegVar("chatBaseExp100", get_chatBaseExp100, set_chatBaseExp100);
		L.RegVar("clickBloodP", get_clickBloodP, set_clickBloodP);
		L.RegVar("cardNhechengSuipian", get_cardNhechengSuipian, set_cardNhechengSuipian);
		L.RegVar("cardNhechengGongde", get_cardNhechengGongde, set_cardNhechengGongde);
		L.RegVar("hechengGongde", get_hechengGongde, set_hechengGongde);
		// tollgateTips is the only array-valued field; its getter and setter use the Array push
		// and CheckStringArray helpers instead of number conversions.
		L.RegVar("tollgateTips", get_tollgateTips, set_tollgateTips);
		L.RegVar("stageStarAwardId1", get_stageStarAwardId1, set_stageStarAwardId1);
		L.RegVar("stageStarBoxNum1", get_stageStarBoxNum1, set_stageStarBoxNum1);
		L.RegVar("stageStarAwardId2", get_stageStarAwardId2, set_stageStarAwardId2);
		L.RegVar("stageStarBoxNum2", get_stageStarBoxNum2, set_stageStarBoxNum2);
		L.RegVar("stageStarAwardId3", get_stageStarAwardId3, set_stageStarAwardId3);
		L.RegVar("stageStarBoxNum3", get_stageStarBoxNum3, set_stageStarBoxNum3);
		// cardR, cardSR and cardUR hold CardStarUp values, so their callbacks push and check
		// objects rather than numbers.
		L.RegVar("cardR", get_cardR, set_cardR);
		L.RegVar("cardSR", get_cardSR, set_cardSR);
		L.RegVar("cardUR", get_cardUR, set_cardUR);
		L.RegVar("cardNumber", get_cardNumber, set_cardNumber);
		L.EndClass();
	}
	/// <summary>
	/// Backs GameConfig.New in Lua. lua_gettop gives the number of arguments on the stack, and only
	/// a count of zero creates and pushes a fresh GameConfig, returning 1 because one value is left
	/// for the caller. GameConfig:New() passes the class table as an implicit first argument, so
	/// num is 1 and the call is refused with the ctor error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateGameConfig(IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop counts every argument, explicit nils included, so GameConfig.New(nil)
			// also has one argument and is refused.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				// The object comes from the parameterless constructor and init is not called here;
				// Lua has to call init separately on the new object.
				GameConfig o = new GameConfig();
				LuaInterface.ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				// luaL_throw reports the bad-argument error to Lua with this message; its int
				// result becomes the callback's return value.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameConfig.New");
			}
		}
		catch (Exception e)
		{
			// Any exception from the constructor or the push is caught and converted by
			// toluaL_exception, so none of them leaves the callback unhandled.
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	/// <summary>
	/// Backs cfg:init(). CheckArgsCount demands exactly one argument, the instance, so cfg.init()
	/// with no self or a call with extra arguments fails before init runs; CheckObject then
	/// verifies the argument is a GameConfig. The method returns 0 because it pushes nothing, so
	/// Lua receives no return value from init.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int init(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Unlike the field getters and setters, which use ToObject and a plain cast, this path
			// uses CheckObject, the type-checking accessor.
			GameConfig gameConfig = (GameConfig)LuaInterface.ToLua.CheckObject<GameConfig>(L, 1);
			gameConfig.init();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
	/// <summary>
	/// Getter for maxGongdeBuyTimes: the receiver is read from stack index 1, the field value is
	/// pushed as an integer, and 1 is returned to tell Lua one result is on the stack. Every getter
	/// below has this shape and differs only in field name and push helper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxGongdeBuyTimes(IntPtr L)
	{
		// obj is declared outside the try so the catch can pass whatever was fetched, including
		// null, to toluaL_exception together with the nil-index message.
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// If obj is null the cast still succeeds and the failure comes as a
			// NullReferenceException on the field read; a wrapped object of another type fails
			// here with InvalidCastException instead. Both end in the catch below.
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.maxGongdeBuyTimes;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			// The message names the field, so an error for a nil receiver says which member was
			// indexed.
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxGongdeBuyTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes maxTili as an integer; since set_maxTili truncates, a Lua write of 120.8 reads back
	/// here as 120.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxTili(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.maxTili;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxTili on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Reads tiliHuiFuSecond from the instance at index 1; nothing is recomputed, the stored int is
	/// pushed as is.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tiliHuiFuSecond(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.tiliHuiFuSecond;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index tiliHuiFuSecond on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Returns 1 because exactly one value, the maxTaobaoRefreshTimes int, is left on the stack for
	/// the Lua expression.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxTaobaoRefreshTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.maxTaobaoRefreshTimes;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxTaobaoRefreshTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// If the receiver yields a null obj, the field read throws and the catch reports it with the
	/// maxOnceChoukaTimes message below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxOnceChoukaTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.maxOnceChoukaTimes;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxOnceChoukaTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Same integer getter shape; maxTenceChoukaTimes is read directly, with no bounds or defaults
	/// applied on the way out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxTenceChoukaTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.maxTenceChoukaTimes;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxTenceChoukaTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// A setter write of -3.7 is stored as -3, so that is what this getter reports for
	/// maxSaoDangTimes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxSaoDangTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.maxSaoDangTimes;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxSaoDangTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter; if another wrapped object sits at index 1, the cast to GameConfig throws and
	/// the catch reports it under the maxClickNumber message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxClickNumber(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.maxClickNumber;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxClickNumber on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes buyTiliOnceNumber unchanged; buyTiliOnceZuanshi below is a separate field with its
	/// own pair of callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_buyTiliOnceNumber(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.buyTiliOnceNumber;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyTiliOnceNumber on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for buyTiliOnceZuanshi; the value pushed is whatever the field holds at the
	/// moment of the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_buyTiliOnceZuanshi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.buyTiliOnceZuanshi;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyTiliOnceZuanshi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pairs with buyGongdeZuanshi below; each is fetched by its own callback, so reading both from
	/// Lua means two separate calls into C#.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_buyGongdeNumber(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.buyGongdeNumber;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyGongdeNumber on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes buyGongdeZuanshi as an integer; a stored 0 is pushed as 0, not nil, since an int
	/// field has no empty state.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_buyGongdeZuanshi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.buyGongdeZuanshi;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyGongdeZuanshi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter; challengeUseQuan comes back exactly as stored, so a value set from Lua as
	/// 2.5 reads as 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_challengeUseQuan(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.challengeUseQuan;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index challengeUseQuan on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes tollgateUseTili; saoDangUseTili next is read the same way from its own field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tollgateUseTili(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.tollgateUseTili;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index tollgateUseTili on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for saoDangUseTili; the exception path passes obj so a null receiver is
	/// reported with this field's name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_saoDangUseTili(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.saoDangUseTili;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index saoDangUseTili on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes chouKaInterval as stored; no unit conversion happens in the binding, so Lua receives
	/// the same int the field holds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chouKaInterval(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.chouKaInterval;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chouKaInterval on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter; a Lua write of 49.99 to chouKaZuanshi is truncated to 49, which is what this
	/// returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chouKaZuanshi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.chouKaZuanshi;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chouKaZuanshi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// The Lua name keeps the capitalised spelling TiLiRecoveryTime; Lua names are case-sensitive,
	/// so cfg.tiLiRecoveryTime does not reach this registration.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TiLiRecoveryTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.TiLiRecoveryTime;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TiLiRecoveryTime on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Also capitalised in Lua as JingLiRecoveryTime; the value is pushed as an integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_JingLiRecoveryTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.JingLiRecoveryTime;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index JingLiRecoveryTime on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for maxJingLiBuyTimes; returns 1 on success and the toluaL_exception result
	/// on failure.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxJingLiBuyTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.maxJingLiBuyTimes;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxJingLiBuyTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// The Lua name has to be spelled maxTiaoZhanQuanBugTimes exactly as registered, matching the
	/// C# field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxTiaoZhanQuanBugTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.maxTiaoZhanQuanBugTimes;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxTiaoZhanQuanBugTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes buyTiaoZhanQuanOnceZuanshi as an integer; the paired Number field follows.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_buyTiaoZhanQuanOnceZuanshi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.buyTiaoZhanQuanOnceZuanshi;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyTiaoZhanQuanOnceZuanshi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter; a stored -1 is pushed as -1, since the binding applies no range checks in
	/// either direction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_buyTiaoZhanQuanOnceNumber(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.buyTiaoZhanQuanOnceNumber;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyTiaoZhanQuanOnceNumber on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes maxJingLi; setting 99.9 from Lua stores and returns 99.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_maxJingLi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.maxJingLi;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxJingLi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for chatUseJingLi, read from the receiver at stack index 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chatUseJingLi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.chatUseJingLi;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatUseJingLi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for dateUseJingLi; 4.4 written from Lua reads back as 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dateUseJingLi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.dateUseJingLi;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dateUseJingLi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes buyJingLiOnceNumber unchanged; 12.6 written from Lua reads back as 12.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_buyJingLiOnceNumber(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.buyJingLiOnceNumber;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyJingLiOnceNumber on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Last integer getter before the block whose values are cast to double and pushed with
	/// lua_pushnumber.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_buyJingLiOnceZuanshi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.buyJingLiOnceZuanshi;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyJingLiOnceZuanshi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Getter for hpBase: the value is cast to double and pushed with lua_pushnumber rather than
	/// lua_pushinteger, so fractions survive. Because set_hpBase narrows to float first, writing
	/// 0.1 from Lua reads back as about 0.10000000149.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hpBase(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.hpBase;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index hpBase on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Double getter; akBase written as 1.1 comes back as about 1.10000002 because the setter
	/// stored it through a float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_akBase(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.akBase;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index akBase on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Widening a float to double is exact, so the pushed speedBase carries exactly the precision
	/// the setter kept; 2.5 round-trips unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_speedBase(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.speedBase;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index speedBase on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Double getter for luckBase; short binary fractions such as 0.25 survive the float round trip
	/// exactly, while 0.3 reads back as about 0.30000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_luckBase(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.luckBase;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index luckBase on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes hpGrow as a Lua number; 0.05 set from Lua reads back as about 0.0500000007.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hpGrow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.hpGrow;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index hpGrow on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Double getter for akGrow; even a whole value goes through lua_pushnumber here, unlike the
	/// int fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_akGrow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.akGrow;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index akGrow on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes luckGrow widened to double; 1.2 written through the setter returns as about
	/// 1.20000005.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_luckGrow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.luckGrow;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index luckGrow on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Double getter; speedGrow set to 0.7 reads back as about 0.69999999, slightly below what was
	/// written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_speedGrow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.speedGrow;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index speedGrow on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes hpPU as a Lua number; a setter write of 1e40 exceeds float range and comes back as
	/// infinity.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hpPU(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.hpPU;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index hpPU on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Double getter for akPU, same widening as hpPU; 0.5 is exact in float and round-trips
	/// unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_akPU(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.akPU;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index akPU on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes luckPU; 0.9 set from Lua returns as about 0.89999998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_luckPU(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.luckPU;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index luckPU on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Double getter for speedPU; 0.6 written from Lua reads back as about 0.60000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_speedPU(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.speedPU;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index speedPU on a nil value");
		}
		return result;
	}
	/// <summary>
	/// lvUpper goes through the float and double path like its neighbours, so large whole numbers
	/// lose precision: a write of 16777217 reads back as 16777216.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_lvUpper(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.lvUpper;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index lvUpper on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Double getter for starUpper; small whole numbers such as 5 are exact in float and come back
	/// unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_starUpper(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.starUpper;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index starUpper on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes naturalUpper as a Lua number; 100.1 written from Lua returns as about 100.099998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_naturalUpper(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.naturalUpper;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index naturalUpper on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Double getter for qualityUpper; a value set as 3.3 reads back as about 3.29999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_qualityUpper(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.qualityUpper;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index qualityUpper on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes damp widened to double; 0.2 set from Lua reads back as about 0.200000003.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_damp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.damp;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index damp on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Last of the double getters; naturalPara set to 1.05 comes back as about 1.04999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_naturalPara(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			double o = (double)gameConfig.naturalPara;
			LuaDLL.lua_pushnumber(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index naturalPara on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Back to integer handling: dateBaseExp40 is pushed with lua_pushinteger, and its setter
	/// truncates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dateBaseExp40(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.dateBaseExp40;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dateBaseExp40 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for dateBaseExp60, one of four separately registered dateBaseExp fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dateBaseExp60(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.dateBaseExp60;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dateBaseExp60 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes dateBaseExp80; a Lua write of 35.6 is stored as 35 and read back as 35.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dateBaseExp80(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.dateBaseExp80;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dateBaseExp80 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for dateBaseExp100; a computed key such as 'dateBaseExp' .. 100 forms the
	/// same string and so reaches this registration too.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dateBaseExp100(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.dateBaseExp100;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dateBaseExp100 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes chatUR as an integer; chatSR and chatR follow with the same shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chatUR(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.chatUR;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatUR on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for chatSR; a null receiver fails with the chatSR message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chatSR(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.chatSR;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatSR on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for chatR; Lua names are case-sensitive, so chatr is not this field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chatR(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.chatR;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatR on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes chatBaseExp40; the chatBaseExp group mirrors the dateBaseExp group with separate int
	/// fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chatBaseExp40(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.chatBaseExp40;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatBaseExp40 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for chatBaseExp60; 7.99 written from Lua returns as 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chatBaseExp60(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.chatBaseExp60;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatBaseExp60 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes chatBaseExp80 as an integer, taken from the instance at index 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chatBaseExp80(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.chatBaseExp80;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatBaseExp80 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for chatBaseExp100; returns 1 after pushing the value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chatBaseExp100(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.chatBaseExp100;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatBaseExp100 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes clickBloodP as an integer, so any fraction written from Lua was already dropped; 0.75
	/// is stored and read as 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_clickBloodP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.clickBloodP;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index clickBloodP on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for cardNhechengSuipian, read straight from the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cardNhechengSuipian(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.cardNhechengSuipian;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cardNhechengSuipian on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes cardNhechengGongde; a negative write such as -2.2 is stored and read as -2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cardNhechengGongde(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.cardNhechengGongde;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cardNhechengGongde on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for hechengGongde, a field separate from cardNhechengGongde above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hechengGongde(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.hechengGongde;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index hechengGongde on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Getter for the string array tollgateTips. The explicit cast to Array selects the Array
	/// overload of ToLua.Push, and the whole array is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tollgateTips(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			string[] o = gameConfig.tollgateTips;
			LuaInterface.ToLua.Push(L, (Array)o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index tollgateTips on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for stageStarAwardId1; the three AwardId and BoxNum pairs are separate fields
	/// with separate callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stageStarAwardId1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.stageStarAwardId1;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stageStarAwardId1 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes stageStarBoxNum1 as an integer; a Lua write of 3.5 reads back as 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stageStarBoxNum1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.stageStarBoxNum1;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stageStarBoxNum1 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for stageStarAwardId2; the id is passed through as the stored int with no
	/// lookup.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stageStarAwardId2(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.stageStarAwardId2;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stageStarAwardId2 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes stageStarBoxNum2; a null receiver is reported with the stageStarBoxNum2 message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stageStarBoxNum2(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.stageStarBoxNum2;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stageStarBoxNum2 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Integer getter for stageStarAwardId3, the last of the three AwardId fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stageStarAwardId3(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.stageStarAwardId3;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stageStarAwardId3 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes stageStarBoxNum3, the last of the stageStarBoxNum fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stageStarBoxNum3(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.stageStarBoxNum3;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stageStarBoxNum3 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Getter for a CardStarUp field: PushObject is used instead of a numeric push, so the result
	/// is the CardStarUp value itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cardR(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			CardStarUp o = gameConfig.cardR;
			LuaInterface.ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cardR on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Same object getter for cardSR; Lua gets whatever CardStarUp the field holds at the moment of
	/// the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cardSR(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			CardStarUp o = gameConfig.cardSR;
			LuaInterface.ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cardSR on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Object getter for cardUR, the last of the three CardStarUp fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cardUR(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			CardStarUp o = gameConfig.cardUR;
			LuaInterface.ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cardUR on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Final getter: cardNumber returns to plain integer handling after the CardStarUp fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cardNumber(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int o = gameConfig.cardNumber;
			LuaDLL.lua_pushinteger(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cardNumber on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for maxGongdeBuyTimes, run for cfg.maxGongdeBuyTimes = v with the instance at index 1
	/// and v at index 2. luaL_checknumber requires v to be usable as a number, the double is cast
	/// to int, and 0 is returned since an assignment pushes nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxGongdeBuyTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			// The C# cast truncates toward zero rather than rounding: 4.9 becomes 4 and -4.9
			// becomes -4.
			int maxGongdeBuyTimes = (int)LuaDLL.luaL_checknumber(L, 2);
			// No range check is made, so zero or negative values are stored as given.
			gameConfig.maxGongdeBuyTimes = maxGongdeBuyTimes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxGongdeBuyTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for maxTili; 120.8 from Lua is stored as 120, and the getter reports that truncated
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxTili(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int maxTili = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.maxTili = maxTili;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxTili on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores tiliHuiFuSecond after truncating toward zero; 59.9 becomes 59, not 60.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tiliHuiFuSecond(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int tiliHuiFuSecond = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.tiliHuiFuSecond = tiliHuiFuSecond;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index tiliHuiFuSecond on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Argument 2 has to be usable as a number, so assigning a table to maxTaobaoRefreshTimes fails
	/// in luaL_checknumber before the field changes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxTaobaoRefreshTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int maxTaobaoRefreshTimes = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.maxTaobaoRefreshTimes = maxTaobaoRefreshTimes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxTaobaoRefreshTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores maxOnceChoukaTimes; if obj is null, the failure comes at the assignment, after
	/// luaL_checknumber has already run.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxOnceChoukaTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int maxOnceChoukaTimes = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.maxOnceChoukaTimes = maxOnceChoukaTimes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxOnceChoukaTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Returns 0 because a Lua assignment expects no values back; 10.0 is stored as 10.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxTenceChoukaTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int maxTenceChoukaTimes = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.maxTenceChoukaTimes = maxTenceChoukaTimes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxTenceChoukaTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Truncating setter: -3.7 becomes -3, since the cast rounds toward zero rather than down.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxSaoDangTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int maxSaoDangTimes = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.maxSaoDangTimes = maxSaoDangTimes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxSaoDangTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores maxClickNumber with no upper or lower bound; any value that passes luaL_checknumber
	/// and the int cast is accepted.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxClickNumber(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int maxClickNumber = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.maxClickNumber = maxClickNumber;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxClickNumber on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for buyTiliOnceNumber; 5.5 from Lua is stored as 5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_buyTiliOnceNumber(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int buyTiliOnceNumber = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.buyTiliOnceNumber = buyTiliOnceNumber;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyTiliOnceNumber on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores buyTiliOnceZuanshi truncated toward zero; 0.99 becomes 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_buyTiliOnceZuanshi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int buyTiliOnceZuanshi = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.buyTiliOnceZuanshi = buyTiliOnceZuanshi;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyTiliOnceZuanshi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for buyGongdeNumber; it changes only this field and leaves buyGongdeZuanshi
	/// untouched.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_buyGongdeNumber(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int buyGongdeNumber = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.buyGongdeNumber = buyGongdeNumber;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyGongdeNumber on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Truncating setter for buyGongdeZuanshi; 30.5 is stored as 30.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_buyGongdeZuanshi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int buyGongdeZuanshi = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.buyGongdeZuanshi = buyGongdeZuanshi;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyGongdeZuanshi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores challengeUseQuan; 2.5 becomes 2, and the getter then returns 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_challengeUseQuan(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int challengeUseQuan = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.challengeUseQuan = challengeUseQuan;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index challengeUseQuan on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for tollgateUseTili; 6.999 is stored as 6.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tollgateUseTili(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int tollgateUseTili = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.tollgateUseTili = tollgateUseTili;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index tollgateUseTili on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores saoDangUseTili; a different wrapped object at index 1 throws InvalidCastException
	/// before anything is read from index 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_saoDangUseTili(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int saoDangUseTili = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.saoDangUseTili = saoDangUseTili;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index saoDangUseTili on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for chouKaInterval; whole numbers pass through unchanged, so 300 stays 300.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chouKaInterval(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int chouKaInterval = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.chouKaInterval = chouKaInterval;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chouKaInterval on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores chouKaZuanshi; 49.99 becomes 49.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chouKaZuanshi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int chouKaZuanshi = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.chouKaZuanshi = chouKaZuanshi;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chouKaZuanshi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter reached as cfg.TiLiRecoveryTime = v; the local is spelled tiLiRecoveryTime, but the
	/// field and the Lua name keep the capital T.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TiLiRecoveryTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int tiLiRecoveryTime = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.TiLiRecoveryTime = tiLiRecoveryTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index TiLiRecoveryTime on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for JingLiRecoveryTime, under the same capitalised Lua name as the getter; 180.4 is
	/// stored as 180.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_JingLiRecoveryTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int jingLiRecoveryTime = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.JingLiRecoveryTime = jingLiRecoveryTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index JingLiRecoveryTime on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores maxJingLiBuyTimes; -0.5 truncates to 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxJingLiBuyTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int maxJingLiBuyTimes = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.maxJingLiBuyTimes = maxJingLiBuyTimes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxJingLiBuyTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for maxTiaoZhanQuanBugTimes under its exact registered spelling; 3.9 becomes 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxTiaoZhanQuanBugTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int maxTiaoZhanQuanBugTimes = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.maxTiaoZhanQuanBugTimes = maxTiaoZhanQuanBugTimes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxTiaoZhanQuanBugTimes on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores buyTiaoZhanQuanOnceZuanshi truncated toward zero; 20.2 becomes 20.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_buyTiaoZhanQuanOnceZuanshi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int buyTiaoZhanQuanOnceZuanshi = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.buyTiaoZhanQuanOnceZuanshi = buyTiaoZhanQuanOnceZuanshi;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyTiaoZhanQuanOnceZuanshi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for buyTiaoZhanQuanOnceNumber; 1.0 is stored as 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_buyTiaoZhanQuanOnceNumber(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int buyTiaoZhanQuanOnceNumber = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.buyTiaoZhanQuanOnceNumber = buyTiaoZhanQuanOnceNumber;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyTiaoZhanQuanOnceNumber on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores maxJingLi; 99.9 becomes 99.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_maxJingLi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int maxJingLi = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.maxJingLi = maxJingLi;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index maxJingLi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for chatUseJingLi; returns 0 since nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chatUseJingLi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int chatUseJingLi = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.chatUseJingLi = chatUseJingLi;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatUseJingLi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores dateUseJingLi after truncation; 4.4 becomes 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dateUseJingLi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int dateUseJingLi = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.dateUseJingLi = dateUseJingLi;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dateUseJingLi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for buyJingLiOnceNumber; 12.6 is stored as 12.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_buyJingLiOnceNumber(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int buyJingLiOnceNumber = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.buyJingLiOnceNumber = buyJingLiOnceNumber;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyJingLiOnceNumber on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Last integer setter before the float block; 15.5 is stored as 15.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_buyJingLiOnceZuanshi(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int buyJingLiOnceZuanshi = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.buyJingLiOnceZuanshi = buyJingLiOnceZuanshi;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index buyJingLiOnceZuanshi on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for hpBase: the Lua number is narrowed to float, which rounds to the nearest float
	/// instead of truncating. 0.1 becomes about 0.10000000149, and a magnitude beyond float range,
	/// such as 1e40, becomes infinity. Every setter down to naturalPara follows this path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hpBase(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float hpBase = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.hpBase = hpBase;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index hpBase on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Narrows akBase to float; 1.1 is stored as about 1.10000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_akBase(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float akBase = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.akBase = akBase;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index akBase on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for speedBase; 2.5 is exact in float and is stored unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_speedBase(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float speedBase = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.speedBase = speedBase;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index speedBase on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores luckBase as a float; 0.3 becomes about 0.30000001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_luckBase(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float luckBase = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.luckBase = luckBase;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index luckBase on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for hpGrow; 0.05 is stored as about 0.0500000007.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hpGrow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float hpGrow = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.hpGrow = hpGrow;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index hpGrow on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Narrows akGrow to float; unlike the int setters, 1.75 keeps its fraction exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_akGrow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float akGrow = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.akGrow = akGrow;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index akGrow on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for luckGrow; 1.2 is stored as about 1.20000005.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_luckGrow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float luckGrow = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.luckGrow = luckGrow;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index luckGrow on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores speedGrow as a float; 0.7 becomes about 0.69999999.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_speedGrow(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float speedGrow = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.speedGrow = speedGrow;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index speedGrow on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for hpPU; 1e40 overflows float range and is stored as infinity.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hpPU(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float hpPU = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.hpPU = hpPU;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index hpPU on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Narrows akPU to float; 0.5 is exact and is stored as written.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_akPU(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float akPU = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.akPU = akPU;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index akPU on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for luckPU; 0.9 becomes about 0.89999998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_luckPU(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float luckPU = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.luckPU = luckPU;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index luckPU on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores speedPU as a float; 0.6 becomes about 0.60000002.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_speedPU(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float speedPU = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.speedPU = speedPU;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index speedPU on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for lvUpper; large whole numbers lose precision in float, so 16777217 is stored as
	/// 16777216.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_lvUpper(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float lvUpper = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.lvUpper = lvUpper;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index lvUpper on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Narrows starUpper to float; small whole numbers such as 5 are exact.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_starUpper(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float starUpper = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.starUpper = starUpper;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index starUpper on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for naturalUpper; 100.1 is stored as about 100.099998.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_naturalUpper(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float naturalUpper = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.naturalUpper = naturalUpper;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index naturalUpper on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores qualityUpper as a float; 3.3 becomes about 3.29999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_qualityUpper(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float qualityUpper = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.qualityUpper = qualityUpper;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index qualityUpper on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for damp; 0.2 is stored as about 0.200000003.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_damp(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float damp = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.damp = damp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index damp on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Last float setter; 1.05 becomes about 1.04999995.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_naturalPara(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			float naturalPara = (float)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.naturalPara = naturalPara;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index naturalPara on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Back to truncating int setters: dateBaseExp40 = 35.6 stores 35.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dateBaseExp40(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int dateBaseExp = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.dateBaseExp40 = dateBaseExp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dateBaseExp40 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for dateBaseExp60; the local is named dateBaseExp without the suffix, but the
	/// assignment targets dateBaseExp60.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dateBaseExp60(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int dateBaseExp = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.dateBaseExp60 = dateBaseExp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dateBaseExp60 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores dateBaseExp80 truncated; 79.99 becomes 79.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dateBaseExp80(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int dateBaseExp = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.dateBaseExp80 = dateBaseExp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dateBaseExp80 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for dateBaseExp100; each of the four dateBaseExp fields is written on its own, and
	/// setting one leaves the others as they were.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dateBaseExp100(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int dateBaseExp = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.dateBaseExp100 = dateBaseExp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index dateBaseExp100 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores chatUR truncated toward zero; 8.8 becomes 8.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chatUR(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int chatUR = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.chatUR = chatUR;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatUR on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for chatSR; -1.2 becomes -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chatSR(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int chatSR = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.chatSR = chatSR;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatSR on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores chatR; the value at index 2 has to be usable as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chatR(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int chatR = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.chatR = chatR;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatR on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for chatBaseExp40; as in the dateBaseExp setters, the local drops the numeric suffix.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chatBaseExp40(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int chatBaseExp = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.chatBaseExp40 = chatBaseExp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatBaseExp40 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores chatBaseExp60; 7.99 becomes 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chatBaseExp60(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int chatBaseExp = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.chatBaseExp60 = chatBaseExp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatBaseExp60 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for chatBaseExp80; 0.1 becomes 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chatBaseExp80(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int chatBaseExp = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.chatBaseExp80 = chatBaseExp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatBaseExp80 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores chatBaseExp100 truncated; 150.5 becomes 150.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chatBaseExp100(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int chatBaseExp = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.chatBaseExp100 = chatBaseExp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index chatBaseExp100 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for clickBloodP; 0.75 is stored as 0, so this int field cannot keep a fraction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_clickBloodP(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int clickBloodP = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.clickBloodP = clickBloodP;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index clickBloodP on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores cardNhechengSuipian; 10.0 becomes 10.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cardNhechengSuipian(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int cardNhechengSuipian = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.cardNhechengSuipian = cardNhechengSuipian;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cardNhechengSuipian on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for cardNhechengGongde; -2.2 becomes -2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cardNhechengGongde(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int cardNhechengGongde = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.cardNhechengGongde = cardNhechengGongde;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cardNhechengGongde on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores hechengGongde, separate from cardNhechengGongde; 500.9 becomes 500.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hechengGongde(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int hechengGongde = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.hechengGongde = hechengGongde;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index hechengGongde on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for tollgateTips: CheckStringArray converts argument 2 into a string array, and the
	/// field is replaced by the returned array as a whole rather than edited element by element.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tollgateTips(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			string[] tollgateTips = LuaInterface.ToLua.CheckStringArray(L, 2);
			gameConfig.tollgateTips = tollgateTips;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index tollgateTips on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores stageStarAwardId1 truncated; 1001.0 is stored as 1001.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_stageStarAwardId1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int stageStarAwardId = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.stageStarAwardId1 = stageStarAwardId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stageStarAwardId1 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for stageStarBoxNum1; 3.5 becomes 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_stageStarBoxNum1(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int stageStarBoxNum = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.stageStarBoxNum1 = stageStarBoxNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stageStarBoxNum1 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores stageStarAwardId2; the local name stageStarAwardId is reused in all three AwardId
	/// setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_stageStarAwardId2(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int stageStarAwardId = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.stageStarAwardId2 = stageStarAwardId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stageStarAwardId2 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for stageStarBoxNum2; truncation is toward zero, so 6.9 becomes 6.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_stageStarBoxNum2(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int stageStarBoxNum = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.stageStarBoxNum2 = stageStarBoxNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stageStarBoxNum2 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores stageStarAwardId3 after the same int cast as the other AwardId setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_stageStarAwardId3(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int stageStarAwardId = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.stageStarAwardId3 = stageStarAwardId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stageStarAwardId3 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for stageStarBoxNum3; 9.99 becomes 9.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_stageStarBoxNum3(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int stageStarBoxNum = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.stageStarBoxNum3 = stageStarBoxNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index stageStarBoxNum3 on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for a CardStarUp field: CheckObject&lt;CardStarUp&gt; checks argument 2 before the
	/// field is replaced, so assigning a number or a different wrapped type fails before cardR
	/// changes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cardR(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			CardStarUp cardR = (CardStarUp)LuaInterface.ToLua.CheckObject<CardStarUp>(L, 2);
			gameConfig.cardR = cardR;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cardR on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores the checked CardStarUp into cardSR, replacing whatever the field held before.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cardSR(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			CardStarUp cardSR = (CardStarUp)LuaInterface.ToLua.CheckObject<CardStarUp>(L, 2);
			gameConfig.cardSR = cardSR;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cardSR on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for cardUR, the last of the CardStarUp fields, checked the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cardUR(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			CardStarUp cardUR = (CardStarUp)LuaInterface.ToLua.CheckObject<CardStarUp>(L, 2);
			gameConfig.cardUR = cardUR;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cardUR on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Final setter: cardNumber is truncated like the other int fields, so 40.7 becomes 40.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cardNumber(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			GameConfig gameConfig = (GameConfig)obj;
			int cardNumber = (int)LuaDLL.luaL_checknumber(L, 2);
			gameConfig.cardNumber = cardNumber;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, obj, "attempt to index cardNumber on a nil value");
		}
		return result;
	}
}
