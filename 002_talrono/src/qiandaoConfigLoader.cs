/*
 * Builds the qiandao table from Config/qiandao on first access. Each entry holds an int commodity
 * and an int number and is stored under its key. GetConfig returns null for an absent key and logs
 * an error by default.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class qiandaoConfig : ConfigDataBase {
	public int key;
	public int commodity;
	public int number;


    public qiandaoConfig(JsonData jdata) : base(jdata) {

	}
}

public class qiandaoConfigLoader {
	public static Dictionary<int, qiandaoConfig> Data = new Dictionary<int, qiandaoConfig>();

	static qiandaoConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/qiandao"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new qiandaoConfig(jdata[i]);
			Data[t.key] = t;
		}
	}

	public static qiandaoConfig GetConfig(int key, bool logError = true) {
		qiandaoConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("qiandaoConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
