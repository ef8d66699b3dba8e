/*
 * Runs level 25, where the isTrain flag, set when srAnim ends, decides what clicks on sw_ma and
 * sw_gl do. Before that, sw_ma plays bbdAnim, which ends the level with false, and sw_gl plays
 * srAnim. Afterwards, sw_ma plays bddAnim, which ends the level with true, and sw_gl plays qzAnim,
 * which ends it with false. Using d_dyg or clicking sw_qian ends the level with false.
 */
using UnityEngine;
using Util;

/// <summary>
/// 关卡二十五
/// </summary>
public class Lv_25 : LevelFrame
{
    public GameObject d_dyg;
    
    public GameObject sw_gl;
    public GameObject sw_ma;
    
    public GameObject sw_qian;

    public MyAnimEvent dzAnim;
    public MyAnimEvent qianAnim;
    public MyAnimEvent dygAnim;
    
    public MyAnimEvent bbdAnim;
    public MyAnimEvent bddAnim;
    
    public MyAnimEvent srAnim;
    public MyAnimEvent qzAnim;

    private bool isTrain;
    public override void Open()
    {
        base.Open();
        bddAnim.onEndEvent = delegate ()
        {
            OverFrame(true, "cg");
        };
        bbdAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sw25_sb1");
        };
        dygAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sw25_sb");
        };
        qzAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sw25_sb2");
        };
        qianAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sb");
        };
        srAnim.onEndEvent = delegate ()
        {
          isTrain = true;
        };

        //事件
        UIEventListener.Get(d_dyg).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_qian).onClick = qianAnim.Play;
        UIEventListener.Get(sw_gl).onClick = OnClickGl;
        UIEventListener.Get(sw_ma).onClick = OnClickMa;
        // dzAnim plays as soon as the level opens, and no end handler is set for it here.
        dzAnim.Play();
    }

    private void OnClickMa()
    {
        if (isTrain)
        {
            bddAnim.Play();
        }
        else
        {
            bbdAnim.Play();
        }
    }

    /// <summary>
    /// Example: the first click plays srAnim, and once it ends the next click plays qzAnim. A
    /// second click before srAnim ends plays srAnim again, because isTrain is still false.
    /// </summary>
    private void OnClickGl()
    {
        if (isTrain)
        {
            qzAnim.Play();
        }
        else
        {
            srAnim.Play();
        }
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        //和我们放在交互区的道具名字进行比较
        if (d_dyg.name == goodsName)
        {
           dygAnim.Play();
        }
        
    }

}
