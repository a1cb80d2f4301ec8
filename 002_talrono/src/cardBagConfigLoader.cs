/*
 * Holds the cardBag table as cardBagConfig records keyed by key. The static constructor fills it
 * once from the Config/cardBag text asset on first use of the loader, and GetConfig returns a
 * record or null.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class cardBagConfig : ConfigDataBase {
	public int key;
	public int type;
    public List<int> cardBag;
    public int weight;


    public cardBagConfig(JsonData jdata) : base(jdata) {

	}
}

public class cardBagConfigLoader {
	public static Dictionary<int, cardBagConfig> Data = new Dictionary<int, cardBagConfig>();

	static cardBagConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/cardBag"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new cardBagConfig(jdata[i]);
			// An entry with the same key overwrites an earlier one.
			Data[t.key] = t;
		}
	}

	public static cardBagConfig GetConfig(int key, bool logError = true) {
		cardBagConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("cardBagConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
