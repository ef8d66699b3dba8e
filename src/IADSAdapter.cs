using UnityEngine;

/// <summary>
/// What EXADSManager needs from an ad system; SXAdsToEXAdsAdpater is the one in use.
/// </summary>
public interface IADSAdapter
{
    void ShowBanner(string adsID);

    void ShowBanner(string adsID, Vector2 pos, Camera camera);

    void HideBanner(string adsID);

    void ForceUpdatePosition(string adsID, int x, int y);

    bool AdsIsPermission(string adsID);

    bool AdsIsReady(string adsID);

    void PreLoadInterstitial();

    void PreLoadRewardedVideo();

    /// <summary>
    /// Returns a CyneVel.SXAdsCode as an int.
    /// </summary>
    int ShowInterstitial();

    int ShowRewardedVideo();
}
