/*
 * Maps each key to an eventDateConfig built from one entry of the Config/eventDate JSON array,
 * loaded on first access to the loader. startTime stays a string, and nothing here parses it as a
 * time.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class eventDateConfig : ConfigDataBase {
	public int key;
	public string type;
	public int eventId;
	public string startTime;


    public eventDateConfig(JsonData jdata) : base(jdata) {

	}
}

public class eventDateConfigLoader {
	public static Dictionary<int, eventDateConfig> Data = new Dictionary<int, eventDateConfig>();

	static eventDateConfigLoader() {
		JsonData jdata = JsonMapper.ToObject(ConfigDataLoaderHelper.GetText("Config/eventDate"));
		int jCount = jdata.Count;
		for (int i = 0; i < jCount; i++) {
			var t = new eventDateConfig(jdata[i]);
			Data[t.key] = t;
		}
	}

	/// <summary>
	/// Logs and returns null on a miss unless logError is false.
	/// </summary>
	public static eventDateConfig GetConfig(int key, bool logError = true) {
		eventDateConfig data;
		if (Data.TryGetValue(key, out data)) {
			return data;
		} else {
			if (logError) {
				Debug.LogError(string.Format("eventDateConfig has no key: {0}", key));
			}
			return null;
		}
	}
}
