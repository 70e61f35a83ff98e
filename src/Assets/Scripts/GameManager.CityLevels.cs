/*
 * Selects a city level by name. Each public method stores the level string in currentLevel, loads
 * that level's item and obstacle flags from PlayerPrefs into bool fields, and then starts the
 * LoadNextLevel coroutine. A flag is true only when its stored integer is exactly 1. A missing key
 * returns the default 0 and so reads as false. Each method assigns only its own city's fields, so
 * flags loaded by an earlier level method keep their values in the shared GameManager state.
 */
using UnityEngine;

public partial class GameManager : MonoBehaviour
{

    /// <summary>
    /// Reads 47 flags, grouped as ten Wall, two Health, one Fly, seven Daruma, three ChestECard,
    /// thirteen Platin, one Chest and ten Piece entries. Each PlayerPrefs key is spelled like its
    /// field with a leading capital.
    /// </summary>
    public void StreamantinU()
    {
        // The literal is identical to the method's own name, and each of the seven methods here
        // follows that pattern. Renaming one without the other breaks the match for anything that
        // compares currentLevel against these names.
        currentLevel = "StreamantinU";

        // Worked example: a stored 1 gives true, and an absent key returns the default 0, which
        // gives false. A stored 2 also gives false, because the test is == 1 rather than != 0.
        city2UWall1 = PlayerPrefs.GetInt("City2UWall1", 0) == 1;
        city2UWall2 = PlayerPrefs.GetInt("City2UWall2", 0) == 1;
        city2UWall3 = PlayerPrefs.GetInt("City2UWall3", 0) == 1;
        city2UWall4 = PlayerPrefs.GetInt("City2UWall4", 0) == 1;
        city2UWall5 = PlayerPrefs.GetInt("City2UWall5", 0) == 1;
        city2UWall6 = PlayerPrefs.GetInt("City2UWall6", 0) == 1;
        city2UWall7 = PlayerPrefs.GetInt("City2UWall7", 0) == 1;
        city2UWall8 = PlayerPrefs.GetInt("City2UWall8", 0) == 1;
        city2UWall9 = PlayerPrefs.GetInt("City2UWall9", 0) == 1;
        city2UWall10 = PlayerPrefs.GetInt("City2UWall10", 0) == 1;
        // The key string must match, case included, the key the flag was saved under. Otherwise
        // GetInt finds no entry, returns 0, and the flag silently reads as false with no error.
        city2UHealth1 = PlayerPrefs.GetInt("City2UHealth1", 0) == 1;
        city2UHealth2 = PlayerPrefs.GetInt("City2UHealth2", 0) == 1;
        city2UFly1 = PlayerPrefs.GetInt("City2UFly1", 0) == 1;
        city2UDaruma1 = PlayerPrefs.GetInt("City2UDaruma1", 0) == 1;
        city2UDaruma2 = PlayerPrefs.GetInt("City2UDaruma2", 0) == 1;
        city2UDaruma3 = PlayerPrefs.GetInt("City2UDaruma3", 0) == 1;
        city2UDaruma4 = PlayerPrefs.GetInt("City2UDaruma4", 0) == 1;
        city2UDaruma5 = PlayerPrefs.GetInt("City2UDaruma5", 0) == 1;
        city2UDaruma6 = PlayerPrefs.GetInt("City2UDaruma6", 0) == 1;
        city2UDaruma7 = PlayerPrefs.GetInt("City2UDaruma7", 0) == 1;
        // ChestECard keys are distinct from the plain Chest key read below. Each is stored and
        // loaded independently, so one being set says nothing about the other.
        city2UChestECard1 = PlayerPrefs.GetInt("City2UChestECard1", 0) == 1;
        city2UChestECard2 = PlayerPrefs.GetInt("City2UChestECard2", 0) == 1;
        city2UChestECard3 = PlayerPrefs.GetInt("City2UChestECard3", 0) == 1;
        city2UPlatin1 = PlayerPrefs.GetInt("City2UPlatin1", 0) == 1;
        city2UPlatin2 = PlayerPrefs.GetInt("City2UPlatin2", 0) == 1;
        city2UPlatin3 = PlayerPrefs.GetInt("City2UPlatin3", 0) == 1;
        city2UPlatin4 = PlayerPrefs.GetInt("City2UPlatin4", 0) == 1;
        city2UPlatin5 = PlayerPrefs.GetInt("City2UPlatin5", 0) == 1;
        city2UPlatin6 = PlayerPrefs.GetInt("City2UPlatin6", 0) == 1;
        city2UPlatin7 = PlayerPrefs.GetInt("City2UPlatin7", 0) == 1;
        city2UPlatin8 = PlayerPrefs.GetInt("City2UPlatin8", 0) == 1;
        city2UPlatin9 = PlayerPrefs.GetInt("City2UPlatin9", 0) == 1;
        city2UPlatin10 = PlayerPrefs.GetInt("City2UPlatin10", 0) == 1;
        city2UPlatin11 = PlayerPrefs.GetInt("City2UPlatin11", 0) == 1;
        city2UPlatin12 = PlayerPrefs.GetInt("City2UPlatin12", 0) == 1;
        city2UPlatin13 = PlayerPrefs.GetInt("City2UPlatin13", 0) == 1;
        // This level reads a single Chest key, whereas the U variants of cities 3, 4 and 5 read
        // Chest1 and Chest2.
        city2UChest1 = PlayerPrefs.GetInt("City2UChest1", 0) == 1;
        city2UPiece1 = PlayerPrefs.GetInt("City2UPiece1", 0) == 1;
        city2UPiece2 = PlayerPrefs.GetInt("City2UPiece2", 0) == 1;
        city2UPiece3 = PlayerPrefs.GetInt("City2UPiece3", 0) == 1;
        city2UPiece4 = PlayerPrefs.GetInt("City2UPiece4", 0) == 1;
        city2UPiece5 = PlayerPrefs.GetInt("City2UPiece5", 0) == 1;
        city2UPiece6 = PlayerPrefs.GetInt("City2UPiece6", 0) == 1;
        city2UPiece7 = PlayerPrefs.GetInt("City2UPiece7", 0) == 1;
        city2UPiece8 = PlayerPrefs.GetInt("City2UPiece8", 0) == 1;
        city2UPiece9 = PlayerPrefs.GetInt("City2UPiece9", 0) == 1;
        city2UPiece10 = PlayerPrefs.GetInt("City2UPiece10", 0) == 1;

        // Called last so that currentLevel and every flag above are already assigned when the
        // coroutine runs. Unity executes a coroutine's body synchronously inside StartCoroutine up
        // to its first yield, so assignments placed after this call would not be visible to that
        // first stretch.
        StartCoroutine(LoadNextLevel());
    }

