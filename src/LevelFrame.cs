/*
 * Base for level windows: Open finds the Back and Mask children, derives horizontal scroll stops
 * for Back from its width, attaches the shared MenuFrame and resets Back to the first stop.
 * MoveBack tweens Back to a neighbouring stop and MoveBack2 jumps there, both updating the menu's
 * arrow buttons. OverFrame blocks input and, after a delay, opens the result node. Close clears
 * the stops and pending timeouts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelFrame : Frame
{
    private RectTransform back;

    private GameObject mask;

    public override void Open()
    {
        base.Open();
        back = base.transform.Find("Back") as RectTransform;

        mask = base.transform.Find("Mask").gameObject;

        // Above 1605 up to 3210 gives four stops, any other width above 1600 gives two, and 1600
        // or less gives one at 0 with moving off; e.g. width 2400 gives 1128, 375, -375, -1128.
        if (back.rect.width > 1605 && back.rect.width <= 3210)
        {
            isMove = true;
            // Stops are appended without clearing, so each Open needs a fresh instance or a
            // preceding Close.
            moveList.Add(1128f);
            moveList.Add(375f);
            moveList.Add(-375f);
            moveList.Add(-1128f);
        }
        else if (back.rect.width > 1600)
        {
            isMove = true;
            moveList.Add(375f);
            moveList.Add(-375f);
        }
        else if (back.rect.width <= 1600)
        {
            isMove = false;
            moveList.Add(0f);
        }
        // A MenuFrame already alive is moved under this level and synced; otherwise one is loaded
        // and opened.
        if (MenuFrame.Instance == null)
        {
            GameObject menu = ResourcesManager.Instance.GetGameObject("Frames/MenuFrame", "MenuFrame");
            if (menu)
            {
                UIUtils.AttachAndReset(menu, this.transform);
                menu.GetComponent<MenuFrame>().Open();
            }
        }
        else
        {
            UIUtils.AttachAndReset(MenuFrame.Instance.gameObject, this.transform);
            MenuFrame.Instance.Sync();
        }
        BackInit();
        mask.SetActive(false);
        AudioManager.Instance.ResumeAllSound();
    }

    public void BackInit()
    {
        // Starts at the first stop; GetCurIndex(true) then clamps to 0, hiding the left button.
        back.localPosition = new Vector3(moveList[0], back.transform.localPosition.y, 0f);
        ShowHideMoveBtn(GetCurIndex(true));
    }

    /// <summary>
    /// Hook for subclasses; the base does nothing.
    /// </summary>
    public virtual void UseGoods(string goodsName, GameObject zoneGo) { }

    public GameObject Masks
    {
        get
        {
            return mask;
        }
    }

    public void OverFrame(bool pass, string overName, float time = 1f, bool isCollect = false)
    {
        // Mask and isInput block input at once, while the result node opens only after time
        // seconds.
        mask.SetActive(true);
        GameController.Instance.isInput = false;
        AudioSoundType soundType = pass ? AudioSoundType.ds_success : AudioSoundType.ds_failure;
        AudioManager.Instance.PlayTempSound(soundType);
        SetTimeout.add(
                       time,
                       () =>
                       {
                           OverNode node = NodeManager.OpenNode<OverNode>();
                           node.SetLevel(pass, overName);
                       }
        );
    }

    public void MoveBack(bool isLeft)
    {
        if (!isMove)
        {
            return;
        }
        int index = GetCurIndex(isLeft);
        ShowHideMoveBtn(index);
        // The tween runs from the current position to the target stop over moveTime and calls
        // moveAction at the end.
        CommonAnimation com = GameTool.GetCom<CommonAnimation>(back.gameObject);
        com.time = this.moveTime;
        com.point = true;
        com.pointList.Clear();
        com.pointList.Add(back.transform.localPosition);
        com.pointList.Add(
            new Vector3(moveList[index], back.transform.localPosition.y)
        );
        com.pointEndAction = this.moveAction;
        com.Play();
    }

    private void ShowHideMoveBtn(int curIndex)
    {
        MenuFrame.Instance.moveBtnPanel.leftBtn.SetActive((curIndex != 0));
        // Left hides at index 0, right at the last stop.
        MenuFrame.Instance.moveBtnPanel.rightBtn.SetActive((curIndex != moveList.Count - 1));
    }

    public void MoveBack2(bool isLeft)
    {
        if (!isMove)
        {
            return;
        }
        int index = GetCurIndex(isLeft);
        ShowHideMoveBtn(index);
        back.transform.localPosition = new Vector3(
            moveList[index],
            back.transform.localPosition.y
        );
    }

    /// <summary>
    /// Takes the stop ArrayHelper.Min picks by distance to Back's x, steps one index (left
    /// subtracts) and clamps. E.g. stops 1128, 375, -375, -1128 with x at 375: index 1, left gives
    /// 0, right 2; at index 0, left stays 0.
    /// </summary>
    private int GetCurIndex(bool isLeft)
    {
        float target = ArrayHelper.Min<float, float>(
            moveList.ToArray(),
            delegate(float p)
            {
                return Mathf.Abs(p - back.localPosition.x);
            }
        );
        int index = moveList.IndexOf(target);
        index = isLeft ? index - 1 : index + 1;
        if (index <= 0)
        {
            index = 0;
        }
        else if (index >= (moveList.Count - 1))
        {
            index = moveList.Count - 1;
        }
        return index;
    }

    public int GetLevel()
    {
        string str = name;
        // Reads what follows the first underscore, e.g. Lv_12 gives 12; with no underscore the
        // whole name is parsed, and a non-numeric rest makes int.Parse throw.
        int index = str.IndexOf("_") + 1;
        str = str.Substring(index, str.Length - index);
        return int.Parse(str);
    }

    public override void Close()
    {
        base.Close();
        // Emptied so the next Open starts from no stops.
        moveList.Clear();
        SetTimeout.RemoveAll();
    }

    //关卡移动的节点列表
    [HideInInspector]
    public List<float> moveList = new List<float>();

    [HideInInspector]
    public float moveTime = 0.1f;

    //是否可移动
    [HideInInspector]
    public bool isMove;

    /// <summary>
    /// Invoked when a MoveBack tween ends.
    /// </summary>
    public UnityEngine.Events.UnityAction moveAction;
}
