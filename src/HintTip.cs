using UnityEngine.UI;

/// <summary>
/// A short message; closing it runs the callback it was shown with.
/// </summary>
public class HintTip : Node
{
    public Text text;

    private CallBack callBack;

    public void Show(string str, CallBack call)
    {
        text.text = str;
        callBack = call;
    }

    public override void Close(bool isOpenLast = true)
    {
        base.Close(isOpenLast);
        CallBack call = callBack;
        callBack = null;
        if (call != null)
        {
            call();
        }
    }
}
