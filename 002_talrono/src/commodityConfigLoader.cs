/*
 * Loads the Config/commodity JSON array into commodityConfig records keyed by key on first use of
 * the loader. ConfigDataBase fills each record by field name. CommodityView reads name, type,
 * charmtype and iconres from these records.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class commodityConfig : ConfigDataBase {
	public int key;
	public string type;
	public string charmtype;
	public string name;
	public int priceIn;
	public string iconres;
	public int bosskey;
	public int exp;
	public string describe;
	public int chouka;
	public List<int> source;
	public commodityConfig(JsonData jdata) : base(jdata) {

	}
}

public class commodityConfigLoader {
	public static Dictionary<int, commodityConfig> Data = new Dictionary<int, commodityConfig>();

	static commodityConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/commodity"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new commodityConfig(jdata[i]);
			Data[t.key] = t;
		}
	}

	/// <summary>
	/// Returns null for an unknown key, logging an error unless logError is false.
	/// </summary>
	public static commodityConfig GetConfig(int key, bool logError = true) {
		commodityConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("commodityConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
