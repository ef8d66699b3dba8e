/*
 * Runs a level built around taps on sw_sq and the d_zd item. Collecting d_zd sets isGet. Tapping
 * sw_sq twice without it plays zdAnim, which fails the level. Using d_zd on sw11_sq plays shuAnim,
 * which also fails. cgAnim on sw_qian ends the level with true.
 */
using UnityEngine;

public class Lv_11 : LevelFrame {
    public GameObject d_zd;
    public GameObject sw_sq;
    public GameObject sw_qian;
    public MyAnimEvent tiaoAnim;
    public MyAnimEvent zdAnim;
    public MyAnimEvent shuAnim;
    public MyAnimEvent scAnim;
    public MyAnimEvent cgAnim;
    private int clickCount;
    private bool isGet;
    /// <summary>
    /// Blocks sw_sq taps while tiaoAnim runs; only tiaoAnim's end handler clears it.
    /// </summary>
    private bool isPlay;
    public override void Open() {
        base.Open();
        cgAnim.onEndEvent = delegate() {
            OverFrame(true, "cg");
        };
        zdAnim.onEndEvent = delegate() {
            OverFrame(false, "sw11_sb");
        };
        shuAnim.onEndEvent = delegate() {
            OverFrame(false, "sw11_sb");
        };
        tiaoAnim.onEndEvent = delegate() {
            isPlay = false;
        };
        UIEventListener.Get(sw_qian).onClick = cgAnim.Play;
        UIEventListener.Get(d_zd).onClick = delegate {
            isGet = true;
            MenuFrame.Instance.AddGoods(d_zd);
        };
        UIEventListener.Get(sw_sq).onClick = OnClickSq;
    }

    /// <summary>
    /// Tap 1 plays tiaoAnim. Tap 2 plays zdAnim only if d_zd was not taken. From tap 2 on, nothing
    /// clears isPlay, so with isGet true, tap 2 does nothing and every later tap is ignored.
    /// </summary>
    void OnClickSq() {
        if (!isPlay) {
            isPlay = true;
            clickCount += 1;
            if (clickCount == 1) {
                tiaoAnim.Play();
            } else if (clickCount == 2) {
                if (!isGet) {
                    zdAnim.Play();
                }
            }
        }
    }

    public override void UseGoods(string goodsName, GameObject zoneGo) {
        base.UseGoods(goodsName, zoneGo);
        if (d_zd.name == goodsName) {
            if (zoneGo.name == "sw11_sq") {
                shuAnim.Play();
            } else if (zoneGo.name == "sw11_sc") {
                scAnim.Play();
            }
        }
    }
}
