using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the scene as Unity would, runs frames at 30 a second of game time and
/// plays commands (tap, drag, wait, slide, key escape, quit) as pointer events and key presses;
/// look prints what the screen shows.
/// </summary>
public class ConsoleHost
{
    public const float FrameTime = 1f / 30f;

    private Camera m_Camera;
    private bool m_Quit;

    /// <summary>
    /// True after quit or once the game asked to quit.
    /// </summary>
    public bool Done
    {
        get { return m_Quit || Engine.QuitRequested; }
    }

    /// <summary>
    /// A new engine with the scene loaded and its first two frames run; saves go to saveFolder.
    /// </summary>
    public static ConsoleHost Start(string saveFolder)
    {
        // Before any game class is used: UtilPath reads the folder once.
        Application.persistentDataPath = Path.GetFullPath(saveFolder).TrimEnd('/', '\\');
        Engine.Reset();
        Resources.PrefabBuilder = Prefabs.Build;
        ConsoleHost host = new ConsoleHost();
        host.LoadScene();
        // The first frame opens the home screen; the second starts what it made (its buttons).
        host.Tick(2);
        return host;
    }

    private void LoadScene()
    {
        m_Camera = new GameObject("Main Camera").AddComponent<Camera>();
        // Serialized fields are set before Awake, as a scene loads.
        GameObject canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1920f, 1080f);
        FrameManager frames = canvas.AddComponent<FrameManager>();
        frames.canvas = canvas.AddComponent<Canvas>();
        frames.mainCamera = m_Camera;
        canvas.SetActive(true);
        new GameObject("GameController").AddComponent<GameController>();
        new GameObject("MyTimeManager").AddComponent<MyTimeManager>();
        new GameObject("UnityAdsMgr").AddComponent<UnityAdsMgr>();
    }

    /// <summary>
    /// Plays one command line, then prints and returns the state line. A command naming no active
    /// object prints so and changes nothing.
    /// </summary>
    public string Run(string commandLine)
    {
        string[] parts = commandLine.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        string error = parts.Length == 0 ? "empty command" : Do(parts[0], parts.Skip(1).ToArray());
        if (m_Quit)
        {
            return State();
        }
        if (error != null)
        {
            Engine.Print(error);
        }
        string state = State();
        Engine.Print(state);
        return state;
    }

    /// <summary>
    /// Runs the command; returns why it could not, or null.
    /// </summary>
    private string Do(string command, string[] args)
    {
        GameObject go = args.Length > 0 ? OnTop(args[0]) : null;
        if ((command == "tap" || command == "drag" || command == "slide") && go == null)
        {
            return args.Length > 0 ? "no active object named " + args[0] : "usage: " + command + " NAME";
        }
        switch (command)
        {
            case "tap":
                Tap(go);
                Tick(1);
                return null;
            case "drag":
                GameObject target = args.Length > 1 ? OnTop(args[1]) : null;
                if (target == null)
                {
                    return args.Length > 1 ? "no active object named " + args[1] : "usage: drag NAME TARGET";
                }
                Drag(go, target);
                Tick(1);
                return null;
            case "wait":
                if (args.Length < 1 || !float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    return "usage: wait SECONDS";
                }
                Tick(Math.Max(1, (int)Math.Round(seconds / FrameTime)));
                return null;
            case "slide":
                Slider slider = go.GetComponentInChildren<Slider>();
                if (slider == null || args.Length < 2 || !float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
                {
                    return "usage: slide NAME VALUE (NAME holding a slider)";
                }
                slider.value = value;
                Tick(1);
                return null;
            case "key":
                if (args.Length < 1 || args[0] != "escape")
                {
                    return "usage: key escape";
                }
                Input.PressKey(KeyCode.Escape);
                Tick(1);
                return null;
            case "look":
                Look();
                return null;
            case "quit":
                m_Quit = true;
                return null;
            default:
                return "unknown command: " + command + " (tap, drag, wait, slide, key, look, quit)";
        }
    }

    /// <summary>
    /// The active objects in draw order: depth-first through the scene, a parent before its
    /// children, siblings in order; the last one drawn is on top.
    /// </summary>
    private static IEnumerable<GameObject> Drawn()
    {
        return Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject);
    }

    /// <summary>
    /// The active object of that name drawn on top, as a finger hits it; null when there is none.
    /// </summary>
    private static GameObject OnTop(string name)
    {
        return Drawn().LastOrDefault(g => g.name == name);
    }

    /// <summary>
    /// Prints a line for each active object, in draw order, that takes a tap or a drag, shows a
    /// text or a sprite, or holds a slider: its name, tap/drag, "text", sprite=name, value=v.
    /// </summary>
    private static void Look()
    {
        foreach (GameObject go in Drawn())
        {
            Behaviour[] own = go.GetComponentsInChildren<Behaviour>().Where(b => b.gameObject == go && b.isActiveAndEnabled).ToArray();
            List<string> parts = new List<string>();
            if (own.Any(b => b is UIEventListener l ? l.onClick != null || l.onClickGo != null : b is IPointerClickHandler))
            {
                parts.Add("tap");
            }
            if (own.OfType<UIEventListener>().Any(l => l.onDragEnd != null))
            {
                parts.Add("drag");
            }
            parts.AddRange(own.OfType<Text>().Where(t => t.text.Length > 0).Select(t => "\"" + t.text + "\""));
            parts.AddRange(own.OfType<Image>().Where(i => i.sprite != null).Select(i => "sprite=" + i.sprite.name));
            parts.AddRange(own.OfType<Slider>().Select(sl => "value=" + sl.value.ToString("0.##", CultureInfo.InvariantCulture)));
            if (parts.Count > 0)
            {
                Engine.Print("look: " + go.name + " " + string.Join(" ", parts));
            }
        }
    }

    /// <summary>
    /// The current frame, the open nodes and the items in the bar.
    /// </summary>
    public string State()
    {
        FrameManager frames = FrameManager.Instance;
        Frame frame = frames.CurrentFrame != null ? frames.CurrentFrame : frames.MainFrame;
        string nodes = string.Join(",", frames.GetComponentsInChildren<Node>().Select(n => n.name));
        string goods = MenuFrame.Instance != null
            ? string.Join(",", MenuFrame.Instance.goodsContent.Cast<Transform>().Select(t => t.name))
            : "";
        return "state: frame=" + (frame != null ? frame.name : "none") + " nodes=" + nodes + " goods=" + goods;
    }

    private void Tick(int frames)
    {
        for (int i = 0; i < frames && !Engine.QuitRequested; i++)
        {
            Engine.Tick(FrameTime);
        }
    }

    /// <summary>
    /// A click: down, up and click, each to the nearest object up the tree that handles it.
    /// </summary>
    public void Tap(GameObject go)
    {
        PointerEventData data = Pointer(go);
        Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
        Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
        Send<IPointerClickHandler>(go, h => h.OnPointerClick(data));
    }

    /// <summary>
    /// Presses go, drags it to target's screen position and lets go there.
    /// </summary>
    public void Drag(GameObject go, GameObject target)
    {
        PointerEventData data = Pointer(go);
        Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
        Send<IBeginDragHandler>(go, h => h.OnBeginDrag(data));
        Vector2 to = m_Camera.WorldToScreenPoint(target.transform.position);
        data.delta = to - data.position;
        data.position = to;
        Send<IDragHandler>(go, h => h.OnDrag(data));
        Send<IEndDragHandler>(go, h => h.OnEndDrag(data));
        Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
    }

    private PointerEventData Pointer(GameObject go)
    {
        Vector2 at = m_Camera.WorldToScreenPoint(go.transform.position);
        return new PointerEventData { position = at, pressPosition = at };
    }

    /// <summary>
    /// Calls the enabled handlers of the first object from go upwards that has one, as Unity's
    /// ExecuteEvents.ExecuteHierarchy does.
    /// </summary>
    private static void Send<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T[] handlers = t.GetComponentsInChildren<T>()
                .Where(h => ((Component)(object)h).gameObject == t.gameObject && (!(h is Behaviour b) || b.isActiveAndEnabled))
                .ToArray();
            if (handlers.Length > 0)
            {
                foreach (T h in handlers)
                {
                    call(h);
                }
                return;
            }
        }
    }
}
