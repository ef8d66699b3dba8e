using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlowTests
{
    private const string Home = "state: frame=MainFrame nodes= goods=";
    private const string Level1 = "state: frame=Lv_1 nodes= goods=";

    /// <summary>
    /// In Unity, GameObject.Find returns only active objects, so false here means the named object
    /// is either absent or inactive.
    /// </summary>
    private static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }

    /// <summary>
    /// Plays into level 1 with its guide closed.
    /// </summary>
    private static void IntoLevel1(TestGame game)
    {
        // The first tap on level 1 opens the select panel and the second starts the level, which
        // opens its guide on a first start; closeBtn then leaves the plain Level1 state.
        game.Run("tap startBtn", "tap 1", "tap 1", "tap closeBtn");
    }

    [Fact]
    public void HomeOpensLevelListWithOnlyLevelOneOpen()
    {
        using (TestGame game = new TestGame())
        {
            Assert.Equal(Home, game.Host.State());
            Assert.Equal("state: frame=MainFrame nodes=SelectNode goods=", game.Run("tap startBtn"));
            // Taps on levels 2 and 30 leave the state unchanged and open no select panel, since
            // only level 1 is unlocked in a fresh save.
            Assert.Equal("state: frame=MainFrame nodes=SelectNode goods=", game.Run("tap 2", "tap 2", "tap 30", "tap 30"));
            Assert.False(Active("select"));
            game.Run("tap 1");
            Assert.True(Active("select"));
            Assert.Equal("tdt_1", GameObject.Find("levelIcon").GetComponent<Image>().sprite.name);
        }
    }

    [Fact]
    public void LevelListPagesWithItsButtons()
    {
        using (TestGame game = new TestGame())
        {
            game.Run("tap startBtn");
            Assert.False(Active("rightBtn"));
            // Trace of the paging: the first page has no rightBtn, and two leftBtn taps reach the
            // page labelled "3", which has no leftBtn; one rightBtn tap then goes back to "2",
            // where both buttons show.
            game.Run("tap leftBtn", "wait 0.5", "tap leftBtn", "wait 0.5");
            Assert.Equal("3", GameObject.Find("tabText").GetComponent<Text>().text);
            Assert.False(Active("leftBtn"));
            game.Run("tap rightBtn", "wait 0.5");
            Assert.Equal("2", GameObject.Find("tabText").GetComponent<Text>().text);
            Assert.True(Active("leftBtn") && Active("rightBtn"));
        }
    }

    [Fact]
    public void GuideOpensOnlyTheFirstTimeLevelOneStarts()
    {
        using (TestGame game = new TestGame())
        {
            Assert.Equal("state: frame=Lv_1 nodes=GuideNode goods=", game.Run("tap startBtn", "tap 1", "tap 1"));
            Assert.Equal(Level1, game.Run("tap closeBtn"));
            // The guide stays closed on a second start, after a reset and after Restart, so the
            // fact that it was shown must be kept in the save files.
            Assert.Equal(Level1, game.Run("tap menuBtn", "tap homeBtn", "tap startBtn", "tap 1", "tap 1"));
            Assert.Equal(Level1, game.Run("tap menuBtn", "tap resetBtn"));
            game.Restart();
            Assert.Equal(Level1, game.Run("tap startBtn", "tap 1", "tap 1"));
        }
    }

    [Fact]
    public void ResultScreenRetriesGoesHomeAndSavesPass()
    {
        using (TestGame game = new TestGame())
        {
            IntoLevel1(game);
            // Winning with sw1_qian shows OverNode only after the 3-second wait; by then Set.json
            // has unlockLevel 2 and Level.json marks level 1 as passed.
            Assert.Equal("state: frame=Lv_1 nodes=OverNode goods=", game.Run("tap sw1_qian", "wait 3"));
            Assert.True(Active("resetBtn") && Active("homeBtn") && Active("nextBtn"));
            Assert.Contains("\"unlockLevel\":2", File.ReadAllText(game.SaveFolder + "/config/Set.json"));
            Assert.Contains("{\"id\":1,\"hint\":false,\"answer\":false,\"isPass\":true}", File.ReadAllText(game.SaveFolder + "/config/Level.json"));
            Assert.Equal(Level1, game.Run("tap resetBtn"));
            Assert.Equal(Home, game.Run("tap sw1_qian", "wait 3", "tap homeBtn"));
        }
    }

    [Fact]
    public void LossResultHasNoNextButtonAndSavesNothing()
    {
        using (TestGame game = new TestGame())
        {
            IntoLevel1(game);
            // Half a second after the losing tap the result buttons are not there yet; they appear
            // by the 3-second mark, without nextBtn, and neither save file records progress.
            game.Run("tap sw1_yl", "wait 0.5");
            Assert.False(Active("resetBtn"));
            Assert.Equal("state: frame=Lv_1 nodes=OverNode goods=", game.Run("wait 3"));
            Assert.True(Active("resetBtn") && Active("homeBtn"));
            Assert.False(Active("nextBtn"));
            Assert.Contains("\"unlockLevel\":1", File.ReadAllText(game.SaveFolder + "/config/Set.json"));
            Assert.DoesNotContain("true", File.ReadAllText(game.SaveFolder + "/config/Level.json"));
        }
    }

    [Fact]
    public void TheEndAfterLastLevelLeadsHome()
    {
        using (TestGame game = new TestGame())
        {
            // Written before Restart so that the reloaded game has all 30 levels unlocked and
            // level 30 can be chosen at once.
            File.WriteAllText(game.SaveFolder + "/config/Set.json", "{\"maxLevel\":30,\"unlockLevel\":30,\"unlock\":false}");
            game.Restart();
            // Level 30 is solved by tapping d30_xd, dragging it onto sw30_zt and tapping sw30_zt,
            // then waiting out the result delay.
            game.Run("tap startBtn", "tap 30", "tap 30", "tap d30_xd", "drag d30_xd sw30_zt", "tap sw30_zt", "wait 3");
            // After the last level, nextBtn opens a HintTip over the result screen instead of
            // starting another level.
            Assert.Equal("state: frame=Lv_30 nodes=OverNode,HintTip goods=", game.Run("tap nextBtn"));
            Assert.Equal("The End", GameObject.Find("HintTip").GetComponentInChildren<Text>().text);
            Assert.Equal(Home, game.Run("tap closeBtn"));
        }
    }

    [Fact]
    public void MenuResetsLevelAndGoesHome()
    {
        using (TestGame game = new TestGame())
        {
            IntoLevel1(game);
            Assert.Equal("state: frame=Lv_1 nodes=MenuNode goods=", game.Run("tap menuBtn"));
            Assert.Equal(Level1, game.Run("tap resetBtn"));
            Assert.Equal(Home, game.Run("tap menuBtn", "tap homeBtn"));
        }
    }

    [Fact]
    public void MenuHintHidesMenuAndCloseBringsItBack()
    {
        using (TestGame game = new TestGame())
        {
            IntoLevel1(game);
            Assert.Equal("state: frame=Lv_1 nodes=MenuNode,GuideNode goods=", game.Run("tap menuBtn", "tap guideBtn"));
            // Both have a closeBtn: the guide's, made first by the level but drawn last, is tapped.
            Assert.Equal("state: frame=Lv_1 nodes=MenuNode goods=", game.Run("tap closeBtn"));
            // tishiBtn swaps the menu for GetHintNode; no hint item shows until getBtn is tapped,
            // which reveals only the first one.
            Assert.Equal("state: frame=Lv_1 nodes=GetHintNode goods=", game.Run("tap tishiBtn"));
            Assert.False(Active("hintItems0"));
            game.Run("tap getBtn");
            Assert.True(Active("hintItems0"));
            Assert.False(Active("hintItems1"));
            Assert.Equal("state: frame=Lv_1 nodes=MenuNode goods=", game.Run("tap closeBtn"));
            // The menu's own close does not bring back what it covered.
            Assert.Equal(Level1, game.Run("tap closeBtn"));
        }
    }

    [Fact]
    public void VolumeSliderValueIsBackAfterRestart()
    {
        using (TestGame game = new TestGame())
        {
            IntoLevel1(game);
            // The slider is set to 0.3 and read back after Restart; the assertion allows a
            // difference in the third decimal place.
            game.Run("tap menuBtn", "slide slider 0.3");
            game.Restart();
            game.Run("tap startBtn", "tap 1", "tap 1", "tap menuBtn");
            Assert.Equal(0.3f, GameObject.Find("slider").GetComponent<Slider>().value, 3);
        }
    }

    [Fact]
    public void LikeAndOtherGameButtonsPrintTheirUrls()
    {
        using (TestGame game = new TestGame())
        {
            game.Run("tap rateBtn");
            IntoLevel1(game);
            game.Run("tap menuBtn", "tap dianzanBtn", "tap btnList1");
            string rate = "OpenURL: " + UtilPath.androidFavoURL;
            // Expects exactly three OpenURL lines, in this order: rateBtn on the home screen and
            // dianzanBtn in the menu both print the same URL, while btnList1 prints another URL
            // followed by the button's name.
            Assert.Equal(new[] { rate, rate, "OpenURL: " + UtilPath.androidOtherURL + "btnList1" }, game.Lines.FindAll(l => l.StartsWith("OpenURL")));
        }
    }
}
