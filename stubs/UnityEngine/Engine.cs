// Stand-in for the Unity engine's player loop: the host drives frames with Engine.Tick. Not a Unity
// API; it is what the console host and the tests use to play the game.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<Object> s_ToDestroy = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Every line the game prints: logs, opened URLs, ads, dialogs.
        /// </summary>
        public static event Action<string> Output = Console.WriteLine;

        public static bool QuitRequested { get; internal set; }

        internal static IEnumerable<GameObject> Objects
        {
            get { return s_Objects.Where(g => !g.m_Destroyed); }
        }

        /// <summary>
        /// The objects at the top of the scene, in the order they were made.
        /// </summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return Objects.Where(g => g.transform.parent == null); }
        }

        public static void Print(string line)
        {
            Output?.Invoke(line);
        }

        internal static void Register(GameObject go)
        {
            s_Objects.Add(go);
        }

        /// <summary>
        /// Runs one frame: Start for new behaviours, Update, animators, coroutines, then the
        /// destroys asked for during the frame.
        /// </summary>
        public static void Tick(float deltaTime)
        {
            Time.Advance(deltaTime);
            Behaviour[] all = Objects.SelectMany(g => g.m_Components.OfType<Behaviour>()).ToArray();
            foreach (Behaviour b in all)
            {
                if (!b.m_Started && b.isActiveAndEnabled)
                {
                    b.m_Started = true;
                    b.Call("Start");
                }
            }
            foreach (Behaviour b in all)
            {
                if (b.m_Started && b.isActiveAndEnabled)
                {
                    b.OnEngineUpdate();
                }
            }
            foreach (MonoBehaviour b in all.OfType<MonoBehaviour>())
            {
                b.StepCoroutines();
            }
            Input.EndFrame();
            FlushDestroys();
        }

        internal static void ScheduleDestroy(Object obj)
        {
            s_ToDestroy.Add(obj);
        }

        private static void FlushDestroys()
        {
            while (s_ToDestroy.Count > 0)
            {
                Object obj = s_ToDestroy[0];
                s_ToDestroy.RemoveAt(0);
                if (obj.IsDestroyed)
                {
                    continue;
                }
                if (obj is GameObject go)
                {
                    DestroyTree(go);
                    go.transform.Detach();
                }
                else if (obj is Component c)
                {
                    DestroyComponent(c);
                }
                else
                {
                    obj.m_Destroyed = true;
                }
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.Children)
            {
                DestroyTree(child.gameObject);
            }
            foreach (Component c in go.m_Components.ToArray())
            {
                DestroyComponent(c);
            }
            go.m_Destroyed = true;
            s_Objects.Remove(go);
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                if (b.isActiveAndEnabled)
                {
                    b.Deactivate();
                }
                if (b.m_Awoken)
                {
                    b.Call("OnDestroy");
                }
            }
            c.m_Destroyed = true;
        }

        /// <summary>
        /// Applies a change that may turn objects under go on or off in the hierarchy, and calls
        /// Awake, OnEnable and OnDisable on the behaviours whose state changed.
        /// </summary>
        internal static void ChangeActivation(GameObject go, Action change)
        {
            List<Behaviour> behaviours = new List<Behaviour>();
            foreach (GameObject g in go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject))
            {
                behaviours.AddRange(g.m_Components.OfType<Behaviour>());
            }
            bool[] before = behaviours.Select(b => b.gameObject.activeInHierarchy).ToArray();
            change();
            for (int i = 0; i < behaviours.Count; i++)
            {
                Behaviour b = behaviours[i];
                bool after = b.gameObject.activeInHierarchy;
                if (b.IsDestroyed || before[i] == after)
                {
                    continue;
                }
                if (after)
                {
                    b.Activate();
                }
                else if (b.enabled && b.m_Awoken)
                {
                    b.Deactivate();
                }
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (s_Methods.TryGetValue((type, name), out MethodInfo found))
            {
                return found;
            }
            MethodInfo m = null;
            for (Type t = type; t != null && m == null; t = t.BaseType)
            {
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            }
            s_Methods[(type, name)] = m;
            return m;
        }

        /// <summary>
        /// Drops every object and the engine's own state, as a new start of the player does; the
        /// PlayerPrefs are read again from the save folder.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
            }
            s_Objects.Clear();
            s_ToDestroy.Clear();
            Time.Reset();
            PlayerPrefs.Load();
            QuitRequested = false;
        }
    }
}
