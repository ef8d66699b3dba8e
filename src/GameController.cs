using System;
using UnityEngine;

/// <summary>
/// The start of the game: sets up frames, data and the SDKs, then opens the home screen.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController Instance;

    /// <summary>
    /// Called on the back key.
    /// </summary>
    public static event Action EscapeButtonMethod;

    public int CurLevel;

    /// <summary>
    /// Clicks through UIEventListener are ignored while this is false.
    /// </summary>
    public bool isInput = true;

    public string gameLanguage = "en";

    public float UIScale
    {
        get { return FrameManager.canvasScale; }
    }

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        FrameManager.Instance.Init();
        DataManage.Instance.Init();
        EXPluginSDKUtil.Init("");
        FrameManager.Instance.OpenFrame<MainFrame>();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && EscapeButtonMethod != null)
        {
            EscapeButtonMethod();
        }
    }

    private void OnDestroy()
    {
        Instance = null;
        EscapeButtonMethod = null;
    }

    /// <summary>
    /// Opens the rating page of the platform's store.
    /// </summary>
    public void DianZan()
    {
        Application.OpenURL(Application.platform == RuntimePlatform.Android ? UtilPath.androidFavoURL : UtilPath.iosFavoURL);
    }

    /// <summary>
    /// Opens the store page of another game; the button is named by its app id.
    /// </summary>
    public void OtherGame(GameObject btn)
    {
        Application.OpenURL(UtilPath.androidOtherURL + btn.name);
    }
}
