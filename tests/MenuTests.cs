/*
 * Each test drives the menu through Program's static Start and Run commands, then reads panels and
 * labels back by name from MenuScene.Objects. Saved data, the GameState singleton, Console,
 * Engine, Social.localUser and Application.platform are all static, so they are shared by every
 * test, and the assembly attribute runs the tests one at a time. The constructor resets the saved
 * data and the GameState singleton before each test. Output captures what one command writes to
 * the console, which is how the tests see banners, sounds, URLs and tutorial steps. Each test
 * calls Start before it reads any panel or label.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the main menu does, each on a fresh device with the menu built and run
/// as the start does it, then the rules those rest on.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one. DeleteAll
    /// clears only the in-memory values, loading playerprefs.txt first if it has not been read yet.
    /// The file itself stays on disk.
    /// </summary>
    public MenuTests()
    {
        PlayerPrefs.DeleteAll();
        // This clears the private static field "instance" so that the next GetInstance starts a
        // fresh GameState. If that field is renamed, GetField returns null and SetValue throws a
        // NullReferenceException in every test.
        typeof(GameState).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    /// <summary>
    /// This reads activeSelf only. The stub has no parents, so nothing above the object can hide
    /// it.
    /// </summary>
    static bool Open(string name)
    {
        return MenuScene.Objects[name].activeSelf;
    }

    /// <summary>
    /// This gives null while the label has never been written, which the map test relies on before
    /// its one-second wait. It throws if the object has no Text component.
    /// </summary>
    static string Text(string name)
    {
        return MenuScene.Objects[name].GetComponent<Text>().text;
    }

    /// <summary>
    /// This captures only what the single command writes. The finally block puts the old writer
    /// back even when Run throws, so later output is not lost into a discarded StringWriter.
    /// </summary>
    static string Output(string command)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// The quest counter shows 10 minus the claimed medals, as two digits: with 3 claimed, 10 − 3 =
    /// 7 gives "07". The stats label follows the saved mode, so it reads the Legendary kill count
    /// of 12.
    /// </summary>
    [Fact]
    public void StartUpShowsThePickerTheMenuAndTheSavedState()
    {
        PlayerPrefs.SetString("BattleField_GameMode", "Legendary");
        PlayerPrefs.SetInt("MissionsCompleted", 20);
        PlayerPrefs.SetInt("totalKillsLegendary", 12);
        for (int quest = 0; quest < 3; quest++)
            PlayerPrefs.SetInt("QuestMedalClaimed" + quest, 1);
        Start();

        Assert.True(Open("languageSelectionParent") && Open("languageSelectionBlocker"));
        Assert.True(Open("mainGui") && Open("soldierImage"));
        Assert.Equal("07", Text("questsText"));
        Assert.Equal("Legendary", Text("gameModeText"));
        Assert.Equal("12", Text("totalKillStats"));

        // After a language is picked and level 0 is loaded again, a quarter second of frames must
        // leave the picker and its blocker closed and the banner hidden.
        Run("LanguageSelection.SelectLanguage English");
        Application.LoadLevel(0);
        Assert.Contains("banner hidden", Output("wait 0.25"));
        Assert.False(Open("languageSelectionParent") || Open("languageSelectionBlocker"));
    }

    [Fact]
    public void BackFromGameplayOpensTheMissionMapAndTheMapPanelASecondLater()
    {
        // The flag passed to Start makes the menu open the mission map straight away and clear the
        // flag.
        Start("openMissionScreen");

        Assert.False(GameState.GetInstance.openMissionScreen);
        Assert.True(Open("mapGui") && Open("missionsPanel"));
        Assert.False(Open("mainGui"));
        Assert.Null(Text("starsTextHeroic"));
        // With no stars saved the heroic stars label stays unset until one second has passed, then
        // reads 0 of 60.
        Run("wait 1");
        Assert.Equal("0/60", Text("starsTextHeroic"));
    }

    [Fact]
    public void MapOpensChaptersAndGoesBackAStepAtATime()
    {
        PlayerPrefs.SetInt("HeroicStars1", 3);
        Start();

        // The map tutorial step prints only on the first visit. The second ShowMapGui must print
        // none.
        Assert.Contains("tutorial step 9", Output("ShowMapGui"));
        Assert.True(Open("mapGui"));
        Assert.False(Open("tutorialOverlay"));
        Assert.Equal("3/60", Text("starsTextHeroic"));
        Assert.DoesNotContain("tutorial step", Output("ShowMapGui"));

        // With no missions completed chapter 1 is locked: only a warning opens, and no chapter
        // counts as selected.
        Run("LevelManager.SelectChapter 1");
        Assert.True(Open("chapterLockedWarning"));
        Assert.False(LevelManager.Instance.chapterSelected);
        Run("LevelManager.SelectChapter 0");
        Assert.True(Open("missionsPanel"));

        // Each back step goes up one level: missions to chapters, then chapters to the main menu.
        Run("BackFromMapGui");
        Assert.True(Open("chaptersPanel") && Open("mapGui"));
        Run("BackFromMapGui");
        Assert.False(Open("mapGui"));
        Assert.True(Open("mainGui"));
    }

    [Fact]
    public void StatisticsShowTheChosenMode()
    {
        PlayerPrefs.SetInt("totalKills", 5);
        PlayerPrefs.SetInt("totalheadKills", 2);
        PlayerPrefs.SetFloat("accuracy", 40);
        PlayerPrefs.SetFloat("longestShotDistance", 120);
        // 3725 s is 1 h (3600 s) with 125 s left, which is 2 whole minutes, so the label reads
        // "1h:2m". Accuracy and distance get "%" and "m" appended.
        PlayerPrefs.SetFloat("totalTimePlayed", 3725);
        PlayerPrefs.SetInt("totalKillsLegendary", 9);
        Start();

        Assert.Contains("banner shown", Output("ShowStatsGui"));
        Assert.True(Open("statsGui"));
        Assert.Equal(new[] { "5", "2", "40%", "120m", "1h:2m" },
            new[] { "totalKillStats", "totalHeadShotKillStats", "overallAccuracyStats", "longestShotStats", "totalTimeStats" }.Select(Text));
        // Legendary shows its own kill count, 9. No Legendary time key is saved, so its time reads
        // 0h:0m.
        Run("LegendaryClicked");
        Assert.Equal("9", Text("totalKillStats"));
        Assert.Equal("0h:0m", Text("totalTimeStats"));
        Run("HeroicClicked");
        Assert.Equal("5", Text("totalKillStats"));

        Assert.Contains("banner hidden", Output("BackFromStatsGui"));
        Assert.False(Open("statsGui"));
        Assert.True(Open("mainGui"));
    }

    [Fact]
    public void SettingsToggleAndGoBackFromTheLanguageList()
    {
        Start();
        // ShowSetting toggles: a second call closes settings and reopens the main menu.
        Run("ShowSetting");
        Assert.True(Open("Settingobject"));
        Assert.False(Open("mainGui"));
        Run("ShowSetting");
        Assert.False(Open("Settingobject"));
        Assert.True(Open("mainGui"));

        Run("ShowSetting");
        Run("show LanguagesPanel");
        // The first back closes only the language list. The second back leaves settings
        // altogether.
        Run("BackFromSettings");
        Assert.False(Open("LanguagesPanel"));
        Assert.True(Open("Settingspanel") && Open("Settingobject"));
        Run("BackFromSettings");
        Assert.False(Open("Settingobject"));
        Assert.True(Open("mainGui"));

        Run("ShowSetting");
        // Stats asked for from settings close settings at once but open only after a one-second
        // wait.
        Run("ShowStatsGui");
        Assert.False(Open("Settingobject") || Open("statsGui"));
        Run("wait 1");
        Assert.True(Open("statsGui"));
    }

    [Fact]
    public void WeaponsKeepThePlayerUntilTheShopTutorialIsClosed()
    {
        Start();
        ShopManagerNew shop = GUIManager.Instance.GetComponent<ShopManagerNew>();
        Run("showWeapons");
        Assert.True(Open("gunpannelGui"));
        Assert.Equal(ShopManagerNew.TutorialState.shop_opened, shop.tutorialState);
        // While the shop tutorial is in its opened state, back does not leave the weapons panel.
        Run("BackFromWeapons");
        Assert.True(Open("gunpannelGui"));

        // Going to the map closes the weapons panel and moves the tutorial to closed, all after
        // the one-second wait. After that, back from weapons closes the buy popup and the panel
        // together.
        Run("ShowMapGui");
        Assert.False(Open("mapGui"));
        Run("wait 1");
        Assert.True(Open("mapGui"));
        Assert.False(Open("gunpannelGui"));
        Assert.Equal(ShopManagerNew.TutorialState.shop_closed, shop.tutorialState);

        Run("BackFromMapGui");
        Run("showWeapons");
        Run("show weaponBuyPopup");
        Run("BackFromWeapons");
        Assert.False(Open("gunpannelGui") || Open("weaponBuyPopup"));
        Assert.True(Open("mainGui"));
    }

    [Fact]
    public void GameModeSwitchesOnceHeroicIsFinished()
    {
        PlayerPrefs.SetInt("totalCash", 30);
        Start();
        // Legendary is refused with an error while heroic missions remain. ForceUnlockAllMission
        // completes all 20, after which the switch is saved and changes the sprite and mission
        // list.
        Run("LegendaryModeSelected");
        Assert.True(Open("ModeErrorNotificationObject"));
        Assert.Equal("Heroic", Text("gameModeText"));

        Run("ForceUnlockAllMission");
        Run("LegendaryModeSelected");
        Assert.Equal("Legendary", Text("gameModeText"));
        Assert.Equal("Legendary", PlayerPrefs.GetString("BattleField_GameMode"));
        Assert.Equal("legendarySprite", GUIManager.Instance.gameModeImage.sprite.name);
        Assert.True(Open("legendaryMissions"));

        Run("HeroicModeSelected");
        Assert.Equal("Heroic", PlayerPrefs.GetString("BattleField_GameMode"));
        Assert.Equal("heroicSprite", GUIManager.Instance.gameModeImage.sprite.name);
        Assert.True(Open("heroicMissions"));
        // The starsText label shows the cash total, 30 here, not stars.
        Assert.Equal("30", Text("starsText"));
    }

    [Fact]
    public void EveryFrameFollowsTheManagersAndThePanels()
    {
        Start();
        GameStatisticsManager.Instance.totalMedals = 70;
        GameStatisticsManager.Instance.totalCash = 30;
        PlayerPrefs.SetInt("HeroicStars2", 3);
        // A quarter second of frames refreshes the labels from the managers' fields and from saved
        // stars: 3 stars in chapter 2 gives "3/60".
        Run("wait 0.25");
        Assert.Equal(new[] { "70", "30", "3/60" }, new[] { "MainMenuMedals", "starsText", "starsTextReal" }.Select(Text));

        Assert.True(Open("flames"));
        // The flames are hidden while the shop is open.
        Run("show shopGui");
        Assert.False(Open("flames"));

        Run("ShowMapGui");
        // The watch-video offer appears only once a chapter is selected, and disappears once every
        // mission is unlocked.
        Assert.False(Open("watchVideoMission"));
        Run("LevelManager.SelectChapter 0");
        Assert.True(Open("watchVideoMission"));
        Run("ForceUnlockAllMission");
        Assert.False(Open("watchVideoMission"));
    }

    [Fact]
    public void BackKeyAsksToQuitOnTheBareMainMenu()
    {
        Start();
        // Escape does nothing while the language picker is still up. Once a language is chosen, it
        // toggles the quit menu.
        Run("key Escape");
        Assert.False(Open("quitMenuObj"));

        Run("LanguageSelection.SelectLanguage English");
        Run("key Escape");
        Assert.True(Open("quitMenuObj"));
        Run("key Escape");
        Assert.False(Open("quitMenuObj"));

        Run("QuitApplication");
        Assert.True(Engine.QuitRequested);
        // Engine is not reset by the constructor, so the flag is cleared here to keep it out of
        // later tests.
        Engine.QuitRequested = false;
    }

    [Fact]
    public void BackKeyClosesTheTopmostLayerFirst()
    {
        Start();
        Run("LanguageSelection.SelectLanguage English");
        Run("ShowStatsGui");
        // The array lists the layers from topmost to lowest. Each Escape must close exactly the
        // first layer still open in this order, and closing stats last returns to the main menu.
        string[] layers = { "leaderBoardLOGINPANEL", "webViewPanel", "ticketsPanel", "tournamentLeaderBoard", "tournamentPopup", "adRewardPopup",
            "weaponBuyPopup", "weaponUpgradePopup", "ratePopup", "starterDialogue", "statsGui" };
        foreach (string layer in layers)
            Run("show " + layer);

        foreach (string layer in layers)
        {
            Assert.True(Open(layer), layer);
            Run("key Escape");
            Assert.False(Open(layer), layer);
        }
        Assert.True(Open("mainGui"));
    }

    [Fact]
    public void MissionToolsAndKeysUnlockAndLock()
    {
        Start();
        // One completed mission leaves 18 heroic locks shown, so of 20 missions those at indexes 0
        // and 1 are open. Shift+N unlocks one more.
        Run("ForceUnlockNextMission");
        Assert.Equal(1, PlayerPrefs.GetInt("MissionsCompleted"));
        Assert.Equal(18, LevelManager.Instance.heroicMissionLocks.Count(l => l.activeSelf));
        Run("key N LeftShift");
        Assert.Equal(2, PlayerPrefs.GetInt("MissionsCompleted"));
        // Ctrl+N locks a mission only in debug mode. Start again keeps the saved count of 2, which
        // then drops to 1.
        Run("key N LeftControl");
        Assert.Equal(2, PlayerPrefs.GetInt("MissionsCompleted"));
        Start("debugMode");
        Run("key N LeftControl");
        Assert.Equal(1, PlayerPrefs.GetInt("MissionsCompleted"));

        Run("ForceUnlockAllMission");
        Assert.Equal(20, PlayerPrefs.GetInt("MissionsCompleted"));
        Assert.Equal(0, LevelManager.Instance.heroicMissionLocks.Count(l => l.activeSelf));
        // After all missions unlock, the scroller must sit 19 steps of 300 to the left, at −5700.
        Assert.Equal(-19 * 300, GUIManager.Instance.GetComponent<MissionScroller>().content.anchoredPosition.x);
        // Locking everything returns the count to 1, not 0.
        Run("ForceLockAllMission");
        Assert.Equal(1, PlayerPrefs.GetInt("MissionsCompleted"));

        // Shift+G marks weapon 0 as owned and swaps its lock for the select button.
        Run("key G LeftShift");
        Assert.Equal(1, PlayerPrefs.GetInt("WeaponOwned0"));
        Assert.True(Open("selectGun"));
        Assert.False(Open("lockGUn"));
    }

    [Fact]
    public void ForceUnlockNextMissionFollowsTheChapterAndTheMode()
    {
        PlayerPrefs.SetInt("MissionsCompleted", 10);
        Start();
        // With chapter 1 selected, the unlock tool opens lock index 11 but not 12. The heroic
        // completed count stays at 10 even after two calls.
        Run("LevelManager.SelectChapter 1");
        Run("ForceUnlockNextMission");
        Run("ForceUnlockNextMission");
        Assert.Equal(10, PlayerPrefs.GetInt("MissionsCompleted"));
        Assert.False(LevelManager.Instance.heroicMissionLocks[11].activeSelf);
        Assert.True(LevelManager.Instance.heroicMissionLocks[12].activeSelf);

        Run("ForceLockAllMission");
        Run("ForceUnlockNextMission");
        Assert.Equal(0, PlayerPrefs.GetInt("MissionUnlockedNumber13"));

        // In Legendary the tool writes the Legendary counter and lock list, and leaves the heroic
        // count at 1.
        GameState.GetInstance.currentGameMode = "Legendary";
        Run("LevelManager.SelectChapter 0");
        Run("ForceUnlockNextMission");
        Assert.Equal(1, PlayerPrefs.GetInt("MissionsCompletedLegendary"));
        Assert.Equal(1, PlayerPrefs.GetInt("MissionsCompleted"));
        Assert.False(LevelManager.Instance.legendaryMissionLocks[1].activeSelf);
    }

    [Fact]
    public void ResetWipesTheSavedDataAndLoadsTheMenuAgain()
    {
        Start();
        Run("LanguageSelection.SelectLanguage English");
        Run("FreeMedals 50");
        GameStatisticsManager statistics = GameStatisticsManager.Instance;
        // Reset destroys the statistics manager, so the old reference turns false through the
        // stub's bool operator. The medals label reads 0 and the picker shows again.
        Run("ResetProgress");
        Assert.False(statistics);
        Assert.Equal("0", Text("MainMenuMedals"));
        Assert.True(Open("languageSelectionParent"));

        Run("LanguageSelection.SelectLanguage English");
        // Shift+R wipes the language only in debug mode.
        Run("key R LeftShift");
        Assert.True(PlayerPrefs.HasKey("language"));
        Start("debugMode");
        Run("key R LeftShift");
        Assert.False(PlayerPrefs.HasKey("language"));
        Assert.True(Open("languageSelectionParent"));
    }

    [Fact]
    public void DebugModeShowsThePanelsAndTogglesDamage()
    {
        Start("debugMode");
        Assert.True(MenuScene.Arrays["debugPanels"][0].activeSelf);
        // Toggling damage off saves 0 and swaps the indicators. A plain Start is expected to save
        // 1 again.
        Run("TogglePlayerDamage");
        Assert.Equal(0, PlayerPrefs.GetInt("playerDamage"));
        Assert.True(Open("playerDamageOff"));
        Assert.False(Open("playerDamageOn"));

        Start();
        Assert.False(MenuScene.Arrays["debugPanels"][0].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("playerDamage"));
        Assert.True(Open("playerDamageOn"));
    }

    [Fact]
    public void RewardsCreditAndShowThePopup()
    {
        Start();
        // Each reward adds to the saved total, writes "+N medals" or "+N cash" and opens the
        // popup, which Escape closes.
        Run("FreeMedals 50");
        Assert.Equal(50, PlayerPrefs.GetInt("totalMedals"));
        Assert.Equal("+50 medals", Text("rewardText"));
        Assert.True(Open("adRewardPopup"));
        Run("key Escape");
        Assert.False(Open("adRewardPopup"));

        Run("FreeCash 20");
        Assert.Equal(20, PlayerPrefs.GetInt("totalCash"));
        Assert.Equal("+20 cash", Text("rewardText"));
    }

    [Fact]
    public void AdsUnlockTheNextMissionAndShow()
    {
        Start();
        // Watching the mission video completes one mission and marks the video as used.
        Run("WatchVideoForMission");
        Assert.Equal(1, PlayerPrefs.GetInt("MissionsCompleted"));
        Assert.True(GUIManager.Instance.missionVideoAvailed);
        Assert.Contains("interstitial", Output("TestShowInterstial"));
        Assert.Contains("banner shown", Output("TestShowBanner"));
    }

    [Fact]
    public void LinksOpenThePlatformsPages()
    {
        Start();
        GameState state = GameState.GetInstance;
        // Rate opens a different URL for Android, iPhone and every other platform. TGR opens
        // nothing on iPhone.
        Application.platform = RuntimePlatform.Android;
        Assert.Contains(state.googlePlayURL, Output("Rate"));
        Assert.Contains("thegreatarmy", Output("TGR"));
        Application.platform = RuntimePlatform.IPhonePlayer;
        Assert.Contains(state.appleAppStoreURL, Output("Rate"));
        Assert.Contains("developer/example-studio", Output("NMA"));
        Assert.DoesNotContain("open URL", Output("TGR"));
        Assert.Contains("sharer.php?u=https://itunes", Output("SocialFacebookClick"));
        Application.platform = RuntimePlatform.LinuxPlayer;
        Assert.Contains(state.otherURL, Output("Rate"));
        Assert.Contains("plus.google.com/share?url=https://play", Output("SocialGoogleClick"));
        Assert.Contains("twitter.com/share", Output("SocialTwitterClick"));

        string mail = Output("EmailClicked");
        // The subject and body are percent-encoded: "/" becomes %2F, spaces %20 and line breaks
        // %0A, with no "+" anywhere in the printed text.
        Assert.Contains("mailto:" + state.supportEmail + "?subject=FEEDBACK%2FSUGGESTION&body=", mail);
        Assert.Contains("Please%20Do%20Not%20Modify%20This%0A%0AApp%20Version%3A1.0%0A%0AApp%20Build%20Code%3A1", mail);
        Assert.DoesNotContain("+", mail);
    }

    [Fact]
    public void LeaderboardAsksForANameThenOpensTheBoard()
    {
        Start();
        Run("LeaderBoardButton");
        Assert.True(Open("leaderBoardLOGINPANEL"));
        Run("HideLeaderboardLoginPanel");
        Assert.False(Open("leaderBoardLOGINPANEL"));

        // Typing fills the named InputField. Login saves "<local user id>*Bob" and opens the
        // heroic board with a banner.
        Run("type userNameLeaderboard Bob");
        string output = Output("LoginLeaderboard");
        // Social.localUser is static, so its id may be null or left over from an earlier sign-in.
        // The expected string uses the same field, and a null id joins as empty, so this holds
        // either way.
        Assert.Equal(Social.localUser.id + "*Bob", PlayerPrefs.GetString("userNameGooglePlay"));
        Assert.True(Open("leaderBoardMenu"));
        Assert.Contains("Heroic board", output);
        Assert.Contains("banner shown", output);
        Run("LeaderBoardBack");
        Assert.False(Open("leaderBoardMenu"));
        Assert.True(Open("mainGui"));
    }

    [Fact]
    public void LeaderboardFromTheTournamentLoginNeedsAnId()
    {
        Start();
        // Without a saved name the board opens neither the menu nor the login panel. The
        // tournament login supplies the name.
        Run("LeaderBoardFB");
        Assert.False(Open("leaderBoardMenu") || Open("leaderBoardLOGINPANEL"));

        Run("type userName Ann");
        Run("LoginTournamentLeaderboard");
        Run("LeaderBoardFB");
        Assert.Equal(Social.localUser.id + "*Ann", PlayerPrefs.GetString("userNameGooglePlay"));
        Assert.True(Open("leaderBoardMenu"));
    }

    [Fact]
    public void PlayGamesSignsInAndOpensItsMenu()
    {
        Start();
        // The stub signs in at once, and signing in again reopens the menu.
        Run("GPGSLogin");
        Assert.True(Social.localUser.authenticated);
        Assert.True(Open("GPGSMenuObj"));
        Run("HideGPGSDialogue");
        Assert.False(Open("GPGSMenuObj"));
        Run("GPGSLogin");
        Assert.True(Open("GPGSMenuObj"));
        Assert.Contains("leaderboards screen", Output("GPGSShowLeaderboard"));
        Assert.Contains("achievements screen", Output("GPGSShowAchievements"));
    }

    [Fact]
    public void SoundsPlayOnlyWithSoundEffectsOn()
    {
        Start();
        // Sound effects are off by default. With soundfx at 1, each click prints the name of its
        // own clip.
        Assert.DoesNotContain("sound:", Output("ButtonClick"));
        PlayerPrefs.SetInt("soundfx", 1);
        Assert.Equal(new[] { "btnClick", "msnSelect", "buySound", "upgradeSound" },
            new[] { "ButtonClick", "MissionSelect", "GunBuy", "GunUpgrade" }.Select(c => Output(c).Replace("sound: ", "").Trim()));
    }

    [Fact]
    public void DialogsAndAchievementsOpenAndClose()
    {
        Start();
        // With no medals claimed the quest counter reads "10".
        Assert.Equal("10", Text("questsText"));
        foreach (string dialog in new[] { "Social", "Quit" })
        {
            // The object names follow the dialog names, lower-cased plus "MenuObj", e.g. "Social"
            // gives "socialMenuObj".
            Run("Show" + dialog + "Dialogue");
            Assert.True(Open(dialog.ToLower() + "MenuObj"));
            Run("Hide" + dialog + "Dialogue");
            Assert.False(Open(dialog.ToLower() + "MenuObj"));
        }

        Run("ShowAchievements");
        Assert.True(Open("achievementsObj"));
        Assert.False(Open("mainGui"));
        Run("LanguageSelection.SelectLanguage English");
        // Escape closes the achievements only after a language is chosen, since the open picker
        // blocks the key.
        Run("key Escape");
        Assert.False(Open("achievementsObj"));
        Assert.True(Open("mainGui"));
    }

    [Fact]
    public void CRButtonAnimatesOnlyWhenShown()
    {
        // The animation trigger fires only when Start was given the showCR flag.
        Start("showCR");
        Assert.Contains("animation trigger: animate", Output("EnableCR"));
        Start();
        Assert.DoesNotContain("animate", Output("EnableCR"));
    }
}