    /// <summary>
    /// The S variant of city 3 reads 17 flags and, unlike the U variants, has no Wall group. Its
    /// groups are Fly, Wings, Ashtamangala, Platin, Chest and Piece.
    /// </summary>
    public void PitchonumS()
    {
        // Assigned before any PlayerPrefs read, matching the order used by every method in this
        // class, so the level name is set even at the point the flags are still loading.
        currentLevel = "PitchonumS";

        // Three Fly keys here against one in StreamantinU. Group sizes differ per level, so adding
        // an item means adding both a field elsewhere in the class and a matching read line here.
        city3SFly1 = PlayerPrefs.GetInt("City3SFly1", 0) == 1;
        city3SFly2 = PlayerPrefs.GetInt("City3SFly2", 0) == 1;
        city3SFly3 = PlayerPrefs.GetInt("City3SFly3", 0) == 1;
        // Wings is read only by this method among the level methods in this file.
        city3SWings1 = PlayerPrefs.GetInt("City3SWings1", 0) == 1;
        city3SAshtamangala1 = PlayerPrefs.GetInt("City3SAshtamangala1", 0) == 1;
        city3SAshtamangala2 = PlayerPrefs.GetInt("City3SAshtamangala2", 0) == 1;
        city3SAshtamangala3 = PlayerPrefs.GetInt("City3SAshtamangala3", 0) == 1;
        city3SAshtamangala4 = PlayerPrefs.GetInt("City3SAshtamangala4", 0) == 1;
        city3SAshtamangala5 = PlayerPrefs.GetInt("City3SAshtamangala5", 0) == 1;
        city3SPlatin1 = PlayerPrefs.GetInt("City3SPlatin1", 0) == 1;
        city3SPlatin2 = PlayerPrefs.GetInt("City3SPlatin2", 0) == 1;
        city3SChest1 = PlayerPrefs.GetInt("City3SChest1", 0) == 1;
        city3SPiece1 = PlayerPrefs.GetInt("City3SPiece1", 0) == 1;
        city3SPiece2 = PlayerPrefs.GetInt("City3SPiece2", 0) == 1;
        city3SPiece3 = PlayerPrefs.GetInt("City3SPiece3", 0) == 1;
        city3SPiece4 = PlayerPrefs.GetInt("City3SPiece4", 0) == 1;
        city3SPiece5 = PlayerPrefs.GetInt("City3SPiece5", 0) == 1;

        // Same hand-off as StreamantinU. No PlayerPrefs write happens in this method, so selecting
        // a level only reads saved state and never changes it.
        StartCoroutine(LoadNextLevel());
    }

