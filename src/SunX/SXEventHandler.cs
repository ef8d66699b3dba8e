namespace SunX
{
    /// <summary>
    /// Handler of a named event; tag is the event name.
    /// </summary>
    public delegate void SXEventHandler(string tag, params object[] args);
}
