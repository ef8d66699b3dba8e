/*
 * Static front for an ad adapter installed by Init; each method forwards its arguments to the
 * adapter unchanged. Before an adapter is set, show and hide calls do nothing, the checks return
 * false and the show calls return 0. The string IDs name the ad slots callers pass in, and
 * RewardedVideoOver_ADS is the event name AdsUtils listens on.
 */
using UnityEngine;

public class EXADSManager
{
    /// <summary>
    /// This is an event name, not an ad ID; AdsUtils subscribes with it around ShowRewardedVideo.
    /// </summary>
    public static readonly string RewardedVideoOver_ADS = "RewardedVideoOverADS";
    private static IADSAdapter m_ADSAdapter;

    public static string BannerAdsID = "banner";
    public static string RectAdsID = "rect";
    public static string InterstitialAdsID = "interstitial";
    public static string RewardedvideoAdsID = "rewardedvideo";

    /// <summary>
    /// Replaces any earlier adapter, so later calls go to the new one.
    /// </summary>
    public static void Init(IADSAdapter adapter)
    {
        m_ADSAdapter = adapter;
    }

    public static void ShowBanner(string adsID)
    {
        if (m_ADSAdapter != null)
        {
            m_ADSAdapter.ShowBanner(adsID);
        }
    }

    /// <summary>
    /// OverNode calls this overload with a RectTransform's world position and the main camera, so
    /// the banner can be placed over a UI box.
    /// </summary>
    public static void ShowBanner(string adsID, Vector2 pos, Camera camera)
    {
        if (m_ADSAdapter != null)
        {
            m_ADSAdapter.ShowBanner(adsID, pos, camera);
        }
    }

    public static void HideBanner(string adsID)
    {
        if (m_ADSAdapter != null)
        {
            m_ADSAdapter.HideBanner(adsID);
        }
    }

    public static void ForceUpdatePosition(string adsID, int x, int y)
    {
        if (m_ADSAdapter != null)
        {
            m_ADSAdapter.ForceUpdatePosition(adsID, x, y);
        }
    }

    public static bool AdsIsPermission(string adsID)
    {
        return m_ADSAdapter != null && m_ADSAdapter.AdsIsPermission(adsID);
    }

    public static bool AdsIsReady(string adsID)
    {
        return m_ADSAdapter != null && m_ADSAdapter.AdsIsReady(adsID);
    }

    public static void PreLoadInterstitial()
    {
        if (m_ADSAdapter != null)
        {
            m_ADSAdapter.PreLoadInterstitial();
        }
    }

    public static void PreLoadRewardedVideo()
    {
        if (m_ADSAdapter != null)
        {
            m_ADSAdapter.PreLoadRewardedVideo();
        }
    }

    /// <summary>
    /// Returns whatever int the adapter gives, or 0 when no adapter is set.
    /// </summary>
    public static int ShowInterstitial()
    {
        if (m_ADSAdapter != null)
        {
            return m_ADSAdapter.ShowInterstitial();
        }
        return 0;
    }

    public static int ShowRewardedVideo()
    {
        if (m_ADSAdapter != null)
        {
            return m_ADSAdapter.ShowRewardedVideo();
        }
        return 0;
    }
}
