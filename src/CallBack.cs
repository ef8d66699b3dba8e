/// <summary>
/// Callbacks with no argument and with one.
/// </summary>
public delegate void CallBack();

public delegate void CallBack<T>(T arg);
