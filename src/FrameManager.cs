/*
 * Manages the window on the Canvas: OpenFrame loads a prefab from Frames/ (or Frames/Levels/ for
 * levels), attaches it under the canvas, and only then destroys the current level and main frames.
 * Opening a LevelFrame records it, sets the current level from its name and shows banner and timed
 * interstitial ads; opening a MainFrame hides the banner. Init picks the CanvasScaler match mode
 * and the static scale from the screen aspect.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FrameManager : MonoBehaviour
{
    private static FrameManager instance;
    public Camera mainCamera;

    public LevelFrame CurrentFrame { get; set; }

    public Frame MainFrame { get; set; }

    public Canvas canvas;

    //缩放比例
    public static float canvasScale;

    //像素宽度
    public static int pixelWidth;

    //像素高度
    public static int pixelHeight;

    public static FrameManager Instance
    {
        get
        {
            if (instance == null)
            {
                // Looked up by the object named "Canvas"; OnDestroy clears the reference so a
                // reloaded scene finds it again.
                instance = GameObject.Find("Canvas").GetComponent<FrameManager>();
            }
            return instance;
        }
    }

    public void Init()
    {
        Vector2 value = GetComponent<CanvasScaler>().referenceResolution;
        // Aspects are compared as height over width: a screen taller than the reference matches
        // width, otherwise height. E.g. reference 1080x1920 (1.78) on a 1080x2400 screen (2.22)
        // matches width and canvasScale = 1080/1080 = 1.
        float referenceFloat = value.y / value.x;
        float newFloat = (Screen.height * 1f) / (Screen.width * 1f);
        GetComponent<CanvasScaler>().matchWidthOrHeight = newFloat > referenceFloat ? 0f : 1f;
        if (newFloat > referenceFloat)
        {
            canvasScale = Screen.width / value.x;
        }
        else
        {
            canvasScale = Screen.height / value.y;
        }
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    private Frame OpenFrameAc(string framePath, bool isLevel, Action finishCallback = null)
    {
        //创建窗口
        Frame frame = CreateFrame(framePath, isLevel);
        // Old frames are destroyed only after the new one loaded, so a failed load leaves them in
        // place and returns null.
        if (frame != null)
        {
            //关闭当前窗口
            DestroyCurrentFrame();
            //是否为关卡窗口
            if (frame as LevelFrame)
            {
                CurrentFrame = frame as LevelFrame;
                GameController.Instance.CurLevel = CurrentFrame.GetLevel();
                EXADSManager.ShowBanner(EXADSManager.BannerAdsID);
                //游戏启动超过3分钟后打开插屏
                if (Time.realtimeSinceStartup > 180)
                {
                    EXADSManager.ShowInterstitial();
                }
            }
            // Only a MainFrame is recorded among non-level frames; other frames are not tracked,
            // so a later open does not destroy them.
            if (!isLevel)
            {
                if (frame as MainFrame)
                {
                    EXADSManager.HideBanner(EXADSManager.BannerAdsID);
                    this.MainFrame = frame;
                }
            }

            frame.Open();
            if (finishCallback != null)
            {
                finishCallback();
            }
        }
        return frame;
    }

    private void DestroyCurrentFrame()
    {
        if (CurrentFrame != null)
        {
            DestroyFrame(CurrentFrame);
        }
        if (MainFrame != null)
        {
            DestroyFrame(MainFrame);
        }
    }

    private void DestroyFrame(Frame frame)
    {
        frame.Close();
        // Temporary effect sources are cleared with every destroyed frame so sounds it started
        // stop.
        AudioManager.Instance.ClearAllTempAudio();
        Destroy(frame.gameObject);
        System.GC.Collect();
    }

    private Frame CreateFrame(string frameName, bool isLevel = false)
    {
        if (string.IsNullOrEmpty(frameName))
        {
            return null;
        }

        //获取窗口脚本
        Frame frame = this.GetComponentInChildren<Frame>(true);

        // Level prefabs live under Frames/Levels/, others directly under Frames/.
        string basePath = isLevel ? "Levels/" : "";

        GameObject gameObj = ResourcesManager.Instance.GetGameObject(
            "Frames/" + basePath + frameName,
            frameName
        );

        if (gameObj)
        {
            UIUtils.AttachAndReset(gameObj, transform);
            frame = gameObj.GetComponent<Frame>();
        }
        else
        {
            return null;
        }
        // As first sibling it renders behind every other canvas child.
        frame.transform.SetAsFirstSibling();
        return frame;
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    /// <typeparam name="T">窗口的类型</typeparam>
    /// <param name="finishCallback">打开窗口完成时的回调效果</param>
    public T OpenFrame<T>(bool isLevel = false, Action finishCallback = null)
        where T : Frame
    {
        // The full type name is the prefab name, so the prefab must be named exactly after the
        // class.
        return (T)OpenFrameAc(this.GetFrameType<T>(), isLevel, finishCallback);
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    public Frame OpenFrame(string framePath, bool isLevel = false, Action finishCallback = null)
    {
        return OpenFrameAc(framePath, isLevel, finishCallback);
    }

    /// <summary>
    /// 获取窗口（不存在时返回null）
    /// </summary>
    /// <typeparam name="T">窗口的类型</typeparam>
    /// <returns></returns>
    public T GetFrame<T>()
        where T : Frame
    {
        // Only active frames are found, since inactive children are not included.
        return GetComponentInChildren<T>();
    }

    public void ResetFrame()
    {
        // Reopens the level by its object name, creating a new instance and destroying the current
        // one.
        OpenFrame(CurrentFrame.name, true);
    }

    private string GetFrameType<T>()
        where T : Frame
    {
        return typeof(T).ToString();
    }

    private void OnDestroy()
    {
        instance = null;
    }
}
