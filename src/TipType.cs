/// <summary>
/// Kinds of tip for OpenTip, which opens a HintTip whatever the kind.
/// </summary>
public enum TipType
{
    HintTip,
}