    /// <summary>
    /// The U variant of city 3 reads 48 flags. Its groups are Wall, Carbon, Health, Daruma,
    /// ECardST, ChestECard, Platin, Chest and Piece, with no Fly or Ashtamangala entries.
    /// </summary>
    public void PitchonumU()
    {
        // The name is stored as a plain string. There is no check that the scene or data for it
        // exists before the coroutine is started.
        currentLevel = "PitchonumU";

        // Eight Wall keys for this level, numbered 1 to 8 without gaps. A key numbered 9 saved
        // elsewhere would not be loaded here.
        city3UWall1 = PlayerPrefs.GetInt("City3UWall1", 0) == 1;
        city3UWall2 = PlayerPrefs.GetInt("City3UWall2", 0) == 1;
        city3UWall3 = PlayerPrefs.GetInt("City3UWall3", 0) == 1;
        city3UWall4 = PlayerPrefs.GetInt("City3UWall4", 0) == 1;
        city3UWall5 = PlayerPrefs.GetInt("City3UWall5", 0) == 1;
        city3UWall6 = PlayerPrefs.GetInt("City3UWall6", 0) == 1;
        city3UWall7 = PlayerPrefs.GetInt("City3UWall7", 0) == 1;
        city3UWall8 = PlayerPrefs.GetInt("City3UWall8", 0) == 1;
        city3UCarbon1 = PlayerPrefs.GetInt("City3UCarbon1", 0) == 1;
        city3UHealth1 = PlayerPrefs.GetInt("City3UHealth1", 0) == 1;
        city3UHealth2 = PlayerPrefs.GetInt("City3UHealth2", 0) == 1;
        city3UHealth3 = PlayerPrefs.GetInt("City3UHealth3", 0) == 1;
        city3UDaruma1 = PlayerPrefs.GetInt("City3UDaruma1", 0) == 1;
        city3UDaruma2 = PlayerPrefs.GetInt("City3UDaruma2", 0) == 1;
        city3UDaruma3 = PlayerPrefs.GetInt("City3UDaruma3", 0) == 1;
        city3UDaruma4 = PlayerPrefs.GetInt("City3UDaruma4", 0) == 1;
        city3UDaruma5 = PlayerPrefs.GetInt("City3UDaruma5", 0) == 1;
        city3UDaruma6 = PlayerPrefs.GetInt("City3UDaruma6", 0) == 1;
        city3UDaruma7 = PlayerPrefs.GetInt("City3UDaruma7", 0) == 1;
        // ECardST1 is a single key, separate from the three ChestECard keys that follow.
        city3UECardST1 = PlayerPrefs.GetInt("City3UECardST1", 0) == 1;
        city3UChestECard1 = PlayerPrefs.GetInt("City3UChestECard1", 0) == 1;
        city3UChestECard2 = PlayerPrefs.GetInt("City3UChestECard2", 0) == 1;
        city3UChestECard3 = PlayerPrefs.GetInt("City3UChestECard3", 0) == 1;
        city3UPlatin1 = PlayerPrefs.GetInt("City3UPlatin1", 0) == 1;
        city3UPlatin2 = PlayerPrefs.GetInt("City3UPlatin2", 0) == 1;
        city3UPlatin3 = PlayerPrefs.GetInt("City3UPlatin3", 0) == 1;
        city3UPlatin4 = PlayerPrefs.GetInt("City3UPlatin4", 0) == 1;
        city3UPlatin5 = PlayerPrefs.GetInt("City3UPlatin5", 0) == 1;
        city3UPlatin6 = PlayerPrefs.GetInt("City3UPlatin6", 0) == 1;
        city3UPlatin7 = PlayerPrefs.GetInt("City3UPlatin7", 0) == 1;
        city3UPlatin8 = PlayerPrefs.GetInt("City3UPlatin8", 0) == 1;
        city3UPlatin9 = PlayerPrefs.GetInt("City3UPlatin9", 0) == 1;
        city3UPlatin10 = PlayerPrefs.GetInt("City3UPlatin10", 0) == 1;
        city3UPlatin11 = PlayerPrefs.GetInt("City3UPlatin11", 0) == 1;
        city3UPlatin12 = PlayerPrefs.GetInt("City3UPlatin12", 0) == 1;
        city3UPlatin13 = PlayerPrefs.GetInt("City3UPlatin13", 0) == 1;
        city3UChest1 = PlayerPrefs.GetInt("City3UChest1", 0) == 1;
        city3UChest2 = PlayerPrefs.GetInt("City3UChest2", 0) == 1;
        city3UPiece1 = PlayerPrefs.GetInt("City3UPiece1", 0) == 1;
        city3UPiece2 = PlayerPrefs.GetInt("City3UPiece2", 0) == 1;
        city3UPiece3 = PlayerPrefs.GetInt("City3UPiece3", 0) == 1;
        city3UPiece4 = PlayerPrefs.GetInt("City3UPiece4", 0) == 1;
        city3UPiece5 = PlayerPrefs.GetInt("City3UPiece5", 0) == 1;
        city3UPiece6 = PlayerPrefs.GetInt("City3UPiece6", 0) == 1;
        city3UPiece7 = PlayerPrefs.GetInt("City3UPiece7", 0) == 1;
        city3UPiece8 = PlayerPrefs.GetInt("City3UPiece8", 0) == 1;
        city3UPiece9 = PlayerPrefs.GetInt("City3UPiece9", 0) == 1;
        city3UPiece10 = PlayerPrefs.GetInt("City3UPiece10", 0) == 1;

        // Each call starts a new LoadNextLevel run. A run begun by an earlier call is not stopped
        // here, so two level methods called back to back leave two runs active.
        StartCoroutine(LoadNextLevel());
    }

