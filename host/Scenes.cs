/*
 * Builds the game's objects in code for the two level names. Program.Main calls Loading, and
 * Engine.Frame runs Game once a LoadLevel of "Game" takes effect, after removing every object not
 * kept. Each builder makes boxes with Make, then links components by setting their fields. Game
 * also fills the shared wired table, which Program.Tap reads to turn a tap on an object into a
 * call. The camera comes last, so its behaviours start after all the others in the first frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code from src/'s classes where the engine would load them
/// from scene files. Art is left blank: objects are plain boxes of their scale.
/// </summary>
public static class Scenes
{
    /// <summary>What a tap on an object calls, as a UI button's OnClick or an animation event does.</summary>
    public static readonly Dictionary<GameObject, Action> wired = new Dictionary<GameObject, Action>();

    /// <summary>
    /// Must run before any LoadLevel takes effect: Engine.Frame looks the name up with the
    /// dictionary indexer, so an unregistered name throws there.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Loading"] = Loading;
        Engine.scenes["Game"] = Game;
    }

    public static void Loading()
    {
        var screen = Make("Loading screen", 0, 0, 20, 12);
        // Show takes an alpha from a Renderer's material colour when there is no Graphic, so this
        // gives the loading screen an alpha line.
        screen.AddComponent<Renderer>();
        // If this name reaches LoadLevel, it must be a key added in Register.
        screen.AddComponent<loadingScreen>().levelName = "Game";
        var theme = Make("Theme");
        // Both components sit on the same object, so audioTheme's s is the theme's own
        // AudioSource.
        theme.AddComponent<audioTheme>().s = theme.AddComponent<AudioSource>();
    }

    public static void Game()
    {
        // Drops taps wired by an earlier build of this scene, whose objects the level load
        // removed, so the table holds only this build's entries.
        wired.Clear();
        // The ground spans y -1 to 0. Having no Rigidbody2D, it is a floor that Physics2D.Step
        // lands bodies on. The Player, at y 0.5 and 1 high, rests on it: Step puts it at -0.5 + (1
        // + 1) / 2 = 0.5.
        Make("Ground", 0, -0.5f, 200, 1, "ground").AddComponent<Collider2D>();
        var background = Make("Background", 0, 3);
        background.AddComponent<background>().speed = 0.5f;
        for (int i = 0; i < 3; i++)
            Make("Background piece " + i, 8 * i, 0, 8, 6, parent: background).AddComponent<backgroundPiece>();

        // The four points share x 9. Their array order is the order gamePlay receives in
        // spawnLocs.
        var spawns = new[] { 0.4f, 1, 2.2f, 3.4f }.Select((y, i) => Make("Spawn " + i, 9, y, 0.3f, 0.3f)).ToArray();
        foreach (var spawn in spawns)
            spawn.AddComponent<spawnBhv>();
        var collects = Pool("Collect", "collect", 0.6f, 0.6f);
        var riptyres = Pool("Riptyre", "enemy", 0.8f, 0.8f);
        var rockets = Pool("Rocket", "enemy", 0.8f, 0.5f);
        // Explosion is made inactive, so it neither updates nor collides until it is set active,
        // which then sends OnEnable.
        var explosion = Make("Explosion", 0, 0, 1.5f, 1.5f);
        explosion.AddComponent<Animator>();
        explosion.SetActive(false);
        var popup = Make("Score popup", 0, 1.5f);
        popup.AddComponent<uiAddScore>().tm = Label(popup, "+1");

        // The interface, made before the camera so that each slides in from its hidden place.
        var black = Make("Black", 1.3f, 2, 20, 12);
        // Opaque black, which Show prints as alpha 1.00 through the Graphic colour.
        black.AddComponent<Image>().color = new Color(0, 0, 0, 1);
        black.AddComponent<fadeIn>();
        var results = Make("Results", 1.3f, 3.5f);
        results.AddComponent<resultsDisplay>();
        var newBest = Make("New best", 0, 0.5f, parent: results);
        Label(newBest, "New best!");
        var best = Make("Best", 0, 0, parent: results);
        best.AddComponent<uiBestScore>().tm = Label(best, "");

        // Menu items hide 8 units up, with delays of Play 0, Level 0.05, Social 0.1, Leaderboard
        // 0.15, Link 0.2 and Customise 0.25.
        var play = Slide(Make("Play", 1.3f, 2, 2, 1, "menu"), 0, 8, 0);
        // With this collider, Physics2D.Raycast at a point on Play finds it. Because it is a
        // trigger, Step never lands a body on it.
        play.AddComponent<Collider2D>().isTrigger = true;
        // The delegate is bound to this component, so a tap calls HideMenu on this very instance.
        wired[play] = play.AddComponent<buttonPlay>().HideMenu;
        var social = Slide(Make("Social", -1.5f, 0.8f, 1, 0.6f, "menu"), 0, 8, 0.1f);
        var leaderboard = Slide(Make("Leaderboard", 0, 0.8f, 1, 0.6f, "menu"), 0, 8, 0.15f);
        wired[leaderboard] = leaderboard.AddComponent<buttonAchievements>().Leaderboard;
        var link = Slide(Make("Link", 1.5f, 0.8f, 1, 0.6f, "menu"), 0, 8, 0.2f);
        var url = link.AddComponent<buttonURL>();
        url.URL = "https://example.com/";
        wired[link] = url.Pressed;
        Slide(Make("Customise", 3, 0.8f, 1, 0.6f, "menu"), 0, 8, 0.25f).AddComponent<buttonCustomise>();
        var level = Label(Slide(Make("Level", 1.3f, 3.8f, 1, 0.5f, "menu"), 0, 8, 0.05f), "0");

        var score = Slide(Make("Score", -1, 4.5f, 1, 0.5f, "play"), 0, 8, 0);
        score.AddComponent<uiCurrentScore>().tm = Label(score, "0");
        var coins = Slide(Make("Coins", 3.5f, 4.5f, 1, 0.5f, "play"), 0, 8, 0);
        coins.AddComponent<uiCoins>().tm = Label(coins, "0");
        var clock = Slide(Make("Clock", 1.3f, 4.5f, 1, 0.5f, "play"), 0, 8, 0);
        clock.AddComponent<uiTime>().tm = Label(clock, "");
        // Jump and Dash hide 8 units down, unlike the top items.
        var jump = Slide(Make("Jump", -1, -2, 1.5f, 1, "play"), 0, -8, 0);
        var dash = Slide(Make("Dash", 3.5f, -2, 1.5f, 1, "play"), 0, -8, 0);
        var lose = Slide(Make("Lose", 4, 4, 0.5f, 0.5f, "play"), 0, 8, 0);
        wired[lose] = lose.AddComponent<buttonlose>().ShowMenu;
        // The icons sit at x 2.9, 3.3 and 3.7, are not slid, and go to gamePlay as its dashes.
        var dashes = Enumerable.Range(0, 3).Select(i => Make("Dash icon " + i, 2.9f + 0.4f * i, -1.2f, 0.3f, 0.3f)).ToArray();

        var xpBar = Slide(Make("XP bar", 1.3f, 1.5f, 4, 0.4f, "end"), 0, -8, 0);
        // Image defaults to a full fill of 1, so the bar starts empty only because of this line.
        xpBar.AddComponent<Image>().fillAmount = 0;
        var levelNow = Label(Slide(Make("Level now", -1, 1.5f, 0.5f, 0.5f, "end"), 0, -8, 0), "");
        var levelNext = Label(Slide(Make("Level next", 3.6f, 1.5f, 0.5f, 0.5f, "end"), 0, -8, 0), "");
        // The social items hide 8 units to the right.
        var close = Slide(Make("Close", 3.5f, 3.5f, 0.5f, 0.5f, "social"), 8, 0, 0);
        Slide(Make("Social panel", 1.3f, 2, 5, 3, "social"), 8, 0, 0);
        for (int i = 0; i < 2; i++)
        {
            var character = Make("Character " + i, 2 * i, -3, 1, 1, "charunlock").AddComponent<customiseBehaviour>();
            character.number = i;
            character.alwaysUnlocked = i == 0;
            character.myLock = Make("Lock " + i, 0, 0, 0.5f, 0.5f, parent: character.gameObject);
            // Character 0 gets no tap entry, so Program.Tap does nothing for it.
            if (!character.alwaysUnlocked)
                wired[character.gameObject] = character.Unlock;
        }
        var ads = Make("simpleAds", 1.3f, 2, 20, 12);
        ads.SetActive(false);

        var player = Make("Player", 0, 0.5f);
        var body = player.AddComponent<gamePlay>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<Animator>();
        // Five AudioSources share one object, and GetComponent would return only the first, so
        // each is set on its field directly.
        body.audioCollect = player.AddComponent<AudioSource>();
        body.audioCharge = player.AddComponent<AudioSource>();
        body.audioDash = player.AddComponent<AudioSource>();
        body.audioExplosion = player.AddComponent<AudioSource>();
        body.audioJump = player.AddComponent<AudioSource>();
        (body.jumpForce, body.jPMax, body.speed, body.dashTime, body.stMin, body.stMax) = (2000, 50, 2, 3, 1, 2);
        (body.dashSpeed, body.dPMax, body.ipMax) = (0.1f, 30, 60);
        (body.collects, body.riptyres, body.rockets, body.spawnLocs, body.dashes) = (collects, riptyres, rockets, spawns, dashes);
        // Nine objects: the collects, then the riptyres, then the rockets.
        body.objects = collects.Concat(riptyres).Concat(rockets).ToArray();
        body.explosion = explosion;
        wired[jump] = body.Jump;
        wired[dash] = body.Dash;
        // Program.Tap calls Jump or Dash only while the tapped object's Button is not set
        // non-interactable, so gamePlay can block taps through these fields.
        body.jumpButton = jump.AddComponent<Button>();
        body.dashButton = dash.AddComponent<Button>();
        // As a child, the shadow stays 0.5 below the player's position wherever the player moves.
        Make("Shadow", 0, -0.5f, 1, 0.1f, parent: player).AddComponent<shadowController>();

        var tumbler = Make("Tumbler", -3, 0.5f).AddComponent<tumblerAudio>();
        tumbler.audioTick = tumbler.gameObject.AddComponent<AudioSource>();
        wired[tumbler.gameObject] = tumbler.Tick;
        // Each zone's tag is its lowercased name ("world", "hit", "six", "miss"). Trigger zones
        // without a body get contact messages only from the ball's Rigidbody2D.
        Zone("World", 25, 2.5f, 14, 8);
        Zone("Hit", 27, 0.5f, 1, 1);
        Zone("Six", 25, 6, 1, 1);
        Zone("Miss", 21, 0.5f, 1, 1);
        var bowler = Make("Bowler", 30, 1).AddComponent<ballController>();
        bowler.ball = Make("Ball", 30, 1, 0.3f, 0.3f);
        var ball = bowler.ball.AddComponent<ballBehaviour>();
        // AddForce divides by mass, so a force changes this ball's velocity 20 times as much as it
        // would at mass 1. Gravity in Step ignores mass.
        bowler.ball.AddComponent<Rigidbody2D>().mass = 0.05f;
        bowler.ball.AddComponent<Collider2D>();
        ball.audioCrowd = bowler.ball.AddComponent<AudioSource>();
        ball.audioGround = bowler.ball.AddComponent<AudioSource>();
        wired[bowler.gameObject] = bowler.Play;

        // Tap sends the target's position minus the camera's as mousePosition, and
        // ScreenToWorldPoint adds the camera back. Play at (1.3, 2) gives (0, 0), which maps to
        // (1.3, 2) again.
        var camera = Make("Main Camera", 1.3f, 2, 1, 1, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<cameraShake>();
        // Fields are set before any frame runs, so the master's Start, called in the first frame,
        // sees them all.
        var master = camera.AddComponent<gameMasterController>();
        (master.black, master.resultsDisplay, master.nhsDisplay, master.bestScoreDisplay) = (black, results, newBest, best);
        (master.game, master.simpleAds, master.leaderboard) = (player, ads, "LEADERBOARD_SCORE_ID");
        (master.xpBar, master.lvlText, master.lText, master.nlText) = (xpBar.AddComponent<progressBar>(), level, levelNow, levelNext);
        // These are wired only now because the handlers must be bound to the master made just
        // above.
        wired[social] = master.SocialUI;
        wired[close] = master.SocialUIClose;
    }

    static GameObject Make(string name, float x = 0, float y = 0, float width = 1, float height = 1, string tag = "Untagged", GameObject parent = null)
    {
        // The GameObject constructor appends to Engine.objects, so creation order here is the
        // order of Start and Update calls.
        var made = new GameObject(name) { tag = tag };
        // The parent is set first, so x and y are relative to it; a null parent makes them world
        // coordinates.
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, 0);
        // Scale is the box size that the physics overlap uses, and children do not inherit it.
        made.transform.localScale = new Vector3(width, height, 1);
        return made;
    }

    /// <summary>A buttonGeneric that hides the object at its place plus (dx, dy).</summary>
    static GameObject Slide(GameObject shown, float dx, float dy, float delay)
    {
        var button = shown.AddComponent<buttonGeneric>();
        button.offsetTransform = new Vector3(dx, dy, 0);
        // The current scale is recorded with the offsets.
        button.offsetScale = shown.transform.localScale;
        button.offsetDelay = delay;
        return shown;
    }

    static Text Label(GameObject on, string text)
    {
        var label = on.AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject[] Pool(string name, string tag, float width, float height) =>
        Enumerable.Range(0, 3).Select(i =>
        {
            var pooled = Make(name + " " + i, 0, 0, width, height, tag);
            pooled.AddComponent<collectable>().speed = 4;
            pooled.AddComponent<Collider2D>().isTrigger = true;
            // Pooled copies are inactive, so they neither update nor collide until set active.
            pooled.SetActive(false);
            return pooled;
        }).ToArray();

    static void Zone(string name, float x, float y, float width, float height) =>
        Make(name, x, y, width, height, name.ToLowerInvariant()).AddComponent<Collider2D>().isTrigger = true;
}
