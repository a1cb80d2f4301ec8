/*
 * Parses Config/date into dateConfig records the first time the loader is accessed and stores them
 * in Data by key. ConfigDataBase reads each entry's fields by name, including the date text and
 * the numeric time, CD and exp.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class dateConfig : ConfigDataBase {
	public int key;
	public string name;
	public int level;
	public string date;
	public int time;
	public int CD;
	public int exp;


    public dateConfig(JsonData jdata) : base(jdata) {

	}
}

public class dateConfigLoader {
	public static Dictionary<int, dateConfig> Data = new Dictionary<int, dateConfig>();

	static dateConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/date"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new dateConfig(jdata[i]);
			Data[t.key] = t;
		}
	}

	/// <summary>
	/// Unknown keys yield null.
	/// </summary>
	public static dateConfig GetConfig(int key, bool logError = true) {
		dateConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("dateConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
