using System.Collections.Generic;
using LitJson;

/// <summary>
/// Texts by key from the table Localization/&lt;gameLanguage&gt;, read on first use.
/// </summary>
public static class LTLocalization
{
    private static Dictionary<string, string> texts;

    /// <summary>
    /// The text for key, or the key itself when the table has none.
    /// </summary>
    public static string GetText(string key)
    {
        if (texts == null)
        {
            string json = ResourcesManager.Instance.GetJson("Localization/" + GameController.Instance.gameLanguage);
            texts = json != "" ? JsonMapper.ToObject<Dictionary<string, string>>(json) : new Dictionary<string, string>();
        }
        string text;
        return texts.TryGetValue(key, out text) ? text : key;
    }
}
