/*
 * Drives the game through the shared Launch, Run, Touch and Round helpers, with one fact per job,
 * and checks scene objects, PlayerPrefs and the printed log. Every fact resets the static world
 * first, through Launch or Engine.Reset, so the facts do not leak state into one another. Facts
 * that need stored totals launch once, write the prefs, then launch again so that boot reads them
 * from the same file. Time passes only through wait commands, so most checks sit just before or
 * just after a moment the test expects, which pins that moment between two waits.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the game, numbered as in the list of jobs.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void Job01_LoadingScreenHoldsFadesThenLoadsGameKeepingTheTheme()
    {
        // Engine.Reset alone is used because this job starts from the Loading scene, and Launch
        // would open Game directly.
        Engine.Reset();
        Scenes.Loading();
        var material = Get<Renderer>("Loading screen").material;
        // The screen is expected opaque at 2.4 s and part-faded 0.3 s later, so the hold ends
        // between the two; the InRange bounds exclude both ends of the fade.
        Run("wait 2.4");
        Assert.Equal(1, material.color.a);
        Run("wait 0.3");
        Assert.InRange(material.color.a, 0.01f, 0.99f);
        Run("wait 1");
        // Count matches whole trimmed lines, so a result of one means the level loaded exactly
        // once and not again on later frames.
        Assert.Equal(1, Count("Loaded level Game"));
        Assert.Null(GameObject.Find("Loading screen"));
        Assert.NotNull(GameObject.Find("Theme"));
        Assert.NotNull(GMC);
    }

    [Fact]
    public void Job02_BootCountsTheSessionReadsTotalsAndShowsTheMenu()
    {
        // The first launch creates the prefs and counts one session; the values written after it
        // are read by the second boot, hence totalSessions 2 while ftLoad stays 1.
        Launch();
        PlayerPrefs.SetInt("High Score", 7);
        PlayerPrefs.SetInt("Player Coins", 12);
        PlayerPrefs.SetInt("level", 2);
        Launch();
        Run("wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("ftLoad"));
        Assert.Equal(2, PlayerPrefs.GetInt("totalSessions"));
        Assert.Equal((7, 12, 2, "2"), (GMC.bestScore, GMC.playerCoins, GMC.level, GMC.lvlText.text));
        Assert.Contains("Analytics Boot: coins=12", Printed);
        Assert.Null(GameObject.Find("Black"));
        Assert.Null(GameObject.Find("Results"));
        // With precision 1, xUnit rounds both sides to one decimal place, so any height from 1.95
        // to 2.05 passes.
        Assert.Equal(2, GameObject.Find("Play").transform.position.y, 1);
    }

    [Fact]
    public void Job03_TappingPlayStartsARoundAndSpawning()
    {
        Launch();
        Run("wait 1", "tap Play", "wait 1");
        Assert.True(GMC.playing);
        Assert.Equal(0, GMC.currentScore);
        Assert.Equal(4.5f, GameObject.Find("Score").transform.position.y, 1);
        Assert.True(GameObject.Find("Play").transform.position.y > 9);
        Assert.All(Player.dashes, icon => Assert.True(icon.activeSelf));
        // Nothing active at 1.9 s after Play and something active at 2.1 s pins the first spawn
        // between those times.
        Run("wait 0.9");
        Assert.DoesNotContain(Player.objects, o => o.activeSelf);
        Run("wait 0.2");
        Assert.Contains(Player.objects, o => o.activeSelf);
    }

    [Fact]
    public void Job04_JumpRisesTapersAndLandsOnTheGround()
    {
        Launch();
        Run("tap Play", "key space");
        Assert.Contains("jump", Printed);
        Assert.False(Get<Button>("Jump").interactable);
        Run("wait 0.2");
        Assert.True(Player.transform.position.y > 0.6f);
        // The taper is checked as jumpPower having fallen at least 1 below jPMax within 0.2 s.
        Assert.InRange(Player.jumpPower, 0, Player.jPMax - 1);
        Run("wait 2");
        Assert.True(Player.grounded);
        Assert.Equal(Player.jPMax, Player.jumpPower);
        // Only the last non-empty line is checked, so "ground" must be the final thing printed
        // after landing.
        Assert.Equal("ground", Printed.Split('\n').Last(l => l.Length > 0).Trim());
        Assert.True(Get<Button>("Jump").interactable);
    }

    [Fact]
    public void Job05_DashSpendsADashThatComesBackAfterDashTime()
    {
        Launch();
        Run("tap Play", "button Fire1");
        Assert.Contains("dash", Printed);
        // One dash leaves 2, so a round starts with three, and icon index 2 is the one hidden,
        // matching the count left.
        Assert.Equal(2, Player.dashCount);
        Assert.True(Player.invincible);
        Assert.False(Player.dashes[2].activeSelf);
        Run("wait 0.3");
        Assert.True(Player.transform.position.x > 1);
        Run("tap Dash", "tap Dash", "wait 0.1");
        Assert.Equal(0, Player.dashCount);
        Assert.False(Get<Button>("Dash").interactable);
        Assert.Equal(1.9f, Player.audioDash.pitch, 3);
        // After 2.6 s only one dash is expected back, so recharges come one at a time.
        Run("wait 2.6");
        Assert.Equal(1, Player.dashCount);
        Assert.Equal(1.6f, Player.audioDash.pitch, 3);
        Assert.False(Player.invincible);
        // A round started before the pending recharge ends begins with three dashes at the first pitch, and stays so.
        Run("tap Lose", "wait 2.1", "tap", "wait 0.1", "tap Play", "wait 1");
        Assert.Equal(3, Player.dashCount);
        Assert.Equal(1f, Player.audioDash.pitch, 3);
    }

    [Fact]
    public void Job06_SpawnPutsAPooledObjectAtAFlashingMarkerAndItTravelsLeft()
    {
        Launch();
        Run("tap Play", "wait 2.05");
        var marker = Player.spawnLocs[Player.rdm];
        // The rightmost active object is taken as the newest spawn, since spawns are checked below
        // to travel left.
        var spawned = Player.objects.Where(o => o.activeSelf).OrderBy(o => o.transform.position.x).Last();
        // This encodes the expected choice: typeChance of 70 or more gives a collectable;
        // otherwise rdm 0 gives a riptyre and any other slot a rocket.
        var pool = Player.typeChance >= 70 ? Player.collects : Player.rdm == 0 ? Player.riptyres : Player.rockets;
        Assert.Contains(spawned, pool);
        Assert.True(marker.activeSelf);
        Assert.Equal(marker.transform.position.y, spawned.transform.position.y);
        var x = spawned.transform.position.x;
        Run("wait 0.3");
        Assert.False(marker.activeSelf);
        Assert.True(spawned.transform.position.x < x - 1);
        // Placed at x = -0.9, the object is expected to be switched off within 0.1 s.
        spawned.transform.position = new Vector3(-0.9f, 5, 0);
        Run("wait 0.1");
        Assert.False(spawned.activeSelf);
    }

    [Fact]
    public void Job07_CollectingScoresAndRaisesTheBestLive()
    {
        Launch();
        Run("tap Play");
        Touch(Player.collects[0]);
        Assert.Contains("collect", Printed);
        Assert.False(Player.collects[0].activeSelf);
        // On a fresh prefs file one collect sets the score, total and best all to 1, so the best
        // rises during the round.
        Assert.Equal((1, 1f, 1), (GMC.currentScore, GMC.totalScore, GMC.bestScore));
        Assert.Equal("1", Get<Text>("Score").text);
    }

    [Fact]
    public void Job08_EnemyExplodesKnocksUpEndsTheRoundAndTheBodyReturns()
    {
        Launch();
        Run("tap Play");
        // Extra pooled objects are activated first so the check at 298 shows that game over clears
        // every pooled object, not only those that hit.
        Player.collects[1].SetActive(true);
        Player.rockets[0].transform.position = Player.transform.position;
        Player.rockets[0].SetActive(true);
        Touch(Player.riptyres[0]);
        Assert.Contains("enemy", Printed);
        Assert.True(Player.RB.velocity.y > 2);
        Assert.True(Player.explosion.activeSelf);
        Run("wait 0.1");
        Assert.True(Player.dead);
        Assert.True(Player.GetComponent<Animator>().GetBool("Death"));
        Assert.False(GMC.playing);
        Assert.Contains("game over", Printed);
        Assert.DoesNotContain(Player.objects, o => o.activeSelf);
        // Two enemies at once, and one that hits once the round is over, end it only once.
        Touch(Player.rockets[1]);
        Run("wait 0.2");
        Assert.Equal(1, Count("game over"));
        Assert.Equal(2, Count("enemy"));
        float least = 0;
        // Each pass advances one frame; least starts at 0, so only leftward travel lowers it.
        for (int frame = 0; frame < 180; frame++, Engine.Frame())
            least = Math.Min(least, Player.transform.position.x);
        // It turns back in the Update that takes it past -2, so a frame ends just short of it.
        Assert.InRange(least, -2.05f, -1.95f);
        Assert.False(Player.GetComponent<Animator>().GetBool("Death"));
        // After turning back, the body is expected within 0.05 of x = 0.
        Assert.Equal(0, Player.transform.position.x, 1);
    }

    [Fact]
    public void Job09_GameOverBanksCoinsStoresTotalsAndShowsResults()
    {
        Launch();
        Run("tap Play");
        Touch(Player.collects[0]);
        Touch(Player.riptyres[0]);
        Run("wait 0.2");
        Assert.Equal((1, 1, 1, 1), (PlayerPrefs.GetInt("Player Coins"), PlayerPrefs.GetInt("High Score"), PlayerPrefs.GetInt("totalPlays"), PlayerPrefs.GetInt("totalScore")));
        Assert.Contains("Analytics New High Score: high score=1", Printed);
        Assert.Contains("Social.ReportScore LEADERBOARD_SCORE_ID 1", Printed);
        // "New best" replaces "Best" because the score 1 beats the stored 0.
        Assert.NotNull(GameObject.Find("New best"));
        Assert.Null(GameObject.Find("Best"));
        Run("wait 1");
        Assert.True(GMC.onEndScreen);
        Assert.Equal(1.5f, GameObject.Find("XP bar").transform.position.y, 1);
    }

    [Fact]
    public void Job10_ScoreFillsTheXpBar()
    {
        Launch();
        Round(3);
        Run("wait 1.5");
        // Three points are expected to give xpStart 300 at level 0 and a bar 0.3 full; the 1.5 s
        // wait lets the bar fill first.
        Assert.Equal(0.3f, Get<Image>("XP bar").fillAmount, 1);
        Assert.Equal((0, 300), (PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("xpStart")));
        Assert.Equal(("0", "1"), (GMC.lText.text, GMC.nlText.text));
    }

    [Fact]
    public void Job11_TapOnTheEndScreenShowsTheMenu()
    {
        Launch();
        Round(0);
        // The tap with no target name is what leaves the end screen here.
        Run("tap", "wait 1");
        Assert.False(GMC.onEndScreen);
        Assert.Equal(2, GameObject.Find("Play").transform.position.y, 1);
        // The XP bar is expected to move below -6, off the screen.
        Assert.True(GameObject.Find("XP bar").transform.position.y < -6);
    }

    [Fact]
    public void Job12_LoseButtonEndsTheRound()
    {
        Launch();
        // Lose is tapped with no wait, so the round ends and a play is counted within the same
        // step.
        Run("tap Play", "tap Lose");
        Assert.False(GMC.playing);
        Assert.Contains("game over", Printed);
        Assert.Equal(1, PlayerPrefs.GetInt("totalPlays"));
    }

    [Fact]
    public void Job13_SocialPanelOpensAndCloses()
    {
        Launch();
        Run("wait 1", "tap Social", "wait 1");
        Assert.Equal(1.3f, GameObject.Find("Social panel").transform.position.x, 1);
        Assert.True(GameObject.Find("Play").transform.position.y > 9);
        Run("tap Close", "wait 1");
        Assert.True(GameObject.Find("Social panel").transform.position.x > 9);
        Assert.Equal(2, GameObject.Find("Play").transform.position.y, 1);
    }

    [Fact]
    public void Job14_LeaderboardShowsTheBestScoreOnceSignedIn()
    {
        Launch();
        Round(4);
        Run("tap", "tap Leaderboard");
        Assert.True(GMC.loggedIn);
        // Carriage returns are removed so the two-line match also holds where the console writes
        // CRLF newlines.
        Assert.Contains("Leaderboard\n  LEADERBOARD_SCORE_ID 4", Printed.Replace("\r", ""));
    }

    [Fact]
    public void Job15_LinkOpensItsUrl()
    {
        Launch();
        Run("tap Link");
        Assert.Contains("OpenURL " + Get<buttonURL>("Link").URL, Printed);
    }

    [Fact]
    public void Job16_CharactersUnlockAndStayUnlocked()
    {
        Launch();
        Assert.Equal(1, PlayerPrefs.GetInt("CharacterUnlock0"));
        Assert.Null(GameObject.Find("Lock 0"));
        Assert.NotNull(GameObject.Find("Lock 1"));
        Run("tap Character 1");
        Assert.Null(GameObject.Find("Lock 1"));
        // Relaunching on the same prefs file shows that the unlock of character 1 was stored.
        Launch();
        Assert.Null(GameObject.Find("Lock 1"));
    }

    [Fact]
    public void Job17_HudTextsFollowTheGameAndThePopupFades()
    {
        Launch();
        PlayerPrefs.SetInt("High Score", 5);
        Launch();
        var popup = Get<uiAddScore>("Score popup");
        Run("tap Play");
        Player.Collect();
        Run("wait 0.1");
        Assert.Equal("1", Get<Text>("Score").text);
        // Both the current minute and the one before are accepted, so a minute rolling over
        // between the game's read and the test's read does not fail the check.
        Assert.Contains(Get<Text>("Clock").text, new[] { DateTime.Now, DateTime.Now.AddMinutes(-1) }.Select(t => t.ToString("HH:mm")));
        Run("tap Lose", "wait 0.9");
        Assert.Equal(("1", "5"), (Get<Text>("Coins").text, Get<Text>("Best").text));
        Assert.False(popup.gameObject.activeSelf);
        // The hidden popup is reactivated to time its fade: about half transparent at 0.5 s and
        // hidden again by 1.1 s.
        popup.gameObject.SetActive(true);
        Run("wait 0.5");
        Assert.InRange(popup.tm.color.a, 0.3f, 0.7f);
        Run("wait 0.6");
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void Job18_WorldScrollsAndTheCameraFollowsAndSettles()
    {
        Launch();
        var piece = GameObject.Find("Background piece 0").transform;
        Run("wait 9");
        Assert.InRange(GameObject.Find("Background").transform.position.x, -4.6f, -4.5f);
        // After 9 s the first piece is expected at local x 24, while the parent has moved to about
        // -4.5.
        Assert.Equal(24, piece.localPosition.x);
        var camera = Camera.main.transform;
        Run("tap Play", "key space", "button Fire1", "wait 0.4");
        Assert.Equal(0, GameObject.Find("Shadow").transform.position.y);
        Assert.True(camera.position.x > 1.5f);
        // The shake counter is set directly to 30, expected part counted down after 0.05 s and at
        // 0 after 3 s, with the camera settled at (1.3, 2) to two places.
        cameraShake.shakeInt = 30;
        Run("wait 0.05");
        Assert.InRange(cameraShake.shakeInt, 1, 29);
        Run("wait 3");
        Assert.Equal(0, cameraShake.shakeInt);
        Assert.Equal((1.3f, 2f), (MathF.Round(camera.position.x, 2), MathF.Round(camera.position.y, 2)));
    }

    [Fact]
    public void Job19_BowledBallKeepsItsLastZoneThudsAndIsBowledAgain()
    {
        Launch();
        var ball = Get<ballBehaviour>("Ball");
        // The ball is expected to read "hit" at 0.8 s, "miss" by 1.5 s, and to be back past x 27
        // moving left by 1.9 s, bowled again.
        Run("tap Play", "tap Bowler", "wait 0.8");
        Assert.Equal("hit", ball.contact);
        Assert.True(ball.audioGround.isPlaying);
        Run("wait 0.7");
        Assert.Equal("miss", ball.contact);
        Run("wait 0.4");
        Assert.True(ball.transform.position.x > 27);
        Assert.True(ball.rb.velocity.x < 0);
    }

    [Fact]
    public void Job20_TumblerTicksAtARandomPitch()
    {
        Launch();
        Run("tap Tumbler");
        var tick = Get<tumblerAudio>("Tumbler").audioTick;
        Assert.True(tick.isPlaying);
        Assert.InRange(tick.pitch, 0.9f, 1.1f);
        // Ruling out exactly 1 makes the test fail if no random pitch was set.
        Assert.NotEqual(1, tick.pitch);
    }
}
