/*
 * Switches the game to one level at a time in the cave-to-sky-ship stretch of the map. Each public
 * method records the level name in currentLevel, restores that level's saved flags from
 * PlayerPrefs into GameManager fields, and then starts the LoadNextLevel coroutine. SkyTower, Sky
 * and SkyShip check a progress flag first; if it is false they only ask the MapManager on the
 * "MapText" object to show a message, and neither currentLevel nor any level flag changes. All
 * fields are assigned before the coroutine starts, so anything LoadNextLevel reads from them
 * already holds the new values.
 */
using UnityEngine;

// GameManager manages variables related to Game Controls and Game Events


public partial class GameManager : MonoBehaviour{

      // Cave Section

      //Load the Level Cave
      public void Cave(){

        // Set before the flags are read and before LoadNextLevel starts, so the name is already
        // current when the coroutine runs.
        currentLevel = "Cave";

        //Load the game Cave state with the PlayerPrefs

      femaleUsedTeleport = PlayerPrefs.GetInt("FemaleUsedTeleport") == 1;
      // Every flag is stored as an int where exactly 1 means true. GetInt returns 0 for a key that
      // was never saved, so a missing key reads as false, and so does any other stored value such
      // as 2.
      femaleChatCave = PlayerPrefs.GetInt("FemaleChatCave") == 1;
      femaleChatCave2 = PlayerPrefs.GetInt("FemaleChatCave2") == 1;
      // A flag whose key starts with "Forest" is restored here along with the cave flags, so it is
      // refreshed each time this level is entered.
      gargoyleFChatForest = PlayerPrefs.GetInt("GargoyleFChatForest") == 1;

      // Fifteen wall flags, CaveWall1 through CaveWall15; each field name matches its key, for
      // example key "CaveWall3" holding 1 sets caveWall3 to true.
      caveWall1 = PlayerPrefs.GetInt("CaveWall1") == 1;
      caveWall2 = PlayerPrefs.GetInt("CaveWall2") == 1;
      caveWall3 = PlayerPrefs.GetInt("CaveWall3") == 1;
      caveWall4 = PlayerPrefs.GetInt("CaveWall4") == 1;
      caveWall5 = PlayerPrefs.GetInt("CaveWall5") == 1;
      caveWall6 = PlayerPrefs.GetInt("CaveWall6") == 1;
      caveWall7 = PlayerPrefs.GetInt("CaveWall7") == 1;
      caveWall8 = PlayerPrefs.GetInt("CaveWall8") == 1;
      caveWall9 = PlayerPrefs.GetInt("CaveWall9") == 1;
      caveWall10 = PlayerPrefs.GetInt("CaveWall10") == 1;
      caveWall11 = PlayerPrefs.GetInt("CaveWall11") == 1;
      caveWall12 = PlayerPrefs.GetInt("CaveWall12") == 1;
      caveWall13 = PlayerPrefs.GetInt("CaveWall13") == 1;
      caveWall14 = PlayerPrefs.GetInt("CaveWall14") == 1;
      caveWall15 = PlayerPrefs.GetInt("CaveWall15") == 1;

      // Single pickups: two health flags and one each for life, fly and wings.
      caveHealth1 = PlayerPrefs.GetInt("CaveHealth1") == 1;
      caveHealth2 = PlayerPrefs.GetInt("CaveHealth2") == 1;
      caveLife1 = PlayerPrefs.GetInt("CaveLife1") == 1;
      caveFly1 = PlayerPrefs.GetInt("CaveFly1") == 1;
      caveWings1 = PlayerPrefs.GetInt("CaveWings1") == 1;

      // Seven daruma flags, CaveDaruma1 to CaveDaruma7.
      caveDaruma1 = PlayerPrefs.GetInt("CaveDaruma1") == 1;
      caveDaruma2 = PlayerPrefs.GetInt("CaveDaruma2") == 1;
      caveDaruma3 = PlayerPrefs.GetInt("CaveDaruma3") == 1;
      caveDaruma4 = PlayerPrefs.GetInt("CaveDaruma4") == 1;
      caveDaruma5 = PlayerPrefs.GetInt("CaveDaruma5") == 1;
      caveDaruma6 = PlayerPrefs.GetInt("CaveDaruma6") == 1;
      caveDaruma7 = PlayerPrefs.GetInt("CaveDaruma7") == 1;

      // Five ECard chest flags, kept apart from the five plain chest flags read below.
      caveChestECard1 = PlayerPrefs.GetInt("CaveChestECard1") == 1;
      caveChestECard2 = PlayerPrefs.GetInt("CaveChestECard2") == 1;
      caveChestECard3 = PlayerPrefs.GetInt("CaveChestECard3") == 1;
      caveChestECard4 = PlayerPrefs.GetInt("CaveChestECard4") == 1;
      caveChestECard5 = PlayerPrefs.GetInt("CaveChestECard5") == 1;

      // Twenty platin flags, CavePlatin1 to CavePlatin20.
      cavePlatin1 = PlayerPrefs.GetInt("CavePlatin1") == 1;
      cavePlatin2 = PlayerPrefs.GetInt("CavePlatin2") == 1;
      cavePlatin3 = PlayerPrefs.GetInt("CavePlatin3") == 1;
      cavePlatin4 = PlayerPrefs.GetInt("CavePlatin4") == 1;
      cavePlatin5 = PlayerPrefs.GetInt("CavePlatin5") == 1;
      cavePlatin6 = PlayerPrefs.GetInt("CavePlatin6") == 1;
      cavePlatin7 = PlayerPrefs.GetInt("CavePlatin7") == 1;
      cavePlatin8 = PlayerPrefs.GetInt("CavePlatin8") == 1;
      cavePlatin9 = PlayerPrefs.GetInt("CavePlatin9") == 1;
      cavePlatin10 = PlayerPrefs.GetInt("CavePlatin10") == 1;
      cavePlatin11 = PlayerPrefs.GetInt("CavePlatin11") == 1;
      cavePlatin12 = PlayerPrefs.GetInt("CavePlatin12") == 1;
      cavePlatin13 = PlayerPrefs.GetInt("CavePlatin13") == 1;
      cavePlatin14 = PlayerPrefs.GetInt("CavePlatin14") == 1;
      cavePlatin15 = PlayerPrefs.GetInt("CavePlatin15") == 1;
      cavePlatin16 = PlayerPrefs.GetInt("CavePlatin16") == 1;
      cavePlatin17 = PlayerPrefs.GetInt("CavePlatin17") == 1;
      cavePlatin18 = PlayerPrefs.GetInt("CavePlatin18") == 1;
      cavePlatin19 = PlayerPrefs.GetInt("CavePlatin19") == 1;
      cavePlatin20 = PlayerPrefs.GetInt("CavePlatin20") == 1;

      // Five plain chest flags.
      caveChest1 = PlayerPrefs.GetInt("CaveChest1") == 1;
      caveChest2 = PlayerPrefs.GetInt("CaveChest2") == 1;
      caveChest3 = PlayerPrefs.GetInt("CaveChest3") == 1;
      caveChest4 = PlayerPrefs.GetInt("CaveChest4") == 1;
      caveChest5 = PlayerPrefs.GetInt("CaveChest5") == 1;

      // Thirty piece flags, the largest group in this level; adding a piece means adding both a
      // field and a key here.
      cavePiece1 = PlayerPrefs.GetInt("CavePiece1") == 1;
      cavePiece2 = PlayerPrefs.GetInt("CavePiece2") == 1;
      cavePiece3 = PlayerPrefs.GetInt("CavePiece3") == 1;
      cavePiece4 = PlayerPrefs.GetInt("CavePiece4") == 1;
      cavePiece5 = PlayerPrefs.GetInt("CavePiece5") == 1;
      cavePiece6 = PlayerPrefs.GetInt("CavePiece6") == 1;
      cavePiece7 = PlayerPrefs.GetInt("CavePiece7") == 1;
      cavePiece8 = PlayerPrefs.GetInt("CavePiece8") == 1;
      cavePiece9 = PlayerPrefs.GetInt("CavePiece9") == 1;
      cavePiece10 = PlayerPrefs.GetInt("CavePiece10") == 1;
      cavePiece11 = PlayerPrefs.GetInt("CavePiece11") == 1;
      cavePiece12 = PlayerPrefs.GetInt("CavePiece12") == 1;
      cavePiece13 = PlayerPrefs.GetInt("CavePiece13") == 1;
      cavePiece14 = PlayerPrefs.GetInt("CavePiece14") == 1;
      cavePiece15 = PlayerPrefs.GetInt("CavePiece15") == 1;
      cavePiece16 = PlayerPrefs.GetInt("CavePiece16") == 1;
      cavePiece17 = PlayerPrefs.GetInt("CavePiece17") == 1;
      cavePiece18 = PlayerPrefs.GetInt("CavePiece18") == 1;
      cavePiece19 = PlayerPrefs.GetInt("CavePiece19") == 1;
      cavePiece20 = PlayerPrefs.GetInt("CavePiece20") == 1;
      cavePiece21 = PlayerPrefs.GetInt("CavePiece21") == 1;
      cavePiece22 = PlayerPrefs.GetInt("CavePiece22") == 1;
      cavePiece23 = PlayerPrefs.GetInt("CavePiece23") == 1;
      cavePiece24 = PlayerPrefs.GetInt("CavePiece24") == 1;
      cavePiece25 = PlayerPrefs.GetInt("CavePiece25") == 1;
      cavePiece26 = PlayerPrefs.GetInt("CavePiece26") == 1;
      cavePiece27 = PlayerPrefs.GetInt("CavePiece27") == 1;
      cavePiece28 = PlayerPrefs.GetInt("CavePiece28") == 1;
      cavePiece29 = PlayerPrefs.GetInt("CavePiece29") == 1;
      cavePiece30 = PlayerPrefs.GetInt("CavePiece30") == 1;



        // Started only after every cave flag above has been assigned.
        StartCoroutine(LoadNextLevel());

      }

