/*
 * Reads Config/equip once, on first use of the loader, into equipConfig records keyed by key.
 * ConfigDataBase converts each field by its declared type, so hp, ak and speed are read as
 * integers and luck as a float. GetConfig returns null for an absent key.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class equipConfig : ConfigDataBase {
	public int key;
	public int type;
	public int equiptype;
	public int order;
	public string name;
	public int hp;
	public int ak;
	public int speed;
	public float luck;
	public int commodityNum;
	public int expend;
	public int lvLimit;
	public string describe;


    public equipConfig(JsonData jdata) : base(jdata) {

	}
}

public class equipConfigLoader {
	public static Dictionary<int, equipConfig> Data = new Dictionary<int, equipConfig>();

	static equipConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/equip"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new equipConfig(jdata[i]);
			// Duplicate keys keep the last entry.
			Data[t.key] = t;
		}
	}

	public static equipConfig GetConfig(int key, bool logError = true) {
		equipConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("equipConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
