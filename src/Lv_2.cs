/*
 * Runs level 2. d_sdt is picked up with MenuFrame.AddGoods and used on a zone chosen by the zone
 * object's name. On sw2_mk it plays menAnim, and on sw2_blk it plays blAnim, which ends the level
 * with false. Clicking sw_qian plays cgAnim, which ends it with true.
 */
using UnityEngine;
using Util;

/// <summary>
/// 关卡二
/// </summary>
public class Lv_2 : LevelFrame
{
    public GameObject d_sdt;

    public GameObject sw_qian;

    public MyAnimEvent menAnim;
    public MyAnimEvent blAnim;
    public MyAnimEvent cgAnim;
    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = delegate ()
        {
            OverFrame(true, "cg");
        };
        blAnim.onEndEvent = delegate ()
        { 
            OverFrame(false, "sb");
        };

        //事件
        UIEventListener.Get(d_sdt).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_qian).onClick = cgAnim.Play;
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        
        //和我们放在交互区的道具名字进行比较
        if (d_sdt.name == goodsName)
        {
            // Using d_sdt on any other zone does nothing.
            if (zoneGo.name == "sw2_mk")
            {
                menAnim.Play();
            }
            else if (zoneGo.name == "sw2_blk")
            {
                blAnim.Play();
            }
        }
    }

}
