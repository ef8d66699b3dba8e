/*
 * Forwards custom analytics events to a Java wrapper object given at construction, calling its
 * CustomEvent method with the event ID and the parameters.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace CyneVel.Android
{
    public class SXAnalysisPluginAndroid : SXAnalysisPlugin
    {
        private AndroidJavaObject m_SXAnalysisWarpper;

        public SXAnalysisPluginAndroid(AndroidJavaObject SXAnalysisWarpper)
        {
            m_SXAnalysisWarpper = SXAnalysisWarpper;
        }

        /// <summary>
        /// The parameters cross to Java as one JSON object.
        /// </summary>
        public override void CustomEvent(string eventID, Dictionary<string, object> parameters)
        {
            // With no wrapper, the event is dropped without error.
            if (m_SXAnalysisWarpper != null)
            {
                m_SXAnalysisWarpper.Call("CustomEvent", eventID, JsonMapper.ToJson(parameters));
            }
        }
    }
}
