/*
 * Links one level's animations: using d_lt plays ltAnim and using d_bz plays bzAnim, whose end
 * hides sheAnim. sheAnim's own end calls OverFrame with false, and clicking sw_qian plays cgAnim,
 * which ends with true. ltAnim and bzAnim do not end the level themselves.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_7 : LevelFrame
{
    public GameObject d_lt, d_bz,sw_qian;
    public MyAnimEvent cgAnim, sheAnim, bzAnim,ltAnim;
    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = () => OverFrame(true, "cg");
        sheAnim.onEndEvent = () => OverFrame(false, "sb");
        // bzAnim ends by hiding sheAnim instead of calling OverFrame.
        bzAnim.onEndEvent = sheAnim.Hide;

        UIEventListener.Get(d_lt, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_bz, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_qian, AudioSoundType.None).onClick = () => cgAnim.Play();
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_lt.name == goodsName)
        {
            ltAnim.Play();
        }
        else if (d_bz.name == goodsName)
        {
            bzAnim.Play();
        }
    }
}
