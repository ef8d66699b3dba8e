/*
 * Runs a level where using d_qdq grants d_dz and registers GetDz as MenuFrame's getCallBack. GetDz
 * plays ztAnim if sw_zt is showing, and the failing psAnim otherwise. Using d_zt is what shows
 * sw_zt, so d_zt has to come before d_qdq to avoid psAnim.
 */
using UnityEngine;

public class Lv_14 : LevelFrame {
    public GameObject d_zt;
    public GameObject d_qdq;
    public GameObject d_dz;
    public GameObject sw_zt;
    public GameObject sw_qian;

    public MyAnimEvent cgAnim;
    public MyAnimEvent psAnim;
    public MyAnimEvent ztAnim;
    public MyAnimEvent dzAnim;

    public override void Open() {
        base.Open();
        // Hidden on every Open, so only using d_zt can show it.
        sw_zt.SetActive(false);
        cgAnim.onEndEvent = delegate () {
            OverFrame(true, "cg");
        };
        psAnim.onEndEvent = delegate() {
            OverFrame(false, "sb");
        };
        UIEventListener.Get(d_zt).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_qdq).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_qian).onClick = cgAnim.Play;
    }

    /// <summary>
    /// Clears the callback first so it does not stay set for later goods, then picks the animation
    /// from sw_zt's state.
    /// </summary>
    void GetDz() {
        MenuFrame.Instance.getCallBack = null;
        if (sw_zt.activeSelf) {
            ztAnim.Play();
        } else {
            psAnim.Play();
        }
    }

    public override void UseGoods(string goodsName, GameObject zoneGo) {
        base.UseGoods(goodsName, zoneGo);
        if (d_qdq.name == goodsName) {
            MenuFrame.Instance.getCallBack = GetDz;
            MenuFrame.Instance.AddGoods(d_dz);
        } else if (d_zt.name == goodsName) {
            sw_zt.SetActive(true);
        } else if (d_dz.name == goodsName) {
            dzAnim.Play();
        }
    }
}