      //Boss Gargoyle 2 Section

      //Load the Level BossGargoyle 2
      public void CaveBoss(){

        // The boss levels take no progress check and can always load.
        currentLevel = "CaveBoss";

        //Load the game CaveBoss state with the PlayerPrefs

        bossGargoyle2Defeated = PlayerPrefs.GetInt("BossGargoyle2Defeated") == 1;

        // Only the single defeated flag is restored before the level loads.
        StartCoroutine(LoadNextLevel());

      }

      // Lab Section

      //Load the Level Lab
        public void Lab(){

        // The lab reads fewer groups than the cave: health, life, wings, eight darumas, one ECard
        // chest, twelve platins, one chest and five pieces, with no wall or fly flags.
        currentLevel = "Lab";

        //Load the game Lab state with the PlayerPrefs

        labHealth1 = PlayerPrefs.GetInt("LabHealth1") == 1;
        labHealth2 = PlayerPrefs.GetInt("LabHealth2") == 1;
        labLife1 = PlayerPrefs.GetInt("LabLife1") == 1;
        labWings1 = PlayerPrefs.GetInt("LabWings1") == 1;

        // Eight daruma flags, one more than the cave has.
        labDaruma1 = PlayerPrefs.GetInt("LabDaruma1") == 1;
        labDaruma2 = PlayerPrefs.GetInt("LabDaruma2") == 1;
        labDaruma3 = PlayerPrefs.GetInt("LabDaruma3") == 1;
        labDaruma4 = PlayerPrefs.GetInt("LabDaruma4") == 1;
        labDaruma5 = PlayerPrefs.GetInt("LabDaruma5") == 1;
        labDaruma6 = PlayerPrefs.GetInt("LabDaruma6") == 1;
        labDaruma7 = PlayerPrefs.GetInt("LabDaruma7") == 1;
        labDaruma8 = PlayerPrefs.GetInt("LabDaruma8") == 1;

        // Only one ECard chest key exists for the lab.
        labChestECard1 = PlayerPrefs.GetInt("LabChestECard1") == 1;

        // Twelve platin flags, LabPlatin1 to LabPlatin12.
        labPlatin1 = PlayerPrefs.GetInt("LabPlatin1") == 1;
        labPlatin2 = PlayerPrefs.GetInt("LabPlatin2") == 1;
        labPlatin3 = PlayerPrefs.GetInt("LabPlatin3") == 1;
        labPlatin4 = PlayerPrefs.GetInt("LabPlatin4") == 1;
        labPlatin5 = PlayerPrefs.GetInt("LabPlatin5") == 1;
        labPlatin6 = PlayerPrefs.GetInt("LabPlatin6") == 1;
        labPlatin7 = PlayerPrefs.GetInt("LabPlatin7") == 1;
        labPlatin8 = PlayerPrefs.GetInt("LabPlatin8") == 1;
        labPlatin9 = PlayerPrefs.GetInt("LabPlatin9") == 1;
        labPlatin10 = PlayerPrefs.GetInt("LabPlatin10") == 1;
        labPlatin11 = PlayerPrefs.GetInt("LabPlatin11") == 1;
        labPlatin12 = PlayerPrefs.GetInt("LabPlatin12") == 1;

        // One plain chest flag.
        labChest1 = PlayerPrefs.GetInt("LabChest1") == 1;

        // Five piece flags.
        labPiece1 = PlayerPrefs.GetInt("LabPiece1") == 1;
        labPiece2 = PlayerPrefs.GetInt("LabPiece2") == 1;
        labPiece3 = PlayerPrefs.GetInt("LabPiece3") == 1;
        labPiece4 = PlayerPrefs.GetInt("LabPiece4") == 1;
        labPiece5 = PlayerPrefs.GetInt("LabPiece5") == 1;

        // Started after all lab flags are set.
        StartCoroutine(LoadNextLevel());

      }

