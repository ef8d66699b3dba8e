using UnityEngine;
using UnityEngine.UI;

public static class GameTool
{
    /// <summary>
    /// The component T on go, added when it has none.
    /// </summary>
    public static T GetCom<T>(GameObject go)
        where T : Component
    {
        T com = go.GetComponent<T>();
        if (com == null)
        {
            com = go.AddComponent<T>();
        }
        return com;
    }

    /// <summary>
    /// Loads the sprite at path into image, resizing the image to it when nativeSize is set.
    /// </summary>
    public static void SetImageSprite(Image image, string path, bool nativeSize)
    {
        image.sprite = ResourcesManager.Instance.GetSprite(path);
        if (nativeSize)
        {
            image.SetNativeSize();
        }
    }
}
