using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calls callbacks once after a delay in game time, ticked by a hidden object made on first use.
/// </summary>
public class SetTimeout : MonoBehaviour
{
    private class Entry
    {
        public float time;
        public CallBack callBack;
    }

    private static List<Entry> entries = new List<Entry>();

    private static SetTimeout runner;

    /// <summary>
    /// Calls callBack after seconds. With isOnly a pending call of the same callback is dropped
    /// first.
    /// </summary>
    public static void add(float seconds, CallBack callBack, bool isOnly = false)
    {
        if (runner == null)
        {
            GameObject go = new GameObject("SetTimeout");
            go.hideFlags = HideFlags.HideInHierarchy;
            DontDestroyOnLoad(go);
            runner = go.AddComponent<SetTimeout>();
        }
        if (isOnly)
        {
            remove(callBack);
        }
        entries.Add(new Entry() { time = Time.time + seconds, callBack = callBack });
    }

    public static void remove(CallBack callBack)
    {
        entries.RemoveAll(p => p.callBack == callBack);
    }

    public static void RemoveAll()
    {
        entries.Clear();
    }

    private void Update()
    {
        // A callback may add or remove entries; one removed by an earlier callback is skipped.
        foreach (Entry entry in entries.ToArray())
        {
            if (entry.time <= Time.time && entries.Remove(entry))
            {
                entry.callBack();
            }
        }
    }
}
