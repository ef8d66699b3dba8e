/*
 * Level selection panel. Init fills one SelectItem per unlocked level, up to maxLevel. Left and
 * right buttons slide content between the x positions in levelPanelList and show a 1-based page
 * number. Setting CurLevelItem highlights an item and shows its level image, and selecting the
 * same item again opens that level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class SelectNode : Node
{
    public Image levelIcon;
    public Text tabText;
    public GameObject rightBtn;
    public GameObject leftBtn;
    public Transform content;

    public List<Sprite> lockSprite;
    public List<Sprite> unLockSprite;
    public List<float> levelPanelList;
    public List<SelectItem> levelItemList;

    private SelectItem curLevelItem;
    public SelectItem CurLevelItem
    {
        get
        {
            return curLevelItem;
        }
        set
        {
            // Picking the item already selected opens its level frame; picking another moves the
            // highlight from the old item to the new one.
            if (value != null)
            {
                if (curLevelItem == value)
                {
                    FrameManager.Instance.OpenFrame(UtilPath.frameLv + curLevelItem.LevelData.id, true);
                    return;
                }
                if (curLevelItem != null)
                {
                    curLevelItem.SelectEffect(false);
                }
                curLevelItem = value;
                curLevelItem.SelectEffect(true);
                SetIcon();
            }
            else
            {
                // Null clears the highlight and shows the transparent placeholder image.
                if (curLevelItem != null)
                {
                    curLevelItem.SelectEffect(false);
                }
                curLevelItem = null;
                SetIcon();
            }
        }
    }
    public override void Init()
    {
        base.Init();
        List<LevelData> levelDatas = DataManage.Instance.levelList;
        // levelItemList and levelList must hold at least maxLevel entries; item i shows level i
        // and is named after its id.
        for (int i = 0; i < DataManage.Instance.GetBarrierData().maxLevel; i++)
        {
            SelectItem slcItem = levelItemList[i];
            slcItem.name = levelDatas[i].id.ToString();
            slcItem.gameObject.SetActive(true);
            slcItem.Init(levelDatas[i], this);
        }
        SetTabText(1);
        // The panel starts on page 1 with content at the origin, so only the left button is shown.
        rightBtn.SetActive(false);
        content.localPosition = Vector3.zero;
        UIEventListener.Get(leftBtn, AudioSoundType.None).onClick = delegate
        {
            MoveTo(false);
        };
        UIEventListener.Get(rightBtn, AudioSoundType.None).onClick = delegate
        {
            MoveTo(true);
        };
    }
    public override void Open()
    {
        base.Open();
    }
    private void MoveTo(bool isOn)
    {
        int curIndex = GetSelectPanelIndex(isOn);
        CommonAnimation anim = GameTool.GetCom<CommonAnimation>(content.gameObject);
        anim.time = 0.1f;
        anim.point = true;
        // The content slides in 0.1 seconds from its current position to the target page's x,
        // keeping y; the page number updates only when the slide ends.
        anim.pointList.Clear();
        anim.pointList.Add(content.localPosition);
        anim.pointList.Add(new Vector3(levelPanelList[curIndex], content.localPosition.y));
        anim.pointEndAction = delegate
        {
            SetTabText(curIndex + 1);
        };
        anim.Play();
    }
    private int GetSelectPanelIndex(bool isOn)
    {
        // The current page is found by exact x match, and no match gives -1. Right (isOn true)
        // steps to the previous index and left to the next, clamped to the list. With three pages
        // at index 0, left gives 1 and both buttons show; from 1, right gives 0 and hides the
        // right button.
        int cur = levelPanelList.IndexOf(content.localPosition.x);
        cur = isOn ? cur - 1 : cur + 1;
        if (cur <= 0)
        {
            cur = 0;
        }
        else if (cur >= levelPanelList.Count - 1)
        {
            cur = levelPanelList.Count - 1;
        }
        leftBtn.SetActive(cur != levelPanelList.Count - 1);
        rightBtn.SetActive(cur != 0);
        return cur;
    }
    private void SetTabText(int v)
    {
        tabText.text = v.ToString();
    }
    public Sprite GetNumSprite(List<Sprite> sprites, string v)
    {
        // Returns the sprite whose name equals v, or null when none matches.
        Sprite sprite = sprites.Find(p => p.name == v);
        if (sprite != null)
        {
            return sprite;
        }
        return null;
    }
    public void SetIcon()
    {
        if (CurLevelItem == null)
        {
            GameTool.SetImageSprite(levelIcon, UtilPath.com + "img_hyaline", false);
            return;
        }
        // For level id 3 this loads UtilPath.level + "tdt_3".
        GameTool.SetImageSprite(levelIcon, UtilPath.level + "tdt_" + CurLevelItem.LevelData.id, true);
    }
}
