// Ad-service stand-in for the mobile ads package (Advertisements, GleyMobileAds): consent is kept
// in PlayerPrefs, banners and interstitials are printed, and a rewarded video calls back completed
// unless the host said no video is available.
using UnityEngine;
using UnityEngine.Events;

public enum BannerPosition { TOP, BOTTOM }
public enum BannerType { Banner, SmartBanner, Adaptive }

public class Advertisements
{
    const string ConsentKey = "UserConsent";
    static Advertisements instance;

    /// <summary>Whether a rewarded video is available; the host's "rewarded yes|no".</summary>
    public static bool RewardedVideoAvailable = true;

    public static Advertisements Instance { get { return instance ?? (instance = new Advertisements()); } }

    public bool UserConsentWasSet() { return PlayerPrefs.HasKey(ConsentKey); }

    public void SetUserConsent(bool accept)
    {
        PlayerPrefs.SetString(ConsentKey, accept ? "accept" : "deny");
        Debug.Log("[ads] consent " + (accept ? "given" : "refused"));
    }

    public void Initialize() { Debug.Log("[ads] initialised"); }

    public void ShowBanner(BannerPosition position, BannerType type = BannerType.Banner) { Debug.Log("[ads] banner shown " + position + " " + type); }

    public void HideBanner() { Debug.Log("[ads] banner hidden"); }

    public void ShowInterstitial() { Debug.Log("[ads] interstitial shown"); }

    public void ShowRewardedVideo(UnityAction<bool, string> completeMethod)
    {
        Debug.Log("[ads] rewarded video " + (RewardedVideoAvailable ? "watched" : "not available"));
        completeMethod(RewardedVideoAvailable, "StandInAds");
    }
}

namespace GleyMobileAds
{
    public static class ScreenWriter
    {
        public static void Write(object message) { Debug.Log("[ads screen] " + message); }
    }
}
