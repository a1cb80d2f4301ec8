/*
 * Builds a table of dailyRechargeConfig records from Config/dailyRecharge when the loader is first
 * touched, keyed by each entry's key. Each record pairs three rechargeId values with the award
 * lists award1 to award3. An award key absent from the JSON leaves its list null.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class dailyRechargeConfig : ConfigDataBase {
	public int key;
	public string name;
	public string BG;
	public int duration;
	public int rechargeId1;
	public List<int> award1;
	public int rechargeId2;
	public List<int> award2;
	public int rechargeId3;
	public List<int> award3;


    public dailyRechargeConfig(JsonData jdata) : base(jdata) {

	}
}

public class dailyRechargeConfigLoader {
	public static Dictionary<int, dailyRechargeConfig> Data = new Dictionary<int, dailyRechargeConfig>();

	static dailyRechargeConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/dailyRecharge"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new dailyRechargeConfig(jdata[i]);
			// A later entry with the same key replaces an earlier one.
			Data[t.key] = t;
		}
	}

	public static dailyRechargeConfig GetConfig(int key, bool logError = true) {
		dailyRechargeConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("dailyRechargeConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
