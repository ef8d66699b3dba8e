/*
 * Runs a level that chains items. Using d_dan reveals d_dan2; using d_ls adds d_dan2 to the goods;
 * using d_dan2 sets the sw_ma1 radio button. Tapping sw_qian succeeds only while sw_ma is hidden.
 * Tapping the scene's d_dan2 plays jdAnim, which fails the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_13 : LevelFrame {
    public GameObject d_dan;
    public GameObject d_dan2;
    public GameObject d_ls;
    public GameObject sw_mj;
    public GameObject sw_qian;
    public GameObject sw_ma;
    public RadioButton sw_ma1;

    public MyAnimEvent mjAnim;
    public MyAnimEvent cgAnim;
    public MyAnimEvent sbAnim;
    public MyAnimEvent jdAnim;

    /// <summary>
    /// Counts sw_mj taps and is never reset within the level.
    /// </summary>
    private int clickCount;

    public override void Open() {
        base.Open();
        cgAnim.onEndEvent = delegate () {
            OverFrame(true, "cg");
        };
        jdAnim.onEndEvent = delegate() {
            OverFrame(false, "sw8_sb");
        };
        sbAnim.onEndEvent = delegate() {
            OverFrame(false, "sw13_sb");
        };
        UIEventListener.Get(d_dan).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_ls).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_mj).onClick = OnClickMj;
        UIEventListener.Get(sw_qian).onClick = OnClickQian;
        UIEventListener.Get(d_dan2).onClick = jdAnim.Play;
    }

    void OnClickQian() {
        if (sw_ma.activeSelf) {
            sbAnim.Play();
        }
        else cgAnim.Play();
    }

    /// <summary>
    /// From the third tap on, d_dan replaces the first entry of mjAnim.endShowGo before the
    /// animation plays; taps 1 and 2 play it unchanged.
    /// </summary>
    void OnClickMj() {
        clickCount += 1;
        if (clickCount >= 3) {
            mjAnim.endShowGo[0] = d_dan;
        }
        mjAnim.Play();
    }

    public override void UseGoods(string goodsName, GameObject zoneGo) {
        base.UseGoods(goodsName, zoneGo);
        if (d_dan.name == goodsName) {
            d_dan2.SetActive(true);
        } else if (d_dan2.name == goodsName) {
            sw_ma1.SetValue(true);
        } else if (d_ls.name == goodsName) {
            MenuFrame.Instance.AddGoods(d_dan2);
        }
    }
}
