/*
 * Table-driven game configuration: each table has a row class and a loader that parses a JSON
 * array into a static dictionary keyed by row key. Most loaders fill themselves in a static
 * constructor. The tollgate and page tables are read on the calling thread by
 * ConfigExtern.initPageData, then parsed on a new thread that groups pages per tollgate, labels
 * each tollgate's mini-game and publishes the result through pages. ConfigExtern also parses
 * packed config strings, maps type codes to enums, colors and indexes, and caches experience and
 * date tables built on first call. A key:params splitter and an XML-serializable dictionary close
 * the file.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;

using UnityEngine;
using UnityEngine.UI;

using LitJson;

using ConfigDataExt;//json data ext func

/***********************************************/
/// <summary>
/// vip.csv
/// vip数据。
/// </summary>
public class vipConfig : ConfigDataBase
{
	/// <summary>
	/// Only forwards the JSON row to ConfigDataBase; the body sets no field itself.
	/// </summary>
	public vipConfig (JsonData jdata) : base(jdata)
	{
	}
	
	public int key;//ID
	public string name;//名称
	public int xufei;//续费
	public int lvupZuanshi;//升级后获得钻石
	public int keepday;//保级时间（一周/天）
	public List<int> dailyReward;//每日奖励（3种货币，限时宝箱ID（编钟，二选一））
	public List<int> buyItemTime;//限制购买道具时间
	public string privilege;//特权

}

/// <summary>
/// Loads every vip row once and serves lookups by key. The recharge, consumeReward, renwu and role
/// loaders below repeat this pattern with their own resource path.
/// </summary>
public class vipConfigLoader
{
	/// <summary>
	/// Public and shared, so any caller can read or change the loaded table; it is filled only by
	/// the static constructor below.
	/// </summary>
	public static Dictionary<int, vipConfig> Data = new Dictionary<int, vipConfig>();
	
	/// <summary>
	/// Runs once, before the first use of Data or GetConfig. If reading or parsing throws, the type
	/// fails to initialize and every later access to it throws as well.
	/// </summary>
	static vipConfigLoader()
	{
		// Load Data
		string text = ConfigDataLoaderHelper.GetText("Config/vip");
		// The text must be a JSON array of row objects; Count is the row count, so an empty array
		// leaves Data empty.
		JsonData jdataroot = JsonMapper.ToObject (text);
		int count = jdataroot.Count;
		for (int i = 0; i < count; ++i)
		{
			vipConfig cfg = new vipConfig(jdataroot[i]);
			// The key is read after the row is built; when two rows share a key, the later row
			// replaces the earlier one without any warning.
			Data[cfg.key] = cfg;
		}
	}

	/// <summary>
	/// Gets the config.
	/// <para>获得配置数据 如未查到数据可选择是否输出日志</para>
	/// </summary>
	/// <returns>The config.</returns>
	/// <param name="key">Key.</param>
	/// <param name="logError">If set to <c>true</c> log error.</param>
	public static vipConfig GetConfig(int key, bool logError = true)
	{
		vipConfig cfg;
		if (Data.TryGetValue(key, out cfg))
		{
			return cfg;
		}
		
		// A miss returns null, logging only when asked; GetConfig(7, false) with no row 7 returns
		// null silently, so callers must check the result.
		if (logError)
		{
			Debug.LogError(string.Format ("{0} has no key: {1}", "vipConfig", key));
		}
		return null;
	}
}

/***********************************************/
/// <summary>
/// 充值项配置表recharge.csv
/// 充值项配置表。
/// </summary>
public class rechargeConfig : ConfigDataBase
{
	/// <summary>
	/// Same as vipConfig: the body sets nothing and all setup is left to ConfigDataBase.
	/// </summary>
	public rechargeConfig (JsonData jdata) : base(jdata)
	{
	}
	
	public int key;//ID
	public string name;//名称
	public int money;//人民币（单位分
	public string iconres;//图片
	public int getZuanshi;//获得钻石
	public int extraZuanshi;//V5等级额外获得钻石
	public int hide;//隐藏权限门槛（V等级
	public string valueLimit1;//额度限制
	public string valueLimit2;//额度限制1
	public string describe;//new; //new

}

/// <summary>
/// Same load-once pattern as vipConfigLoader, reading Config/recharge.
/// </summary>
public class rechargeConfigLoader
{
	public static Dictionary<int, rechargeConfig> Data = new Dictionary<int, rechargeConfig>();
	
	static rechargeConfigLoader()
	{
		// Load Data
		string text = ConfigDataLoaderHelper.GetText("Config/recharge");
		JsonData jdataroot = JsonMapper.ToObject (text);
		int count = jdataroot.Count;
		for (int i = 0; i < count; ++i)
		{
			rechargeConfig cfg = new rechargeConfig(jdataroot[i]);
			Data[cfg.key] = cfg;
		}
	}

