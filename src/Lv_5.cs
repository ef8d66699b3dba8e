/*
 * Lets d_gz be collected only after every radio button in yfList is on, and using it then plays
 * cgtAnim. When cgtAnim ends, sw_cl's state picks what follows: on leads to shAnim and false, off
 * leads to cgAnim and true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Lv_5 : LevelFrame
{
    public GameObject d_gz;
    public List<RadioButton> yfList = new List<RadioButton>();
    public RadioButton sw_cl;
    public MyAnimEvent cgtAnim, shAnim, cgAnim;
    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = () => OverFrame(true, "cg");
        shAnim.onEndEvent = () => OverFrame(false, "sw5_sb");
        cgtAnim.onEndEvent = CgtAnimEnd;
        // Uses onClick rather than onClickGo, so the pickup goes through the check in OnClickGZ.
        UIEventListener.Get(d_gz, AudioSoundType.None).onClick = OnClickGZ;

    }
    void CgtAnimEnd()
    {
        if (sw_cl.isOn)
        {
            shAnim.Play();
        }
        else
        {
            cgAnim.Play();
        }
    }
    void OnClickGZ()
    {
        // Find returns null when no button is off, so this passes when all are on, and also when
        // yfList is empty; e.g. three buttons with one off block the pickup.
        if (yfList.Find(p => p.isOn == false) == null)
            MenuFrame.Instance.AddGoods(d_gz);
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_gz.name == goodsName)
        {
            cgtAnim.Play();
        }
    }
}
