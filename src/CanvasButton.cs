/*
 * Shows or hides its content through a CanvasGroup's alpha, starting from isOn, and flips that
 * state on each click from UIEventListener, playing audioSound and passing the new value to
 * onValueChange.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CanvasButton : Selectable
{
    public bool isOn;
    public bool Loop;
    public AudioSoundType audioSound;
    private CanvasGroup canvas;
    public UnityAction<bool> onValueChange;



    protected override void Start()
    {
        canvas = GameTool.GetCom<CanvasGroup>(gameObject);
        canvas.alpha = isOn ? 1 : 0;
        UIEventListener.Get(gameObject).onClick = () =>
        {
            AudioManager.Instance.PlaySound(audioSound, false);
            // The new alpha comes from the current alpha rather than from isOn, so the two stay
            // paired only while nothing else writes alpha.
            canvas.alpha = canvas.alpha > 0.5f ? 0 : 1;
            // After every click, the group's interactable flag is set to Loop.
            canvas.interactable = Loop;
            isOn = !isOn;
            if (onValueChange != null)
                onValueChange(isOn);
        };
    }


}
