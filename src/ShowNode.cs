/*
 * Shows a goods sprite by name at native size, keeping the old sprite if none is found.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowNode : Node
{
    public Image icon;
    public void SetIcon(string goodsName)
    {
        Sprite sprite = ResourcesManager.Instance.GetSprite(UtilPath.goods + goodsName);
        if (sprite != null)
        {
            icon.sprite = sprite;
            icon.SetNativeSize();
        }
    }
}
