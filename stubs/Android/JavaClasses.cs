// Stand-in for the Android (Java) side the game reaches by class name: the Unity activity class,
// the CyneVel plugin class and the native dialog class. They answer from what they are given and
// print what they are asked with Engine.Print. Calls from Java back into C# arrive on the main
// loop at the next update of a hidden object, as from a Java thread.
//
// Lines printed:
//   Analytics init: <config>            Analytics event: <eventID> <parameters as JSON>
//   Other SDK init: <config>            Other SDK call: <sdkName> <methodName>
//   Dialog <id>: [<title> - ]<msg>[ [<ok>]][ [<close>]]
//   Dialog <id> dismissed
// and the ad wrapper's lines (AdsWrapper.cs); ExiteGame quits through Application.Quit.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JavaSide
{
    public static class JavaClasses
    {
        private static readonly Dictionary<string, Type> s_Classes = new Dictionary<string, Type>
        {
            { "com.unity3d.player.UnityPlayer", typeof(UnityPlayer) },
            { "com.cynevel.sdk.CyneVel", typeof(CyneVelPlugin) },
            { "com.sunmoon.sxnative.dialog.SXDialogManager", typeof(NativeDialogs) }
        };

        public static Type Find(string className)
        {
            Type type;
            if (!s_Classes.TryGetValue(className, out type))
            {
                throw new TypeLoadException("java.lang.ClassNotFoundException: " + className);
            }
            return type;
        }
    }

    /// <summary>
    /// com.unity3d.player.UnityPlayer.
    /// </summary>
    public static class UnityPlayer
    {
        public static readonly object currentActivity = new object();

        /// <summary>
        /// Calls a method of the active object of that name, as Java messages the game.
        /// </summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            GameObject go = GameObject.Find(objectName);
            if (go != null)
            {
                go.SendMessage(methodName, message);
            }
        }
    }

    /// <summary>
    /// The CyneVel plugin class (CyneVel.Utils.CyneVelClassName).
    /// </summary>
    public static class CyneVelPlugin
    {
        public static AdsWrapper InitAds(string config, float scaleFactor, AndroidJavaProxy listener)
        {
            return new AdsWrapper(config, listener);
        }

        public static SdkObject InitAnalysis(string config)
        {
            return new SdkObject("Analytics", config);
        }

        public static SdkObject InitOtherSDK(string config)
        {
            return new SdkObject("Other SDK", config);
        }

        public static void ExiteGame()
        {
            Application.Quit();
        }

        public static string GetChannelName()
        {
            return "default";
        }
    }

    /// <summary>
    /// What InitAnalysis and InitOtherSDK return: prints what it gets.
    /// </summary>
    public class SdkObject
    {
        private readonly string m_Name;

        public SdkObject(string name, string config)
        {
            m_Name = name;
            Engine.Print(name + " init: " + config);
        }

        public void CustomEvent(string eventID, string parameters)
        {
            Engine.Print(m_Name + " event: " + eventID + " " + parameters);
        }

        public void CustomMethod(string sdkName, string methodName)
        {
            Engine.Print(m_Name + " call: " + sdkName + " " + methodName);
        }
    }

    /// <summary>
    /// The native dialog class: a dialog is printed and gets a new id. Click answers it as the
    /// player would, through the game's SXDialogManager object.
    /// </summary>
    public static class NativeDialogs
    {
        public static int LastID { get; private set; }

        public static int SXShowDialog(string title, string msg)
        {
            return Show(title, msg, "");
        }

        public static int SXShowDialogClose(string title, string msg, string close)
        {
            return Show(title, msg, " [" + close + "]");
        }

        public static int SXShowDialogOK(string title, string msg, string ok, string close)
        {
            return Show(title, msg, " [" + ok + "] [" + close + "]");
        }

        public static void SXDissmissDialog(int id)
        {
            Engine.Print("Dialog " + id + " dismissed");
        }

        /// <summary>
        /// The ok button (true) or the close button (false) of dialog id.
        /// </summary>
        public static void Click(int id, bool ok)
        {
            UnityPlayer.UnitySendMessage("SXDialogManager", ok ? "OnSubmit" : "OnCancel", id.ToString());
        }

        private static int Show(string title, string msg, string buttons)
        {
            LastID++;
            Engine.Print("Dialog " + LastID + ": " + (string.IsNullOrEmpty(title) ? "" : title + " - ") + msg + buttons);
            return LastID;
        }
    }

    /// <summary>
    /// Runs posted calls at its next Update, on a hidden object made on first use.
    /// </summary>
    public class JavaThread : MonoBehaviour
    {
        private static JavaThread s_Instance;
        private readonly List<Action> m_Posted = new List<Action>();

        public static void Post(Action action)
        {
            if (s_Instance == null)
            {
                GameObject go = new GameObject("JavaThread");
                go.hideFlags = HideFlags.HideInHierarchy;
                DontDestroyOnLoad(go);
                s_Instance = go.AddComponent<JavaThread>();
            }
            s_Instance.m_Posted.Add(action);
        }

        private void Update()
        {
            Action[] posted = m_Posted.ToArray();
            m_Posted.Clear();
            foreach (Action action in posted)
            {
                action();
            }
        }
    }
}
