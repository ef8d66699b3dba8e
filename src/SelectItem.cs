/*
 * Shows one level tile for a SelectNode. Init stores the level and node. SetState locks the tile
 * when its id exceeds the saved unlockLevel and draws the id as digit sprites. A click on an
 * unlocked tile makes it the node's CurLevelItem.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectItem : MonoBehaviour, IPointerClickHandler {
    public Image icon;
    public Image num;
    public Image num1;
    public Sprite locking;
    public GameObject select;
    private LevelData levelData;
    /// <summary>
    /// Starts true and is only ever cleared, by SetState for a locked level.
    /// </summary>
    private bool isOn = true;
    public LevelData LevelData { get { return levelData; } }
    private SelectNode node;

    public void Init(LevelData level, SelectNode _node) {
        node = _node;
        this.levelData = level;
        SetState();
        SelectEffect(false);
    }

    void SetState() {
        string curStr = this.LevelData.id.ToString();
        BarrierData barrierData = DataManage.Instance.GetBarrierData();
        if (levelData.id > barrierData.unlockLevel) {
            isOn = false;
            icon.sprite = locking;
        }
        // An id of two or more characters shows its first two digits, so 12 gives 1 and 2. A
        // single digit goes to num, and num1 is hidden.
        if (curStr.Length > 1) {
            num.sprite = node.GetNumSprite(isOn ? node.unLockSprite : node.lockSprite, curStr.Substring(0, 1));
            num1.sprite = node.GetNumSprite(isOn ? node.unLockSprite : node.lockSprite, curStr.Substring(1, 1));
        } else {
            num1.gameObject.SetActive(false);
            num.sprite = node.GetNumSprite(isOn ? node.unLockSprite : node.lockSprite, curStr);
        }
        num.SetNativeSize();
        num1.SetNativeSize();
    }

    /// <summary>
    /// The parameter shadows the isOn field and only toggles the highlight.
    /// </summary>
    public void SelectEffect(bool isOn)
    {
        select.SetActive(isOn);
    }

    public void OnPointerClick(PointerEventData eventData) {
        if (isOn) {
            node.CurLevelItem = this;
        }
    }
}
