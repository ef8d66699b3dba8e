/*
 * Checks the hint node of level three. Each tap of getBtn unlocks one more text: first the hint,
 * then the answer. Each unlock is saved to config/Level.json, and both texts come back after a
 * restart. Shown joins the texts of the active hint items with '|', so an empty string means
 * nothing is shown yet.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class HintTests
{
    /// <summary>
    /// The texts of the hints the hint node shows.
    /// </summary>
    private static string Shown()
    {
        GetHintNode node = GameObject.Find("GetHintNode").GetComponent<GetHintNode>();
        return string.Join("|", node.hintItems.FindAll(h => h.gameObject.activeSelf).ConvertAll(h => h.text.text));
    }

    [Fact]
    public void FirstVideoUnlocksHintSecondAnswerBothKeptAfterRestart()
    {
        const string hint = "Pick up d3_ysy; do not tap sw3_qian.";
        const string answer = "Pick up d3_ysy and use it on sw3_ych.";
        using (TestGame game = LevelTests.InLevel(3))
        {
            string levelJson = Path.Combine(game.SaveFolder, "config", "Level.json");
            // A second ad manager that goes away leaves the first one in place.
            Object.Destroy(new GameObject("UnityAdsMgr").AddComponent<UnityAdsMgr>().gameObject);
            game.Run("wait 0.1");
            Assert.Equal("state: frame=Lv_3 nodes=GetHintNode goods=", game.Run("tap menuBtn", "tap tishiBtn"));
            Assert.Equal("", Shown());
            game.Run("tap getBtn");
            Assert.Equal(hint, Shown());
            game.Run("look");
            Assert.Contains("look: text \"" + hint + "\"", game.Lines);
            // After one unlock, the level 3 record holds hint true and answer false; the second
            // tap turns answer true in the same file.
            Assert.Contains("{\"id\":3,\"hint\":true,\"answer\":false", File.ReadAllText(levelJson));
            game.Run("tap getBtn");
            Assert.Equal(hint + "|" + answer, Shown());
            Assert.Contains("{\"id\":3,\"hint\":true,\"answer\":true", File.ReadAllText(levelJson));
            game.Restart();
            // A restart lands on the home screen, so the test walks back into level 3 and reopens
            // the hint node before reading it again.
            game.Run("tap startBtn", "tap 3", "tap 3", "tap menuBtn", "tap tishiBtn");
            Assert.Equal(hint + "|" + answer, Shown());
        }
    }
}
