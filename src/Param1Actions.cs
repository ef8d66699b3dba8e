using System;
using System.Collections.Generic;

namespace Util
{
    /// <summary>
    /// Listeners taking one argument, called in the order they were added; nothing in the game adds
    /// one yet.
    /// </summary>
    public class Param1Actions<T>
    {
        private List<Action<T>> actions = new List<Action<T>>();

        public void Fire(T arg)
        {
            foreach (Action<T> action in actions.ToArray())
            {
                action(arg);
            }
        }
    }
}
