/*
 * Forwards EventSystem pointer and drag events to public delegate fields, so other scripts attach
 * handlers through Get. Get returns the object's listener or adds one, so scripts on the same
 * object share these delegates and can overwrite each other's. Clicks pass only while
 * GameController.Instance.isInput is true, and m_AudioType plays first when set. Update turns a
 * press held over one second into onLongPress.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIEventListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerEnterHandler,
    IPointerExitHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public delegate void VoidDelegate(GameObject go);

    public delegate void VoidDelegateDrag(GameObject go, PointerEventData eventData);

    public delegate void voidDelegateEvent(PointerEventData da);

    public delegate void VoidDelegateClick();

    /// <summary>
    /// None means no click sound.
    /// </summary>
    public AudioSoundType m_AudioType = AudioSoundType.None;

    public VoidDelegateClick onClick;
    public VoidDelegate onClickGo;
    public VoidDelegateDrag onDown;
    public voidDelegateEvent onEnter;
    public VoidDelegate onExit;
    public voidDelegateEvent onUp;
    public VoidDelegateDrag onDragStart;
    public VoidDelegateDrag onDrag;
    public VoidDelegateDrag onDragEnd;
    public VoidDelegate onLongPress;
    private bool isUp = true;
    private float time;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null && GameController.Instance.isInput)
        {
            if (m_AudioType != AudioSoundType.None)
                AudioManager.Instance.PlayTempSound(m_AudioType);
            onClick();
        }
        // If both click delegates are set along with a sound, the sound plays twice per click.
        if (onClickGo != null && GameController.Instance.isInput)
        {
            if (m_AudioType != AudioSoundType.None)
                AudioManager.Instance.PlayTempSound(m_AudioType);
            onClickGo(gameObject);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
            onDown(gameObject, eventData);

        // Only the first down of a press records the time, so another pointer going down does not
        // restart the count.
        if (isUp)
            time = Time.realtimeSinceStartup;
        isUp = false;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null)
            onEnter(eventData);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null)
            onExit(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
            onUp(eventData);
        // Release cancels any pending long press.
        isUp = true;
        time = 0;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (onDragStart != null)
            onDragStart(gameObject, eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
            onDrag(gameObject, eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (onDragEnd != null)
            onDragEnd(gameObject, eventData);
    }

    public static UIEventListener Get(GameObject go, AudioSoundType clickAudio = AudioSoundType.None)
    {
        var listener = go.GetComponent<UIEventListener>();
        if (listener == null)
            listener = go.AddComponent<UIEventListener>();
        // A None argument leaves the current sound untouched, so an earlier choice survives calls
        // that omit clickAudio.
        if (clickAudio != AudioSoundType.None)
            listener.m_AudioType = clickAudio;
        return listener;
    }

    void Update()
    {
        if (!isUp)
        {
            if (onLongPress != null)
            {
                // realtimeSinceStartup ignores timeScale, so the hold is timed even while
                // timeScale is zero.
                if (Time.realtimeSinceStartup - time > 1f)
                {
                    onLongPress(gameObject);
                    // Marking isUp stops repeat calls while the pointer stays down; the next press
                    // starts a new count.
                    isUp = true;
                }
            }
        }
    }
}
