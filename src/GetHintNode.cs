using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The current level's hints; a rewarded video unlocks the first, a second one the answer.
/// </summary>
public class GetHintNode : Node
{
    public GameObject getBtn;

    /// <summary>
    /// One item per hint of a level, in Id order.
    /// </summary>
    public List<HintItem> hintItems;

    public override void Init()
    {
        base.Init();
        UIEventListener.Get(getBtn).onClick = delegate
        {
            UnityAdsMgr.Instance.OnClick();
        };
    }

    public override void Open()
    {
        base.Open();
        // Called after a finished video is saved, so the new hint shows at once.
        UnityAdsMgr.Instance.showResultEvent = ShowHints;
        ShowHints();
    }

    /// <summary>
    /// Shows the hints with UnLock, the first once the level's hint is bought and the second once
    /// its answer is.
    /// </summary>
    private void ShowHints()
    {
        int level = GameController.Instance.CurLevel;
        LevelData data = DataManage.Instance.levelList.Find(p => p.id == level);
        List<HintData> hints = DataManage.Instance.hintList.FindAll(p => p.Level == level);
        hints.Sort((a, b) => a.Id.CompareTo(b.Id));
        for (int i = 0; i < hintItems.Count; i++)
        {
            bool show = i < hints.Count && (hints[i].UnLock || (i == 0 && data.hint) || (i == 1 && data.answer));
            hintItems[i].gameObject.SetActive(show);
            if (show)
            {
                hintItems[i].Init(hints[i]);
            }
        }
    }
}
