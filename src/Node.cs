using UnityEngine;

/// <summary>
/// A panel over a frame, opened through NodeManager.
/// </summary>
public abstract class Node : MonoBehaviour
{
    public GameObject closeBtn;

    /// <summary>
    /// The node Close(true) shows again; set by NodeManager.
    /// </summary>
    internal Node lastNode;

    /// <summary>
    /// Runs once, when NodeManager makes the node.
    /// </summary>
    public virtual void Init()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = delegate
            {
                Close();
            };
        }
    }

    public virtual void Open()
    {
        gameObject.SetActive(true);
    }

    public virtual void Close(bool isOpenLast = true)
    {
        gameObject.SetActive(false);
        if (isOpenLast && lastNode != null)
        {
            lastNode.gameObject.SetActive(true);
        }
        lastNode = null;
    }
}
