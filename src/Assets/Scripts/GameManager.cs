/*
 * Holds the state of a GameManager Unity component: input button flags, difficulty and audio
 * options, score counters, story and boss progress, references to UI objects and sound clips, and
 * one bool for each collectible, wall, chest and similar object across the game's areas. Because
 * GameManager derives from MonoBehaviour, Unity serializes every public non-static field here and
 * lists it in the Inspector in declaration order. A value saved on the component in a scene or
 * prefab replaces the field initializer when that object loads. The private fields and the three
 * static ones are not serialized, so they start from their initializers, or from the C# default,
 * each time. The class body holds declarations only, and these settle each value's type, starting
 * value and whether Unity stores it.
 */
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// The initializer picks GameMode.Level, but a value already saved on the component in a scene
    /// overrides it at load. Editing this line alone therefore changes only newly added components,
    /// not existing scene or prefab copies, and the same holds for every public initializer below.
    /// </summary>
    public GameMode gameMode = GameMode.Level;

    // This definition is kind of redundant, it has to correspond with the InputManager definitions.
    public bool useButton;
    /// <summary>
    /// Like the other button flags around it, this is a public serialized bool that starts false
    /// unless a saved scene value or code sets it.
    /// </summary>
    public bool leftButton;
    public bool rightButton;
    public bool upButton;
    public bool downButton;
    public bool attackButton;
    public bool jumpButton;
    public bool flameButton;
    public bool pauseButton;
    public bool infoButton;


    /// <summary>
    /// These are two tunable floats that start at 0.55 and 0.25. Once the component is saved in a
    /// scene, the Inspector copy wins over these numbers.
    /// </summary>
    public float buttonDownUpSwitchX = 0.55f;
    public float buttonDownUpSwitchY = 0.25f;

    /// <summary>
    /// This is a class-level reference, shared by every GameManager component and not serialized.
    /// Scene loads do not clear it. Once the object it points to is destroyed, Unity's overloaded
    /// == reports it as null even though the field still holds the reference. The explicit null is
    /// the same as the C# default.
    /// </summary>
    private static GameManager instance = null;
    /// <summary>
    /// This field is public and static, so it belongs to the class, not to a component. Any script
    /// can reach it as GameManager.callbackDelegate, and Unity does not serialize it. A stored
    /// value outlives the object that stored it until it is overwritten or the scripting domain
    /// reloads.
    /// </summary>
    public static Callback callbackDelegate;

	/// <summary>
	/// This is a serialized field, not a compile symbol. Any check of it runs at run time and is
	/// included in builds, and its value can be toggled per scene in the Inspector.
	/// </summary>
	public bool DEBUG = false;
	
	/// <summary>
	/// Like hudManager, this reference is null until linked in the Inspector or assigned by code. A
	/// destroyed target compares equal to null through Unity's ==, but the ?. and ?? operators
	/// bypass that overload.
	/// </summary>
	public PauseMenu pauseMenu;

	/// <summary>
	/// C# int arithmetic is unchecked by default, so adding past 2,147,483,647 wraps to a negative
	/// number instead of throwing. Nothing in the declaration bounds this score.
	/// </summary>
	public int totalScore;
	
	public HUDManager hudManager;
	   
    /// <summary>
    /// This is a private static flag with no access modifier, so only GameManager code can reach
    /// it. It starts true, is not serialized, and keeps its value across scene loads because Unity
    /// does not reset statics when a scene changes.
    /// </summary>
    static bool displayInGameUi = true;    
	
    /// <summary>
    /// This private float is not serialized and starts at 0 on every new component.
    /// </summary>
    float alphaOut;
	
    /// <summary>
    /// This reference is assigned through the Inspector or by code, and stays null until then.
    /// </summary>
    public GameObject black;
	
    /// <summary>
    /// This field is private and not serialized, so only GameManager code can set it, and it starts
    /// null.
    /// </summary>
    GameObject fadeCaller;

    // Updated when start or applaction quits
    bool quitGame = false;

    /// <summary>
    /// This field starts at 0 and is serialized, so a scene can carry a different starting value.
    /// </summary>
    public int previousScore = 0;

    /// <summary>
    /// This counter and scoreSewer below are private ints at 0. They are hidden from the Inspector,
    /// and only code in this class can change them.
    /// </summary>
    int scoreToAdd = 0;

    int scoreSewer = 0;

    /// <summary>
    /// hard and insane are independent bools. Nothing in their declarations stops both from being
    /// true at once.
    /// </summary>
    public bool hard = false;

    public bool insane = false;

    /// <summary>
    /// The three options noMusic, noSfx and noInfo start false. Since they are serialized per scene
    /// object, each scene's GameManager copy can hold its own values.
    /// </summary>
    public bool noMusic = false;

    public bool noSfx = false;

    public bool noInfo = false;

    /// <summary>
    /// This field has no initializer, so it starts false, the C# default for bool.
    /// </summary>
    public bool night;
   
    /// <summary>
    /// This public flag is separate from the private gameEnded further down. Setting one does not
    /// change the other.
    /// </summary>
    public bool gameOver = false;

    /// <summary>
    /// Flight state is spread across three separate fields: cannotFly starts true, numberWings at
    /// 0, and infiniteFly false. No declaration ties them together, so the code that sets them must
    /// keep them consistent.
    /// </summary>
    public bool cannotFly = true;
    public int numberWings = 0;
    public bool infiniteFly = false;

    public bool refueling = false;

    /// <summary>
    /// These int totals start at 0. They are separate from the per-item bool flags in the sections
    /// further down, and no declaration derives one from the other.
    /// </summary>
    public int totalPlatinPlate = 0;
	
    public int totalDaruma = 0;
    
    public int totalAshtamangala = 0;
    
    public int totalECardST = 0;
    
    public int totalChestECard = 0;
    
    public int totalChestKey = 0;

    public bool sameLife;

    /// <summary>
    /// These three flags have no initializer and start false, unlike the run that follows.
    /// </summary>
    public bool fireFlameUp;
    public bool fireFlameUp2;
    public bool earthFlame;
    /// <summary>
    /// Each flag from iceFlame through backDefense, fourteen in all, starts true. A freshly added
    /// component therefore begins with all of them set, while chip and the flags after it start
    /// false.
    /// </summary>
    public bool iceFlame = true;
    public bool boots = true;
    public bool elecDefense = true;
    public bool gloves = true;
    public bool titaniumBody = true;
    public bool keyWarehouse = true;
    public bool handMap = true;
    public bool hackDevice = true;
    public bool speedWings = true;
    public bool keySewer = true;
    public bool eGenerator = true;
    public bool fist = true;
    public bool artificialGills = true;
    public bool backDefense = true;
    /// <summary>
    /// These four flags start false by default.
    /// </summary>
    public bool chip;
    public bool readWorkstation;
    public bool city1UFireFlame;
    public bool city4SFireFlame;

    /// <summary>
    /// These are tracked separately from the iceFlame and earthFlame flags above, so having one set
    /// does not imply the other. Both start false.
    /// </summary>
    public bool iceFlameActive = false;
    public bool earthFlameActive = false;

    /// <summary>
    /// The position is held as two floats instead of a Vector2, so storing one position means
    /// writing both fields. Each starts at 0.
    /// </summary>
    public float specialItemPositionX;
    public float specialItemPositionY;

    /// <summary>
    /// This is an X coordinate paired with a separate bool. Each starts at its default of 0 or
    /// false.
    /// </summary>
    public float securityDogPosX;
    public bool securityDog;

    public bool playerCastleTeleporter;

    /// <summary>
    /// This is another position split into X and Y floats, each starting at 0.
    /// </summary>
    public float playerOnIceSkyWallPosX;
    public float playerOnIceSkyWallPosY;

    public bool movedOverEdge;

    public bool femaleUsedTeleport = false;

    public bool femaleChatCave;
    public bool femaleChatCave2;
    public bool gargoyleFChatForest;

    /// <summary>
    /// There is one bool per defeat, nine in all from bossTankDefeated to flybotCDefeated. Because
    /// they are serialized, a value saved on the scene object can mark one as defeated before play
    /// starts.
    /// </summary>
    public bool bossTankDefeated;
    
    public bool bossPoliceDefeated;
    
    public bool bossSeahorseDefeated;
    
    public bool bossGargoyle1Defeated;
    
    public bool bossGargoyle2Defeated;
    
    public bool bossGargoyle3Defeated;
    
    public bool bossScientistDefeated;
    
    public bool bossNinjaDefeated;
    
    public bool flybotCDefeated;

    public bool ninjaInvisible;
    public bool thisBatToNinja;

    /// <summary>
    /// A bool and an int kept side by side. The int starts at 0 and has no bounds in its
    /// declaration.
    /// </summary>
    public bool defenderAttack;
    public int defenderNumber;

    public bool scientistContConv;

    public bool dividedBats;

    /// <summary>
    /// These two floats start at 0 and are independent of specialItemPositionX/Y and the other
    /// position pairs.
    /// </summary>
    public float bossPosX;
    public float bossPosY;

    /// <summary>
    /// This is an int counter that starts at 0.
    /// </summary>
    public int prologRoudyNumber;

    // Needs to be stored after boss defeated, added back to player in aorund hole
    public float edgePositionMinX;

    /// <summary>
    /// These are two separate health values, both ints starting at 0. Nothing here links
    /// currentBossHealth to bossNinjaHealth.
    /// </summary>
    public int currentBossHealth;

    public int bossNinjaHealth;

    /// <summary>
    /// This field is distinct from alreadyShowedPic4 further down despite the similar name. Writing
    /// one leaves the other unchanged, and both start false.
    /// </summary>
    public bool showedPic4 = false;

    public bool scientistLeft = false;

    public bool tankUpAfterScientistDefroze;

    /// <summary>
    /// Like tanksOnScreen and transportersOnScreen, this is a signed int with no bounds in its
    /// declaration. A counter decremented more often than incremented goes below zero.
    /// </summary>
    public int batsOnScreen;
    
    /// <summary>
    /// This is a float that starts at 0.
    /// </summary>
    public float pushPlayerBack = 0;

    /// <summary>
    /// These three enemy totals are int counters that start at 0 and are separate from the
    /// player-side totals above.
    /// </summary>
    public int totalPlatinPiecesEnemy = 0;

    public int totalPlatinPlatesEnemy = 0;

    public int totalScrewersEnemy = 0;

    public int tanksOnScreen = 0;

    public int transportersOnScreen = 0;

    public bool towerCallPlatform;

    /// <summary>
    /// This int count is separate from the per-workstation flags in the Workstations section. Each
    /// starts at its default.
    /// </summary>
    public int totalDestroyedWorkstations;

    public bool allowMapExitTrigger;

    /// <summary>
    /// There are four flags numbered 1 to 4. All start false and are serialized, so saved scene
    /// values can preset them.
    /// </summary>
    public bool alreadyShowedPic1;
    public bool alreadyShowedPic2;
    public bool alreadyShowedPic3;
    public bool alreadyShowedPic4;

    /// <summary>
    /// These flags have no initializers, so all start false. Their names are used as they stand
    /// across the scripts that reference them.
    /// </summary>
    public bool alreadyShowedGaM1;
    public bool alreadyShowedGaM2;
    public bool alreadyShowedGaM3;
    public bool alreadyShowedScM1;
    public bool alreadyShowedScM2;
    public bool alreadyShowedScM3;
    public bool alreadyShowedP;
    public bool alreadyShowedN;

    public bool alreadyShowedGaF1;
    public bool alreadyShowedGaF2;
    public bool alreadyShowedScF1;
    public bool alreadyShowedScF2;
    public bool alreadyShowedScF3;
    public bool alreadyShowedScF4;
    public bool alreadyShowedQ1;
    public bool alreadyShowedQ2;

    /// <summary>
    /// Both quest flags start false.
    /// </summary>
    public bool questCaveSolved;
    public bool questCastleSolved;

    public bool gamePlayed;

    public bool showedCredits;

    /// <summary>
    /// This flag is initialized explicitly to false, which is the same as the default.
    /// </summary>
    public bool jumping = false;

    /// <summary>
    /// This is a float, while its partner saveWaterHigherY below is a bool, not a coordinate.
    /// </summary>
    public float saveWaterFlowerX;

    public bool saveWaterHigherY;

    /// <summary>
    /// This field is private and not serialized, so it starts false on every new component.
    /// </summary>
    bool reLoadText = false;

    public bool climbing;
    
    public bool dontFollow;
    
    public bool conversationFly;
    
    public bool defending;

    public bool flipPlayer = false;
   
    /// <summary>
    /// This is a private int at 0, invisible to the Inspector and other scripts.
    /// </summary>
    int addAchievementScore = 0;

    bool pressedOnWarehouse2;

    // Before you reach written part end (saying victory... etc.)
    // Just press Skip on each part of story			
    public bool skyShipActivated;  

    public bool playerOnTrigger;

    public bool atObject;

    public bool pageSwitched = false;

    /// <summary>
    /// This field is private and not serialized, so each new GameManager starts with it true
    /// whatever the scene data says.
    /// </summary>
    bool playMenuMusic = true;

    /// <summary>
    /// A float and a bool declared next to each other. The float starts at 0 and the bool at false.
    /// </summary>
    public float savePositionX;
    
    public bool useTheSavedPositionX;
    
    /// <summary>
    /// This offset is split into two floats starting at 0, plus a bool that starts false.
    /// </summary>
    public float offsetPresentX;
    public float offsetPresentY;
    public bool fallingPresent;

    public bool levelCompleted;

    /// <summary>
    /// hasMagicCrystal is a bool, while hasSlab, hasKeyChest and hasMagicScroll are ints starting
    /// at 0, so they can hold counts greater than one.
    /// </summary>
    public bool hasMagicCrystal;
    public int hasSlab = 0;
    public int hasKeyChest = 0;
    public int hasMagicScroll = 0;

    /// <summary>
    /// The four direction flags are independent, so nothing in the declarations prevents two
    /// opposite directions from both being true.
    /// </summary>
    public bool movingLeft = false;
    public bool movingRight = false;
    public bool movingUp = false;
    public bool movingDown = false;

    /// <summary>
    /// This field is private, not serialized, and starts at 0.
    /// </summary>
    int currentLevelText;
    
    /// <summary>
    /// gotHit and gotHitShort are two separate flags, both starting false.
    /// </summary>
    public bool gotHit = false;

    public bool gotHitShort = false;
    
    public bool playerExit;
	
    public bool UiDeactivated;
    
    /// <summary>
    /// This field is private and unserialized, kept apart from the public gameOver above.
    /// </summary>
    private bool gameEnded;
    
	public bool manholeTextShown = false;
    /// <summary>
    /// ratedYet and alreadyAskedForRating are separate flags, both starting false.
    /// </summary>
    public bool ratedYet = false;
    public bool alreadyAskedForRating = false;

    /// <summary>
    /// These eight clips are null until assigned in the Inspector or by code. Each scene's
    /// GameManager copy carries its own assignments.
    /// </summary>
    public AudioClip buttonSound;
    public AudioClip buttonFailedSound;
    public AudioClip alarmSound;
    public AudioClip questSound;
    public AudioClip questSound2;
    public AudioClip teleporterSound;
    public AudioClip bonusLifeSound;
    public AudioClip accessSound;

    public bool achievementGame;
    public bool achievementObjects;
    /// <summary>
    /// This is a public int that starts at 0, next to the achievement bools.
    /// </summary>
    public int achievementObjectsNumber;
    public bool achievementLife;
    public bool achievementTrap;
    public bool achievementTime;
    public bool achievementSlabs;
    /// <summary>
    /// This field is private and not serialized, so the Inspector cannot change the 7. Only this
    /// initializer or code in the class can.
    /// </summary>
    int achievementSlabsNumber = 7;
    /// <summary>
    /// Both flags are private, start false, and reset on every new component.
    /// </summary>
    bool startedFromBeginning;
    bool alreadyShownInThisCampaign;

    public bool showNowCredits;

    /// <summary>
    /// This float starts at 0.
    /// </summary>
    public float convTxtPosition = 0f;

    // Screen Touch Area
    public Rect touchArea;
      
    /// <summary>
    /// This field starts true, unlike most flags in the class.
    /// </summary>
    public bool showButtonsNow = true;

    // Walls
    public bool sewerWall1;
    /// <summary>
    /// Each wall has one bool, grouped by area prefix and numbered from 1, and each starts false.
    /// Unity stores serialized values by field name, so renaming a flag drops its saved scene value
    /// unless the old name is kept with the FormerlySerializedAs attribute from
    /// UnityEngine.Serialization.
    /// </summary>
    public bool sewerWall2;
    public bool sewerWall3;
    public bool sewerWall4;
    public bool sewerWall5;
    public bool sewerWall6;
    public bool waterWall1;
    public bool waterWall2;
    public bool waterWall3;
    public bool waterWall4;
    public bool waterWall5;
    public bool waterWall6;
    public bool waterWall7;
    public bool waterWall8;
    public bool waterWall9;
    public bool waterWall10;
    /// <summary>
    /// The city1U walls run 1 to 15 without gaps, so the next new one would be number 16.
    /// </summary>
    public bool city1UWall1;
    public bool city1UWall2;
    public bool city1UWall3;
    public bool city1UWall4;
    public bool city1UWall5;
    public bool city1UWall6;
    public bool city1UWall7;
    public bool city1UWall8;
    public bool city1UWall9;
    public bool city1UWall10;
    public bool city1UWall11;
    public bool city1UWall12;
    public bool city1UWall13;
    public bool city1UWall14;
    public bool city1UWall15;
    public bool city2UWall1;
    public bool city2UWall2;
    public bool city2UWall3;
    public bool city2UWall4;
    public bool city2UWall5;
    public bool city2UWall6;
    public bool city2UWall7;
    public bool city2UWall8;
    public bool city2UWall9;
    public bool city2UWall10;
    public bool city3UWall1;
    public bool city3UWall2;
    public bool city3UWall3;
    public bool city3UWall4;
    public bool city3UWall5;
    public bool city3UWall6;
    public bool city3UWall7;
    public bool city3UWall8;
    public bool city4UWall1;
    public bool city4UWall2;
    public bool city4UWall3;
    public bool city4UWall4;
    public bool city4UWall5;
    public bool city4UWall6;
    public bool city4UWall7;
    public bool city4UWall8;
    public bool city4UWall9;
    public bool city4UWall10;
    public bool city4UWall11;
    public bool city4UWall12;
    public bool city4UWall13;
    public bool city4UWall14;
    public bool city5UWall1;
    public bool city5UWall2;
    public bool city5UWall3;
    public bool city5UWall4;
    public bool city5UWall5;
    public bool city5UWall6;
    public bool city5UWall7;
    public bool city5UWall8;
    public bool city5UWall9;
    public bool city5UWall10;
    /// <summary>
    /// The cave walls run 1 to 15 and the castle walls 1 to 13.
    /// </summary>
    public bool caveWall1;
    public bool caveWall2;
    public bool caveWall3;
    public bool caveWall4;
    public bool caveWall5;
    public bool caveWall6;
    public bool caveWall7;
    public bool caveWall8;
    public bool caveWall9;
    public bool caveWall10;
    public bool caveWall11;
    public bool caveWall12;
    public bool caveWall13;
    public bool caveWall14;
    public bool caveWall15;
    public bool castleWall1;
    public bool castleWall2;
    public bool castleWall3;
    public bool castleWall4;
    public bool castleWall5;
    public bool castleWall6;
    public bool castleWall7;
    public bool castleWall8;
    public bool castleWall9;
    public bool castleWall10;
    public bool castleWall11;
    public bool castleWall12;
    public bool castleWall13;

    // Health
    public bool sewerHealth1;
    /// <summary>
    /// The health flags follow the same one-bool-per-object naming as the walls, and all start
    /// false.
    /// </summary>
    public bool sewerHealth2;
    public bool city1SHealth1;
    public bool city1UHealth1;
    public bool city1UHealth2;
    public bool city2SHealth1;
    public bool city2UHealth1;
    public bool city2UHealth2;
    public bool city3UHealth1;
    public bool city3UHealth2;
    public bool city3UHealth3;
    public bool city4SHealth1;
    public bool city4UHealth1;
    public bool city4UHealth2;
    public bool city5SHealth1;
    public bool city5UHealth1;
    public bool city5UHealth2;
    public bool caveHealth1;
    public bool caveHealth2;
    public bool warehouse2Health1;
    public bool labHealth1;
    public bool labHealth2;
    public bool waterHealth1;
    public bool waterHealth2;
    public bool skyShipHealth1;
    public bool skyShipHealth2;
    public bool castleHealth1;
    public bool castleHealth2;
    public bool castleHealth3;

    // Carbon
    public bool sewerCarbon1;
    /// <summary>
    /// There are four carbon flags in total, each starting false.
    /// </summary>
    public bool city4UCarbon1;
    public bool city3UCarbon1;
    public bool skyShipCarbon1;

    // Lives
    public bool sewerLife1;
    /// <summary>
    /// The life flags, from sewerLife1 to castleLife2, all start false.
    /// </summary>
    public bool sewerLife2;
    public bool city1ULife1;
    public bool city2SLife1;
    public bool city5ULife1;
    public bool warehouse1Life1;
    public bool caveLife1;
    public bool labLife1;
    public bool forestLife1;
    public bool skyShipLife1;
    public bool skyShipLife2;
    public bool castleLife1;
    public bool castleLife2;

    // Fly
    public bool city1SFly1;
    /// <summary>
    /// The fly flags all start false and are independent of the cannotFly, numberWings and
    /// infiniteFly fields near the top.
    /// </summary>
    public bool city1UFly1;
    public bool city1UFly2;
    public bool city2SFly1;
    public bool city2SFly2;
    public bool city2UFly1;
    public bool city3SFly1;
    public bool city3SFly2;
    public bool city3SFly3;
    public bool city4UFly1;
    public bool city4UFly2;
    public bool city4UFly3;
    public bool city5SFly1;
    public bool city5UFly1;
    public bool city5UFly2;
    public bool caveFly1;
    public bool warehouse1Fly1;
    public bool skyFly1;
    public bool skyFly2;
    public bool skyFly3;

    // Wings
    public bool city1UWings1;
    /// <summary>
    /// There are four wings flags, each starting false, separate from the numberWings count.
    /// </summary>
    public bool city3SWings1;
    public bool caveWings1;
    public bool labWings1;

    // Daruma
    public bool sewerDaruma1;
    /// <summary>
    /// These per-object flags and the totalDaruma counter are separate fields. No declaration
    /// derives the total from the flags, so keeping them in step is up to the code that sets them.
    /// </summary>
    public bool sewerDaruma2;
    public bool sewerDaruma3;
    public bool sewerDaruma4;
    public bool sewerDaruma5;
    public bool city1SDaruma1;
    public bool city1SDaruma2;
    public bool city1UDaruma1;
    public bool city1UDaruma2;
    public bool city1UDaruma3;
    public bool city1UDaruma4;
    public bool city1UDaruma5;
    public bool city2SDaruma1;
    public bool city2SDaruma2;
    public bool city2UDaruma1;
    public bool city2UDaruma2;
    public bool city2UDaruma3;
    public bool city2UDaruma4;
    public bool city2UDaruma5;
    public bool city2UDaruma6;
    public bool city2UDaruma7;
    public bool city3UDaruma1;
    public bool city3UDaruma2;
    public bool city3UDaruma3;
    public bool city3UDaruma4;
    public bool city3UDaruma5;
    public bool city3UDaruma6;
    public bool city3UDaruma7;
    public bool city4SDaruma1;
    public bool city4SDaruma2;
    public bool city4UDaruma1;
    public bool city4UDaruma2;
    public bool city4UDaruma3;
    public bool city4UDaruma4;
    public bool city4UDaruma5;
    public bool city4UDaruma6;
    public bool city5SDaruma1;
    public bool city5SDaruma2;
    public bool city5SDaruma3;
    public bool city5UDaruma1;
    public bool city5UDaruma2;
    public bool city5UDaruma3;
    public bool city5UDaruma4;
    public bool city5UDaruma5;
    public bool caveDaruma1;
    public bool caveDaruma2;
    public bool caveDaruma3;
    public bool caveDaruma4;
    public bool caveDaruma5;
    public bool caveDaruma6;
    public bool caveDaruma7;
    public bool warehouse1Daruma1;
    public bool warehouse1Daruma2;
    public bool warehouse1Daruma3;
    public bool warehouse1Daruma4;
    public bool warehouse1Daruma5;
    public bool warehouse2Daruma1;
    public bool warehouse2Daruma2;
    public bool warehouse2Daruma3;
    public bool warehouse2Daruma4;
    public bool warehouse2Daruma5;
    public bool warehouse2Daruma6;
    public bool warehouse2Daruma7;
    public bool labDaruma1;
    public bool labDaruma2;
    public bool labDaruma3;
    public bool labDaruma4;
    public bool labDaruma5;
    public bool labDaruma6;
    public bool labDaruma7;
    public bool labDaruma8;
    public bool skyTowerDaruma1;
    public bool skyTowerDaruma2;
    public bool skyTowerDaruma3;
    public bool skyTowerDaruma4;
    public bool skyTowerDaruma5;
    public bool skyTowerDaruma6;
    public bool skyTowerDaruma7;
    public bool skyDaruma1;
    public bool skyDaruma2;
    public bool skyDaruma3;
    public bool skyShipDaruma1;
    public bool skyShipDaruma2;
    public bool skyShipDaruma3;
    public bool skyShipDaruma4;
    public bool skyShipDaruma5;
    public bool skyShipDaruma6;
    public bool skyShipDaruma7;
    public bool castleDaruma1;
    public bool castleDaruma2;
    public bool castleDaruma3;
    public bool castleDaruma4;
    public bool castleDaruma5;
    public bool castleDaruma6;
    public bool castleDaruma7;
    public bool castleDaruma8;
    public bool forestDaruma1;
    public bool waterDaruma1;
    public bool waterDaruma2;

    // Ashtamangala
    public bool city1SAshtamangala1;
    /// <summary>
    /// There are twenty-five flags, five for each of city1S to city5S, all starting false. They are
    /// separate from the totalAshtamangala counter.
    /// </summary>
    public bool city1SAshtamangala2;
    public bool city1SAshtamangala3;
    public bool city1SAshtamangala4;
    public bool city1SAshtamangala5;
    public bool city2SAshtamangala1;
    public bool city2SAshtamangala2;
    public bool city2SAshtamangala3;
    public bool city2SAshtamangala4;
    public bool city2SAshtamangala5;
    public bool city3SAshtamangala1;
    public bool city3SAshtamangala2;
    public bool city3SAshtamangala3;
    public bool city3SAshtamangala4;
    public bool city3SAshtamangala5;
    public bool city4SAshtamangala1;
    public bool city4SAshtamangala2;
    public bool city4SAshtamangala3;
    public bool city4SAshtamangala4;
    public bool city4SAshtamangala5;
    public bool city5SAshtamangala1;
    public bool city5SAshtamangala2;
    public bool city5SAshtamangala3;
    public bool city5SAshtamangala4;
    public bool city5SAshtamangala5;

    // ECards
    public bool city1UECardST1;
    /// <summary>
    /// The ECardST flags and the ChestECard flags sit side by side. Their totals are kept in the
    /// separate counters totalECardST and totalChestECard.
    /// </summary>
    public bool city2SECardST1;
    public bool city3UECardST1;
    public bool city4SECardST1;
    public bool city5UECardST1;
    public bool city1UChestECard1;
    public bool city1UChestECard2;
    public bool city2UChestECard1;
    public bool city2UChestECard2;
    public bool city2UChestECard3;
    public bool city3UChestECard1;
    public bool city3UChestECard2;
    public bool city3UChestECard3;
    public bool city4SChestECard1;
    public bool city4UChestECard1;
    public bool city4UChestECard2;
    public bool city4UChestECard3;
    public bool city5SChestECard1;
    public bool city5SChestECard2;
    public bool city5UChestECard1;
    public bool caveChestECard1;
    public bool caveChestECard2;
    public bool caveChestECard3;
    public bool caveChestECard4;
    public bool caveChestECard5;
    public bool warehouse1ChestECard1;
    public bool warehouse1ChestECard2;
    public bool warehouse1ChestECard3;
    public bool warehouse2ChestECard1;
    public bool warehouse2ChestECard2;
    public bool labChestECard1;

    // Chest keys
    public bool castleChestKey1;
    /// <summary>
    /// There are eighteen chest key flags, castleChestKey1 to castleChestKey18, all starting false.
    /// They are separate from the totalChestKey counter.
    /// </summary>
    public bool castleChestKey2;
    public bool castleChestKey3;
    public bool castleChestKey4;
    public bool castleChestKey5;
    public bool castleChestKey6;
    public bool castleChestKey7;
    public bool castleChestKey8;
    public bool castleChestKey9;
    public bool castleChestKey10;
    public bool castleChestKey11;
    public bool castleChestKey12;
    public bool castleChestKey13;
    public bool castleChestKey14;
    public bool castleChestKey15;
    public bool castleChestKey16;
    public bool castleChestKey17;
    public bool castleChestKey18;

    // Workstations
    public bool skyShipWorkstation1;
    /// <summary>
    /// There are three skyShip workstation flags plus labBossWorkstationsOff. Each starts false,
    /// independent of totalDestroyedWorkstations.
    /// </summary>
    public bool skyShipWorkstation2;
    public bool skyShipWorkstation3;
    public bool labBossWorkstationsOff;

    // Platin plates
    public bool sewerPlatin1;
    /// <summary>
    /// The platin plate flags are the largest group, one per plate per area. They are separate from
    /// totalPlatinPlate and from the enemy-side platin counters.
    /// </summary>
    public bool sewerPlatin2;
    public bool sewerPlatin3;
    public bool sewerPlatin4;
    public bool sewerPlatin5;
    public bool sewerPlatin6;
    public bool sewerPlatin7;
    public bool sewerPlatin8;
    public bool sewerPlatin9;
    public bool sewerPlatin10;
    public bool sewerPlatin11;
    public bool city1SPlatin1;
    public bool city1SPlatin2;
    public bool city1SPlatin3;
    public bool city1UPlatin1;
    public bool city1UPlatin2;
    public bool city1UPlatin3;
    public bool city1UPlatin4;
    public bool city1UPlatin5;
    public bool city1UPlatin6;
    public bool city1UPlatin7;
    public bool city1UPlatin8;
    public bool city1UPlatin9;
    public bool city1UPlatin10;
    public bool city1UPlatin11;
    public bool city1UPlatin12;
    public bool city1UPlatin13;
    public bool city1UPlatin14;
    public bool city2SPlatin1;
    public bool city2UPlatin1;
    public bool city2UPlatin2;
    public bool city2UPlatin3;
    public bool city2UPlatin4;
    public bool city2UPlatin5;
    public bool city2UPlatin6;
    public bool city2UPlatin7;
    public bool city2UPlatin8;
    public bool city2UPlatin9;
    public bool city2UPlatin10;
    public bool city2UPlatin11;
    public bool city2UPlatin12;
    public bool city2UPlatin13;
    public bool city3SPlatin1;
    public bool city3SPlatin2;
    public bool city3UPlatin1;
    public bool city3UPlatin2;
    public bool city3UPlatin3;
    public bool city3UPlatin4;
    public bool city3UPlatin5;
    public bool city3UPlatin6;
    public bool city3UPlatin7;
    public bool city3UPlatin8;
    public bool city3UPlatin9;
    public bool city3UPlatin10;
    public bool city3UPlatin11;
    public bool city3UPlatin12;
    public bool city3UPlatin13;
    public bool city4SPlatin1;
    public bool city4SPlatin2;
    public bool city4UPlatin1;
    public bool city4UPlatin2;
    public bool city4UPlatin3;
    public bool city4UPlatin4;
    public bool city4UPlatin5;
    public bool city4UPlatin6;
    public bool city4UPlatin7;
    public bool city4UPlatin8;
    public bool city4UPlatin9;
    public bool city4UPlatin10;
    public bool city4UPlatin11;
    public bool city4UPlatin12;
    public bool city4UPlatin13;
    public bool city5SPlatin1;
    public bool city5SPlatin2;
    public bool city5SPlatin3;
    public bool city5UPlatin1;
    public bool city5UPlatin2;
    public bool city5UPlatin3;
    public bool city5UPlatin4;
    public bool city5UPlatin5;
    public bool city5UPlatin6;
    public bool city5UPlatin7;
    public bool city5UPlatin8;
    public bool city5UPlatin9;
    public bool city5UPlatin10;
    public bool city5UPlatin11;
    public bool cavePlatin1;
    public bool cavePlatin2;
    public bool cavePlatin3;
    public bool cavePlatin4;
    public bool cavePlatin5;
    public bool cavePlatin6;
    public bool cavePlatin7;
    public bool cavePlatin8;
    public bool cavePlatin9;
    public bool cavePlatin10;
    public bool cavePlatin11;
    public bool cavePlatin12;
    public bool cavePlatin13;
    public bool cavePlatin14;
    public bool cavePlatin15;
    public bool cavePlatin16;
    public bool cavePlatin17;
    public bool cavePlatin18;
    public bool cavePlatin19;
    public bool cavePlatin20;
    public bool warehouse1Platin1;
    public bool warehouse1Platin2;
    public bool warehouse1Platin3;
    public bool warehouse1Platin4;
    public bool warehouse1Platin5;
    public bool warehouse1Platin6;
    public bool warehouse1Platin7;
    public bool warehouse2Platin1;
    public bool warehouse2Platin2;
    public bool warehouse2Platin3;
    public bool warehouse2Platin4;
    public bool warehouse2Platin5;
    public bool warehouse2Platin6;
    public bool warehouse2Platin7;
    public bool warehouse2Platin8;
    public bool labPlatin1;
    public bool labPlatin2;
    public bool labPlatin3;
    public bool labPlatin4;
    public bool labPlatin5;
    public bool labPlatin6;
    public bool labPlatin7;
    public bool labPlatin8;
    public bool labPlatin9;
    public bool labPlatin10;
    public bool labPlatin11;
    public bool labPlatin12;
    public bool skyTowerPlatin1;
    public bool skyTowerPlatin2;
    public bool skyTowerPlatin3;
    public bool skyTowerPlatin4;
    public bool skyTowerPlatin5;
    public bool skyTowerPlatin6;
    public bool skyTowerPlatin7;
    public bool skyTowerPlatin8;
    public bool skyTowerPlatin9;
    public bool skyTowerPlatin10;
    public bool skyPlatin1;
    public bool skyPlatin2;
    public bool skyPlatin3;
    public bool skyPlatin4;
    public bool skyPlatin5;
    public bool skyPlatin6;
    public bool skyPlatin7;
    public bool skyPlatin8;
    public bool skyShipPlatin1;
    public bool skyShipPlatin2;
    public bool skyShipPlatin3;
    public bool skyShipPlatin4;
    public bool skyShipPlatin5;
    public bool skyShipPlatin6;
    public bool skyShipPlatin7;
    public bool skyShipPlatin8;
    public bool skyShipPlatin9;
    public bool skyShipPlatin10;
    public bool skyShipPlatin11;
    public bool skyShipPlatin12;
    public bool skyShipPlatin13;
    public bool skyShipPlatin14;
    public bool skyShipPlatin15;
    public bool skyShipPlatin16;
    public bool skyShipPlatin17;
    public bool skyShipPlatin18;
    public bool skyShipPlatin19;
    public bool skyShipPlatin20;
    public bool skyShipPlatin21;
    public bool skyShipPlatin22;
    /// <summary>
    /// The castle plates run 1 to 35 without gaps.
    /// </summary>
    public bool castlePlatin1;
    public bool castlePlatin2;
    public bool castlePlatin3;
    public bool castlePlatin4;
    public bool castlePlatin5;
    public bool castlePlatin6;
    public bool castlePlatin7;
    public bool castlePlatin8;
    public bool castlePlatin9;
    public bool castlePlatin10;
    public bool castlePlatin11;
    public bool castlePlatin12;
    public bool castlePlatin13;
    public bool castlePlatin14;
    public bool castlePlatin15;
    public bool castlePlatin16;
    public bool castlePlatin17;
    public bool castlePlatin18;
    public bool castlePlatin19;
    public bool castlePlatin20;
    public bool castlePlatin21;
    public bool castlePlatin22;
    public bool castlePlatin23;
    public bool castlePlatin24;
    public bool castlePlatin25;
    public bool castlePlatin26;
    public bool castlePlatin27;
    public bool castlePlatin28;
    public bool castlePlatin29;
    public bool castlePlatin30;
    public bool castlePlatin31;
    public bool castlePlatin32;
    public bool castlePlatin33;
    public bool castlePlatin34;
    public bool castlePlatin35;
    public bool forestPlatin1;
    /// <summary>
    /// The water plates run 1 to 41, more than any other area in this section.
    /// </summary>
    public bool waterPlatin1;
    public bool waterPlatin2;
    public bool waterPlatin3;
    public bool waterPlatin4;
    public bool waterPlatin5;
    public bool waterPlatin6;
    public bool waterPlatin7;
    public bool waterPlatin8;
    public bool waterPlatin9;
    public bool waterPlatin10;
    public bool waterPlatin11;
    public bool waterPlatin12;
    public bool waterPlatin13;
    public bool waterPlatin14;
    public bool waterPlatin15;
    public bool waterPlatin16;
    public bool waterPlatin17;
    public bool waterPlatin18;
    public bool waterPlatin19;
    public bool waterPlatin20;
    public bool waterPlatin21;
    public bool waterPlatin22;
    public bool waterPlatin23;
    public bool waterPlatin24;
    public bool waterPlatin25;
    public bool waterPlatin26;
    public bool waterPlatin27;
    public bool waterPlatin28;
    public bool waterPlatin29;
    public bool waterPlatin30;
    public bool waterPlatin31;
    public bool waterPlatin32;
    public bool waterPlatin33;
    public bool waterPlatin34;
    public bool waterPlatin35;
    public bool waterPlatin36;
    public bool waterPlatin37;
    public bool waterPlatin38;
    public bool waterPlatin39;
    public bool waterPlatin40;
    public bool waterPlatin41;

    // Platin pieces
    public bool sewerPiece1;
    /// <summary>
    /// The piece flags follow the same scheme, one bool per piece numbered from 1 within each area,
    /// and all start false.
    /// </summary>
    public bool sewerPiece2;
    public bool sewerPiece3;
    public bool sewerPiece4;
    public bool sewerPiece5;
    public bool sewerPiece6;
    public bool sewerPiece7;
    public bool sewerPiece8;
    public bool sewerPiece9;
    public bool sewerPiece10;
    public bool sewerPiece11;
    public bool sewerPiece12;
    public bool sewerPiece13;
    public bool sewerPiece14;
    public bool sewerPiece15;
    public bool sewerPiece16;
    public bool sewerPiece17;
    public bool sewerPiece18;
    public bool sewerPiece19;
    public bool sewerPiece20;
    public bool city1SPiece1;
    public bool city1SPiece2;
    public bool city1SPiece3;
    public bool city1SPiece4;
    public bool city1SPiece5;
    public bool city1UPiece1;
    public bool city1UPiece2;
    public bool city1UPiece3;
    public bool city1UPiece4;
    public bool city1UPiece5;
    public bool city1UPiece6;
    public bool city1UPiece7;
    public bool city1UPiece8;
    public bool city1UPiece9;
    public bool city1UPiece10;
    public bool city2SPiece1;
    public bool city2SPiece2;
    public bool city2SPiece3;
    public bool city2SPiece4;
    public bool city2SPiece5;
    public bool city2UPiece1;
    public bool city2UPiece2;
    public bool city2UPiece3;
    public bool city2UPiece4;
    public bool city2UPiece5;
    public bool city2UPiece6;
    public bool city2UPiece7;
    public bool city2UPiece8;
    public bool city2UPiece9;
    public bool city2UPiece10;
    public bool city3SPiece1;
    public bool city3SPiece2;
    public bool city3SPiece3;
    public bool city3SPiece4;
    public bool city3SPiece5;
    public bool city3UPiece1;
    public bool city3UPiece2;
    public bool city3UPiece3;
    public bool city3UPiece4;
    public bool city3UPiece5;
    public bool city3UPiece6;
    public bool city3UPiece7;
    public bool city3UPiece8;
    public bool city3UPiece9;
    public bool city3UPiece10;
    public bool city4SPiece1;
    public bool city4SPiece2;
    public bool city4SPiece3;
    public bool city4SPiece4;
    public bool city4SPiece5;
    public bool city4UPiece1;
    public bool city4UPiece2;
    public bool city4UPiece3;
    public bool city4UPiece4;
    public bool city4UPiece5;
    public bool city4UPiece6;
    public bool city4UPiece7;
    public bool city4UPiece8;
    public bool city4UPiece9;
    public bool city4UPiece10;
    public bool city5SPiece1;
    public bool city5SPiece2;
    public bool city5SPiece3;
    public bool city5SPiece4;
    public bool city5SPiece5;
    public bool city5UPiece1;
    public bool city5UPiece2;
    public bool city5UPiece3;
    public bool city5UPiece4;
    public bool city5UPiece5;
    public bool city5UPiece6;
    public bool city5UPiece7;
    public bool city5UPiece8;
    public bool city5UPiece9;
    public bool city5UPiece10;
    public bool cavePiece1;
    public bool cavePiece2;
    public bool cavePiece3;
    public bool cavePiece4;
    public bool cavePiece5;
    public bool cavePiece6;
    public bool cavePiece7;
    public bool cavePiece8;
    public bool cavePiece9;
    public bool cavePiece10;
    public bool cavePiece11;
    public bool cavePiece12;
    public bool cavePiece13;
    public bool cavePiece14;
    public bool cavePiece15;
    public bool cavePiece16;
    public bool cavePiece17;
    public bool cavePiece18;
    public bool cavePiece19;
    public bool cavePiece20;
    public bool cavePiece21;
    public bool cavePiece22;
    public bool cavePiece23;
    public bool cavePiece24;
    public bool cavePiece25;
    public bool cavePiece26;
    public bool cavePiece27;
    public bool cavePiece28;
    public bool cavePiece29;
    public bool cavePiece30;
    public bool warehouse1Piece1;
    public bool warehouse1Piece2;
    public bool warehouse1Piece3;
    public bool warehouse1Piece4;
    public bool warehouse1Piece5;
    public bool warehouse1Piece6;
    public bool warehouse1Piece7;
    public bool warehouse1Piece8;
    public bool warehouse1Piece9;
    public bool warehouse1Piece10;
    public bool warehouse1Piece11;
    public bool warehouse1Piece12;
    public bool warehouse1Piece13;
    public bool warehouse1Piece14;
    public bool warehouse1Piece15;
    public bool warehouse2Piece1;
    public bool warehouse2Piece2;
    public bool warehouse2Piece3;
    public bool warehouse2Piece4;
    public bool warehouse2Piece5;
    public bool warehouse2Piece6;
    public bool warehouse2Piece7;
    public bool warehouse2Piece8;
    public bool warehouse2Piece9;
    public bool warehouse2Piece10;
    public bool warehouse2Piece11;
    public bool warehouse2Piece12;
    public bool warehouse2Piece13;
    public bool warehouse2Piece14;
    public bool warehouse2Piece15;
    public bool labPiece1;
    public bool labPiece2;
    public bool labPiece3;
    public bool labPiece4;
    public bool labPiece5;
    public bool skyShipPiece1;
    public bool skyShipPiece2;
    public bool skyShipPiece3;
    public bool skyShipPiece4;
    public bool skyShipPiece5;
    public bool skyShipPiece6;
    public bool skyShipPiece7;
    public bool skyShipPiece8;
    public bool skyShipPiece9;
    public bool skyShipPiece10;
    public bool skyShipPiece11;
    public bool skyShipPiece12;
    public bool skyShipPiece13;
    public bool skyShipPiece14;
    public bool skyShipPiece15;
    public bool skyShipPiece16;
    public bool skyShipPiece17;
    public bool skyShipPiece18;
    public bool skyShipPiece19;
    public bool skyShipPiece20;
    public bool castlePiece1;
    public bool castlePiece2;
    public bool castlePiece3;
    public bool castlePiece4;
    public bool castlePiece5;
    public bool castlePiece6;
    public bool castlePiece7;
    public bool castlePiece8;
    public bool castlePiece9;
    public bool castlePiece10;
    public bool castlePiece11;
    public bool castlePiece12;
    public bool castlePiece13;
    public bool castlePiece14;
    public bool castlePiece15;
    public bool castlePiece16;
    public bool castlePiece17;
    public bool castlePiece18;
    public bool castlePiece19;
    public bool castlePiece20;
    public bool castlePiece21;
    public bool castlePiece22;
    public bool castlePiece23;
    public bool castlePiece24;
    public bool castlePiece25;
    public bool castlePiece26;
    public bool castlePiece27;
    public bool castlePiece28;
    public bool castlePiece29;
    public bool castlePiece30;
    public bool forestPiece1;
    public bool forestPiece2;
    public bool forestPiece3;
    public bool forestPiece4;
    public bool forestPiece5;
    public bool forestPiece6;
    public bool forestPiece7;
    public bool forestPiece8;
    public bool forestPiece9;
    public bool forestPiece10;
    public bool forestPiece11;
    public bool forestPiece12;
    public bool forestPiece13;
    public bool forestPiece14;
    public bool forestPiece15;
    public bool forestPiece16;
    public bool forestPiece17;
    public bool forestPiece18;
    public bool forestPiece19;
    public bool forestPiece20;
    public bool forestPiece21;
    public bool forestPiece22;
    public bool forestPiece23;
    public bool forestPiece24;
    public bool forestPiece25;
    /// <summary>
    /// The water pieces run 1 to 65, the longest numbered run in the class.
    /// </summary>
    public bool waterPiece1;
    public bool waterPiece2;
    public bool waterPiece3;
    public bool waterPiece4;
    public bool waterPiece5;
    public bool waterPiece6;
    public bool waterPiece7;
    public bool waterPiece8;
    public bool waterPiece9;
    public bool waterPiece10;
    public bool waterPiece11;
    public bool waterPiece12;
    public bool waterPiece13;
    public bool waterPiece14;
    public bool waterPiece15;
    public bool waterPiece16;
    public bool waterPiece17;
    public bool waterPiece18;
    public bool waterPiece19;
    public bool waterPiece20;
    public bool waterPiece21;
    public bool waterPiece22;
    public bool waterPiece23;
    public bool waterPiece24;
    public bool waterPiece25;
    public bool waterPiece26;
    public bool waterPiece27;
    public bool waterPiece28;
    public bool waterPiece29;
    public bool waterPiece30;
    public bool waterPiece31;
    public bool waterPiece32;
    public bool waterPiece33;
    public bool waterPiece34;
    public bool waterPiece35;
    public bool waterPiece36;
    public bool waterPiece37;
    public bool waterPiece38;
    public bool waterPiece39;
    public bool waterPiece40;
    public bool waterPiece41;
    public bool waterPiece42;
    public bool waterPiece43;
    public bool waterPiece44;
    public bool waterPiece45;
    public bool waterPiece46;
    public bool waterPiece47;
    public bool waterPiece48;
    public bool waterPiece49;
    public bool waterPiece50;
    public bool waterPiece51;
    public bool waterPiece52;
    public bool waterPiece53;
    public bool waterPiece54;
    public bool waterPiece55;
    public bool waterPiece56;
    public bool waterPiece57;
    public bool waterPiece58;
    public bool waterPiece59;
    public bool waterPiece60;
    public bool waterPiece61;
    public bool waterPiece62;
    public bool waterPiece63;
    public bool waterPiece64;
    public bool waterPiece65;

    // Chests
    public bool city1SChest1;
    /// <summary>
    /// There is one bool per chest, all starting false. Renaming any of them loses its saved scene
    /// value in the same way as the wall flags.
    /// </summary>
    public bool city1SChest2;
    public bool city1SChest3;
    public bool city2SChest1;
    public bool city2SChest2;
    public bool city2UChest1;
    public bool city3SChest1;
    public bool city3UChest1;
    public bool city3UChest2;
    public bool city4SChest1;
    public bool city4UChest1;
    public bool city4UChest2;
    public bool city5SChest1;
    public bool city5UChest1;
    public bool city5UChest2;
    public bool caveChest1;
    public bool caveChest2;
    public bool caveChest3;
    public bool caveChest4;
    public bool caveChest5;
    public bool warehouse1Chest1;
    public bool warehouse1Chest2;
    public bool warehouse1Chest3;
    public bool warehouse2Chest1;
    public bool warehouse2Chest2;
    public bool labChest1;
    /// <summary>
    /// The castle chests run 1 to 18, the same count as the castle chest key flags. No declaration
    /// links the two groups.
    /// </summary>
    public bool castleChest1;
    public bool castleChest2;
    public bool castleChest3;
    public bool castleChest4;
    public bool castleChest5;
    public bool castleChest6;
    public bool castleChest7;
    public bool castleChest8;
    public bool castleChest9;
    public bool castleChest10;
    public bool castleChest11;
    public bool castleChest12;
    public bool castleChest13;
    public bool castleChest14;
    public bool castleChest15;
    public bool castleChest16;
    public bool castleChest17;
    public bool castleChest18;
}
