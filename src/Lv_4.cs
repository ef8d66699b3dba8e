/*
 * Runs a level where clicking sw_ma ends it with false and clicking sw_qian ends it with true,
 * while d_xcq can be used on one of two zones. The animations for both zones end by calling
 * ResetGoods with d_xcq's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_4 : LevelFrame
{
    public GameObject d_xcq, sw_ma, sw_qian;
    public MyAnimEvent cgAnim, sbAnim, tjAnim,xcqAnim;
    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = () => OverFrame(true, "cg");
        sbAnim.onEndEvent = () => OverFrame(false, "sb");
         tjAnim.onEndEvent = () => MenuFrame.Instance.ResetGoods(d_xcq.name);
        xcqAnim.onEndEvent = () => MenuFrame.Instance.ResetGoods(d_xcq.name);

        UIEventListener.Get(d_xcq, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_ma, AudioSoundType.None).onClick = () => sbAnim.Play();
         UIEventListener.Get(sw_qian, AudioSoundType.None).onClick = () => cgAnim.Play();
       
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_xcq.name == goodsName)
        {
            // The two zone names differ only by the trailing 1; an unmatched zone plays nothing
            // and ResetGoods is not called.
            if(zoneGo.name== "sw4_lj")
                tjAnim.Play();
            else if(zoneGo.name== "sw4_lj1")
                xcqAnim.Play(); 

        }
    }
}
