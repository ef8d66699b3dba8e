/*
 * Wins level one and goes on to level two with nextBtn, then restarts on the same save folder. The
 * game opens on the home screen and level two can be entered, so the win was saved.
 */
using Xunit;

public class SmokeTests
{
    [Fact]
    public void WinsLevelOneAndOpensLevelTwo()
    {
        using (TestGame game = new TestGame())
        {
            Assert.Equal("state: frame=MainFrame nodes= goods=", game.Host.State());
            string state = game.Run("tap startBtn", "tap 1", "tap 1", "tap closeBtn", "tap sw1_qian", "wait 3", "tap nextBtn");
            Assert.Equal("state: frame=Lv_2 nodes= goods=", state);
            game.Restart();
            Assert.Equal("state: frame=MainFrame nodes= goods=", game.Host.State());
            Assert.Equal("state: frame=Lv_2 nodes= goods=", game.Run("tap startBtn", "tap 2", "tap 2"));
        }
    }
}
