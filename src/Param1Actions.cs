using System;
using System.Collections.Generic;

namespace Util
{
    /// <summary>
    /// Listeners taking one argument, called in the order they were added.
    /// </summary>
    public class Param1Actions<T>
    {
        private List<Action<T>> actions = new List<Action<T>>();

        public void Add(Action<T> action)
        {
            actions.Add(action);
        }

        public void Remove(Action<T> action)
        {
            actions.Remove(action);
        }

        public void Fire(T arg)
        {
            foreach (Action<T> action in actions.ToArray())
            {
                action(arg);
            }
        }
    }
}
