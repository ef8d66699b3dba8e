using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The item bar every level gets, with the move buttons and the menu button. One instance is
/// moved from level to level.
/// </summary>
public class MenuFrame : Frame
{
    [Serializable]
    public class MoveBtnPanel
    {
        public GameObject leftBtn;
        public GameObject rightBtn;
    }

    public static MenuFrame Instance;

    public MoveBtnPanel moveBtnPanel = new MoveBtnPanel();

    public GameObject menuBtn;

    /// <summary>
    /// Parent of the item views; each view is named by its item.
    /// </summary>
    public RectTransform goodsContent;

    /// <summary>
    /// Called after AddGoods puts an item in the bar.
    /// </summary>
    public CallBack getCallBack;

    private const float itemSize = 150f;

    private readonly List<GameObject> items = new List<GameObject>();

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public override void Open()
    {
        base.Open();
        UIEventListener.Get(moveBtnPanel.leftBtn).onClick = () => FrameManager.Instance.CurrentFrame.MoveBack(true);
        UIEventListener.Get(moveBtnPanel.rightBtn).onClick = () => FrameManager.Instance.CurrentFrame.MoveBack(false);
        UIEventListener.Get(menuBtn).onClick = () => NodeManager.OpenNode<MenuNode>(false, false);
    }

    /// <summary>
    /// Empties the bar for the next level.
    /// </summary>
    public void Sync()
    {
        foreach (GameObject item in items)
        {
            Destroy(item);
        }
        items.Clear();
        getCallBack = null;
    }

    /// <summary>
    /// Picks up a scene object: hides it and adds the item named like it.
    /// </summary>
    public void AddGoods(GameObject go)
    {
        go.SetActive(false);
        AddGoods(go.name);
    }

    public void AddGoods(string goodsName)
    {
        ResetGoods(goodsName);
        if (getCallBack != null)
        {
            getCallBack();
        }
    }

    /// <summary>
    /// Puts an item (back) into the bar without calling getCallBack.
    /// </summary>
    public void ResetGoods(string goodsName)
    {
        GameObject item = new GameObject(goodsName);
        GameTool.SetImageSprite(item.AddComponent<Image>(), UtilPath.goods + goodsName, false);
        RectTransform rect = item.GetComponent<RectTransform>();
        rect.SetParent(goodsContent, false);
        rect.sizeDelta = new Vector2(itemSize, itemSize);
        UIEventListener listener = UIEventListener.Get(item);
        listener.onClickGo = OnClickItem;
        listener.onDragStart = (go, data) => go.transform.SetAsLastSibling();
        listener.onDrag = (go, data) => go.transform.position = ToWorld(data.position);
        listener.onDragEnd = OnDropItem;
        items.Add(item);
        Layout();
    }

    /// <summary>
    /// An item with a picture opens it.
    /// </summary>
    private void OnClickItem(GameObject go)
    {
        GoodsData data = GetData(go.name);
        if (data != null && data.IsShow)
        {
            NodeManager.OpenNode<ShowNode>(false, false).SetIcon(string.IsNullOrEmpty(data.ShowUrl) ? data.IconID : data.ShowUrl);
        }
    }

    /// <summary>
    /// Dropped on the item it combines with, both become ComposeID; dropped on a zone named in
    /// UseTarget, it is taken out and used there; anywhere else it goes back to its slot.
    /// </summary>
    private void OnDropItem(GameObject go, PointerEventData eventData)
    {
        GoodsData data = GetData(go.name);
        if (data == null || !GameController.Instance.isInput)
        {
            Layout();
            return;
        }
        GameObject other = items.Find(p => p != go && RectTransformUtility.RectangleContainsScreenPoint(
            p.GetComponent<RectTransform>(), eventData.position, FrameManager.Instance.mainCamera));
        Collider2D zone = Physics2D.OverlapPoint(ToWorld(eventData.position));
        if (other != null && data.IsCanCombine && data.CombineItemID == other.name)
        {
            RemoveItem(go);
            RemoveItem(other);
            AddGoods(data.ComposeID);
        }
        else if (zone != null && data.UseTarget != null && Array.IndexOf(data.UseTarget, zone.name) >= 0)
        {
            RemoveItem(go);
            FrameManager.Instance.CurrentFrame.UseGoods(go.name, zone.gameObject);
        }
        else
        {
            Layout();
        }
    }

    private void RemoveItem(GameObject item)
    {
        items.Remove(item);
        Destroy(item);
        Layout();
    }

    /// <summary>
    /// Lines the items up from the left of goodsContent, in slot order (a drag puts its item
    /// last among the children).
    /// </summary>
    private void Layout()
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].transform.localPosition = new Vector3(i * (itemSize + 10f), 0f, 0f);
            items[i].transform.SetAsLastSibling();
        }
    }

    private static GoodsData GetData(string goodsName)
    {
        return DataManage.Instance.goodsList.Find(p => p.IconID == goodsName);
    }

    private static Vector3 ToWorld(Vector2 screenPoint)
    {
        return FrameManager.Instance.mainCamera.ScreenToWorldPoint(screenPoint);
    }
}
