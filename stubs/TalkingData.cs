// Stand-in for the TalkingData game analytics SDK (global namespace: TalkingDataGA, TDGAAccount,
// TDGAVirtualCurrency). Calls are accepted and logged with Debug.Log; nothing is sent anywhere.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) => Debug.Log("[TalkingData] start app " + appId + " channel " + channelId);

    public static void OnEvent(string actionId, Dictionary<string, object> parameters) =>
        Debug.Log("[TalkingData] event " + actionId + (parameters == null || parameters.Count == 0 ? "" :
            " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)) + "}"));

    /// The device's id as the SDK reports it: the device's unique identifier.
    public static string GetDeviceId() => SystemInfo.deviceUniqueIdentifier;
}

public class TDGAAccount
{
    readonly string accountId;
    TDGAAccount(string accountId) { this.accountId = accountId; }

    public static TDGAAccount SetAccount(string accountId)
    {
        Debug.Log("[TalkingData] account " + accountId);
        return new TDGAAccount(accountId);
    }

    public void SetGameServer(string gameServer) => Debug.Log("[TalkingData] account " + accountId + " server " + gameServer);
    public void SetLevel(int level) => Debug.Log("[TalkingData] account " + accountId + " level " + level);
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType) =>
        Debug.Log("[TalkingData] charge request " + orderId + " item " + iapId + " " + currencyAmount + " " + currencyType + " for " + virtualCurrencyAmount + " via " + paymentType);

    public static void OnChargeSuccess(string orderId) => Debug.Log("[TalkingData] charge success " + orderId);
}
