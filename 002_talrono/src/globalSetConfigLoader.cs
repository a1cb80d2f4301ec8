/*
 * Holds named global settings from Config/globalSet, keyed by a string key rather than an int.
 * Each record offers an int number, a float fp and a text param1 for callers to read as they need.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class globalSetConfig : ConfigDataBase {
	public string key;
	public int number;
	public float fp;
	public string param1;


    public globalSetConfig(JsonData jdata) : base(jdata) {

	}
}

public class globalSetConfigLoader {
	public static Dictionary<string, globalSetConfig> Data = new Dictionary<string, globalSetConfig>();

	static globalSetConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/globalSet"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new globalSetConfig(jdata[i]);
			// Every entry needs a key, since Dictionary throws on a null key.
			Data[t.key] = t;
		}
	}

	public static globalSetConfig GetConfig(string key, bool logError = true) {
		globalSetConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("globalSetConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
