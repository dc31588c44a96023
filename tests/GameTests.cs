// Plays the game as the start in example/ joins it: its scenes, its frame step and the player's lines.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each test, and tests in one class run one at a time, which
/// matters because scenes, time and prefs are static and shared.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        // Deleting the prefs file and its cache keeps a saved level or unlock from one test out of
        // the next.
        PlayerPrefs.DeleteAll();
        // Time.timeScale, AudioListener.pause and the platform outlive scene loads, and tests
        // leave them changed, for example frozen at timeScale 0 after a level ends.
        Time.timeScale = 1;
        AudioListener.pause = false;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Host.Load();
    }

    static void Play(params string[] lines)
    {
        foreach (var line in lines) Host.Run(line);
    }

    /// <summary>
    /// Find returns only objects active in the hierarchy, so "shown" means the object and all its
    /// parents are active.
    /// </summary>
    static bool Shown(string name) { return GameObject.Find(name) != null; }

    /// <summary>
    /// Throws if the object is not shown, so the test fails there rather than comparing text.
    /// </summary>
    static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    static bool MobileInput() { return GameObject.Find("Player").GetComponent<FPSInputControllerMobile>().enabled; }

    /// <summary>
    /// The level is saved before the gameplay scene loads, so the scene is built with it;
    /// FirstStratingGame then presses the start button.
    /// </summary>
    static void StartLevel(int level)
    {
        PlayerPrefs.SetInt("level", level);
        Play("GunSlection GamePlayScene", "GameManager FirstStratingGame");
    }

    static void KillLions(int count)
    {
        // DamageManager.Dead counts a kill for an "Enemy" object and removes it; a lion that is
        // inactive or already dead is not found, so its line only prints an error.
        for (int i = 1; i <= count; i++) Play("Lion" + i + " Dead 0");
    }

    /// <summary>
    /// Each row gives a gun index, the pref that unlocks it, a value that unlocks it and the lock
    /// message, e.g. gun 2 opens once levelunlock3 is 3.
    /// </summary>
    [Theory]
    [InlineData(2, "levelunlock3", 3, "Complete First '2' Mission to Unlock")]
    [InlineData(3, "levelunlock6", 1, "Complete First '5' Mission to Unlock")]
    [InlineData(4, "levelunlock9", 1, "Complete First '8' Mission to Unlock")]
    public void GunIsLockedUntilItsLevelIsCleared(int gun, string unlock, int value, string lockText)
    {
        Play("GunSlection gunlselections " + gun);
        Assert.True(Shown("Gun" + gun) && !Shown("Gun1"));
        Assert.True(Shown("GunLockImage") && Shown("LockPlayBtn") && !Shown("playbtn"));
        Assert.Equal(lockText, Text("Guninfo"));

        // Setting the pref directly stands for clearing the level, and the gun is then selected
        // again to redraw.
        PlayerPrefs.SetInt(unlock, value);
        Play("GunSlection gunlselections " + gun);
        Assert.True(!Shown("GunLockImage") && !Shown("LockPlayBtn") && Shown("playbtn"));
    }

    [Fact]
    public void NextAndPreviousStopAtTheLastAndFirstGun()
    {
        // Four Next presses from Gun1 stop at Gun4, and one Previous moves back to Gun3.
        Play("GunSlection GunNext", "GunSlection GunNext", "GunSlection GunNext", "GunSlection GunNext", "GunSlection GunPrevious");
        Assert.True(Shown("Gun3") && !Shown("Gun4"));
        Play("GunSlection GunPrevious", "GunSlection GunPrevious", "GunSlection GunPrevious", "GunSlection GunNext");
        Assert.True(Shown("Gun2") && !Shown("Gun1"));
    }

    [Fact]
    public void LockPanelsCloseButtonAppearsAfterHalfASecond()
    {
        // The command's own frame plus 26 waiting frames is 27/64 = 0.421875 s, still under half a
        // second; the next 7 frames bring time to 34/64 = 0.53125 s.
        Play("GunSlection ShowLockPanel", "wait 0.4");
        Assert.True(Shown("LockPanel") && !Shown("HideBtnLockPnl"));
        Play("wait 0.1");
        Assert.True(Shown("HideBtnLockPnl"));
        Play("GunSlection HideLockPanel");
        Assert.False(Shown("LockPanel"));
    }

    [Fact]
    public void PlayStartsAtLevelOneUnlessALevelIsSaved()
    {
        Play("GunSlection GamePlayScene");
        // Index 1 is GamePlay1, the second scene Host.Load registers.
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("Level:1", Text("LevelNumber"));

        PlayerPrefs.SetInt("level", 4);
        // Going back to the menu and pressing play again rebuilds the scene, which now reads the
        // saved level 4.
        Play("GameManager mainmenu", "GunSlection GamePlayScene");
        Assert.Equal("Level:4", Text("LevelNumber"));
    }

    [Fact]
    public void LevelStartsFrozenWithItsHelpAndPanelsHidden()
    {
        Play("GunSlection GamePlayScene");
        Assert.Equal("Save Goats, '2' Lions are Coming to Tear Them", Text("helptext"));
        Assert.Equal("Kills : 0/2", Text("killLabel"));
        Assert.True(!Shown("Pausepnl") && !Shown("lvelcmpltepnl") && !Shown("gameoverpnl") && !Shown("gunInfoImage"));
        Assert.True(Shown("GameStartingBtn") && !Shown("Lion1"));
        // Time stays frozen until the start button is pressed.
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void GunNoticeShowsWhenNextOpensLevelThree()
    {
        // Level 2 sends three lions, Lion1 to Lion3.
        StartLevel(2);
        KillLions(3);
        Play("wait 1.2", "GameManager nextbtn");
        Assert.Equal("Level:3", Text("LevelNumber"));
        Assert.Equal("M16 Gun is Unlocked", Text("gunInfo"));
    }

    [Fact]
    public void StartButtonSendsLevelPlusOneLionsAndRunsTime()
    {
        StartLevel(1);
        // Level 1 activates Lions[0] and Lions[1], so two active objects carry the "Enemy" tag.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled);
        Assert.False(Shown("GameStartingBtn"));
    }

    [Fact]
    public void KillingTheLevelsLionsCompletesItWithOneAd()
    {
        var log = new StringWriter();
        // Console output is captured so the ad's "Interstitial shown" line can be counted.
        Console.SetOut(log);
        StartLevel(2);
        KillLions(2);
        Assert.Equal("Kills : 2/3", Text("killLabel"));
        Play("wait 1.2");
        Assert.False(Shown("lvelcmpltepnl"));

        // Lion1 and Lion2 are already gone, so only Lion3 dies here, giving three of three kills.
        KillLions(3);
        Play("wait 1.2");
        Assert.True(Shown("lvelcmpltepnl") && !Shown("lvelcompletedpnl"));
        Assert.Equal(3, PlayerPrefs.GetInt("levelunlock3"));
        Assert.Equal(0, Time.timeScale);
        // Exactly one output line matches, so the ad showed once.
        Assert.Single(log.ToString().Split('\n'), l => l == "Interstitial shown");
    }

    [Fact]
    public void LastLevelShowsAllLevelsComplete()
    {
        StartLevel(10);
        // Level 10 sends 11 lions, every one LevelManger holds.
        KillLions(11);
        Play("wait 1.2");
        Assert.True(Shown("lvelcompletedpnl") && !Shown("lvelcmpltepnl"));
    }

    [Fact]
    public void LevelNineCountsKillsOutOfTen()
    {
        StartLevel(9);
        Assert.Equal("Kills : 0/10", Text("killLabel"));
    }

    [Fact]
    public void BitesBelowFourGoatsLoseTheLevelAndUnlockNothing()
    {
        StartLevel(2);
        // Lion1Attack's Collider is passed to Goat1, which is gone a second later, while the level
        // goes on.
        Play("Goat1 OnTriggerEnter Lion1Attack", "wait 1");
        Assert.True(!Shown("Goat1") && !Shown("gameoverpnl"));

        // After a second goat is bitten, three goats remain, and killing every lion gives game
        // over instead of completion.
        Play("Goat2 OnTriggerEnter Lion2Attack");
        KillLions(3);
        Play("wait 1.2");
        Assert.True(Shown("gameoverpnl") && !Shown("lvelcmpltepnl"));
        Assert.Equal(0, PlayerPrefs.GetInt("levelunlock3"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseAndResume()
    {
        // Pausing and resuming before the start button leaves time frozen, and no completion or
        // unlock follows.
        Play("GunSlection GamePlayScene", "GameManager pause", "GameManager resume", "wait 1.2");
        Assert.True(Time.timeScale == 0 && !Shown("lvelcmpltepnl") && PlayerPrefs.GetInt("levelunlock2") == 0);

        Play("GameManager FirstStratingGame", "GameManager pause");
        Assert.True(Shown("Pausepnl") && !Shown("PauseBtn") && !Shown("RadarMap"));
        Assert.True(Time.timeScale == 0 && AudioListener.pause && PlayerPrefs.GetInt("guishow") == 2);

        Play("GameManager resume");
        Assert.True(!Shown("Pausepnl") && Shown("PauseBtn") && Shown("RadarMap"));
        Assert.True(Time.timeScale == 1 && !AudioListener.pause && PlayerPrefs.GetInt("guishow") == 1);
    }

    [Fact]
    public void ReplyRestartsTheLevelAndNextOpensTheNextOne()
    {
        StartLevel(1);
        // Reply reloads scene 1, and Engine.Load rebuilds every object, so Goat1 returns and kills
        // reset to 0.
        Play("Lion1 Dead 0", "GameManager Reply");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shown("GameStartingBtn") && Shown("Goat1") && Text("killLabel") == "Kills : 0/2");

        Play("GameManager nextbtn");
        Assert.Equal("Level:2", Text("LevelNumber"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
    }

    [Fact]
    public void MainMenuFromPauseRunsTimeAndSoundAgain()
    {
        StartLevel(1);
        Play("GameManager pause", "GameManager mainmenu");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Time.timeScale == 1 && !AudioListener.pause);
        // With time frozen, Frame would add nothing to Time.time and the panel's delayed button
        // would never come due, so this shows that time runs again.
        Play("GunSlection ShowLockPanel", "wait 0.5");
        Assert.True(Shown("HideBtnLockPnl"));
    }

    [Fact]
    public void DesktopKeepsMobileInputOff()
    {
        // The constructor set LinuxPlayer, a desktop platform.
        StartLevel(1);
        Assert.True(GameObject.Find("Player").GetComponent<FPSInputController>().enabled);
        Assert.False(MobileInput());
    }

    [Fact]
    public void AndroidMobileInputFollowsPauseAndResume()
    {
        // Set before the scene loads, so its scripts see Android from Start onward.
        Application.platform = RuntimePlatform.Android;
        StartLevel(1);
        Assert.True(MobileInput());
        Play("GameManager pause");
        Assert.False(MobileInput());
        Play("GameManager resume");
        Assert.True(MobileInput());
    }
}
