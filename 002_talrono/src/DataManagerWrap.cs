/*
 * Makes the static DataManager class usable from Lua as a table named "DataManager", passing calls
 * and field reads and writes from scripts through to C#. Register builds that table once on a
 * LuaState. After that, Lua calls the private callbacks directly. Each callback gets the raw state
 * pointer, reads its arguments off the Lua stack, touches the matching DataManager member and
 * pushes any result back. No data lives in this class: all state sits in DataManager's static
 * members, so C# and Lua see the same values. Every callback catches its own exceptions and turns
 * them into Lua errors, and returns how many values it pushed.
 */
using System;
using LuaInterface;
using System.Collections.Generic;
using talrono.evderex;

/// <summary>
/// Holds only static binding code. Scripts reach DataManager through the table built in Register,
/// never through an instance of this class.
/// </summary>
public class DataManagerWrap
{
	/// <summary>
	/// Register and every callback are static, so nothing here reads instance state.
	/// </summary>
	public DataManagerWrap()
	{
	}

	/// <summary>
	/// Fills the "DataManager" table on the given state. BeginStaticLibs opens the table and
	/// EndStaticLibs closes it, so every RegFunction, RegVar and RegConstant call must sit between
	/// the two. The string in each call is the exact key scripts use. Renaming a C# member or
	/// callback does not change its Lua name unless that string is changed too.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("DataManager");
		// The function callbacks read their first argument from stack slot 1, so scripts must call
		// them with dot syntax. A colon call such as DataManager:init() adds the table as an extra
		// argument, which then fails the argument count check.
		L.RegFunction("init", init);
		L.RegFunction("isQiangZhiYindao", isQiangZhiYindao);
		L.RegFunction("saveYindaoStep", saveYindaoStep);
		L.RegFunction("isInYindao", isInYindao);
		L.RegFunction("getFightConfigRoleKeys", getFightConfigRoleKeys);
		L.RegFunction("calculateFightRoleProperty", calculateFightRoleProperty);
		L.RegFunction("setRoleFightState", setRoleFightState);
		L.RegFunction("getCanFightRoleCount", getCanFightRoleCount);
		L.RegFunction("getVipKey", getVipKey);
		L.RegFunction("onLostVip", onLostVip);
		// Each RegVar pairs a getter with a setter. Reading DataManager.isReLogin in Lua runs
		// get_isReLogin and assigning to it runs set_isReLogin, so from the script side these act
		// like plain fields backed by DataManager's statics.
		L.RegVar("isReLogin", get_isReLogin, set_isReLogin);
		L.RegVar("hasInitEnd", get_hasInitEnd, set_hasInitEnd);
		L.RegVar("needRefreshOpenTollgate", get_needRefreshOpenTollgate, set_needRefreshOpenTollgate);
		L.RegVar("loginDate", get_loginDate, set_loginDate);
		L.RegVar("hasConfigLoad", get_hasConfigLoad, set_hasConfigLoad);
		L.RegVar("useNvPu", get_useNvPu, set_useNvPu);
		// Stored as a constant in the Lua table at registration. Scripts reading maxYindaoStep get
		// the literal 29, and no C# member is consulted when they read it.
		L.RegConstant("maxYindaoStep", 29.0);
		// This read-write entry forwards to DataManager._yindaoStep, which is a different member
		// from the read-only yindaoStep registered last in this list.
		L.RegVar("_yindaoStep", get__yindaoStep, set__yindaoStep);
		L.RegVar("oneDoTimes", get_oneDoTimes, set_oneDoTimes);
		L.RegVar("tenDoTimes", get_tenDoTimes, set_tenDoTimes);
		L.RegVar("gameconfig", get_gameconfig, set_gameconfig);
		L.RegVar("chatConfigNumbers", get_chatConfigNumbers, set_chatConfigNumbers);
		L.RegVar("playerinfo", get_playerinfo, set_playerinfo);
		L.RegVar("selServerName", get_selServerName, set_selServerName);
		L.RegVar("selServerID", get_selServerID, set_selServerID);
		L.RegVar("fightConfigRoleMaoXian", get_fightConfigRoleMaoXian, set_fightConfigRoleMaoXian);
		L.RegVar("fightConfigRoleJinGong", get_fightConfigRoleJinGong, set_fightConfigRoleJinGong);
		L.RegVar("fightConfigRoleFangShow", get_fightConfigRoleFangShow, set_fightConfigRoleFangShow);
		L.RegVar("fightLevel", get_fightLevel, set_fightLevel);
		L.RegVar("fightLevelScore", get_fightLevelScore, set_fightLevelScore);
		L.RegVar("fightLevelUpTime", get_fightLevelUpTime, set_fightLevelUpTime);
		L.RegVar("hgOrder", get_hgOrder, set_hgOrder);
		L.RegVar("cgOrder", get_cgOrder, set_cgOrder);
		L.RegVar("ranklistcg", get_ranklistcg, set_ranklistcg);
		L.RegVar("ranklisttz", get_ranklisttz, set_ranklisttz);
		L.RegVar("ranklisthg", get_ranklisthg, set_ranklisthg);
		L.RegVar("ranklistrq", get_ranklistrq, set_ranklistrq);
		L.RegVar("renwuList", get_renwuList, set_renwuList);
		L.RegVar("youjianList", get_youjianList, set_youjianList);
		L.RegVar("gongGaoList", get_gongGaoList, set_gongGaoList);
		L.RegVar("undoChengJiuList", get_undoChengJiuList, set_undoChengJiuList);
		L.RegVar("undoYinDaoList", get_undoYinDaoList, set_undoYinDaoList);
		L.RegVar("unLightBtnList", get_unLightBtnList, set_unLightBtnList);
		L.RegVar("qianDaoList", get_qianDaoList, set_qianDaoList);
		L.RegVar("baoXiangLingquState", get_baoXiangLingquState, set_baoXiangLingquState);
		L.RegVar("myroles", get_myroles, set_myroles);
		L.RegVar("commodityListTQ", get_commodityListTQ, set_commodityListTQ);
		L.RegVar("mypack", get_mypack, set_mypack);
		L.RegVar("ChouKaRemainSecond", get_ChouKaRemainSecond, set_ChouKaRemainSecond);
		L.RegVar("ChouKaRemainSecondSetTime", get_ChouKaRemainSecondSetTime, set_ChouKaRemainSecondSetTime);
		L.RegVar("opendTollgateIndex", get_opendTollgateIndex, set_opendTollgateIndex);
		L.RegVar("desTollgateIndex", get_desTollgateIndex, set_desTollgateIndex);
		L.RegVar("tollgateRefreshTime", get_tollgateRefreshTime, set_tollgateRefreshTime);
		L.RegVar("zhuangbeiData", get_zhuangbeiData, set_zhuangbeiData);
		L.RegVar("pageAwardHasLingqu", get_pageAwardHasLingqu, set_pageAwardHasLingqu);
		L.RegVar("vipInfo", get_vipInfo, set_vipInfo);
		L.RegVar("scHasBuyTimes", get_scHasBuyTimes, set_scHasBuyTimes);
		L.RegVar("isFirstCZ", get_isFirstCZ, set_isFirstCZ);
		L.RegVar("isLingquHuodongOne", get_isLingquHuodongOne, set_isLingquHuodongOne);
		L.RegVar("isLingquHuodongTwo", get_isLingquHuodongTwo, set_isLingquHuodongTwo);
		L.RegVar("canBuyHuodong", get_canBuyHuodong, set_canBuyHuodong);
		L.RegVar("hasFirstCZ", get_hasFirstCZ, set_hasFirstCZ);
		L.RegVar("yindaodb", get_yindaodb, set_yindaodb);
		L.RegVar("libao", get_libao, set_libao);
		L.RegVar("shareTimes", get_shareTimes, set_shareTimes);
		L.RegVar("tadayHasShare", get_tadayHasShare, set_tadayHasShare);
		// Passes null for the setter, so only reading is wired up here. This binding gives scripts
		// no setter for yindaoStep, unlike the neighbouring _yindaoStep.
		L.RegVar("yindaoStep", get_yindaoStep, null);
		// Ends the table started by BeginStaticLibs. Registrations must come before this call.
		L.EndStaticLibs();
	}

	/// <summary>
	/// Takes no arguments and returns nothing to Lua. CheckArgsCount(L, 0) raises a Lua error if
	/// the script passes anything, for example DataManager.init(1). In that case DataManager.init
	/// is never reached.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int init(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			DataManager.init();
			// Zero tells Lua that no values were pushed, so a script reading a result from init
			// gets nil.
			result = 0;
		}
		catch (Exception e)
		{
			// toluaL_exception turns the caught C# exception into a Lua error for the calling
			// script. Catching here keeps the managed exception from unwinding through the native
			// Lua frames that entered this callback, which the MonoPInvokeCallback attribute marks
			// as called from native code.
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Pushes the bool from DataManager.isQiangZhiYindao as a Lua boolean, so scripts get true or
	/// false and never nil. Passing any argument fails the zero-count check before DataManager is
	/// queried.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isQiangZhiYindao(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool b = DataManager.isQiangZhiYindao();
			LuaDLL.lua_pushboolean(L, b);
			// One value was pushed, so the count returned is 1. Returning 0 would drop the boolean
			// and the script would see nil.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Needs exactly one number. luaL_checknumber raises a Lua error for nil, a table or a
	/// non-numeric string. Lua's own conversion accepts a numeric string such as "7". The cast to
	/// int then truncates toward zero, so 5.9 reaches DataManager.saveYindaoStep as 5 and -1.5 as
	/// -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int saveYindaoStep(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int step = (int)LuaDLL.luaL_checknumber(L, 1);
			DataManager.saveYindaoStep(step);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Same shape as isQiangZhiYindao: no arguments allowed, one Lua boolean pushed from
	/// DataManager.isInYindao.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isInYindao(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool b = DataManager.isInYindao();
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Slot 1 is checked against TeamType before the cast, so a value of another type raises a Lua
	/// error rather than a cast failure in C#. Whatever List&lt;int&gt;
	/// DataManager.getFightConfigRoleKeys returns goes back through PushSealed with the exact
	/// generic type spelled out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getFightConfigRoleKeys(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			TeamType type = (TeamType)ToLua.CheckObject(L, 1, typeof(TeamType));
			List<int> o = DataManager.getFightConfigRoleKeys(type);
			ToLua.PushSealed<List<int>>(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Takes two arguments in a fixed order, TeamType first and PropertyType second. Swapping them
	/// fails the type check on slot 1. The float result is widened to a Lua number by
	/// lua_pushnumber; for example 12.5f arrives as 12.5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int calculateFightRoleProperty(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TeamType type = (TeamType)ToLua.CheckObject(L, 1, typeof(TeamType));
			PropertyType tp = (PropertyType)ToLua.CheckObject(L, 2, typeof(PropertyType));
			float num = DataManager.calculateFightRoleProperty(type, tp);
			LuaDLL.lua_pushnumber(L, num);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Slot 1 is a number truncated to an int role ID, so 3.7 becomes 3. Slot 2 must be an actual
	/// boolean. luaL_checkboolean raises a Lua error for nil or a number instead of applying Lua
	/// truthiness, so setRoleFightState(3, 1) fails while setRoleFightState(3, true) passes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int setRoleFightState(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			int roleID = (int)LuaDLL.luaL_checknumber(L, 1);
			// The boolean is read only after the role ID passed its check. A bad first argument
			// raises before slot 2 is looked at, and DataManager.setRoleFightState is not called
			// in either case.
			bool isUp = LuaDLL.luaL_checkboolean(L, 2);
			DataManager.setRoleFightState(roleID, isUp);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Pushes the int from DataManager.getCanFightRoleCount with lua_pushinteger. The script
	/// therefore gets a whole number with no fractional part to round.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getCanFightRoleCount(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			int intValue = DataManager.getCanFightRoleCount();
			LuaDLL.lua_pushinteger(L, intValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Like getCanFightRoleCount: no arguments, one integer pushed, taken as-is from
	/// DataManager.getVipKey.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int getVipKey(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			int intValue = DataManager.getVipKey();
			LuaDLL.lua_pushinteger(L, intValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Expects one object of a type implementing IRecvMSGData. CheckObject&lt;IRecvMSGData&gt;
	/// checks that before the cast, and the object is handed straight to DataManager.onLostVip.
	/// Nothing is pushed back, so the return count is 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onLostVip(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			IRecvMSGData recvData = (IRecvMSGData)ToLua.CheckObject<IRecvMSGData>(L, 1);
			DataManager.onLostVip(recvData);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Getters are reached through field access on the table, not called by scripts with their own
	/// arguments. So they do no count check and read no stack slots. Each pushes the current value
	/// of its DataManager member and returns 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isReLogin(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, DataManager.isReLogin);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// hasInitEnd is read fresh on every access, so a script polling DataManager.hasInitEnd sees
	/// changes made from C# or from set_hasInitEnd without any caching here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hasInitEnd(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, DataManager.hasInitEnd);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Pushes the current bool value. Reading it changes nothing, so only the setter or C# code can
	/// change what the next read returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_needRefreshOpenTollgate(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, DataManager.needRefreshOpenTollgate);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// DateTime is a struct, so it goes out through PushValue&lt;DateTime&gt; rather than the
	/// object pushes used for class fields below. set_loginDate reads it back with the matching
	/// StackTraits&lt;DateTime&gt;.Check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_loginDate(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushValue<DateTime>(L, DataManager.loginDate);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hasConfigLoad(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, DataManager.hasConfigLoad);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// useNvPu is a string, so it is pushed with lua_pushstring, and set_useNvPu reads it with
	/// ToLua.CheckString.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_useNvPu(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, DataManager.useNvPu);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Reads DataManager._yindaoStep, the writable counterpart. get_yindaoStep further down reads
	/// the separate yindaoStep member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__yindaoStep(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager._yindaoStep);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// oneDoTimes and tenDoTimes below are ints pushed with lua_pushinteger. Their setters truncate
	/// incoming Lua numbers, so a script writing 2.9 reads back 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_oneDoTimes(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager.oneDoTimes);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tenDoTimes(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager.tenDoTimes);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Class-typed fields such as gameconfig go out through PushObject. The List, Dictionary and
	/// HashSet-free collection fields further down use PushSealed with the exact generic type
	/// written out.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gameconfig(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.gameconfig);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Pushed with PushObject. set_chatConfigNumbers accepts only a ChatConfigN in return.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_chatConfigNumbers(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.chatConfigNumbers);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Same push as gameconfig. Writing back through set_playerinfo replaces the whole PlayerInfo
	/// held by DataManager, not single members of it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_playerinfo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.playerinfo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Paired with selServerID below; each is read and written on its own, so a script updating one
	/// does not touch the other.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_selServerName(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, DataManager.selServerName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_selServerID(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager.selServerID);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// The three fightConfigRole getters push List&lt;int&gt; fields with
	/// PushSealed&lt;List&lt;int&gt;&gt;. That matches the type getFightConfigRoleKeys returns, so
	/// scripts can handle all of them the same way.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fightConfigRoleMaoXian(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushSealed<List<int>>(L, DataManager.fightConfigRoleMaoXian);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fightConfigRoleJinGong(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushSealed<List<int>>(L, DataManager.fightConfigRoleJinGong);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fightConfigRoleFangShow(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushSealed<List<int>>(L, DataManager.fightConfigRoleFangShow);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// fightLevel and fightLevelScore are plain ints. Their setters truncate, so a write of 10.5 is
	/// stored as 10.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fightLevel(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager.fightLevel);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fightLevelScore(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager.fightLevelScore);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// fightLevelUpTime is a long, so it is pushed with tolua_pushint64 and read back with
	/// tolua_checkint64. A Lua double holds integers exactly only up to 2^53, and this pair keeps
	/// all 64 bits.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fightLevelUpTime(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.tolua_pushint64(L, DataManager.fightLevelUpTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// hgOrder and cgOrder are ints pushed with lua_pushinteger. Their setters accept any Lua
	/// number and drop its fractional part.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hgOrder(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager.hgOrder);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cgOrder(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager.cgOrder);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// The four ranklist getters each push a different class, ResRankList_cg, _tz, _hg and _rq.
	/// Their setters check for that exact type, so one list object cannot be assigned to a
	/// different ranklist slot.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ranklistcg(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.ranklistcg);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ranklisttz(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.ranklisttz);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ranklisthg(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.ranklisthg);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ranklistrq(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.ranklistrq);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// renwuList, youjianList and gongGaoList are Lists with different element types. Each getter
	/// names its exact generic type in PushSealed, and each setter checks against the same type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_renwuList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushSealed<List<ResRenWuInfo>>(L, DataManager.renwuList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_youjianList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushSealed<List<XiaoXi>>(L, DataManager.youjianList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gongGaoList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushSealed<List<GongGaoData>>(L, DataManager.gongGaoList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// undoChengJiuList is declared as HashSet&lt;int&gt; despite its name. It goes out through
	/// PushObject, and set_undoChengJiuList requires a HashSet&lt;int&gt; in return.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_undoChengJiuList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.undoChengJiuList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_undoYinDaoList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.undoYinDaoList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Same push as undoChengJiuList. unLightBtnList and qianDaoList below are also
	/// HashSet&lt;int&gt; fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_unLightBtnList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.unLightBtnList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_qianDaoList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.qianDaoList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// A bool[] pushed with ToLua.Push. set_baoXiangLingquState reads it back with CheckBoolArray,
	/// the same pair used for isFirstCZ and canBuyHuodong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_baoXiangLingquState(IntPtr L)
	{
		int result;
		try
		{
			ToLua.Push(L, DataManager.baoXiangLingquState);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// myroles is a Dictionary&lt;int, RoleInfo&gt; and mypack below is a Dictionary&lt;int,
	/// MyPackData&gt;. Both are pushed with their exact generic types so the setters' type checks
	/// line up.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_myroles(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushSealed<Dictionary<int, RoleInfo>>(L, DataManager.myroles);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_commodityListTQ(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushSealed<List<commodityConfig>>(L, DataManager.commodityListTQ);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mypack(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushSealed<Dictionary<int, MyPackData>>(L, DataManager.mypack);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// ChouKaRemainSecond and ChouKaRemainSecondSetTime are separate ints. Each getter reads only
	/// its own member, so a script reading both reads two independent values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChouKaRemainSecond(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager.ChouKaRemainSecond);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ChouKaRemainSecondSetTime(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager.ChouKaRemainSecondSetTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// opendTollgateIndex and desTollgateIndex are ints. needRefreshOpenTollgate and
	/// tollgateRefreshTime are exposed as separate entries, and nothing here keeps them in step.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_opendTollgateIndex(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager.opendTollgateIndex);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_desTollgateIndex(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager.desTollgateIndex);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Another DateTime field, pushed and checked with the same PushValue and StackTraits pair as
	/// loginDate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tollgateRefreshTime(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushValue<DateTime>(L, DataManager.tollgateRefreshTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_zhuangbeiData(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.zhuangbeiData);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// pageAwardHasLingqu is a jagged bool[][] pushed with ToLua.Push. The setter reads it back
	/// with CheckObjectArray&lt;bool[]&gt;, so each inner array may have its own length.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pageAwardHasLingqu(IntPtr L)
	{
		int result;
		try
		{
			ToLua.Push(L, DataManager.pageAwardHasLingqu);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_vipInfo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.vipInfo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// A Dictionary&lt;int, int&gt; pushed with its exact generic type, matching the check in
	/// set_scHasBuyTimes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_scHasBuyTimes(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushSealed<Dictionary<int, int>>(L, DataManager.scHasBuyTimes);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// isFirstCZ is a bool[], while hasFirstCZ further down is a single bool. The two are separate
	/// members with separate getters and setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isFirstCZ(IntPtr L)
	{
		int result;
		try
		{
			ToLua.Push(L, DataManager.isFirstCZ);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isLingquHuodongOne(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, DataManager.isLingquHuodongOne);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isLingquHuodongTwo(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, DataManager.isLingquHuodongTwo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_canBuyHuodong(IntPtr L)
	{
		int result;
		try
		{
			ToLua.Push(L, DataManager.canBuyHuodong);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hasFirstCZ(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, DataManager.hasFirstCZ);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// yindaodb is a ClientDB object pushed with PushObject. set_yindaodb checks for ClientDB
	/// before replacing it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_yindaodb(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, DataManager.yindaodb);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// libaoData goes out through PushValue and comes back through
	/// StackTraits&lt;libaoData&gt;.Check, the same pair used for DateTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_libao(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushValue<libaoData>(L, DataManager.libao);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// shareTimes is an int and tadayHasShare below is a bool. Each is read independently, so a
	/// script needs two field reads to see both.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_shareTimes(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager.shareTimes);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tadayHasShare(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, DataManager.tadayHasShare);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// The only getter with no setter partner. It reads DataManager.yindaoStep, which is distinct
	/// from _yindaoStep, and the two may return different numbers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_yindaoStep(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, DataManager.yindaoStep);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Setters read the assigned value from slot 2 and leave slot 1 unread. A failed type check
	/// throws before the assignment line, so DataManager keeps its old value. They return 0 because
	/// nothing is pushed. Here a non-boolean such as nil or 0 is rejected by luaL_checkboolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isReLogin(IntPtr L)
	{
		int result;
		try
		{
			bool isReLogin = LuaDLL.luaL_checkboolean(L, 2);
			DataManager.isReLogin = isReLogin;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hasInitEnd(IntPtr L)
	{
		int result;
		try
		{
			bool hasInitEnd = LuaDLL.luaL_checkboolean(L, 2);
			DataManager.hasInitEnd = hasInitEnd;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_needRefreshOpenTollgate(IntPtr L)
	{
		int result;
		try
		{
			bool needRefreshOpenTollgate = LuaDLL.luaL_checkboolean(L, 2);
			DataManager.needRefreshOpenTollgate = needRefreshOpenTollgate;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Reads the DateTime with StackTraits&lt;DateTime&gt;.Check, the counterpart of the
	/// PushValue&lt;DateTime&gt; used in get_loginDate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_loginDate(IntPtr L)
	{
		int result;
		try
		{
			DateTime loginDate = StackTraits<DateTime>.Check(L, 2);
			DataManager.loginDate = loginDate;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hasConfigLoad(IntPtr L)
	{
		int result;
		try
		{
			bool hasConfigLoad = LuaDLL.luaL_checkboolean(L, 2);
			DataManager.hasConfigLoad = hasConfigLoad;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// ToLua.CheckString reads the string in slot 2 before it replaces DataManager.useNvPu.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_useNvPu(IntPtr L)
	{
		int result;
		try
		{
			string useNvPu = ToLua.CheckString(L, 2);
			DataManager.useNvPu = useNvPu;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// The Lua number is truncated toward zero before it is stored, so assigning 12.8 to
	/// _yindaoStep stores 12.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set__yindaoStep(IntPtr L)
	{
		int result;
		try
		{
			int _yindaoStep = (int)LuaDLL.luaL_checknumber(L, 2);
			DataManager._yindaoStep = _yindaoStep;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_oneDoTimes(IntPtr L)
	{
		int result;
		try
		{
			int oneDoTimes = (int)LuaDLL.luaL_checknumber(L, 2);
			DataManager.oneDoTimes = oneDoTimes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tenDoTimes(IntPtr L)
	{
		int result;
		try
		{
			int tenDoTimes = (int)LuaDLL.luaL_checknumber(L, 2);
			DataManager.tenDoTimes = tenDoTimes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// CheckObject&lt;GameConfig&gt; verifies the type before the cast. The whole
	/// DataManager.gameconfig reference is replaced, so C# code still holding the previous object
	/// keeps seeing that old object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gameconfig(IntPtr L)
	{
		int result;
		try
		{
			GameConfig gameconfig = (GameConfig)ToLua.CheckObject<GameConfig>(L, 2);
			DataManager.gameconfig = gameconfig;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_chatConfigNumbers(IntPtr L)
	{
		int result;
		try
		{
			ChatConfigN chatConfigNumbers = (ChatConfigN)ToLua.CheckObject<ChatConfigN>(L, 2);
			DataManager.chatConfigNumbers = chatConfigNumbers;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_playerinfo(IntPtr L)
	{
		int result;
		try
		{
			PlayerInfo playerinfo = (PlayerInfo)ToLua.CheckObject<PlayerInfo>(L, 2);
			DataManager.playerinfo = playerinfo;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_selServerName(IntPtr L)
	{
		int result;
		try
		{
			string selServerName = ToLua.CheckString(L, 2);
			DataManager.selServerName = selServerName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// The server ID is truncated to an int like the other numeric setters, so a value of 101.6 is
	/// stored as 101.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_selServerID(IntPtr L)
	{
		int result;
		try
		{
			int selServerID = (int)LuaDLL.luaL_checknumber(L, 2);
			DataManager.selServerID = selServerID;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Checks for a List&lt;int&gt; and replaces the field reference. Any code still holding the
	/// previous list keeps the old contents, since the lists are not merged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fightConfigRoleMaoXian(IntPtr L)
	{
		int result;
		try
		{
			List<int> fightConfigRoleMaoXian = (List<int>)ToLua.CheckObject(L, 2, typeof(List<int>));
			DataManager.fightConfigRoleMaoXian = fightConfigRoleMaoXian;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fightConfigRoleJinGong(IntPtr L)
	{
		int result;
		try
		{
			List<int> fightConfigRoleJinGong = (List<int>)ToLua.CheckObject(L, 2, typeof(List<int>));
			DataManager.fightConfigRoleJinGong = fightConfigRoleJinGong;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fightConfigRoleFangShow(IntPtr L)
	{
		int result;
		try
		{
			List<int> fightConfigRoleFangShow = (List<int>)ToLua.CheckObject(L, 2, typeof(List<int>));
			DataManager.fightConfigRoleFangShow = fightConfigRoleFangShow;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fightLevel(IntPtr L)
	{
		int result;
		try
		{
			int fightLevel = (int)LuaDLL.luaL_checknumber(L, 2);
			DataManager.fightLevel = fightLevel;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fightLevelScore(IntPtr L)
	{
		int result;
		try
		{
			int fightLevelScore = (int)LuaDLL.luaL_checknumber(L, 2);
			DataManager.fightLevelScore = fightLevelScore;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// tolua_checkint64 reads the full 64-bit value. The plain number-and-cast path used for ints
	/// would lose precision above 2^53.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fightLevelUpTime(IntPtr L)
	{
		int result;
		try
		{
			long fightLevelUpTime = LuaDLL.tolua_checkint64(L, 2);
			DataManager.fightLevelUpTime = fightLevelUpTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hgOrder(IntPtr L)
	{
		int result;
		try
		{
			int hgOrder = (int)LuaDLL.luaL_checknumber(L, 2);
			DataManager.hgOrder = hgOrder;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cgOrder(IntPtr L)
	{
		int result;
		try
		{
			int cgOrder = (int)LuaDLL.luaL_checknumber(L, 2);
			DataManager.cgOrder = cgOrder;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Requires exactly a ResRankList_cg. Passing one of the other ranklist types raises a Lua
	/// error, and DataManager.ranklistcg stays as it was.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ranklistcg(IntPtr L)
	{
		int result;
		try
		{
			ResRankList_cg ranklistcg = (ResRankList_cg)ToLua.CheckObject<ResRankList_cg>(L, 2);
			DataManager.ranklistcg = ranklistcg;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ranklisttz(IntPtr L)
	{
		int result;
		try
		{
			ResRankList_tz ranklisttz = (ResRankList_tz)ToLua.CheckObject<ResRankList_tz>(L, 2);
			DataManager.ranklisttz = ranklisttz;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ranklisthg(IntPtr L)
	{
		int result;
		try
		{
			ResRankList_hg ranklisthg = (ResRankList_hg)ToLua.CheckObject<ResRankList_hg>(L, 2);
			DataManager.ranklisthg = ranklisthg;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ranklistrq(IntPtr L)
	{
		int result;
		try
		{
			ResRankList_rq ranklistrq = (ResRankList_rq)ToLua.CheckObject<ResRankList_rq>(L, 2);
			DataManager.ranklistrq = ranklistrq;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// The List&lt;ResRenWuInfo&gt; is type-checked against the exact generic type, so a List of
	/// another element type is rejected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_renwuList(IntPtr L)
	{
		int result;
		try
		{
			List<ResRenWuInfo> renwuList = (List<ResRenWuInfo>)ToLua.CheckObject(L, 2, typeof(List<ResRenWuInfo>));
			DataManager.renwuList = renwuList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_youjianList(IntPtr L)
	{
		int result;
		try
		{
			List<XiaoXi> youjianList = (List<XiaoXi>)ToLua.CheckObject(L, 2, typeof(List<XiaoXi>));
			DataManager.youjianList = youjianList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gongGaoList(IntPtr L)
	{
		int result;
		try
		{
			List<GongGaoData> gongGaoList = (List<GongGaoData>)ToLua.CheckObject(L, 2, typeof(List<GongGaoData>));
			DataManager.gongGaoList = gongGaoList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Requires a HashSet&lt;int&gt; through CheckObject&lt;HashSet&lt;int&gt;&gt;. The same check
	/// guards undoYinDaoList, unLightBtnList and qianDaoList below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_undoChengJiuList(IntPtr L)
	{
		int result;
		try
		{
			HashSet<int> undoChengJiuList = (HashSet<int>)ToLua.CheckObject<HashSet<int>>(L, 2);
			DataManager.undoChengJiuList = undoChengJiuList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_undoYinDaoList(IntPtr L)
	{
		int result;
		try
		{
			HashSet<int> undoYinDaoList = (HashSet<int>)ToLua.CheckObject<HashSet<int>>(L, 2);
			DataManager.undoYinDaoList = undoYinDaoList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_unLightBtnList(IntPtr L)
	{
		int result;
		try
		{
			HashSet<int> unLightBtnList = (HashSet<int>)ToLua.CheckObject<HashSet<int>>(L, 2);
			DataManager.unLightBtnList = unLightBtnList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_qianDaoList(IntPtr L)
	{
		int result;
		try
		{
			HashSet<int> qianDaoList = (HashSet<int>)ToLua.CheckObject<HashSet<int>>(L, 2);
			DataManager.qianDaoList = qianDaoList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// CheckBoolArray reads slot 2 as a bool array, which then replaces
	/// DataManager.baoXiangLingquState as a whole.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_baoXiangLingquState(IntPtr L)
	{
		int result;
		try
		{
			bool[] baoXiangLingquState = ToLua.CheckBoolArray(L, 2);
			DataManager.baoXiangLingquState = baoXiangLingquState;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Replaces the whole Dictionary&lt;int, RoleInfo&gt;. Single entries are not added or removed
	/// here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_myroles(IntPtr L)
	{
		int result;
		try
		{
			Dictionary<int, RoleInfo> myroles = (Dictionary<int, RoleInfo>)ToLua.CheckObject(L, 2, typeof(Dictionary<int, RoleInfo>));
			DataManager.myroles = myroles;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_commodityListTQ(IntPtr L)
	{
		int result;
		try
		{
			List<commodityConfig> commodityListTQ = (List<commodityConfig>)ToLua.CheckObject(L, 2, typeof(List<commodityConfig>));
			DataManager.commodityListTQ = commodityListTQ;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mypack(IntPtr L)
	{
		int result;
		try
		{
			Dictionary<int, MyPackData> mypack = (Dictionary<int, MyPackData>)ToLua.CheckObject(L, 2, typeof(Dictionary<int, MyPackData>));
			DataManager.mypack = mypack;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Truncates and stores only ChouKaRemainSecond. ChouKaRemainSecondSetTime is written
	/// separately by the next setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ChouKaRemainSecond(IntPtr L)
	{
		int result;
		try
		{
			int chouKaRemainSecond = (int)LuaDLL.luaL_checknumber(L, 2);
			DataManager.ChouKaRemainSecond = chouKaRemainSecond;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ChouKaRemainSecondSetTime(IntPtr L)
	{
		int result;
		try
		{
			int chouKaRemainSecondSetTime = (int)LuaDLL.luaL_checknumber(L, 2);
			DataManager.ChouKaRemainSecondSetTime = chouKaRemainSecondSetTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_opendTollgateIndex(IntPtr L)
	{
		int result;
		try
		{
			int opendTollgateIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			DataManager.opendTollgateIndex = opendTollgateIndex;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_desTollgateIndex(IntPtr L)
	{
		int result;
		try
		{
			int desTollgateIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			DataManager.desTollgateIndex = desTollgateIndex;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Reads the DateTime with the same StackTraits check as set_loginDate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tollgateRefreshTime(IntPtr L)
	{
		int result;
		try
		{
			DateTime tollgateRefreshTime = StackTraits<DateTime>.Check(L, 2);
			DataManager.tollgateRefreshTime = tollgateRefreshTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_zhuangbeiData(IntPtr L)
	{
		int result;
		try
		{
			ZhuangbeiData zhuangbeiData = (ZhuangbeiData)ToLua.CheckObject<ZhuangbeiData>(L, 2);
			DataManager.zhuangbeiData = zhuangbeiData;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// CheckObjectArray&lt;bool[]&gt; builds the outer array, and each element must itself be a
	/// bool array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pageAwardHasLingqu(IntPtr L)
	{
		int result;
		try
		{
			bool[][] pageAwardHasLingqu = ToLua.CheckObjectArray<bool[]>(L, 2);
			DataManager.pageAwardHasLingqu = pageAwardHasLingqu;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_vipInfo(IntPtr L)
	{
		int result;
		try
		{
			ResVipInfo vipInfo = (ResVipInfo)ToLua.CheckObject<ResVipInfo>(L, 2);
			DataManager.vipInfo = vipInfo;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_scHasBuyTimes(IntPtr L)
	{
		int result;
		try
		{
			Dictionary<int, int> scHasBuyTimes = (Dictionary<int, int>)ToLua.CheckObject(L, 2, typeof(Dictionary<int, int>));
			DataManager.scHasBuyTimes = scHasBuyTimes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Same CheckBoolArray read as baoXiangLingquState. The new array replaces isFirstCZ outright.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isFirstCZ(IntPtr L)
	{
		int result;
		try
		{
			bool[] isFirstCZ = ToLua.CheckBoolArray(L, 2);
			DataManager.isFirstCZ = isFirstCZ;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isLingquHuodongOne(IntPtr L)
	{
		int result;
		try
		{
			bool isLingquHuodongOne = LuaDLL.luaL_checkboolean(L, 2);
			DataManager.isLingquHuodongOne = isLingquHuodongOne;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isLingquHuodongTwo(IntPtr L)
	{
		int result;
		try
		{
			bool isLingquHuodongTwo = LuaDLL.luaL_checkboolean(L, 2);
			DataManager.isLingquHuodongTwo = isLingquHuodongTwo;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_canBuyHuodong(IntPtr L)
	{
		int result;
		try
		{
			bool[] canBuyHuodong = ToLua.CheckBoolArray(L, 2);
			DataManager.canBuyHuodong = canBuyHuodong;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hasFirstCZ(IntPtr L)
	{
		int result;
		try
		{
			bool hasFirstCZ = LuaDLL.luaL_checkboolean(L, 2);
			DataManager.hasFirstCZ = hasFirstCZ;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Requires a ClientDB object in slot 2. A wrong type raises before the assignment, leaving
	/// yindaodb unchanged.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_yindaodb(IntPtr L)
	{
		int result;
		try
		{
			ClientDB yindaodb = (ClientDB)ToLua.CheckObject<ClientDB>(L, 2);
			DataManager.yindaodb = yindaodb;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// StackTraits&lt;libaoData&gt;.Check is the reading half of the PushValue&lt;libaoData&gt;
	/// used by get_libao.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_libao(IntPtr L)
	{
		int result;
		try
		{
			libaoData libao = StackTraits<libaoData>.Check(L, 2);
			DataManager.libao = libao;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Truncates the number to an int, so 3.9 is stored as 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_shareTimes(IntPtr L)
	{
		int result;
		try
		{
			int shareTimes = (int)LuaDLL.luaL_checknumber(L, 2);
			DataManager.shareTimes = shareTimes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	/// <summary>
	/// Needs a real boolean in slot 2. luaL_checkboolean rejects nil and numbers, so assigning nil
	/// to clear it raises an error instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tadayHasShare(IntPtr L)
	{
		int result;
		try
		{
			bool tadayHasShare = LuaDLL.luaL_checkboolean(L, 2);
			DataManager.tadayHasShare = tadayHasShare;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
