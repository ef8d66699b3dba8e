/*
 * Wires level 17. Clicking d_hb passes it to MenuFrame.AddGoods, and using an item named like d_hb
 * plays cgAnim. Clicking sw_qian plays sbAnim. When either animation ends it calls OverFrame: with
 * true for cgAnim and with false for sbAnim.
 */
using UnityEngine;
using Util;

/// <summary>
/// 关卡17
/// </summary>
public class Lv_17 : LevelFrame
{
    public GameObject d_hb;

    public GameObject sw_qian;
    public PointButton sw_gh;

    public MyAnimEvent sbAnim;
    public MyAnimEvent cgAnim;

    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = delegate ()
        {
            OverFrame(true,"sw17_cg");
        };
        sbAnim.onEndEvent = delegate ()
        { 
            OverFrame(false, "sw17_sb");
        };
        // When sw_gh reports its end action, sw_qian's BoxCollider2D is enabled, whatever the
        // isMove flag is.
        sw_gh.endAction = (isMove) =>
        {
            sw_qian.GetComponent<BoxCollider2D>().enabled = true;
        };
        
        //事件
        UIEventListener.Get(d_hb).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_qian).onClick = sbAnim.Play;
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
       //和我们放在交互区的道具名字进行比较//
        if (d_hb.name == goodsName)
        {
            cgAnim.Play();
        }
         
    }

}
