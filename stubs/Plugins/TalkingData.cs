// Stands in for the TalkingData game analytics SDK (TalkingDataGA, TDGA*): every call is written to the
// log through Debug.Log; nothing is sent anywhere.
using UnityEngine;

public static class TalkingDataGA
{
    /// <summary>
    /// OnStart only writes a log line here; in TalkingData it sets up the SDK with the app ID and
    /// channel.
    /// </summary>
    public static void OnStart(string appID, string channelId) { Record("OnStart", appID, channelId); }
    public static void OnEnd() { Record("OnEnd"); }
    public static void OnEvent(string actionId) { Record("OnEvent", actionId); }
    public static void OnEvent(string actionId, System.Collections.Generic.Dictionary<string, object> parameters) { Record("OnEvent", actionId, parameters == null ? "" : string.Join(",", parameters)); }
    public static void OnEvent0(string actionId) { Record("OnEvent0", actionId); }
    public static void OnEvent1(string actionId, string value) { Record("OnEvent1", actionId, value); }
    public static void OnEvent2(string actionId, string value1, string value2) { Record("OnEvent2", actionId, value1, value2); }

    internal static void Record(string call, params object[] args) { Debug.Log("TalkingData " + call + "(" + string.Join(", ", args) + ")"); }
}

public class TDGAAccount
{
    readonly string accountId;
    TDGAAccount(string accountId) { this.accountId = accountId; }
    public static TDGAAccount SetAccount(string accountId)
    {
        TalkingDataGA.Record("SetAccount", accountId);
        return new TDGAAccount(accountId);
    }
    public void SetAccountName(string accountName) { TalkingDataGA.Record("SetAccountName", accountId, accountName); }
    public void SetGameServer(string gameServer) { TalkingDataGA.Record("SetGameServer", accountId, gameServer); }
    public void SetLevel(int level) { TalkingDataGA.Record("SetLevel", accountId, level); }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { TalkingDataGA.Record("Mission.OnBegin", missionId); }
    public static void OnCompleted(string missionId) { TalkingDataGA.Record("Mission.OnCompleted", missionId); }
    public static void OnFailed(string missionId, string cause) { TalkingDataGA.Record("Mission.OnFailed", missionId, cause); }
}

public static class TDGAItem
{
    public static void OnUse(string item, int itemNumber) { TalkingDataGA.Record("Item.OnUse", item, itemNumber); }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        TalkingDataGA.Record("VirtualCurrency.OnChargeRequest", orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
    }
    public static void OnChargeSuccess(string orderId) { TalkingDataGA.Record("VirtualCurrency.OnChargeSuccess", orderId); }
}
