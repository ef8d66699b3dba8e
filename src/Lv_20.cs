/*
 * Runs level 20, built around two toggles, sw_bcb and sw_jcb, whose states are shown by sw_bct,
 * sw_jct and sw_kct. Each toggle is blocked while the other's object is active. Every toggle calls
 * CbAction, which shows sw_ds unless sw_kct is active and plays gpAnim once sw_jct and sw_pm are
 * both active. Using d_gp activates sw_pm and runs the same check. Clicking sw_rl cycles through
 * sw_rlList.
 */
using System.Collections.Generic;
using UnityEngine;
using Util;

/// <summary>
/// 关卡二十
/// </summary>
public class Lv_20 : LevelFrame
{
    public GameObject d_gp;

    public GameObject d_ld;
    
    public GameObject sw_qian;
    public GameObject sw_long;

    public GameObject sw_bcb;
    public GameObject sw_jcb;

    public GameObject sw_bct;
    public GameObject sw_jct;
    public GameObject sw_kct;
    
    public GameObject sw_ds;

    public GameObject sw_pm;

    public GameObject sw_rl;
    public List<GameObject> sw_rlList;

   

    public MyAnimEvent sgAnim;
    public MyAnimEvent cgAnim;
    public MyAnimEvent cfAnim;
    public MyAnimEvent ldAnim;
    public MyAnimEvent gpAnim;

    private int curNum;

    private GameObject curRl;

    /// <summary>
    /// Hides the previously shown entry and shows the new one; the value must not be null.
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
        cfAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sw20_sb",1f);
        };
        ldAnim.onEndEvent = delegate ()
        {
           
            OverFrame(false, "sw20_sb1",1f);
        };

        //事件

        UIEventListener.Get(d_gp).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_ld).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_bcb).onClick = OnClickBcb;
        UIEventListener.Get(sw_jcb).onClick = OnClickJcb;
        UIEventListener.Get(sw_qian).onClick = OnClickQian;
        UIEventListener.Get(sw_rl).onClick = OnClickRl;


        // The level starts with sw_bct active, so sw_jcb is blocked until sw_bcb is clicked. It
        // also shows the first sw_rlList entry, which requires the list to be non-empty.
        sw_bct.SetActive(true);
        sw_jct.SetActive(false);
        sw_kct.SetActive(false);
        CurRl = sw_rlList[0];
    }

    /// <summary>
    /// Advances curNum and wraps it to 0 after the last entry. With three entries, successive
    /// clicks show indices 1, 2, 0, 1.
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


    private void OnClickJcb()
    {
        if (sw_bct.activeSelf)
            return;
        // sw_kct takes sw_jct's old state before sw_jct flips. If jct was active, kct turns on and
        // jct turns off; if jct was inactive, kct turns off and jct turns on.
        sw_kct.SetActive(sw_jct.activeSelf);
        sw_jct.SetActive(!sw_jct.activeSelf);
        
        // sgAnim plays only when sw_jct has just turned on while gpAnim's object is inactive.
        if (sw_jct.activeSelf&&!gpAnim.gameObject.activeSelf)
        {
            sgAnim.Play();
        }
        CbAction();
    }


    private void OnClickBcb()
    {
        if (sw_jct.activeSelf)
            return;
        // Same flip as in OnClickJcb: sw_kct copies sw_bct's old state, then sw_bct inverts.
        sw_kct.SetActive(sw_bct.activeSelf);
        sw_bct.SetActive(!sw_bct.activeSelf);
        CbAction();
    }

    private void CbAction()
    {
        sw_ds.SetActive(!sw_kct.activeSelf);
        
        if (sw_jct.activeSelf && sw_pm.activeSelf)
        {
            gpAnim.Play();
        }
    }

    /// <summary>
    /// If sw_long is visible, cfAnim plays and ends the level with false; otherwise cgAnim plays
    /// and ends it with true.
    /// </summary>
    private void OnClickQian()
    {
        if (sw_long.activeSelf)
        {
            cfAnim.Play();
        }
        else
        {
            cgAnim.Play();
        }
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        //和我们放在交互区的道具名字进行比较
        if (d_ld.name == goodsName)
        {
            ldAnim.Play();
        }
        else if (d_gp.name == goodsName)
        {
            sw_pm.SetActive(true);
            CbAction();
        }
    }

}
