/*
 * Level result panel. Open hides and wires the buttons and swaps the bottom banner for a rectangle
 * ad at adsBox. SetLevel records a pass, picks the clear or game-over art and plays the animation.
 * When that animation ends, the buttons appear and input is re-enabled. The rectangle ad is hidden
 * when the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
public class OverNode : Node
{
    public Image icon;
    public RectTransform adsBox;
    public GameObject resetBtn;
    public GameObject homeBtn;
    public GameObject nextBtn;
    public CommonAnimation anim;
    private bool isPass = false;
    public override void Open()
    {
        base.Open();
        // The buttons stay hidden until anim's size animation finishes, through sizeEndAction
        // below.
        ShowBtn(false);
        UIEventListener.Get(resetBtn, AudioSoundType.None).onClick = delegate
        {
            FrameManager.Instance.ResetFrame();
        };
        UIEventListener.Get(homeBtn, AudioSoundType.None).onClick = delegate
        {
            FrameManager.Instance.OpenFrame<MainFrame>();
        };
        UIEventListener.Get(nextBtn, AudioSoundType.None).onClick = delegate
        {
            NextLevel();
        };

        anim.sizeEndAction = delegate
        {
            ShowBtn(true);
            GameController.Instance.isInput = true;
        };

        EXADSManager.HideBanner(EXADSManager.BannerAdsID);
        EXADSManager.ShowBanner(EXADSManager.RectAdsID, adsBox.position, FrameManager.Instance.mainCamera);

    }

    private void OnDestroy()
    {
        EXADSManager.HideBanner(EXADSManager.RectAdsID);
    }

    public void SetLevel(bool pass, string iconStr)
    {
        isPass = pass;
        // On a pass, the level after CurLevel is unlocked and the current level is saved as
        // passed; a fail changes no saved data.
        if (isPass)
        {
            BarrierData data = DataManage.Instance.GetBarrierData();
            data.UpUnlockLevel(GameController.Instance.CurLevel + 1);
            DataManage.Instance.SetBarrierData(data);
            LevelData level = DataManage.Instance.levelList.Find(p => p.id == GameController.Instance.CurLevel);
            level.isPass = true;
            DataManage.Instance.SetLevelData(level);
        }
        GameTool.SetImageSprite(anim.GetComponent<Image>(), UtilPath.com + (isPass ? "btn_clear" : "btn_gameover"), false);
        GameTool.SetImageSprite(icon, UtilPath.over + iconStr, true);
        anim.Play();
    }

    private void ShowBtn(bool bo)
    {
        resetBtn.gameObject.SetActive(bo);
        homeBtn.gameObject.SetActive(bo);
        // Next is shown only for a pass, so SetLevel must set isPass before the animation ends.
        nextBtn.gameObject.SetActive(bo && isPass);
    }

    private void NextLevel()
    {
        int level = GameController.Instance.CurLevel + 1;
        // Example: with 20 entries in levelList, finishing level 20 gives 21, which shows the "The
        // End" tip and then opens the main frame; otherwise the frame for the next level opens.
        if (level > DataManage.Instance.levelList.Count)
        {
            TipManager.Instance.OpenTip(TipType.HintTip, "The End", 0.0f, delegate
            {
                FrameManager.Instance.OpenFrame<MainFrame>();
            });
        }
        else
        {
            FrameManager.Instance.OpenFrame(UtilPath.frameLv + level, true);
        }
    }
}
