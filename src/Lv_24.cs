/*
 * Runs level 24, where d_rmb and d_smb act according to the name of the zone they are used on.
 * d_rmb plays mbjAnim on sw24_mbj and sqAnim on sw24_ma, and sqAnim ends the level with false; on
 * any other zone it shows sw_rmb. d_smb plays xnAnim on sw24_ma and shows sw_smb elsewhere. Using
 * d_ym adds d24_ymb, and using that plays ymbAnim. Clicking sw_qian plays cgAnim, which ends the
 * level with true.
 */
using UnityEngine;
using Util;

/// <summary>
/// 关卡二十四
/// </summary>
public class Lv_24 : LevelFrame
{
    public GameObject d_rmb;
    public GameObject d_smb;

    public GameObject d_ym;
    
    public GameObject sw_rmb;
    public GameObject sw_smb;
   
    public GameObject sw_qian;
    
    public MyAnimEvent cgAnim;
    public MyAnimEvent mbjAnim;
    
    public MyAnimEvent sqAnim;

    public MyAnimEvent xnAnim;
    public MyAnimEvent mbAnim;

    public MyAnimEvent ymbAnim;
    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = delegate ()
        {
            OverFrame(true, "cg");
        };
        sqAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sb");
        };
        

        //事件
        UIEventListener.Get(d_rmb).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_smb).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_ym).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_qian).onClick = cgAnim.Play;
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        //和我们放在交互区的道具名字进行比较
        if (d_rmb.name == goodsName)
        {
            if (zoneGo.name == "sw24_mbj")
            {
                mbjAnim.Play();
            }
            else if (zoneGo.name == "sw24_ma")
            {
                sqAnim.Play();
            }
            else
            {
                // sw_rmb and sw_smb are set as a pair, so only the last used item shows when
                // mbAnim plays.
                sw_rmb.SetActive(true);
                sw_smb.SetActive(false);
                mbAnim.Play();
            }
        }
        else if (d_smb.name == goodsName)
        {
            if (zoneGo.name == "sw24_ma")
            {
                xnAnim.Play();
            }
            else
            {
                sw_rmb.SetActive(false);
                sw_smb.SetActive(true);
                mbAnim.Play();
            }
        }
        else if (d_ym.name == goodsName)
        {
            // Adds d24_ymb by name, the same string matched by the last branch below.
            MenuFrame.Instance.AddGoods("d24_ymb");
        }else if ("d24_ymb"==goodsName)
        {
        ymbAnim.Play();
        }
    }

}
