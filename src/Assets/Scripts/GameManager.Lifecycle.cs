/*
 * Game-wide state and scene flow for a single GameManager that survives scene loads. Awake keeps
 * only the first instance and restores progress, settings and equipment from PlayerPrefs, deriving
 * damage and flight limits from the saved upgrades. Start fades in, starts menu music and returns
 * to the menu, and Update quits on Escape. Each scene change sets gameMode to Loading, calls
 * FadeToBlack and assigns callbackDelegate a method that loads the next scene. PlayerDead picks
 * the next step from currentLevel and the sewer key, and HideInfoText clears the in-game HUD by
 * looking up named scene objects.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Remaining flight time, also exposed through CurrentFly; PlayerDead in Prolog2 refills it to
    /// flyTimeMax.
    /// </summary>
    public float flyTimeLeft = 100f;
    private float fadeSpeedIn = 0.25f;
    private float fadeSpeedOut = 0.25f;
    private float alphaIn = 1;

    private bool showObjects1 = true;
    private bool showObjects2 = true;

    public string chestText = string.Empty;

    /// <summary>
    /// These initial values apply only until Awake runs, which replaces them with saved values
    /// whose defaults are smaller: a fresh save gives health max 1, health 1 and lives 0.
    /// </summary>
    public int totalHealth = 5;
    public int totalLives = 3;
    public int totalHealthMax = 5;
    /// <summary>
    /// Awake recomputes this from the saved wing count, so the initializer and the saved
    /// CurrentFlyMax value both end up overwritten.
    /// </summary>
    public int flyTimeMax = 30;

    public float usingFly = 1;
    public bool fireFlame = true;
    public bool fireFlameActive = true;
    public bool playerAppearsOnLeft = true;
    public bool scientistHeadingToLeft = true;

    /// <summary>
    /// Awake sets this from the saved flame upgrades: 3 with FireFlameUp2, 2 with only FireFlameUp,
    /// otherwise 1.
    /// </summary>
    public int playerDamageToEnemy = 1;
    public int enemyDamageToPlayer = 1;

    public int scientistTypesActivateNumber = 5;

    /// <summary>
    /// Plain pass-through to totalScore with no clamping, so callers can set any value, including
    /// negative ones.
    /// </summary>
    public int TotalScore { get { return totalScore; } set { totalScore = value; } }

    /// <summary>
    /// Holds the first instance kept by Awake; it is null before that and after Update clears it on
    /// quit.
    /// </summary>
    public static GameManager Instance { get { return instance; } }

    private int scoreLevel = 25000;

    /// <summary>
    /// Static, so the value outlives scene loads and any GameManager instance that Awake destroys.
    /// </summary>
    private static bool showStory = true;

    public static bool ShowStory
    {
        get { return showStory; }
        set { showStory = value; }
    }

    public float CurrentFly
    {
        get { return this.flyTimeLeft; }
        set { this.flyTimeLeft = value; }
    }

    private string achievementText = "Achievement unlocked!";
    private string congratulationsText = "CONGRATULATIONS!\nYou have mastered all puzzles\nand found the Powerful Magic Staff.";
    private string completedText = "Level completed!";
    /// <summary>
    /// The shown text and scoreLevel both hold 25000 but are separate values, so changing the
    /// reward means editing both.
    /// </summary>
    private string completedScore = "+25000";
    private int achievementScore = 35000;
    private string instructionText = "Princess can move only forward\nwhile controlling a Magic Crystal";
    private string instructionText2 = "Press wand-button to set\nMagic Trap for the Outcast";
    private string objectiveText = string.Empty;
    private string sideObjectiveText = string.Empty;
    public string bossConversationText = string.Empty;

    private string objectiveProlog = "Find the secret entrance to the lab.";
    private string objectiveProlog2 = "Use the hack device to sabotage the workstations.";

    private string objectiveSewer = "Leave the sewerage.";

    private string objectiveWarehouse3 = "Find the 5 special e-cards - to unlock the security\ndoor of the Albizzi Warehouse - in the cities.";
    private string objectiveSkyShip3 = "Confront Dr. Lane on the sky ship.";

    private string objectiveCastle = "Find Master Kiroko.";
    private string objectiveFinal = "Check the workstation for information.";
    
    private string objectiveSideCave = "Find the warehouse key.";
    private string objectiveSideWarehouse2 = "Find the map, which shows the secret lab's location.";
    private string objectiveSideWarehouse2Boss = "Find the special weapon in the secret lab.";
    private string objectiveSideForest = "Meet up with Cecilia at the big oak tree in the\ncut-down forest during nighttime.";
    private string objectiveSideWater = "Find the wing stabilizer in the flooded cave.";

    /// <summary>
    /// Picture index chosen by Intro from currentLevel: 1 to 4 select an intro picture and 5 means
    /// no intro scene.
    /// </summary>
    public int showTxtPic = 1;

    public int currentPage = 1;

    public bool grounded = true;
    public bool pushPlayerToLeft = true;

    private string passkey = string.Empty;
    public string currentLevel = string.Empty;
    private bool prolog = true;

    private bool intro = true;

    private bool sewerStart = true;

    public bool totalLivesKept = true;
    public bool alwaysOnTime = true;

    /// <summary>
    /// These defaults are repeated in the PlayerPrefs reads in Awake; keep both in sync or fresh
    /// saves and in-editor values will differ.
    /// </summary>
    public int numberOfChestsCity = 26;
    public int numberOfChestsCastle = 18;

    public int numberOfAvailablePiecesCity = 190;
    public int numberOfAvailablePlatesCity = 80;

    public int numberOfAvailablePiecesCastle = 400;
    public int numberOfAvailablePlatesCastle = 180;

    public Vector3 playerCurrentPosition = Vector3.zero;
    
    /// <summary>
    /// Starts true, but Awake replaces it with the saved unlock flag, so a missing key leaves the
    /// game locked.
    /// </summary>
    public static bool gameUnlocked = true;

    public bool GameEnded
    {
        get { return gameEnded; }
    }

    /// <summary>
    /// The setter always stores the flag, but only sends ShowInGameUI or HideInGameUI when an
    /// instance exists; before Awake the UI is not told.
    /// </summary>
    static public bool DisplayInGameUi
    {
        get
        {
            return displayInGameUi;
        }
        set
        {
            displayInGameUi = value;
            if (displayInGameUi)
            {
                if (instance)
                {
                    instance.SendMessage("ShowInGameUI");
                }
            }
            else
            {
                if (instance)
                {
                    instance.SendMessage("HideInGameUI");
                }
            }
        }
    }

    /// <summary>
    /// Singleton guard: a second copy destroys its GameObject immediately and returns, so it never
    /// reloads saved data over the live instance.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            DestroyImmediate(this.gameObject);
            return;
        }

        // Keeps this object alive across Application.LoadLevel calls, which is what lets every
        // scene share this state.
        DontDestroyOnLoad(gameObject);

        HighScore ();

        gameUnlocked = false;
        gameUnlocked = PlayerPrefs.GetInt(Flags.saveId_gameUnlocked) == 1;

        hard = PlayerPrefs.GetInt("Hard") == 1;
        insane = PlayerPrefs.GetInt("Insane") == 1;
        noMusic = PlayerPrefs.GetInt("NoMusic") == 1;
        noSfx = PlayerPrefs.GetInt("NoSfx") == 1;
        noInfo = PlayerPrefs.GetInt("NoInfo") == 1;
        // Resolves difficulty when both flags are saved: Hard=1 and Insane=1 gives insane only.
        // With neither set, both stay false.
        if (insane)
            hard = false;
        else if(hard)
            insane = false;
        else
        {
            hard = false;
            insane = false;
        }

        // A GetInt default applies only when the key is missing, so these are the starting values
        // of a new game.
        totalHealthMax = PlayerPrefs.GetInt("CurrentHealthMax", 1);
        totalHealth = PlayerPrefs.GetInt("CurrentHealth", 1);
        totalLives = PlayerPrefs.GetInt("CurrentLives", 0);
        flyTimeMax = PlayerPrefs.GetInt("CurrentFlyMax", 5);
        totalScore = PlayerPrefs.GetInt("CurrentScore", 0);
        scoreSewer = PlayerPrefs.GetInt("ScoreSewer", 0);
        totalECardST = PlayerPrefs.GetInt("CurrentECardST", 0);
        totalChestECard = PlayerPrefs.GetInt("CurrentChestECard", 0);
        totalChestKey = PlayerPrefs.GetInt("CurrentChestKey", 0);
        totalDaruma = PlayerPrefs.GetInt("CurrentDaruma", 0);
        totalAshtamangala = PlayerPrefs.GetInt("CurrentAshtamangala", 0);
        sameLife = PlayerPrefs.GetInt("SameLife") == 1;
        // Enemy drop pools default to 390 pieces, 100 plates and 10 screwers when nothing is
        // saved.
        totalPlatinPiecesEnemy = PlayerPrefs.GetInt("CurrentPlatinPiecesEnemy", 390);
        totalPlatinPlatesEnemy = PlayerPrefs.GetInt("CurrentPlatinPlatesEnemy", 100);
        totalScrewersEnemy = PlayerPrefs.GetInt("CurrentScrewersEnemy", 10);

        gamePlayed = PlayerPrefs.GetInt("ShowContinue") == 1;
        gameOver = PlayerPrefs.GetInt("GameOver") == 1;

        // Set to true regardless of saved data; only alreadyAskedForRating comes from PlayerPrefs.
        ratedYet = true;
        alreadyAskedForRating = PlayerPrefs.GetInt("ShowRate2") == 1;

        alreadyShowedPic1 = PlayerPrefs.GetInt("AlreadyShowedPic1") == 1;
        alreadyShowedPic2 = PlayerPrefs.GetInt("AlreadyShowedPic2") == 1;
        alreadyShowedPic3 = PlayerPrefs.GetInt("AlreadyShowedPic3") == 1;
        alreadyShowedPic4 = PlayerPrefs.GetInt("AlreadyShowedPic4") == 1;
        alreadyShowedGaM1 = PlayerPrefs.GetInt("AlreadyShowedGaM1") == 1;
        alreadyShowedGaM2 = PlayerPrefs.GetInt("AlreadyShowedGaM2") == 1;
        alreadyShowedGaM3 = PlayerPrefs.GetInt("AlreadyShowedGaM3") == 1;
        alreadyShowedScM1 = PlayerPrefs.GetInt("AlreadyShowedScM1") == 1;
        alreadyShowedScM2 = PlayerPrefs.GetInt("AlreadyShowedScM2") == 1;
        alreadyShowedScM3 = PlayerPrefs.GetInt("AlreadyShowedScM3") == 1;
        alreadyShowedP = PlayerPrefs.GetInt("AlreadyShowedP") == 1;
        alreadyShowedN = PlayerPrefs.GetInt("AlreadyShowedN") == 1;
        alreadyShowedGaF1 = PlayerPrefs.GetInt("AlreadyShowedGaF1") == 1;
        alreadyShowedGaF2 = PlayerPrefs.GetInt("AlreadyShowedGaF2") == 1;
        alreadyShowedScF1 = PlayerPrefs.GetInt("AlreadyShowedScF1") == 1;
        alreadyShowedScF2 = PlayerPrefs.GetInt("AlreadyShowedScF2") == 1;
        alreadyShowedScF3 = PlayerPrefs.GetInt("AlreadyShowedScF3") == 1;
        alreadyShowedScF4 = PlayerPrefs.GetInt("AlreadyShowedScF4") == 1;
        alreadyShowedQ1 = PlayerPrefs.GetInt("AlreadyShowedQ1") == 1;
        alreadyShowedQ2 = PlayerPrefs.GetInt("AlreadyShowedQ2") == 1;

        questCaveSolved = PlayerPrefs.GetInt("QuestCaveSolved") == 1;
        questCastleSolved = PlayerPrefs.GetInt("QuestCastleSolved") == 1;

        numberOfChestsCity = PlayerPrefs.GetInt("NumberOfChestsCity", 26);
        numberOfChestsCastle = PlayerPrefs.GetInt("NumberOfChestsCastle", 18);

        numberOfAvailablePiecesCity = PlayerPrefs.GetInt("NumberOfAvailablePiecesCity", 190);
        numberOfAvailablePlatesCity = PlayerPrefs.GetInt("NumberOfAvailablePlatesCity", 80);
        numberOfAvailablePiecesCastle = PlayerPrefs.GetInt("NumberOfAvailablePiecesCastle", 400);
        numberOfAvailablePlatesCastle = PlayerPrefs.GetInt("NumberOfAvailablePlatesCastle", 180);

        bossGargoyle1Defeated = PlayerPrefs.GetInt("BossGargoyle1Defeated") == 1;
        skyShipActivated = PlayerPrefs.GetInt("SkyShipActivated") == 1;
        fireFlameUp = PlayerPrefs.GetInt("FireFlameUp") == 1;
        fireFlameUp2 = PlayerPrefs.GetInt("FireFlameUp2") == 1;
        // FireFlameUp2 takes precedence, so a save with both upgrades gives damage 3, not 2.
        if (fireFlameUp2)
            playerDamageToEnemy = 3;
        else if (fireFlameUp)
            playerDamageToEnemy = 2;
        else
            playerDamageToEnemy = 1;
        city1UFireFlame = PlayerPrefs.GetInt("City1UFireFlame") == 1;
        city4SFireFlame = PlayerPrefs.GetInt("City4SFireFlame") == 1;
        fist = PlayerPrefs.GetInt("Fist") == 1;
        boots = PlayerPrefs.GetInt("Boots") == 1;
        speedWings = PlayerPrefs.GetInt("SpeedWings") == 1;
        numberWings = PlayerPrefs.GetInt("NumberWings", 0);
        // The wing count sets the flight limit: 0 or any unlisted value such as 5 gives 5, 1 gives
        // 7, 2 gives 10, and 3 or 4 give 30. Only 4 enables infiniteFly, which is never set back
        // to false here.
        if (numberWings == 4)
        {
            this.flyTimeMax = 30;
            this.infiniteFly = true;
        }
        else if (numberWings == 3)
        {
            this.flyTimeMax = 30;
        }
        else if (numberWings == 2)
        {
            this.flyTimeMax = 10;
        }
        else if (numberWings == 1)
        {
            this.flyTimeMax = 7;
        }
        else
        {
            this.flyTimeMax = 5;
        }

        earthFlame = PlayerPrefs.GetInt("EarthFlame") == 1;
        iceFlame = PlayerPrefs.GetInt("IceFlame") == 1;
        elecDefense = PlayerPrefs.GetInt("ElecDefense") == 1;
        gloves = PlayerPrefs.GetInt("Gloves") == 1;
        titaniumBody = PlayerPrefs.GetInt("TitaniumBody") == 1;
        keyWarehouse = PlayerPrefs.GetInt("KeyWarehouse") == 1;
        handMap = PlayerPrefs.GetInt("HandMap") == 1;
        hackDevice = PlayerPrefs.GetInt("HackDevice") == 1;
        keySewer = PlayerPrefs.GetInt("KeySewer") == 1;
        eGenerator = PlayerPrefs.GetInt("EGenerator") == 1;
        artificialGills = PlayerPrefs.GetInt("ArtificialGills") == 1;
        backDefense = PlayerPrefs.GetInt("BackDefense") == 1;
    }

    // Use this for initialization
    void Start()
    {
        // Order is fade in, start the menu music coroutine, then switch to the menu.
        FadeFromBlack();
        StartCoroutine(PlayMusicMenu());
        BackToMenu();

        // Debug touch area is a 200x150 box centred on the screen; on 1920x1080 it starts at x
        // 860, y 465. OnGUI draws it only while DEBUG is set.
        if (DEBUG)
            touchArea = new Rect(Screen.width / 2 - 100, Screen.height / 2 - 75, 200, 150);
    }

    public void ShowGameCenterRequestMenu()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // quitGame stops repeated Quit calls from extra Escape presses; it stays true until
        // LoadMainMenu resets it.
        if (Input.GetKeyDown(KeyCode.Escape) && !quitGame)
        {
            quitGame = true;
            Application.Quit();
            instance = null;
        }
    }

    /// <summary>
    /// Each lookup uses GameObject.Find, which returns null for missing or inactive objects, so
    /// every named HUD object must be active in the scene or GetComponent throws. Texts are cleared
    /// first, then the pad and item icons are hidden, then the buttons are moved and controls
    /// re-enabled.
    /// </summary>
    public void HideInfoText()
    {
        GameObject objectivePanel = GameObject.Find("ObjectiveTxt"); 
        HUDControl objective = objectivePanel.GetComponent<HUDControl>();
        objective.SetObj(string.Empty);
        GameObject objectivePanelCur = GameObject.Find("CurrentObjTxt");
        HUDControl objectiveCur = objectivePanelCur.GetComponent<HUDControl>();
        objectiveCur.SetCurObj(string.Empty);

        GameObject sideObjectivePanel = GameObject.Find("SideObjectiveTxt");
        HUDControl sideObjective = sideObjectivePanel.GetComponent<HUDControl>();
        sideObjective.SetSideObj(string.Empty);
        GameObject sideObjectivePanelCur = GameObject.Find("CurrentSideObjTxt");
        HUDControl sideObjectiveCur = sideObjectivePanelCur.GetComponent<HUDControl>();
        sideObjectiveCur.SetCurSideObj(string.Empty);
        GameObject itemsPanel = GameObject.Find("ItemsTxt");
        HUDControl items = itemsPanel.GetComponent<HUDControl>();
        items.SetItem(string.Empty);
        GameObject currentFireFlamePanel = GameObject.Find("FireFlamesTxt");
        HUDControl currentFireFlame = currentFireFlamePanel.GetComponent<HUDControl>();
        currentFireFlame.SetFireFlame(string.Empty);

		GameObject currentViewPad = GameObject.Find("PadBG");
		InfoMenu currentItemPad = currentViewPad.GetComponent<InfoMenu>();
		currentItemPad.HidePadBG();

		GameObject currentViewButtonX = GameObject.Find("ButtonX");
		InfoMenu currentItemButtonX = currentViewButtonX.GetComponent<InfoMenu>();
        currentItemButtonX.HidePadButton();

        GameObject currentViewBoots = GameObject.Find("IconBoots");
        InfoMenu currentItemBoots = currentViewBoots.GetComponent<InfoMenu>();
        currentItemBoots.HideCurrentItems();

        GameObject currentViewGills = GameObject.Find("IconGills");
        InfoMenu currentItemGills = currentViewGills.GetComponent<InfoMenu>();
        currentItemGills.HideCurrentItems();

        GameObject currentViewGenerator = GameObject.Find("IconGenerator");
        InfoMenu currentItemGenerator = currentViewGenerator.GetComponent<InfoMenu>();
        currentItemGenerator.HideCurrentItems();

        GameObject currentViewEDefense = GameObject.Find("IconEDefense");
        InfoMenu currentItemEDefense = currentViewEDefense.GetComponent<InfoMenu>();
        currentItemEDefense.HideCurrentItems();

        GameObject currentViewFire = GameObject.Find("IconFire");
        InfoMenu currentItemFire = currentViewFire.GetComponent<InfoMenu>();
        currentItemFire.HideCurrentItems();

        GameObject currentViewInf = GameObject.Find("IconInf");
        InfoMenu currentItemInf = currentViewInf.GetComponent<InfoMenu>();
        currentItemInf.HideCurrentItems();

        GameObject currentViewChip = GameObject.Find("IconChip");
        InfoMenu currentItemChip = currentViewChip.GetComponent<InfoMenu>();
        currentItemChip.HideCurrentItems();

        GameObject currentViewGlove = GameObject.Find("IconGlove");
        InfoMenu currentItemGlove = currentViewGlove.GetComponent<InfoMenu>();
        currentItemGlove.HideCurrentItems();

        GameObject currentViewHack = GameObject.Find("IconHack");
        InfoMenu currentItemHack = currentViewHack.GetComponent<InfoMenu>();
        currentItemHack.HideCurrentItems();

        GameObject currentViewIce = GameObject.Find("IconIce");
        InfoMenu currentItemIce = currentViewIce.GetComponent<InfoMenu>();
        currentItemIce.HideCurrentItems();

        GameObject currentViewMap = GameObject.Find("IconMap");
        InfoMenu currentItemMap = currentViewMap.GetComponent<InfoMenu>();
        currentItemMap.HideCurrentItems();

        GameObject currentViewFist = GameObject.Find("IconFist");
        InfoMenu currentItemFist = currentViewFist.GetComponent<InfoMenu>();
        currentItemFist.HideCurrentItems();

        GameObject currentViewKeyS = GameObject.Find("IconKeyS");
        InfoMenu currentItemKeyS = currentViewKeyS.GetComponent<InfoMenu>();
        currentItemKeyS.HideCurrentItems();

        GameObject currentViewSpeed = GameObject.Find("IconSpeed");
        InfoMenu currentItemSpeed = currentViewSpeed.GetComponent<InfoMenu>();
        currentItemSpeed.HideCurrentItems();

        GameObject currentViewBody = GameObject.Find("IconBody");
        InfoMenu currentItemBody = currentViewBody.GetComponent<InfoMenu>();
        currentItemBody.HideCurrentItems();

        GameObject currentViewKeyW = GameObject.Find("IconKeyW");
        InfoMenu currentItemKeyW = currentViewKeyW.GetComponent<InfoMenu>();
        currentItemKeyW.HideCurrentItems();

        GameObject currentViewEarth = GameObject.Find("IconEarth");
        InfoMenu currentItemEarth = currentViewEarth.GetComponent<InfoMenu>();
        currentItemEarth.HideCurrentItems();

        GameObject currentViewBDefense = GameObject.Find("IconBDefense");
        InfoMenu currentItemBDefense = currentViewBDefense.GetComponent<InfoMenu>();
        currentItemBDefense.HideCurrentItems();

        // After the HUD is hidden, the on-screen buttons are moved back into view and controls are
        // turned back on.
        GameObject buttons = GameObject.Find("UI-Buttons");
		ButtonInGameControl tempButtons = buttons.GetComponent<ButtonInGameControl>();
		tempButtons.MoveInsideScreen();

		ReActivateControls();
	}

    void OnGUI()
    {
        if (!DEBUG)
            return;
        GUI.Box(touchArea, string.Empty);
    }

    /// <summary>
    /// Stops the repeating UpdateFlyTime call first, so flight time no longer changes after death.
    /// </summary>
    public void PlayerDead()
    {
        CancelInvoke("UpdateFlyTime");
        // Dying in Prolog2 counts as beating the first gargoyle boss: the current score is saved
        // as ScoreSewer and the player is reset to base stats before Intro runs.
        if(this.currentLevel == "Prolog2")
        {
            this.bossGargoyle1Defeated = true;
            PlayerPrefs.SetInt("BossGargoyle1Defeated", this.bossGargoyle1Defeated ? 1 : 0);
            this.scoreSewer = totalScore;
            PlayerPrefs.SetInt("ScoreSewer", this.scoreSewer);
            // Health, lives and flight are reset only in memory here; only the boss flag, score
            // and the three removed items are written to PlayerPrefs.
            this.totalHealthMax = 1;
            this.totalHealth = this.totalHealthMax;
            this.totalLives = 0;
            this.flyTimeMax = 5;
            this.flyTimeLeft = this.flyTimeMax;
            this.earthFlame = false;
            this.iceFlame = false;
            this.hackDevice = false;
            PlayerPrefs.SetInt("EarthFlame", 0);
            PlayerPrefs.SetInt("IceFlame", 0);
            PlayerPrefs.SetInt("HackDevice", 0);
            this.Intro();
        }
        else
        {
            // Outside Prolog2, a player without the sewer key goes to the high score screen, and
            // one with the key gets a saved game-over flag and returns to the map.
            if (!keySewer)
            {
                currentLevel = "Menu";
                StartCoroutine(GoToHighScore());
            }
            else
            {
				this.gameOver = true;
				PlayerPrefs.SetInt("GameOver", this.gameOver ? 1 : 0);
				this.Map();
            }
        }
    }

    /// <summary>
    /// Resets per-run input, movement and campaign flags before loading the menu, so no button
    /// stays pressed across the scene change. SendMessage("Reset") reaches components on this same
    /// GameObject.
    /// </summary>
    public void LoadMainMenu()
    {
        SendMessage("Reset");
        gameMode = GameManager.GameMode.Loading;
        useButton = true;
        SendMessage("HideInGameUI");
        quitGame = false;
        leftButton = false;
        rightButton = false;
        upButton = false;
        downButton = false;
        attackButton = false;
        jumpButton = false;
        flameButton = false;
        pauseButton = false;
        infoButton = false;
        levelCompleted = false;
        gameEnded = false;
        // Saves the score before returning to the menu into previousScore; totalScore itself is
        // not cleared.
        previousScore = totalScore;
        currentPage = 1;
        prologRoudyNumber = 0;
        totalLivesKept = true;
        alwaysOnTime = true;
        achievementObjectsNumber = 0;
        achievementSlabsNumber = 0;
        startedFromBeginning = false;
        alreadyShownInThisCampaign = false;
        showNowCredits = false;
        reLoadText = false;
        movingLeft = false;
        movingRight = false;
        movingUp = false;
        movingDown = false;
        showButtonsNow = false;
        scientistLeft = false;
        tankUpAfterScientistDefroze = false;
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// Written as a coroutine: it waits one second after a scene loads, then fades in only if the
    /// black overlay is still active.
    /// </summary>
    IEnumerator OnLevelWasLoaded(int levelIndex)
    {
        yield return new WaitForSeconds(1);
        if (black.active)
        {
            FadeFromBlack();
        }
    }

    /// <summary>
    /// Disables input, fades out and sets callbackDelegate to LoadMainMenu.
    /// </summary>
    public void StartGame()
    {
        gameMode = GameManager.GameMode.Loading;
        useButton = false;
        FadeToBlack();
        callbackDelegate = () => { LoadMainMenu(); };
    }

    public void Intro()
    {
        gameMode = GameManager.GameMode.Loading;
        useButton = false;
        // Checked in order, and CastleBoss leads to an intro only while bossNinjaDefeated is
        // false. Example: currentLevel CastleBoss with the ninja beaten falls to the else branch.
        if (currentLevel == "Prolog2")
            this.showTxtPic = 1;
        else if (currentLevel == "Forest")
            this.showTxtPic = 2;
        else if (currentLevel == "SkyTower")
            this.showTxtPic = 3;
        else if (currentLevel == "CastleBoss" && !this.bossNinjaDefeated)
            this.showTxtPic = 4;
        else
        {
            // No intro scene here: this starts AddExtraLives every 0.5 s after 0.1 s and returns,
            // leaving currentLevel unchanged and skipping the fade.
            this.showTxtPic = 5;
            InvokeRepeating("AddExtraLives", 0.1f, 0.50f);
            return;
        }     
        // Set only after the picture is chosen, because the checks above read currentLevel.
        this.currentLevel = "Intro";
        FadeToBlack();
        callbackDelegate = () => { IntroScreen(); };
    }

    public void IntroScreen()
    {
        Application.LoadLevel("Intro");
    }

    /// <summary>
    /// Also hides the in-game UI and sets showNowCredits before fading to the Credits scene.
    /// </summary>
    public void Credits()
    {
        gameMode = GameManager.GameMode.Loading;
        useButton = false;
        SendMessage("HideInGameUI");
        showNowCredits = true;
        FadeToBlack();
        callbackDelegate = () => { CreditsScreen(); };
    }

    public void CreditsScreen()
    {
        Application.LoadLevel("Credits");
    }

    /// <summary>
    /// Unlike the other transitions, this one leaves gameMode and useButton unchanged and only
    /// fades out, with PlayGame as the callback.
    /// </summary>
    public void Campaign()
    {
        FadeToBlack();
        callbackDelegate = () => { PlayGame(); };
    }
}
