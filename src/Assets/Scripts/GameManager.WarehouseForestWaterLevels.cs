/*
 * Holds the GameManager's level-entry handlers. Each one names the scene in currentLevel, reloads
 * that level's pickup and progress flags from PlayerPrefs, and then starts the LoadNextLevel
 * coroutine. Warehouse2, Warehouse3 and Water are gated on keyWarehouse, totalECardST and
 * artificialGills. When a gate fails, the handler leaves currentLevel and the flags alone. Instead
 * it finds the "MapText" scene object and asks its MapManager to show a message. The flags and
 * currentLevel are always written before StartCoroutine, so the coroutine sees the new state from
 * its first step.
 */
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Ungated entry to Warehouse1. It overwrites 35 flags: 1 Fly, 1 Life, 5 Daruma, 3 ChestECard,
    /// 7 Platin, 3 Chest and 15 Piece. Any in-memory value that was never written back to
    /// PlayerPrefs is replaced by the stored one.
    /// </summary>
    public void Warehouse1()
    {
        // Set before the coroutine starts. StartCoroutine runs LoadNextLevel synchronously up to
        // its first yield, so anything it reads there already sees "Warehouse1".
        currentLevel = "Warehouse1";
        // Each key is the field name with its first letter capitalised. A missing key returns the
        // default 0, which reads as false. Only a stored 1 reads as true, so a stored 2 would also
        // give false.
        warehouse1Fly1 = PlayerPrefs.GetInt("Warehouse1Fly1", 0) == 1;
        warehouse1Life1 = PlayerPrefs.GetInt("Warehouse1Life1", 0) == 1;
        warehouse1Daruma1 = PlayerPrefs.GetInt("Warehouse1Daruma1", 0) == 1;
        warehouse1Daruma2 = PlayerPrefs.GetInt("Warehouse1Daruma2", 0) == 1;
        warehouse1Daruma3 = PlayerPrefs.GetInt("Warehouse1Daruma3", 0) == 1;
        warehouse1Daruma4 = PlayerPrefs.GetInt("Warehouse1Daruma4", 0) == 1;
        warehouse1Daruma5 = PlayerPrefs.GetInt("Warehouse1Daruma5", 0) == 1;
        warehouse1ChestECard1 = PlayerPrefs.GetInt("Warehouse1ChestECard1", 0) == 1;
        warehouse1ChestECard2 = PlayerPrefs.GetInt("Warehouse1ChestECard2", 0) == 1;
        warehouse1ChestECard3 = PlayerPrefs.GetInt("Warehouse1ChestECard3", 0) == 1;
        warehouse1Platin1 = PlayerPrefs.GetInt("Warehouse1Platin1", 0) == 1;
        warehouse1Platin2 = PlayerPrefs.GetInt("Warehouse1Platin2", 0) == 1;
        warehouse1Platin3 = PlayerPrefs.GetInt("Warehouse1Platin3", 0) == 1;
        warehouse1Platin4 = PlayerPrefs.GetInt("Warehouse1Platin4", 0) == 1;
        warehouse1Platin5 = PlayerPrefs.GetInt("Warehouse1Platin5", 0) == 1;
        warehouse1Platin6 = PlayerPrefs.GetInt("Warehouse1Platin6", 0) == 1;
        warehouse1Platin7 = PlayerPrefs.GetInt("Warehouse1Platin7", 0) == 1;
        // Chest flags use keys separate from the ChestECard keys above. Renaming either set breaks
        // the match with saved data under the old key.
        warehouse1Chest1 = PlayerPrefs.GetInt("Warehouse1Chest1", 0) == 1;
        warehouse1Chest2 = PlayerPrefs.GetInt("Warehouse1Chest2", 0) == 1;
        warehouse1Chest3 = PlayerPrefs.GetInt("Warehouse1Chest3", 0) == 1;
        warehouse1Piece1 = PlayerPrefs.GetInt("Warehouse1Piece1", 0) == 1;
        warehouse1Piece2 = PlayerPrefs.GetInt("Warehouse1Piece2", 0) == 1;
        warehouse1Piece3 = PlayerPrefs.GetInt("Warehouse1Piece3", 0) == 1;
        warehouse1Piece4 = PlayerPrefs.GetInt("Warehouse1Piece4", 0) == 1;
        warehouse1Piece5 = PlayerPrefs.GetInt("Warehouse1Piece5", 0) == 1;
        warehouse1Piece6 = PlayerPrefs.GetInt("Warehouse1Piece6", 0) == 1;
        warehouse1Piece7 = PlayerPrefs.GetInt("Warehouse1Piece7", 0) == 1;
        warehouse1Piece8 = PlayerPrefs.GetInt("Warehouse1Piece8", 0) == 1;
        warehouse1Piece9 = PlayerPrefs.GetInt("Warehouse1Piece9", 0) == 1;
        warehouse1Piece10 = PlayerPrefs.GetInt("Warehouse1Piece10", 0) == 1;
        warehouse1Piece11 = PlayerPrefs.GetInt("Warehouse1Piece11", 0) == 1;
        warehouse1Piece12 = PlayerPrefs.GetInt("Warehouse1Piece12", 0) == 1;
        warehouse1Piece13 = PlayerPrefs.GetInt("Warehouse1Piece13", 0) == 1;
        warehouse1Piece14 = PlayerPrefs.GetInt("Warehouse1Piece14", 0) == 1;
        warehouse1Piece15 = PlayerPrefs.GetInt("Warehouse1Piece15", 0) == 1;

        // Started only after all 35 reads, so the scene load never begins with a partly restored
        // Warehouse1 state.
        StartCoroutine(LoadNextLevel());
    }

    /// <summary>
    /// Loads Warehouse2 only when keyWarehouse is set. Otherwise it records the attempt and shows
    /// map text, with no scene change.
    /// </summary>
    public void Warehouse2()
    {
        // Nothing here reads keyWarehouse from PlayerPrefs. The field must already have been set
        // elsewhere before the player picks this level.
        if (keyWarehouse == true)
        {
            currentLevel = "Warehouse2";
            // This branch restores 35 flags: 1 Health, 7 Daruma, 2 ChestECard, 8 Platin, 2 Chest
            // and 15 Piece. It uses the same key naming and the same 0-means-false default as
            // Warehouse1.
            warehouse2Health1 = PlayerPrefs.GetInt("Warehouse2Health1", 0) == 1;
            warehouse2Daruma1 = PlayerPrefs.GetInt("Warehouse2Daruma1", 0) == 1;
            warehouse2Daruma2 = PlayerPrefs.GetInt("Warehouse2Daruma2", 0) == 1;
            warehouse2Daruma3 = PlayerPrefs.GetInt("Warehouse2Daruma3", 0) == 1;
            warehouse2Daruma4 = PlayerPrefs.GetInt("Warehouse2Daruma4", 0) == 1;
            warehouse2Daruma5 = PlayerPrefs.GetInt("Warehouse2Daruma5", 0) == 1;
            warehouse2Daruma6 = PlayerPrefs.GetInt("Warehouse2Daruma6", 0) == 1;
            warehouse2Daruma7 = PlayerPrefs.GetInt("Warehouse2Daruma7", 0) == 1;
            warehouse2ChestECard1 = PlayerPrefs.GetInt("Warehouse2ChestECard1", 0) == 1;
            warehouse2ChestECard2 = PlayerPrefs.GetInt("Warehouse2ChestECard2", 0) == 1;
            warehouse2Platin1 = PlayerPrefs.GetInt("Warehouse2Platin1", 0) == 1;
            warehouse2Platin2 = PlayerPrefs.GetInt("Warehouse2Platin2", 0) == 1;
            warehouse2Platin3 = PlayerPrefs.GetInt("Warehouse2Platin3", 0) == 1;
            warehouse2Platin4 = PlayerPrefs.GetInt("Warehouse2Platin4", 0) == 1;
            warehouse2Platin5 = PlayerPrefs.GetInt("Warehouse2Platin5", 0) == 1;
            warehouse2Platin6 = PlayerPrefs.GetInt("Warehouse2Platin6", 0) == 1;
            warehouse2Platin7 = PlayerPrefs.GetInt("Warehouse2Platin7", 0) == 1;
            warehouse2Platin8 = PlayerPrefs.GetInt("Warehouse2Platin8", 0) == 1;
            warehouse2Chest1 = PlayerPrefs.GetInt("Warehouse2Chest1", 0) == 1;
            warehouse2Chest2 = PlayerPrefs.GetInt("Warehouse2Chest2", 0) == 1;
            warehouse2Piece1 = PlayerPrefs.GetInt("Warehouse2Piece1", 0) == 1;
            warehouse2Piece2 = PlayerPrefs.GetInt("Warehouse2Piece2", 0) == 1;
            warehouse2Piece3 = PlayerPrefs.GetInt("Warehouse2Piece3", 0) == 1;
            warehouse2Piece4 = PlayerPrefs.GetInt("Warehouse2Piece4", 0) == 1;
            warehouse2Piece5 = PlayerPrefs.GetInt("Warehouse2Piece5", 0) == 1;
            warehouse2Piece6 = PlayerPrefs.GetInt("Warehouse2Piece6", 0) == 1;
            warehouse2Piece7 = PlayerPrefs.GetInt("Warehouse2Piece7", 0) == 1;
            warehouse2Piece8 = PlayerPrefs.GetInt("Warehouse2Piece8", 0) == 1;
            warehouse2Piece9 = PlayerPrefs.GetInt("Warehouse2Piece9", 0) == 1;
            warehouse2Piece10 = PlayerPrefs.GetInt("Warehouse2Piece10", 0) == 1;
            warehouse2Piece11 = PlayerPrefs.GetInt("Warehouse2Piece11", 0) == 1;
            warehouse2Piece12 = PlayerPrefs.GetInt("Warehouse2Piece12", 0) == 1;
            warehouse2Piece13 = PlayerPrefs.GetInt("Warehouse2Piece13", 0) == 1;
            warehouse2Piece14 = PlayerPrefs.GetInt("Warehouse2Piece14", 0) == 1;
            warehouse2Piece15 = PlayerPrefs.GetInt("Warehouse2Piece15", 0) == 1;

            // Reached only on the keyWarehouse branch. A refused entry never starts a load, and
            // currentLevel keeps its previous level name.
            StartCoroutine(LoadNextLevel());
        }
        else
        {
            // Set before the message is shown. Nothing in these handlers clears it, so it stays
            // true after one refused attempt, even once keyWarehouse later becomes true.
            pressedOnWarehouse2 = true;
            // Looked up by name on every refusal rather than cached. The scene must contain an
            // active object named "MapText" that carries a MapManager component for the message
            // call to succeed.
            GameObject mapText = GameObject.Find("MapText");
            // Warehouse2Text is chosen here because this branch only runs when keyWarehouse is
            // false. The other gated levels each call their own MapManager method.
            mapText.GetComponent<MapManager>().Warehouse2Text();
        }
    }

    /// <summary>
    /// Gated on a running count, not a flag. For example, totalECardST = 4 shows the map text,
    /// while 5 or more loads the level. Unlike the other levels, no flags are restored from
    /// PlayerPrefs on entry.
    /// </summary>
    public void Warehouse3()
    {
        // The comparison is ">=", so any count above five also passes. The count itself is not
        // changed by entering the level.
        if(totalECardST >= 5)
        {
            currentLevel = "Warehouse3";
            StartCoroutine(LoadNextLevel());
        }
        else
        {
            // Same per-call lookup of "MapText" as in Warehouse2. The same precondition holds: an
            // active object with that name and a MapManager component must exist in the scene.
            GameObject mapText = GameObject.Find("MapText");
            mapText.GetComponent<MapManager>().Warehouse3Text();
        }
    }

    /// <summary>
    /// Ungated boss entry. It restores only the single defeat flag, stored under
    /// "BossTankDefeated", which does not follow the level-name key pattern used for pickups.
    /// </summary>
    public void Warehouse2Boss()
    {
        currentLevel = "Warehouse2Boss";
        // An unsaved defeat reads as false here, because the stored default is 0.
        bossTankDefeated = PlayerPrefs.GetInt("BossTankDefeated", 0) == 1;
        StartCoroutine(LoadNextLevel());
    }

    /// <summary>
    /// Ungated entry to Forest. It restores 28 flags: 1 Life, 25 Piece, 1 Daruma and 1 Platin.
    /// </summary>
    public void Forest()
    {
        currentLevel = "Forest";
        // Forest keys have no level number, for example "ForestPiece1". Any tool that builds these
        // keys must drop the digit that the Warehouse keys carry.
        forestLife1 = PlayerPrefs.GetInt("ForestLife1", 0) == 1;
        forestPiece1 = PlayerPrefs.GetInt("ForestPiece1", 0) == 1;
        forestPiece2 = PlayerPrefs.GetInt("ForestPiece2", 0) == 1;
        forestPiece3 = PlayerPrefs.GetInt("ForestPiece3", 0) == 1;
        forestPiece4 = PlayerPrefs.GetInt("ForestPiece4", 0) == 1;
        forestPiece5 = PlayerPrefs.GetInt("ForestPiece5", 0) == 1;
        forestPiece6 = PlayerPrefs.GetInt("ForestPiece6", 0) == 1;
        forestPiece7 = PlayerPrefs.GetInt("ForestPiece7", 0) == 1;
        forestPiece8 = PlayerPrefs.GetInt("ForestPiece8", 0) == 1;
        forestPiece9 = PlayerPrefs.GetInt("ForestPiece9", 0) == 1;
        forestPiece10 = PlayerPrefs.GetInt("ForestPiece10", 0) == 1;
        forestPiece11 = PlayerPrefs.GetInt("ForestPiece11", 0) == 1;
        forestPiece12 = PlayerPrefs.GetInt("ForestPiece12", 0) == 1;
        forestPiece13 = PlayerPrefs.GetInt("ForestPiece13", 0) == 1;
        forestPiece14 = PlayerPrefs.GetInt("ForestPiece14", 0) == 1;
        forestPiece15 = PlayerPrefs.GetInt("ForestPiece15", 0) == 1;
        forestPiece16 = PlayerPrefs.GetInt("ForestPiece16", 0) == 1;
        forestPiece17 = PlayerPrefs.GetInt("ForestPiece17", 0) == 1;
        forestPiece18 = PlayerPrefs.GetInt("ForestPiece18", 0) == 1;
        forestPiece19 = PlayerPrefs.GetInt("ForestPiece19", 0) == 1;
        forestPiece20 = PlayerPrefs.GetInt("ForestPiece20", 0) == 1;
        forestPiece21 = PlayerPrefs.GetInt("ForestPiece21", 0) == 1;
        forestPiece22 = PlayerPrefs.GetInt("ForestPiece22", 0) == 1;
        forestPiece23 = PlayerPrefs.GetInt("ForestPiece23", 0) == 1;
        forestPiece24 = PlayerPrefs.GetInt("ForestPiece24", 0) == 1;
        forestPiece25 = PlayerPrefs.GetInt("ForestPiece25", 0) == 1;
        forestDaruma1 = PlayerPrefs.GetInt("ForestDaruma1", 0) == 1;
        forestPlatin1 = PlayerPrefs.GetInt("ForestPlatin1", 0) == 1;

        // Runs after all 28 reads, following the same order rule as the other levels.
        StartCoroutine(LoadNextLevel());
    }

    /// <summary>
    /// Water is entered only when artificialGills is true. The field is not reloaded here, so it
    /// must be set before this call.
    /// </summary>
    public void Water()
    {
        // On failure nothing below runs. The 120 Water flags keep whatever values they held, and
        // currentLevel is left unchanged.
        if(artificialGills == true)
        {
            // Named before the flags load. If LoadNextLevel reads currentLevel before its first
            // yield, it already sees "Water".
            currentLevel = "Water";
            // Ten wall flags come first. Their keys follow the same scheme, so an unsaved wall
            // reads as false.
            waterWall1 = PlayerPrefs.GetInt("WaterWall1", 0) == 1;
            waterWall2 = PlayerPrefs.GetInt("WaterWall2", 0) == 1;
            waterWall3 = PlayerPrefs.GetInt("WaterWall3", 0) == 1;
            waterWall4 = PlayerPrefs.GetInt("WaterWall4", 0) == 1;
            waterWall5 = PlayerPrefs.GetInt("WaterWall5", 0) == 1;
            waterWall6 = PlayerPrefs.GetInt("WaterWall6", 0) == 1;
            waterWall7 = PlayerPrefs.GetInt("WaterWall7", 0) == 1;
            waterWall8 = PlayerPrefs.GetInt("WaterWall8", 0) == 1;
            waterWall9 = PlayerPrefs.GetInt("WaterWall9", 0) == 1;
            waterWall10 = PlayerPrefs.GetInt("WaterWall10", 0) == 1;
            // Two Health flags are read here.
            waterHealth1 = PlayerPrefs.GetInt("WaterHealth1", 0) == 1;
            waterHealth2 = PlayerPrefs.GetInt("WaterHealth2", 0) == 1;
            // There are 65 Piece flags, WaterPiece1 through WaterPiece65. Adding a Piece66 needs a
            // matching field, a matching key and a new line here, because nothing loops over the
            // keys.
            waterPiece1 = PlayerPrefs.GetInt("WaterPiece1", 0) == 1;
            waterPiece2 = PlayerPrefs.GetInt("WaterPiece2", 0) == 1;
            waterPiece3 = PlayerPrefs.GetInt("WaterPiece3", 0) == 1;
            waterPiece4 = PlayerPrefs.GetInt("WaterPiece4", 0) == 1;
            waterPiece5 = PlayerPrefs.GetInt("WaterPiece5", 0) == 1;
            waterPiece6 = PlayerPrefs.GetInt("WaterPiece6", 0) == 1;
            waterPiece7 = PlayerPrefs.GetInt("WaterPiece7", 0) == 1;
            waterPiece8 = PlayerPrefs.GetInt("WaterPiece8", 0) == 1;
            waterPiece9 = PlayerPrefs.GetInt("WaterPiece9", 0) == 1;
            waterPiece10 = PlayerPrefs.GetInt("WaterPiece10", 0) == 1;
            waterPiece11 = PlayerPrefs.GetInt("WaterPiece11", 0) == 1;
            waterPiece12 = PlayerPrefs.GetInt("WaterPiece12", 0) == 1;
            waterPiece13 = PlayerPrefs.GetInt("WaterPiece13", 0) == 1;
            waterPiece14 = PlayerPrefs.GetInt("WaterPiece14", 0) == 1;
            waterPiece15 = PlayerPrefs.GetInt("WaterPiece15", 0) == 1;
            waterPiece16 = PlayerPrefs.GetInt("WaterPiece16", 0) == 1;
            waterPiece17 = PlayerPrefs.GetInt("WaterPiece17", 0) == 1;
            waterPiece18 = PlayerPrefs.GetInt("WaterPiece18", 0) == 1;
            waterPiece19 = PlayerPrefs.GetInt("WaterPiece19", 0) == 1;
            waterPiece20 = PlayerPrefs.GetInt("WaterPiece20", 0) == 1;
            waterPiece21 = PlayerPrefs.GetInt("WaterPiece21", 0) == 1;
            waterPiece22 = PlayerPrefs.GetInt("WaterPiece22", 0) == 1;
            waterPiece23 = PlayerPrefs.GetInt("WaterPiece23", 0) == 1;
            waterPiece24 = PlayerPrefs.GetInt("WaterPiece24", 0) == 1;
            waterPiece25 = PlayerPrefs.GetInt("WaterPiece25", 0) == 1;
            waterPiece26 = PlayerPrefs.GetInt("WaterPiece26", 0) == 1;
            waterPiece27 = PlayerPrefs.GetInt("WaterPiece27", 0) == 1;
            waterPiece28 = PlayerPrefs.GetInt("WaterPiece28", 0) == 1;
            waterPiece29 = PlayerPrefs.GetInt("WaterPiece29", 0) == 1;
            waterPiece30 = PlayerPrefs.GetInt("WaterPiece30", 0) == 1;
            waterPiece31 = PlayerPrefs.GetInt("WaterPiece31", 0) == 1;
            waterPiece32 = PlayerPrefs.GetInt("WaterPiece32", 0) == 1;
            waterPiece33 = PlayerPrefs.GetInt("WaterPiece33", 0) == 1;
            waterPiece34 = PlayerPrefs.GetInt("WaterPiece34", 0) == 1;
            waterPiece35 = PlayerPrefs.GetInt("WaterPiece35", 0) == 1;
            waterPiece36 = PlayerPrefs.GetInt("WaterPiece36", 0) == 1;
            waterPiece37 = PlayerPrefs.GetInt("WaterPiece37", 0) == 1;
            waterPiece38 = PlayerPrefs.GetInt("WaterPiece38", 0) == 1;
            waterPiece39 = PlayerPrefs.GetInt("WaterPiece39", 0) == 1;
            waterPiece40 = PlayerPrefs.GetInt("WaterPiece40", 0) == 1;
            waterPiece41 = PlayerPrefs.GetInt("WaterPiece41", 0) == 1;
            waterPiece42 = PlayerPrefs.GetInt("WaterPiece42", 0) == 1;
            waterPiece43 = PlayerPrefs.GetInt("WaterPiece43", 0) == 1;
            waterPiece44 = PlayerPrefs.GetInt("WaterPiece44", 0) == 1;
            waterPiece45 = PlayerPrefs.GetInt("WaterPiece45", 0) == 1;
            waterPiece46 = PlayerPrefs.GetInt("WaterPiece46", 0) == 1;
            waterPiece47 = PlayerPrefs.GetInt("WaterPiece47", 0) == 1;
            waterPiece48 = PlayerPrefs.GetInt("WaterPiece48", 0) == 1;
            waterPiece49 = PlayerPrefs.GetInt("WaterPiece49", 0) == 1;
            waterPiece50 = PlayerPrefs.GetInt("WaterPiece50", 0) == 1;
            waterPiece51 = PlayerPrefs.GetInt("WaterPiece51", 0) == 1;
            waterPiece52 = PlayerPrefs.GetInt("WaterPiece52", 0) == 1;
            waterPiece53 = PlayerPrefs.GetInt("WaterPiece53", 0) == 1;
            waterPiece54 = PlayerPrefs.GetInt("WaterPiece54", 0) == 1;
            waterPiece55 = PlayerPrefs.GetInt("WaterPiece55", 0) == 1;
            waterPiece56 = PlayerPrefs.GetInt("WaterPiece56", 0) == 1;
            waterPiece57 = PlayerPrefs.GetInt("WaterPiece57", 0) == 1;
            waterPiece58 = PlayerPrefs.GetInt("WaterPiece58", 0) == 1;
            waterPiece59 = PlayerPrefs.GetInt("WaterPiece59", 0) == 1;
            waterPiece60 = PlayerPrefs.GetInt("WaterPiece60", 0) == 1;
            waterPiece61 = PlayerPrefs.GetInt("WaterPiece61", 0) == 1;
            waterPiece62 = PlayerPrefs.GetInt("WaterPiece62", 0) == 1;
            waterPiece63 = PlayerPrefs.GetInt("WaterPiece63", 0) == 1;
            waterPiece64 = PlayerPrefs.GetInt("WaterPiece64", 0) == 1;
            waterPiece65 = PlayerPrefs.GetInt("WaterPiece65", 0) == 1;
            // Two Daruma flags come next, then 41 Platin flags. That brings the Water total to 10
            // + 2 + 65 + 2 + 41 = 120 reads per entry.
            waterDaruma1 = PlayerPrefs.GetInt("WaterDaruma1", 0) == 1;
            waterDaruma2 = PlayerPrefs.GetInt("WaterDaruma2", 0) == 1;
            // The numbering runs from 1 to 41 with no gaps. A save written under a key outside
            // this range is never read back.
            waterPlatin1 = PlayerPrefs.GetInt("WaterPlatin1", 0) == 1;
            waterPlatin2 = PlayerPrefs.GetInt("WaterPlatin2", 0) == 1;
            waterPlatin3 = PlayerPrefs.GetInt("WaterPlatin3", 0) == 1;
            waterPlatin4 = PlayerPrefs.GetInt("WaterPlatin4", 0) == 1;
            waterPlatin5 = PlayerPrefs.GetInt("WaterPlatin5", 0) == 1;
            waterPlatin6 = PlayerPrefs.GetInt("WaterPlatin6", 0) == 1;
            waterPlatin7 = PlayerPrefs.GetInt("WaterPlatin7", 0) == 1;
            waterPlatin8 = PlayerPrefs.GetInt("WaterPlatin8", 0) == 1;
            waterPlatin9 = PlayerPrefs.GetInt("WaterPlatin9", 0) == 1;
            waterPlatin10 = PlayerPrefs.GetInt("WaterPlatin10", 0) == 1;
            waterPlatin11 = PlayerPrefs.GetInt("WaterPlatin11", 0) == 1;
            waterPlatin12 = PlayerPrefs.GetInt("WaterPlatin12", 0) == 1;
            waterPlatin13 = PlayerPrefs.GetInt("WaterPlatin13", 0) == 1;
            waterPlatin14 = PlayerPrefs.GetInt("WaterPlatin14", 0) == 1;
            waterPlatin15 = PlayerPrefs.GetInt("WaterPlatin15", 0) == 1;
            waterPlatin16 = PlayerPrefs.GetInt("WaterPlatin16", 0) == 1;
            waterPlatin17 = PlayerPrefs.GetInt("WaterPlatin17", 0) == 1;
            waterPlatin18 = PlayerPrefs.GetInt("WaterPlatin18", 0) == 1;
            waterPlatin19 = PlayerPrefs.GetInt("WaterPlatin19", 0) == 1;
            waterPlatin20 = PlayerPrefs.GetInt("WaterPlatin20", 0) == 1;
            waterPlatin21 = PlayerPrefs.GetInt("WaterPlatin21", 0) == 1;
            waterPlatin22 = PlayerPrefs.GetInt("WaterPlatin22", 0) == 1;
            waterPlatin23 = PlayerPrefs.GetInt("WaterPlatin23", 0) == 1;
            waterPlatin24 = PlayerPrefs.GetInt("WaterPlatin24", 0) == 1;
            waterPlatin25 = PlayerPrefs.GetInt("WaterPlatin25", 0) == 1;
            waterPlatin26 = PlayerPrefs.GetInt("WaterPlatin26", 0) == 1;
            waterPlatin27 = PlayerPrefs.GetInt("WaterPlatin27", 0) == 1;
            waterPlatin28 = PlayerPrefs.GetInt("WaterPlatin28", 0) == 1;
            waterPlatin29 = PlayerPrefs.GetInt("WaterPlatin29", 0) == 1;
            waterPlatin30 = PlayerPrefs.GetInt("WaterPlatin30", 0) == 1;
            waterPlatin31 = PlayerPrefs.GetInt("WaterPlatin31", 0) == 1;
            waterPlatin32 = PlayerPrefs.GetInt("WaterPlatin32", 0) == 1;
            waterPlatin33 = PlayerPrefs.GetInt("WaterPlatin33", 0) == 1;
            waterPlatin34 = PlayerPrefs.GetInt("WaterPlatin34", 0) == 1;
            waterPlatin35 = PlayerPrefs.GetInt("WaterPlatin35", 0) == 1;
            waterPlatin36 = PlayerPrefs.GetInt("WaterPlatin36", 0) == 1;
            waterPlatin37 = PlayerPrefs.GetInt("WaterPlatin37", 0) == 1;
            waterPlatin38 = PlayerPrefs.GetInt("WaterPlatin38", 0) == 1;
            waterPlatin39 = PlayerPrefs.GetInt("WaterPlatin39", 0) == 1;
            waterPlatin40 = PlayerPrefs.GetInt("WaterPlatin40", 0) == 1;
            waterPlatin41 = PlayerPrefs.GetInt("WaterPlatin41", 0) == 1;

            // Only reached on the artificialGills branch, after all 120 reads.
            StartCoroutine(LoadNextLevel());
        }
        else
        {
            // Same "MapText" lookup and MapManager precondition as the Warehouse handlers.
            GameObject mapText = GameObject.Find("MapText");
            // Shows the Water-specific message. Unlike Warehouse2, no "pressed" field is recorded
            // for this refusal.
            mapText.GetComponent<MapManager>().WaterText();
        }
    }

    /// <summary>
    /// Ungated, like Warehouse2Boss. It restores only the seahorse defeat flag from the key
    /// "BossSeahorseDefeated" before loading.
    /// </summary>
    public void WaterBoss()
    {
        currentLevel = "WaterBoss";
        bossSeahorseDefeated = PlayerPrefs.GetInt("BossSeahorseDefeated", 0) == 1;
        // Started after the single read, so the boss scene can use the restored
        // bossSeahorseDefeated from its first frame.
        StartCoroutine(LoadNextLevel());
    }
}
