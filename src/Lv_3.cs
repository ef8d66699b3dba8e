/*
 * Runs a short level: picking up d_ysy adds it to the menu and shows sw_ych, using it plays
 * ysyAnim ending with true, and clicking sw_qian plays nqAnim ending with false.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lv_3 : LevelFrame
{
    public GameObject d_ysy,   sw_ych, sw_qian;
    public MyAnimEvent nqAnim, ysyAnim;
    public override void Open()
    {
        base.Open();
        ysyAnim.onEndEvent = () => OverFrame(true, "sw3_cg");
        nqAnim.onEndEvent = () => OverFrame(false, "sb");

        // A custom handler replaces passing AddGoods directly, so that sw_ych appears at pickup.
        UIEventListener.Get(d_ysy, AudioSoundType.None).onClickGo = (o) => { MenuFrame.Instance.AddGoods(d_ysy); sw_ych.SetActive(true); };
        UIEventListener.Get(sw_qian, AudioSoundType.None).onClick = () => nqAnim.Play();

    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        if (d_ysy.name == goodsName)
            ysyAnim.Play();

    }

}
