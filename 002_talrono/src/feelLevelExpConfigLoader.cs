/*
 * Loads Config/feelLevelExp into feelLevelExpConfig records keyed by key when the loader is first
 * used. Each record holds a level LV and separate integer columns UR, SR and R. GetConfig returns
 * the record or null.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class feelLevelExpConfig : ConfigDataBase {
	public int key;
	public int LV;
	public int UR;
	public int SR;
	public int R;


    public feelLevelExpConfig(JsonData jdata) : base(jdata) {

	}
}

public class feelLevelExpConfigLoader {
	public static Dictionary<int, feelLevelExpConfig> Data = new Dictionary<int, feelLevelExpConfig>();

	static feelLevelExpConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/feelLevelExp"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new feelLevelExpConfig(jdata[i]);
			// When entries share a key, the last one wins.
			Data[t.key] = t;
		}
	}

	public static feelLevelExpConfig GetConfig(int key, bool logError = true) {
		feelLevelExpConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("feelLevelExpConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