    //Boss Police Section

    //Load the Level Boss Police
      public void LabBoss(){

        // Restores both the defeated flag and the workstation flag before loading.
        currentLevel = "LabBoss";

        //Load the game LabBoss state with the PlayerPrefs

        bossPoliceDefeated = PlayerPrefs.GetInt("BossPoliceDefeated") == 1;
        // Read with the same rule as the other flags: only a stored 1 means the workstations are
        // off.
        labBossWorkstationsOff = PlayerPrefs.GetInt("LabBossWorkstationsOff") ==1;


        // No progress check guards this level.
        StartCoroutine(LoadNextLevel());

      }

      //SkyTower Section

      public void SkyTower(){

      // Gate on the in-memory gloves field, not on a fresh PlayerPrefs read; if it is false, no
      // flags are read and no level loads.
      if(gloves){

        // Assigned only inside the gated branch, so a refused attempt leaves the previous level
        // name in place.
        currentLevel = "SkyTower";

        //Load the game SkyTower state with the PlayerPrefs

        skyTowerDaruma1 = PlayerPrefs.GetInt("SkyTowerDaruma1") == 1;
        // Seven daruma flags and ten platin flags; the tower has no chest, piece or health keys
        // here.
        skyTowerDaruma2 = PlayerPrefs.GetInt("SkyTowerDaruma2") == 1;
        skyTowerDaruma3 = PlayerPrefs.GetInt("SkyTowerDaruma3") == 1;
        skyTowerDaruma4 = PlayerPrefs.GetInt("SkyTowerDaruma4") == 1;
        skyTowerDaruma5 = PlayerPrefs.GetInt("SkyTowerDaruma5") == 1;
        skyTowerDaruma6 = PlayerPrefs.GetInt("SkyTowerDaruma6") == 1;
        skyTowerDaruma7 = PlayerPrefs.GetInt("SkyTowerDaruma7") == 1;

        skyTowerPlatin1 = PlayerPrefs.GetInt("SkyTowerPlatin1") == 1;
        skyTowerPlatin2 = PlayerPrefs.GetInt("SkyTowerPlatin2") == 1;
        skyTowerPlatin3 = PlayerPrefs.GetInt("SkyTowerPlatin3") == 1;
        skyTowerPlatin4 = PlayerPrefs.GetInt("SkyTowerPlatin4") == 1;
        skyTowerPlatin5 = PlayerPrefs.GetInt("SkyTowerPlatin5") == 1;
        skyTowerPlatin6 = PlayerPrefs.GetInt("SkyTowerPlatin6") == 1;
        skyTowerPlatin7 = PlayerPrefs.GetInt("SkyTowerPlatin7") == 1;
        skyTowerPlatin8 = PlayerPrefs.GetInt("SkyTowerPlatin8") == 1;
        skyTowerPlatin9 = PlayerPrefs.GetInt("SkyTowerPlatin9") == 1;
        skyTowerPlatin10 = PlayerPrefs.GetInt("SkyTowerPlatin10") == 1;

        // Reached only when gloves is true.
        StartCoroutine(LoadNextLevel());

      } else {

        // GameObject.Find returns only active objects, so a "MapText" object carrying a MapManager
        // component must be active in the scene for the next call to work.
        GameObject myText = GameObject.Find("MapText");
        // Shows the tower message in place of loading the level.
        myText.GetComponent<MapManager>().SkyTowerText();

      }

      }

