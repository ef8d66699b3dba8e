/*
 * Static forwarder of custom analytics events to an adapter set by Init; events sent before Init
 * are dropped.
 */
using System.Collections.Generic;
using UnityEngine;

public class EXAnalysis
{
    private static IAnalysisAdapter m_AnalysisAdapter;

    public static void Init(IAnalysisAdapter adapter)
    {
        m_AnalysisAdapter = adapter;
    }

    public static void CustomEvent(string eventID, Dictionary<string, object> parameters)
    {
        if (m_AnalysisAdapter != null)
        {
            m_AnalysisAdapter.CustomEvent(eventID, parameters);
        }
    }
}
