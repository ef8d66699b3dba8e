using UnityEngine;

public static class NodeManager
{
    /// <summary>
    /// Opens the node T over the current frame (the level, else the home screen), loading
    /// Nodes/&lt;T&gt; only when that frame holds none, so the node goes with the frame.
    /// isHideLast hides the node open before; isOpenLast makes Close(true) show it again.
    /// </summary>
    public static T OpenNode<T>(bool isHideLast = false, bool isOpenLast = false)
        where T : Node
    {
        Frame frame = FrameManager.Instance.CurrentFrame;
        if (frame == null)
        {
            frame = FrameManager.Instance.MainFrame;
        }
        // The open node last in sibling order is the one on top.
        Node[] openNodes = frame.GetComponentsInChildren<Node>(false);
        Node last = openNodes.Length > 0 ? openNodes[openNodes.Length - 1] : null;
        T node = frame.GetComponentInChildren<T>(true);
        if (node == null)
        {
            string name = typeof(T).Name;
            GameObject go = ResourcesManager.Instance.GetGameObject("Nodes/" + name, name);
            if (go == null)
            {
                return null;
            }
            UIUtils.AttachAndReset(go, frame.transform);
            node = go.GetComponent<T>();
            node.Init();
        }
        else if (node.gameObject.activeSelf)
        {
            // Already open: only brought to the top.
            node.transform.SetAsLastSibling();
            return node;
        }
        if (isHideLast && last != null)
        {
            last.gameObject.SetActive(false);
        }
        node.lastNode = isOpenLast ? last : null;
        node.transform.SetAsLastSibling();
        node.Open();
        return node;
    }
}
