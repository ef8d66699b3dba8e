/*
 * Base window: Open and Close only toggle the GameObject, and FrameManager calls Close before
 * destroying a frame.
 */
using UnityEngine;

/// <summary>
/// 窗口基类
/// </summary>
public abstract class Frame : MonoBehaviour
{
    public virtual void Open()
    {
        this.gameObject.SetActive(true);
    }

    public virtual void Close()
    {
        this.gameObject.SetActive(false);
    }
}
