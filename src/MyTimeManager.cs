/*
 * Ticks every registered MyTime once per frame from a static list shared by all instances. Timers
 * advance only while an active manager component is running its Update.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyTimeManager : MonoBehaviour
{
    private static List<MyTime> timers = new List<MyTime>();

    public static void AddTimer(MyTime timer) {
        if (!timers.Contains(timer)) {
            timers.Add(timer);
        }
    }

    public static void RemoveTimer(MyTime timer) {
        timers.Remove(timer);
    }


    private void Update() {
        // Iterates over a copy, so timers that end and remove themselves during the loop do not
        // break the enumeration.
        foreach(var c in timers.ToArray()) {
            c.Update();
        }
    }

}
