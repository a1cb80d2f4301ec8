/*
 * Reads Config/gameShoot on first access into gameShootConfig records keyed by key. gap and stop
 * are declared float, so ConfigDataBase reads them with the float converter, while the other
 * numbers are read as int. A field whose key is missing keeps its default.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class gameShootConfig : ConfigDataBase {
	public int key;
	public int type;
	public string runres;
	public string describe;
	public float gap;
	public float stop;
	public int timeslot;
	public int distrupting;


    public gameShootConfig(JsonData jdata) : base(jdata) {

	}
}

public class gameShootConfigLoader {
	public static Dictionary<int, gameShootConfig> Data = new Dictionary<int, gameShootConfig>();

	static gameShootConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/gameShoot"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new gameShootConfig(jdata[i]);
			// A later entry with the same key overwrites an earlier one.
			Data[t.key] = t;
		}
	}

	public static gameShootConfig GetConfig(int key, bool logError = true) {
		gameShootConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("gameShootConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
