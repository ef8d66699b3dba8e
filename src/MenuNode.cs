/*
 * In-game menu panel. Init wires the home, reset, guide, like, hint and other-game buttons once,
 * while Open and Close attach and detach the volume slider each time it is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class MenuNode : Node
{
    public Button resetBtn;
    public Button homeBtn;
    public Button guideBtn;
    public Button dianzanBtn;
    public Image tishiBtn;
    public Slider slider;
    public List<GameObject> btnList;
    public override void Init()
    {
        base.Init();
        // The hint sprite name joins the game language and the "_ckts" suffix under UtilPath.lang.
        GameTool.SetImageSprite(tishiBtn, UtilPath.lang + GameController.Instance.gameLanguage + "_ckts", false);
        homeBtn.onClick.AddListener(delegate
        {
            FrameManager.Instance.OpenFrame<MainFrame>();
        });
        resetBtn.onClick.AddListener(delegate
        {
            FrameManager.Instance.ResetFrame();
        });
        guideBtn.onClick.AddListener(delegate
        {
            NodeManager.OpenNode<GuideNode>(false, true);
        });
        dianzanBtn.onClick.AddListener(delegate
        {
            GameController.Instance.DianZan();
        });
        UIEventListener.Get(tishiBtn.gameObject, AudioSoundType.None).onClick = delegate
        {
            NodeManager.OpenNode<GetHintNode>(true, true);
        };
        foreach (var v in btnList)
        {
            // Every listed button gets the same OtherGame handler through onClickGo.
            UIEventListener.Get(v, AudioSoundType.None).onClickGo = GameController.Instance.OtherGame;
        }
    }
    public override void Open()
    {
        base.Open();
        // The value is set before the listener is added, so this sync does not write the sound
        // value back.
        slider.value = AudioManager.Instance.SoundValue;
        slider.onValueChanged.AddListener(SetAudioValue);
    }
    private void SetAudioValue(float value)
    {
        AudioManager.Instance.SoundValue = value;
    }
    public override void Close(bool isOpenLast = true)
    {
        // base.Close always gets false, whatever isOpenLast is. Removing the slider listeners
        // keeps the next Open from stacking a second SetAudioValue.
        base.Close(false);
        slider.onValueChanged.RemoveAllListeners();
    }
}
