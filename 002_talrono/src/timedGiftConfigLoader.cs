/*
 * Loads Config/timedGift into timedGiftConfig records keyed by key on first access. item and num
 * are separate int lists read by name, and nothing here checks that their lengths match. cost and
 * price are plain ints.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class timedGiftConfig : ConfigDataBase {
	public int key;
	public string name;
	public int duration;
	public List<int> item;
	public List<int> num;
	public int cost;
	public int price;


    public timedGiftConfig(JsonData jdata) : base(jdata) {

	}
}

public class timedGiftConfigLoader {
	public static Dictionary<int, timedGiftConfig> Data = new Dictionary<int, timedGiftConfig>();

	static timedGiftConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/timedGift"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new timedGiftConfig(jdata[i]);
			// A later entry with the same key replaces an earlier one.
			Data[t.key] = t;
		}
	}

	public static timedGiftConfig GetConfig(int key, bool logError = true) {
		timedGiftConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("timedGiftConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
