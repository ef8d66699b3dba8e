// Stand-in for the Unity Ads service (UnityEngine.Advertisements): only what src calls. Ready once
// initialized; Show prints "Unity Ads show: <placement>" and reports Finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static bool s_Initialized;

        public static void Initialize(string gameId)
        {
            s_Initialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return s_Initialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Engine.Print("Unity Ads show: " + placementId);
            if (showOptions != null && showOptions.resultCallback != null)
            {
                showOptions.resultCallback(ShowResult.Finished);
            }
        }
    }
}