	/// <summary>
	/// Gets the config.
	/// <para>获得配置数据 如未查到数据可选择是否输出日志</para>
	/// </summary>
	/// <returns>The config.</returns>
	/// <param name="key">Key.</param>
	/// <param name="logError">If set to <c>true</c> log error.</param>
	public static rechargeConfig GetConfig(int key, bool logError = true)
	{
		rechargeConfig cfg;
		if (Data.TryGetValue(key, out cfg))
		{
			return cfg;
		}
		
		if (logError)
		{
			Debug.LogError(string.Format ("{0} has no key: {1}", "rechargeConfig", key));
		}
		return null;
	}
}

/***********************************************/
/// <summary>
/// consumeReward.csv
/// 首次钻石消耗奖励配置表。
/// </summary>
public class consumeRewardConfig : ConfigDataBase
{
	public consumeRewardConfig (JsonData jdata) : base(jdata)
	{
	}
	
	public int key;//ID
	public int costZuanshi;//单次消耗钻石数量
	public int reward1;//首次单次钻石消耗达到（1）奖励物品
	public int num1;//首次单次钻石消耗达到（1）奖励物品数量
	public int reward2;//首次单次钻石消耗达到（2）奖励物品
	public int num2;//首次单次钻石消耗达到（2）奖励物品数量
	public int reward3;//首次单次钻石消耗达到（3）奖励物品
	public int num3;//首次单次钻石消耗达到（3）奖励物品数量

}

public class consumeRewardConfigLoader
{
	/// <summary>
	/// Filled once from Config/consumeReward, keyed by each row's key; a repeated key keeps the
	/// last row.
	/// </summary>
	public static Dictionary<int, consumeRewardConfig> Data = new Dictionary<int, consumeRewardConfig>();
	
	static consumeRewardConfigLoader()
	{
		// Load Data
		string text = ConfigDataLoaderHelper.GetText("Config/consumeReward");
		JsonData jdataroot = JsonMapper.ToObject (text);
		int count = jdataroot.Count;
		for (int i = 0; i < count; ++i)
		{
			consumeRewardConfig cfg = new consumeRewardConfig(jdataroot[i]);
			Data[cfg.key] = cfg;
		}
	}

	/// <summary>
	/// Gets the config.
	/// <para>获得配置数据 如未查到数据可选择是否输出日志</para>
	/// </summary>
	/// <returns>The config.</returns>
	/// <param name="key">Key.</param>
	/// <param name="logError">If set to <c>true</c> log error.</param>
	public static consumeRewardConfig GetConfig(int key, bool logError = true)
	{
		consumeRewardConfig cfg;
		if (Data.TryGetValue(key, out cfg))
		{
			return cfg;
		}
		
		if (logError)
		{
			Debug.LogError(string.Format ("{0} has no key: {1}", "consumeRewardConfig", key));
		}
		return null;
	}
}

/***********************************************/
/// <summary>
/// renwu.csv
/// 任务数据。
/// </summary>
public class renwuConfig : ConfigDataBase
{
	public renwuConfig (JsonData jdata) : base(jdata)
	{
	}
	
	public int key;//ID
	public string title;//任务名称
	public int num;//数量
	public int type;//任务类型（10000激情，20000培养，30000约会，
	public int moneyType;//物品，钻石，恋爱卡，礼金（和奖励表的物品类型一致
	public int moneyNumber;//数量
	public string icon;//按钮图片
	public string gopage;//跳转的页面

}

public class renwuConfigLoader
{
	/// <summary>
	/// Filled once from Config/renwu by the static constructor below, with the same last-row-wins
	/// rule for repeated keys.
	/// </summary>
	public static Dictionary<int, renwuConfig> Data = new Dictionary<int, renwuConfig>();
	
	static renwuConfigLoader()
	{
		// Load Data
		string text = ConfigDataLoaderHelper.GetText("Config/renwu");
		JsonData jdataroot = JsonMapper.ToObject (text);
		int count = jdataroot.Count;
		for (int i = 0; i < count; ++i)
		{
			renwuConfig cfg = new renwuConfig(jdataroot[i]);
			Data[cfg.key] = cfg;
		}
	}

	/// <summary>
	/// Gets the config.
	/// <para>获得配置数据 如未查到数据可选择是否输出日志</para>
	/// </summary>
	/// <returns>The config.</returns>
	/// <param name="key">Key.</param>
	/// <param name="logError">If set to <c>true</c> log error.</param>
	public static renwuConfig GetConfig(int key, bool logError = true)
	{
		renwuConfig cfg;
		if (Data.TryGetValue(key, out cfg))
		{
			return cfg;
		}
		
		if (logError)
		{
			Debug.LogError(string.Format ("{0} has no key: {1}", "renwuConfig", key));
		}
		return null;
	}
}

/***********************************************/
/// <summary>
/// role.csv
/// 角色(role_xx.json 在启动时加载
/// </summary>
public class roleConfig : ConfigDataBase
{
	public roleConfig (JsonData jdata) : base(jdata)
	{
	}
	