    /// <summary>
    /// The S variant of city 4 reads 19 flags. It is the only level here with a FireFlame key, and
    /// the only S variant with an ECardST key.
    /// </summary>
    public void CongenitarS()
    {
        // Overwrites any name left by a previous call. currentLevel holds only the most recent
        // selection.
        currentLevel = "CongenitarS";

        // FireFlame has no numeric suffix, unlike every other key in this file. Both the field
        // name and the key string must keep that exact form.
        city4SFireFlame = PlayerPrefs.GetInt("City4SFireFlame", 0) == 1;
        city4SHealth1 = PlayerPrefs.GetInt("City4SHealth1", 0) == 1;
        city4SDaruma1 = PlayerPrefs.GetInt("City4SDaruma1", 0) == 1;
        city4SDaruma2 = PlayerPrefs.GetInt("City4SDaruma2", 0) == 1;
        city4SAshtamangala1 = PlayerPrefs.GetInt("City4SAshtamangala1", 0) == 1;
        city4SAshtamangala2 = PlayerPrefs.GetInt("City4SAshtamangala2", 0) == 1;
        city4SAshtamangala3 = PlayerPrefs.GetInt("City4SAshtamangala3", 0) == 1;
        city4SAshtamangala4 = PlayerPrefs.GetInt("City4SAshtamangala4", 0) == 1;
        city4SAshtamangala5 = PlayerPrefs.GetInt("City4SAshtamangala5", 0) == 1;
        // This level pairs one ECardST key with one ChestECard key. The U variants of cities 3 and
        // 5 also read ECardST1.
        city4SECardST1 = PlayerPrefs.GetInt("City4SECardST1", 0) == 1;
        city4SChestECard1 = PlayerPrefs.GetInt("City4SChestECard1", 0) == 1;
        city4SPlatin1 = PlayerPrefs.GetInt("City4SPlatin1", 0) == 1;
        city4SPlatin2 = PlayerPrefs.GetInt("City4SPlatin2", 0) == 1;
        city4SChest1 = PlayerPrefs.GetInt("City4SChest1", 0) == 1;
        city4SPiece1 = PlayerPrefs.GetInt("City4SPiece1", 0) == 1;
        city4SPiece2 = PlayerPrefs.GetInt("City4SPiece2", 0) == 1;
        city4SPiece3 = PlayerPrefs.GetInt("City4SPiece3", 0) == 1;
        city4SPiece4 = PlayerPrefs.GetInt("City4SPiece4", 0) == 1;
        city4SPiece5 = PlayerPrefs.GetInt("City4SPiece5", 0) == 1;

        // All 19 flags are final by this point, because the PlayerPrefs reads above are
        // synchronous.
        StartCoroutine(LoadNextLevel());
    }

