/*
 * Handles the menu buttons and the start of the first levels for the game's central manager. Map
 * saves the player's running stats to PlayerPrefs and then hands over to a coroutine that fades
 * out and queues the map scene. The booklet buttons move currentPage and set pageSwitched, which
 * locks out further page changes until it is cleared. The options buttons change a flag, update an
 * on-screen dot and store the flag. The level methods set currentLevel, load each pickup flag from
 * PlayerPrefs (Sewer can instead reset them for a fresh run), and then start LoadNextLevel.
 */
using UnityEngine;
using System.Collections;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Runs in a fixed order. It switches to Loading mode, stops the menu music, grants a one-time
    /// bonus, clears per-level flags and saves the stats snapshot to disk. Only after all of that
    /// does it start the delayed transition, so the saved values are already complete when the fade
    /// begins.
    /// </summary>
    public void Map()
    {
        gameMode = GameManager.GameMode.Loading;

        MusicManager.Instance.StopMenuMusic();

        useButton = true;

        playerAppearsOnLeft = true;

        // The bonus is given only once. It needs gamePlayed to be false and gameUnlocked to be
        // true. For example, a score of 2000 becomes 17000 and gamePlayed turns true, so the next
        // call skips this block. The same flag is stored under ShowContinue as 1.
        if(!gamePlayed && gameUnlocked == true)
        {
            totalScore = totalScore + 15000;
            gamePlayed = true;
            PlayerPrefs.SetInt("ShowContinue", (gamePlayed ? 1 : 0));
        }

        // Stops any pending or repeating Invoke of UpdateFlyTime on this behaviour, so the fly
        // timer does not keep ticking during the map transition.
        CancelInvoke("UpdateFlyTime");

        // The values below are fixed defaults, set whatever state the last level left behind.
        scientistTypesActivateNumber = 5;

        flybotCDefeated = false;

        defenderAttack = false;
        defenderNumber = 0;

        scientistLeft = false;

        tankUpAfterScientistDefroze = false;

        ninjaInvisible = false;
        thisBatToNinja = false;

        playerCastleTeleporter = false;

        showedPic4 = false;

        securityDog = false;

        saveWaterHigherY = false;

        // The sameLife choice is stored before health is adjusted. The health value saved below
        // depends on this same flag.
        PlayerPrefs.SetInt("SameLife", (sameLife ? 1 : 0));

        // When sameLife is false, health is refilled before saving. When it is true, the current
        // value carries over as is, so health 2 of max 5 is saved as 2.
        if(!sameLife)
            totalHealth = totalHealthMax;

        // The snapshot goes under the Current* keys. Every value is stored with SetInt, so each of
        // these fields is written as an int.
        PlayerPrefs.SetInt("CurrentHealth", totalHealth);
        PlayerPrefs.SetInt("CurrentHealthMax", totalHealthMax);
        PlayerPrefs.SetInt("CurrentLives", totalLives);
        PlayerPrefs.SetInt("CurrentFlyMax", flyTimeMax);
        PlayerPrefs.SetInt("CurrentECardST", totalECardST);
        PlayerPrefs.SetInt("CurrentChestECard", totalChestECard);
        PlayerPrefs.SetInt("CurrentChestKey", totalChestKey);
        PlayerPrefs.SetInt("CurrentDaruma", totalDaruma);
        PlayerPrefs.SetInt("CurrentAshtamangala", totalAshtamangala);
        PlayerPrefs.SetInt("CurrentScore", totalScore);

        // The chest counts for city and castle are saved beside the per-level counts of pieces and
        // plates below.
        PlayerPrefs.SetInt("NumberOfChestsCity", numberOfChestsCity);
        PlayerPrefs.SetInt("NumberOfChestsCastle", numberOfChestsCastle);

        PlayerPrefs.SetInt("NumberOfAvailablePiecesCity", numberOfAvailablePiecesCity);
        PlayerPrefs.SetInt("NumberOfAvailablePlatesCity", numberOfAvailablePlatesCity);

        PlayerPrefs.SetInt("NumberOfAvailablePiecesCastle", numberOfAvailablePiecesCastle);
        PlayerPrefs.SetInt("NumberOfAvailablePlatesCastle", numberOfAvailablePlatesCastle);

        // Flushes PlayerPrefs to disk right away, so the snapshot survives even if the game is
        // closed during the 1.5 second delay.
        PlayerPrefs.Save();

        // Map returns at once. The coroutine runs on later frames, and the scene change happens
        // only through the delegate it sets.
        StartCoroutine(CheckIfScoreAdding());
    }

    /// <summary>
    /// WaitForSeconds counts scaled time. If Time.timeScale is 0, the wait never finishes, and
    /// currentLevel, the fade and the callback are never set.
    /// </summary>
    private IEnumerator CheckIfScoreAdding()
    {
        yield return new WaitForSeconds(1.5f);

        currentLevel = "Map";

        // FadeToBlack is called first and the delegate is assigned right after it. Assigning
        // replaces any delegate stored earlier rather than adding to it.
        FadeToBlack();
        callbackDelegate = () =>
        {
            // The map scene loads only when something invokes callbackDelegate. This coroutine
            // does not load it.
            LoadMap();
        };
    }

    public void LoadMap()
    {
        // Loads the scene by name. The name must match a scene in the build, or Unity reports an
        // error and stays in the current scene.
        Application.LoadLevel("Map");
    }

    /// <summary>
    /// Unlike Map, this loads at once, with no fade and no save.
    /// </summary>
    public void HighScore()
    {
        gameMode = GameManager.GameMode.Loading;

        useButton = true;

        // SendMessage calls HideInGameUI on every MonoBehaviour attached to this GameObject. With
        // the default options, Unity logs an error if none of them has that method.
        SendMessage("HideInGameUI");

        // playMenuMusic is cleared before the coroutine starts, so calling this again does not
        // start a second PlayMusicMenu.
        if(playMenuMusic)
        {
            playMenuMusic = false;
            StartCoroutine(PlayMusicMenu());
        }

        // currentLevel is left unchanged here, unlike in Options.
        Application.LoadLevel("HighScore");
    }

    public void Booklet()
    {
        // Like HighScore, this sets Loading mode and useButton and then loads directly. It does
        // not change the music or currentLevel.
        gameMode = GameManager.GameMode.Loading;

        useButton = true;

        Application.LoadLevel("Booklet");
    }

    /// <summary>
    /// Pages run from 1 to 24. Pressing this on page 1 does nothing. Every page change sets
    /// pageSwitched, and all the booklet buttons here are ignored while it is true, so a second
    /// click before it is cleared is dropped.
    /// </summary>
    public void PreviousButton()
    {
        if(currentPage > 1 && !pageSwitched)
        {
            currentPage = currentPage - 1;

            pageSwitched = true;
        }
    }

    /// <summary>
    /// Upper bound 24: on page 24 this does nothing, and on page 23 it moves to 24.
    /// </summary>
    public void NextButton()
    {
        if(currentPage < 24 && !pageSwitched)
        {
            currentPage = currentPage + 1;

            pageSwitched = true;
        }
    }

    /// <summary>
    /// Reads pageSwitched but does not set it. It also throws a NullReferenceException if no object
    /// named Email exists, because Find returns null.
    /// </summary>
    public void LogOutButton()
    {
        if(!pageSwitched)
        {
            GameObject.Find("Email").GetComponent<FlipControl>().ShowHideEmailNow();
        }
    }

    /// <summary>
    /// The chapter buttons jump straight to fixed pages: 3, 9, 11 and 16 for chapters 2 to 5. They
    /// skip the range check, but each target lies within 1 to 24.
    /// </summary>
    public void Chapter2()
    {
        if(!pageSwitched)
        {
            currentPage = 3;

            pageSwitched = true;
        }
    }

    public void Chapter3()
    {
        if(!pageSwitched)
        {
            currentPage = 9;

            pageSwitched = true;
        }
    }

    public void Chapter4()
    {
        if(!pageSwitched)
        {
            currentPage = 11;

            pageSwitched = true;
        }
    }

    public void Chapter5()
    {
        if(!pageSwitched)
        {
            currentPage = 16;

            pageSwitched = true;
        }
    }

    /// <summary>
    /// Jumps to page 1 and takes the same pageSwitched lock as the other page buttons.
    /// </summary>
    public void BackToContents()
    {
        if(!pageSwitched)
        {
            currentPage = 1;

            pageSwitched = true;
        }
    }

    public void Options()
    {
        gameMode = GameManager.GameMode.Loading;

        useButton = true;

		// currentLevel is set to Options, which HighScore and Booklet do not do.
		currentLevel = "Options";

        Application.LoadLevel("Options");
    }

    /// <summary>
    /// Difficulty is stored as two flags that exclude each other. Normal is both false, hard is
    /// Hard=1 with Insane=0, and insane is the reverse. These writes are not followed by
    /// PlayerPrefs.Save, so they reach disk when Unity next flushes, for example on a normal quit.
    /// </summary>
    public void SetNormal()
    {
        hard = false;
        insane = false;

        // Needs an object named dotDiff with a FlipControl in the open scene. Otherwise
        // GetComponent is called on null and throws before the prefs are written.
        GameObject.Find("dotDiff").GetComponent<FlipControl>().OptionsDotNormal();

        PlayerPrefs.SetInt("Hard", (hard ? 1 : 0));
        PlayerPrefs.SetInt("Insane", (insane ? 1 : 0));
    }

    public void SetHard()
    {
        hard = true;
        insane = false;

        GameObject.Find("dotDiff").GetComponent<FlipControl>().OptionsDotHard();

        PlayerPrefs.SetInt("Hard", (hard ? 1 : 0));
        PlayerPrefs.SetInt("Insane", (insane ? 1 : 0));
    }

    public void SetInsane()
    {
        hard = false;
        insane = true;

        GameObject.Find("dotDiff").GetComponent<FlipControl>().OptionsDotInsane();

        PlayerPrefs.SetInt("Hard", (hard ? 1 : 0));
        PlayerPrefs.SetInt("Insane", (insane ? 1 : 0));
    }

    /// <summary>
    /// Unlike the sfx and info toggles, this also acts on audio at once by starting the menu music.
    /// It also stores NoMusic as 0.
    /// </summary>
    public void SetMusicOn()
    {
        noMusic = false;

        GameObject.Find("dotMusic").GetComponent<FlipControl>().OptionsDotSoundOn();

        MusicManager.Instance.PlayMenuMusic();

        PlayerPrefs.SetInt("NoMusic", (noMusic ? 1 : 0));
    }

    /// <summary>
    /// Stops the menu music at once and stores NoMusic as 1. The dotMusic object must exist, or the
    /// call throws before the music stops.
    /// </summary>
    public void SetMusicOff()
    {
        noMusic = true;

        GameObject.Find("dotMusic").GetComponent<FlipControl>().OptionsDotSoundOff();

        MusicManager.Instance.StopMenuMusic();

        PlayerPrefs.SetInt("NoMusic", (noMusic ? 1 : 0));
    }

    /// <summary>
    /// Only the flag and the dot change here. No audio call is made, so the flag takes effect
    /// wherever noSfx is read.
    /// </summary>
    public void SetSfxOn()
    {
        noSfx = false;

        GameObject.Find("dotSfx").GetComponent<FlipControl>().OptionsDotSoundOn();

        PlayerPrefs.SetInt("NoSfx", (noSfx ? 1 : 0));
    }

    public void SetSfxOff()
    {
        noSfx = true;

        GameObject.Find("dotSfx").GetComponent<FlipControl>().OptionsDotSoundOff();

        PlayerPrefs.SetInt("NoSfx", (noSfx ? 1 : 0));
    }

    /// <summary>
    /// The info toggle reuses the sound on/off dot methods on a separate dotInfo object.
    /// </summary>
    public void SetInfoOn()
    {
        noInfo = false;

        GameObject.Find("dotInfo").GetComponent<FlipControl>().OptionsDotSoundOn();

        PlayerPrefs.SetInt("NoInfo", (noInfo ? 1 : 0));
    }

    public void SetInfoOff()
    {
        noInfo = true;

        GameObject.Find("dotInfo").GetComponent<FlipControl>().OptionsDotSoundOff();

        PlayerPrefs.SetInt("NoInfo", (noInfo ? 1 : 0));
    }

    /// <summary>
    /// useButton is cleared before the cancel is passed on. The call needs an object named ConvText
    /// with a ConvManager.
    /// </summary>
    public void CancelConv()
    {
        useButton = false;

        GameObject.Find("ConvText").GetComponent<ConvManager>().CancelConvNow();
    }

    /// <summary>
    /// Same pattern as CancelConv. Here the IntroManager is looked up on the object named
    /// CancelButton.
    /// </summary>
    public void CancelIntro()
    {
        useButton = false;

        GameObject.Find("CancelButton").GetComponent<IntroManager>().CancelIntroNow();
    }

    /// <summary>
    /// Flips night first, then tells both objects to update. Both use the same
    /// MoonNightLayerVisible method after the flag has changed.
    /// </summary>
    public void DayNight()
    {
        if(night)
        {
           night = false;
        }
        else
        {
           night = true;
        }

        GameObject.Find("Moon").GetComponent<ObjectControl>().MoonNightLayerVisible();
        GameObject.Find("NightLayer").GetComponent<ObjectControl>().MoonNightLayerVisible();
    }

    /// <summary>
    /// Both paths of the check leave useButton true.
    /// </summary>
    public void Sewer()
    {
        if(!useButton)
        {
            useButton = true;
        }

		currentLevel = "Sewer";

        // keySewer picks between restoring saved sewer state and starting a fresh run. A key
        // missing from PlayerPrefs reads as its default 0, so its flag comes out false.
        if(keySewer)
        {
            // Only this branch sets the player to appear on the right. The fresh-run branch keeps
            // whatever value playerAppearsOnLeft already has, which Map sets to true.
            playerAppearsOnLeft = false;

            // Walls
            sewerWall1 = (PlayerPrefs.GetInt("SewerWall1", 0) == 1);
            sewerWall2 = (PlayerPrefs.GetInt("SewerWall2", 0) == 1);
            sewerWall3 = (PlayerPrefs.GetInt("SewerWall3", 0) == 1);
            sewerWall4 = (PlayerPrefs.GetInt("SewerWall4", 0) == 1);
            sewerWall5 = (PlayerPrefs.GetInt("SewerWall5", 0) == 1);
            sewerWall6 = (PlayerPrefs.GetInt("SewerWall6", 0) == 1);

            // Health
            sewerHealth1 = (PlayerPrefs.GetInt("SewerHealth1", 0) == 1);
            sewerHealth2 = (PlayerPrefs.GetInt("SewerHealth2", 0) == 1);

            // Carbon
            sewerCarbon1 = (PlayerPrefs.GetInt("SewerCarbon1", 0) == 1);

            // Lives
            sewerLife1 = (PlayerPrefs.GetInt("SewerLife1", 0) == 1);
            sewerLife2 = (PlayerPrefs.GetInt("SewerLife2", 0) == 1);

            // Daruma
            sewerDaruma1 = (PlayerPrefs.GetInt("SewerDaruma1", 0) == 1);
            sewerDaruma2 = (PlayerPrefs.GetInt("SewerDaruma2", 0) == 1);
            sewerDaruma3 = (PlayerPrefs.GetInt("SewerDaruma3", 0) == 1);
            sewerDaruma4 = (PlayerPrefs.GetInt("SewerDaruma4", 0) == 1);
            sewerDaruma5 = (PlayerPrefs.GetInt("SewerDaruma5", 0) == 1);


            // Platin
            sewerPlatin1 = (PlayerPrefs.GetInt("SewerPlatin1", 0) == 1);
            sewerPlatin2 = (PlayerPrefs.GetInt("SewerPlatin2", 0) == 1);
            sewerPlatin3 = (PlayerPrefs.GetInt("SewerPlatin3", 0) == 1);
            sewerPlatin4 = (PlayerPrefs.GetInt("SewerPlatin4", 0) == 1);
            sewerPlatin5 = (PlayerPrefs.GetInt("SewerPlatin5", 0) == 1);
            sewerPlatin6 = (PlayerPrefs.GetInt("SewerPlatin6", 0) == 1);
            sewerPlatin7 = (PlayerPrefs.GetInt("SewerPlatin7", 0) == 1);
            sewerPlatin8 = (PlayerPrefs.GetInt("SewerPlatin8", 0) == 1);
            sewerPlatin9 = (PlayerPrefs.GetInt("SewerPlatin9", 0) == 1);
            sewerPlatin10 = (PlayerPrefs.GetInt("SewerPlatin10", 0) == 1);
            sewerPlatin11 = (PlayerPrefs.GetInt("SewerPlatin11", 0) == 1);

            // Pieces
            sewerPiece1 = (PlayerPrefs.GetInt("SewerPiece1", 0) == 1);
            sewerPiece2 = (PlayerPrefs.GetInt("SewerPiece2", 0) == 1);
            sewerPiece3 = (PlayerPrefs.GetInt("SewerPiece3", 0) == 1);
            sewerPiece4 = (PlayerPrefs.GetInt("SewerPiece4", 0) == 1);
            sewerPiece5 = (PlayerPrefs.GetInt("SewerPiece5", 0) == 1);
            sewerPiece6 = (PlayerPrefs.GetInt("SewerPiece6", 0) == 1);
            sewerPiece7 = (PlayerPrefs.GetInt("SewerPiece7", 0) == 1);
            sewerPiece8 = (PlayerPrefs.GetInt("SewerPiece8", 0) == 1);
            sewerPiece9 = (PlayerPrefs.GetInt("SewerPiece9", 0) == 1);
            sewerPiece10 = (PlayerPrefs.GetInt("SewerPiece10", 0) == 1);
            sewerPiece11 = (PlayerPrefs.GetInt("SewerPiece11", 0) == 1);
            sewerPiece12 = (PlayerPrefs.GetInt("SewerPiece12", 0) == 1);
            sewerPiece13 = (PlayerPrefs.GetInt("SewerPiece13", 0) == 1);
            sewerPiece14 = (PlayerPrefs.GetInt("SewerPiece14", 0) == 1);
            sewerPiece15 = (PlayerPrefs.GetInt("SewerPiece15", 0) == 1);
            sewerPiece16 = (PlayerPrefs.GetInt("SewerPiece16", 0) == 1);
            sewerPiece17 = (PlayerPrefs.GetInt("SewerPiece17", 0) == 1);
            sewerPiece18 = (PlayerPrefs.GetInt("SewerPiece18", 0) == 1);
            sewerPiece19 = (PlayerPrefs.GetInt("SewerPiece19", 0) == 1);
            sewerPiece20 = (PlayerPrefs.GetInt("SewerPiece20", 0) == 1);
        }
        else
        {
            // The fresh-run branch resets the stats to fixed starting values. Score comes from
            // scoreSewer, health is 1 of 1, there are 0 lives and a fly time of 5 with the timer
            // full, and the daruma count is cleared.
            totalScore = scoreSewer;

            totalHealthMax = 1;
            totalHealth = totalHealthMax;
            totalLives = 0;

            flyTimeMax = 5;
            flyTimeLeft = flyTimeMax;

            totalDaruma = 0;

            // The three ability flags are cleared as well, so a fresh sewer run starts without
            // them.
            earthFlame = false;
            iceFlame = false;
            hackDevice = false;

            // Walls
            sewerWall1 = false;
            sewerWall2 = false;
            sewerWall3 = false;
            sewerWall4 = false;
            sewerWall5 = false;
            sewerWall6 = false;

            // Health
            // Sewer
            sewerHealth1 = false;
            sewerHealth2 = false;

            // Carbon
            // Sewer
            sewerCarbon1 = false;

            // Lives
            // Sewer
            sewerLife1 = false;
            sewerLife2 = false;

            // Daruma
            // Sewer
            sewerDaruma1 = false;
            sewerDaruma2 = false;
            sewerDaruma3 = false;
            sewerDaruma4 = false;
            sewerDaruma5 = false;

            // Platin
            // Sewer
            sewerPlatin1 = false;
            sewerPlatin2 = false;
            sewerPlatin3 = false;
            sewerPlatin4 = false;
            sewerPlatin5 = false;
            sewerPlatin6 = false;
            sewerPlatin7 = false;
            sewerPlatin8 = false;
            sewerPlatin9 = false;
            sewerPlatin10 = false;
            sewerPlatin11 = false;

            // Pieces
            // Sewer
            sewerPiece1 = false;
            sewerPiece2 = false;
            sewerPiece3 = false;
            sewerPiece4 = false;
            sewerPiece5 = false;
            sewerPiece6 = false;
            sewerPiece7 = false;
            sewerPiece8 = false;
            sewerPiece9 = false;
            sewerPiece10 = false;
            sewerPiece11 = false;
            sewerPiece12 = false;
            sewerPiece13 = false;
            sewerPiece14 = false;
            sewerPiece15 = false;
            sewerPiece16 = false;
            sewerPiece17 = false;
            sewerPiece18 = false;
            sewerPiece19 = false;
            sewerPiece20 = false;
        }

        // Both branches end here. currentLevel and every flag are already set when LoadNextLevel
        // starts.
        StartCoroutine(LoadNextLevel());
    }

    /// <summary>
    /// Unlike Sewer, this has no fresh-run branch. It always reads the saved City1S* flags, and it
    /// leaves useButton and playerAppearsOnLeft unchanged.
    /// </summary>
    public void JovialinaS()
    {
		currentLevel = "JovialinaS";

        // Health
        city1SHealth1 = (PlayerPrefs.GetInt("City1SHealth1", 0) == 1);

        // Fly
        city1SFly1 = (PlayerPrefs.GetInt("City1SFly1", 0) == 1);

        // Daruma
        city1SDaruma1 = (PlayerPrefs.GetInt("City1SDaruma1", 0) == 1);
        city1SDaruma2 = (PlayerPrefs.GetInt("City1SDaruma2", 0) == 1);

        // Ashtamangala
        city1SAshtamangala1 = (PlayerPrefs.GetInt("City1SAshtamangala1", 0) == 1);
        city1SAshtamangala2 = (PlayerPrefs.GetInt("City1SAshtamangala2", 0) == 1);
        city1SAshtamangala3 = (PlayerPrefs.GetInt("City1SAshtamangala3", 0) == 1);
        city1SAshtamangala4 = (PlayerPrefs.GetInt("City1SAshtamangala4", 0) == 1);
        city1SAshtamangala5 = (PlayerPrefs.GetInt("City1SAshtamangala5", 0) == 1);

        // Platin
        city1SPlatin1 = (PlayerPrefs.GetInt("City1SPlatin1", 0) == 1);
        city1SPlatin2 = (PlayerPrefs.GetInt("City1SPlatin2", 0) == 1);
        city1SPlatin3 = (PlayerPrefs.GetInt("City1SPlatin3", 0) == 1);

        // Chests
        city1SChest1 = (PlayerPrefs.GetInt("City1SChest1", 0) == 1);
        city1SChest2 = (PlayerPrefs.GetInt("City1SChest2", 0) == 1);
        city1SChest3 = (PlayerPrefs.GetInt("City1SChest3", 0) == 1);

        // Pieces
        city1SPiece1 = (PlayerPrefs.GetInt("City1SPiece1", 0) == 1);
        city1SPiece2 = (PlayerPrefs.GetInt("City1SPiece2", 0) == 1);
        city1SPiece3 = (PlayerPrefs.GetInt("City1SPiece3", 0) == 1);
        city1SPiece4 = (PlayerPrefs.GetInt("City1SPiece4", 0) == 1);
        city1SPiece5 = (PlayerPrefs.GetInt("City1SPiece5", 0) == 1);

        StartCoroutine(LoadNextLevel());
    }

    public void JovialinaU()
    {
		currentLevel = "JovialinaU";

        // City1UFireFlame is read into its own level flag. This is separate from the earthFlame
        // and iceFlame fields that Sewer clears.
        city1UFireFlame = (PlayerPrefs.GetInt("City1UFireFlame", 0) == 1);

        // Walls
        city1UWall1 = (PlayerPrefs.GetInt("City1UWall1", 0) == 1);
        city1UWall2 = (PlayerPrefs.GetInt("City1UWall2", 0) == 1);
        city1UWall3 = (PlayerPrefs.GetInt("City1UWall3", 0) == 1);
        city1UWall4 = (PlayerPrefs.GetInt("City1UWall4", 0) == 1);
        city1UWall5 = (PlayerPrefs.GetInt("City1UWall5", 0) == 1);
        city1UWall6 = (PlayerPrefs.GetInt("City1UWall6", 0) == 1);
        city1UWall7 = (PlayerPrefs.GetInt("City1UWall7", 0) == 1);
        city1UWall8 = (PlayerPrefs.GetInt("City1UWall8", 0) == 1);
        city1UWall9 = (PlayerPrefs.GetInt("City1UWall9", 0) == 1);
        city1UWall10 = (PlayerPrefs.GetInt("City1UWall10", 0) == 1);
        city1UWall11 = (PlayerPrefs.GetInt("City1UWall11", 0) == 1);
        city1UWall12 = (PlayerPrefs.GetInt("City1UWall12", 0) == 1);
        city1UWall13 = (PlayerPrefs.GetInt("City1UWall13", 0) == 1);
        city1UWall14 = (PlayerPrefs.GetInt("City1UWall14", 0) == 1);
        city1UWall15 = (PlayerPrefs.GetInt("City1UWall15", 0) == 1);

        // Health
        city1UHealth1 = (PlayerPrefs.GetInt("City1UHealth1", 0) == 1);
        city1UHealth2 = (PlayerPrefs.GetInt("City1UHealth2", 0) == 1);

        // Lives
        city1ULife1 = (PlayerPrefs.GetInt("City1ULife1", 0) == 1);

        // Fly
        city1UFly1 = (PlayerPrefs.GetInt("City1UFly1", 0) == 1);
        city1UFly2 = (PlayerPrefs.GetInt("City1UFly2", 0) == 1);

        // Wings
        city1UWings1 = (PlayerPrefs.GetInt("City1UWings1", 0) == 1);

        // Daruma
        city1UDaruma1 = (PlayerPrefs.GetInt("City1UDaruma1", 0) == 1);
        city1UDaruma2 = (PlayerPrefs.GetInt("City1UDaruma2", 0) == 1);
        city1UDaruma3 = (PlayerPrefs.GetInt("City1UDaruma3", 0) == 1);
        city1UDaruma4 = (PlayerPrefs.GetInt("City1UDaruma4", 0) == 1);
        city1UDaruma5 = (PlayerPrefs.GetInt("City1UDaruma5", 0) == 1);

        // E-Card
        city1UECardST1 = (PlayerPrefs.GetInt("City1UECardST1", 0) == 1);

        // Chests with an E-Card
        city1UChestECard1 = (PlayerPrefs.GetInt("City1UChestECard1", 0) == 1);
        city1UChestECard2 = (PlayerPrefs.GetInt("City1UChestECard2", 0) == 1);

        // Platin
        city1UPlatin1 = (PlayerPrefs.GetInt("City1UPlatin1", 0) == 1);
        city1UPlatin2 = (PlayerPrefs.GetInt("City1UPlatin2", 0) == 1);
        city1UPlatin3 = (PlayerPrefs.GetInt("City1UPlatin3", 0) == 1);
        city1UPlatin4 = (PlayerPrefs.GetInt("City1UPlatin4", 0) == 1);
        city1UPlatin5 = (PlayerPrefs.GetInt("City1UPlatin5", 0) == 1);
        city1UPlatin6 = (PlayerPrefs.GetInt("City1UPlatin6", 0) == 1);
        city1UPlatin7 = (PlayerPrefs.GetInt("City1UPlatin7", 0) == 1);
        city1UPlatin8 = (PlayerPrefs.GetInt("City1UPlatin8", 0) == 1);
        city1UPlatin9 = (PlayerPrefs.GetInt("City1UPlatin9", 0) == 1);
        city1UPlatin10 = (PlayerPrefs.GetInt("City1UPlatin10", 0) == 1);
        city1UPlatin11 = (PlayerPrefs.GetInt("City1UPlatin11", 0) == 1);
        city1UPlatin12 = (PlayerPrefs.GetInt("City1UPlatin12", 0) == 1);
        city1UPlatin13 = (PlayerPrefs.GetInt("City1UPlatin13", 0) == 1);
        city1UPlatin14 = (PlayerPrefs.GetInt("City1UPlatin14", 0) == 1);

        // Pieces
        city1UPiece1 = (PlayerPrefs.GetInt("City1UPiece1", 0) == 1);
        city1UPiece2 = (PlayerPrefs.GetInt("City1UPiece2", 0) == 1);
        city1UPiece3 = (PlayerPrefs.GetInt("City1UPiece3", 0) == 1);
        city1UPiece4 = (PlayerPrefs.GetInt("City1UPiece4", 0) == 1);
        city1UPiece5 = (PlayerPrefs.GetInt("City1UPiece5", 0) == 1);
        city1UPiece6 = (PlayerPrefs.GetInt("City1UPiece6", 0) == 1);
        city1UPiece7 = (PlayerPrefs.GetInt("City1UPiece7", 0) == 1);
        city1UPiece8 = (PlayerPrefs.GetInt("City1UPiece8", 0) == 1);
        city1UPiece9 = (PlayerPrefs.GetInt("City1UPiece9", 0) == 1);
        city1UPiece10 = (PlayerPrefs.GetInt("City1UPiece10", 0) == 1);

        // Same ending as the other level methods: state is loaded first, then the shared
        // LoadNextLevel coroutine starts.
        StartCoroutine(LoadNextLevel());
    }

    /// <summary>
    /// Follows the JovialinaS pattern with City2S* keys. It adds life, second fly and E-card flags,
    /// and it reads only one platin flag and two chests.
    /// </summary>
    public void StreamantinS()
    {
		currentLevel = "StreamantinS";

        // Health
        city2SHealth1 = (PlayerPrefs.GetInt("City2SHealth1", 0) == 1);

        // Lives
        city2SLife1 = (PlayerPrefs.GetInt("City2SLife1", 0) == 1);

        // Fly
        city2SFly1 = (PlayerPrefs.GetInt("City2SFly1", 0) == 1);
        city2SFly2 = (PlayerPrefs.GetInt("City2SFly2", 0) == 1);

        // Daruma
        city2SDaruma1 = (PlayerPrefs.GetInt("City2SDaruma1", 0) == 1);
        city2SDaruma2 = (PlayerPrefs.GetInt("City2SDaruma2", 0) == 1);

        // Ashtamangala
        city2SAshtamangala1 = (PlayerPrefs.GetInt("City2SAshtamangala1", 0) == 1);
        city2SAshtamangala2 = (PlayerPrefs.GetInt("City2SAshtamangala2", 0) == 1);
        city2SAshtamangala3 = (PlayerPrefs.GetInt("City2SAshtamangala3", 0) == 1);
        city2SAshtamangala4 = (PlayerPrefs.GetInt("City2SAshtamangala4", 0) == 1);
        city2SAshtamangala5 = (PlayerPrefs.GetInt("City2SAshtamangala5", 0) == 1);

        // E-Card
        city2SECardST1 = (PlayerPrefs.GetInt("City2SECardST1", 0) == 1);

        // Platin
        city2SPlatin1 = (PlayerPrefs.GetInt("City2SPlatin1", 0) == 1);

        // Chests
        city2SChest1 = (PlayerPrefs.GetInt("City2SChest1", 0) == 1);
        city2SChest2 = (PlayerPrefs.GetInt("City2SChest2", 0) == 1);

        // Pieces
        city2SPiece1 = (PlayerPrefs.GetInt("City2SPiece1", 0) == 1);
        city2SPiece2 = (PlayerPrefs.GetInt("City2SPiece2", 0) == 1);
        city2SPiece3 = (PlayerPrefs.GetInt("City2SPiece3", 0) == 1);
        city2SPiece4 = (PlayerPrefs.GetInt("City2SPiece4", 0) == 1);
        city2SPiece5 = (PlayerPrefs.GetInt("City2SPiece5", 0) == 1);

        // The coroutine starts only after every City2S* flag has been loaded, so nothing is still
        // at a stale value when it begins.
        StartCoroutine(LoadNextLevel());
    }

}