	public int key;//key（1字头 男，2字头 女）
	public string name;//名称
	public string charmtype;//默认初始魅力
	public int sex;//sex
	public float natural;//气质值(天然
	public string attrType;//属性
	public int hp;//活力值
	public int atk;//攻击值
	public int spd;//速度值
	public int cri;//暴击值
	public string ename;//图片根路径
	public int pifuCount;//皮肤个数
	public List<int> gift1;//喜欢的 list
	public List<int> gift2;//不喜欢的list
	public int state;//状态

}

public class roleConfigLoader
{
	/// <summary>
	/// Filled once from Config/role; ConfigExtern reads these rows through its roleConfig extension
	/// methods.
	/// </summary>
	public static Dictionary<int, roleConfig> Data = new Dictionary<int, roleConfig>();
	
	static roleConfigLoader()
	{
		// Load Data
		string text = ConfigDataLoaderHelper.GetText("Config/role");
		JsonData jdataroot = JsonMapper.ToObject (text);
		int count = jdataroot.Count;
		for (int i = 0; i < count; ++i)
		{
			roleConfig cfg = new roleConfig(jdataroot[i]);
			Data[cfg.key] = cfg;
		}
	}

	/// <summary>
	/// Gets the config.
	/// <para>获得配置数据 如未查到数据可选择是否输出日志</para>
	/// </summary>
	/// <returns>The config.</returns>
	/// <param name="key">Key.</param>
	/// <param name="logError">If set to <c>true</c> log error.</param>
	public static roleConfig GetConfig(int key, bool logError = true)
	{
		roleConfig cfg;
		if (Data.TryGetValue(key, out cfg))
		{
			return cfg;
		}
		
		if (logError)
		{
			Debug.LogError(string.Format ("{0} has no key: {1}", "roleConfig", key));
		}
		return null;
	}
}

/***********************************************/
/// <summary>
/// tollgate.csv
/// 关卡主数据
/// </summary>
public class tollgateConfig : ConfigDataBase
{
	public tollgateConfig (JsonData jdata) : base(jdata)
	{
	}
	
	public int key;//key
	public string title;//关卡消息
	public string bgm;//bgm
	public string background;//关卡背景路径
	public int award1;//奖励1
	public int award2;//奖励2
	public int award3;//奖励3
	public int award4;//奖励4
	public int award5;//奖励5
	public int award6;//奖励6
	public int award7;//奖励7
	public int award8;//奖励8
	public int award9;//奖励9
	public int award10;//奖励10

}

/// <summary>
/// Has no static constructor: Data stays empty until init receives the text, which
/// ConfigExtern.initPageData arranges on a background thread after fetching it with getConfigstr.
/// </summary>
public class tollgateConfigLoader
{
	public static Dictionary<int, tollgateConfig> Data = new Dictionary<int, tollgateConfig>();
	
	/// <summary>
	/// Adds to Data without clearing it, so a second call with the same text replaces rows by key
	/// instead of duplicating them.
	/// </summary>
	public static void init(string str)
	{
		// Load Data
		JsonData jdataroot = JsonMapper.ToObject (str);
		int count = jdataroot.Count;
		for (int i = 0; i < count; ++i)
		{
			tollgateConfig cfg = new tollgateConfig(jdataroot[i]);
			Data[cfg.key] = cfg;
		}
	}

	/// <summary>
	/// Only reads the raw text and parses nothing, so the read can happen on one thread and the
	/// parse in init on another.
	/// </summary>
	public static string getConfigstr()
	{
		return ConfigDataLoaderHelper.GetText("Config/tollgate");
	}

	/// <summary>
	/// Gets the config.
	/// <para>获得配置数据 如未查到数据可选择是否输出日志</para>
	/// </summary>
	/// <returns>The config.</returns>
	/// <param name="key">Key.</param>
	/// <param name="logError">If set to <c>true</c> log error.</param>
	public static tollgateConfig GetConfig(int key, bool logError = true)
	{
		tollgateConfig cfg;
		if (Data.TryGetValue(key, out cfg))
		{
			return cfg;
		}
		
		if (logError)
		{
			Debug.LogError(string.Format ("{0} has no key: {1}", "tollgateConfig", key));
		}
		return null;
	}
}

/***********************************************/
/// <summary>
/// tollgatePage.csv
/// 关卡界面数据
/// </summary>
public class tollgatePageConfig : ConfigDataBase
{
	public tollgatePageConfig (JsonData jdata) : base(jdata)
	{
	}
	
	public int key;//页面key
	public int tollgateID;//所属关卡
	public string img1res;//左边图片kk=
	public string emojileft;//左边img c
	public string img2res;//右边图片
	public string emojiright;//右边img c
	public string CG;//CG
	public string game;//小游戏（dlg，赛车，打击，戳一戳，抢购）
	public string gameparam;//gameparam
	public string content;//对话
	public string person;//说话对象（我，对方，旁白）
	public string window;//上屏幕/下屏幕（top.不写是下

}

/// <summary>
/// Same split between getConfigstr and init as tollgateConfigLoader, applied to the page table.
/// </summary>
public class tollgatePageConfigLoader
{
	public static Dictionary<int, tollgatePageConfig> Data = new Dictionary<int, tollgatePageConfig>();
	
