/*
 * Keeps a list of owner-and-handler pairs for each event name, shared through the one instance
 * that SP creates on first read. AddEvent clears the owner's earlier pair before appending, and
 * ExecuteEvent calls each handler with the event name and the given arguments.
 */
using System.Collections.Generic;
using SunX;

namespace CyneVel
{
    /// <summary>
    /// Named events. An owner holds at most one handler per event, so adding again replaces it.
    /// </summary>
    public class SXEventManager
    {
        private class Listener
        {
            public object Owner;
            public SXEventHandler Handler;
        }

        private static SXEventManager _instance;
        public static SXEventManager SP
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SXEventManager();
                }
                return _instance;
            }
        }

        private Dictionary<string, List<Listener>> m_Events = new Dictionary<string, List<Listener>>();

        public void AddEvent(string name, SXEventHandler handler, object owner)
        {
            // Removing first keeps the owner at one entry per name, and the new handler moves to
            // the end of the run order.
            RemoveEvent(name, owner);
            List<Listener> list;
            if (!m_Events.TryGetValue(name, out list))
            {
                list = new List<Listener>();
                m_Events.Add(name, list);
            }
            list.Add(new Listener { Owner = owner, Handler = handler });
        }

        public void RemoveEvent(string name, object owner)
        {
            List<Listener> list;
            if (m_Events.TryGetValue(name, out list))
            {
                // Owners are compared by reference; an unknown name or an owner with no entry
                // leaves the lists unchanged.
                list.RemoveAll(p => p.Owner == owner);
            }
        }

        /// <summary>
        /// Handlers run in the order added; one removed by an earlier handler does not run.
        /// </summary>
        public void ExecuteEvent(string name, params object[] args)
        {
            List<Listener> list;
            if (!m_Events.TryGetValue(name, out list))
            {
                return;
            }
            // Iterates a copy so handlers can change the list safely; a listener added during this
            // call first runs on the next one.
            foreach (Listener listener in list.ToArray())
            {
                if (list.Contains(listener))
                {
                    listener.Handler(name, args);
                }
            }
        }
    }
}
