/*
 * Loads Config/rechargeGift into rechargeGiftConfig records keyed by key when the loader is first
 * touched. A record carries name, BG and duration plus six numbered pairs, from rechargeId1 with
 * award1 to rechargeId6 with award6. ConfigDataBase fills each pair by field name, so a pair
 * absent from the JSON leaves its rechargeId at 0 and its award list null.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class rechargeGiftConfig : ConfigDataBase {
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
	public int rechargeId4;
	public List<int> award4;
	public int rechargeId5;
	public List<int> award5;
	public int rechargeId6;
	public List<int> award6;


    public rechargeGiftConfig(JsonData jdata) : base(jdata) {

	}
}

public class rechargeGiftConfigLoader {
	public static Dictionary<int, rechargeGiftConfig> Data = new Dictionary<int, rechargeGiftConfig>();

	static rechargeGiftConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/rechargeGift"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new rechargeGiftConfig(jdata[i]);
			Data[t.key] = t;
		}
	}

	public static rechargeGiftConfig GetConfig(int key, bool logError = true) {
		rechargeGiftConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("rechargeGiftConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
