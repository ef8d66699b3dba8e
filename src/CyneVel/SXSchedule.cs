using System;
using System.Collections.Generic;
using UnityEngine;

namespace CyneVel
{
    /// <summary>
    /// Calls functions from the main loop, on a hidden object made on first use: an entry every
    /// frame with the frame time, a timer every N seconds with N, until removed. A function and
    /// owner pair is held once, so adding it again starts it over.
    /// </summary>
    public class SXSchedule : MonoBehaviour
    {
        private class Entry
        {
            public Action<float> Fn;
            public object Owner;
            public float Interval;
            public float Elapsed;
        }

        private static SXSchedule _instance;
        public static SXSchedule SP
        {
            get
            {
                if (_instance == null)
                {
                    GameObject go = new GameObject("SXSchedule");
                    go.hideFlags = HideFlags.HideInHierarchy;
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<SXSchedule>();
                }
                return _instance;
            }
        }

        private List<Entry> m_Entries = new List<Entry>();

        public void AddScheduleEntry(Action<float> fn, object owner)
        {
            AddScheduleTimer(fn, owner, 0);
        }

        public void AddScheduleTimer(Action<float> fn, object owner, float seconds)
        {
            RemoveSchedule(fn, owner);
            m_Entries.Add(new Entry { Fn = fn, Owner = owner, Interval = seconds });
        }

        public void RemoveSchedule(Action<float> fn, object owner)
        {
            m_Entries.RemoveAll(e => e.Fn == fn && e.Owner == owner);
        }

        private void Update()
        {
            float dt = Time.deltaTime;
            foreach (Entry e in m_Entries.ToArray())
            {
                if (!m_Entries.Contains(e))
                {
                    continue;
                }
                if (e.Interval <= 0)
                {
                    e.Fn(dt);
                    continue;
                }
                e.Elapsed += dt;
                if (e.Elapsed >= e.Interval)
                {
                    e.Elapsed -= e.Interval;
                    e.Fn(e.Interval);
                }
            }
        }
    }
}
