/*
 * Runs a level with three tappable objects, each playing an animation directly. bxAnim ends the
 * level with true; jgAnim and xmAnim end it with false. d_hh can be collected, and using it on any
 * zone plays baoAnim.
 */
using UnityEngine;

public class Lv_15 : LevelFrame {
    public GameObject d_hh;
    public GameObject sw_jg;
    public GameObject sw_xm;
    public GameObject sw_bx;

    public MyAnimEvent baoAnim;
    public MyAnimEvent jgAnim;
    public MyAnimEvent xmAnim;
    public MyAnimEvent bxAnim;

    public override void Open() {
        base.Open();
        bxAnim.onEndEvent = delegate () {
            OverFrame(true, "sw15_cg");
        };
        jgAnim.onEndEvent = delegate() {
            OverFrame(false, "sb");
        };
        xmAnim.onEndEvent = delegate() {
            OverFrame(false, "sw15_sb");
        };

        UIEventListener.Get(d_hh).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_jg).onClick = jgAnim.Play;
        UIEventListener.Get(sw_xm).onClick = xmAnim.Play;
        UIEventListener.Get(sw_bx).onClick = bxAnim.Play;
    }

    public override void UseGoods(string goodsName, GameObject zoneGo) {
        base.UseGoods(goodsName, zoneGo);
        if (d_hh.name == goodsName) {
            baoAnim.Play();
        }
    }
}
