/*
 * Runs a repeating sw_mz cycle alongside item use. PointEnd puts sw_mz back at its first point and
 * arms a click. While d_gef is active, that click removes itself and plays sw_mz, and the end of
 * the path schedules PointEnd again after 1.5 seconds, so the cycle restarts. Close removes that
 * pending timeout. Using d_qg plays qgAnim, which chains into cgAnim and ends with true.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_9 : LevelFrame
{

    public GameObject d_jd, d_gef, d_qg,sw_qian;
    public CommonAnimation sw_mz;
    public MyAnimEvent cgAnim, tiaoAnim, jdAnim, gefAnim, qgAnim;
    public override void Open()
    {
        base.Open();
        cgAnim.onEndEvent = () => OverFrame(true, "cg");
        jdAnim.onEndEvent = () => OverFrame(false, "sw9_sb");
        qgAnim.onEndEvent = cgAnim.Play;

        UIEventListener.Get(sw_qian, AudioSoundType.None).onClick = () => tiaoAnim.Play();
        UIEventListener.Get(d_jd, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_qg, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(d_gef, AudioSoundType.None).onClickGo = MenuFrame.Instance.AddGoods;
        PointEnd();
    }
   void PointEnd()
    {
        // Resetting to pointList[0] requires the list to have at least one point.
        sw_mz.transform.localPosition = sw_mz.pointList[0];
        UIEventListener.Get(sw_mz.gameObject, AudioSoundType.None).onClick = () =>
        {
            // With d_gef inactive the click does nothing and stays armed.
            if (d_gef.activeSelf)
            {
                // Clearing the click first stops repeated clicks from restarting the motion; the
                // next PointEnd arms it again.
                UIEventListener.Get(sw_mz.gameObject, AudioSoundType.None).onClick = null;
                sw_mz.pointEndAction = () => {
                    SetTimeout.add(1.5f, PointEnd, true);
                };
                sw_mz.Play();
            }
        };
    }
    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_jd.name == goodsName)
        {
            jdAnim.Play();
        }
        else if (d_gef.name == goodsName)
        {
            gefAnim.Play();
        }
        else if (d_qg.name == goodsName)
        {
            qgAnim.Play();
        }
    }
    public override void Close()
    {
        base.Close();
        // Removes the pending PointEnd by reference, matching the callback scheduled in the click
        // handler.
        SetTimeout.remove(PointEnd);
    }
}
