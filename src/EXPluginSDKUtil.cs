/*
 * Starts the plugin SDKs from encrypted configs stored as TextAssets in Resources, all decrypted
 * with the one key given to Init. Init stores the key bytes first, because each config step needs
 * them. It then sets up the base manager, the other-SDK config and analytics at once. The ads
 * adapter follows after a 0.1 second delay in a coroutine run on GameController. A missing config
 * asset skips just that part.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using SunX;
using CyneVel;
public class EXPluginSDKUtil{
    private static byte[] m_Key;

    public static void Init(string key)
    {
        m_Key =  Encoding.Default.GetBytes(key);
        CyneVelMgr.Init();
        _initOtherSDKCfg();
        _initAnalytics();
       GameController.Instance.StartCoroutine(delayInitADS());
    }

    /// <summary>
    /// 初始化其它SDK
    /// </summary>
    private static void _initOtherSDKCfg()
    {
        TextAsset otherCfg = Resources.Load<TextAsset>("SXOtherSDKCfg");
        if (otherCfg == null)
        {
            return;
        }
        CyneVelMgr.InitOtherSDK(SXEncrypt.DecryptToString(otherCfg.bytes,m_Key));
        // Escape is tied to the SDK's exit only when this config exists.
        GameController.EscapeButtonMethod += CyneVel.CyneVelMgr.ExiteGame;
    }

    private static void _initAnalytics()
    {
        TextAsset analyticsCfg = Resources.Load<TextAsset>("SXAnalyticsCfg");
        if (analyticsCfg == null)
        {
            return;
        }
        CyneVelMgr.InitAnalysis(SXEncrypt.DecryptToString(analyticsCfg.bytes, m_Key));
        EXAnalysis.Init(new EXAnalysisAdpater());
    }

    private static IEnumerator delayInitADS()
    {
        yield return new WaitForSeconds(0.1f);
        TextAsset ads = Resources.Load<TextAsset>("SXADSCfg");
        if (ads != null)
        {
            string str = SXEncrypt.DecryptToString(ads.bytes, m_Key);
            SXAdsToEXAdsAdpater adsAdpater = new SXAdsToEXAdsAdpater();
            // The scale passed is the reciprocal of UIScale, e.g. UIScale 2 gives 0.5; the last
            // flag is true on every platform except Android.
            adsAdpater.Init(str, 1f / GameController.Instance.UIScale, Application.platform != RuntimePlatform.Android);
            // EXADSManager gets the adapter only after it is initialized, so ad calls made before
            // this point do nothing.
            EXADSManager.Init(adsAdpater);
        }
    }
}
