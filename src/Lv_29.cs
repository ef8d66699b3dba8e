/*
 * Maps item use and clicks in one level to animations whose end handlers mostly call OverFrame.
 * stAnim, played by using d_st, ends by adding the item named d29_kj to the menu, and using that
 * item later plays kjAnim. d_tc only makes gtAnim's object visible; clicking that object then
 * plays gtAnim, which ends with false.
 */
using UnityEngine;
using UnityEngine.UI;
public class Lv_29 : LevelFrame
{
    public GameObject d_tc, d_st, d_jm,sw_kj,sw_xj,sw_bz,sw_qian;
    public MyAnimEvent  stAnim, tsAnim, gtAnim, bmAnim, kjAnim, bzAnim,jmAnim,yunAnim, cgAnim;

    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = () => OverFrame(true, "cg");
        bzAnim.onEndEvent = () => OverFrame(false, "sb");
        jmAnim.onEndEvent = () => OverFrame(false, "sb");
        gtAnim.onEndEvent = () => OverFrame(false, "sb");
        tsAnim.onEndEvent = () => OverFrame(false, "sw8_sb");

        bmAnim.onEndEvent = () => OverFrame(false, "sw6_sb");
        // This string must match the d29_kj check in UseGoods exactly, because that item has no
        // scene field to compare against.
        stAnim.onEndEvent = () => MenuFrame.Instance.AddGoods("d29_kj");
        UIEventListener.Get(d_tc, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_st, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_jm, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_kj, AudioSoundType.None).onClick = () => tsAnim.Play();
        UIEventListener.Get(sw_xj, AudioSoundType.None).onClick = () => bmAnim.Play();
        UIEventListener.Get(sw_bz, AudioSoundType.None).onClick = () => bzAnim.Play();
        UIEventListener.Get(sw_qian, AudioSoundType.None).onClick = () => cgAnim.Play();
        // Attached at Open even though the object can still be hidden; it can be clicked once
        // using d_tc activates it.
        UIEventListener.Get(gtAnim.gameObject, AudioSoundType.None).onClick = () => gtAnim.Play();
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_tc.name == goodsName)
        {
            gtAnim.gameObject.SetActive(true);
        }
        else if (d_st.name == goodsName)
        {
            stAnim.Play();
        }
        else if (d_jm.name == goodsName)
        {
            // Any other zone does nothing with d_jm, and yunAnim has no end handler set here.
            if(zoneGo.name=="sw29_jiao")
                jmAnim.Play();
            else if (zoneGo.name == "sw29_yun")
                yunAnim.Play();
        }
        else if ("d29_kj" == goodsName)
        {
            kjAnim.Play();
        }
    }
}
