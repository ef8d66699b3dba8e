/*
 * Steps img through spriteList one sprite per click and calls call when the last sprite is shown.
 * Start resets the index to 0 but leaves img.sprite as it is.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SwapButton : Selectable
{
    public Image img;
    public List<Sprite> spriteList;
    public bool loop;
    public CallBack call;
    private int curFrame;

    protected override void Start()
    {
        curFrame = 0;
        UIEventListener.Get(gameObject).onClick += () =>
        {
            curFrame++;
            if (curFrame < spriteList.Count)
            {
                img.sprite = spriteList[curFrame];
                //如果是最后一帧，则执行回调
                if (curFrame == spriteList.Count - 1)
                {
                    if (call != null)
                        call();
                }
            }
            else
            {
                // Without loop, each further click only raises curFrame. With loop and three
                // sprites, clicks show index 1, then 2 (call fires), then 0. A one-sprite list
                // never fires call.
                if (!loop)
                    return;
                curFrame = 0;
                img.sprite = spriteList[curFrame];
            }
        };
    }
}
