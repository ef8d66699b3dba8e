/*
 * Routes the single item d_xd by drop zone: on sw30_ll it plays llAnim, which ends with false; on
 * sw30_zt it shows sw_zt, and clicking sw_zt then plays jsAnim, which ends with true.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_30 : LevelFrame
{
    public GameObject d_xd,  sw_zt;

    public MyAnimEvent llAnim,jsAnim;
    public override void Open()
    {
        base.Open();
        jsAnim.onEndEvent = () => OverFrame(true, "sw30_cg");
        llAnim.onEndEvent = () => OverFrame(false, "sw25_sb2");

        UIEventListener.Get(d_xd, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        // This click can reach jsAnim only after UseGoods has activated sw_zt.
        UIEventListener.Get(sw_zt, AudioSoundType.None).onClick = () => jsAnim.Play();

    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_xd.name == goodsName)
        {
            // A drop on any other zone is ignored.
            if(zoneGo.name=="sw30_ll")
                llAnim.Play();
            else if(zoneGo.name=="sw30_zt")
                sw_zt.SetActive(true);
        }
    }
}
