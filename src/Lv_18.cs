/*
 * Runs level 18, where items are used on an object shown in one of four states: lr, lrbz, lrqs and
 * lrswq. UseGoods moves between these states through CurState. From some states, a second item
 * plays qsAnim or swqAnim instead of changing state. Clicking sw_qian plays sbAnim if sw_ma is
 * visible and cgAnim otherwise. cgAnim ends the level with true, while sbAnim and qsAnim end it
 * with false, passing 1f.
 */
using UnityEngine;
using Util;

/// <summary>
/// 关卡18
/// </summary>
public class Lv_18 : LevelFrame
{
    public GameObject d_bz;
    public GameObject d_swx;
    public GameObject d_qs;
    
    public GameObject sw_ma;
    public GameObject sw_qian;
    public GameObject lr;
    public GameObject lrbz;
    public GameObject lrqs;
    public GameObject lrswq;

    public MyAnimEvent sbAnim;
    public MyAnimEvent cgAnim;

    public MyAnimEvent qsAnim;

    public MyAnimEvent swqAnim;

    private GameObject curState;

    /// <summary>
    /// This property is write-only. It hides the previous state object, which is skipped on the
    /// first assignment while curState is null, then shows the new one. The value must not be null,
    /// since SetActive is called on it.
    /// </summary>
    private GameObject CurState
    {
        set
        {
            if (curState != null)
            {
                curState.SetActive(false);
            }
            curState = value;
            curState.SetActive(true);
        }
    }

    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = delegate ()
        {
            OverFrame(true, "cg");
        };
        sbAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sw18_sb",1f);
        };
        qsAnim.onEndEvent = delegate ()
        {
           OverFrame(false, "sw18_sb1",1f);
        };
        
        //事件
        UIEventListener.Get(d_bz).onClickGo = MenuFrame.Instance.AddGoods;
        
        UIEventListener.Get(d_swx).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_qs).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_qian).onClick = OnClickQian;
        // The level starts in lr, so the first d_bz or d_qs used moves it to lrbz or lrqs.
        CurState = lr;
    }

    private void OnClickQian()
    {
        if (sw_ma.activeSelf)
        {
            sbAnim.Play();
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


        if (d_bz.name == goodsName)
        {
            if (lr.activeSelf)
            {
                CurState = lrbz;
                return;
            }

            if (lrqs.activeSelf)
            {
                qsAnim.Play();
                return;
            }

            if (lrswq.activeSelf)
            {
                swqAnim.Play();
                return;
            }
        }
        else if (d_swx.name == goodsName)
        {
            CurState = lrswq;

        }
        else if (d_qs.name == goodsName)
        {

            // d_qs mirrors d_bz: in lr it moves to lrqs, in lrbz it plays qsAnim, and in any other
            // state it does nothing.
            if (lr.activeSelf)
            {
                CurState = lrqs;
                return;
            }

            if (lrbz.activeSelf)
            {
                qsAnim.Play();
                return;
            }
        }
        else if ("d18_swq" == goodsName)
        {
            if (lr.activeSelf)
            {
                CurState = lrswq;
                return;
            }

            if (lrbz.activeSelf)
            {
                swqAnim.Play();
                return;
            }
        }
    }

}
