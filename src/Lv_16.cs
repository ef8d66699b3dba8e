/*
 * Runs a level with three collectable items, each of which plays its own animation when used. d_mj
 * leads to mjAnim, which ends the level with true. d_cfj leads to cfjAnim, which ends it with
 * false. Tapping sw_qian plays sbAnim, which also fails the level.
 */
using UnityEngine;

public class Lv_16 : LevelFrame {
    public GameObject d_cfj;
    public GameObject d_jz;
    public GameObject d_mj;
    public GameObject sw_qian;
    public GameObject sw_px;
    public MyAnimEvent sbAnim;
    public MyAnimEvent jzAnim;
    public MyAnimEvent cfjAnim;
    public MyAnimEvent mjAnim;

    public override void Open() {
        base.Open();
        mjAnim.onEndEvent = delegate () {
            OverFrame(true, "cg");
        };
        sbAnim.onEndEvent = delegate () {
            OverFrame(false, "sw16_sb");
        };
        cfjAnim.onEndEvent = delegate () {
            OverFrame(false, "sw16_sb1");
        };
        // A separate handler from the end event: sbAnim's onEvent1 hides sw_px while the failing
        // animation runs.
        sbAnim.onEvent1 = delegate {
            sw_px.SetActive(false); 
        }; 
        UIEventListener.Get(d_jz).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_cfj).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_mj).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_qian).onClick = sbAnim.Play;
    }

    public override void UseGoods(string goodsName, GameObject zoneGo) {
        base.UseGoods(goodsName, zoneGo);
        if (d_jz.name == goodsName) {
            jzAnim.Play();
        } else if (d_cfj.name == goodsName) {
            cfjAnim.Play();
        } else if (d_mj.name == goodsName) {
            mjAnim.Play();
        }
    }
}
