// Stand-in for the game's prefab assets, which are not written as assets here: Resources.Load of a
// GameObject builds the prefab named by the path's last part from the game component of that name,
// one child per serialized reference field, named by the level scheme in a level (dN_x, swN_x) and
// after the field elsewhere. A level also gets Back, Mask and a collider zone for each UseTarget.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public static class Prefabs
{
    private const int MaxDepth = 3;
    private const int LevelCount = 30;
    private static readonly Assembly s_Game = typeof(Frame).Assembly;
    private static List<GoodsData> s_Goods;

    /// <summary>
    /// The prefab at path, inactive (Instantiate makes an active copy), or null when no game
    /// component is named like it.
    /// </summary>
    public static GameObject Build(string path)
    {
        string name = path.Substring(path.LastIndexOf('/') + 1);
        Type type = s_Game.GetTypes().FirstOrDefault(t => t.Name == name && !t.IsAbstract && typeof(MonoBehaviour).IsAssignableFrom(t));
        if (type == null)
        {
            return null;
        }
        GameObject root = new GameObject(name);
        root.SetActive(false);
        Component com = root.AddComponent(type);
        Builder builder = new Builder(root, com is LevelFrame ? name.Substring(name.IndexOf('_') + 1) : null);
        builder.Fill(com, root, 0);
        builder.AddZones();
        if (com is MainFrame)
        {
            // The rate button: an IChannelLink the home screen hands its link.
            builder.Child("rateBtn", root.transform).AddComponent<Button>().gameObject.AddComponent<RateOpenUrlScript>();
        }
        return root;
    }

    private class Builder
    {
        private readonly string m_Level;
        private readonly Transform m_Back;
        private readonly HashSet<string> m_Made = new HashSet<string>();
        private readonly List<string> m_Targets = new List<string>();
        private int m_Slot;

        /// <summary>
        /// level is the level number for a level prefab, else null.
        /// </summary>
        public Builder(GameObject root, string level)
        {
            m_Level = level;
            if (level == null)
            {
                return;
            }
            m_Back = Child("Back", root.transform).transform;
            ((RectTransform)m_Back).sizeDelta = new Vector2(3000f, 1080f);
            Child("Mask", root.transform);
            s_Goods = s_Goods ?? JsonMapper.ToObject<List<GoodsData>>(Resources.Load<TextAsset>("Goods")?.text ?? "[]");
            m_Targets = s_Goods.Where(g => g.IconID.StartsWith("d" + level + "_") && g.UseTarget != null)
                .SelectMany(g => g.UseTarget).Distinct().ToList();
        }

        /// <summary>
        /// Fills owner's serialized fields; host is the object owner lives on.
        /// </summary>
        public void Fill(object owner, GameObject host, int depth)
        {
            if (depth > MaxDepth)
            {
                return;
            }
            bool top = m_Level != null && owner is LevelFrame;
            foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.DeclaringType.Assembly != s_Game || f.IsInitOnly || !f.IsPublic || f.IsDefined(typeof(HideInInspector)))
                {
                    continue;
                }
                Type t = f.FieldType;
                Type elem = t.IsArray ? t.GetElementType()
                    : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
                string name = top ? LevelName(f.Name, typeof(Collider2D).IsAssignableFrom(t)) : f.Name;
                if (elem == typeof(float))
                {
                    // Page positions of a paged list.
                    f.SetValue(owner, new List<float> { 0f, -1920f, -3840f });
                }
                else if (elem == typeof(Vector3))
                {
                    // A path that keeps its object where it was placed.
                    Vector3 at = host.transform.localPosition;
                    f.SetValue(owner, new List<Vector3> { at, at });
                }
                else if (elem != null && Makeable(elem))
                {
                    int n = elem == typeof(Sprite) ? 10 : f.Name == "levelItemList" ? LevelCount : 3;
                    IList list = t.IsArray ? Array.CreateInstance(elem, n) : (IList)(f.GetValue(owner) ?? Activator.CreateInstance(t));
                    for (int i = 0; i < n; i++)
                    {
                        // Sprite lists hold the digits "0".."9", looked up by name.
                        object item = Make(elem, elem == typeof(Sprite) ? i.ToString() : name + i, host, top, depth);
                        if (t.IsArray)
                        {
                            list[i] = item;
                        }
                        else
                        {
                            list.Add(item);
                        }
                    }
                    f.SetValue(owner, list);
                }
                else if (Makeable(t))
                {
                    f.SetValue(owner, Make(t, name, host, top, depth));
                }
                else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute)) && t.Assembly == s_Game && !typeof(Delegate).IsAssignableFrom(t))
                {
                    object inst = f.GetValue(owner) ?? Activator.CreateInstance(t, true);
                    Fill(inst, host, depth + 1);
                    f.SetValue(owner, inst);
                }
            }
        }

        /// <summary>
        /// A BoxCollider2D zone under Back for each UseTarget of the level's items no field made.
        /// </summary>
        public void AddZones()
        {
            foreach (string zone in m_Targets.Where(z => !m_Made.Contains(z)))
            {
                Place(Child(zone, m_Back));
            }
        }

        public GameObject Child(string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent, false);
            return go;
        }

        private static bool Makeable(Type t)
        {
            return t == typeof(GameObject) || t == typeof(Sprite) || typeof(Component).IsAssignableFrom(t) && !t.IsAbstract;
        }

        /// <summary>
        /// d_x is dN_x and sw_x is swN_x in level N (d_x1 is dN_x when only dN_x is an item); a
        /// collider field naming a zone of the level (hk for swN_hk) is that zone.
        /// </summary>
        private string LevelName(string field, bool collider)
        {
            foreach (string prefix in new[] { "d_", "sw_" })
            {
                if (field.StartsWith(prefix))
                {
                    string name = prefix.TrimEnd('_') + m_Level + field.Substring(prefix.Length - 1);
                    // A second copy of a pickup (d_jt1 beside d_jt) with no item of its own is that item.
                    string copyOf = name.TrimEnd("0123456789".ToCharArray());
                    return !s_Goods.Any(g => g.IconID == name) && s_Goods.Any(g => g.IconID == copyOf) ? copyOf : name;
                }
            }
            string zone = "sw" + m_Level + "_" + field;
            return collider && m_Targets.Contains(zone) ? zone : field;
        }

        private object Make(Type t, string name, GameObject host, bool top, int depth)
        {
            if (t == typeof(Sprite))
            {
                return new Sprite { name = name };
            }
            if (t == typeof(Animator))
            {
                // On the owner's own object, where its events are sent: event 1 at the middle, the
                // end event at the end of a one-second clip.
                Animator anim = host.GetComponent<Animator>() ?? host.AddComponent<Animator>();
                anim.clip.events.Add(new KeyValuePair<float, string>(0.5f, nameof(MyAnimEvent.Event1)));
                anim.clip.events.Add(new KeyValuePair<float, string>(1f, nameof(MyAnimEvent.EndEvent)));
                return anim;
            }
            GameObject go = Child(name, top ? m_Back : host.transform);
            Component c = t == typeof(GameObject) ? null : go.GetComponent(t) ?? go.AddComponent(t);
            if (go.GetComponent<Graphic>() == null)
            {
                go.AddComponent<Image>();
            }
            if (top)
            {
                Place(go);
            }
            if (c != null && c.GetType().Assembly == s_Game)
            {
                Fill(c, go, depth + 1);
            }
            if (c is MyAnimEvent)
            {
                // An animation stays hidden until played.
                go.SetActive(false);
            }
            return (object)c ?? go;
        }

        /// <summary>
        /// Puts a scene object of the level on the next free place of a grid over Back, with a
        /// collider drags can find.
        /// </summary>
        private void Place(GameObject go)
        {
            m_Made.Add(go.name);
            go.transform.localPosition = new Vector3(-1400f + m_Slot % 14 * 200f, 400f - m_Slot / 14 * 200f, 0f);
            m_Slot++;
            if (go.GetComponent<Collider2D>() == null)
            {
                go.AddComponent<BoxCollider2D>().size = new Vector2(100f, 100f);
            }
        }
    }
}
