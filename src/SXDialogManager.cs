/*
 * Lazily created, scene-persistent manager for native Android dialogs. Each Show method builds an
 * SXNativeDialog and calls a static Java method that displays it and returns an int ID. The dialog
 * is stored under that ID. OnSubmit and OnCancel receive the ID as a string, run the stored
 * handler with true or false, and remove the entry. DissmissDialog closes the dialog natively and
 * runs its handler with false. An ID that is not stored only logs a warning.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SXDialogManager : MonoBehaviour
{
    string DisLable;
    string OKLable;
    string CancelLable;

    private static SXDialogManager _instance;
    private Dictionary<int, SXNativeDialog> _delegates;

    /// <summary>
    /// The first access creates a hidden GameObject, sets up the labels and the ID map, and keeps
    /// it across scene loads; later accesses return that same instance.
    /// </summary>
    public static SXDialogManager SP
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("SXDialogManager").AddComponent<SXDialogManager>();
                _instance.hideFlags = HideFlags.HideInHierarchy;
                _instance._init();
                DontDestroyOnLoad(_instance);
            }
            return _instance;
        }
    }

    /// <summary>
    /// Has no body; calling SP.Init() still creates the instance through the getter.
    /// </summary>
    public void Init()
    {
    }

    private void _init()
    {
        // Chinese and ChineseSimplified get the Chinese labels; every other language gets English.
        if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese)
        {
            DisLable = "您喜欢这个游戏吗？请给这款游戏评分吧！";
            OKLable = "立刻评价";
            CancelLable = "残忍拒绝";
        }
        else
        {
            DisLable = "Do you like this game？Please rate this game！";
            OKLable = "OK";
            CancelLable = "Cancel";
        }
        _delegates = new Dictionary<int, SXNativeDialog>();
    }

    /// <summary>
    /// Clears and releases the ID-to-dialog map.
    /// </summary>
    void Destroy()
    {
        if (_delegates != null)
        {
            _delegates.Clear();
            _delegates = null;
        }
    }

    /// <summary>
    /// 显示一个原生对话框
    /// </summary>
    public SXNativeDialog ShowDialog(string title, string msg, Action<bool> handle)
    {
        SXNativeDialog nd = new SXNativeDialog(title, msg, "", "", handle);
        using (AndroidJavaClass jc = new AndroidJavaClass("com.sunmoon.sxnative.dialog.SXDialogManager"))
        {
            // The ID comes from the Java side; Dictionary.Add throws if that ID is already stored,
            // so IDs must not repeat while dialogs are open.
            nd.ID = jc.CallStatic<int>("SXShowDialog", title, msg);
            _delegates.Add(nd.ID, nd);
        }
        return nd;
    }

    /// <summary>
    /// 显示一个原生对话框.
    /// </summary>
    public SXNativeDialog ShowDialogClose(string title, string msg, string close, Action<bool> handle)
    {
        // The OK text is empty here; only the close text goes to Java.
        SXNativeDialog nd = new SXNativeDialog(title, msg, "", close, handle);
        using (AndroidJavaClass jc = new AndroidJavaClass("com.sunmoon.sxnative.dialog.SXDialogManager"))
        {
            nd.ID = jc.CallStatic<int>("SXShowDialogClose", title, msg, close);
            _delegates.Add(nd.ID, nd);
        }
        return nd;
    }
    public SXNativeDialog ShowDialogOK(string title, string msg, string ok, string close, Action<bool> handle)
    {
        SXNativeDialog nd = new SXNativeDialog(title, msg, ok, close, handle);
        using (AndroidJavaClass jc = new AndroidJavaClass("com.sunmoon.sxnative.dialog.SXDialogManager"))
        {
            nd.ID = jc.CallStatic<int>("SXShowDialogOK", title, msg, ok, close);
            _delegates.Add(nd.ID, nd);
        }
        return nd;
    }

    /// <summary>
    /// 消失对话框
    /// </summary>
    public void DissmissDialog(int id)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.sunmoon.sxnative.dialog.SXDialogManager"))
        {
            jc.CallStatic("SXDissmissDialog", id);
        }
        // The native dismiss runs even for an unknown ID; a known dialog's handler gets false, as
        // for a cancel.
        if(_delegates.ContainsKey(id))
        {
            _delegates[id].onClose(false);
            _delegates.Remove(id);
        }else{
            Debug.LogWarning("undefined id:" + id);
        }
    }

    public void OnSubmit(string idStr)
    {
        // int.Parse throws on text that is not a whole number: "7" gives 7, while "abc" throws.
        int id = int.Parse(idStr);
        if(_delegates.ContainsKey(id))
        {
            _delegates[id].onClose(true);
            _delegates.Remove(id);
        }else{
            Debug.LogWarning("undefined id:" + idStr);
        }
    }

    public void OnCancel(string idStr)
    {
        int id = int.Parse(idStr);
        
        if(_delegates.ContainsKey(id))
        {
            _delegates[id].onClose(false);
            _delegates.Remove(id);
        }else{
            Debug.LogWarning("undefined id:" + idStr);
        }
    }
}
