/*
 * Runs level 22, driven by two RadioButtons, sw_kg and sw_dz, and a flag isGet that is set when
 * d_xp is clicked. Until isGet is set, switching sw_kg on plays jxAnim and switching it off plays
 * dcAnim. dcAnim's end then plays yjAnim if sw_dz is on. Switching sw_dz while sw_kg is off also
 * plays yjAnim. sw_hei follows sw_kg's state regardless of isGet. Using d_xp plays cgAnim, which
 * ends the level with true.
 */
using UnityEngine;
using Util;

/// <summary>
/// 关卡二十二
/// </summary>
public class Lv_22 : LevelFrame
{
    public GameObject d_dmb;
    public GameObject d_xp;

    public GameObject sw_qian;
    public GameObject sw_yj;
    public GameObject sw_gz;
    public GameObject sw_hei;

    public RadioButton sw_dz;
    public RadioButton sw_kg;
    
    
    public MyAnimEvent dmbAnim;
    public MyAnimEvent gzAnim;
    public MyAnimEvent sbAnim;
    public MyAnimEvent cgAnim;
    public MyAnimEvent yjAnim;
    public MyAnimEvent jxAnim;
    public MyAnimEvent dcAnim;
    
    private bool isGet;
    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = delegate ()
        {
            OverFrame(true, "cg");
        };
        gzAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sb");
        };
        sbAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sw22_sb");
        };
        dcAnim.onEndEvent = delegate ()
        {
            if (!isGet&&sw_dz.isOn)
            {
                yjAnim.Play();
            }
        };
        

        //事件
        UIEventListener.Get(d_dmb).onClickGo = MenuFrame.Instance.AddGoods;
        // Besides adding d_xp, this sets isGet. After that, the sw_kg and sw_dz handlers no longer
        // play animations.
        UIEventListener.Get(d_xp).onClick = delegate ()
        {
            MenuFrame.Instance.AddGoods(d_xp);

            isGet = true;
        };
        UIEventListener.Get(sw_gz).onClick = gzAnim.Play;

        UIEventListener.Get(sw_qian).onClick = sbAnim.Play;
        
        sw_kg.onValueChange = (isOn) =>
        {
            if (!isGet)
            {
                if (isOn)
                {
                    jxAnim.Play();
                }
                else
                {
                    dcAnim.Play();
                }
            }
            
            sw_hei.SetActive(isOn);
        };

        sw_dz.onValueChange = (isOn) =>
        {
            // The value of isOn is ignored, so turning sw_dz either on or off plays yjAnim.
            if (!isGet&&!sw_kg.isOn)
            {
                yjAnim.Play();
            }
        };

        // d_xp starts hidden whenever the level opens.
        d_xp.SetActive(false);
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        //和我们放在交互区的道具名字进行比较
        if (d_dmb.name == goodsName)
        {
            dmbAnim.Play();
        }else if (d_xp.name == goodsName)
        {           
            cgAnim.Play();
        }
    }

}
