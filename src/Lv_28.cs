/*
 * Runs a level where items used through UseGoods start animations, and two of them, pmAnim and
 * ztAnim, lead through OnPlayHuiJia into hjAnim and then into dsAnim or sjAnim. Each hop stores
 * the next step in moveAction and then calls MoveBack, first with true and then with false.
 * hjAnim's variant, its sound and the final OverFrame call depend on whether sw_sg and sw_wan are
 * both active: if so, hj_gx is shown and the level ends with true; otherwise hj_sq is shown and it
 * ends with false.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_28 : LevelFrame
{
    public GameObject d_ykq, d_yf, d_mj, d_zt, d_xcq,sw_yf,sw_sg,sw_wan,sw_zt,hj_sq,hj_gx,ds_sq,ds_gx,sj_sq,sj_gx;
    public MyAnimEvent mjAnim, xcqAnim, pmAnim, hjAnim, dsAnim, ztAnim, sjAnim;
    public override void Open()
    {
        base.Open();
        // hj_sq, set in OnPlayHuiJia, stands for "not both sw_sg and sw_wan", and it picks the
        // OverFrame arguments here and for dsAnim.
        sjAnim.onEndEvent = () => { if (hj_sq.activeSelf) OverFrame(false, "sw28_sb1"); else OverFrame(true, "cg"); };
        dsAnim.onEndEvent = () => { if (hj_sq.activeSelf) OverFrame(false, "sw28_sb"); else OverFrame(true, "cg"); };
        pmAnim.onEndEvent = OnPlayHuiJia;
        ztAnim.onEndEvent = OnPlayHuiJia;
        hjAnim.onEndEvent = () =>
        {
            // pmAnim's object is checked before ztAnim's; if neither is active, nothing plays. The
            // hj_sq and hj_gx states are copied onto the chosen set.
            moveAction = () =>
            {
                if (pmAnim.gameObject.activeSelf)
                {
                    ds_sq.SetActive(hj_sq.activeSelf);
                    ds_gx.SetActive(hj_gx.activeSelf);
                    dsAnim.Play();
                }
                else if (ztAnim.gameObject.activeSelf)
                {
                    sj_sq.SetActive(hj_sq.activeSelf);
                    sj_gx.SetActive(hj_gx.activeSelf);
                    sjAnim.Play();
                }
            };
            MoveBack(false);
        };
        hjAnim.onEvent1 = () =>
        {
            if (sw_sg.activeSelf && sw_wan.activeSelf)
                AudioManager.Instance.PlayTempSound(AudioSoundType.mama_xiexie);
            else AudioManager.Instance.PlayTempSound(AudioSoundType.mama_baga);
        };
        UIEventListener.Get(d_ykq, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_xcq, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_yf, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_mj, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_zt, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
    }
    void OnPlayHuiJia()
    {
        moveAction = () =>
        {
            // hj_sq and hj_gx are always opposites; e.g. sw_sg active and sw_wan inactive gives
            // hj_sq on and hj_gx off.
            hj_sq.SetActive(!sw_sg.activeSelf || !sw_wan.activeSelf);
            hj_gx.SetActive(sw_sg.activeSelf && sw_wan.activeSelf);
            hjAnim.Play();
        };
        MoveBack(true);
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_yf.name == goodsName)
        {
            // d_yf only reveals sw_yf; no animation follows.
            sw_yf.SetActive(true);
        }
        else if (d_zt.name == goodsName)
        {
            // ztAnim's end enters OnPlayHuiJia, the same as pmAnim's.
            sw_zt.SetActive(true);
            ztAnim.Play();
        }
        else if (d_mj.name == goodsName)
        {
            mjAnim.Play();
        }
        else if (d_xcq.name == goodsName)
        {
            xcqAnim.Play();
        }
        else if (d_ykq.name == goodsName)
        {
            pmAnim.Play();
        }
    }
}
