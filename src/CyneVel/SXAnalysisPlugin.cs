/*
 * Base for analytics back ends; subclasses send a named event with its parameters.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyneVel
{
    public abstract class SXAnalysisPlugin
    {
        protected SXAnalysisPlugin()
        {
        }

        public abstract void CustomEvent(string eventID, Dictionary<string, object> parameters);
    }

}
