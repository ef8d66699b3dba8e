/*
 * Runs level 26, combining items, a RadioButton sw_gzm and a clickable sw_rl that cycles through
 * sw_rlList. Using d_cp hides the zone it was used on and shows cpAnim's object. cpAnim plays once
 * that object is active and sw_gzm is on, whichever happens last. Using d_wan adds d26_hf and
 * hides d_hh. Using d26_hf or clicking sw_cz plays sbAnim, and using d_hh plays hhAnim; both end
 * the level with false.
 */
using System.Collections.Generic;
using UnityEngine;
using Util;

/// <summary>
/// 关卡二十六
/// </summary>
public class Lv_26 : LevelFrame
{
    public GameObject d_wan;
    public GameObject d_hh;
    public GameObject d_cp;
    public GameObject d_yj;
    
    
    public GameObject sw_rl;
    public List<GameObject> sw_rlList;
    public GameObject sw_cz;
    public GameObject sw_qian;

    public RadioButton sw_gzm;

    public MyAnimEvent hbAnim;
    public MyAnimEvent hhAnim;
    public MyAnimEvent cpAnim;
    public MyAnimEvent sbAnim;
    public MyAnimEvent cgAnim;

    private int curNum;

    private GameObject curRl;

    /// <summary>
    /// Hides the previous entry and shows the new one; the value must not be null.
    /// </summary>
    private GameObject CurRl
    {
        set
        {
            if (curRl != null)
            {
                curRl.SetActive(false);
            }
            curRl = value;
            curRl.SetActive(true);
        }
    }

    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = delegate ()
        {
            OverFrame(true, "cg");
        };
        hhAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sw26_sb");
        };
        sbAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sw26_sb");
        };
        
        //事件
        UIEventListener.Get(d_wan).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_hh).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_cp).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_yj).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_qian).onClick = cgAnim.Play;
        UIEventListener.Get(sw_cz).onClick = sbAnim.Play;
        UIEventListener.Get(sw_rl).onClick = OnClickRl;

        // Turning sw_gzm off does nothing. Turning it on plays cpAnim only if d_cp has already
        // shown cpAnim's object.
        sw_gzm.onValueChange = (isOn) =>
        {
            if (isOn)
            {
                if (cpAnim.gameObject.activeSelf)
                {
                    cpAnim.Play();
                }
            }
        };

        // Requires sw_rlList to have at least one entry.
        CurRl = sw_rlList[0];
    }

    /// <summary>
    /// Example: with four entries, successive clicks show indices 1, 2, 3, 0.
    /// </summary>
    private void OnClickRl()
    {
        curNum++;
        if (curNum > sw_rlList.Count - 1)
        {
            curNum = 0;
        }

        CurRl = sw_rlList[curNum];
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        //和我们放在交互区的道具名字进行比较
        if (d_yj.name == goodsName)
        {
           hbAnim.Play();
        }
        else if (d_wan.name == goodsName)
        {
            // Adds the item d26_hf by name, which the last branch matches, and hides d_hh in the
            // scene.
            MenuFrame.Instance.AddGoods("d26_hf");
            d_hh.SetActive(false);
        }
        else if (d_cp.name == goodsName)
        {
            // zoneGo is the zone d_cp was used on, so any zone that accepts d_cp is hidden here.
            zoneGo.SetActive(false);
            cpAnim.gameObject.SetActive(true);
            if (sw_gzm.isOn)
            {
                cpAnim.Play();
            }
        }else if (d_hh.name == goodsName)
        {
            hhAnim.Play();
        }else if ("d26_hf"==goodsName)
        {
            sbAnim.Play();
        }
    }

}
