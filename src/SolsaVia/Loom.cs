/*
 * Runs actions queued from any thread on Unity's main loop. Initialize must first run on the main
 * thread to make the hidden runner, which survives scene loads; actions queued before it wait.
 * Each Update then takes the whole queue under the lock and calls every action with null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolsaVia
{
    /// <summary>
    /// Runs actions queued from any thread on the main loop, at the next Update of the hidden object
    /// Initialize makes.
    /// </summary>
    public class Loom : MonoBehaviour
    {
        private static Loom _instance;
        private static List<Action<object>> m_Queue = new List<Action<object>>();

        public static void Initialize()
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("Loom");
                go.hideFlags = HideFlags.HideInHierarchy;
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<Loom>();
            }
        }

        public static void QueueOnMainThread(Action<object> action)
        {
            lock (m_Queue)
            {
                m_Queue.Add(action);
            }
        }

        private void Update()
        {
            Action<object>[] actions;
            lock (m_Queue)
            {
                // Copying and clearing under the lock lets the actions run outside it. An action
                // that queues another cannot change the array being run, and the new action waits
                // for the next Update.
                actions = m_Queue.ToArray();
                m_Queue.Clear();
            }
            foreach (Action<object> action in actions)
            {
                action(null);
            }
        }
    }
}
