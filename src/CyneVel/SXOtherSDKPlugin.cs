/*
 * Base for extra SDK hooks; CustomMethod does nothing unless a subclass overrides it.
 */
using UnityEngine;

namespace CyneVel
{
    public abstract class SXOtherSDKPlugin
    {
        protected SXOtherSDKPlugin()
        {
        }

        public virtual void CustomMethod(string sdkName, string methodName)
        {

        }
    }
}