	public static void init(string str)
	{
		// Load Data
		JsonData jdataroot = JsonMapper.ToObject (str);
		int count = jdataroot.Count;
		for (int i = 0; i < count; ++i)
		{
			tollgatePageConfig cfg = new tollgatePageConfig(jdataroot[i]);
			Data[cfg.key] = cfg;
		}
	}

	public static string getConfigstr()
	{
		return ConfigDataLoaderHelper.GetText("Config/tollgatePage");
	}

	/// <summary>
	/// Gets the config.
	/// <para>获得配置数据 如未查到数据可选择是否输出日志</para>
	/// </summary>
	/// <returns>The config.</returns>
	/// <param name="key">Key.</param>
	/// <param name="logError">If set to <c>true</c> log error.</param>
	public static tollgatePageConfig GetConfig(int key, bool logError = true)
	{
		tollgatePageConfig cfg;
		if (Data.TryGetValue(key, out cfg))
		{
			return cfg;
		}
		
		if (logError)
		{
			Debug.LogError(string.Format ("{0} has no key: {1}", "tollgatePageConfig", key));
		}
		return null;
	}
}

/// <summary>
/// One tollgate's pages in grouping order, its mini-game label and whether it is the first tollgate
/// of that label. setTollgateData builds it with a placeholder label, then overwrites tollgateType
/// and sets isFirst.
/// </summary>
public class TollgatePageInfo
{
	public string tollgateType;
	public bool isFirst;
	public List<tollgatePageConfig> pagelist;
	public TollgatePageInfo( string t, List<tollgatePageConfig> pages)
	{
		tollgateType = t;
		pagelist = pages;
	}
}

public static class ConfigExtern
{

	// 关卡的 specialPage 配置
	public static TollgatePageInfo[] pages = null;
	/// <summary>
	/// Guards pageLoadStarted so that concurrent initPageData calls start at most one background
	/// load.
	/// </summary>
	private static readonly object pageLoadLock = new object();
	/// <summary>
	/// Set once and never reset, so once a load has begun, further initPageData calls do nothing
	/// even while pages is still null.
	/// </summary>
	private static bool pageLoadStarted = false;

	#region 等级经验表使用 ConfigExtern
	// 角色等级表 使用 ConfigExtern
	public static int[] urExpList = null;
	/// <summary>
	/// Built together with urExpList on first use; all three arrays share one index, the position
	/// of the row in feelLevelExpConfigLoader.Data enumeration.
	/// </summary>
	public static int[] srExpList = null;
	public static int[] rExpList = null;
	#endregion


	#region 各种滴使用
	public static int[] splitStringToInt(string str){

		// Accepts both the ASCII comma and the full-width comma, dropping empty pieces; "1,2，3"
		// gives [1,2,3] and "" gives an empty array, while a non-numeric piece makes
		// Convert.ToInt32 throw.
		string[] ss = str.Split(new char[]{',', '，'}, StringSplitOptions.RemoveEmptyEntries);
		return Array.ConvertAll<string, int>(ss, o=>Convert.ToInt32(o));
	}

	public static CharmType getMaxCharmT(this roleConfig self){
		// Enum.Parse needs charmtype to be a CharmType member name spelled exactly, otherwise it
		// throws.
		return (CharmType)Enum.Parse(typeof(CharmType), self.charmtype); 
	}


	public static int getAttrIMGIndex(this roleConfig self){
		// Any value outside the four listed is logged with the role name and falls back to index
		// 0, the same index as the first case.
		switch (self.attrType) {
		case "暴":	// crit
			return 0;
		case "攻":	// atk
			return 1;
		case "速":	// cd
			return 2;
		case "血":	// hp
			return 3;
		default:
			Debug.LogError("错误的属性类型：" + self.name );
			return 0;
		}
	}

	public static Color getTypeColor(CharmType t){
		// Matches on the enum's name; each channel is a 0–255 value divided by 255, so R yields
		// (6, 69, 255) over 255 at full alpha, and names outside the list get white.
		switch (t.ToString()) {
		case "N":
			return Color.white;
		case "R":
			return new Color(6f/255f, 69f/255f, 255f / 255f, 1f);
		case "SR":
			return new Color(146f / 255f, 0f, 255f / 255f, 1f);
		case "UR":
			return new Color(255f / 255f, 100f / 255f, 0f / 255f, 1f);
		default:
			return Color.white;
		}
	}

