/*
 * Drives the main-menu scene of a shooter: one component switches between the main menu, mission
 * map, weapon shop, settings, stats, leaderboard and social panels by turning their GameObjects on
 * and off. Start restores the saved game mode and either opens the mission map, when GameState
 * asks for it, or the main menu. Update refreshes currency and star counters every frame, hides
 * the background flames while any panel is open, shows the mission video button, and routes the
 * Escape key through a fixed priority chain that closes the topmost popup or panel first. Mode
 * switching, stats display, sounds, ads and store links all go through shared singletons such as
 * GameState, GameStatisticsManager, LevelManager and AdsManagerRG.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ArabicSupport;
using Achievements;

/// <summary>
/// Scene-level menu controller. Other scripts reach it through the static Instance, which Awake
/// sets.
/// </summary>
public class GUIManager : MonoBehaviour
{
    #region Gameobjects
    public  AudioClip btnClick, msnSelect, upgradeSound, buySound;
    public   GameObject gunpannelGui;
    public   GameObject shopGui;
    public   GameObject mainGui;
    public   GameObject Settingobject;
    public   GameObject mapGui;
    public   GameObject mapGuiWorld;
    public   GameObject statsGui;
    public   GameObject LanguagesPanel;
    public   GameObject Settingspanel;
    public   GameObject lockGUn;
    public   GameObject selectGun;
                
    public   GameObject[] flaresBtns;
    public   GameObject splash;
    public   GameObject soldierImage;
    public   GameObject backButton;
    public   GameObject flames;
    #endregion

    public   Text totalKillStats;
    public   Text totalHeadShotKillStats;
    public   Text overallAccuracyStats;
    public   Text longestShotStats;
    public   Text totalTimeStats;

    public   Text totalMedalsStats;
    public   Text MainMenuMedals;

    /// <summary>
    /// Holds the most recent instance to run Awake. It is not cleared on destroy, so after a scene
    /// unload it still points at the old object until the next Awake replaces it.
    /// </summary>
    static GUIManager    instance    = null;

    public GameObject ScrollContent;
   
    public Sprite heroicSprite;
    public Sprite legendarySprite;

    public Image gameModeImage;
    public Text gameModeText;
    public Text starsText;
    public Text starsTextReal;

    public static GUIManager Instance
    {
        get
        {
            return instance;
        }
    }

    
    /// <summary>
    /// Public, but Start overwrites it with the ClickCheck on this GameObject, so any inspector
    /// value is replaced.
    /// </summary>
    public  ClickCheck clickCheck;
    public GameObject socialMenuObj, GPGSMenuObj, quitMenuObj,achievements;

    
    public Text questsText;

    /// <summary>
    /// Frees unused assets and forces a collection when the menu scene loads, before registering
    /// this object as the shared instance.
    /// </summary>
    private void Awake()
    {
        Resources.UnloadUnusedAssets ();
        System.GC.Collect ();
       instance=this;

    }

    public void ShowAchievements()
    {
        achievements.SetActive(true);
        mainGui.SetActive(false);
    }

    /// <summary>
    /// Shows the unclaimed medal count with at least two digits. For example, 7 becomes "07" and 12
    /// stays "12".
    /// </summary>
    public void UpdateQuestsCount()
    {
        int questsLeftOutOfTen = AchievementsManager.GetInstance.GetUnclaimedMedals();

        questsText.text = "" + questsLeftOutOfTen;

        // The first assignment is replaced here for single-digit counts, so the label never shows
        // one digit for 0 to 9.
        if (questsLeftOutOfTen < 10)
            questsText.text = "0" + questsLeftOutOfTen;
    }
    public bool showCR;
    public GameObject cRButton;
    /// <summary>
    /// Plays the button's "animate" trigger only when showCR is set in the inspector; otherwise
    /// nothing happens.
    /// </summary>
    public void EnableCR()
    {
        if (showCR)
            cRButton.GetComponent<Animator>().SetTrigger("animate");
    }

    public void DisableCR()
    {
    }

    public GameObject languageSelectionParent, languageSelectionBlocker;

    public GameObject GPGSButton;
    public InputField userName;
    public InputField userNameLeaderboard;

    /// <summary>
    /// Hands the input field to the services manager before starting the login, so the manager can
    /// read the name typed there.
    /// </summary>
    public void LoginLeaderboard()
    {
        GooglePlayServicesManager.Instance.userNameLeaderboard = userNameLeaderboard;
        GooglePlayServicesManager.Instance.LoginLeaderboardPressedFromMenu();
    }

    /// <summary>
    /// Same pattern as LoginLeaderboard, but it passes the tournament name field and starts the
    /// tournament login.
    /// </summary>
    public void LoginTournamentLeaderboard()
    {
        GooglePlayServicesManager.Instance.userName = userName;
        GooglePlayServicesManager.Instance.LoginTournamentPressedFromMenu();
    }

    /// <summary>
    /// The order matters here. DebugInit sets the debug panels and damage toggles first, the panel
    /// choice follows, and the saved mode is applied last, after LoadStats, so that the stats text
    /// reads loaded values.
    /// </summary>
    void Start ()
    {
        // The language picker and its blocker appear only while "firstTimeLanguage" is still 0 (or
        // unset), which is the first launch.
        if (PlayerPrefs.GetInt("firstTimeLanguage", 0) == 0)
        {
            languageSelectionParent.SetActive(true);
            languageSelectionBlocker.SetActive(true);
        }
        else
        {
            languageSelectionParent.SetActive(false);
            languageSelectionBlocker.SetActive(false);
        }

        AdsManagerRG.Instance.AdmobHideBanner();

        DebugInit();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        UpdateQuestsCount();

        shopVideoAvailed = false;
        missionVideoAvailed = false;

        clickCheck = GetComponent<ClickCheck>();
       
        // The flag is cleared as soon as it is read, so the map opens directly only once per
        // request. The map itself is shown one second later through Invoke.
        if(GameState.GetInstance.openMissionScreen)
        {
            GameState.GetInstance.openMissionScreen = false;
            Debug.LogWarning("turning off OPenMission:" + GameState.GetInstance.openMissionScreen);

            mapGui.SetActive(true);
            soldierImage.SetActive(false);
            splash.SetActive(false);
            mainGui.SetActive(false);
            mapGuiWorld.SetActive(true);
            Settingobject.SetActive(false);
            gunpannelGui.SetActive(false);

            LevelManager.Instance.OpenMissionSelection();

            Invoke("ShowMapGui", 1.0f);

            TournamentManager.Instance.CheckTournamentsAndShowButton();
        }
       else
        {
            ShowMainMenu();
        }

        // Resets the time scale in case the previous scene left the game paused.
        Time.timeScale = 1;

        GameStatisticsManager.Instance.LoadStats();

        // Any mode string other than Heroic takes the Legendary path. If Legendary is not yet
        // unlocked, LegendaryModeSelected shows the mode error object instead of switching.
        if (GameState.GetInstance.currentGameMode == GameState.GameMode.Heroic.ToString())
        {
            HeroicClicked();
            HeroicModeSelected();
        }
        else
        {
            LegendaryClicked();
            LegendaryModeSelected();
        }

        CopyComponent(screenCanvas, worldCanvas);
    }
    /// <summary>
    /// Shows the main menu with the soldier image and hides the splash, map, settings and gun
    /// panels.
    /// </summary>
    void ShowMainMenu()
    {
        soldierImage.SetActive(true);
        splash.SetActive(false);
        mainGui.SetActive(true);
        mapGui.SetActive(false);
        mapGuiWorld.SetActive(false);
        Settingobject.SetActive(false);
        gunpannelGui.SetActive(false);

        TournamentManager.Instance.CheckTournamentsAndShowButton();
    }

    /// <summary>
    /// Only "setting" has an effect here. The "map" and "gun" calls from ShowMenuButton pass
    /// through without hiding anything, and ShowMenu hides the other panels afterwards.
    /// </summary>
    void HideMenuRevAnim(string strBtn)
    {
        if (strBtn == "setting")
        {
            HideSettings();
        }
    }

    /// <summary>
    /// Each key opens one panel and hides the others, plus the main menu. Unknown keys do nothing.
    /// Only "stats" shows the banner ad, and the Hide* helpers it calls hide that banner again.
    /// </summary>
    void ShowMenu(string strBtn)
    {
        if (strBtn == "map")
        {
            mapGui.SetActive(true);
            mapGuiWorld.SetActive(true);
            hideWeapons();
            HideStatsGui();
            HideSettings();
            mainGui.SetActive(false);
        }

        if (strBtn == "gun")
        {
            // The shop manager on this same GameObject opens the weapon shop itself; this class
            // only hides the other panels around it.
            GetComponent<ShopManagerNew>().ShowShopMenu();
            HideSettings();
            HideMapGui();
            HideStatsGui();
            ActivateAnimator();
            mainGui.SetActive(false);
        }

        if (strBtn == "setting")
        {
            Settingobject.SetActive(true);
            HideMapGui();
            hideWeapons();
            HideStatsGui();
            mainGui.SetActive(false);
        }

        if (strBtn == "stats")
        {
            statsGui.SetActive(true);
            HideMapGui();
            hideWeapons();
            HideSettings();
            mainGui.SetActive(false);


            AdsManagerRG.Instance.AdmobShowBanner();
        }
    }

    public void ActivateAnimator()
    {
    }
    public void DisableAnimator()
    {
    }

    

    /// <summary>
    /// Coroutine that delays the switch by one second when leaving the gun panel or the settings
    /// panel. Leaving the map, or coming from no open panel, switches at once.
    /// </summary>
    IEnumerator ShowMenuButton(string strBtn)
    {
        if (mapGui.activeSelf || gunpannelGui.activeSelf || Settingobject.activeSelf)
        {
            if (mapGui.activeSelf)
            {
                HideMenuRevAnim("map");
                ShowMenu(strBtn);

            }
            else if (gunpannelGui.activeSelf)
            {
                HideMenuRevAnim("gun");
                yield return new WaitForSeconds(1.0f);
                ShowMenu(strBtn);
            }
            else if (Settingobject.activeSelf)
            {
                HideMenuRevAnim("setting");
                yield return new WaitForSeconds(1.0f);
                ShowMenu(strBtn);
            }
        }
        else
            ShowMenu(strBtn);
    }

    /// <summary>
    /// Recomputes stars for both modes before opening the map, so the counts are current for
    /// whichever mode is active.
    /// </summary>
    public void ShowMapGui()
    {
        LevelManager.Instance.CalculateAndShowStars();
        LevelManager.Instance.CalculateAndShowStarsLegendary();

        StartCoroutine(ShowMenuButton("map"));

        // The first map visit marks the tutorial as complete. Because "TutorialComplete" is then
        // saved as 1, the funnel step and the Tutorial callback run only once per install.
        if (PlayerPrefs.GetInt("TutorialComplete") != 1)
        {
            AnalyticsManager.GetInstance.FunnelTutorialWithStep(9, "select_missions");//keep always last
            PlayerPrefs.SetInt("TutorialComplete", 1);
            GetComponent<Tutorial>().isCompleteTutorialDone();
        }
    }
    /// <summary>
    /// Hides the map panels and resets LevelManager, so the next visit starts again from its reset
    /// state.
    /// </summary>
    public void HideMapGui()
    {
        AdsManagerRG.Instance.AdmobHideBanner();
        mapGui.SetActive(false);
        mapGuiWorld.SetActive(false);
        LevelManager.Instance.Reset();
    }
    /// <summary>
    /// Back is two-level: from a chapter's mission list it returns to the chapter list, and only
    /// from the chapter list does it go back to the main menu.
    /// </summary>
    public void BackFromMapGui()
    {
        if (LevelManager.Instance.chapterSelected)
            LevelManager.Instance.OpenChapterSelection();
        else
        {
            soldierImage.SetActive(true);
            mainGui.SetActive(true);
            HideMapGui();
        }
    }

    public void ShowStatsGui()
    {
        StartCoroutine(ShowMenuButton("stats"));
    }

    public void BackFromStatsGui()
    {
        mainGui.SetActive(true);
        HideStatsGui();
    }
    public void HideStatsGui()
    {
        AdsManagerRG.Instance.AdmobHideBanner();
        statsGui.SetActive(false);
    }

    /// <summary>
    /// Toggles settings against the main menu. The banner is requested in both directions,
    /// including when closing.
    /// </summary>
    public void ShowSetting()
    {
        AdsManagerRG.Instance.AdmobShowBanner();

        if (Settingobject.activeSelf)
        {
            Settingobject.SetActive(false);
            mainGui.SetActive(true);
        }
        else
        {
            Settingobject.SetActive(true);
            mainGui.SetActive(false);
        }
    }

    /// <summary>
    /// While the languages subpanel is open, back returns to the settings panel first; a second
    /// back leaves settings.
    /// </summary>
    public void BackFromSettings()
    {
        if (LanguagesPanel.activeSelf)
        {
            LanguagesPanel.SetActive(false);
            Settingspanel.SetActive(true);
        }
        else
        {
            mainGui.SetActive(true);
            HideSettings();
        }
    }
    
    public void HideSettings()
    {
        AdsManagerRG.Instance.AdmobHideBanner();
        Settingobject.SetActive(false);
    }

    /// <summary>
    /// Back is ignored until the shop tutorial reaches shop_closed, so the player cannot leave the
    /// shop in the middle of the tutorial. Otherwise it closes both confirmation popups and the
    /// not-enough-medals notice before hiding the shop.
    /// </summary>
    public void BackFromWeapons()
    {
        if(GetComponent<ShopManagerNew>().tutorialState != ShopManagerNew.TutorialState.shop_closed) return;

        mainGui.SetActive(true);
        weaponBuyPopup.SetActive(false);
        weaponUpgradePopup.SetActive(false);
        GetComponent<ShopManagerNew>().notEnoughMedals.SetActive(false);
        hideWeapons();
    }

    public void hideWeapons()
    {
        GetComponent<ShopManagerNew>().HideShopMenu();
    }

    /// <summary>
    /// The first shop visit moves the tutorial from not_started to shop_opened. Later visits leave
    /// the state unchanged.
    /// </summary>
    public void showWeapons()
    {
        if (GetComponent<ShopManagerNew>().tutorialState == ShopManagerNew.TutorialState.not_started)
            GetComponent<ShopManagerNew>().UpdateTutorialStateTo(ShopManagerNew.TutorialState.shop_opened);

        StartCoroutine(ShowMenuButton("gun"));
    }
    

    public GameObject HeroicSelected;
    public GameObject Heroic;

    public GameObject LegendarySelected;
    public GameObject Legendary;

    /// <summary>
    /// Switches the stats panel tabs to Heroic numbers. This only changes the display; the saved
    /// mode is not touched.
    /// </summary>
    public void HeroicClicked()
    {

        UpdateStatsFunc(true);

        HeroicSelected.SetActive(true);
        Heroic.SetActive(false);

        LegendarySelected.SetActive(false);
        Legendary.SetActive(true);

       
    }

    public void LegendaryClicked()
    {
        UpdateStatsFunc(false);

        HeroicSelected.SetActive(false);
        Heroic.SetActive(true);

        LegendarySelected.SetActive(true);
        Legendary.SetActive(false);

       
    }

    public GameObject HeroicSelectedSettings;
    public GameObject HeroicSettings;

    public GameObject LegendarySelectedSettings;
    public GameObject LegendarySettings;

    public GameObject ModeErrorNotificationObject;

    public GameObject AdTestMenuObj;

    /// <summary>
    /// Commits Heroic as the active mode. It saves the mode string to PlayerPrefs, updates
    /// GameState, the mode badge and the counters, then tells LevelManager to switch.
    /// </summary>
    public void HeroicModeSelected()
    {
        UpdateStatsFunc(true);

        HeroicSelectedSettings.SetActive(true);
        HeroicSettings.SetActive(false);

        LegendarySelectedSettings.SetActive(false);
        LegendarySettings.SetActive(true);

        

        PlayerPrefs.SetString("BattleField_GameMode",GameState.GameMode.Heroic.ToString());

        GameState.GetInstance.currentGameMode = GameState.GameMode.Heroic.ToString();

        gameModeImage.sprite = heroicSprite;

        gameModeText.text = GameState.GetInstance.currentGameMode;

        starsText.text = GameStatisticsManager.Instance.totalCash.ToString();

        // The denominator assumes three stars per Heroic mission. For example, with 30 Heroic
        // missions and 42 stars it shows "42/90". Update rewrites this text every frame anyway.
        starsTextReal.text = GameState.GetInstance.GetTotalStarsForCurrentMode() + "/" + 3 * GameState.GetInstance.totalMissionsHeroic;
        
        LevelManager.Instance.SwitchToHeroic();
    }

    /// <summary>
    /// Legendary unlocks only after every Heroic mission is done. For example, with 30 Heroic
    /// missions, a "MissionsCompleted" of 29 shows the error object, and 30 or more switches the
    /// mode and saves it.
    /// </summary>
    public void LegendaryModeSelected()
    {
        Debug.Log(PlayerPrefs.GetInt("MissionsCompleted"));

        if (PlayerPrefs.GetInt("MissionsCompleted", 0) >= GameState.GetInstance.totalMissionsHeroic)
        {
            UpdateStatsFunc(false);

            HeroicSelectedSettings.SetActive(false);
            HeroicSettings.SetActive(true);

            LegendarySelectedSettings.SetActive(true);
            LegendarySettings.SetActive(false);

            PlayerPrefs.SetString("BattleField_GameMode",GameState.GameMode.Legendary.ToString());

            GameState.GetInstance.currentGameMode = GameState.GameMode.Legendary.ToString();

            gameModeImage.sprite = legendarySprite;

            gameModeText.text = GameState.GetInstance.currentGameMode;

            LevelManager.Instance.CalculateAndShowStarsLegendary();

            starsText.text = GameStatisticsManager.Instance.totalCash.ToString();

            LevelManager.Instance.SwitchToLegendary();
        }
        else
        {
            ModeErrorNotificationObject.SetActive(true);
        }
    }

    /// <summary>
    /// Fills the stats panel from the Heroic or the Legendary counters. Medals and cash are shared
    /// between the modes, so they are written the same way in both cases. Play time goes through
    /// GetTimeString.
    /// </summary>
    public void UpdateStatsFunc(bool isHeroic)
    {
        if (isHeroic)
        {
            totalKillStats.text = GameStatisticsManager.Instance.totalKills.ToString();
            totalHeadShotKillStats.text = GameStatisticsManager.Instance.totalheadKills.ToString();
            overallAccuracyStats.text = GameStatisticsManager.Instance.accuracy.ToString() + "%";
            longestShotStats.text = GameStatisticsManager.Instance.longestShotDistance.ToString() + "m";
            totalTimeStats.text = GetTimeString((int)GameStatisticsManager.Instance.totalTimePlayed);
        }
        else
        {
            totalKillStats.text = GameStatisticsManager.Instance.totalKillsLegendary.ToString();
            totalHeadShotKillStats.text = GameStatisticsManager.Instance.totalheadKillsLegendary.ToString();
            overallAccuracyStats.text = GameStatisticsManager.Instance.accuracyLegendary.ToString() + "%";
            longestShotStats.text = GameStatisticsManager.Instance.longestShotDistanceLegendary.ToString() + "m";
            totalTimeStats.text = GetTimeString((int)GameStatisticsManager.Instance.totalTimePlayedLegendary);

        }
        
        totalMedalsStats.text = GameStatisticsManager.Instance.totalMedals.ToString();
        starsText.text = GameStatisticsManager.Instance.totalCash.ToString();
    }

    string MyEscapeURL (string url)
    {
        return WWW.EscapeURL(url).Replace("+","%20");
    }

    /// <summary>
    /// Builds a mailto link with an escaped subject and a body carrying the app version, build
    /// code, device model and OS. The recipient from GameState is added unescaped.
    /// </summary>
    public void EmailClicked()
    {
        string recipient = GameState.GetInstance.supportEmail;
        string subject = MyEscapeURL("FEEDBACK/SUGGESTION");

        string body = MyEscapeURL("\n\n\n\n________" +
                                  "\n\nPlease Do Not Modify This" +
                                  "\n\nApp Version:" + CurrentBundleVersion.version +
                                  "\n\nApp Build Code:" + CurrentBundleCode.bundleCode +
                                  "\n\nModel: " + SystemInfo.deviceModel + 
                                  "\n\nOS: " + SystemInfo.operatingSystem + 
                                  "\n\n________");
        Application.OpenURL("mailto:" + recipient + "?subject=" + subject + "&body=" + body);
    }

    public void ShowMediation()
    {
    }

    public void FacebookButton()
    {
    }
    public void FacebookButtonClose()
    {
    }

    /// <summary>
    /// Each sound helper plays only when "soundfx" is exactly 1. A missing key reads as 0, so these
    /// stay silent until the preference has been set.
    /// </summary>
    public void ButtonClick()
    {
        if (PlayerPrefs.GetInt("soundfx") == 1)
            GetComponent<AudioSource>().PlayOneShot(btnClick);
    }

    public void MissionSelect()
    {
        if (PlayerPrefs.GetInt("soundfx") == 1)
            GetComponent<AudioSource>().PlayOneShot(msnSelect);
    }

    public void GunBuy()
    {
        if (PlayerPrefs.GetInt("soundfx") == 1)
            GetComponent<AudioSource>().PlayOneShot(buySound);
    }

    public void GunUpgrade()
    {
        if (PlayerPrefs.GetInt("soundfx") == 1)
            GetComponent<AudioSource>().PlayOneShot(upgradeSound);
    }

    public GameObject leaderBoardMenu;
    public GameObject leaderBoardLOGINPANEL;

    /// <summary>
    /// The presence of "userNameGooglePlay" serves as the logged-in check. Without it, the login
    /// panel opens instead of the board.
    /// </summary>
    public void LeaderBoardButton()
    {
        if (PlayerPrefs.HasKey("userNameGooglePlay"))
        {
            AdsManagerRG.Instance.AdmobShowBanner();
            leaderBoardMenu.SetActive(true);
            mainGui.SetActive(false);

            // Opens the leaderboard tab that matches the current game mode.
            if (GameState.GetInstance.currentGameMode == GameState.GameMode.Heroic.ToString())
                GetLeaderboardWebService.Instance.HeroicClicked();
            else
                GetLeaderboardWebService.Instance.LegendaryClicked();
        }
        else
        {
            leaderBoardLOGINPANEL.SetActive(true);
        }
    }

    public void HideLeaderboardLoginPanel()
    {
        leaderBoardLOGINPANEL.SetActive(false);
    }

    /// <summary>
    /// Does nothing when the stored tournament user id has fewer than two characters. Otherwise it
    /// fills in a leaderboard name if none exists and then opens the board.
    /// </summary>
    public void LeaderBoardFB()
    {
        if (PlayerPrefs.GetString(TournamentManager.userID).Length < 2)
        {
        }
        else
        {
            if (!PlayerPrefs.HasKey("userNameGooglePlay") ||
                PlayerPrefs.GetString("userNameGooglePlay", string.Empty) == string.Empty)
            {
                // The stored name is the user id and the user name joined by "*". An existing
                // non-empty value is kept.
                PlayerPrefs.SetString("userNameGooglePlay", PlayerPrefs.GetString(TournamentManager.userID) + "*" + PlayerPrefs.GetString(TournamentManager.userName));
            }

            PlayerPrefs.Save();
            // By now the key exists, so LeaderBoardButton opens the board instead of the login
            // panel.
            LeaderBoardButton();
        }
    }

    public void LeaderBoardBack()
    {
        AdsManagerRG.Instance.AdmobHideBanner();
        leaderBoardMenu.SetActive(false);
        mainGui.SetActive(true);
    }

    /// <summary>
    /// Turns whole seconds into hours and leftover minutes, dropping the remaining seconds. For
    /// example, 3725 gives 1 hour, then 125 % 60 leaves 2 minutes, so the result is "1h:2m".
    /// </summary>
    public string GetTimeString(int timeTkn)
    {
        int hours = timeTkn / 3600;
        timeTkn = timeTkn % 3600;

        int minutes = timeTkn / 60;

        return hours.ToString() + "h:" + minutes.ToString() + "m";
    }


    /// <summary>
    /// Runs every frame. It overwrites the medal, cash and star labels, so values written elsewhere
    /// in this class last at most one frame.
    /// </summary>
    void Update()
    {
        MainMenuMedals.text = GameStatisticsManager.Instance.totalMedals.ToString();
        totalMedalsStats.text = GameStatisticsManager.Instance.totalMedals.ToString();
        starsText.text = GameStatisticsManager.Instance.totalCash.ToString();
        starsTextReal.text= GameState.GetInstance.GetTotalStarsForCurrentMode() + "/" + 3 * GameState.GetInstance.totalMissionsHeroic;

        // The flames effect shows only when none of the listed panels is open, which in practice
        // means the bare main menu.
        if (mapGui.activeSelf || gunpannelGui.activeSelf || Settingobject.activeSelf || statsGui.activeSelf ||
            IAP.Instance.IAPMenuObj.activeSelf || shopGui.activeSelf || achievementsObj.activeSelf || leaderBoardMenu.activeSelf)
        {
            flames.SetActive(false);
        }
        else
            flames.SetActive(true);
       
        // The mission video button shows only when the map is open, a rewarded ad is ready, Heroic
        // is not finished, a chapter below index 2 is selected and that chapter is not locked.
        if (mapGui.activeSelf && AdsManagerRG.Instance.UnityRewardedAdAvailable( "rewardedVideo" ))
        {
            if (PlayerPrefs.GetInt("MissionsCompleted", 0) < GameState.GetInstance.totalMissionsHeroic &&
                LevelManager.Instance.selectedChapter<2 &&
                LevelManager.Instance.chapterSelected && 
                !LevelManager.Instance.ChapterCheckLockedWarning(LevelManager.Instance.selectedChapter))
            {
                watchVideoMission.SetActive(true);
            }
            else
            {

                watchVideoMission.SetActive(false);
            }
        }
        else
            watchVideoMission.SetActive(false);

        // Keyboard shortcuts for testing: Ctrl+N locks missions, Shift+N unlocks the next, Shift+G
        // buys the selected weapon, Shift+R wipes all saved data and reloads. The two that lose
        // progress work only in debug mode.
        if (debugMode && Input.GetKey(KeyCode.LeftControl) && Input.GetKeyUp(KeyCode.N))
        {
            ForceLockAllMission();
        }
        else if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyUp(KeyCode.N))
        {
            ForceUnlockNextMission();
        }

        if (Input.GetKey(KeyCode.LeftShift)&&Input.GetKeyUp(KeyCode.G))
        {
           
           clickCheck.ForceBuySelectedWeapon();
        }

        if (debugMode && Input.GetKey(KeyCode.LeftShift) && Input.GetKeyUp(KeyCode.R))
        {

            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
            Application.LoadLevel(Application.loadedLevel);
        }

        // Escape walks a fixed priority chain and acts on only the first match: login panel,
        // tickets, tournament, ad reward, weapon buy and upgrade confirmations, rate prompt,
        // starter pack, and then the main panels. Popups are therefore closed before the panel
        // under them.
        if (Input.GetKeyUp(KeyCode.Escape))//Android Handling
        {
            ButtonClick();


            if (leaderBoardLOGINPANEL.activeSelf)
            {
                leaderBoardLOGINPANEL.SetActive(false);
            }
            else if (!leaderBoardLOGINPANEL.activeSelf && TicketsManager.Instance.ticketsPanel.activeSelf)
            {
                // Inside the tickets menu, back closes an open web view first and the menu itself
                // only on the next press.
                if (TicketsManager.Instance.webViewPanel.activeSelf)
                    TicketsManager.Instance.CloseWebView();
                else
                    TicketsManager.Instance.CloseTicketsMenu();
            }
            else if (TournamentManager.Instance.tournamentPopup.activeSelf ||
                     TournamentManager.Instance.tournamentLeaderBoard.activeSelf)
            {
                TournamentManager.Instance.AndroidBack();
            }
            else if (adRewardPopup.activeSelf)
            {
                adRewardPopup.GetComponentInParent<AdRewardPopup>().HidePopup();
            }
            else if (weaponBuyPopup.activeSelf)
            {
                GetComponent<ShopManagerNew>().VanishConfirmPurchase();
            }
            else if (weaponUpgradePopup.activeSelf)
            {
                GetComponent<ShopManagerNew>().VanishConfirmUpgrade();
            }
            else if (ratePopup.activeSelf)
            {
                GameObject.Find("RateScript").GetComponent<RateScript>().Later();
            }
            else if (GetComponent<StarterPackManager>().starterDialogue.activeSelf)
            {
                GetComponent<StarterPackManager>().starterDialogue.SetActive(false);
            }
            else if (!languageSelectionParent.activeSelf)
            {
                // Everything below is skipped while the language picker is open, so Escape cannot
                // leave it. Each branch tests the full set of panels, so it fires only when its
                // own panel is the one open.
                if (!GPGSMenuObj.activeSelf && !socialMenuObj.activeSelf && !shopGui.activeSelf && !achievementsObj.activeSelf
                    && !quitMenuObj.activeSelf && !Settingobject.activeSelf && !mapGui.activeSelf
                    && !gunpannelGui.activeSelf && !statsGui.activeSelf && !IAP.Instance.IAPMenuObj.activeSelf
                    && !leaderBoardMenu.activeSelf && !GetComponent<StarterPackManager>().starterDialogue.activeSelf)
                {
                    // With no panel open at all, Escape asks to quit instead of leaving the app
                    // directly.
                    ShowQuitDialogue();
                }
                else if (!GPGSMenuObj.activeSelf && !socialMenuObj.activeSelf && !shopGui.activeSelf && !achievementsObj.activeSelf
                    && quitMenuObj.activeSelf && !Settingobject.activeSelf && !mapGui.activeSelf
                    && !gunpannelGui.activeSelf && !statsGui.activeSelf && !IAP.Instance.IAPMenuObj.activeSelf
                    && !leaderBoardMenu.activeSelf)
                {
                    // A second Escape while the quit dialogue is up closes it again.
                    HideQuitDialogue();
                }
                else if (!GPGSMenuObj.activeSelf && !socialMenuObj.activeSelf && !shopGui.activeSelf && !achievementsObj.activeSelf
                    && Settingobject.activeSelf && !quitMenuObj.activeSelf && !mapGui.activeSelf
                    && !gunpannelGui.activeSelf && !statsGui.activeSelf && !IAP.Instance.IAPMenuObj.activeSelf
                    && !leaderBoardMenu.activeSelf)
                {
                    BackFromSettings();
                }
                else if (!GPGSMenuObj.activeSelf && !socialMenuObj.activeSelf && !shopGui.activeSelf && !achievementsObj.activeSelf
                    && gunpannelGui.activeSelf && !quitMenuObj.activeSelf && !Settingobject.activeSelf && !mapGui.activeSelf
                    && !statsGui.activeSelf && !IAP.Instance.IAPMenuObj.activeSelf
                    && !leaderBoardMenu.activeSelf)
                {
                    // The gun panel and the shop panel both go back through BackFromWeapons, so
                    // the shop tutorial lock applies to both.
                    BackFromWeapons();
                }
                else if (!GPGSMenuObj.activeSelf && !socialMenuObj.activeSelf && shopGui.activeSelf && !achievementsObj.activeSelf
                    && !gunpannelGui.activeSelf && !quitMenuObj.activeSelf && !Settingobject.activeSelf && !mapGui.activeSelf
                    && !statsGui.activeSelf && !IAP.Instance.IAPMenuObj.activeSelf
                    && !leaderBoardMenu.activeSelf)
                {
                    BackFromWeapons();
                }
                else if (!GPGSMenuObj.activeSelf && !socialMenuObj.activeSelf && !shopGui.activeSelf && !achievementsObj.activeSelf
                    && mapGui.activeSelf && !quitMenuObj.activeSelf && !Settingobject.activeSelf && !gunpannelGui.activeSelf
                    && !statsGui.activeSelf && !IAP.Instance.IAPMenuObj.activeSelf
                    && !leaderBoardMenu.activeSelf)
                {
                    BackFromMapGui();
                }
                else if (!GPGSMenuObj.activeSelf && !socialMenuObj.activeSelf && !shopGui.activeSelf && !achievementsObj.activeSelf
                    && !quitMenuObj.activeSelf && !Settingobject.activeSelf && !mapGui.activeSelf && !gunpannelGui.activeSelf
                    && statsGui.activeSelf && !IAP.Instance.IAPMenuObj.activeSelf
                    && !leaderBoardMenu.activeSelf)
                {
                    BackFromStatsGui();
                }
                else if (!GPGSMenuObj.activeSelf && !socialMenuObj.activeSelf && !shopGui.activeSelf && !achievementsObj.activeSelf
                    && leaderBoardMenu.activeSelf)
                {
                    LeaderBoardBack();
                }
                else if (!GPGSMenuObj.activeSelf && !socialMenuObj.activeSelf && !shopGui.activeSelf && !achievementsObj.activeSelf
                    && IAP.Instance.IAPMenuObj.activeSelf)
                {
                    // Closes the purchase menu whether it sits over the main menu or over the
                    // shop.
                    IAP.Instance.HideIAPMenu();
                }
                else if (!GPGSMenuObj.activeSelf && !socialMenuObj.activeSelf && shopGui.activeSelf && !achievementsObj.activeSelf
                    && IAP.Instance.IAPMenuObj.activeSelf)
                {
                    IAP.Instance.HideIAPMenu();
                }
                else if (!GPGSMenuObj.activeSelf && !socialMenuObj.activeSelf && !shopGui.activeSelf && achievementsObj.activeSelf)
                {
                    achievementsObj.GetComponent<AchievementsUI>().Back();
                }
                else if (!GPGSMenuObj.activeSelf && socialMenuObj.activeSelf && !shopGui.activeSelf && !achievementsObj.activeSelf)
                {
                    HideSocialDialogue();
                }
                else if (GPGSMenuObj.activeSelf && !socialMenuObj.activeSelf && !shopGui.activeSelf && !achievementsObj.activeSelf)
                {
                    HideGPGSDialogue();
                }
            }
        }
    }

    /// <summary>
    /// Starts from the generic store URL and replaces it with the platform's own store link on
    /// Android or iPhone.
    /// </summary>
    public void Rate()
    {
        string url = GameState.GetInstance.otherURL;
        if (Application.platform == RuntimePlatform.Android){
            url = GameState.GetInstance.googlePlayURL;
        }else if (Application.platform == RuntimePlatform.IPhonePlayer){
            url = GameState.GetInstance.appleAppStoreURL;
        }
        
        Application.OpenURL (url);
    }

    public void NMA()
    {
        string url = "https://play.google.com/store/apps/dev?id=1000000000000000000";
        if (Application.platform == RuntimePlatform.Android)
        {
            url = "https://play.google.com/store/apps/dev?id=1000000000000000000";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            url = "https://itunes.apple.com/us/developer/example-studio/id100000000";
        }

        Application.OpenURL(url);
    }

    /// <summary>
    /// On iPhone it returns without opening anything; the link is opened only on other platforms.
    /// </summary>
    public void TGR()
    {
        string url = "https://play.google.com/store/apps/details?id=com.examplegames.thegreatarmy&utm_source=glorious-resolve_crosspromotion";
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return;
        }

        Application.OpenURL(url);
    }

    public void ShowSocialDialogue()
    {
        socialMenuObj.SetActive(true);
    }

    public void HideSocialDialogue()
    {
        socialMenuObj.SetActive(false);
    }

    public void HideGPGSDialogue()
    {
        GPGSMenuObj.SetActive(false);
    }

    public void ShowQuitDialogue()
    {
        quitMenuObj.SetActive(true);
    }

    public void HideQuitDialogue()
    {
        quitMenuObj.SetActive(false);
    }


    public void QuitApplication()
    {
        Application.Quit();
    }

    public bool missionVideoAvailed;
    public GameObject watchVideoMission;
    /// <summary>
    /// missionVideoAvailed is set as soon as the ad is requested, not when it finishes. Start
    /// resets it to false on each scene load.
    /// </summary>
    public void WatchVideoForMission()
    {
        AdsManagerRG.Instance.UnityShowRewardedAd(GameState.AdRewardType.mission_unlock, "rewardedVideo", 0);
        missionVideoAvailed = true;
    }

    public bool shopVideoAvailed;
    public GameObject watchVideoShop;

    public GameObject adRewardPopup;
    public GameObject weaponBuyPopup;
    public GameObject weaponUpgradePopup;
    public GameObject ratePopup;
    public GameObject achievementsObj;

    public void WatchVideoForWeapon()
    {
    }

    /// <summary>
    /// Debug helper bound to Shift+N. It does nothing while the selected chapter is locked, and
    /// otherwise advances progress by one step for the current mode.
    /// </summary>
    public void ForceUnlockNextMission()
    {
        if (LevelManager.Instance.ChapterCheckLockedWarning(LevelManager.Instance.selectedChapter)) return;

        if (GameState.GetInstance.currentGameMode == GameState.GameMode.Heroic.ToString())
        {
            int missionsCompleted = PlayerPrefs.GetInt("MissionsCompleted", 0);

            int currentChapter = LevelManager.Instance.selectedChapter;
            // Chapter 0 progress is a single completed-missions counter, so unlocking the next
            // mission there means incrementing it.
            if (currentChapter == 0)
            {
                missionsCompleted++;
                PlayerPrefs.SetInt("MissionsCompleted", missionsCompleted);
                PlayerPrefs.Save();

                LevelManager.Instance.CheckMissionLocksCompletedRewards();
            }
            else
            {
                Debug.Log("CHAPTER 2 - Unlocking");
                // Later chapters use per-mission keys numbered after chapter 0. For example, if
                // chapter 0 has 10 missions, chapter 1's keys start at "MissionUnlockedNumber11".
                int previousChapterListCount = MissionDetails.GetInstance.chaptersList[0].Count + 1;
                Debug.Log("Chapter1 Count: " + previousChapterListCount);

                for (int i = 0; i < MissionDetails.GetInstance.chaptersList[currentChapter].Count; i++)
                {
                    // Only the first still-locked key is unlocked. Setting i to the count then
                    // ends the loop, so each call unlocks exactly one mission.
                    if (PlayerPrefs.GetInt("MissionUnlockedNumber" + (previousChapterListCount + i), 0) == 0)
                    {
                        PlayerPrefs.SetInt("MissionUnlockedNumber" + (previousChapterListCount + i), 1);
                        PlayerPrefs.Save();
                        LevelManager.Instance.CheckMissionLocksCompletedRewards();
                        i = MissionDetails.GetInstance.chaptersList[currentChapter].Count;
                        Debug.Log("Unlocking.. " + (previousChapterListCount + i));
                    }
                    else
                    {
                        Debug.Log("AlreadyUnlocked: " + (previousChapterListCount + i));
                    }
                }
            }
        }
        else
        {
            // Legendary progress is one counter for all chapters and is incremented whatever
            // chapter is selected.
            int missionsCompletedLegendary = PlayerPrefs.GetInt("MissionsCompletedLegendary", 0);

            missionsCompletedLegendary++;
            PlayerPrefs.SetInt("MissionsCompletedLegendary", missionsCompletedLegendary);
            PlayerPrefs.Save();

            LevelManager.Instance.CheckMissionLocksCompletedRewardsLegendary();

        }

    }

    /// <summary>
    /// Marks every Heroic mission as done and scrolls the list to the last one. For example, with
    /// 30 missions it scrolls to index 29.
    /// </summary>
    public void ForceUnlockAllMission()
    {
        int missionsCompleted = GameState.GetInstance.totalMissionsHeroic;
        PlayerPrefs.SetInt("MissionsCompleted", missionsCompleted);
        PlayerPrefs.Save();
        LevelManager.Instance.CheckMissionLocksCompletedRewards();
        GetComponent<MissionScroller>().ScrollToIndex(missionsCompleted - 1);
    }

    /// <summary>
    /// Resets Heroic progress to one completed mission, not zero, then refreshes the locks.
    /// </summary>
    public void ForceLockAllMission()
    {
        int missionsCompleted = 1;
        PlayerPrefs.SetInt("MissionsCompleted", missionsCompleted);
        PlayerPrefs.Save();
        LevelManager.Instance.CheckMissionLocksCompletedRewards();
    }

    public RectTransform worldCanvas;
    public RectTransform screenCanvas;

    private void CopyComponent(RectTransform screenS,RectTransform worldS)
    {
    }

    public bool debugMode;
    public GameObject[] debugPanels;
    /// <summary>
    /// Shows or hides every debug panel. Outside debug mode it also forces "playerDamage" back to
    /// 1, so damage is always on in non-debug runs. Finally it syncs the on/off toggle images with
    /// the saved value.
    /// </summary>
    public void DebugInit()
    {
        if(debugMode)
        {
            for (int i = 0; i < debugPanels.Length; i++)
            {
                debugPanels[i].SetActive(true);
            }

            additionalStars.text= PlayerPrefs.GetString("additionalStarsField", string.Empty);
        }
        else
        {
            for (int i = 0; i < debugPanels.Length; i++)
            {
                debugPanels[i].SetActive(false);
            }
            PlayerPrefs.SetInt("playerDamage", 1);
        }

        if(PlayerPrefs.GetInt("playerDamage", 1) == 1)
        {
            playerDamageOn.SetActive(true);
            playerDamageOff.SetActive(false);
        }
        else
        {
            playerDamageOn.SetActive(false);
            playerDamageOff.SetActive(true);
        }
    }

    public GameObject playerDamageOn, playerDamageOff;
    /// <summary>
    /// Flips "playerDamage" between 1 and 0, saves it, then redraws the toggle pair from the saved
    /// value. A missing key counts as 1, so the first press turns damage off.
    /// </summary>
    public void TogglePlayerDamage()
    {
        if (PlayerPrefs.GetInt("playerDamage", 1) == 1)
            PlayerPrefs.SetInt("playerDamage", 0);
        else
            PlayerPrefs.SetInt("playerDamage", 1);

        PlayerPrefs.Save();

        if (PlayerPrefs.GetInt("playerDamage", 1) == 1)
        {
            playerDamageOn.SetActive(true);
            playerDamageOff.SetActive(false);
        }
        else
        {
            playerDamageOn.SetActive(false);
            playerDamageOff.SetActive(true);
        }
    
    }

    /// <summary>
    /// Wipes all saved preferences, destroys the statistics manager's GameObject, and reloads scene
    /// index 0.
    /// </summary>
    public void ResetProgress()
    {
        PlayerPrefs.DeleteAll();
        Destroy(GameStatisticsManager.Instance.gameObject);
        PlayerPrefs.Save();
        Application.LoadLevel(0);
    }

    public InputField additionalStars;

    /// <summary>
    /// Credits the medals first, then shows the reward popup only if one is registered, so the
    /// reward is granted even without a popup.
    /// </summary>
    public void FreeMedals(int medalsRewardAmount)
    {
        GameStatisticsManager.Instance.IncrementMedals(medalsRewardAmount);

        if (AdRewardPopup.Instance)
            AdRewardPopup.Instance.ShowPopup(GameState.AdRewardType.low_currency_medals, medalsRewardAmount, true);
    }

    public void FreeCash(int cashRewardAmount)
    {
        GameStatisticsManager.Instance.IncrementCash(cashRewardAmount);

        if (AdRewardPopup.Instance)
            AdRewardPopup.Instance.ShowPopup(GameState.AdRewardType.low_currency_cash, cashRewardAmount, true);
    }

    public void TestShowInterstial()
    {
        AdsManagerRG.Instance.AdmobShowForceInterstitial(false);
    }

    public void TestShowBanner()
    {
        AdsManagerRG.Instance.AdmobShowBanner();
    }

    /// <summary>
    /// Opens a share page for the store listing that matches the platform: the iPhone listing on
    /// iPhone and the Android listing everywhere else. The Google and Twitter variants below follow
    /// the same split.
    /// </summary>
    public void SocialFacebookClick()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=https://itunes.apple.com/us/app/yalghaar-action-fps-shooter/id1192215876?mt=8");
        }
        else
        {
            Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.examplegames.terrorist.shooter.fps");
        }
    }

    public void SocialGoogleClick()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://plus.google.com/share?url=https://itunes.apple.com/us/app/yalghaar-action-fps-shooter/id1192215876?mt=8");
        }
        else
        {
            Application.OpenURL("https://plus.google.com/share?url=https://play.google.com/store/apps/details?id=com.examplegames.terrorist.shooter.fps");
        }
    }

    public void SocialTwitterClick()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("http://twitter.com/share?text=Yalghaar&url=https://itunes.apple.com/us/app/yalghaar-action-fps-shooter/id1192215876?mt=8");
        }
        else
        {
            Application.OpenURL("http://twitter.com/share?text=Yalghaar&url=https://play.google.com/store/apps/details?id=com.examplegames.terrorist.shooter.fps");
        }
    }

    /// <summary>
    /// An already signed-in user gets the services menu. Otherwise a login starts with the lcs_GPGS
    /// call state, and the menu is not opened here.
    /// </summary>
    public void GPGSLogin()
    {
        if (Social.localUser.authenticated)
            GPGSMenuObj.SetActive(true);
        else
            GooglePlayServicesManager.Instance.GPGSLogin(GooglePlayServicesManager.LoginCallState.lcs_GPGS);
    }

    public void GPGSShowLeaderboard(){
        GooglePlayServicesManager.Instance.GPGSShowLeaderboard();
    }

    public void GPGSShowAchievements()
    {
        GooglePlayServicesManager.Instance.GPGSShowAchievements();
    }
}
