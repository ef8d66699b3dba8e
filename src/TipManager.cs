/// <summary>
/// Shows tips over the current frame.
/// </summary>
public class TipManager
{
    private static TipManager ins;

    public static TipManager Instance
    {
        get
        {
            if (ins == null)
            {
                ins = new TipManager();
            }
            return ins;
        }
    }

    /// <summary>
    /// Shows text; closing the tip runs callback. A time above zero closes it after that many
    /// seconds.
    /// </summary>
    public void OpenTip(TipType type, string text, float time, CallBack callback)
    {
        HintTip tip = NodeManager.OpenNode<HintTip>();
        tip.Show(text, callback);
        if (time > 0f)
        {
            SetTimeout.add(time, delegate
            {
                if (tip != null && tip.gameObject.activeSelf)
                {
                    tip.Close();
                }
            });
        }
    }
}
