// Stands in for the channel SDK's Unity side (YiJie SFOnlineUser / SFJSONObject) and the WebMediator web
// view plug-in. Off a device there is no SDK behind them: login and payment answers only ever come from
// the device, so none arrives here (unsigned, unpaid); the web view shows nothing.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

// A JSON object over a dictionary: nested objects come back as SFJSONObject, every other value as its text.
public class SFJSONObject
{
    readonly Dictionary<string, object> values = new Dictionary<string, object>();

    public SFJSONObject() { }
    public SFJSONObject(string json)
    {
        using (JsonDocument doc = JsonDocument.Parse(json)) Fill(doc.RootElement);
    }
    SFJSONObject(JsonElement e) { Fill(e); }
    void Fill(JsonElement e)
    {
        foreach (JsonProperty p in e.EnumerateObject())
            values[p.Name] = p.Value.ValueKind == JsonValueKind.Object ? new SFJSONObject(p.Value)
                : p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString()
                : p.Value.ValueKind == JsonValueKind.Null ? null
                : (object)p.Value.GetRawText();
    }

    public object get(string key) { return values.TryGetValue(key, out object v) ? v : null; }
    public void put(string key, object value) { values[key] = value; }
    public string toString() { return JsonSerializer.Serialize(ToPlain()); }
    Dictionary<string, object> ToPlain()
    {
        var plain = new Dictionary<string, object>();
        foreach (KeyValuePair<string, object> kv in values) plain[kv.Key] = kv.Value is SFJSONObject o ? o.ToPlain() : kv.Value;
        return plain;
    }
}

public class SFOnlineUser
{
    readonly string channelId, channelUserId, userName, token, productCode;
    public SFOnlineUser(long id, string channelId, string channelUserId, string userName, string token, string productCode)
    {
        this.channelId = channelId; this.channelUserId = channelUserId;
        this.userName = userName; this.token = token; this.productCode = productCode;
    }
    public string getChannelId() { return channelId; }
    public string getChannelUserId() { return channelUserId; }
    public string getUserName() { return userName; }
    public string getToken() { return token; }
    public string getProductCode() { return productCode; }
}

public class WebMediator : MonoBehaviour
{
    public void Show(string url) { Debug.Log("WebMediator: no web view off a device; not showing " + url); }
}
