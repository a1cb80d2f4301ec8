/*
 * Keeps zhiBoConfig rows from Config/zhiBo in a dictionary keyed by key and filled on the loader's
 * first use. Each row has a name and an int price.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class zhiBoConfig : ConfigDataBase {
	public int key;
	public string name;
	public int price;


    public zhiBoConfig(JsonData jdata) : base(jdata) {

	}
}

public class zhiBoConfigLoader {
	public static Dictionary<int, zhiBoConfig> Data = new Dictionary<int, zhiBoConfig>();

	static zhiBoConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/zhiBo"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new zhiBoConfig(jdata[i]);
			Data[t.key] = t;
		}
	}

	/// <summary>
	/// Absent keys return null and log an error unless logError is false.
	/// </summary>
	public static zhiBoConfig GetConfig(int key, bool logError = true) {
		zhiBoConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("zhiBoConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
