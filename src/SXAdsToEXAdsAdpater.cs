/*
 * Adapts SXAdsManager to IADSAdapter, using the ad IDs held on EXADSManager. Init builds one
 * banner, one rectangle, one interstitial and one rewarded-video unit and hands them to the
 * manager. Until Init has run, every other call is ignored or returns false, or SXAdsCode.Null as
 * an int.
 */
using System.Collections.Generic;
using UnityEngine;

public class SXAdsToEXAdsAdpater : IADSAdapter
{
    private bool m_Init = false;

    /// <summary>
    /// Only the first call has any effect; later calls return at once, even with different
    /// arguments.
    /// </summary>
    public void Init(string adsConfig, float scaleFactor, bool isZhAds = false)
    {
        if(m_Init)
        {
            return;
        }
        List<CyneVel.SXAdsUnit> list = createSXAdsUnit(isZhAds);
        CyneVel.SXAdsManager.SP.Init(list, adsConfig, scaleFactor);
        m_Init = true;
    }

    public void ForceUpdatePosition(string adsID, int x, int y)
    {
        if(m_Init)
        {
            CyneVel.SXAdsManager.SP.ForceUpdatePosition(adsID, x, y);
        }
    }

    public void HideBanner(string adsID)
    {
        if (m_Init)
        {
            CyneVel.SXAdsManager.SP.HideAds(adsID);
        }
    }

    public void PreLoadInterstitial()
    {

    }

    public void PreLoadRewardedVideo()
    {

    }

    public void ShowBanner(string adsID)
    {
        if (m_Init)
        {
            CyneVel.SXAdsManager.SP.ShowAds(adsID);
        }
    }

    public void ShowBanner(string adsID, Vector2 pos, Camera camera)
    {
        if (m_Init)
        {
            CyneVel.SXAdsManager.SP.ShowAds(adsID, pos, camera);
        }
    }

    public bool AdsIsPermission(string adsID)
    {
        if (!m_Init)
        {
            return false;
        }

        return CyneVel.SXAdsManager.SP.AdsIsPermission(adsID);
    }

    public bool AdsIsReady(string adsID)
    {
        if (!m_Init)
        {
            return false;
        }

        return CyneVel.SXAdsManager.SP.AdsIsReady(adsID);
    }

    /// <summary>
    /// Returns the manager's SXAdsCode cast to int, so callers compare the result against those
    /// enum values.
    /// </summary>
    public int ShowInterstitial()
    {
        if (!m_Init)
        {
            return (int)CyneVel.SXAdsCode.Null;
        }
        return (int)CyneVel.SXAdsManager.SP.ShowAds(EXADSManager.InterstitialAdsID);
    }

    public int ShowRewardedVideo()
    {
        if (!m_Init)
        {
            return (int)CyneVel.SXAdsCode.Null;
        }
        return (int)CyneVel.SXAdsManager.SP.ShowAds(EXADSManager.RewardedvideoAdsID);
    }

    /// <summary>
    /// For Chinese ads on a device whose language is "zh-cn", appends "-zh" to the four static IDs
    /// on EXADSManager before the units are built. The units, and later ShowInterstitial and
    /// ShowRewardedVideo calls, then use the suffixed IDs.
    /// </summary>
    private List<CyneVel.SXAdsUnit> createSXAdsUnit(bool isZhAds = false)
    {
        if (isZhAds && "zh-cn" == EXHelpUtils.SystemLanguage)
        {
            EXADSManager.BannerAdsID += "-zh";
            EXADSManager.RectAdsID += "-zh";
            EXADSManager.InterstitialAdsID += "-zh";
            EXADSManager.RewardedvideoAdsID += "-zh";
        }

        List<CyneVel.SXAdsUnit> list = new List<CyneVel.SXAdsUnit>(4);
        list.Add(createBanner());
        list.Add(createRect());
        list.Add(createInterstitial());
        list.Add(createRewardedvideo());
        return list;
    }

    private CyneVel.SXBannerUnit createBanner()
    {
        return new CyneVel.SXBannerUnit(EXADSManager.BannerAdsID);
    }

    private CyneVel.SXBannerUnit createRect()
    {
        return new CyneVel.SXBannerUnit(EXADSManager.RectAdsID);
    }

    /// <summary>
    /// Manual interval mode: ShowInterstitial returns None until 180 has accumulated on the timer,
    /// and again after each OK show.
    /// </summary>
    private CyneVel.SXInterstitialUnit createInterstitial()
    {
        CyneVel.SXInterstitialUnit unit = new CyneVel.SXInterstitialUnit(EXADSManager.InterstitialAdsID);
        unit.Init(false, 180);
        return unit;
    }

    private CyneVel.SXRewardedvideoUnit createRewardedvideo()
    {
        return new CyneVel.SXRewardedvideoUnit(EXADSManager.RewardedvideoAdsID);
    }
}
