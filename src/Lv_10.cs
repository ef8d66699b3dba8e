/*
 * Runs a level where items are collected by tapping and then used on zones. The outcome depends on
 * which item meets which zone and on whether sw_ma is showing. cgAnim ends the level with true;
 * lsAnim and sfAnim end it with false.
 */
using UnityEngine;

public class Lv_10 : LevelFrame {
    public GameObject d_gef;
    public GameObject d_gef2;
    public GameObject d_ykq;
    public GameObject sw_ma;

    public MyAnimEvent sfAnim;
    public MyAnimEvent ykqAnim;
    public MyAnimEvent pmAnim;
    public MyAnimEvent lsAnim;
    public MyAnimEvent cgAnim;

    public override void Open() {
        base.Open();
        cgAnim.onEndEvent = delegate() {
            OverFrame(true, "sw10_cg");
        };
        lsAnim.onEndEvent = delegate() {
            OverFrame(false, "sb");
        };
        sfAnim.onEndEvent = delegate() {
            OverFrame(false, "sw10_sb");
        };
        // onClickGo passes the tapped GameObject itself to AddGoods, so UseGoods later matches
        // goods by that object's name.
        UIEventListener.Get(d_gef).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_gef2).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_ykq).onClickGo = MenuFrame.Instance.AddGoods;
    }

    public override void UseGoods(string goodsName, GameObject zoneGo) {
        base.UseGoods(goodsName, zoneGo);
        if (d_gef.name == goodsName) {
            // On the sw10_sf zone, an active sw_ma leads to the failing sfAnim; otherwise cgAnim
            // plays.
            if (zoneGo.name == "sw10_sf") {
                if (sw_ma.activeSelf) sfAnim.Play();
                else cgAnim.Play();
            }
            else if (zoneGo.name == "sw10_yy") ykqAnim.Play();
        }
        else if (d_ykq.name == goodsName) {
            // d_ykq plays pmAnim whatever zone it is used on.
            pmAnim.Play();
        }
    }
}
