/*
 * Holds the Java plugin class and the plugin objects it creates, and exposes them to game code
 * through static members. Init looks up the current Unity activity and the plugin class by the
 * names in Utils. InitADS, InitAnalysis and InitOtherSDK each pass their config string to a static
 * Java method and wrap the returned Java object in the matching Android plugin. Each plugin
 * property stays null until its Init method has run.
 */
using UnityEngine;
using CyneVel.Android;

namespace CyneVel
{
    /// <summary>
    /// Static bridge to the Java plugin class. Init must run before any other call, since every
    /// Java call goes through m_CyneVelJavaClass and fails while it is null.
    /// </summary>
    public class CyneVelMgr
    {

        private static AndroidJavaClass m_CyneVelJavaClass;
        private static SXADSListener m_SXADSListener;
        private static AndroidJavaObject m_UnityActivity;
        private static SXADSPlugin m_SXADSPlugin;
        private static SXAnalysisPlugin m_SXAnalysisPlugin;
        private static SXOtherSDKPlugin m_SXOtherSDKPlugin;

        public static void Init()
        {
            // currentActivity is read as a static field of the Unity activity class and returned
            // as an object reference.
            m_UnityActivity = new AndroidJavaClass(Utils.UnityActivityClassName).GetStatic<AndroidJavaObject>("currentActivity");
            m_CyneVelJavaClass = new AndroidJavaClass(Utils.CyneVelClassName);
        }

        public static void SetAppPauseOnBackground(bool pause)
        {
        }

        public static void InitADS(string adsCfg, float scaleFactor)
        {
            // A new listener is made on every call and passed to Java with the config and scale
            // factor, so calling InitADS again replaces both the listener and the ad plugin.
            m_SXADSListener = new SXADSListener();
            m_SXADSPlugin = new SXADSPluginAndroid(m_CyneVelJavaClass.CallStatic<AndroidJavaObject>("InitAds", adsCfg, scaleFactor, m_SXADSListener));
        }

        public static void InitAnalysis(string analysisCfg)
        {
            m_SXAnalysisPlugin = new SXAnalysisPluginAndroid(m_CyneVelJavaClass.CallStatic<AndroidJavaObject>("InitAnalysis", analysisCfg));
        }

        public static void InitOtherSDK(string otherSDKCfg)
        {
            m_SXOtherSDKPlugin = new SXOtherSDKPluginAndroid(m_CyneVelJavaClass.CallStatic<AndroidJavaObject>("InitOtherSDK", otherSDKCfg));
        }

        public static void ExiteGame()
        {
            m_CyneVelJavaClass.CallStatic("ExiteGame");
        }

        public static string ChannelName
        {
            // Not cached, so each read makes a fresh static Java call.
            get { return m_CyneVelJavaClass.CallStatic<string>("GetChannelName"); }
        }

        /// <summary>
        /// Only stored here; nothing in this class links it to the listener that InitADS passes to
        /// Java.
        /// </summary>
        private static ISXADSListener m_ADSListener;
        public static ISXADSListener ADSListener
        {
            get { return m_ADSListener; }
            set { m_ADSListener = value; }
        }

        public static SXADSPlugin SXADSPlugin
        {
            get { return m_SXADSPlugin;}
        }

        public static SXAnalysisPlugin SXAnalysisPlugin
        {
            get { return m_SXAnalysisPlugin; }
        }

        public static SXOtherSDKPlugin SXOtherSDKPlugin
        {
            get { return m_SXOtherSDKPlugin; }
        }
    }
}
