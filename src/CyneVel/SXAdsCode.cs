namespace CyneVel
{
    /// <summary>
    /// Result of showing an ad. Null (0) means no such unit or no ad system.
    /// </summary>
    public enum SXAdsCode
    {
        Null,
        None,
        OK,
        NoReady,
        NoPermission
    }
}
