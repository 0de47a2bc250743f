/*
 * Exercises the edge cases the job tests rely on, such as counts across several launches or
 * rounds, repeated or excess input, input outside a round, and forced state. It uses the same
 * helpers and log counts as the job tests. Where a rule is about "only once" or "never", the tests
 * repeat the action and count exact printed lines instead of looking for a match.
 */
using UnityEngine;
using Xunit;

/// <summary>The branches and rules that the jobs rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void Boot_PlaysAnAdOnEveryLaunchButTheFirstAndNoneWhenTesting()
    {
        Launch();
        // The first launch plays no ad and the second does; the ad is gone after 1 s, and the
        // testing flag stops it on a later launch.
        Assert.Null(GameObject.Find("simpleAds(Clone)"));
        Launch();
        Assert.NotNull(GameObject.Find("simpleAds(Clone)"));
        Run("wait 1");
        Assert.Null(GameObject.Find("simpleAds(Clone)"));
        Launch(testing: true);
        Assert.Null(GameObject.Find("simpleAds(Clone)"));
    }

    [Fact]
    public void GameOver_ReportsTheNewBestAndThresholdsAndPlaysAnAdEveryThirdRound()
    {
        Launch();
        Round(10);
        Assert.Contains("Social.ReportProgress ACHIEVEMENT_SCORE_10_ID", Printed);
        Assert.DoesNotContain("ACHIEVEMENT_SCORE_20_ID", Printed);
        Assert.NotNull(GameObject.Find("New best"));
        Run("tap");
        Round(3);
        // A second, lower round must not repeat the high score report, so each line is counted to
        // exactly one.
        Assert.Equal(1, Count("Analytics New High Score: high score=10"));
        Assert.Equal(1, Count("Social.ReportScore LEADERBOARD_SCORE_ID 10"));
        Assert.Null(GameObject.Find("New best"));
        Assert.Equal("10", GameObject.Find("Best").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Null(GameObject.Find("simpleAds(Clone)"));
        // In the third round the ad is expected between 1.4 s and 1.6 s after losing, and the end
        // screen only after it, by 2.1 s.
        Run("tap", "tap Play", "tap Lose", "wait 1.4");
        Assert.Null(GameObject.Find("simpleAds(Clone)"));
        Run("wait 0.2");
        Assert.NotNull(GameObject.Find("simpleAds(Clone)"));
        Assert.False(GMC.onEndScreen);
        Run("wait 0.5");
        Assert.True(GMC.onEndScreen);
    }

    [Fact]
    public void Xp_OverflowCrossesTwoLevelsCarryingTheSurplus()
    {
        Launch();
        Round(25);
        Run("wait 7");
        Assert.Equal((2, 400), (PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("xpStart")));
        // 400/1400 is about 0.286, which rounds to 0.3 at precision 1, as does the actual fill.
        Assert.Equal(400f / 1400, GMC.xpBar.GetComponent<UnityEngine.UI.Image>().fillAmount, 1);
        Assert.Contains("Social.ReportProgress ACHIEVEMENT_LEVEL_1_ID", Printed);
        Assert.DoesNotContain("ACHIEVEMENT_LEVEL_5_ID", Printed);
        Assert.Contains("Social.ReportScore LEADERBOARD_LEVEL_ID 2", Printed);
    }

    [Fact]
    public void OutsideARound_JumpDashCollectAndBowlingRecordNothing()
    {
        Launch();
        // All of this happens before Play, so nothing is expected to be printed and three dashes
        // remain.
        Run("key space", "button Fire1");
        Touch(Player.collects[0]);
        Run("tap Bowler", "wait 1");
        Assert.DoesNotContain("jump", Printed);
        Assert.DoesNotContain("dash", Printed);
        Assert.DoesNotContain("collect", Printed);
        Assert.Equal((3, 0), (Player.dashCount, GMC.currentScore));
        Assert.Null(GameObject.Find("Ball").GetComponent<ballBehaviour>().contact);
    }

    [Fact]
    public void Dash_InvincibilityLetsAnEnemyPassAndNoDashIsLeftAtZero()
    {
        Launch();
        Run("tap Play", "button Fire1");
        Touch(Player.riptyres[0]);
        Assert.DoesNotContain("enemy", Printed);
        Assert.True(GMC.playing);
        // With the earlier dash that makes four presses but only three dash lines, so the press at
        // zero does nothing.
        Run("button Fire1", "button Fire1", "button Fire1");
        Assert.Equal(3, Count("dash"));
        Assert.Equal(0, Player.dashCount);
    }

    [Fact]
    public void Spawning_NeverTakesTheSameSlotTwiceRunning()
    {
        Launch();
        Run("tap Play");
        // Each of 40 forced spawns is compared with the slot just before it.
        for (int i = 0; i < 40; i++)
        {
            int last = Player.rdm;
            Player.SpawnCollects();
            Assert.NotEqual(last, Player.rdm);
        }
    }

    [Fact]
    public void Leaderboard_ShowsNothingWhileNotSignedIn()
    {
        Launch();
        // Sign-in is forced off after launch, so the tap below must print no leaderboard.
        GMC.loggedIn = false;
        Run("tap Leaderboard");
        Assert.DoesNotContain("Leaderboard", Printed);
    }
}