       //SkyTowerBoss Section

        // Load the boss Gargoyle3

        public void SkyTowerBoss(){

        // towerCallPlatform is set to false on every entry and is not read from PlayerPrefs.
        currentLevel = "SkyTowerBoss";

        //Load the game BossGargoyle3 state with the PlayerPrefs

        towerCallPlatform = false;

        // Read before the night check below, which depends on it.
        bossGargoyle3Defeated = PlayerPrefs.GetInt("BossGargoyle3Defeated") == 1;

        // The fist flag is restored together with the boss state.
        fist = PlayerPrefs.GetInt("Fist") == 1;

          // Decides the night state from the freshly read defeated flag.
          if(bossGargoyle3Defeated != true){

            // Only sets night to true; when the boss is already defeated this method leaves night
            // with whatever value it had.
            night = true;

          }

          // Started after the platform reset, the defeated flag, fist and night are all settled.
          StartCoroutine(LoadNextLevel());

      }

      //Sky Section

      //Load the game Sky state with the PlayerPrefs

      public void Sky(){

      // Gate on the in-memory defeated flag, which holds whatever was last assigned to it, for
      // example by SkyTowerBoss; this method does not reread it from PlayerPrefs.
      if (bossGargoyle3Defeated){

        // Set only when the gate passes.
        currentLevel = "Sky";

        // Load the game Sky state with the PlayerPrefs

        skyFly1 = PlayerPrefs.GetInt("SkyFly1") == 1;
        // Three fly flags, three daruma flags and eight platin flags make up the whole sky state.
        skyFly2 = PlayerPrefs.GetInt("SkyFly2") == 1;
        skyFly3 = PlayerPrefs.GetInt("SkyFly3") == 1;

        skyDaruma1 = PlayerPrefs.GetInt("SkyDaruma1") == 1;
        skyDaruma2 = PlayerPrefs.GetInt("SkyDaruma2") == 1;
        skyDaruma3 = PlayerPrefs.GetInt("SkyDaruma3") == 1;

        skyPlatin1 = PlayerPrefs.GetInt("SkyPlatin1") == 1;
        skyPlatin2 = PlayerPrefs.GetInt("SkyPlatin2") == 1;
        skyPlatin3 = PlayerPrefs.GetInt("SkyPlatin3") == 1;
        skyPlatin4 = PlayerPrefs.GetInt("SkyPlatin4") == 1;
        skyPlatin5 = PlayerPrefs.GetInt("SkyPlatin5") == 1;
        skyPlatin6 = PlayerPrefs.GetInt("SkyPlatin6") == 1;
        skyPlatin7 = PlayerPrefs.GetInt("SkyPlatin7") == 1;
        skyPlatin8 = PlayerPrefs.GetInt("SkyPlatin8") == 1;

        // Reached only after the boss flag check passes.
        StartCoroutine(LoadNextLevel());

      } else {

        // Same lookup as in SkyTower, with the same need for an active "MapText" object with a
        // MapManager.
        GameObject myText = GameObject.Find("MapText");
        // Shows the cloud message, and the level stays unloaded.
        myText.GetComponent<MapManager>().CloudText();

      }

      }

