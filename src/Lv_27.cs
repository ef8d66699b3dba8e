/*
 * Links one level's animations to each other and to OverFrame, and routes the d_jt item by drop
 * zone. Using it on sw27_dc plays ytAnim, whose end plays yfAnim and sets isGet, with sw_dhk shown
 * until yfAnim ends. Using it on sw27_hk plays hkAnim, whose end picks cgAnim while isGet holds,
 * otherwise sqAnim or sbAnim depending on sw_ma. The sw_left and sw_right buttons swap backgrounds
 * through the shared gcAnim and toggle the dc and hk colliders.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_27 : LevelFrame
{
    public GameObject d_jt, d_jt1, back1, back2, sw_ma, sw_dhk, yf0, yf1, yf2, yf3, sw_right, sw_left;
    public BoxCollider2D hk,dc;
    public PointButton sw_hp;

    public MyAnimEvent hkAnim, sqAnim, ytAnim, yfAnim, gcAnim, cgAnim, sbAnim;
    /// <summary>
    /// True from ytAnim's end to yfAnim's end; HkAnimEnd reads it, so hkAnim must finish inside
    /// that window to take the cgAnim branch.
    /// </summary>
    bool isGet = false;
    /// <summary>
    /// Last state reported by sw_hp; reapplied to hk whenever the sw_right branch runs.
    /// </summary>
    bool isUse = false;
    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = () => OverFrame(true, "cg", 1f);
        sbAnim.onEndEvent = () => OverFrame(false, "sb", 1f);
        sqAnim.onEndEvent = () => OverFrame(false, "sb", 1f);
        ytAnim.onEndEvent = () => { 
            yfAnim.Play(); isGet = true; sw_dhk.SetActive(isGet); 
            
        };
        yfAnim.onEndEvent = () => { isGet = false; sw_dhk.SetActive(isGet); 
            
        };
        // Shifts the active flags up one step, copying from the top down so each old value is read
        // before it is overwritten; e.g. (on,off,off,off) for yf0..yf3 becomes (off,on,off,off).
        yfAnim.onEvent1 = () => {
            yf3.SetActive(yf2.activeSelf);
            yf2.SetActive(yf1.activeSelf);
            yf1.SetActive(yf0.activeSelf);
            yf0.SetActive(false);
        };   //升旗
        UIEventListener.Get(d_jt, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_jt1, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_right, AudioSoundType.None).onClick = delegate
        {
            // onEvent1 is reassigned on each click so the shared gcAnim applies this side's
            // changes at its event point, not at the click.
            gcAnim.onEvent1 = () => {
                back2.transform.SetAsFirstSibling();
                sw_left.SetActive(true);
                sw_right.SetActive(false);
                dc.enabled = false;
                hk.enabled = isUse;
            };
            gcAnim.Play();
        };
        UIEventListener.Get(sw_left, AudioSoundType.None).onClick = delegate
        {
            gcAnim.onEvent1 = () => {
                back1.transform.SetAsFirstSibling();
                sw_left.SetActive(false);
                sw_right.SetActive(true);
                dc.enabled = true;
                hk.enabled = false;
            };
            gcAnim.Play();
        };
        hkAnim.onEndEvent = HkAnimEnd;
        sw_hp.endAction = delegate (bool isOn)
        {
            isUse = isOn;
            hk.enabled = isUse;
        };
        // Starting state matches the result of the sw_right branch, except that hk is left as it
        // is.
        dc.enabled = false;
        sw_left.SetActive(true);
        sw_right.SetActive(false);
    }
    void HkAnimEnd()
    {
        if (!isGet)
        {
            if (sw_ma.activeSelf)
                sqAnim.Play();
            else sbAnim.Play();
        }
        else
        {
            cgAnim.Play();
        }
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        // Zones are matched by GameObject name, so renaming sw27_hk or sw27_dc in the scene
        // silences these branches.
        if (d_jt.name == goodsName)
        {
            if (zoneGo.name == "sw27_hk")
            {
                hkAnim.Play();
            }
            else if (zoneGo.name == "sw27_dc")
            {
                ytAnim.Play();
            }
        }
    }
}
