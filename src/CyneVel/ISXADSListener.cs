namespace CyneVel
{
    /// <summary>
    /// Ad events from the platform plugin, each naming the ad ID.
    /// </summary>
    public interface ISXADSListener
    {
        void onAdLoaded(string adsID);

        void onAdFailedToLoad(string adsID, string errorReason);

        void onAdStarted(string adsID);

        void onAdOpened(string adsID);

        void onAdClosed(string adsID);

        void onAdLeftApplication(string adsID);

        void onAdRewarded(string adsID, string type, float amount);

        void onAdCompleted(string adsID);
    }
}
