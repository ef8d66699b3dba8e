/*
 * Forwards each analytics event unchanged to the plugin held in CyneVelMgr.SXAnalysisPlugin.
 */
using CyneVel;
using System.Collections.Generic;

public class EXAnalysisAdpater : IAnalysisAdapter
{
    public void CustomEvent(string eventID, Dictionary<string, object> parameters)
    {
        CyneVelMgr.SXAnalysisPlugin.CustomEvent(eventID, parameters);
    }
}
