using LitJson;

public static class JsonDataExtensions
{
    /// <summary>
    /// The value under key as text, or null when the object has no such key.
    /// </summary>
    public static string TryGetString(this JsonData data, string key)
    {
        return data.ContainsKey(key) ? data[key].ToString() : null;
    }
}
