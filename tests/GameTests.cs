/*
 * Drives the game through text commands (start a scene, wait frames, click, key, swipe, hit, air)
 * via Game and Engine, then checks positions, spawned objects, PlayerPrefs and console output.
 * Sounds and ads are observed only as printed lines such as "sound: money", which Output captures.
 * The constructor resets the static state the game shares between scenes. The assembly attribute
 * turns off parallel runs because every test touches those same statics, prefs and the console
 * writer.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game played through the example's scenes and commands, then the rules it rests on.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test and no run
    /// inherits deaths, restarts, held keys or touches from another.
    /// </summary>
    public GameTests()
    {
        // Clears Money, highScore, purchases and CharacterChoose, which several tests seed and
        // then assert on exactly.
        PlayerPrefs.DeleteAll();
        uiManager.deathCount = 0;
        Dizo.restart = 0;
        // Starts on the ground so the first "key up" or upward swipe is able to jump.
        Game.grounded = true;
        Input.keys.Clear();
        Input.touches.Clear();
        // A fresh platform keeps achievement progress empty; the shop test expects exactly one key
        // in it.
        PlayGamesPlatform.Instance = new PlayGamesPlatform();
    }

    /// <summary>
    /// Runs the commands in order while Console output goes to a StringWriter, then returns
    /// everything printed. The finally restores the previous writer even when a command throws, so
    /// later tests do not write into this one.
    /// </summary>
    static string Output(params string[] commands)
    {
        var before = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (var command in commands)
            {
                Game.Run(command);
            }
        }
        finally
        {
            Console.SetOut(before);
        }
        return output.ToString();
    }

    /// <summary>
    /// Opens TrrekRun and starts the run until the camera reports play.
    /// </summary>
    static Dizo Playing()
    {
        // One frame lets the scene start, and the 60 frames after "start" cover the camera's
        // switch to play, which the start test pins between frames 45 and 60.
        Game.Start("TrrekRun");
        Game.Run("wait 1");
        Game.Run("click start");
        Game.Run("wait 60");
        Assert.True(Game.Find<CameraAnm>().Play);
        return Game.Player();
    }

    /// <summary>
    /// Matches the exact object name, so renamed clones would not be counted.
    /// </summary>
    static int Count(string name) => Engine.objects.Count(g => g.name == name);

    [Fact]
    public void SplashLoadsTheRunSceneAfterOneSecond()
    {
        Game.Start("Logo");
        // Still on the logo after 59 frames and in the run scene after 61, so the switch falls at
        // about frame 60.
        Game.Run("wait 59");
        Assert.Equal("Logo", Engine.scene);
        Game.Run("wait 2");
        Assert.Equal("TrrekRun", Engine.scene);
    }

    [Fact]
    public void StartHidesMenuAndBannerThenPlayLatches()
    {
        Game.Start("TrrekRun");
        Game.Run("wait 1");
        var ad = Game.Find<admobreklam>().reklamObjesi;
        // Before start the banner is loaded and alive; clicking start must destroy it.
        Assert.True(ad.loaded && !ad.destroyed);
        Assert.Contains("sound: hey", Output("click start"));
        Assert.Null(GameObject.Find("StartGame"));
        Assert.Null(GameObject.Find("menu"));
        Assert.True(ad.destroyed);
        var camera = Game.Find<CameraAnm>();
        Game.Run("wait 45");
        Assert.False(camera.Play);
        Game.Run("wait 15");
        Assert.True(camera.Play);
        Assert.True(camera.PoliceAnim.GetBool("Playy"));
        // After another 61 frames the camera animator is disabled but Play stays true: once set,
        // it holds.
        Game.Run("wait 61");
        Assert.False(camera.CameraAn.enabled);
        Assert.True(camera.Play);
    }

    [Fact]
    public void KeysMoveWithinTheRoadJumpOnlyOnGroundAndSlide()
    {
        var p = Playing();
        // Three frames of left move the player to -3.6, that is 1.2 per frame.
        Game.Run("key left 3");
        Assert.Equal(-3.6f, p.transform.position.x, 3);
        // Ten more frames would pass -6, but the player stops at the road edge.
        Game.Run("key left 10");
        Game.Run("wait 1");
        Assert.Equal(-6f, p.transform.position.x, 3);
        Game.Run("key up 1");
        Assert.Equal(14f, p.rb.velocity.y);
        // A slide keeps the capsule at height 1 for at least eleven frames and restores 8 by frame
        // 41.
        Game.Run("key down 1");
        Assert.Equal(1f, p.capsl.height);
        Game.Run("wait 10");
        Assert.Equal(1f, p.capsl.height);
        Game.Run("wait 30");
        Assert.Equal(8f, p.capsl.height);
        Game.Run("air");
        Game.Run("key up 1");
        Assert.Equal(14f, p.rb.velocity.y);
        // In the air, down turns into a dive of -80, which rises to -90 once sp is 70.
        Game.Run("key down 1");
        Assert.Equal(-80f, p.rb.velocity.y);
        p.ui.sp = 70f;
        Game.Run("key down 1");
        Assert.Equal(-90f, p.rb.velocity.y);
    }

    [Fact]
    public void SwipesChangeLaneInFiveFramesNotFromTheEdgeAndIgnoreShortOrSlowTouches()
    {
        var p = Playing();
        Game.Run("swipe 200 0");
        // A lane change takes five frames of 1.2: after four the player is at 4.8, after the fifth
        // at 6.
        Game.Run("wait 4");
        Assert.Equal(4.8f, p.transform.position.x, 3);
        Game.Run("wait 1");
        Assert.Equal(6f, p.transform.position.x, 3);
        // At the right edge another right swipe leaves the player at 6.
        Game.Run("swipe 200 0");
        Game.Run("wait 5");
        Assert.Equal(6f, p.transform.position.x, 3);
        // A 20-unit swipe is too short to count.
        Game.Run("swipe -20 0");
        Game.Run("wait 5");
        Assert.Equal(6f, p.transform.position.x, 3);
        // The 40 passed to Swipe makes the touch too slow to count, though its 300 units are long
        // enough.
        Game.Swipe(-300f, 0f, 40);
        Game.Run("wait 5");
        Assert.Equal(6f, p.transform.position.x, 3);
        Game.Run("swipe -200 0");
        Game.Run("wait 5");
        Assert.Equal(0f, p.transform.position.x, 3);
        // A second swipe while a lane change is under way stops at the edge, so the next one still
        // moves; one the other way turns back.
        Game.Run("swipe 200 0");
        Game.Swipe(300f, 0f, 0);
        Game.Run("swipe -200 0");
        Game.Run("wait 5");
        Assert.Equal(0f, p.transform.position.x, 3);
        Game.Run("swipe 200 0");
        Game.Swipe(-300f, 0f, 0);
        Game.Run("wait 5");
        Assert.Equal(-3.6f, p.transform.position.x, 3);
        // Vertical swipes behave like the keys: up jumps with 14, down slides to height 1.
        Game.Run("swipe 0 200");
        Assert.Equal(14f, p.rb.velocity.y);
        Game.Run("swipe 0 -200");
        Assert.Equal(1f, p.capsl.height);
    }

    [Fact]
    public void ScoreRisesWhilePlayingAndPickupsPayOut()
    {
        var p = Playing();
        var ui = p.ui;
        float sp = ui.sp;
        Game.Run("wait 60");
        Assert.True(ui.sp > sp);
        // Sixty frames of play give a score above 20.
        int score = int.Parse(ui.scoreText.text);
        Assert.True(score > 20);
        Assert.Contains("sound: money", Output("hit 50kr"));
        // One 50kr pickup shows as 0.5 in the money text.
        Assert.Equal("0.5", ui.moneyText.text);
        Game.Run("hit Skills");
        // Skills throws the player up at 30.
        Assert.Equal(30f, p.rb.velocity.y);
        Game.Run("hit 2x");
        Assert.True(int.Parse(ui.scoreText.text) >= 2 * score);
        // Placing a Decorate[0] clone above the road yields exactly one object tagged Skills or
        // 50kr after one frame.
        var pickupPoint = Game.Find<DecorateSpawner>().Decorate[0];
        UnityEngine.Object.Instantiate(pickupPoint, new Vector3(0f, 50f, 0f), Quaternion.identity);
        Game.Run("wait 1");
        Assert.Equal(1, Engine.objects.Count(g => g.tag == "Skills" || g.tag == "50kr"));
    }

    [Fact]
    public void CrashEndsTheRunAndIsBookedOnce()
    {
        // Seeding 100 lets the 0.5 from the pickup be checked as a stored total of 100.5.
        PlayerPrefs.SetFloat("Money", 100f);
        var p = Playing();
        var ui = p.ui;
        Game.Run("hit 50kr");
        Assert.Contains("sound: poleCrash", Output("hit Barrier"));
        int score = int.Parse(ui.scoreText.text);
        Assert.True(ui.gameOver);
        Assert.Equal(4, ui.crashAnim.GetInteger("overAnim"));
        Assert.True(ui.gameOverPanel.activeSelf);
        // Sixty more frames after the crash must not raise the score, count a second death or book
        // the money twice.
        Game.Run("wait 60");
        Assert.Equal(score.ToString(), ui.scoreText.text);
        Assert.Equal(1, uiManager.deathCount);
        Assert.Equal(100.5f, PlayerPrefs.GetFloat("Money"));
        Assert.Equal(score, PlayerPrefs.GetInt("highScore"));
    }

    [Fact]
    public void EveryEnemyTagEndsTheRunWithItsAnimationAndSound()
    {
        var p = Playing();
        for (int i = 0; i < Scenes.carTags.Length; i++)
        {
            string tag = Scenes.carTags[i];
            // gameOver and overAnim are reset before each hit, so every tag has to set them again
            // itself.
            p.ui.gameOver = false;
            p.ui.overAnim = -1;
            string sound = Output("hit " + tag);
            Assert.True(p.ui.gameOver, tag);
            // The first two tags leave overAnim at -1; from the third on it is the index minus
            // two, so index 5 gives 3.
            Assert.Equal(i < 2 ? -1 : i - 2, p.ui.overAnim);
            bool pole = tag == "PoliceBarrier" || tag == "Barrier" || tag == "TrushEnemy";
            Assert.Contains(pole ? "sound: poleCrash" : "sound: crash", sound);
        }
    }

    [Fact]
    public void BestScoreIsKeptAndNothingRisesBeforePlay()
    {
        PlayerPrefs.SetInt("highScore", 100000);
        Game.Start("TrrekRun");
        Game.Run("wait 120");
        var ui = Game.Find<uiManager>();
        // Before start, sp stays at 20 and the score text stays empty even after 120 frames.
        Assert.Equal(20f, ui.sp);
        Assert.Equal("", ui.scoreText.text);
        Game.Run("click start");
        Game.Run("wait 120");
        Game.Run("hit Enemy");
        // A run scoring below the stored 100000 leaves highScore unchanged.
        Assert.Equal(100000, PlayerPrefs.GetInt("highScore"));
    }

    [Fact]
    public void RestartReloadsAndRunsWithoutTheStartButton()
    {
        Playing();
        // Before any death there is no restart button, which the click reports.
        Assert.Contains("no button restart", Output("click restart"));
        Game.Run("hit Enemy");
        Game.Run("click restart");
        Game.Run("wait 1");
        // After the reload the restart flag is back to 0, and the run goes on with no start
        // button.
        Assert.Equal(0, Dizo.restart);
        Assert.Null(GameObject.Find("StartGame"));
        Assert.False(Game.Player().ui.gameOver);
        Game.Run("wait 60");
        Assert.True(Game.Find<CameraAnm>().Play);
    }

    [Fact]
    public void TrafficBuildingsAndRoadMoveWhilePlaying()
    {
        var p = Playing();
        // The start spawner is gone once play begins; one car exists then and two after 200
        // frames.
        Assert.Null(GameObject.Find("StartEnemySpawn"));
        Assert.Equal(1, Count("car"));
        var wall = GameObject.Find("wall").transform;
        Game.Run("wait 200");
        Assert.Equal(2, Count("car"));
        Assert.True(Count("building") >= 3);
        Assert.True(Count("decoration") >= 2);
        Assert.True(Engine.objects.Where(g => g.name == "car").All(g => g.transform.position.y < 120f));
        Assert.True(GameObject.Find("track").GetComponent<Renderer>().material.mainTextureOffset.y > 0f);
        Assert.True(GameObject.Find("sidewalk").GetComponent<Renderer>().material.mainTextureOffset.y > 0f);
        Assert.True(wall.position.x > 20f);
        // Lifting the player to y 10 makes the camera rise above 1 within three frames.
        p.transform.position = new Vector3(0f, 10f, 0f);
        var camera = Game.Find<CameraAnm>().transform;
        Game.Run("wait 3");
        Assert.True(camera.position.y > 1f);
    }

    [Fact]
    public void PassedObjectsAreRemoved()
    {
        Playing();
        var cars = Game.Find<EnemySpawner>().cars;
        // A car placed at y -40 has moved below -30 and been removed after one frame.
        var below = UnityEngine.Object.Instantiate(cars[1], new Vector3(0f, -40f, 0f), Quaternion.identity);
        var building = UnityEngine.Object.Instantiate(Game.Find<buildingSpawner>().Building[0], Vector3.down, Quaternion.identity);
        var decorate = Game.Find<DecorateSpawner>().Decorate;
        var street = UnityEngine.Object.Instantiate(decorate[1], Vector3.down, Quaternion.identity);
        var lamp = UnityEngine.Object.Instantiate(decorate[2], Vector3.down, Quaternion.identity);
        Game.Run("wait 1");
        Assert.True(below.transform.position.y < -30f && !Engine.objects.Contains(below));
        // A trigger from cars[0] removes the lamp but not the street piece; the street piece is
        // gone by 770 frames after a trigger from cars[1].
        street.SendMessage("OnTriggerEnter", cars[0].GetComponent<BoxCollider>());
        lamp.SendMessage("OnTriggerEnter", cars[0].GetComponent<BoxCollider>());
        Game.Run("wait 1");
        Assert.Contains(street, Engine.objects);
        Assert.DoesNotContain(lamp, Engine.objects);
        street.SendMessage("OnTriggerEnter", cars[1].GetComponent<BoxCollider>());
        Game.Run("wait 770");
        Assert.DoesNotContain(street, Engine.objects);
        // The building placed at y -1 still exists after 772 frames and is gone ten frames later.
        Assert.Contains(building, Engine.objects);
        Game.Run("wait 10");
        Assert.DoesNotContain(building, Engine.objects);
    }

    [Fact]
    public void SpawnerTiersFollowTheBestScoreAndTheGapShrinks()
    {
        // Best score picks the tier: under 550 gives delays 2.7 and 0.8, 550 gives 2.5 and 0.7,
        // 1000 gives 2.2 and 0.6.
        foreach (var (best, cars, buildings) in new[] { (0, 2.7f, .8f), (550, 2.5f, .7f), (1000, 2.2f, .6f) })
        {
            PlayerPrefs.SetInt("highScore", best);
            Game.Start("TrrekRun");
            Game.Run("wait 1");
            Assert.Equal(cars, Game.Find<EnemySpawner>().delayTimer);
            Assert.Equal(buildings, Game.Find<buildingSpawner>().delayTimer);
        }
        PlayerPrefs.SetInt("highScore", 0);
        Playing();
        // By frame 185 of play a second car has spawned and the car delay has fallen by 0.015,
        // from 2.7 to 2.685.
        Game.Run("wait 185");
        Assert.Equal(2, Count("car"));
        Assert.Equal(2.685f, Game.Find<EnemySpawner>().delayTimer, 4);
    }

    [Fact]
    public void FiatCrashPulsesOnceEveryTenSeconds()
    {
        Game.Start("TrrekRun");
        var fiat = GameObject.Find("fiatCrash").GetComponent<Animator>();
        int pulses = 0;
        // Summing Crush over 700 frames counts the frames it is 1; exactly one is expected.
        for (int i = 0; i < 700; i++)
        {
            Game.Run("wait 1");
            pulses += fiat.GetInteger("Crush");
        }
        Assert.Equal(1, pulses);
    }

    [Fact]
    public void ShopSelectsBuysAndRemembersTheChoice()
    {
        PlayerPrefs.SetFloat("Money", 2500f);
        Game.Start("TrrekRun");
        Game.Run("wait 1");
        var cm = Game.Find<CharacterManager>();
        // The first click opens the buy bar, the second closes it and the third opens it again for
        // buying.
        Game.Run("click artiz");
        Assert.True(cm.BuyBar.activeSelf);
        Game.Run("click artiz");
        Assert.False(cm.BuyBar.activeSelf);
        Game.Run("click artiz");
        Assert.Contains("sound: bought", Output("click buyartiz"));
        // 2500 less the price leaves 500, so artiz costs 2000.
        Assert.Equal(500f, PlayerPrefs.GetFloat("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt("buyedArtiz"));
        Assert.True(cm.artizDizo.activeSelf && !cm.dizo.activeSelf);
        Assert.Equal(new[] { "ACHIEVEMENT_ID_1" }, PlayGamesPlatform.Instance.progress.Keys);
        Game.Run("click dizo");
        Assert.Equal(0, PlayerPrefs.GetInt("CharacterChoose"));
        Game.Run("click artiz");
        Assert.Equal(1, PlayerPrefs.GetInt("CharacterChoose"));
        Assert.Equal(100.0, PlayGamesPlatform.Instance.progress["ACHIEVEMENT_ID_1"]);

        Game.Start("TrrekRun");
        Game.Run("wait 1");
        // The choice survives a scene reload, and only one Dizo-tagged player exists once play
        // starts.
        Assert.Equal("artizDizo", Game.Player().gameObject.name);
        Game.Run("click start");
        Game.Run("wait 60");
        Assert.Equal(1, Engine.objects.Count(g => g.tag == "Dizo"));
    }

    [Fact]
    public void BuyingWithoutEnoughMoneyChangesNothing()
    {
        // 2999 is short of the keko price, so money, ownership and choice stay as they were.
        PlayerPrefs.SetFloat("Money", 2999f);
        Game.Start("TrrekRun");
        Game.Run("wait 1");
        Game.Run("click keko");
        Assert.Contains("sound: cantBuy", Output("click buykeko"));
        Assert.Equal(2999f, PlayerPrefs.GetFloat("Money"));
        Assert.Equal(0, PlayerPrefs.GetInt("buyedKeko"));
        Assert.Equal(0, PlayerPrefs.GetInt("CharacterChoose"));
        Assert.Equal("dizo", Game.Player().gameObject.name);
    }

    [Fact]
    public void InterstitialShowsOnEveryThirdDeathOnly()
    {
        Playing();
        // Each pass dies, restarts and plays again; only the third death shows and loads an
        // interstitial, and the count restarts after it, so four deaths leave it at 1.
        for (int death = 1; death <= 4; death++)
        {
            string output = Output("hit Enemy", "wait 2", "click restart", "wait 60");
            Assert.Equal(death == 3, output.Contains("ad: interstitial shown"));
            Assert.Equal(death == 3, output.Contains("ad: interstitial loaded"));
        }
        Assert.Equal(1, uiManager.deathCount);
    }

    [Fact]
    public void SignInReportsTheBestScoreAndTheLeaderboardShowsIt()
    {
        PlayerPrefs.SetInt("highScore", 321);
        Game.Start("TrrekRun");
        Game.Run("wait 1");
        // The leaderboard click prints the stored best of 321.
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: 321", Output("click leaderboard"));
    }

    [Fact]
    public void ScreenAndSoundAreSetUp()
    {
        Game.Start("TrrekRun");
        Game.Run("wait 1");
        var sounds = Game.Find<audioManager>();
        var car = UnityEngine.Object.Instantiate(Game.Find<EnemySpawner>().cars[0], Vector3.down, Quaternion.identity);
        Game.Run("wait 1");
        // Before start the music is at 0.1 and car sounds are muted; after start they are at 1 and
        // 0.2.
        Assert.Equal(0.6f, Camera.main.aspect);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(0.1f, sounds.zipticikti.volume);
        Assert.Equal(0f, car.GetComponent<AudioSource>().volume);
        Game.Run("click start");
        Game.Run("wait 60");
        Assert.Equal(1f, sounds.zipticikti.volume);
        Assert.Equal(0.2f, car.GetComponent<AudioSource>().volume);
    }
}