    /// <summary>
    /// The U variant of city 4 reads 54 flags, the most of any method here, including fourteen Wall
    /// keys.
    /// </summary>
    public void CongenitarU()
    {
        // Set before the flags, as in the other methods. A maintainer reordering steps should keep
        // every assignment ahead of StartCoroutine.
        currentLevel = "CongenitarU";

        // Wall keys run from 1 to 14. Each index maps one-to-one to a field, so the field and the
        // string must be renamed together.
        city4UWall1 = PlayerPrefs.GetInt("City4UWall1", 0) == 1;
        city4UWall2 = PlayerPrefs.GetInt("City4UWall2", 0) == 1;
        city4UWall3 = PlayerPrefs.GetInt("City4UWall3", 0) == 1;
        city4UWall4 = PlayerPrefs.GetInt("City4UWall4", 0) == 1;
        city4UWall5 = PlayerPrefs.GetInt("City4UWall5", 0) == 1;
        city4UWall6 = PlayerPrefs.GetInt("City4UWall6", 0) == 1;
        city4UWall7 = PlayerPrefs.GetInt("City4UWall7", 0) == 1;
        city4UWall8 = PlayerPrefs.GetInt("City4UWall8", 0) == 1;
        city4UWall9 = PlayerPrefs.GetInt("City4UWall9", 0) == 1;
        city4UWall10 = PlayerPrefs.GetInt("City4UWall10", 0) == 1;
        city4UWall11 = PlayerPrefs.GetInt("City4UWall11", 0) == 1;
        city4UWall12 = PlayerPrefs.GetInt("City4UWall12", 0) == 1;
        city4UWall13 = PlayerPrefs.GetInt("City4UWall13", 0) == 1;
        city4UWall14 = PlayerPrefs.GetInt("City4UWall14", 0) == 1;
        city4UHealth1 = PlayerPrefs.GetInt("City4UHealth1", 0) == 1;
        city4UHealth2 = PlayerPrefs.GetInt("City4UHealth2", 0) == 1;
        city4UCarbon1 = PlayerPrefs.GetInt("City4UCarbon1", 0) == 1;
        // Three Fly keys appear here, against two in LoonatosU and one in StreamantinU.
        city4UFly1 = PlayerPrefs.GetInt("City4UFly1", 0) == 1;
        city4UFly2 = PlayerPrefs.GetInt("City4UFly2", 0) == 1;
        city4UFly3 = PlayerPrefs.GetInt("City4UFly3", 0) == 1;
        city4UDaruma1 = PlayerPrefs.GetInt("City4UDaruma1", 0) == 1;
        city4UDaruma2 = PlayerPrefs.GetInt("City4UDaruma2", 0) == 1;
        city4UDaruma3 = PlayerPrefs.GetInt("City4UDaruma3", 0) == 1;
        city4UDaruma4 = PlayerPrefs.GetInt("City4UDaruma4", 0) == 1;
        city4UDaruma5 = PlayerPrefs.GetInt("City4UDaruma5", 0) == 1;
        city4UDaruma6 = PlayerPrefs.GetInt("City4UDaruma6", 0) == 1;
        // Three ChestECard keys, the same count as StreamantinU and PitchonumU.
        city4UChestECard1 = PlayerPrefs.GetInt("City4UChestECard1", 0) == 1;
        city4UChestECard2 = PlayerPrefs.GetInt("City4UChestECard2", 0) == 1;
        city4UChestECard3 = PlayerPrefs.GetInt("City4UChestECard3", 0) == 1;
        city4UPlatin1 = PlayerPrefs.GetInt("City4UPlatin1", 0) == 1;
        city4UPlatin2 = PlayerPrefs.GetInt("City4UPlatin2", 0) == 1;
        city4UPlatin3 = PlayerPrefs.GetInt("City4UPlatin3", 0) == 1;
        city4UPlatin4 = PlayerPrefs.GetInt("City4UPlatin4", 0) == 1;
        city4UPlatin5 = PlayerPrefs.GetInt("City4UPlatin5", 0) == 1;
        city4UPlatin6 = PlayerPrefs.GetInt("City4UPlatin6", 0) == 1;
        city4UPlatin7 = PlayerPrefs.GetInt("City4UPlatin7", 0) == 1;
        city4UPlatin8 = PlayerPrefs.GetInt("City4UPlatin8", 0) == 1;
        city4UPlatin9 = PlayerPrefs.GetInt("City4UPlatin9", 0) == 1;
        city4UPlatin10 = PlayerPrefs.GetInt("City4UPlatin10", 0) == 1;
        city4UPlatin11 = PlayerPrefs.GetInt("City4UPlatin11", 0) == 1;
        city4UPlatin12 = PlayerPrefs.GetInt("City4UPlatin12", 0) == 1;
        city4UPlatin13 = PlayerPrefs.GetInt("City4UPlatin13", 0) == 1;
        city4UChest1 = PlayerPrefs.GetInt("City4UChest1", 0) == 1;
        city4UChest2 = PlayerPrefs.GetInt("City4UChest2", 0) == 1;
        city4UPiece1 = PlayerPrefs.GetInt("City4UPiece1", 0) == 1;
        city4UPiece2 = PlayerPrefs.GetInt("City4UPiece2", 0) == 1;
        city4UPiece3 = PlayerPrefs.GetInt("City4UPiece3", 0) == 1;
        city4UPiece4 = PlayerPrefs.GetInt("City4UPiece4", 0) == 1;
        city4UPiece5 = PlayerPrefs.GetInt("City4UPiece5", 0) == 1;
        city4UPiece6 = PlayerPrefs.GetInt("City4UPiece6", 0) == 1;
        city4UPiece7 = PlayerPrefs.GetInt("City4UPiece7", 0) == 1;
        city4UPiece8 = PlayerPrefs.GetInt("City4UPiece8", 0) == 1;
        city4UPiece9 = PlayerPrefs.GetInt("City4UPiece9", 0) == 1;
        city4UPiece10 = PlayerPrefs.GetInt("City4UPiece10", 0) == 1;

        // Starts the coroutine with the state assigned above. Anything LoadNextLevel reads from
        // these fields reflects the stored values as of this call.
        StartCoroutine(LoadNextLevel());
    }