	// 场景搜索随机
	private static int[] splitLevelListGet3(string str, int level){
		// Format is "threshold:v1,v2;threshold:v3". Only groups whose threshold is strictly below
		// level contribute: with "0:1,2;10:3,4,5", level 5 collects [1,2] and level 11 collects
		// [1,2,3,4,5].
		List<int> totalL = new List<int> ();
		try {
			string[] ss = str.Split (new char[]{ ';' }, StringSplitOptions.RemoveEmptyEntries);

			for (int i = 0; i < ss.Length; i++) {
				string[] kv = ss [i].Split (new char[]{ ':' }, StringSplitOptions.RemoveEmptyEntries);

				if (level > Convert.ToInt32 (kv [0])) {
					string[] vs = kv [1].Split (new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries);
					for (int z = 0; z < vs.Length; z++) {
						totalL.Add (Convert.ToInt32 (vs [z]));
					}
				}
			}
		} catch (System.Exception e) {
			// A parse error is logged and swallowed, keeping whatever values were collected before
			// it.
			Debug.LogError (e.ToString());
		}
		// With more than three collected values, three distinct values are drawn at random; with
		// three or fewer, null is returned.
		if (totalL.Count > 3) {
			List<int> zero3 = new List<int> ();
			while (zero3.Count < 3) {
				int randomIndex = totalL [UnityEngine.Random.Range (0, totalL.Count - 1)];
				if (!zero3.Contains (randomIndex)) {
					zero3.Add (randomIndex);
				}
			}
			return zero3.ToArray ();
		} else {
			return null;
		}
	}
	#endregion

	#region tollgatePageInfo 组织关卡json
	/// <summary>
	/// Runs on the thread started by initPageData; param is the two-element array of tollgate text
	/// and page text, in that order.
	/// </summary>
	private static void setTollgateData(object param ){
		tollgateConfigLoader.init ( (param as string[])[0]);
		tollgatePageConfigLoader.init((param as string[])[1]);

		// Slots are indexed directly by tollgateID, so only pages whose ID is below the tollgate
		// count are grouped. With 3 tollgates and page IDs 0, 0, 1, 5, slot 0 gets two pages, slot
		// 1 one, slot 2 stays null and ID 5 is dropped.
		TollgatePageInfo[] pageInfos = new TollgatePageInfo[ tollgateConfigLoader.Data.Count ];

		var ps = tollgatePageConfigLoader.Data.Values;
		foreach (var p in ps) {
			if (p.tollgateID < pageInfos.Length) {
				// Pages join their slot in the order the page dictionary enumerates its values.
				if (pageInfos [p.tollgateID] == null) {
					List<tollgatePageConfig> l= new List<tollgatePageConfig>();
					l.Add(p);
					pageInfos [p.tollgateID] = new TollgatePageInfo ("剧情", l );
				} else {
					pageInfos [p.tollgateID].pagelist.Add (p);
				}
			}
		}

		//属性计算
		bool isCarFirst = false, isShootFirst = false, isClickFirst = false, isTaoBaoFirst = false, isPKFirst = false;
		for (int i = 0; i < pageInfos.Length; i++) {
			// Labelling stops at the first slot without pages, so every later tollgate keeps the
			// placeholder label and isFirst false.
			if (pageInfos [i] == null || pageInfos [i].pagelist == null) {
				break;
			}
			string game_s = null;
			bool isthefirst = false;
			foreach (var p in pageInfos[i].pagelist) { 
				// Only the first page with a recognised game decides the label; game_s is checked
				// at the top of the next pass, after the switch has set it.
				if(game_s != null) break;
				switch (p.game) {
				case "car":
					// The first-flags carry across tollgates in index order: for labels car, car,
					// shoot on tollgates 0, 1, 2, isFirst comes out true, false, true.
					if (isCarFirst == false){
						isCarFirst = true;
						isthefirst = true;
					}
					game_s = "赛车";
					break;
				case "shoot":
					if (isShootFirst == false){
						isShootFirst = true;
						isthefirst = true;
					}
					game_s = "打击";
					break;
				case "click":
					if (isClickFirst == false){
						isClickFirst = true;
						isthefirst = true;
					}
					game_s = "戳屏";
					break;
				case "taobao":
					if (isTaoBaoFirst == false){
						isTaoBaoFirst = true;
						isthefirst = true;
					}
					game_s = "购物";
					break;
				case "pk":
					if (isPKFirst == false){
						isPKFirst = true;
						isthefirst = true;
					}
					game_s = "对战";
					break;
				}
			}

			// No recognised game on any page, including pages with dlg, keeps the placeholder
			// story label.
			if(game_s == null) game_s = "剧情";

			pageInfos [i].tollgateType = game_s;	// 关卡类型。
			pageInfos [i].isFirst = isthefirst;	// 是不是第一次
		}
		
		// Makes the writes into pageInfos and the loader dictionaries precede the store of the
		// reference, because a non-null pages is the only signal that loading finished.
		Thread.MemoryBarrier ();
		pages = pageInfos;
	}

	/// <summary>
	/// Returns at once and the data loads in the background. Until it finishes, pages is null and
	/// getPageConfigs will throw. Calling this again before it finishes does not start a second load.
	/// </summary>
	public static void initPageData(){
		// The null check is a quick exit once loading has published; the flag set inside the lock
		// is what prevents a second start.
		if (pages == null) {
			lock (pageLoadLock) {
				if (pageLoadStarted) return;
				pageLoadStarted = true;
			}
			// Both texts are read on the calling thread, and only parsing and grouping move to the
			// new thread.
			string configs = tollgateConfigLoader.getConfigstr ();
			string pageconfigs = tollgatePageConfigLoader.getConfigstr ();
			Thread t = new Thread (new ParameterizedThreadStart (setTollgateData));
			t.Start (new string[]{ configs, pageconfigs } );
		}
	}

