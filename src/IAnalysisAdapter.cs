using System.Collections.Generic;

/// <summary>
/// What EXAnalysis forwards its custom events to.
/// </summary>
public interface IAnalysisAdapter
{
    void CustomEvent(string eventID, Dictionary<string, object> parameters);
}
