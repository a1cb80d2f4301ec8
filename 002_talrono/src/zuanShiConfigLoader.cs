/*
 * Loads Config/zuanShi into zuanShiConfig records that hold money and zuanshi integers. The static
 * constructor builds the table once, keyed by key, when the loader is first used.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class zuanShiConfig : ConfigDataBase {
	public int key;
	public int money;
	public int zuanshi;

    public zuanShiConfig(JsonData jdata) : base(jdata) {

	}
}

public class zuanShiConfigLoader {
	public static Dictionary<int, zuanShiConfig> Data = new Dictionary<int, zuanShiConfig>();

	static zuanShiConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/zuanShi"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new zuanShiConfig(jdata[i]);
			// An entry with no key is stored under 0, and duplicate keys keep the last entry.
			Data[t.key] = t;
		}
	}

	public static zuanShiConfig GetConfig(int key, bool logError = true) {
		zuanShiConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("zuanShiConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
