/*
 * Checks the game's ad, analytics, dialog, back-key and link bridges by the lines they print
 * through the console host, such as "Ads show: banner" or "Dialog N: ...". SetUpAds builds the ad
 * adapter from a config string, registers it with EXADSManager and waits briefly so the units load
 * before a test acts. With an empty config the banner, rect, interstitial and rewarded video all
 * work, while "rewardedvideo=0" withholds the video. Count counts exactly matching lines, which
 * the interstitial and retry tests use to prove a unit appeared once and not again.
 */
using System.Collections.Generic;
using CyneVel;
using JavaSide;
using Xunit;

/// <summary>
/// The SDK bridges on the Android stand-in. No SDK config ships, so a test sets the ad side up by
/// hand. The stand-ins' statics (AdsWrapper.FailNextLoad, NativeDialogs.LastID) outlive a restart:
/// a failed load is always used up and dialog ids are read relative to LastID.
/// </summary>
public class SdkTests
{
    private static void SetUpAds(TestGame game, string config)
    {
        SXAdsToEXAdsAdpater adapter = new SXAdsToEXAdsAdpater();
        adapter.Init(config, 1f);
        EXADSManager.Init(adapter);
        // The short wait lets the units load, so load lines and readiness can be checked right
        // after set-up.
        game.Run("wait 0.1");
    }

    private static int Count(TestGame game, string line)
    {
        return game.Lines.FindAll(l => l == line).Count;
    }

    [Fact]
    public void BannerShowsInALevelAndHidesOnTheHomeScreen()
    {
        using (TestGame game = new TestGame())
        {
            game.Run("wait 1");
            // Nothing from the ad, analytics or other SDK side is printed until a test sets it up,
            // even after a second of play.
            Assert.DoesNotContain(game.Lines, l => l.StartsWith("Ads") || l.StartsWith("Analytics") || l.StartsWith("Other SDK"));
            SetUpAds(game, "");
            game.Run("tap startBtn", "tap 1", "tap 1", "tap closeBtn");
            // Inside level 1 the banner is shown.
            Assert.True(AdsWrapper.Current.IsShown("banner"));
            // Going home returns to MainFrame and logs the hide of the banner.
            Assert.Equal("state: frame=MainFrame nodes= goods=", game.Run("tap menuBtn", "tap homeBtn"));
            Assert.False(AdsWrapper.Current.IsShown("banner"));
            Assert.Contains("Ads hide: banner", game.Lines);
        }
    }

    [Fact]
    public void RectAdShowsOnTheResultScreenAndHidesWhenItCloses()
    {
        using (TestGame game = new TestGame())
        {
            SetUpAds(game, "");
            // Winning level 1 and waiting 3 seconds opens the result screen, which shows the rect
            // ad in place of the banner; leaving by homeBtn hides the rect.
            game.Run("tap startBtn", "tap 1", "tap 1", "tap closeBtn", "tap sw1_qian", "wait 3");
            Assert.True(AdsWrapper.Current.IsShown("rect"));
            Assert.False(AdsWrapper.Current.IsShown("banner"));
            game.Run("tap homeBtn");
            Assert.False(AdsWrapper.Current.IsShown("rect"));
            Assert.Contains("Ads hide: rect", game.Lines);
        }
    }

    [Fact]
    public void InterstitialShowsOnlyAfter180SecondsAndCountsAgainAfterAShow()
    {
        using (TestGame game = new TestGame())
        {
            SetUpAds(game, "");
            // The interstitial counts from set-up: entering a level after 170 seconds shows
            // nothing, and after 181 seconds it shows once.
            game.Run("wait 170", "tap startBtn", "tap 1", "tap 1");
            Assert.DoesNotContain("Ads show: interstitial", game.Lines);
            game.Run("tap menuBtn", "tap homeBtn", "wait 11", "tap startBtn", "tap 1", "tap 1");
            Assert.Equal(1, Count(game, "Ads show: interstitial"));
            // A show restarts the count: 101 seconds later there is still one show, and 181
            // seconds later there is a second.
            game.Run("wait 1", "tap menuBtn", "tap homeBtn", "wait 100", "tap startBtn", "tap 1", "tap 1");
            Assert.Equal(1, Count(game, "Ads show: interstitial"));
            game.Run("tap menuBtn", "tap homeBtn", "wait 80", "tap startBtn", "tap 1", "tap 1");
            Assert.Equal(2, Count(game, "Ads show: interstitial"));
        }
    }

