/*
 * Turns the player's contact with a trigger collider into level changes, map returns,
 * conversations and music changes, chosen by GameManager.Instance.currentLevel and by where this
 * trigger sits in the level. Update latches arrow-key presses into flags, and FixedUpdate clears
 * them one physics step later so OnTriggerStay can see a press made between steps. OnTriggerStay
 * handles actions that need an up or down press, either an arrow key or GameManager's
 * upButton/downButton, and shows the switch buttons once per stay. OnTriggerExit hides those
 * buttons again, and OnTriggerEnter handles transitions that happen on contact alone. Almost all
 * shared state lives in the GameManager and MusicManager singletons.
 */
using UnityEngine;

public class ExitControl : MonoBehaviour
{
	/// <summary>
	/// Set when SwitchButtonsShowUp has been called during the current stay, so it is not called
	/// again on every physics step. It is cleared on exit, or right after an action that calls
	/// SwitchButtonsShowDown, so the buttons can be shown again on the next entry.
	/// </summary>
	private bool buttonsAlreadySwitched;
	/// <summary>
	/// Makes the StartConversationQuest call in Cave or Castle happen at most once for this
	/// component. Nothing here sets it back to false.
	/// </summary>
	private bool alreadyMovedDownPutOff;
	/// <summary>
	/// Set after the up action in LoonatosSR has switched to the classic music. From then on
	/// OnTriggerStay returns early there, and OnTriggerExit no longer hides the buttons.
	/// </summary>
	private bool playsClassicMusic;
	/// <summary>
	/// Latched arrow presses: set in Update and cleared by FixedUpdate.
	/// </summary>
	private bool upKeyDown;
	private bool downKeyDown;
	/// <summary>
	/// True when FixedUpdate found a latched press, so the following FixedUpdate clears the flags.
	/// </summary>
	private bool keysWaited;
	/// <summary>
	/// Played through MusicManager when up is pressed at the CastleBoss workstation without the
	/// chip.
	/// </summary>
	public AudioClip hackFailedSound;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// OR-ing keeps a press that GetKeyDown reports for only one rendered frame. Several frames
		// can pass between physics steps, so a plain assignment could overwrite the press with
		// false before OnTriggerStay runs.
		upKeyDown = upKeyDown || Input.GetKeyDown(KeyCode.UpArrow);
		downKeyDown = downKeyDown || Input.GetKeyDown(KeyCode.DownArrow);
	}
	
	// A key pressed in a frame is kept for the next physics step's OnTriggerStay, then dropped
	void FixedUpdate ()
	{
		// Trace: up is pressed before step N. At N, keysWaited is false, so the flags survive and
		// keysWaited becomes true; that step's OnTriggerStay sees the press. At N+1 both flags are
		// cleared and keysWaited becomes false. A press made between N and N+1 is cleared at N+1
		// as well.
		if (keysWaited)
		{
			upKeyDown = false;
			downKeyDown = false;
		}
		keysWaited = upKeyDown || downKeyDown;
	}
	
	/// <summary>
	/// Called on every physics step while a collider overlaps this trigger, so each branch must
	/// tolerate repeated calls; the button flags and the early returns keep the actions from
	/// repeating.
	/// </summary>
	void OnTriggerStay (Collider triggered)
	{
		// Nothing happens unless the game mode is Playing, so pauses and menus ignore presses.
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused || GameManager.Instance.gameMode != GameManager.GameMode.Playing)
		{
			return;
		}
		
		// This GameManager flag gates all three trigger handlers.
		if (!GameManager.Instance.allowMapExitTrigger)
		{
			return;
		}
		
		// Only an object on layer 10 tagged "Player" counts; other colliders in the trigger are
		// ignored. playerOnTrigger stays true until OnTriggerExit clears it.
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player")
		{
			GameManager.Instance.playerOnTrigger = true;
		
			// In Sewer, pressing up returns to the map only when keySewer is set; otherwise
			// ShowSewerText is called.
			if (GameManager.Instance.currentLevel == "Sewer")
			{
				if (!buttonsAlreadySwitched)
				{
					buttonsAlreadySwitched = true;
					GameManager.Instance.SwitchButtonsShowUp();
				}
					
				// upButton is cleared as soon as it is used, so one on-screen press acts once.
				// While defending is true, the press is kept but does nothing.
				if (upKeyDown || GameManager.Instance.upButton)
				{
					if (!GameManager.Instance.defending)
					{
						GameManager.Instance.upButton = false;
									
						if (GameManager.Instance.keySewer)
						{
							GameManager.Instance.StartCompletedLevel();
							GameManager.Instance.Map();
						}
						else
						{
							GameManager.Instance.ShowSewerText();
						}
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "JovialinaS")
			{
				// In each surface level ending in S, pressing down on a trigger with x strictly
				// between 2 and 48 stores that x and loads the matching level ending in U. For
				// example, a trigger at x=10 qualifies, while triggers at x=0.5 or x=49.5 are map
				// exits handled by OnTriggerEnter. downButton is cleared only when the x range
				// matches.
				if (downKeyDown || GameManager.Instance.downButton)
				{
					if (transform.position.x > 2.0f && transform.position.x < 48.0f)
					{
						GameManager.Instance.downButton = false;
						GameManager.Instance.savePositionX = transform.position.x;
								
						GameManager.Instance.StartCompletedLevel();
						GameManager.Instance.currentLevel = "JovialinaU";
						GameManager.Instance.LoadDirectlyNextLevel();
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "StreamantinS")
			{
				if (downKeyDown || GameManager.Instance.downButton)
				{
					if (transform.position.x > 2.0f && transform.position.x < 48.0f)
					{
						GameManager.Instance.downButton = false;
						GameManager.Instance.savePositionX = transform.position.x;
								
						GameManager.Instance.StartCompletedLevel();
						GameManager.Instance.currentLevel = "StreamantinU";
						GameManager.Instance.LoadDirectlyNextLevel();
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "PitchonumS")
			{
				if (downKeyDown || GameManager.Instance.downButton)
				{
					if (transform.position.x > 2.0f && transform.position.x < 48.0f)
					{
						GameManager.Instance.downButton = false;
						GameManager.Instance.savePositionX = transform.position.x;
							
						GameManager.Instance.StartCompletedLevel();
						GameManager.Instance.currentLevel = "PitchonumU";
						GameManager.Instance.LoadDirectlyNextLevel();
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "CongenitarS")
			{
				if (downKeyDown || GameManager.Instance.downButton)
				{
					if (transform.position.x > 2.0f && transform.position.x < 48.0f)
					{
						GameManager.Instance.downButton = false;
						// In every branch that loads a level, currentLevel is assigned before
						// LoadDirectlyNextLevel is called, and StartCompletedLevel comes first.
						GameManager.Instance.savePositionX = transform.position.x;
						GameManager.Instance.StartCompletedLevel();
						GameManager.Instance.currentLevel = "CongenitarU";
						GameManager.Instance.LoadDirectlyNextLevel();
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "LoonatosS")
			{
				if (downKeyDown || GameManager.Instance.downButton)
				{
					if (transform.position.x > 2.0f && transform.position.x < 48.0f)
					{
						GameManager.Instance.downButton = false;
						GameManager.Instance.savePositionX = transform.position.x;
								
						GameManager.Instance.StartCompletedLevel();
						GameManager.Instance.currentLevel = "LoonatosU";
						GameManager.Instance.LoadDirectlyNextLevel();
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "JovialinaU")
			{
				// In the levels ending in U, pressing up sets useTheSavedPositionX and stores this
				// trigger's x before loading the S level again. The S-to-U direction stores x
				// without setting the flag.
				if (!buttonsAlreadySwitched)
				{
					buttonsAlreadySwitched = true;
					GameManager.Instance.SwitchButtonsShowUp();
				}
					
				if (upKeyDown || GameManager.Instance.upButton)
				{
					if (!GameManager.Instance.defending)
					{
						GameManager.Instance.upButton = false;
						GameManager.Instance.useTheSavedPositionX = true;
						GameManager.Instance.savePositionX = transform.position.x;
								
						GameManager.Instance.StartCompletedLevel();
						GameManager.Instance.currentLevel = "JovialinaS";
						GameManager.Instance.LoadDirectlyNextLevel();
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "StreamantinU")
			{
				if (!buttonsAlreadySwitched)
				{
					buttonsAlreadySwitched = true;
					GameManager.Instance.SwitchButtonsShowUp();
				}
					
				if (upKeyDown || GameManager.Instance.upButton)
				{
					if (!GameManager.Instance.defending)
					{
						GameManager.Instance.upButton = false;
						GameManager.Instance.useTheSavedPositionX = true;
						GameManager.Instance.savePositionX = transform.position.x;
								
						GameManager.Instance.StartCompletedLevel();
						GameManager.Instance.currentLevel = "StreamantinS";
						GameManager.Instance.LoadDirectlyNextLevel();
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "PitchonumU")
			{
				if (!buttonsAlreadySwitched)
				{
					buttonsAlreadySwitched = true;
					GameManager.Instance.SwitchButtonsShowUp();
				}
					
				if (upKeyDown || GameManager.Instance.upButton)
				{
					if (!GameManager.Instance.defending)
					{
						GameManager.Instance.upButton = false;
						GameManager.Instance.useTheSavedPositionX = true;
						GameManager.Instance.savePositionX = transform.position.x;
								
						GameManager.Instance.StartCompletedLevel();
						GameManager.Instance.currentLevel = "PitchonumS";
						GameManager.Instance.LoadDirectlyNextLevel();
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "CongenitarU")
			{
				if (!buttonsAlreadySwitched)
				{
					buttonsAlreadySwitched = true;
					GameManager.Instance.SwitchButtonsShowUp();
				}
					
				if (upKeyDown || GameManager.Instance.upButton)
				{
					if (!GameManager.Instance.defending)
					{
						GameManager.Instance.upButton = false;
						GameManager.Instance.useTheSavedPositionX = true;
						GameManager.Instance.savePositionX = transform.position.x;
								
						GameManager.Instance.StartCompletedLevel();
						GameManager.Instance.currentLevel = "CongenitarS";
						GameManager.Instance.LoadDirectlyNextLevel();
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "LoonatosU")
			{
				// Triggers in LoonatosU beyond x=50 take no up action; entering them loads
				// LoonatosSR in OnTriggerEnter.
				if (transform.position.x > 50.0f)
				{
					return;
				}
			
				if (!buttonsAlreadySwitched)
				{
					buttonsAlreadySwitched = true;
					GameManager.Instance.SwitchButtonsShowUp();
				}
					
				if (upKeyDown || GameManager.Instance.upButton)
				{
					if (!GameManager.Instance.defending)
					{
						GameManager.Instance.upButton = false;
						GameManager.Instance.useTheSavedPositionX = true;
						GameManager.Instance.savePositionX = transform.position.x;
								
						GameManager.Instance.StartCompletedLevel();
						GameManager.Instance.currentLevel = "LoonatosS";
						GameManager.Instance.LoadDirectlyNextLevel();
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "LoonatosSR")
			{
				// In LoonatosSR, triggers right of x=23.8 switch the music on an up press; those
				// left of it lead back to LoonatosU on entry. After the switch, playsClassicMusic
				// makes the next stays return at once, so the hidden buttons do not reappear.
				if (transform.position.x > 23.8f)
				{
					if (playsClassicMusic)
					{
						return;
					}
			
					if (!buttonsAlreadySwitched)
					{
						buttonsAlreadySwitched = true;
						GameManager.Instance.SwitchButtonsShowUp();
					}
						
					if (upKeyDown || GameManager.Instance.upButton)
					{
						if (!GameManager.Instance.defending)
						{
							GameManager.Instance.upButton = false;
							buttonsAlreadySwitched = false;
							GameManager.Instance.SwitchButtonsShowDown();
							
							playsClassicMusic = true;
							MusicManager.Instance.StopLevelMusic();
							MusicManager.Instance.PlayClassicMusic();
						}
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "Cave")
			{
				// The Cave trigger at x above 40 and y below 12 only shows the sewer text; it
				// changes no level.
				if (transform.position.x > 40.0f)
				{
					if (transform.position.y < 12.0f)
					{
						if (!buttonsAlreadySwitched)
						{
							buttonsAlreadySwitched = true;
							GameManager.Instance.SwitchButtonsShowUp();
						}
					
						if (upKeyDown || GameManager.Instance.upButton)
						{
							if (!GameManager.Instance.defending)
							{
								GameManager.Instance.upButton = false;
								GameManager.Instance.ShowSewerText();
							}
						}
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "SkyTowerBoss")
			{
				// All four conditions must hold on each step. As soon as towerCallPlatform becomes
				// true, the buttons are no longer shown here.
				if (transform.position.y < 20.0f && GameManager.Instance.bossGargoyle3Defeated && GameManager.Instance.fist && !GameManager.Instance.towerCallPlatform)
				{
					if (!buttonsAlreadySwitched)
					{
						buttonsAlreadySwitched = true;
						GameManager.Instance.SwitchButtonsShowUp();
					}
					
					if (upKeyDown || GameManager.Instance.upButton)
					{
						if (!GameManager.Instance.defending)
						{
							GameManager.Instance.upButton = false;
							// Clearing the flag and hiding the buttons in the same step lets them
							// show again on a later stay if the conditions still hold.
							buttonsAlreadySwitched = false;
							GameManager.Instance.SwitchButtonsShowDown();
							
							GameManager.Instance.PlatformMoves();
						}
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "Sky")
			{
				// In Sky, the trigger at x above 25 and y above 19 activates the sky ship. The
				// flag is written to PlayerPrefs as 1 or 0 (here 1, since it was just set) before
				// SkyShip is loaded.
				if (transform.position.x > 25.0f)
				{
					if (transform.position.y > 19.0f)
					{		
						if (!buttonsAlreadySwitched)
						{
							buttonsAlreadySwitched = true;
							GameManager.Instance.SwitchButtonsShowUp();
						}
									
						if (upKeyDown || GameManager.Instance.upButton)
						{
							if (!GameManager.Instance.defending)
							{
								GameManager.Instance.upButton = false;
								GameManager.Instance.skyShipActivated = true;
								PlayerPrefs.SetInt("SkyShipActivated", GameManager.Instance.skyShipActivated ? 1 : 0);
								GameManager.Instance.StartCompletedLevel();
								GameManager.Instance.currentLevel = "SkyShip";
								GameManager.Instance.LoadDirectlyNextLevel();
							}
						}
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "SkyShip")
			{
				// Only the SkyShip trigger with x between 45 and 50 acts as the teleporter.
				// Without eGenerator, an up press shows the sewer text instead of moving to
				// Castle.
				if (transform.position.x > 45.0f && transform.position.x < 50.0f)
				{
					if (!buttonsAlreadySwitched)
					{
						buttonsAlreadySwitched = true;
						GameManager.Instance.SwitchButtonsShowUp();
					}
						
					if (upKeyDown || GameManager.Instance.upButton)
					{
						if (!GameManager.Instance.defending)
						{
							GameManager.Instance.upButton = false;
							if (GameManager.Instance.eGenerator)
							{
								GameManager.Instance.PlayTeleporterSound();
								GameManager.Instance.playerAppearsOnLeft = false;
								GameManager.Instance.playerCastleTeleporter = true;
								GameManager.Instance.StartCompletedLevel();
								GameManager.Instance.currentLevel = "Castle";
								GameManager.Instance.LoadDirectlyNextLevel();
							}
							else
							{
								GameManager.Instance.ShowSewerText();
							}
						}
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "Castle")
			{
				// Castle triggers below y=35 teleport back to SkyShip; those above y=38 lead to
				// CastleBoss on entry.
				if (transform.position.y < 35.0f)
				{
					if (!buttonsAlreadySwitched)
					{
						buttonsAlreadySwitched = true;
						GameManager.Instance.SwitchButtonsShowUp();
					}
					
					if (upKeyDown || GameManager.Instance.upButton)
					{
						if (!GameManager.Instance.defending)
						{
							GameManager.Instance.upButton = false;
							GameManager.Instance.PlayTeleporterSound();
							GameManager.Instance.playerAppearsOnLeft = false;
							GameManager.Instance.playerCastleTeleporter = true;
							GameManager.Instance.StartCompletedLevel();
							GameManager.Instance.currentLevel = "SkyShip";
							GameManager.Instance.LoadDirectlyNextLevel();
						}
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "CastleBoss")
			{
				// The CastleBoss workstation trigger (x below 23.1) works only after
				// bossNinjaDefeated. With the chip, controls are deactivated and readWorkstation
				// is set, which lets OnTriggerEnter's CastleBoss branch call Intro. Without the
				// chip, only hackFailedSound plays.
				if (GameManager.Instance.bossNinjaDefeated)
				{
					if (transform.position.x < 23.1f)
					{
						if (!buttonsAlreadySwitched)
						{
							buttonsAlreadySwitched = true;
							GameManager.Instance.SwitchButtonsShowUp();
						}
						
						if (upKeyDown || GameManager.Instance.upButton)
						{
							if (!GameManager.Instance.defending)
							{
								GameManager.Instance.upButton = false;
								if (GameManager.Instance.chip)
								{
									GameManager.Instance.DeActivateControls();
									GameManager.Instance.readWorkstation = true;
									GameManager.Instance.ShowHideEmail();
								}
								else
								{
									MusicManager.Instance.StartFX(hackFailedSound);
								}
							}
						}
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "Prolog")
			{
				// In Prolog, an up press loads Prolog2.
				if (!buttonsAlreadySwitched)
				{
					buttonsAlreadySwitched = true;
					GameManager.Instance.SwitchButtonsShowUp();
				}
					
				if (upKeyDown || GameManager.Instance.upButton)
				{
					if (!GameManager.Instance.defending)
					{
						GameManager.Instance.upButton = false;
							
						GameManager.Instance.StartCompletedLevel();
						GameManager.Instance.currentLevel = "Prolog2";
						GameManager.Instance.LoadDirectlyNextLevel();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Unlike OnTriggerStay, this handler does not check the game mode. It clears playerOnTrigger
	/// and hides the buttons for the levels whose stay branch can show them. The Sky, LoonatosU and
	/// LoonatosSR conditions repeat the position or music checks made there.
	/// </summary>
	void OnTriggerExit (Collider triggered)
	{
		if (!GameManager.Instance.allowMapExitTrigger)
		{
			return;
		}
		
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player")
		{
			GameManager.Instance.playerOnTrigger = false;
			
			if (GameManager.Instance.currentLevel == "Sewer" ||
			    GameManager.Instance.currentLevel == "Castle" ||
			    GameManager.Instance.currentLevel == "CastleBoss" ||
			    GameManager.Instance.currentLevel == "SkyTowerBoss" ||
			    GameManager.Instance.currentLevel == "SkyShip" ||
			    GameManager.Instance.currentLevel == "Cave" ||
			    (GameManager.Instance.currentLevel == "Sky" && transform.position.y > 19.0f) ||
				GameManager.Instance.currentLevel == "Prolog" ||
				GameManager.Instance.currentLevel == "JovialinaU" ||
				GameManager.Instance.currentLevel == "StreamantinU" ||
				GameManager.Instance.currentLevel == "PitchonumU" ||
				GameManager.Instance.currentLevel == "CongenitarU" ||
				(GameManager.Instance.currentLevel == "LoonatosU" && transform.position.x < 50.0f) ||
				(GameManager.Instance.currentLevel == "LoonatosSR" && !playsClassicMusic))
			{
				// Clearing the flag lets the buttons be shown again when the player re-enters.
				buttonsAlreadySwitched = false;
				GameManager.Instance.SwitchButtonsShowDown();
			}
		}
	}
	
	/// <summary>
	/// Handles transitions that need no key press. Like OnTriggerExit, it ignores the game mode and
	/// checks only allowMapExitTrigger and the player filter.
	/// </summary>
	void OnTriggerEnter (Collider triggered)
	{
		if (!GameManager.Instance.allowMapExitTrigger)
		{
			return;
		}
		
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player")
		{
			if (GameManager.Instance.currentLevel == "JovialinaS" ||
				GameManager.Instance.currentLevel == "StreamantinS" ||
				GameManager.Instance.currentLevel == "PitchonumS" ||
			    GameManager.Instance.currentLevel == "CongenitarS" ||
				GameManager.Instance.currentLevel == "LoonatosS")
			{
				// Only the edge triggers of the S levels (x below 1 or above 49) return to the
				// map. Triggers between 2 and 48 need a down press in OnTriggerStay.
				if (transform.position.x < 1.0f || transform.position.x > 49.0f)
				{
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.Map();
				}
			}
			
			else if (GameManager.Instance.currentLevel == "LoonatosU")
			{
				if (transform.position.x > 50.0f)
				{
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.currentLevel = "LoonatosSR";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
			}
			
			else if (GameManager.Instance.currentLevel == "LoonatosSR")
			{
				// playerAppearsOnLeft is set to false before the load, as in the other branches
				// that walk back out of a later level.
				if (transform.position.x < 23.8f)
				{
					GameManager.Instance.playerAppearsOnLeft = false;
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.currentLevel = "LoonatosU";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
			}
			
			else if (GameManager.Instance.currentLevel == "Warehouse1")
			{
				// Any qualifying trigger in Warehouse1 returns to the map.
				GameManager.Instance.StartCompletedLevel();
				GameManager.Instance.Map();
			}
			else if (GameManager.Instance.currentLevel == "Warehouse2")
			{
				// Warehouse2 triggers left of x=15 return to the map; others load Warehouse2Boss.
				// PlayerPrefs.Save runs first only while the tank boss is undefeated. Lab, Water,
				// SkyShip and Castle follow the same pattern.
				if (transform.position.x < 15.0f)
				{
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.Map();
				}
				else
				{
					if (!GameManager.Instance.bossTankDefeated)
					{
						PlayerPrefs.Save();
					}
					
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.currentLevel = "Warehouse2Boss";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
			}
			else if (GameManager.Instance.currentLevel == "Warehouse2Boss")
			{
				// The way back from Warehouse2Boss needs both bossTankDefeated and handMap;
				// without them, touching the trigger does nothing.
				if (GameManager.Instance.bossTankDefeated && GameManager.Instance.handMap)
				{
					GameManager.Instance.playerAppearsOnLeft = false;
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.currentLevel = "Warehouse2";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
			}
			else if (GameManager.Instance.currentLevel == "Warehouse3")
			{
				// Warehouse3 leads to the map only once gloves is set.
				if (GameManager.Instance.gloves)
				{
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.Map();
				}
			}
			else if (GameManager.Instance.currentLevel == "Cave")
			{
				// Cave has three cases. A trigger at top left (x below 15, y above 15) returns to
				// the map. A trigger at bottom left starts the conversation once, while speedWings
				// is missing. A trigger at upper right enters CaveBoss while gargoyle 2 is
				// undefeated.
				if (transform.position.x < 15.0f && transform.position.y > 15.0f)
				{
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.Map();
				}
				else
				{
					if (!GameManager.Instance.speedWings && !alreadyMovedDownPutOff && transform.position.x < 5.0f && transform.position.y < 15.0f)
					{
						// Compares this trigger's x with GameManager's playerCurrentPosition.x.
						// For example, a trigger at x=3 with a stored x of 4 starts the
						// conversation, while a stored x of 2 does not.
						if (transform.position.x < GameManager.Instance.playerCurrentPosition.x)
						{
							alreadyMovedDownPutOff = true;
							GameManager.Instance.StartConversationQuest();
						}
					}
					else if (transform.position.x > 40.0f && transform.position.y > 12.0f && !GameManager.Instance.bossGargoyle2Defeated)
					{
						// Controls are deactivated and progress is saved before the boss level
						// loads.
						GameManager.Instance.DeActivateControls();
						PlayerPrefs.Save();
						GameManager.Instance.StartCompletedLevel();
						GameManager.Instance.currentLevel = "CaveBoss";
						GameManager.Instance.LoadDirectlyNextLevel();
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "CaveBoss")
			{
				// The way back into Cave is open only after gargoyle 2 is defeated.
				if (GameManager.Instance.bossGargoyle2Defeated)
				{
					GameManager.Instance.playerAppearsOnLeft = false;
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.currentLevel = "Cave";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
			}
			else if (GameManager.Instance.currentLevel == "Lab")
			{
				if (transform.position.x < 15.0f)
				{
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.Map();
				}
				else
				{
					if (!GameManager.Instance.bossPoliceDefeated)
					{
						PlayerPrefs.Save();
					}
					
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.currentLevel = "LabBoss";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
			}
			else if (GameManager.Instance.currentLevel == "LabBoss")
			{
				// All three flags must be set before the player can walk back from LabBoss to Lab.
				if (GameManager.Instance.bossPoliceDefeated && GameManager.Instance.elecDefense && GameManager.Instance.labBossWorkstationsOff)
				{
					GameManager.Instance.playerAppearsOnLeft = false;
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.currentLevel = "Lab";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
			}
			else if (GameManager.Instance.currentLevel == "Forest")
			{
				// Any qualifying trigger in Forest returns to the map.
				GameManager.Instance.StartCompletedLevel();
				GameManager.Instance.Map();
			}
			else if (GameManager.Instance.currentLevel == "Water")
			{
				if (transform.position.x < 15.0f)
				{
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.Map();
				}
				else
				{
					if (!GameManager.Instance.bossSeahorseDefeated)
					{
						PlayerPrefs.Save();
					}
					
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.currentLevel = "WaterBoss";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
			}
			else if (GameManager.Instance.currentLevel == "WaterBoss")
			{
				// WaterBoss lets the player return to Water only after the seahorse is defeated
				// and backDefense is set.
				if (GameManager.Instance.bossSeahorseDefeated && GameManager.Instance.backDefense)
				{
					GameManager.Instance.playerAppearsOnLeft = false;
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.currentLevel = "Water";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
			}
			else if (GameManager.Instance.currentLevel == "SkyTower")
			{
				// StartCompletedLevel runs in both branches. Before gargoyle 3 is defeated, the
				// game saves and goes to Intro instead of loading SkyTowerBoss.
				GameManager.Instance.StartCompletedLevel();
				if (!GameManager.Instance.bossGargoyle3Defeated)
				{
					PlayerPrefs.Save();
					GameManager.Instance.Intro();
				}
				else
				{
					GameManager.Instance.currentLevel = "SkyTowerBoss";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
			}
			else if (GameManager.Instance.currentLevel == "SkyTowerBoss")
			{
				// Only triggers above y=21 act here; the one below y=20 is the platform trigger in
				// OnTriggerStay.
				if (transform.position.y > 21.0f)
				{
					GameManager.Instance.currentLevel = "Sky";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
			}
			else if (GameManager.Instance.currentLevel == "Sky")
			{
				// Sky triggers below y=19 return to the map; those above it are the ship trigger
				// in OnTriggerStay. A trigger at exactly 19 matches neither.
				if (transform.position.y < 19.0f)
				{
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.Map();
				}
			}
			else if (GameManager.Instance.currentLevel == "SkyShip")
			{
				// SkyShip triggers below x=5 go back to Sky, and those above x=50 enter the boss
				// level. The 45–50 window is the up-press teleporter.
				if (transform.position.x < 5.0f)
				{
					GameManager.Instance.playerAppearsOnLeft = false;
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.currentLevel = "Sky";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
				else if (transform.position.x > 50.0f)
				{
					if (!GameManager.Instance.bossScientistDefeated)
					{
						PlayerPrefs.Save();
					}
					
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.currentLevel = "SkyShipBoss";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
			}
			else if (GameManager.Instance.currentLevel == "SkyShipBoss")
			{
				// The way back from SkyShipBoss needs both bossScientistDefeated and eGenerator.
				if (GameManager.Instance.bossScientistDefeated && GameManager.Instance.eGenerator)
				{
					GameManager.Instance.playerAppearsOnLeft = false;
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.currentLevel = "SkyShip";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
			}
			else if (GameManager.Instance.currentLevel == "Castle")
			{
				if (transform.position.y > 38.0f)
				{
					if (!GameManager.Instance.bossNinjaDefeated)
					{
						PlayerPrefs.Save();
					}
					
					GameManager.Instance.StartCompletedLevel();
					GameManager.Instance.currentLevel = "CastleBoss";
					GameManager.Instance.LoadDirectlyNextLevel();
				}
				else if (!GameManager.Instance.titaniumBody && !alreadyMovedDownPutOff && transform.position.x > 35.0f && transform.position.y > 35.0f)
				{
					if (transform.position.x > GameManager.Instance.playerCurrentPosition.x)
					{
						alreadyMovedDownPutOff = true;
						GameManager.Instance.StartConversationQuest();
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "CastleBoss")
			{
				// The x of 23.1 or more is the complement of the workstation check in
				// OnTriggerStay. Once the workstation has been read, walking into this trigger
				// goes to Intro.
				if (GameManager.Instance.readWorkstation)
				{
					if (transform.position.x >= 23.1f)
					{
						GameManager.Instance.StartCompletedLevel();
						GameManager.Instance.Intro();
					}
				}
			}
		}
	}
}
