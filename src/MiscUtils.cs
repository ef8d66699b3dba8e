using System.IO;

public static class MiscUtils
{
    /// <summary>
    /// Writes text to path, creating its folder first.
    /// </summary>
    public static void CreateTextFile(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
    }
}