    [Fact]
    public void RewardedVideoHandsItsHandlerTrueForACompleteVideo()
    {
        using (TestGame game = new TestGame())
        {
            SetUpAds(game, "");
            List<object> results = new List<object>();
            // The handler receives true as args[0] once the video completes, shortly after the
            // call.
            AdsUtils.SP.ShowRewardedVideo((tag, args) => results.Add(args[0]));
            game.Run("wait 0.2");
            Assert.Equal(new object[] { true }, results);
            Assert.Contains("Ads show: rewardedvideo", game.Lines);
        }
    }

    [Fact]
    public void RewardedVideoShowsADialogWhenNotPermittedOrNotReady()
    {
        using (TestGame game = new TestGame())
        {
            bool called = false;
            SetUpAds(game, "rewardedvideo=0");
            AdsUtils.SP.ShowRewardedVideo((tag, args) => called = true);
            // With the video not permitted, the call prints a close-only "No Permission!" dialog
            // at once.
            Assert.Equal("Dialog " + NativeDialogs.LastID + ": No Permission! [close]", game.Lines[game.Lines.Count - 1]);
            game.Restart();
            // A failed load leaves the video not ready, which gives the "No RewardedVideo!" dialog
            // instead.
            AdsWrapper.FailNextLoad.Add("rewardedvideo");
            SetUpAds(game, "");
            AdsUtils.SP.ShowRewardedVideo((tag, args) => called = true);
            Assert.Equal("Dialog " + NativeDialogs.LastID + ": No RewardedVideo! [close]", game.Lines[game.Lines.Count - 1]);
            game.Run("wait 1");
            // Neither refused call reaches its handler or shows a video, even a second later.
            Assert.False(called);
            Assert.DoesNotContain("Ads show: rewardedvideo", game.Lines);
        }
    }

    [Fact]
    public void FailedLoadIsRetriedAfter45Seconds()
    {
        using (TestGame game = new TestGame())
        {
            AdsWrapper.FailNextLoad.Add("banner");
            SetUpAds(game, "");
            Assert.Contains("Ads load failed: banner", game.Lines);
            // The retry runs 45 seconds after the failure: no load at 44.5 seconds, one by 45.5
            // seconds, and none more once it has loaded.
            game.Run("wait 44.5");
            Assert.DoesNotContain("Ads loaded: banner", game.Lines);
            game.Run("wait 1");
            Assert.Equal(1, Count(game, "Ads loaded: banner"));
            game.Run("wait 46");
            Assert.Equal(1, Count(game, "Ads loaded: banner"));
        }
    }

    [Fact]
    public void RemoveAdsDropsEveryUnitButTheRewardedVideo()
    {
        using (TestGame game = new TestGame())
        {
            AdsWrapper.FailNextLoad.Add("banner");
            SetUpAds(game, "");
            // Remove_ADS destroys the banner, rect and interstitial but leaves the rewarded video.
            SXEventManager.SP.ExecuteEvent(SXAdsManager.Remove_ADS);
            Assert.Contains("Ads destroy: banner", game.Lines);
            Assert.Contains("Ads destroy: rect", game.Lines);
            Assert.Contains("Ads destroy: interstitial", game.Lines);
            Assert.DoesNotContain("Ads destroy: rewardedvideo", game.Lines);
            // The banner's pending retry goes with it.
            game.Run("wait 50", "tap startBtn", "tap 1", "tap 1");
            Assert.DoesNotContain("Ads loaded: banner", game.Lines);
            Assert.DoesNotContain("Ads show: banner", game.Lines);
            bool? result = null;
            // The kept rewarded video still shows and answers its handler with true.
            AdsUtils.SP.ShowRewardedVideo((tag, args) => result = (bool)args[0]);
            game.Run("wait 0.2");
            Assert.True(result);
        }
    }

