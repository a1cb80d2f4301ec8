/*
 * Builds a dictionary of firstRechargeRewardConfig rows from Config/firstRechargeReward on first
 * access. Each row holds an item and num pair under its key. Lookups of absent keys return null
 * and log an error by default.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class firstRechargeRewardConfig : ConfigDataBase {
	public int key;
	public int item;
	public int num;


    public firstRechargeRewardConfig(JsonData jdata) : base(jdata) {

	}
}

public class firstRechargeRewardConfigLoader {
	public static Dictionary<int, firstRechargeRewardConfig> Data = new Dictionary<int, firstRechargeRewardConfig>();

	static firstRechargeRewardConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/firstRechargeReward"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new firstRechargeRewardConfig(jdata[i]);
			// An entry without a key is stored under 0, replacing any earlier entry there.
			Data[t.key] = t;
		}
	}

	public static firstRechargeRewardConfig GetConfig(int key, bool logError = true) {
		firstRechargeRewardConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("firstRechargeRewardConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
