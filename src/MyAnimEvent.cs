using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Plays the Animator on its object; the clip's animation events call Event1 and EndEvent.
/// </summary>
public class MyAnimEvent : MonoBehaviour
{
    public Animator MyAnim;

    /// <summary>
    /// Shown when the animation ends.
    /// </summary>
    public List<GameObject> endShowGo = new List<GameObject>();

    public UnityAction onEvent1;

    public UnityAction onEndEvent;

    /// <summary>
    /// Shows the object and restarts its animation from the beginning.
    /// </summary>
    public void Play()
    {
        gameObject.SetActive(true);
        if (MyAnim == null)
        {
            MyAnim = GetComponent<Animator>();
        }
        MyAnim.enabled = true;
        MyAnim.Rebind();
    }

    /// <summary>
    /// Hides the object, which stops its animation before any later event.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Called by the clip's first animation event.
    /// </summary>
    public void Event1()
    {
        if (onEvent1 != null)
        {
            onEvent1();
        }
    }

    /// <summary>
    /// Called by the clip's last animation event.
    /// </summary>
    public void EndEvent()
    {
        foreach (GameObject go in endShowGo)
        {
            if (go != null)
            {
                go.SetActive(true);
            }
        }
        if (onEndEvent != null)
        {
            onEndEvent();
        }
    }
}
