/*
 * Keeps every dwanweiConfig row of Config/dwanwei in a static dictionary keyed by key, built by
 * the static constructor on first access. Rows carry potint, name, icon and color, and color is
 * read as plain text.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class dwanweiConfig : ConfigDataBase {
	public int key;
	public int potint;
	public string name;
	public string icon;
	public string color;


    public dwanweiConfig(JsonData jdata) : base(jdata) {

	}
}

public class dwanweiConfigLoader {
	public static Dictionary<int, dwanweiConfig> Data = new Dictionary<int, dwanweiConfig>();

	static dwanweiConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/dwanwei"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new dwanweiConfig(jdata[i]);
			// An entry without a key field is stored under 0.
			Data[t.key] = t;
		}
	}

	public static dwanweiConfig GetConfig(int key, bool logError = true) {
		dwanweiConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("dwanweiConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