	public static int getTollgateCount(){
		// During a background load this counts rows that may still be being added.
		return tollgateConfigLoader.Data.Count;
	}

	public static TollgatePageInfo getPageConfigs(int tollgateKey)
	{
		// The key is an array index, not a dictionary key; a key beyond the tollgate count throws,
		// and so does any call before pages is published.
		return pages [tollgateKey];
	}

	public static pagetInfo[] ignorPagesDlg(List<tollgatePageConfig> pageList){
		List<pagetInfo> result = new List<pagetInfo> ();
		foreach (var p in pageList) {
			// Keeps every page whose game is not dlg, in list order, wrapping each in a pagetInfo.
			if (p.game != "dlg") {
				result.Add (new pagetInfo (p));
			}
		}
		return result.ToArray();
	}

	public static string[] getGameParemStrs(this tollgatePageConfig self){
		// An empty or missing value is only logged; execution carries on, and an empty value
		// splits into an empty array.
		if(self.gameparam == null || self.gameparam == string.Empty){
			Debug.LogError ("getGameParemStrs:" + self.key.ToString () + self.gameparam);
		}
		
		string[] result = self.gameparam.Split (new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries);
		return result;
	}

	public static int[] getGameParems(this tollgatePageConfig self){

		if(self.gameparam == null || self.gameparam == string.Empty){
			Debug.LogError ("getGameParems:" + self.key.ToString () + self.gameparam);
		}

		string[] ss = self.gameparam.Split (new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries);
		// Each comma-separated piece must be an integer; "3,5" gives [3,5] and any other piece
		// throws FormatException.
		return Array.ConvertAll<string, int> (ss,s=>Convert.ToInt32(s));
	}

	public static int getGameParam(this tollgatePageConfig self){
		int result;
		try {
			// Reads the whole value as one integer. On failure it logs and returns -1, which
			// cannot be told apart from a stored -1; Convert.ToInt32 turns a null string into 0.
			result = Convert.ToInt32 (self.gameparam);
		} catch (System.Exception) {
			Debug.LogError("game param error:"+self.gameparam);
			return -1;
		}
		return result;
	}

	#endregion

	#region 角色属性等级经验列表

	//根据魅力类型和当前等级获得升级经验
	public static int getLVUpExp(CharmType ct, int lv){
		// Builds all three tables on the first call; getLvAndNextExp contains the same build, so
		// whichever runs first fills them.
		if(urExpList == null){
			int count = feelLevelExpConfigLoader.Data.Count;
			urExpList = new int[count];
			srExpList = new int[count];
			rExpList = new int[count];
			int i=0;
			foreach(var cfg in feelLevelExpConfigLoader.Data.Values){
				urExpList[i] = cfg.UR;
				srExpList[i] = cfg.SR;
				rExpList[i] = cfg.R;
				i++;
			}
		}

		// Level 0, or a level past the table, gives the 999999 sentinel; otherwise level n reads
		// index n-1, so lv 1 with UR returns urExpList[0].
		if (lv == 0 || lv > urExpList.Length) {
			return 999999;
		}
		switch (ct) {
		case CharmType.UR:
			return urExpList [lv-1];
		case CharmType.SR:
			return srExpList [lv-1];
		case CharmType.R:
			return rExpList [lv-1];
		default:
			// 魅力可能为空！
			return 999999;
		}
	}

	//经验(后面)查表得到下个等级升级经验和当前等级
	public static int[] getLvAndNextExp(CharmType ct, int countexp){

		CharmType ct_l = ct;
		int countexp_l = countexp;

		if (urExpList == null) {
			int count = feelLevelExpConfigLoader.Data.Count;
			urExpList = new int[count];
			srExpList = new int[count];
			rExpList = new int[count];
			int i=0;
			foreach(var cfg in feelLevelExpConfigLoader.Data.Values){
				urExpList[i] = cfg.UR;
				srExpList[i] = cfg.SR;
				rExpList[i] = cfg.R;
				i++;
			}
		}


		// Each table is treated as ascending totals. The result is the index i with table[i] <=
		// exp < table[i+1], returned as {i, table[i], table[i+1]}. For a table [0,100,300], exp
		// 150 returns {1,100,300}.
		if(ct_l == CharmType.UR){
			for(int i=0; i<urExpList.Length-1; i++){
				if(countexp_l >= urExpList[i] && countexp_l < urExpList[i+1]){
					return new int[]{i, urExpList[i], urExpList[i+1]};
				}
			}
		}else if(ct_l == CharmType.SR){
			for(int i=0; i<srExpList.Length-1; i++){
				if(countexp_l >= srExpList[i] && countexp_l < srExpList[i+1]){
					return new int[]{i, srExpList[i], srExpList[i+1]};
				}
			}
		}else {
			for(int i=0; i<rExpList.Length-1; i++){
				if(countexp_l >= rExpList[i] && countexp_l < rExpList[i+1]){
					return new int[]{i, rExpList[i], rExpList[i+1]};
				}
			}
		}
		// Experience below the first entry or at or above the last one matches no pair and gets
		// this fixed triple.
		return new int[]{100, 100000, 10000000};
	}
	#endregion

