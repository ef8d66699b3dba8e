/*
 * Runs level 23. Clicking sw_mz, sw_zz, sw_fdq or sw_qian plays one animation each, and using
 * d_cwz, d_msb or d_ttq plays another. These three items are picked up through MenuFrame.AddGoods.
 * zzAnim and fdAnim each end the level with false, under different keys. cgAnim, played when d_ttq
 * is used, ends it with true.
 */
using UnityEngine;
using Util;

/// <summary>
/// 关卡二十三
/// </summary>
public class Lv_23 : LevelFrame
{
    public GameObject d_cwz;

    public GameObject d_msb;
    public GameObject d_ttq;

    public GameObject sw_zz;
    public GameObject sw_mz;
    public GameObject sw_mss;
    public GameObject sw_fdq;
    public GameObject sw_qian;

    public MyAnimEvent zzAnim;
    public MyAnimEvent mzAnim;
    public MyAnimEvent cwzAnim;
    public MyAnimEvent fdAnim;
    public MyAnimEvent msbAnim;
    public MyAnimEvent tiaoAnim;
    public MyAnimEvent cgAnim;
    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = delegate ()
        {
            OverFrame(true, "cg");
        };
        zzAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sw23_sb");
        };
        fdAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sw23_sb1");
        };
        // sw_mss is hidden when zzAnim raises onEvent1, separately from the end handler that calls
        // OverFrame.
        zzAnim.onEvent1 = delegate ()
        {
            sw_mss.SetActive(false);
        };

        //事件
        UIEventListener.Get(d_cwz).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_msb).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_ttq).onClickGo = MenuFrame.Instance.AddGoods;

        UIEventListener.Get(sw_mz).onClick = mzAnim.Play;
        UIEventListener.Get(sw_zz).onClick = zzAnim.Play;
        UIEventListener.Get(sw_fdq).onClick = fdAnim.Play;
        // sw_qian plays tiaoAnim, for which this class sets no end handler.
        UIEventListener.Get(sw_qian).onClick = tiaoAnim.Play;
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        //和我们放在交互区的道具名字进行比较
        if (d_cwz.name == goodsName)
        {
            cwzAnim.Play();
        }else if (d_msb.name == goodsName)
        {
            msbAnim.Play();
        }
        else if (d_ttq.name == goodsName)
        {           
            cgAnim.Play();
        }
    }

}
