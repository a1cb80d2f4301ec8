/*
 * Loads the gameClickConfig table from Config/gameClick into Data, keyed by key, when the loader
 * is first used. Rows carry seconds plus image, description and result-title strings.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class gameClickConfig : ConfigDataBase {
	public int key;
	public int seconds;
	public string imgres;
	public string describe;
	public string resultTitle;


    public gameClickConfig(JsonData jdata) : base(jdata) {

	}
}

public class gameClickConfigLoader {
	public static Dictionary<int, gameClickConfig> Data = new Dictionary<int, gameClickConfig>();

	static gameClickConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/gameClick"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new gameClickConfig(jdata[i]);
			Data[t.key] = t;
		}
	}

	/// <summary>
	/// Pass logError as false to look up a key without logging; a miss still returns null.
	/// </summary>
	public static gameClickConfig GetConfig(int key, bool logError = true) {
		gameClickConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("gameClickConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