	#region role role_*.json

	public static bool isRoleKey(int key){
		// Any key below 300 counts as a role key, so 299 is true, 300 is false and negative keys
		// are true.
		if(key < 300 ) return true;
		return false;
	}

	#endregion

	#region commodity
	public static CommodityType getType(this commodityConfig self){
		// The match is exact and case-sensitive; any other string, null included, maps to
		// CommodityType.None.
		switch (self.type) {
		case "SP":
			return CommodityType.SP;
		case "RW":
			return CommodityType.RW;
		case "TS":
			return CommodityType.TS;
		case "L0":
			return CommodityType.L0;
		case "L40":
			return CommodityType.L40;
		case "L60":
			return CommodityType.L60;
		case "L80":
			return CommodityType.L80;
		}
		return CommodityType.None;
	}
	// 解锁等级
	public static int getUnlockLV(this commodityConfig self){
		// The L types give their unlock level, and every other type gets 1000.
		switch (self.type) {
		case "L0":
			return 0;
		case "L40":
			return 40;
		case "L60":
			return 60;
		case "L80":
			return 80;
		default:
			return 1000;
		}
	}

	// 皮肤的下标
	public static int getPifuIndex(this commodityConfig self){

		try{
			// A non-numeric iconres is logged with the key and falls back to 0, the same value as
			// a real index 0; the bare catch traps every exception.
			return Convert.ToInt32 (self.iconres);
		}catch{
			Debug.LogError ("pf:"+self.iconres + ","+self.key);
			return 0;
		}
	}

	public static  int getPifuRoleKey(this commodityConfig self){
		try{
			// Reads charmtype as an integer, with 0 on failure.
			return Convert.ToInt32 (self.charmtype);
		}catch(System.Exception){
			Debug.LogError("pf:"+self.iconres + ","+self.key);
			return 0;
		}
	}

	public static bool getPifuIsShowInTaobao(this commodityConfig self){
		// Any nonzero chouka, negative values included, counts as shown.
		if (self.chouka == 0) {
			return false;
		}
		return true;
	}
	#endregion
	/// <summary>
	/// date相关
	/// </summary>

	//根据角色魅力类型返回连招总数组。
	public static dateConfig[] getRoleDateAll(string charmtype){
		List<dateConfig> URL = new List<dateConfig>();
		List<dateConfig> SRL = new List<dateConfig> ();
		List<dateConfig> RL = new List<dateConfig> ();

		// The cache is built once, testing only urdate. Names other than UR, SR and R are left
		// out. Every later call returns the same array objects, so changes made by a caller show
		// up for all callers.
		if (urdate == null) {
			foreach (var cfg in dateConfigLoader.Data.Values) {
				switch (cfg.name) {
				case "UR":
					URL.Add (cfg);
					break;
				case "SR":
					SRL.Add (cfg);
					break;
				case "R":
					RL.Add (cfg);
					break;
				}
			}
			
			urdate = URL.ToArray();
			srdate = SRL.ToArray();
			rdata = RL.ToArray();

		}
		switch (charmtype) {
		case "UR":
			return urdate;
		case "SR":
			return srdate;
		case "R":
			return rdata;
		default:
			// The caller gets null for any other charm type, and getRoleDataUnlocked then returns
			// an empty list.
			return null;
		}
	}
	/// <summary>
	/// 根据角色魅力类型来统计连招，根据等级进行解锁。并返回一个数组 。
	/// </summary>
	/// <returns>The role data unlocked.</returns>
	/// <param name="charmtype">Charmtype.</param>
	/// <param name="lv">Lv.</param>
	public static List<dateConfig> getRoleDataUnlocked(string charmtype, int lv){
		// Builds a new list on every call, so removing items from it leaves the cached arrays
		// unchanged.
		List<dateConfig> result = new List<dateConfig> ();
		var dc = getRoleDateAll (charmtype);
		if (dc == null) return result;
		foreach (var da in dc) {
			// A combo is unlocked when its level is at or below lv; with levels 1, 5, 10 and lv 5,
			// the first two are returned.
			if(da.level <= lv) {
				result.Add (da);
			}
		}
		return result;
	}

	private static dateConfig[] urdate = null;
	private static dateConfig[] srdate = null;
	private static dateConfig[] rdata = null;

	public static dateConfig[] getRoleDateRandom3(string charmtype, int lv){
		List<dateConfig> result = getRoleDataUnlocked (charmtype, lv);

		// Removes random entries until three remain, keeping the rest in their cached order; with
		// five unlocked, two are removed. Three or fewer unlocked make ii zero or negative, so
		// nothing is removed.
		for(int i=0, ii=result.Count - 3;i<ii ;++i){
			result.RemoveAt (UnityEngine.Random.Range (0, result.Count - 1));
		}

		return result.ToArray ();
	}
}

