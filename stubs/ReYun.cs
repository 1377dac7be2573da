// Stand-in for the ReYun (TrackingIO) attribution SDK's Unity class `Tracking` (global namespace).
// Calls are accepted and logged with Debug.Log; nothing is sent anywhere.
using UnityEngine;

public class Tracking
{
    public static Tracking Instance { get; } = new Tracking();

    public void init(string appKey, string channelId) => Debug.Log("[ReYun] init " + appKey + " channel " + channelId);
    public void register(string accountId) => Debug.Log("[ReYun] register " + accountId);
    public void login(string accountId) => Debug.Log("[ReYun] login " + accountId);
    public void setEvent(string eventName) => Debug.Log("[ReYun] event " + eventName);
    public void setTrackAppDuration(long duration) => Debug.Log("[ReYun] app duration " + duration);
    public void setDD(string transactionId, string currencyType, float currencyAmount) => Debug.Log("[ReYun] order " + transactionId + " " + currencyType + " " + currencyAmount);
    public void setTrackAdShow(string adPlatform, string adId) => Debug.Log("[ReYun] ad show " + adPlatform + " " + adId);
    public void setTrackAdClick(string adPlatform, string adId) => Debug.Log("[ReYun] ad click " + adPlatform + " " + adId);
}
