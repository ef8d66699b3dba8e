// Stand-in for the Unity engine (UnityEngine): the transform tree, with positions and scale but no
// rotation. Every object carries a RectTransform, as every object under a UI canvas does.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        private Transform m_Parent;
        private readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        internal List<Transform> Children
        {
            get { return m_Children.FindAll(t => !t.IsDestroyed); }
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value); }
        }

        public Vector3 lossyScale
        {
            get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            return position + Vector3.Scale(lossyScale, p);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 d = p - position;
            return new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
        }

        public void Translate(Vector3 translation)
        {
            position += translation;
        }

        /// <summary>
        /// Only the world position is kept when worldPositionStays is true; Unity also changes
        /// localScale (and rotation) so that the world scale stays, whereas this stub keeps
        /// localScale unchanged.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 world = position;
            Engine.ChangeActivation(gameObject, () =>
            {
                if (m_Parent != null)
                {
                    m_Parent.m_Children.Remove(this);
                }
                m_Parent = p;
                if (p != null)
                {
                    p.m_Children.Add(this);
                }
            });
            if (worldPositionStays)
            {
                position = world;
            }
            foreach (UI.MaskableGraphic g in GetComponentsInChildren<UI.MaskableGraphic>(true))
            {
                g.RecalculateMasking();
            }
        }

        internal void Detach()
        {
            m_Parent?.m_Children.Remove(this);
            m_Parent = null;
        }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.Children.Find(c => c.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        /// <summary>
        /// Without a parent this does nothing, whereas Unity reorders the root objects of the
        /// scene.
        /// </summary>
        public void SetAsFirstSibling()
        {
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
                m_Parent.m_Children.Insert(0, this);
            }
        }

        public void SetAsLastSibling()
        {
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
                m_Parent.m_Children.Add(this);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return Children.GetEnumerator();
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        /// <summary>
        /// The rect around the object's position, the pivot at its centre.
        /// </summary>
        public Rect rect
        {
            get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); }
        }

        /// <summary>
        /// Whether a world point lies inside this rect.
        /// </summary>
        internal bool ContainsWorld(Vector3 world)
        {
            Vector3 local = InverseTransformPoint(world);
            return rect.Contains(local);
        }
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            return rect.ContainsWorld(Camera.ScreenToWorld(screenPoint, cam));
        }
    }
}
