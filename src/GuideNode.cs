/// <summary>
/// How to play; closed by its close button.
/// </summary>
public class GuideNode : Node
{
}
