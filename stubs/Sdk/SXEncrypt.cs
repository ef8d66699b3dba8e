// Stand-in for the SDK's config decryptor (SunX.SXEncrypt). The SDK configs (SXADSCfg,
// SXAnalyticsCfg, SXOtherSDKCfg) are the maker's encrypted resources: none ships and no decoder is
// written, so DecryptToString refuses. With no config EXPluginSDKUtil skips each SDK quietly.
using System;

namespace SunX
{
    public static class SXEncrypt
    {
        public static string DecryptToString(byte[] data, byte[] key)
        {
            throw new NotSupportedException("The SDK configs are the maker's encrypted resources; no decoder is written.");
        }
    }
}