    /// <summary>
    /// The S variant of city 5 reads 21 flags, including two ChestECard keys and three Platin keys.
    /// That is more than the other S variants in either group.
    /// </summary>
    public void LoonatosS()
    {
        // The string is case-sensitive in any equality comparison, so "LoonatosS" and "loonatosS"
        // are different values.
        currentLevel = "LoonatosS";

        // Health1 comes first here, whereas CongenitarS reads FireFlame first. Read order has no
        // effect on results, since each line assigns an independent field.
        city5SHealth1 = PlayerPrefs.GetInt("City5SHealth1", 0) == 1;
        city5SFly1 = PlayerPrefs.GetInt("City5SFly1", 0) == 1;
        city5SDaruma1 = PlayerPrefs.GetInt("City5SDaruma1", 0) == 1;
        city5SDaruma2 = PlayerPrefs.GetInt("City5SDaruma2", 0) == 1;
        city5SDaruma3 = PlayerPrefs.GetInt("City5SDaruma3", 0) == 1;
        city5SAshtamangala1 = PlayerPrefs.GetInt("City5SAshtamangala1", 0) == 1;
        city5SAshtamangala2 = PlayerPrefs.GetInt("City5SAshtamangala2", 0) == 1;
        city5SAshtamangala3 = PlayerPrefs.GetInt("City5SAshtamangala3", 0) == 1;
        city5SAshtamangala4 = PlayerPrefs.GetInt("City5SAshtamangala4", 0) == 1;
        city5SAshtamangala5 = PlayerPrefs.GetInt("City5SAshtamangala5", 0) == 1;
        city5SChestECard1 = PlayerPrefs.GetInt("City5SChestECard1", 0) == 1;
        city5SChestECard2 = PlayerPrefs.GetInt("City5SChestECard2", 0) == 1;
        city5SPlatin1 = PlayerPrefs.GetInt("City5SPlatin1", 0) == 1;
        city5SPlatin2 = PlayerPrefs.GetInt("City5SPlatin2", 0) == 1;
        city5SPlatin3 = PlayerPrefs.GetInt("City5SPlatin3", 0) == 1;
        city5SChest1 = PlayerPrefs.GetInt("City5SChest1", 0) == 1;
        city5SPiece1 = PlayerPrefs.GetInt("City5SPiece1", 0) == 1;
        city5SPiece2 = PlayerPrefs.GetInt("City5SPiece2", 0) == 1;
        city5SPiece3 = PlayerPrefs.GetInt("City5SPiece3", 0) == 1;
        city5SPiece4 = PlayerPrefs.GetInt("City5SPiece4", 0) == 1;
        city5SPiece5 = PlayerPrefs.GetInt("City5SPiece5", 0) == 1;

        // The hand-off is identical for all seven methods, so any change to how levels start
        // belongs in LoadNextLevel rather than in each method.
        StartCoroutine(LoadNextLevel());
    }

