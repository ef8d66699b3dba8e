// Stand-in for the Unity engine's UI (UnityEngine.UI, .EventSystems, .Events, .Rendering,
// .SceneManagement): the members src calls. Nothing is drawn; masks and stencil materials are
// worked out as Unity would.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Rendering;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> m_Calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_Calls.Add(call);
        }

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }

        public void Invoke()
        {
            foreach (UnityAction call in m_Calls.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            m_Calls.Add(call);
        }

        public void RemoveAllListeners()
        {
            m_Calls.Clear();
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in m_Calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// FrameManager imports this namespace; nothing in src calls it.
    /// </summary>
    public static class SceneManager
    {
    }
}

namespace UnityEngine.Rendering
{
    public enum StencilOp
    {
        Keep = 0
    }

    public enum CompareFunction
    {
        NotEqual = 6
    }

    public enum ColorWriteMask
    {
        All = 15
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }

        public Vector2 delta { get; set; }

        public Vector2 pressPosition { get; set; }
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f);

        protected bool useLegacyMeshGeneration { get; set; }

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
        }
    }

    public class MaskableGraphic : Graphic
    {
        protected bool m_ShouldRecalculateStencil = true;
        protected Material m_MaskMaterial;
        protected int m_StencilValue;

        public bool maskable { get; set; } = true;

        /// <summary>
        /// Returns the base material unchanged; Unity's MaskableGraphic applies the stencil here,
        /// and in this program any such work comes from subclasses that override it.
        /// </summary>
        public virtual Material GetModifiedMaterial(Material baseMaterial)
        {
            return baseMaterial;
        }

        /// <summary>
        /// The stencil depth is worked out again on the next GetModifiedMaterial: called on enable,
        /// on a new parent and when a mask above turns on or off.
        /// </summary>
        public virtual void RecalculateMasking()
        {
            StencilMaterial.Remove(m_MaskMaterial);
            m_MaskMaterial = null;
            m_ShouldRecalculateStencil = true;
        }

        internal override void OnEngineEnable()
        {
            m_ShouldRecalculateStencil = true;
        }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }

        /// <summary>
        /// Empty body; Unity resizes the rect to the sprite's native pixel size.
        /// </summary>
        public void SetNativeSize()
        {
        }

        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
        {
            return true;
        }
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;

        protected virtual void Start()
        {
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick { get; } = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsActive() && interactable)
            {
                onClick.Invoke();
            }
        }
    }

    public class Slider : Selectable
    {
        private float m_Value;

        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp01(value);
                if (v != m_Value)
                {
                    m_Value = v;
                    onValueChanged.Invoke(v);
                }
            }
        }
    }

    public class Mask : UIBehaviour
    {
        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            return true;
        }

        internal override void OnEngineEnable()
        {
            MaskUtilities.NotifyStencilStateChanged(this);
        }

        internal override void OnEngineDisable()
        {
            base.OnEngineDisable();
            MaskUtilities.NotifyStencilStateChanged(this);
        }
    }

    public class CanvasScaler : UIBehaviour
    {
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);

        public float matchWidthOrHeight { get; set; }
    }

    public class VertexHelper
    {
        public void Clear()
        {
        }
    }

    public static class MaskUtilities
    {
        /// <summary>
        /// The outermost canvas above the transform.
        /// </summary>
        public static Transform FindRootSortOverrideCanvas(Transform start)
        {
            Transform root = null;
            for (Transform t = start; t != null; t = t.parent)
            {
                if (t.GetComponent<Canvas>() != null)
                {
                    root = t;
                }
            }
            return root;
        }

        /// <summary>
        /// Tells the maskable graphics under the mask's object that their stencil changed.
        /// </summary>
        public static void NotifyStencilStateChanged(Component mask)
        {
            foreach (MaskableGraphic g in mask.GetComponentsInChildren<MaskableGraphic>(true))
            {
                if (g.gameObject != mask.gameObject)
                {
                    g.RecalculateMasking();
                }
            }
        }

        /// <summary>
        /// Counts the active masks (with an active graphic) above the transform, up to and
        /// including stopAfter.
        /// </summary>
        public static int GetStencilDepth(Transform transform, Transform stopAfter)
        {
            int depth = 0;
            if (transform == stopAfter)
            {
                return depth;
            }
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                Mask mask = t.GetComponent<Mask>();
                Graphic graphic = t.GetComponent<Graphic>();
                if (mask != null && mask.IsActive() && graphic != null && graphic.IsActive())
                {
                    depth++;
                }
                if (t == stopAfter)
                {
                    break;
                }
            }
            return depth;
        }
    }

    public static class StencilMaterial
    {
        /// <summary>
        /// Every call builds a new material; Unity caches one shared material per matching set of
        /// arguments and returns baseMat itself when it is null, or when the stencil ID is zero and
        /// all colour channels are written.
        /// </summary>
        public static Material Add(Material baseMat, int stencilID, StencilOp operation, CompareFunction compareFunction, ColorWriteMask colorWriteMask, int readMask, int writeMask)
        {
            return new Material
            {
                name = baseMat?.name,
                stencilID = stencilID,
                operation = operation,
                compareFunction = compareFunction,
                colorWriteMask = colorWriteMask,
                readMask = readMask,
                writeMask = writeMask
            };
        }

        /// <summary>
        /// Empty body; Unity lowers the shared material's use count and destroys it once no user is
        /// left.
        /// </summary>
        public static void Remove(Material customMat)
        {
        }
    }
}
