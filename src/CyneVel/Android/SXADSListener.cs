using UnityEngine;

namespace CyneVel.Android
{
    /// <summary>
    /// Java calls these methods by name, so names and parameter lists must match the Java listener
    /// interface. They run on the calling Java thread. CyneVelMgr.ADSListener is set in
    /// SXAdsManager.Init.
    /// </summary>
    public class SXADSListener : AndroidJavaProxy
    {
        public SXADSListener() : base(Utils.SXADSListenerClassName)
        {

        }

        public void onAdLoaded(string adsID)
        {
            CyneVelMgr.ADSListener.onAdLoaded(adsID);
        }
        public void onAdFailedToLoad(string adsID, string errorReason)
        {
            CyneVelMgr.ADSListener.onAdFailedToLoad(adsID, errorReason);
        }
        public void onAdStarted(string adsID)
        {
            CyneVelMgr.ADSListener.onAdStarted(adsID);
        }

        public void onAdOpened(string adsID)
        {
            CyneVelMgr.ADSListener.onAdOpened(adsID);
        }

        public void onAdClosed(string adsID)
        {
            CyneVelMgr.ADSListener.onAdClosed(adsID);
        }
        public void onAdLeftApplication(string adsID)
        {
            CyneVelMgr.ADSListener.onAdLeftApplication(adsID);
        }
        public void onAdRewarded(string adsID, string type, float amount)
        {
            CyneVelMgr.ADSListener.onAdRewarded(adsID, type, amount);
        }
        public void onAdCompleted(string adsID)
        {
            CyneVelMgr.ADSListener.onAdCompleted(adsID);
        }
    }
}