    [Fact]
    public void RemoveAdsBeforeSetUpCreatesOnlyTheRewardedVideo()
    {
        using (TestGame game = new TestGame())
        {
            SXAdsManager.SP.Empty();
            // Firing Remove_ADS before any adapter exists makes set-up load the rewarded video
            // alone, which is then ready, while the banner is not permitted.
            SXEventManager.SP.ExecuteEvent(SXAdsManager.Remove_ADS);
            SetUpAds(game, "");
            Assert.Equal(new[] { "Ads loaded: rewardedvideo" }, game.Lines.FindAll(l => l.StartsWith("Ads loaded")));
            Assert.True(EXADSManager.AdsIsReady(EXADSManager.RewardedvideoAdsID));
            Assert.False(EXADSManager.AdsIsPermission(EXADSManager.BannerAdsID));
        }
    }

    [Fact]
    public void AnalyticsEventReachesTheAndroidSide()
    {
        using (TestGame game = new TestGame())
        {
            CyneVelMgr.InitAnalysis("analytics");
            EXAnalysis.Init(new EXAnalysisAdpater());
            EXAnalysis.CustomEvent("level_win", new Dictionary<string, object> { { "level", 1 }, { "mode", "hint" } });
            // The parameters reach the Android side as JSON, in the order they were added.
            Assert.Contains("Analytics event: level_win {\"level\":1,\"mode\":\"hint\"}", game.Lines);
        }
    }

    [Fact]
    public void OtherSdkCallAndChannelNameReachTheAndroidSide()
    {
        using (TestGame game = new TestGame())
        {
            CyneVelMgr.InitOtherSDK("other");
            CyneVelMgr.SXOtherSDKPlugin.CustomMethod("share", "open");
            Assert.Contains("Other SDK call: share open", game.Lines);
            // With no channel set, the channel name reads "default".
            Assert.Equal("default", CyneVelMgr.ChannelName);
        }
    }

    [Fact]
    public void NativeDialogsAnswerTheirHandlersOnSubmitCancelAndDismiss()
    {
        using (TestGame game = new TestGame())
        {
            List<string> answers = new List<string>();
            SXDialogManager.SP.ShowDialogOK("Rate", "Like it?", "OK", "Cancel", b => answers.Add("ok " + b));
            // Each dialog gets a fresh id, read back from NativeDialogs.LastID; Click with true
            // answers the first button, and false answers the other.
            Assert.Equal("Dialog " + NativeDialogs.LastID + ": Rate - Like it? [OK] [Cancel]", game.Lines[game.Lines.Count - 1]);
            NativeDialogs.Click(NativeDialogs.LastID, true);
            SXDialogManager.SP.ShowDialogClose("", "Sorry", "close", b => answers.Add("close " + b));
            NativeDialogs.Click(NativeDialogs.LastID, false);
            SXNativeDialog dialog = SXDialogManager.SP.ShowDialog("", "Wait", b => answers.Add("plain " + b));
            // Destroying a dialog prints its dismissal and answers its handler with false; a later
            // Click on its id adds nothing.
            dialog.Destroy();
            Assert.Equal("Dialog " + dialog.ID + " dismissed", game.Lines[game.Lines.Count - 1]);
            NativeDialogs.Click(dialog.ID, true);
            Assert.Equal(new[] { "ok True", "close False", "plain False" }, answers);
        }
    }

    [Fact]
    public void BackKeyRunsTheEscapeMethodsAndExitGameQuits()
    {
        using (TestGame game = new TestGame())
        {
            int presses = 0;
            // EscapeButtonMethod runs every method added to it on each escape key; ExiteGame
            // prints Quit and marks the host done.
            GameController.EscapeButtonMethod += () => presses++;
            game.Run("key escape");
            Assert.Equal(1, presses);
            Assert.False(game.Host.Done);
            GameController.EscapeButtonMethod += CyneVelMgr.ExiteGame;
            game.Run("key escape");
            Assert.Equal(2, presses);
            Assert.Contains("Quit", game.Lines);
            Assert.True(game.Host.Done);
        }
    }

    [Fact]
    public void RateButtonOpensTheRatingLink()
    {
        using (TestGame game = new TestGame())
        {
            // The button's listener is added by its Start, a frame after the home screen opens.
            game.Run("wait 0.1", "tap rateBtn");
            Assert.Contains("OpenURL: " + UtilPath.androidFavoURL, game.Lines);
        }
    }
}
