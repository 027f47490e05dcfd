/*
 * Checks what completing levels sends to the games service, and what the ad's purchase handler
 * does with SKUs and purchases. CompleteUpTo plays, finishes and moves to the next level in a
 * loop, and the tests then count the printed achievement and score lines.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>Milestone achievements and leaderboards, and the ad's purchase handler.</summary>
public class ServicesTests : PlayerTest
{
    /// <summary>
    /// Records whether the handler finished the purchase it was given.
    /// </summary>
    private class Purchase : IInAppPurchaseResult
    {
        public bool finished;
        public void FinishPurchase() { finished = true; }
    }

    /// Plays the open level through and opens the next, up to the given level.
    private void CompleteUpTo(int level)
    {
        // Works from the level that is currently open. The last level is played and finished but
        // not moved past.
        while (AppManager.getCurrentLevel() < level)
        {
            Play();
            host.Enter("LevelComplete");
            TapNext();
            host.Wait(0.1f);
        }
        Play();
        host.Enter("LevelComplete");
    }

    [Fact]
    public void MilestoneLevelsUnlockTheirModesAchievementsAndPostToTheScenesBoard()
    {
        OpenLevel(2);
        CompleteUpTo(3);
        // In Cones, level 3 unlocks its achievement once and sets a per-mode flag, with one
        // leaderboard post for each level finished.
        Assert.Contains("play games: achievement ACHIEVEMENT_LEVEL3_ID 100%", Printed);
        Assert.Contains("play games: score 99 on LEADERBOARD_CONES_LEVEL3_ID", Printed);
        Assert.Equal(1, PlayerPrefs.GetInt("Cones_Level_3", 0));
        Assert.Equal(1, Count("play games: achievement"));

        TapLevels();
        // From the level list back to the main menu, the two service buttons list what was
        // unlocked and posted.
        host.Tap(0.15f, 0.95f);
        host.Wait(0.1f);
        host.Tap(0.9f, 0.1f);
        Assert.Contains("play games: achievements: ACHIEVEMENT_LEVEL3_ID 100%", Printed);
        host.Tap(0.75f, 0.1f);
        Assert.Contains("play games: leaderboards: LEADERBOARD_CONES_LEVEL1_ID 99, LEADERBOARD_CONES_LEVEL2_ID 99, LEADERBOARD_CONES_LEVEL3_ID 99", Printed);

        OpenLevel(0);
        // In Blocks, the milestone at level 5 uses a differently named achievement and its own
        // mode's boards.
        CompleteUpTo(5);
        Assert.Contains("play games: achievement ACHIEVEMENT_LEVEL5_MODE1_ID 100%", Printed);
        Assert.Contains("on LEADERBOARD_BLOCKS_LEVEL5_ID", Printed);
        Assert.Equal(1, PlayerPrefs.GetInt("Blocks_Level_5", 0));
    }

    [Fact]
    public void ThirtyPlazaLevelsUnlockEachModeFourMilestoneAndTheLastHasNoNext()
    {
        OpenLevel(3);
        CompleteUpTo(30);
        // Each fifth Plaza level unlocks its achievement, and these five are among the six counted
        // in total. No board exists past level 25.
        foreach (int level in new[] { 5, 10, 15, 20, 25 })
        {
            Assert.Contains("play games: achievement ACHIEVEMENT_LEVEL" + level + "_MODE4_ID", Printed);
        }
        Assert.Contains("on LEADERBOARD_PLAZA_LEVEL25_ID", Printed);
        Assert.DoesNotContain("PLAZA_LEVEL26", Printed);
        Assert.Equal(6, Count("play games: achievement"));
        Assert.Contains("label Success", Gui);
        Assert.DoesNotContain("next-btn", Gui);
        // After the thirtieth level the open count goes to 31, and the success dialog has no Next.
        Assert.Equal(31, PlayerPrefs.GetInt("Plaza_Aventador", 1));
    }

    [Fact]
    public void TheDemoHandlerKnowsItsTwoSkusLogsOthersAndFinishesACompletedPurchase()
    {
        host.Tap(0.89f, 0.73f);
        // The handler is taken from the interstitial shown by the menu's Rate button.
        IDefaultInAppPurchaseProcessor handler = InterstitialAd.lastShown.purchaseProcessor;
        Assert.True(handler.IsValidPurchase("android.test.purchased"));
        Assert.True(handler.IsValidPurchase("remove_ads"));
        // An unknown SKU is rejected and logged with its name.
        Assert.False(handler.IsValidPurchase("coins"));
        Assert.Contains("SKU Not found!: coins", Printed);
        Assert.Null(handler.AndroidPublicKey);

        Purchase purchase = new Purchase();
        handler.ProcessCompletedInAppPurchase(purchase);
        Assert.True(purchase.finished);
    }
}
