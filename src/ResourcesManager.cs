using UnityEngine;

/// <summary>
/// Loads everything the game reads from Resources.
/// </summary>
public class ResourcesManager
{
    private static ResourcesManager ins;

    public static ResourcesManager Instance
    {
        get
        {
            if (ins == null)
            {
                ins = new ResourcesManager();
            }
            return ins;
        }
    }

    /// <summary>
    /// A new object built from the prefab at path, named name; null when there is none.
    /// </summary>
    public GameObject GetGameObject(string path, string name)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
        {
            return null;
        }
        GameObject go = Object.Instantiate(prefab);
        go.name = name;
        return go;
    }

    /// <summary>
    /// The text of the asset name, or "" when it is missing.
    /// </summary>
    public string GetJson(string name)
    {
        TextAsset text = Resources.Load<TextAsset>(name);
        return text != null ? text.text : "";
    }

    public Sprite GetSprite(string path)
    {
        return Resources.Load<Sprite>(path);
    }

    public AudioClip GetAudio(string name)
    {
        return Resources.Load<AudioClip>("Audio/" + name);
    }
}