      //SkyShip Section

      //Load the game SkyShip state with the PlayerPrefs

      public void SkyShip(){

      // Gate on the in-memory skyShipActivated field; if it is false, nothing below runs except
      // the map message.
      if (skyShipActivated){

        // Assigned only when the ship is activated.
        currentLevel = "SkyShip";

       //Load the game SkyShip state with the PlayerPrefs
       /* skyShipActivated is already loaded
            with the game Sky state */

        skyShipHealth1 = PlayerPrefs.GetInt("SkyShipHealth1") == 1;
        // Two health flags, then a carbon flag and two life flags.
        skyShipHealth2 = PlayerPrefs.GetInt("SkyShipHealth2") == 1;

        skyShipCarbon1 = PlayerPrefs.GetInt("SkyShipCarbon1") == 1;
        skyShipLife1 = PlayerPrefs.GetInt("SkyShipLife1") == 1;
        skyShipLife2 = PlayerPrefs.GetInt("SkyShipLife2") == 1;

        // Seven daruma flags.
        skyShipDaruma1 = PlayerPrefs.GetInt("SkyShipDaruma1") == 1;
        skyShipDaruma2 = PlayerPrefs.GetInt("SkyShipDaruma2") == 1;
        skyShipDaruma3 = PlayerPrefs.GetInt("SkyShipDaruma3") == 1;
        skyShipDaruma4 = PlayerPrefs.GetInt("SkyShipDaruma4") == 1;
        skyShipDaruma5 = PlayerPrefs.GetInt("SkyShipDaruma5") == 1;
        skyShipDaruma6 = PlayerPrefs.GetInt("SkyShipDaruma6") == 1;
        skyShipDaruma7 = PlayerPrefs.GetInt("SkyShipDaruma7") == 1;

        // Three workstation flags, one per station.
        skyShipWorkstation1 = PlayerPrefs.GetInt("SkyShipWorkstation1") == 1;
        skyShipWorkstation2 = PlayerPrefs.GetInt("SkyShipWorkstation2") == 1;
        skyShipWorkstation3 = PlayerPrefs.GetInt("SkyShipWorkstation3") == 1;

        // Twenty-two platin flags, SkyShipPlatin1 to SkyShipPlatin22.
        skyShipPlatin1 = PlayerPrefs.GetInt("SkyShipPlatin1") == 1;
        skyShipPlatin2 = PlayerPrefs.GetInt("SkyShipPlatin2") == 1;
        skyShipPlatin3 = PlayerPrefs.GetInt("SkyShipPlatin3") == 1;
        skyShipPlatin4 = PlayerPrefs.GetInt("SkyShipPlatin4") == 1;
        skyShipPlatin5 = PlayerPrefs.GetInt("SkyShipPlatin5") == 1;
        skyShipPlatin6 = PlayerPrefs.GetInt("SkyShipPlatin6") == 1;
        skyShipPlatin7 = PlayerPrefs.GetInt("SkyShipPlatin7") == 1;
        skyShipPlatin8 = PlayerPrefs.GetInt("SkyShipPlatin8") == 1;
        skyShipPlatin9 = PlayerPrefs.GetInt("SkyShipPlatin9") == 1;
        skyShipPlatin10 = PlayerPrefs.GetInt("SkyShipPlatin10") == 1;
        skyShipPlatin11 = PlayerPrefs.GetInt("SkyShipPlatin11") == 1;
        skyShipPlatin12 = PlayerPrefs.GetInt("SkyShipPlatin12") == 1;
        skyShipPlatin13 = PlayerPrefs.GetInt("SkyShipPlatin13") == 1;
        skyShipPlatin14 = PlayerPrefs.GetInt("SkyShipPlatin14") == 1;
        skyShipPlatin15 = PlayerPrefs.GetInt("SkyShipPlatin15") == 1;
        skyShipPlatin16 = PlayerPrefs.GetInt("SkyShipPlatin16") == 1;
        skyShipPlatin17 = PlayerPrefs.GetInt("SkyShipPlatin17") == 1;
        skyShipPlatin18 = PlayerPrefs.GetInt("SkyShipPlatin18") == 1;
        skyShipPlatin19 = PlayerPrefs.GetInt("SkyShipPlatin19") == 1;
        skyShipPlatin20 = PlayerPrefs.GetInt("SkyShipPlatin20") == 1;
        skyShipPlatin21 = PlayerPrefs.GetInt("SkyShipPlatin21") == 1;
        skyShipPlatin22 = PlayerPrefs.GetInt("SkyShipPlatin22") == 1;

        // Twenty piece flags.
        skyShipPiece1 = PlayerPrefs.GetInt("SkyShipPiece1") == 1;
        skyShipPiece2 = PlayerPrefs.GetInt("SkyShipPiece2") == 1;
        skyShipPiece3 = PlayerPrefs.GetInt("SkyShipPiece3") == 1;
        skyShipPiece4 = PlayerPrefs.GetInt("SkyShipPiece4") == 1;
        skyShipPiece5 = PlayerPrefs.GetInt("SkyShipPiece5") == 1;
        skyShipPiece6 = PlayerPrefs.GetInt("SkyShipPiece6") == 1;
        skyShipPiece7 = PlayerPrefs.GetInt("SkyShipPiece7") == 1;
        skyShipPiece8 = PlayerPrefs.GetInt("SkyShipPiece8") == 1;
        skyShipPiece9 = PlayerPrefs.GetInt("SkyShipPiece9") == 1;
        skyShipPiece10 = PlayerPrefs.GetInt("SkyShipPiece10") == 1;
        skyShipPiece11 = PlayerPrefs.GetInt("SkyShipPiece11") == 1;
        skyShipPiece12 = PlayerPrefs.GetInt("SkyShipPiece12") == 1;
        skyShipPiece13 = PlayerPrefs.GetInt("SkyShipPiece13") == 1;
        skyShipPiece14 = PlayerPrefs.GetInt("SkyShipPiece14") == 1;
        skyShipPiece15 = PlayerPrefs.GetInt("SkyShipPiece15") == 1;
        skyShipPiece16 = PlayerPrefs.GetInt("SkyShipPiece16") == 1;
        skyShipPiece17 = PlayerPrefs.GetInt("SkyShipPiece17") == 1;
        skyShipPiece18 = PlayerPrefs.GetInt("SkyShipPiece18") == 1;
        skyShipPiece19 = PlayerPrefs.GetInt("SkyShipPiece19") == 1;
        skyShipPiece20 = PlayerPrefs.GetInt("SkyShipPiece20") == 1;

        // Started after every ship flag is assigned.
        StartCoroutine(LoadNextLevel());

      } else {

        // Needs the same active "MapText" object with a MapManager as the other refused branches.
        GameObject myText = GameObject.Find("MapText");
        // Shows the ship message in place of loading the level.
        myText.GetComponent<MapManager>().SkyShipText();

      }

      }

       //SkyShipBoss Section


      public void SkyShipBoss(){

        // Like the other boss levels, this one has no progress check.
        currentLevel = "SkyShipBoss";

        // Restores the scientist defeated flag with the same 1-means-true rule.
        bossScientistDefeated = PlayerPrefs.GetInt("BossScientistDefeated") == 1;

        // scientistContConv is set to false on every entry and is not restored from PlayerPrefs.
        scientistContConv = false;

        // Started after the defeated flag and the conversation flag are set.
        StartCoroutine(LoadNextLevel());

      }

    }
