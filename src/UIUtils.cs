using UnityEngine;

public static class UIUtils
{
    /// <summary>
    /// Makes go the last child of parent, at its origin with scale one.
    /// </summary>
    public static void AttachAndReset(GameObject go, Transform parent)
    {
        go.transform.SetParent(parent, false);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }
}