    /// <summary>
    /// The U variant of city 5 reads 45 flags. It is the only method here that reads a Life key.
    /// </summary>
    public void LoonatosU()
    {
        // Same naming rule as the other methods: the literal equals the method name.
        currentLevel = "LoonatosU";

        // Ten Wall keys, the same count as StreamantinU. Indices 1 to 10 each map to their own
        // field.
        city5UWall1 = PlayerPrefs.GetInt("City5UWall1", 0) == 1;
        city5UWall2 = PlayerPrefs.GetInt("City5UWall2", 0) == 1;
        city5UWall3 = PlayerPrefs.GetInt("City5UWall3", 0) == 1;
        city5UWall4 = PlayerPrefs.GetInt("City5UWall4", 0) == 1;
        city5UWall5 = PlayerPrefs.GetInt("City5UWall5", 0) == 1;
        city5UWall6 = PlayerPrefs.GetInt("City5UWall6", 0) == 1;
        city5UWall7 = PlayerPrefs.GetInt("City5UWall7", 0) == 1;
        city5UWall8 = PlayerPrefs.GetInt("City5UWall8", 0) == 1;
        city5UWall9 = PlayerPrefs.GetInt("City5UWall9", 0) == 1;
        city5UWall10 = PlayerPrefs.GetInt("City5UWall10", 0) == 1;
        city5UHealth1 = PlayerPrefs.GetInt("City5UHealth1", 0) == 1;
        city5UHealth2 = PlayerPrefs.GetInt("City5UHealth2", 0) == 1;
        // Life1 is read as a flag like the rest. A value of 1 makes the field true, and anything
        // else, including a missing key, makes it false.
        city5ULife1 = PlayerPrefs.GetInt("City5ULife1", 0) == 1;
        city5UFly1 = PlayerPrefs.GetInt("City5UFly1", 0) == 1;
        city5UFly2 = PlayerPrefs.GetInt("City5UFly2", 0) == 1;
        city5UDaruma1 = PlayerPrefs.GetInt("City5UDaruma1", 0) == 1;
        city5UDaruma2 = PlayerPrefs.GetInt("City5UDaruma2", 0) == 1;
        city5UDaruma3 = PlayerPrefs.GetInt("City5UDaruma3", 0) == 1;
        city5UDaruma4 = PlayerPrefs.GetInt("City5UDaruma4", 0) == 1;
        city5UDaruma5 = PlayerPrefs.GetInt("City5UDaruma5", 0) == 1;
        city5UECardST1 = PlayerPrefs.GetInt("City5UECardST1", 0) == 1;
        city5UChestECard1 = PlayerPrefs.GetInt("City5UChestECard1", 0) == 1;
        // Eleven Platin keys for this level, against thirteen in each of the other U variants.
        city5UPlatin1 = PlayerPrefs.GetInt("City5UPlatin1", 0) == 1;
        city5UPlatin2 = PlayerPrefs.GetInt("City5UPlatin2", 0) == 1;
        city5UPlatin3 = PlayerPrefs.GetInt("City5UPlatin3", 0) == 1;
        city5UPlatin4 = PlayerPrefs.GetInt("City5UPlatin4", 0) == 1;
        city5UPlatin5 = PlayerPrefs.GetInt("City5UPlatin5", 0) == 1;
        city5UPlatin6 = PlayerPrefs.GetInt("City5UPlatin6", 0) == 1;
        city5UPlatin7 = PlayerPrefs.GetInt("City5UPlatin7", 0) == 1;
        city5UPlatin8 = PlayerPrefs.GetInt("City5UPlatin8", 0) == 1;
        city5UPlatin9 = PlayerPrefs.GetInt("City5UPlatin9", 0) == 1;
        city5UPlatin10 = PlayerPrefs.GetInt("City5UPlatin10", 0) == 1;
        city5UPlatin11 = PlayerPrefs.GetInt("City5UPlatin11", 0) == 1;
        city5UChest1 = PlayerPrefs.GetInt("City5UChest1", 0) == 1;
        city5UChest2 = PlayerPrefs.GetInt("City5UChest2", 0) == 1;
        city5UPiece1 = PlayerPrefs.GetInt("City5UPiece1", 0) == 1;
        city5UPiece2 = PlayerPrefs.GetInt("City5UPiece2", 0) == 1;
        city5UPiece3 = PlayerPrefs.GetInt("City5UPiece3", 0) == 1;
        city5UPiece4 = PlayerPrefs.GetInt("City5UPiece4", 0) == 1;
        city5UPiece5 = PlayerPrefs.GetInt("City5UPiece5", 0) == 1;
        city5UPiece6 = PlayerPrefs.GetInt("City5UPiece6", 0) == 1;
        city5UPiece7 = PlayerPrefs.GetInt("City5UPiece7", 0) == 1;
        city5UPiece8 = PlayerPrefs.GetInt("City5UPiece8", 0) == 1;
        city5UPiece9 = PlayerPrefs.GetInt("City5UPiece9", 0) == 1;
        city5UPiece10 = PlayerPrefs.GetInt("City5UPiece10", 0) == 1;

        // Last step, after all 45 reads, so the coroutine starts with currentLevel and every flag
        // of this level already loaded.
        StartCoroutine(LoadNextLevel());
    }
}
