/*
 * Passes an SDK name and a method name to the CustomMethod of a Java wrapper object given at
 * construction.
 */
using UnityEngine;

namespace CyneVel.Android
{
    public class SXOtherSDKPluginAndroid : SXOtherSDKPlugin
    {
        private AndroidJavaObject m_SXOtherSDKWarpper;

        public SXOtherSDKPluginAndroid(AndroidJavaObject SXOtherSDKWarpper)
        {
            m_SXOtherSDKWarpper = SXOtherSDKWarpper;
        }

        public override void CustomMethod(string sdkName, string methodName)
        {
            // A null wrapper makes the call do nothing.
            if (m_SXOtherSDKWarpper != null)
            {
                m_SXOtherSDKWarpper.Call("CustomMethod", sdkName, methodName);
            }
        }
    }
}
