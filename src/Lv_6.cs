/*
 * Maps clicks and item use in one level to animations. Clicking sw_lt plays ltAnim and clicking
 * sw_qian plays cgAnim, ending with false and true. Using d_yc plays sfAnim, which ends with
 * false. Using d_jd plays jdAnim, which has no end handler here, so it does not end the level by
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_6 : LevelFrame
{
    public GameObject d_yc, d_jd, sw_lt, sw_qian;
    public MyAnimEvent ltAnim, sfAnim,jdAnim,cgAnim;
    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = () => OverFrame(true, "cg");
        ltAnim.onEndEvent = () => OverFrame(false, "sb");
        sfAnim.onEndEvent = () => OverFrame(false, "sw6_sb");

        UIEventListener.Get(d_yc, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
         UIEventListener.Get(d_jd, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
         UIEventListener.Get(sw_lt, AudioSoundType.None).onClick = () => ltAnim.Play();
        UIEventListener.Get(sw_qian, AudioSoundType.None).onClick = () => cgAnim.Play();
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_yc.name == goodsName)
        {
            sfAnim.Play();
        }
        else if (d_jd.name == goodsName)
        {
            jdAnim.Play();
        }
    }
}