/// <summary>
/// One parsed entry from SplitConfigList; paramstrs stays null when the entry had no parameter
/// part.
/// </summary>
public class configPair
{
	public string key;
	public string[] paramstrs;
}

public class configList
{
	public configPair[] pairlist;
}
public static class ConfigHelp
{
	public static configList SplitConfigList(string str)
	{
		configList result = new configList();
		try
		{
			// Format is "key:a,b;key2". "hp:1,2;atk" yields {hp,[1,2]} and {atk,null}, and "a:b:c"
			// has three parts, so it keeps key a with null params.
			string[] pairstrs = str.Split( new char[]{ ';' }, StringSplitOptions.RemoveEmptyEntries );
			result.pairlist = new configPair[pairstrs.Length];
			
			for(int i=0;i<pairstrs.Length;i++){
				configPair pair = new configPair();
				string[] ss = pairstrs[i].Split( new char[]{ ':' }, StringSplitOptions.RemoveEmptyEntries );
				// An entry made only of colons splits into nothing, so ss[0] throws; the catch
				// below logs it and leaves that slot and every later one null.
				if(ss.Length==2){
					string[] paramstrs = ss[1].Split( new char[]{ ',' }, StringSplitOptions.RemoveEmptyEntries );
					pair.key = ss[0];
					pair.paramstrs = paramstrs;
				}else{
					pair.key = ss[0];
				}
				
				result.pairlist[i] = pair;
			}
		}
		catch (System.Exception e)
		{
			// On an exception the partly filled result is still returned; a null input leaves
			// pairlist null.
			Debug.LogError(e.ToString());
		}
		
		return result;
	}
}

[Serializable]
public class SerializableDictionary<TKey,TValue> : Dictionary<TKey,TValue>, IXmlSerializable {
	
	public SerializableDictionary() {}
	
	#region IXmlSerializable Members
	/// <summary>
	/// Writes one SerializableDictionary element per pair, holding a key and a value child.
	/// XmlSerializer writes the outer wrapper element itself, so it is not written here.
	/// </summary>
	public void WriteXml(System.Xml.XmlWriter write) {
		System.Xml.Serialization.XmlSerializer KeySerializer = new System.Xml.Serialization.XmlSerializer(typeof(TKey));
		System.Xml.Serialization.XmlSerializer ValueSerializer = new System.Xml.Serialization.XmlSerializer(typeof(TValue));
		
		foreach(KeyValuePair<TKey, TValue> kvPair in this)
		{

			write.WriteStartElement("SerializableDictionary");
			
			write.WriteStartElement("key");
			KeySerializer.Serialize(write,kvPair.Key);
			write.WriteEndElement();
			
			write.WriteStartElement("value");
			ValueSerializer.Serialize(write,kvPair.Value);
			write.WriteEndElement();

			write.WriteEndElement();
		}
	}
	
	public void ReadXml(System.Xml.XmlReader reader) {
		// Steps past the wrapper start element. An empty self-closing wrapper holds no entries.
		bool wasEmpty = reader.IsEmptyElement;
		// The wrapper start is consumed before the loop, and the loop stops at the wrapper's end
		// tag.
		reader.Read();
		if (wasEmpty) return;
		System.Xml.Serialization.XmlSerializer KeySerializer = new System.Xml.Serialization.XmlSerializer(typeof(TKey));
		System.Xml.Serialization.XmlSerializer ValueSerializer = new System.Xml.Serialization.XmlSerializer(typeof(TValue));
		while(reader.NodeType != System.Xml.XmlNodeType.EndElement)
		{
			// Must mirror WriteXml: an entry element holding key, then value, closed by two
			// end-element reads.
			reader.ReadStartElement("SerializableDictionary");
			
			reader.ReadStartElement("key");
			TKey key = (TKey)KeySerializer.Deserialize(reader);
			reader.ReadEndElement();
			
			reader.ReadStartElement("value");
			TValue value = (TValue)ValueSerializer.Deserialize(reader);
			reader.ReadEndElement();
			reader.ReadEndElement();
			
			// Add throws on a key that is already present, so a document with a repeated key fails
			// to load.
			this.Add(key,value);
			
			// Skips whitespace between entries so the NodeType test sees the next entry or the
			// wrapper end.
			reader.MoveToContent();
		}
		reader.ReadEndElement();
	}
	
	/// <summary>
	/// Returning null is the usual answer for IXmlSerializable types that declare no schema.
	/// </summary>
	public System.Xml.Schema.XmlSchema GetSchema() {
		return null;
	}
	
	#endregion
}


/// <summary>
/// 卡牌升星配置
/// </summary>
public class CardStarUp
{
	/// <summary>
	/// 需要碎片数量
	/// </summary>
	public int[] jinJieSuipian;

	/// <summary>
	/// 需要公德
	/// </summary>
	public int jinJieGongde;


	/// <summary>
	/// Always the first element of jinJieSuipian, so that array must hold at least one item or this
	/// getter throws.
	/// </summary>
	public int hechengSuiPian{
		get { return jinJieSuipian[0];}
	}
}
