/*
 * Runs level 21, which has two backgrounds, back1 and back2, switched by the arrows sw_right and
 * sw_left. Each arrow click sets gcAnim.onEvent1 and then plays gcAnim. When that event fires, the
 * click's background moves to the first sibling position and the two arrows swap visibility.
 * Clicking sw_bfx or sw_tz plays an animation that ends the level with false. Using d_mts plays
 * mtsAnim, which ends it with true.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

/// <summary>
/// 关卡二十一
/// </summary>
public class Lv_21 : LevelFrame
{
    public GameObject d_mts;

    public GameObject sw_right;
    public GameObject sw_left;

    public GameObject back1;
    public GameObject back2;

    public GameObject sw_bw;
    public GameObject sw_tz;
    public GameObject sw_bfx;
    public GameObject sw_kj;

    public MyAnimEvent nqAnim;
    public MyAnimEvent tzAnim;
    public MyAnimEvent bfxAnim;
    
    public MyAnimEvent byAnim;
    public MyAnimEvent mtsAnim;

    public MyAnimEvent gcAnim;
    public override void Open()
    {
        base.Open();
        mtsAnim.onEndEvent = delegate ()
        {
            OverFrame(true, "sw21_cg");
        };
        tzAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sw21_sb");
        };
        bfxAnim.onEndEvent = delegate ()
        {
            OverFrame(false, "sb");
        };
        
        byAnim.onEndEvent=delegate ()
        {
            // Turns off byAnim's MyAnim component when the animation ends.
            byAnim.MyAnim.enabled = false;
        };

        //事件
        UIEventListener.Get(d_mts).onClickGo = MenuFrame.Instance.AddGoods;
        UIEventListener.Get(sw_right).onClick = delegate ()
        {
            // onEvent1 is replaced on every arrow click, so only the handler of the last clicked
            // arrow runs.
            gcAnim.onEvent1 = delegate ()
            {
                // Moving back2 to the first sibling position makes it render before its siblings
                // in the UI hierarchy.
                back2.transform.SetAsFirstSibling();
                sw_left.SetActive(true);
                sw_right.SetActive(false);
            };
            gcAnim.Play();
        };
        UIEventListener.Get(sw_left).onClick = delegate ()
        {
            gcAnim.onEvent1 = delegate ()
            {
                back1.transform.SetAsFirstSibling();
                sw_left.SetActive(false);
                sw_right.SetActive(true);
            };
            gcAnim.Play();
        };
        UIEventListener.Get(sw_bfx).onClick = bfxAnim.Play;
        UIEventListener.Get(sw_bw).onClick = nqAnim.Play;
        UIEventListener.Get(sw_tz).onClick = tzAnim.Play;
        UIEventListener.Get(sw_kj).onClick = OnClickKj;
        
        // The level opens with sw_left showing and sw_right hidden.
        sw_left.SetActive(true);
        sw_right.SetActive(false);
    }

    private void OnClickKj()
    {
        // Tints sw_kj's Image gray. The click stays registered, so byAnim can be played again.
        sw_kj.GetComponent<Image>().color = Color.gray;
        byAnim.Play();
    }

    public override void UseGoods(string goodsName, GameObject zoneGo)
    {
        base.UseGoods(goodsName, zoneGo);
        //和我们放在交互区的道具名字进行比较
        if (d_mts.name == goodsName)
        {
            mtsAnim.Play();
        }
    }

}
