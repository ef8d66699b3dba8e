/*
 * Holds a native dialog's texts, its manager-assigned ID and a one-shot result handler.
 */
using System;

public class SXNativeDialog
{
    public int ID;
    public string Title;
    public string Msg;

    public string Close;
    public string Ok;
    public Action<bool> Handle;

    public SXNativeDialog(string title, string msg,string ok, string close,Action<bool> handle)
    {
        // -1 marks a dialog not yet registered; Destroy does nothing while the ID stays -1.
        ID = -1;
        Title = title;
        Msg = msg;
        Ok = ok;
        Close = close;
        Handle = handle;
    }

    /// <summary>
    /// 销毁.
    /// </summary>
    public void Destroy()
    {
        if (ID == -1)
        {
            return;
        }
        SXDialogManager.SP.DissmissDialog(ID);
    }

    public void onClose(bool b)
    {
        if (Handle == null)
        {
            return;
        }
        Handle(b);
        // Clearing the handler makes a second close a no-op.
        Handle = null;
    }
}
