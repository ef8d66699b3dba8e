/*
 * Sets up a level with two tappable objects. sw_qian plays cgAnim, which ends the level through
 * OverFrame with true. sw_yl plays ylAnim, which ends it with false.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_1 : LevelFrame {
    public GameObject sw_qian;
    public GameObject sw_yl;
    public MyAnimEvent cgAnim;
    public MyAnimEvent ylAnim;
    public override void Open() {
        base.Open();
        cgAnim.onEndEvent = delegate() {
            OverFrame(true, "cg");
        };
        ylAnim.onEndEvent = delegate() {
            OverFrame(false, "sb");
        };
        UIEventListener.Get(sw_qian).onClick = cgAnim.Play;
        UIEventListener.Get(sw_yl).onClick = ylAnim.Play;
        // The lv1 key is written before GuideNode opens, so the guide opens only while the key is
        // missing from PlayerPrefs, that is, on the first Open.
        if (!PlayerPrefs.HasKey("lv1")) {
            PlayerPrefs.SetInt("lv1", 1);
            NodeManager.OpenNode<GuideNode>(false, true);
        }
    }

    public override void UseGoods(string goodsName, GameObject zoneGo) {
        base.UseGoods(goodsName, zoneGo);
    }
}
