/*
 * Runs a level where d_blj and d_hxb are picked up by tapping. A third item, d12_tf, is granted by
 * name when the sw_mei radio button changes. Using d_hxb fails the level through hxbAnim. Tapping
 * sw_qian1 plays cgAnim, which ends the level with true.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_12 : LevelFrame {
    public GameObject d_blj;
    public GameObject d_hxb;
    public GameObject sw_qian;
    public GameObject sw_qian1;
    public RadioButton sw_mei;

    public MyAnimEvent cgAnim;
    public MyAnimEvent tiaoAnim;
    public MyAnimEvent hxbAnim;
    public MyAnimEvent yljAnim;
    public MyAnimEvent tfAnim;

    public override void Open() {
        base.Open();
        cgAnim.onEndEvent = delegate () {
            OverFrame(true, "cg");
        };
        hxbAnim.onEndEvent = delegate() {
            OverFrame(false, "sw12_sb");
        };
        UIEventListener.Get(d_blj).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_hxb).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_qian).onClick = tiaoAnim.Play;
        UIEventListener.Get(sw_qian1).onClick = cgAnim.Play;

        // The new value is ignored, so every change, on or off, calls AddGoods for d12_tf again.
        sw_mei.onValueChange = delegate(bool a) {
            MenuFrame.Instance.AddGoods("d12_tf");
        };
    }

    public override void UseGoods(string goodsName, GameObject zoneGo) {
        base.UseGoods(goodsName, zoneGo);
        if (d_hxb.name == goodsName) {
            hxbAnim.Play();
        } else if (d_blj.name == goodsName) {
            yljAnim.Play();
        } else if ("d12_tf" == goodsName) {
            tfAnim.Play();
        }
    }
}
