namespace CyneVel
{
    /// <summary>
    /// Java class names the Android bridge binds to.
    /// </summary>
    public static class Utils
    {
        public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
        public const string CyneVelClassName = "com.cynevel.sdk.CyneVel";
        public const string SXADSListenerClassName = "com.cynevel.sdk.SXADSListener";
    }
}
