/*
 * Plays levels with the console host's tap, drag and wait commands and compares the state line
 * each run returns, which names the open frame, the open nodes and the held goods. InLevel writes
 * Set.json into a new save folder and restarts, so the game opens with levels 1 to 30 available,
 * then enters the chosen level. Result reads the open OverNode: win or loss from the sprite of its
 * animation image, then the name of its picture. The theory runs each level to its ending; the
 * facts check single rules such as wrong drop zones, disabled colliders, item reset, combining,
 * callbacks, picture items and scrolling.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// A new game with every level open, in level N.
    /// </summary>
    internal static TestGame InLevel(int level)
    {
        TestGame game = new TestGame();
        // The config folder does not exist in a new save folder, so it must be made before
        // Set.json can be written.
        Directory.CreateDirectory(Path.Combine(game.SaveFolder, "config"));
        File.WriteAllText(Path.Combine(game.SaveFolder, "config", "Set.json"), "{\"maxLevel\":30,\"unlockLevel\":30,\"unlock\":false}");
        // The constructor's own start ran before Set.json existed, so a second start is needed for
        // the game to read the file.
        game.Restart();
        // The same three taps, with the level number tapped twice, reach a level in the other test
        // classes and after a restart.
        game.Run("tap startBtn", "tap " + level, "tap " + level);
        return game;
    }

    /// <summary>
    /// "win PICTURE" or "loss PICTURE" from the open result node, or null.
    /// </summary>
    private static string Result()
    {
        GameObject node = GameObject.Find("OverNode");
        // No OverNode means no result yet; the level theory relies on this null before its final
        // wait.
        if (node == null)
        {
            return null;
        }
        OverNode over = node.GetComponent<OverNode>();
        // Only the sprite name btn_clear counts as a win; any other sprite is a loss. For example,
        // level 3 ends as "win sw3_cg".
        bool win = over.anim.GetComponent<Image>().sprite.name == "btn_clear";
        return (win ? "win " : "loss ") + over.icon.sprite.name;
    }

    [Fact]
    public void PlaysLevelThreeFromPickUpToResult()
    {
        using (TestGame game = InLevel(3))
        {
            // Tapping d3_ysy puts it in goods and hides the scene object d_ysy of Lv_3.
            Assert.Equal("state: frame=Lv_3 nodes= goods=d3_ysy", game.Run("tap d3_ysy"));
            Assert.False(GameObject.Find("Lv_3").GetComponent<Lv_3>().d_ysy.activeSelf);
            // Dropping the item on sw3_ych uses it up, so goods is empty, but the result node
            // opens only after the 2.5-second wait.
            Assert.Equal("state: frame=Lv_3 nodes= goods=", game.Run("drag d3_ysy sw3_ych"));
            Assert.Equal("state: frame=Lv_3 nodes=OverNode goods=", game.Run("wait 2.5"));
            Assert.Equal("win sw3_cg", Result());
        }
    }

    /// <summary>
    /// Each row gives a level, its commands separated by ';', and the expected Result text. Level
    /// 27 appears twice: once for a loss and once for the winning route through its left and right
    /// views.
    /// </summary>
    [Theory]
    [InlineData(1, "tap closeBtn;tap sw1_qian", "win cg")]
    [InlineData(2, "tap d2_sdt;drag d2_sdt sw2_mk;tap sw2_qian", "win cg")]
    [InlineData(3, "tap d3_ysy;drag d3_ysy sw3_ych", "win sw3_cg")]
    [InlineData(4, "tap d4_xcq;drag d4_xcq sw4_lj;wait 1;tap sw4_qian", "win cg")]
    [InlineData(5, "tap yfList0;tap yfList1;tap yfList2;tap d5_gz;drag d5_gz sw5_cl;wait 1", "win cg")]
    [InlineData(6, "tap d6_jd;drag d6_jd sw6_lt;tap sw6_qian", "win cg")]
    [InlineData(7, "tap d7_bz;drag d7_bz sw7_she;tap sw7_qian", "win cg")]
    [InlineData(8, "tap d8_lsd;drag d8_lsd sw8_sy;tap sw8_qian", "win cg")]
    [InlineData(9, "tap d9_qg;drag d9_qg sw9_mz;wait 1", "win cg")]
    [InlineData(10, "tap d10_gef;drag d10_gef sw10_sf", "loss sw10_sb")]
    [InlineData(11, "tap d11_zd;drag d11_zd sw11_sc;tap sw11_qian", "win cg")]
    [InlineData(12, "tap sw12_mei;tap d12_blj;drag d12_blj sw12_mei;drag d12_tf sw12_mei;tap sw12_qian1", "win cg")]
    [InlineData(13, "tap d13_ls;drag d13_ls sw13_mj;drag d13_dan2 sw13_ma1;tap sw13_qian", "loss sw13_sb")]
    [InlineData(14, "tap d14_zt;tap d14_qdq;drag d14_zt sw14_dz;drag d14_qdq sw14_dz;tap sw14_qian", "win cg")]
    [InlineData(15, "tap d15_hh;drag d15_hh sw15_jg;tap sw15_bx", "win sw15_cg")]
    [InlineData(16, "tap d16_mj;drag d16_mj sw16_px", "win cg")]
    [InlineData(17, "tap d17_hb;drag d17_hb sw17_gh", "win sw17_cg")]
    [InlineData(18, "tap d18_bz;tap d18_swx;tap d18_qs;drag d18_swx d18_qs;drag d18_bz sw18_lr;drag d18_swq sw18_lr;wait 1;tap sw18_qian", "loss sw18_sb")]
    [InlineData(19, "tap d19_wh;drag d19_wh sw19_ma;tap d19_hyg;drag d19_hyg sw19_ma;wait 1", "loss sb")]
    [InlineData(20, "tap d20_ld;drag d20_ld sw20_long", "loss sw20_sb1")]
    [InlineData(21, "tap d21_mts;drag d21_mts sw21_kj", "win sw21_cg")]
    [InlineData(22, "tap d22_dmb;drag d22_dmb sw22_yj;tap sw22_qian", "loss sw22_sb")]
    [InlineData(23, "tap d23_ttq;drag d23_ttq sw23_mz", "win cg")]
    [InlineData(24, "tap d24_ym;drag d24_ym sw24_mb;tap sw24_qian", "win cg")]
    [InlineData(25, "tap d25_dyg;tap sw25_gl;wait 1;tap sw25_ma", "win cg")]
    [InlineData(26, "tap d26_wan;drag d26_wan sw26_rl;tap sw26_qian", "win cg")]
    [InlineData(27, "tap d27_jt;drag d27_jt sw27_hk;wait 1", "loss sb")]
    [InlineData(27, "tap sw27_hp;wait 0.5;tap d27_jt;tap sw27_left;wait 1;drag d27_jt sw27_dc;tap d27_jt;tap sw27_right;wait 0.6;drag d27_jt sw27_hk;wait 1", "win cg")]
    [InlineData(28, "tap d28_ykq;drag d28_ykq sw28_pm;wait 3", "win cg")]
    [InlineData(29, "tap d29_st;drag d29_st sw29_xj;wait 1;drag d29_kj sw29_kj;tap sw29_qian", "win cg")]
    [InlineData(30, "tap d30_xd;drag d30_xd sw30_zt;tap sw30_zt", "win sw30_cg")]
    public void EveryLevelEnds(int level, string commands, string result)
    {
        using (TestGame game = InLevel(level))
        {
            foreach (string command in commands.Split(';'))
            {
                game.Run(command);
                // After every single command no line may report "no active object" or contain
                // "Exception", so a broken script fails at the step that caused it.
                Assert.DoesNotContain(game.Lines, l => l.StartsWith("no active object") || l.Contains("Exception"));
            }
            // No result may be open before the final wait, so the ending must come from the last
            // command plus the 2.5 seconds, not earlier.
            Assert.Null(Result());
            game.Run("wait 2.5");
            Assert.Equal(result, Result());
        }
    }

    [Fact]
    public void WrongZoneReturnsItemAndRightZoneUsesIt()
    {
        using (TestGame game = InLevel(2))
        {
            game.Run("tap d2_sdt");
            Transform item = GameObject.Find("d2_sdt").transform;
            // The slot position is taken right after pickup so the wrong drop on sw2_qian can be
            // shown to send the item back to exactly that place while goods keeps it.
            Vector3 slot = item.localPosition;
            Assert.Equal("state: frame=Lv_2 nodes= goods=d2_sdt", game.Run("drag d2_sdt sw2_qian"));
            Assert.Equal(slot, item.localPosition);
            // menAnim exists only after the right drop, so its absence shows the wrong zone
            // started nothing.
            Assert.Null(GameObject.Find("menAnim"));
            Assert.Equal("state: frame=Lv_2 nodes= goods=", game.Run("drag d2_sdt sw2_mk"));
            Assert.NotNull(GameObject.Find("menAnim"));
        }
    }

    [Fact]
    public void DisabledColliderTakesNothing()
    {
        using (TestGame game = InLevel(27))
        {
            game.Run("tap d27_jt");
            // Before the left view, the drop on sw27_dc is refused and d27_jt stays in goods.
            Assert.Equal("state: frame=Lv_27 nodes= goods=d27_jt", game.Run("drag d27_jt sw27_dc"));
            // The left view turns the collider on halfway through its transition.
            game.Run("tap sw27_left", "wait 0.6");
            Assert.Equal("state: frame=Lv_27 nodes= goods=", game.Run("drag d27_jt sw27_dc"));
            // ytAnim shows the accepted drop did its work, not only that the item left goods.
            Assert.NotNull(GameObject.Find("ytAnim"));
        }
    }

    [Fact]
    public void ResetGoodsPutsUsedItemBack()
    {
        using (TestGame game = InLevel(4))
        {
            game.Run("tap d4_xcq");
            Assert.Equal("state: frame=Lv_4 nodes= goods=", game.Run("drag d4_xcq sw4_lj"));
            // Using d4_xcq on sw4_lj empties goods, and one second later the level hands the item
            // back.
            Assert.Equal("state: frame=Lv_4 nodes= goods=d4_xcq", game.Run("wait 1"));
        }
    }

    [Fact]
    public void OnlyTheCombiningPairBecomesComposeItem()
    {
        using (TestGame game = InLevel(18))
        {
            game.Run("tap d18_bz", "tap d18_swx", "tap d18_qs");
            // d18_bz with d18_qs is no pair, so all three items stay; d18_swx with d18_qs is, and
            // both give way to d18_swq after d18_bz.
            Assert.Equal("state: frame=Lv_18 nodes= goods=d18_bz,d18_swx,d18_qs", game.Run("drag d18_bz d18_qs"));
            Assert.Equal("state: frame=Lv_18 nodes= goods=d18_bz,d18_swq", game.Run("drag d18_swx d18_qs"));
        }
    }

    [Fact]
    public void GetCallBackRunsAfterAnAdd()
    {
        using (TestGame game = InLevel(14))
        {
            game.Run("tap d14_qdq");
            // Level 14 sets the callback, then adds d14_dz; the callback fails the level.
            Assert.Equal("state: frame=Lv_14 nodes= goods=d14_dz", game.Run("drag d14_qdq sw14_dz"));
            game.Run("wait 2.5");
            // After the callback has failed the level it is null, so a later add cannot fire it
            // again.
            Assert.Equal("loss sb", Result());
            Assert.Null(MenuFrame.Instance.getCallBack);
        }
    }

    [Fact]
    public void ItemWithPictureOpensIt()
    {
        using (TestGame game = InLevel(14))
        {
            game.Run("tap d14_qdq", "tap d14_zt");
            // Tapping d14_qdq opens nothing, while d14_zt opens ShowNode with the picture
            // d14_zt_show.
            Assert.Equal("state: frame=Lv_14 nodes= goods=d14_qdq,d14_zt", game.Run("tap d14_qdq"));
            Assert.Equal("state: frame=Lv_14 nodes=ShowNode goods=d14_qdq,d14_zt", game.Run("tap d14_zt"));
            Assert.Equal("d14_zt_show", GameObject.Find("ShowNode").GetComponent<ShowNode>().icon.sprite.name);
        }
    }

    [Fact]
    public void MoveButtonsStopExactlyOnEachStopAndHideAtTheEnds()
    {
        using (TestGame game = InLevel(2))
        {
            Transform back = GameObject.Find("Lv_2").transform.Find("Back");
            MenuFrame.MoveBtnPanel buttons = MenuFrame.Instance.moveBtnPanel;
            Assert.False(buttons.leftBtn.activeSelf);
            // Back starts at x 1128 with leftBtn hidden. Each right tap glides it to the next stop
            // within 0.2 seconds and lands exactly, since the floats are compared with no
            // tolerance: 375, -375, then -1128, where rightBtn hides.
            foreach (float x in new[] { 375f, -375f, -1128f })
            {
                Assert.True(buttons.rightBtn.activeSelf);
                game.Run("tap rightBtn", "wait 0.2");
                Assert.Equal(x, back.localPosition.x);
            }
            Assert.False(buttons.rightBtn.activeSelf);
            // Three left taps walk the same stops back to 1128, where leftBtn hides and rightBtn
            // shows again.
            game.Run("tap leftBtn", "wait 0.2", "tap leftBtn", "wait 0.2", "tap leftBtn", "wait 0.2");
            Assert.Equal(1128f, back.localPosition.x);
            Assert.False(buttons.leftBtn.activeSelf);
            Assert.True(buttons.rightBtn.activeSelf);
        }
    }
}
