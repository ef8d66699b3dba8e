// Stand-in for the Unity engine (UnityEngine): time, input, logging, application, saved prefs (a
// file in the save folder), resources, audio, camera, colliders and animators, only what src calls.
// The art and sound are missing, so sprites and clips are blank placeholders named by their path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        public static float realtimeSinceStartup { get; private set; }

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            time += dt;
            realtimeSinceStartup += dt;
        }

        internal static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            realtimeSinceStartup = 0f;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return s_Down.Contains(key);
        }

        /// <summary>
        /// Stand-in only: the host presses a key for the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            s_Down.Add(key);
        }

        internal static void EndFrame()
        {
            s_Down.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print(message?.ToString());
        }

        public static void LogWarning(object message)
        {
            Engine.Print(message?.ToString());
        }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        Japanese = 22,
        Korean = 23,
        ChineseSimplified = 40,
        ChineseTraditional = 41
    }

    public static class Application
    {
        /// <summary>
        /// Set by the host before the game starts: the save folder.
        /// </summary>
        public static string persistentDataPath { get; set; } = "save";

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        public static void OpenURL(string url)
        {
            Engine.Print("OpenURL: " + url);
        }

        public static void Quit()
        {
            Engine.Print("Quit");
            Engine.QuitRequested = true;
        }
    }

    /// <summary>
    /// Kept between starts, as Unity keeps them: in the file PlayerPrefs.txt of the save folder, a
    /// line "key TAB value" each, written whenever a value is set.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        public static bool HasKey(string key)
        {
            return s_Values.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            s_Values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, s_Values.Select(kv => kv.Key + "\t" + kv.Value));
        }

        /// <summary>
        /// Drops the values in memory and reads those the save folder keeps.
        /// </summary>
        internal static void Load()
        {
            s_Values.Clear();
            if (!File.Exists(FilePath))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] keyValue = line.Split('\t');
                s_Values[keyValue[0]] = int.Parse(keyValue[1]);
            }
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;

        public static int height { get; set; } = 1080;
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }

        public string text
        {
            get { return System.Text.Encoding.UTF8.GetString(bytes); }
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        /// <summary>
        /// Stand-in only: the folder of the game's Resources (src/Resources, copied beside the
        /// build).
        /// </summary>
        public static string Folder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        private static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();

        /// <summary>
        /// Stand-in only: builds the prefab at a path, inactive; set by the host. A loaded prefab
        /// is kept, as Unity keeps a loaded asset.
        /// </summary>
        public static Func<string, GameObject> PrefabBuilder { get; set; }

        public static T Load<T>(string path) where T : Object
        {
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(T) == typeof(TextAsset))
            {
                string file = new[] { ".json", ".txt", ".bytes" }
                    .Select(ext => Path.Combine(Folder, path + ext))
                    .FirstOrDefault(File.Exists);
                return file == null ? null : (T)(Object)new TextAsset { name = last, bytes = File.ReadAllBytes(file) };
            }
            if (typeof(T) == typeof(GameObject))
            {
                if (!s_Prefabs.TryGetValue(path, out GameObject prefab) || prefab == null)
                {
                    prefab = PrefabBuilder?.Invoke(path);
                    if (prefab != null)
                    {
                        prefab.m_PrefabPath = path;
                    }
                    s_Prefabs[path] = prefab;
                }
                return prefab == null ? null : (T)(Object)prefab;
            }
            T placeholder = (T)Activator.CreateInstance(typeof(T), true);
            placeholder.name = last;
            return placeholder;
        }
    }

    public class AudioSource : Behaviour
    {
        private bool m_Paused;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool mute { get; set; }

        public bool loop { get; set; }

        public bool playOnAwake { get; set; } = true;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Stand-in only: the clip last started by Play or PlayOneShot.
        /// </summary>
        public AudioClip lastPlayed { get; private set; }

        public void Play()
        {
            isPlaying = true;
            m_Paused = false;
            lastPlayed = clip;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            lastPlayed = oneShot;
        }

        public void Stop()
        {
            isPlaying = false;
            m_Paused = false;
        }

        public void Pause()
        {
            m_Paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            if (m_Paused)
            {
                isPlaying = true;
                m_Paused = false;
            }
        }
    }

    /// <summary>
    /// Maps screen pixels to world units one to one, with the world origin at the screen's centre.
    /// </summary>
    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0f);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x + Screen.width / 2f, position.y + Screen.height / 2f, 0f);
        }

        internal static Vector3 ScreenToWorld(Vector2 screenPoint, Camera cam)
        {
            return (cam ?? new Camera()).ScreenToWorldPoint(screenPoint);
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;

        public bool interactable { get; set; } = true;
    }

    public abstract class Collider2D : Behaviour
    {
        public abstract bool OverlapPoint(Vector2 point);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        public Vector2 offset { get; set; }

        public override bool OverlapPoint(Vector2 point)
        {
            Vector2 local = (Vector2)transform.InverseTransformPoint(point) - offset;
            return Mathf.Abs(local.x) <= size.x / 2f && Mathf.Abs(local.y) <= size.y / 2f;
        }
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = new Vector2[0];

        /// <summary>
        /// Even-odd rule: a point is inside when a ray from it crosses the outline an odd number of
        /// times.
        /// </summary>
        public override bool OverlapPoint(Vector2 point)
        {
            Vector2 p = transform.InverseTransformPoint(point);
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[i];
                Vector2 b = points[j];
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x)
                {
                    inside = !inside;
                }
            }
            return inside;
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// The newest enabled collider on an active object that holds the point, or null.
        /// </summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            return Engine.Objects
                .SelectMany(g => g.m_Components.OfType<Collider2D>())
                .LastOrDefault(c => c.isActiveAndEnabled && c.OverlapPoint(point));
        }
    }

    public class Material : Object
    {
        /// <summary>
        /// Stand-in only: the stencil settings StencilMaterial.Add recorded.
        /// </summary>
        public int stencilID;
        public int readMask;
        public int writeMask;
        public Rendering.StencilOp operation;
        public Rendering.CompareFunction compareFunction;
        public Rendering.ColorWriteMask colorWriteMask;
    }

    /// <summary>
    /// Stand-in only: an animation clip as a length and the events it sends.
    /// </summary>
    public class AnimationClip
    {
        public float length = 1f;
        public List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
    }

    /// <summary>
    /// Plays its clip from the start when enabled or told to, and while enabled and active sends
    /// the clip's events by SendMessage at their times.
    /// </summary>
    public class Animator : Behaviour
    {
        private float m_Time = -1f;

        /// <summary>
        /// Stand-in only: the clip the controller would play.
        /// </summary>
        public AnimationClip clip = new AnimationClip();

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            m_Time = normalizedTime * clip.length;
        }

        public void Rebind()
        {
            m_Time = 0f;
        }

        internal override void OnEngineEnable()
        {
            m_Time = 0f;
        }

        internal override void OnEngineUpdate()
        {
            if (m_Time < 0f || m_Time > clip.length)
            {
                return;
            }
            float from = m_Time;
            m_Time += Time.deltaTime;
            foreach (KeyValuePair<float, string> e in clip.events.ToArray())
            {
                if (e.Key > from && e.Key <= m_Time || (from == 0f && e.Key == 0f))
                {
                    gameObject.SendMessage(e.Value);
                    if (!isActiveAndEnabled)
                    {
                        return;
                    }
                }
            }
        }
    }
}
