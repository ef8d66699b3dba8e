/*
 * Runs level 19, where items are picked up through MenuFrame.AddGoods and used in the scene,
 * mostly to play an animation. Using d_wh swaps d_lyg for d_hyg. Using d_lyg plays lygAnim, which
 * shows d_lyg again when it ends. Using d_hyg plays hygAnim, whose end picks the outcome: sbAnim,
 * which ends the level with false, if sw_ma is still visible, or otherwise cgAnim, which ends it
 * with true. Clicking sw_xw plays hxgAnim.
 */
using UnityEngine;
using Util;

/// <summary>
/// 关卡19
/// </summary>
public class Lv_19 : LevelFrame
{
    public GameObject d_lt;

    public GameObject d_lxc;
    public GameObject d_wh;
    public GameObject d_lyg;
    public GameObject d_hyg;

    public GameObject sw_sx;
    
    public GameObject sw_xw;
    public GameObject sw_ma;
    
    public MyAnimEvent ltAnim;
    public MyAnimEvent lxcAnim;
    
    public MyAnimEvent hxgAnim;
    public MyAnimEvent lygAnim;
    public MyAnimEvent hygAnim;

    public MyAnimEvent sbAnim;
    public MyAnimEvent cgAnim;
    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = delegate ()
        {
            OverFrame(true, "sw19_cg");
        };
        sbAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sb");
        };
        lygAnim.onEndEvent = delegate ()
        {
            // Reactivates d_lyg once lygAnim finishes, so its click listener can fire again.
            d_lyg.SetActive(true);
        };
        hygAnim.onEndEvent = delegate ()
        {
            if (sw_ma.activeSelf)
            {
                sbAnim.Play();
            }
            else
            {
                cgAnim.Play();
            }
            
        };

        //事件
        UIEventListener.Get(d_lt).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_lxc).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_wh).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_lyg).onClickGo = MenuFrame.Instance.AddGoods;

        UIEventListener.Get(d_hyg).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_xw).onClick = hxgAnim.Play;

    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        //和我们放在交互区的道具名字进行比较
        
        if (d_lt.name == goodsName)
        {
            ltAnim.Play();
        }
        else if (d_lxc.name == goodsName)
        {
            lxcAnim.Play();
            // sw_sx is shown along with lxcAnim, and nothing in this class hides it again.
            sw_sx.SetActive(true);
        }
        else if (d_wh.name == goodsName)
        {
            // d_lyg is hidden and d_hyg is shown in its place; this class never reverses the swap.
            d_lyg.SetActive(false);
            d_hyg.SetActive(true);
        }
        else if (d_lyg.name == goodsName)
        {
            lygAnim.Play();
        }
        else if (d_hyg.name == goodsName)
        {
            hygAnim.Play();
        }
    }

}
