/*
 * Couples two radio buttons until a cut happens. While isCut is false, each change of sw_dz is
 * copied to sw_fs; jxAnim's end sets isCut, so later changes stay on sw_dz alone. Using d_jd
 * checks sw_dz: on plays jxAnim, off plays cdAnim, which ends with false. Using d_lsd deactivates
 * whichever zone it was dropped on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_8 : LevelFrame
{
    public GameObject d_jd, d_lsd, sw_sy, sw_qian;
    public RadioButton sw_fs, sw_dz;
    public CommonAnimation sw_hua;
    public MyAnimEvent cgAnim, jxAnim, stAnim, cdAnim;
    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = () => OverFrame(true, "cg");
        stAnim.onEndEvent = () => OverFrame(false, "sw8_sb");
        cdAnim.onEndEvent = () => OverFrame(false, "sw8_sb1");
        jxAnim.onEndEvent = () => { isCut = true; }; //剪刀剪绳
        UIEventListener.Get(d_jd, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_lsd, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_sy, AudioSoundType.None).onClick = () => stAnim.Play();
        UIEventListener.Get(sw_qian, AudioSoundType.None).onClick = () => cgAnim.Play();
        // The handler clears itself after the first click, so sw_hua plays once per Open.
        UIEventListener.Get(sw_hua.gameObject, AudioSoundType.None).onClick =
            () =>
            {
                sw_hua.Play();
                UIEventListener.Get(sw_hua.gameObject, AudioSoundType.None).onClick = null;
            };
        // isCut is read on each change, not captured at Open.
        sw_dz.onValueChange = (isOn) => { if (!isCut) sw_fs.SetValue(isOn); };
    }
    /// <summary>
    /// Set only by jxAnim's end; gates the copy from sw_dz to sw_fs.
    /// </summary>
    bool isCut = false;
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_lsd.name == goodsName)
        {
            zoneGo.SetActive(false);
        }
        else if (d_jd.name == goodsName)
        {
            if (sw_dz.isOn)
                jxAnim.Play();
            else cdAnim.Play();
        }
    }
}
