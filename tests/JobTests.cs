using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

// The engine stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job, through scene 0 as the host builds and runs it.</summary>
public class JobTests
{
    /// <summary>
    /// Start redirects Console into this writer, and the text builds up over the whole test,
    /// including any later Host.Start. Assertions that something did not happen, such as
    /// DoesNotContain("Vibrate"), therefore cover everything logged since the first Start.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Reads PlayerController.pc on every use, so after a respawn it refers to the new player; the
    /// death tests keep the old one in a local to watch it get destroyed.
    /// </summary>
    static PlayerController Player => PlayerController.pc;

    /// <summary>Starts as the host does, with only the given settings saved, and runs one frame.</summary>
    void Start(params (string key, float value)[] saved)
    {
        // PlayerPrefs in the stub is a static dictionary, so it is cleared first and only the
        // given pairs exist when the host starts.
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved)
        {
            PlayerPrefs.SetFloat(key, value);
        }
        // A fixed seed makes every Random.Range draw repeat, which keeps the generator's obstacle
        // counts the same from run to run.
        Random.InitState(3);
        // Reset because a test or the game may leave it elsewhere; the stub's deltaTime is
        // timeScale/60, so 0 would freeze all movement.
        Time.timeScale = 1f;
        Console.SetOut(output);
        Host.Start();
        Host.Run(1);
    }

    static T Get<T>(string name) => Host.Named(name).GetComponent<T>();

    [Fact]
    public void FirstRunWritesEveryMissingSettingAndKeepsSavedOnes()
    {
        // Music is saved beforehand so the test can check that startup fills only the missing keys
        // with 0 and leaves this one at -80.
        Start(("Music", -80f));
        foreach (string key in new[] { "Sound", "Background", "HighScore", "Vibration", "Difficulty", "SkinChosen", "TotalScore", "TotalRuns", "RateOurGame", "TotalCloseTurns", "SkinSelected" })
        {
            Assert.True(PlayerPrefs.HasKey(key) && PlayerPrefs.GetFloat(key) == 0f, key);
        }
        Assert.Equal(-80f, PlayerPrefs.GetFloat("Music"));

        // A second ConfigManager appears after startup; one frame later its object compares equal
        // to null, which means it was destroyed, while the first one survives.
        GameObject second = new GameObject("Second");
        second.AddComponent<ConfigManager>();
        Host.Run(1);
        Assert.True(second == null);
        Assert.True(Host.Named("ConfigManager") != null);
    }

    [Fact]
    public void CameraFollowsThePlayerDownAndStaysOnceItIsGone()
    {
        Start();
        Host.Tap();
        Host.Run(30);
        Transform camera = Host.Named("Main Camera").transform;
        Assert.True(Player.transform.position.y < -1f && Player.transform.position.x < 0f);
        // The camera matches the player's height to 4 decimals while its x stays 0, even though
        // the player has drifted left.
        Assert.Equal(Player.transform.position.y, camera.position.y, 4);
        Assert.Equal(0f, camera.position.x);

        // Once the player is destroyed, the camera keeps the position it had a frame later, across
        // 5 more frames.
        Object.Destroy(Player.gameObject);
        Host.Run(1);
        Vector3 last = camera.position;
        Host.Run(5);
        Assert.Equal(last.y, camera.position.y);
    }

    [Fact]
    public void BackgroundFollowsTheSettingAndCyclesThroughDayDawnAndNight()
    {
        // A saved 1 shows dawn. Each ChangeDayNight then steps 1→2→0→1, saves the new value, swaps
        // the sprite and leaves only the matching one of Day, Dawn and Night active.
        Start(("Background", 1f));
        Image image = Get<Image>("Background");
        Assert.Equal("dawn background", image.sprite.name);
        foreach (var (saved, shown) in new[] { (2f, "Night"), (0f, "Day"), (1f, "Dawn") })
        {
            Get<DayNightController>("Background").ChangeDayNight();
            Assert.Equal(saved, PlayerPrefs.GetFloat("Background"));
            Assert.Equal(shown.ToLower() + " background", image.sprite.name);
            Assert.Equal(new[] { shown }, new[] { "Day", "Dawn", "Night" }.Where(n => Host.Named(n).activeSelf));
        }

        // For an out-of-range saved value of 5, a change keeps 5 saved and shows the night sprite.
        Start(("Background", 5f));
        Get<DayNightController>("Background").ChangeDayNight();
        Assert.Equal(5f, PlayerPrefs.GetFloat("Background"));
        Assert.Equal("night background", Get<Image>("Background").sprite.name);
    }

    [Fact]
    public void AnObstacleThatLeftTheViewIsDestroyed()
    {
        Start();
        // A rock copy at y -8 survives a frame, but once moved up to y 30 it is gone after the
        // next frame.
        GameObject rock = Object.Instantiate(Host.Named("Rock"), new Vector3(4f, -8f, 0f), Quaternion.identity);
        Host.Run(1);
        Assert.True(rock != null);
        rock.transform.position = new Vector3(4f, 30f, 0f);
        Host.Run(1);
        Assert.True(rock == null);
    }

    [Fact]
    public void MusicButtonFollowsTheSettingAndTogglesItIntoTheMixer()
    {
        // With music saved at -80 and sound left at 0, the buttons start as music off and sound
        // on, and startup logs the mixer at -80 dB.
        Start(("Music", -80f));
        Image image = Get<Image>("MusicButton");
        ImageSwap swap = Get<ImageSwap>("MusicButton");
        Assert.Equal("music off", image.sprite.name);
        Assert.Equal("sound on", Get<Image>("SoundButton").sprite.name);
        Assert.Contains("Music set to -80 dB", output.ToString());
        // Two swaps return the button to its first sprite.
        swap.SwapImage();
        Assert.Equal("music on", image.sprite.name);
        swap.SwapImage();
        Assert.Equal("music off", image.sprite.name);

        // MusicSoundOnOff moves the setting between -80 and 0. The log must end with the Music
        // line followed by a mixer line for Sound at 0 dB.
        swap.MusicSoundOnOff("Music");
        Assert.Equal(0f, PlayerPrefs.GetFloat("Music"));
        Assert.EndsWith("Music set to 0 dB" + Environment.NewLine + "AudioMixer game mixer: Sound set to 0 dB" + Environment.NewLine, output.ToString());
        swap.MusicSoundOnOff("Music");
        Assert.Equal(-80f, PlayerPrefs.GetFloat("Music"));
    }

    [Fact]
    public void MenuOpensTheTutorialOncePausesResumesAndSetsOptions()
    {
        // On a fresh start the pause panel is showing, the pause button is hidden and the
        // day/night, options and skins buttons are visible.
        Start();
        MenuManager menu = Get<MenuManager>("MenuManager");
        Assert.True(menu.pausePanel.activeSelf);
        Assert.False(menu.pauseButton.activeSelf);
        Assert.True(menu.dayNightButton.activeSelf && menu.optionsButton.activeSelf && menu.skinsButton.activeSelf);

        // Time is frozen first to show that Resume sets timeScale back to 1 as it hides the given
        // panel and starts the ride.
        Time.timeScale = 0f;
        menu.Resume(menu.pausePanel);
        Assert.False(menu.pausePanel.activeSelf);
        Assert.True(Player.surfing);
        Assert.Equal(1f, Time.timeScale);
        // One frame after resuming, the pause button appears and the three menu buttons are
        // hidden.
        Host.Run(1);
        Assert.True(menu.pauseButton.activeSelf);
        Assert.False(menu.dayNightButton.activeSelf || menu.optionsButton.activeSelf || menu.skinsButton.activeSelf);
        menu.Pause();
        Assert.False(Player.surfing);

        // Vibration starts at 0. Toggling to 1 does not vibrate, and toggling back to 0 does,
        // matching the death test, where 0 vibrates.
        menu.VibrationToggle();
        Assert.Equal(1f, PlayerPrefs.GetFloat("Vibration"));
        Assert.DoesNotContain("Vibrate", output.ToString());
        menu.VibrationToggle();
        Assert.Equal(0f, PlayerPrefs.GetFloat("Vibration"));
        Assert.Contains("Vibrate", output.ToString());
        menu.RateGame();
        // The store link is built from Application.identifier.
        Assert.Contains("OpenURL: http://play.google.com/store/apps/details?id=" + Application.identifier, output.ToString());

        // A second start keeps the saved settings, since there is no DeleteAll here, and this time
        // the pause panel stays hidden.
        Host.Start();
        Host.Run(1);
        Assert.False(Get<MenuManager>("MenuManager").pausePanel.activeSelf);
    }

    /// <summary>
    /// Each difficulty has its own range of obstacle counts: 0 gives 1–2, 1 gives 3–6, 2 gives 7–10
    /// and 3 gives 11–14.
    /// </summary>
    [Theory]
    [InlineData(0f, 1, 2)]
    [InlineData(1f, 3, 6)]
    [InlineData(2f, 7, 10)]
    [InlineData(3f, 11, 14)]
    public void EnteringAGeneratorSpawnsObstaclesAndTheNextGenerator(float difficulty, int least, int most)
    {
        Start(("Difficulty", difficulty));
        Host.Tap();
        // Sixty frames after the tap, the scene's Generator is destroyed and a copy stands at y
        // -30.
        Host.Run(60);
        Assert.True(Host.Named("Generator") == null);
        Assert.Equal(-30f, Host.Named("Generator(Clone)").transform.position.y);
        // Only active objects tagged Obstacle count. Each pair is checked with the same
        // centre-and-size test as Rect.Overlaps, using the transform position as the centre and
        // the collider size as the size.
        BoxCollider[] spawned = Engine.Objects.Where(o => o.tag == "Obstacle" && o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider>()).ToArray();
        Assert.InRange(spawned.Length, least, most);
        foreach (BoxCollider a in spawned)
        {
            foreach (BoxCollider b in spawned.Where(b => b != a))
            {
                Vector3 p = a.transform.position, q = b.transform.position;
                Assert.False(Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y);
            }
        }
    }

    [Fact]
    public void TapsStartAndFlipTheRideAndAHeldTouchTurnsHarderUpToTheCap()
    {
        Start();
        // A tap flagged as over the UI does not start the ride.
        Host.Tap(overUI: true);
        Assert.False(Player.surfing);

        // A 45-frame hold starts the ride still moving right and turns the board to -maxRotation
        // or past it. Thirty more frames leave the rotation unchanged, and starting plays no turn
        // sound.
        Host.Hold(45);
        Assert.True(Player.surfing);
        Assert.False(Player.movingLeft);
        Assert.True(Player.transform.rotation.z <= -Player.maxRotation);
        float capped = Player.transform.rotation.z;
        Host.Run(30);
        Assert.Equal(capped, Player.transform.rotation.z);
        Assert.DoesNotContain("turn sound", output.ToString());

        // A tap during the ride flips to the left, plays the turn sound and brings the rotation
        // back above the cap.
        Host.Tap();
        Assert.True(Player.movingLeft);
        Assert.Contains("plays turn sound", output.ToString());
        Assert.True(Player.transform.rotation.z > capped);
    }

    [Theory]
    [InlineData("BorderLeft", 0f)]
    [InlineData("Rock", 1f)]
    public void HittingABorderOrAnObstacleKillsAndTheDeathManagerDecides(string hit, float vibration)
    {
        Start(("Vibration", vibration));
        Host.Tap();
        Vector3 at = Player.transform.position;
        // Either a rock copy is placed on the player or the player is moved to x -5.8, onto the
        // left border.
        if (hit == "Rock")
        {
            Object.Instantiate(Host.Named("Rock"), at, Quaternion.identity);
        }
        else
        {
            Player.transform.position = new Vector3(-5.8f, at.y, 0f);
        }
        Host.Run(1);
        DeathController death = Get<DeathController>("DeathManager");
        // Death hides Board and TestTrigger, logs the trigger and the sound, stops the ride and
        // shows the second-chance panel; it vibrates only when the setting is 0.
        Assert.False(Host.Named("Board").activeSelf || Host.Named("TestTrigger").activeSelf);
        Assert.Contains("Player: trigger death", output.ToString());
        Assert.Contains("Player plays dead sound", output.ToString());
        Assert.Equal(vibration == 0f, output.ToString().Contains("Vibrate"));
        Assert.False(Player.surfing);
        Assert.True(death.secondChancePanel.activeSelf);

        // SecondChance brings back Board and TestTrigger, restarts the ride and hides the panel.
        death.SecondChance();
        Assert.True(Host.Named("Board").activeSelf && Host.Named("TestTrigger").activeSelf);
        Assert.True(Player.surfing);
        Assert.False(death.secondChancePanel.activeSelf);

        // After the refusal, the old player is still there after 3 frames and gone by 8, and a new
        // one stands at y 0.
        PlayerController dead = Player;
        death.RefuseSecondChance();
        Host.Run(3);
        Assert.True(dead != null);
        Host.Run(5);
        Assert.True(dead == null);
        Assert.Equal(0f, Player.transform.position.y);
    }

    [Fact]
    public void AdsPauseTheRunEachTimeAndGiveASecondChanceForEachWatchedVideo()
    {
        Start();
        Host.Tap();
        // After 57 frames of riding, NewCounterAd reads 1 to two decimals.
        Host.Run(57);
        Assert.Equal(1f, PlayerPrefs.GetFloat("NewCounterAd"), 2);
        GoogleMobileAdsDemoScript ads = Get<GoogleMobileAdsDemoScript>("Ads");
        // Each interstitial, shown after a resume, stops the ride.
        for (int i = 0; i < 2; i++)
        {
            Get<MenuManager>("MenuManager").Resume(Host.Named("PausePanel"));
            ads.ShowInterstitial();
            Assert.False(Player.surfing);
        }

        Get<MenuManager>("MenuManager").Resume(Host.Named("PausePanel"));
        // A death at either border followed by a watched rewarded video restarts the ride;
        // afterwards NewCounterAd is 0.
        foreach (float border in new[] { -5.8f, 5.8f })
        {
            Player.transform.position = new Vector3(border, 0f, 0f);
            Host.Run(1);
            Assert.False(Player.surfing);
            ads.ShowRewardBasedVideo();
            Assert.True(Player.surfing);
        }
        Assert.Equal(0f, PlayerPrefs.GetFloat("NewCounterAd"));

        // The player closes the next video before its reward.
        Player.transform.position = new Vector3(0f, 0f, 0f);
        // The player spends one frame at x 0 before being moved onto the left border.
        Host.Run(1);
        Player.transform.position = new Vector3(-5.8f, 0f, 0f);
        Host.Run(1);
        PlayerController dead = Player;
        // Closing without the reward leaves the ride stopped and no panel shown, and the player is
        // destroyed within 10 frames.
        ads.HandleRewardBasedVideoClosed(null, EventArgs.Empty);
        Assert.False(Player.surfing);
        Assert.False(Host.Named("SecondChancePanel").activeSelf);
        Host.Run(10);
        Assert.True(dead == null);
    }

    [Fact]
    public void SkinsMenuWrapsShowsLocksAndEquipsOnlyUnlockedSkins()
    {
        // Skin 1 is browsed with no high score saved, so its portrait is locked and the selection
        // frame is off.
        Start(("SkinChosen", 1f));
        SkinMenuManager menu = Get<SkinMenuManager>("SkinMenu");
        Assert.Equal("locked portrait 1", Get<Image>("Portrait").sprite.name);
        Assert.False(menu.frameSelected.activeSelf);
        // From 1, two moves left give 5 and two moves right give 1 again, so browsing wraps across
        // skins 0 to 5.
        menu.MoveLeft();
        menu.MoveLeft();
        Assert.Equal(5f, PlayerPrefs.GetFloat("SkinChosen"));
        menu.MoveRight();
        menu.MoveRight();
        Assert.Equal(1f, PlayerPrefs.GetFloat("SkinChosen"));
        Assert.Equal("locked portrait 1", Get<Image>("Portrait").sprite.name);
        Assert.Equal("locked miniature 1", Get<Image>("SurferMiniature").sprite.name);
        Assert.False(Get<Image>("Portrait").raycastTarget);
        Assert.Equal("Reach a highscore of 500", Get<Text>("ConditionText").text);

        // Choosing a locked skin shows a pop-up copy and changes neither SkinSelected nor the
        // animator; the pop-up is gone 61 frames later.
        menu.SetSkin();
        Assert.Equal("You don't have this skin!", Get<Text>("PopUpText(Clone)").text);
        Assert.Equal(0f, PlayerPrefs.GetFloat("SkinSelected"));
        Assert.Equal("surfer 0 animator", Get<Animator>("Player").runtimeAnimatorController.name);
        Host.Run(61);
        Assert.Null(Host.Named("PopUpText(Clone)"));

        // A high score of 500 unlocks skin 1 after one frame. Choosing it then sets the animator,
        // the sprite and the selection frame, and a restart keeps that animator.
        PlayerPrefs.SetFloat("HighScore", 500f);
        Host.Run(1);
        menu.SetSkin();
        Assert.Equal(1f, PlayerPrefs.GetFloat("SkinSelected"));
        Assert.Equal("surfer 1 animator", Get<Animator>("Player").runtimeAnimatorController.name);
        Assert.Equal("surfer miniature 1", Get<SpriteRenderer>("Player").sprite.name);
        Assert.True(menu.frameSelected.activeSelf);

        Host.Start();
        Host.Run(1);
        Assert.Equal("surfer 1 animator", Get<Animator>("Player").runtimeAnimatorController.name);
    }

    [Fact]
    public void SkinsUnlockAtTheirThresholdsAndProgressionFollowsTheStats()
    {
        // Every stat starts one below its threshold. Entries of locked turn true as thresholds are
        // reached: index 1 at high score 500, 2 at 50 runs, 3 at 800 close turns, 4 at high score
        // 2500 and 5 at 1600 close turns.
        Start(("HighScore", 499f), ("TotalRuns", 49f), ("TotalCloseTurns", 799f));
        Host.Run(1);
        SkinResources skins = Get<SkinResources>("SkinMenu");
        Assert.Equal(new[] { true, false, false, false, false, false }, skins.locked);
        Assert.Equal("(49/50)", skins.progression[2]);

        PlayerPrefs.SetFloat("HighScore", 500f);
        PlayerPrefs.SetFloat("TotalRuns", 50f);
        PlayerPrefs.SetFloat("TotalCloseTurns", 800f);
        Host.Run(1);
        Assert.Equal(new[] { true, true, true, true, false, false }, skins.locked);

        PlayerPrefs.SetFloat("HighScore", 2500f);
        PlayerPrefs.SetFloat("TotalCloseTurns", 1600f);
        Host.Run(1);
        Assert.All(skins.locked, Assert.True);
        // Progress counts are not capped at the target, as "(1600/800)" shows, and index 0 has no
        // text.
        Assert.Equal(new[] { "", "Actual Highscore: 2500", "(50/50)", "(1600/800)", "Actual Highscore: 2500", "(1600/1600)" }, skins.progression);
    }

    [Fact]
    public void SkinsManagerPutsTheBrowsedSkinOnThePlayer()
    {
        Start(("SkinChosen", 2f));
        // SkinsManager applies the browsed skin 2 even though no runs are saved.
        Get<SkinsManager>("SkinsManager").SetSkin();
        Assert.Equal("surfer 2 animator", Get<Animator>("Player").runtimeAnimatorController.name);
        Assert.Equal("surfer miniature 2", Get<SpriteRenderer>("Player").sprite.name);
    }

    [Fact]
    public void EachSkinsMenuTabLeavesOnlyItsPanelActive()
    {
        Start();
        SkinsMenuController tabs = Get<SkinsMenuController>("SkinsMenu");
        // Opening each tab in turn leaves only its own panel active among the three.
        foreach (var (open, panel) in new (Action, string)[] { (tabs.OpenObstaclePanel, "ObstaclePanel"), (tabs.OpenBackgroundPanel, "BackgroundPanel"), (tabs.OpenCharacterPanel, "CharacterPanel") })
        {
            open();
            Assert.Equal(new[] { panel }, new[] { "CharacterPanel", "ObstaclePanel", "BackgroundPanel" }.Where(n => Host.Named(n).activeSelf));
        }
    }

    [Fact]
    public void TestTriggerWhitensAnObstacleAndRemovesItASecondLater()
    {
        Start();
        // A buoy copy next to the player gets its child sprite colour set to (255, 255, 255, 255)
        // after one frame, while the player stays alive. The copy still exists after 59 frames and
        // is gone by 62.
        GameObject buoy = Object.Instantiate(Host.Named("Buoy"), new Vector3(1.4f, 0f, 0f), Quaternion.identity);
        Host.Run(1);
        Assert.Equal(new Color(255f, 255f, 255f, 255f), buoy.transform.GetChild(0).GetComponent<SpriteRenderer>().color);
        Assert.True(Player.surfing == false && Host.Named("Board").activeSelf);
        Host.Run(58);
        Assert.True(buoy != null);
        Host.Run(3);
        Assert.True(buoy == null);
    }
}
