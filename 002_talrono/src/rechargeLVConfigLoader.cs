/*
 * Reads Config/rechargeLV into rechargeLVConfig entries keyed by key on the loader's first use.
 * price is declared string, so it is read as text rather than a number.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class rechargeLVConfig : ConfigDataBase {
	public int key;
	public string name;
	public string price;


    public rechargeLVConfig(JsonData jdata) : base(jdata) {

	}
}

public class rechargeLVConfigLoader {
	public static Dictionary<int, rechargeLVConfig> Data = new Dictionary<int, rechargeLVConfig>();

	static rechargeLVConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/rechargeLV"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new rechargeLVConfig(jdata[i]);
			Data[t.key] = t;
		}
	}

	/// <summary>
	/// Returns null for a missing key, with a logged error unless logError is false.
	/// </summary>
	public static rechargeLVConfig GetConfig(int key, bool logError = true) {
		rechargeLVConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("rechargeLVConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
