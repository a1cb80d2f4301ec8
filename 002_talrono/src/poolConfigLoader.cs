/*
 * Loads Config/pool into poolConfig records keyed by key the first time the loader is used. Each
 * record carries type, two weights, a cardBag list of ints and a number. GetConfig returns null
 * for an unknown key.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class poolConfig : ConfigDataBase {
	public int key;
	public int type;
	public int weight;
	public int weight2;
	public List<int> cardBag;
	public int number;


    public poolConfig(JsonData jdata) : base(jdata) {

	}
}

public class poolConfigLoader {
	public static Dictionary<int, poolConfig> Data = new Dictionary<int, poolConfig>();

	static poolConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/pool"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new poolConfig(jdata[i]);
			// When keys repeat, the last entry wins.
			Data[t.key] = t;
		}
	}

	public static poolConfig GetConfig(int key, bool logError = true) {
		poolConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("poolConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
