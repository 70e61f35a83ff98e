/*
 * Drives one scene object whose behavior is picked by its tag, name, current level and position:
 * chests, switches, workstations, laser doors, spikes, traps, turrets, fire holes, windows, lamps,
 * samurai triggers and the defense dome. Most state changes swap which of two children, closed or
 * open, is active, then set flags or call the GameManager singleton, with sounds sent through
 * MusicManager. Awake snaps, offsets and names objects, Start restores used objects from saved
 * GameManager flags, and the trigger callbacks react to the player, flames and the window boy.
 * Timed behavior runs as coroutines that reschedule themselves or poll while the game is paused.
 */
using UnityEngine;
using System.Collections;

// DEPENDENCIES
//
// GameManager
// MusicManager
//

public class ObjectControl2 : MonoBehaviour {

	// FIELDS

	// Create Game Objects
	public GameObject closed;
	/// <summary>
	/// Paired with closed: each state change makes one of the two active and the other inactive.
	/// With isShown true, closed is the default look and open is the opened, lit, frozen, firing or
	/// sprung look, depending on the tag.
	/// </summary>
	public GameObject open;
	/// <summary>
	/// Prefab spawned by turrets in ShootLaser, and by samurai triggers in CallSamurai.
	/// </summary>
	public Transform laserBeam;
	/// <summary>
	/// Prefab spawned above a fire hole by ContinueFireHole.
	/// </summary>
	public Transform groundFlame;
	
	// Other stuff
	private int scorePlatinPlate = 500;
	/// <summary>
	/// Score per loot piece; with scorePlatinPlate at 500, ShowDeleteObjectsText scores 3 pieces
	/// and 1 plate as 3*50 + 1*500 = 650.
	/// </summary>
	private int scorePlatinPiece = 50;
	/// <summary>
	/// Added to the score once for each successful workstation use in OnTriggerStay.
	/// </summary>
	private int scoreWorkstation = 250;
	private Vector3 rightFlip = Vector3.zero;
	/// <summary>
	/// A rotation of 180 degrees about y, used to mirror spikes, turrets and switch 4 so they face
	/// left.
	/// </summary>
	private Vector3 leftFlip = new Vector3(0,180,0);
	/// <summary>
	/// Once true, OnTriggerStay ignores the object and OnTriggerExit no longer hides the on-screen
	/// buttons. It is set by opening, by Start when saved state says the object is used, and by
	/// TurnOff. Samurai triggers use it so they fire only once.
	/// </summary>
	private bool objectOpen;
	/// <summary>
	/// Defense dome hit points, set in Start only for SkyShipBoss (15) and Warehouse2Boss (10); it
	/// stays 0 on other levels.
	/// </summary>
	private int health;
	/// <summary>
	/// True while wall spikes are frozen by an ice flame. Frozen spikes stop hurting and can hold
	/// an airborne player instead. DefrostingObject clears it.
	/// </summary>
	private bool iceOnSpikes;
	/// <summary>
	/// Set while the player clings to these frozen spikes, so DefrostingObject knows to drop the
	/// player when the ice melts. OnTriggerExit clears it when the player leaves.
	/// </summary>
	private bool playerOnThisIceWall;
	/// <summary>
	/// Freeze guard for platforms and turrets: it blocks a second freeze while a defrost timer
	/// runs, and ShootLaser does not fire while it is set.
	/// </summary>
	private bool objectFrozen;
	/// <summary>
	/// Random offsets added to the base loot counts, used only in the chest branches that have five
	/// or more chests left.
	/// </summary>
	private int numberOfPieces;
	private int numberOfPlates;
	/// <summary>
	/// Loot given by the last chest opened. OnTriggerStay sets it and ShowDeleteObjectsText reads
	/// it for the score and the text.
	/// </summary>
	private int numberOfPiecesFinal;
	private int numberOfPlatesFinal;
	/// <summary>
	/// Polarity of every swap. The default state gives closed the value isShown and open its
	/// negation. With the default true, the closed child is active after Awake.
	/// </summary>
	public bool isShown = true;
	/// <summary>
	/// Turret facing, read once in Awake from the placement depth. ShootLaser uses it to pick the
	/// side the beam spawns on.
	/// </summary>
	private bool turretRight = true;
	/// <summary>
	/// Delay before a fire hole's burst. Awake writes it on the Castle level and SpawnFireHoleBoss
	/// writes it elsewhere; PrepareFireHoleWait reads it.
	/// </summary>
	private float waitTime;
	/// <summary>
	/// Whether the current fire-hole cycle found the player in range. ContinueFireHole spawns a
	/// flame and closes the hole only when it is true.
	/// </summary>
	private bool groundFireActive;
	/// <summary>
	/// Latched up-arrow press. Update sets it and FixedUpdate clears it, so a key event seen in a
	/// frame reaches the physics-step OnTriggerStay.
	/// </summary>
	private bool upKeyDown;
	/// <summary>
	/// Marks that upKeyDown has already lasted through one FixedUpdate; the next FixedUpdate then
	/// clears it.
	/// </summary>
	private bool upKeyWaited;
		
	// Sounds
	public AudioClip objectSound;
	/// <summary>
	/// Played when a chest or workstation is tried without the needed card, key or hack device.
	/// </summary>
	public AudioClip lockedSound;
	/// <summary>
	/// Also used as the hit sound when an earth flame damages the defense dome.
	/// </summary>
	public AudioClip laserDoorSound;
	/// <summary>
	/// Played when a flame reaches the dome without doing damage.
	/// </summary>
	public AudioClip domeDefSound;

	// METHODS

	void Awake () {
	
		// Sets the default state before any tag-specific setup, so later branches only need to
		// swap when something differs.
		open.SetActiveRecursively(!isShown); 
		closed.SetActiveRecursively(isShown);
		
		transform.position = new Vector3(gameObject.transform.position.x, 
										 gameObject.transform.position.y, 
										 gameObject.transform.position.z);
										 
		// Snaps x and y to one decimal for most objects. Later code in Start and OnTriggerStay
		// compares positions exactly against literals such as 9.2f, and the snap makes those tests
		// match placements that are slightly off: 9.2000003 rounds to 9.2 and casts to 9.2f.
		// Lamps, turrets, fire holes and every object on SkyTowerBoss keep their exact positions.
		if (gameObject.tag != "StreetLamp" && gameObject.tag != "Turret"  && 
			gameObject.tag != "Turret2" && gameObject.tag != "FireHole" && 
			GameManager.Instance.currentLevel != "SkyTowerBoss") {
			
			float inObjectPositionX = (float) System.Math.Round(transform.position.x, 1);
			float inObjectPositionY = (float) System.Math.Round(transform.position.y, 1);
			transform.position = new Vector3(inObjectPositionX, 
							 		 		 inObjectPositionY, 
							 		 		 transform.position.z);
		}
			
		// Street lamps are never interactive, because objectOpen is set, and they light only at
		// night.
		if (gameObject.tag == "StreetLamp") {
			objectOpen = true;
			if (GameManager.Instance.night) {
				closed.SetActiveRecursively(!isShown); 
				open.SetActiveRecursively(isShown);
			}
		}
		
		else if (gameObject.tag == "Window2") {
			// Window2 lights only at night. Random.Range(1, 11) returns 1 to 10, so values 3 to 10
			// light it: 8 chances in 10.
			objectOpen = true;
			if (GameManager.Instance.night) {
				int windowOpen = Random.Range(1, 11);
				if (windowOpen >= 3) {
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
		}
		
		else if (gameObject.tag == "Window") {
			// Plain windows ignore night: values 5 to 10 light them, 6 chances in 10. A WindowBoy
			// contact in OnTriggerEnter can still light one.
			objectOpen = true;
			int windowOpen = Random.Range(1, 11);
			if (windowOpen >= 5) {
				closed.SetActiveRecursively(!isShown); 
				open.SetActiveRecursively(isShown);
			}
		}
		
		else if (gameObject.tag == "Spikes") {
			// The placement depth tells which side the spikes are on. Deeper than 0.0105 means
			// mirrored to face left and nudged 0.005 right; otherwise they are nudged 0.005 left.
			// OnTriggerEnter uses the same depth threshold to decide which way the player must
			// move to cling to frozen spikes.
			if (transform.position.z > 0.0105f) {
				transform.eulerAngles = leftFlip;
				transform.position = new Vector3(transform.position.x + 0.005f,
							 	 				 transform.position.y, 
							 	 				 transform.position.z);
			}
			else {
				transform.position = new Vector3(transform.position.x - 0.005f,
							 	 				 transform.position.y, 
							 	 				 transform.position.z);
			}
		}
		
		else if (gameObject.tag == "Turret" || gameObject.tag == "Turret2") {
			// Facing is read from the placed depth before the depth is overwritten with -0.015
			// below, so this check must stay first.
			if (transform.position.z > 0.012f) {
				turretRight = false;
				transform.eulerAngles = leftFlip;
			}	
			// Only Turret is lowered by 0.077; ShootLaser adds the same 0.077 back when it spawns
			// that turret's beam.
			if (gameObject.tag == "Turret") {
				transform.position = new Vector3(transform.position.x,
							 	 				 transform.position.y - 0.077f, 
							 	 				 -0.015f);
			}
			else {
				transform.position = new Vector3(transform.position.x,
							 	 				 transform.position.y, 
							 	 				 -0.015f);
			}
			// Starts the turret's firing loop: ShootLaser schedules ReCharge, and ReCharge calls
			// ShootLaser again.
			ShootLaser();
		}
		
		else if (gameObject.tag == "SpikesTrap") {
			// Lowers the trap by 0.097 from its placed height.
			transform.position = new Vector3(transform.position.x,
							 	 				 transform.position.y - 0.097f, 
							 	 				 transform.position.z);
		}
		
		else if (gameObject.tag == "ElecTrap") {
			// The height is forced to a fixed value whatever y was placed; x moves 0.01 right.
			transform.position = new Vector3(transform.position.x + 0.01f, 19.9515f, 
							 	 				 transform.position.z);
		}
		
		else if (gameObject.tag == "FireHole") {
		
			// On the Castle level each fire hole gets its start delay from where it stands and
			// begins its own loop. On other levels it is only named and waits for
			// SpawnFireHoleBoss.
			if (GameManager.Instance.currentLevel == "Castle") {
				// WaitTime FireHoles
				if (transform.position.x > 29.1f && transform.position.x < 33.3f && 
				transform.position.y > 32.3f && transform.position.y < 32.5f) {
					// First row: holes about 0.4 apart get delays that fall by 0.2 s per step,
					// from 2.0 s to 0 s. Example: a hole at x 30.0 fails the 29.3 and 29.7 tests
					// and passes 30.1, so it waits 1.6 s.
					if (transform.position.x < 29.3f) {			// 1
						waitTime = 2.0f;
					}
					else if (transform.position.x < 29.7f) {	// 2
						waitTime = 1.8f;
					}
					else if (transform.position.x < 30.1f) {	// 3
						waitTime = 1.6f;
					}
					else if (transform.position.x < 30.5f) {	// 4
						waitTime = 1.4f;
					}
					else if (transform.position.x < 30.9f) {	// 5
						waitTime = 1.2f;
					}
					else if (transform.position.x < 31.3f) {	// 6
						waitTime = 1.0f;
					}
					else if (transform.position.x < 31.7f) {	// 7
						waitTime = 0.8f;
					}
					else if (transform.position.x < 32.1f) {	// 8
						waitTime = 0.6f;
					}
					else if (transform.position.x < 32.5f) {	// 9
						waitTime = 0.4f;
					}
					else if (transform.position.x < 32.9f) {	// 10
						waitTime = 0.2f;
					}
					else {										// 11
						waitTime = 0f;
					}
				}
				else if (transform.position.x > 7.1f && transform.position.x < 10.1f && 
				transform.position.y > 34.7f && transform.position.y < 34.9f) {
					
					// Second row: holes left of 7.7 start at once, holes up to 8.9 wait 5 s, and
					// the rest wait 2.5 s.
					if (transform.position.x < 7.7f) {			// 1 and 2
						waitTime = 0f;
					}
					else if (transform.position.x < 8.9f) {	// 3 and 4
						waitTime = 5f;
					}
					else {										// 5
						waitTime = 2.5f;
					}
							
				}
				else if (transform.position.x > 7.9f && transform.position.x < 9.7f && 
				transform.position.y > 21.5f && transform.position.y < 21.7f) {
					
					// Third row: the outer holes start at once and the middle one waits 2.5 s.
					if (transform.position.x < 8.5f || transform.position.x > 9.1f) {
						waitTime = 0f;
					}
					else {										// 3
						waitTime = 2.5f;
					}
							
				}
				else {
					// Any other Castle fire hole starts immediately.
					waitTime = 0f;
				}
				
				// Only the first burst uses waitTime; later bursts repeat on the fixed cycle in
				// ContinueFireHole.
				StartCoroutine(PrepareFireHoleWait());
				
			}
			else {
				// Boss fire holes are numbered 1 to 10 from left to right in steps of 0.4 in x,
				// and SpawnFireHoleBoss picks each hole's delay by this name. Example: x 23.5
				// fails the tests up to 23.4 and passes 23.8, so it becomes FireHoleBoss4.
				if (transform.position.x < 22.6f) {
					gameObject.name = "FireHoleBoss1";
				}
				else if (transform.position.x <		23) {
					gameObject.name = "FireHoleBoss2";
				}
				else if (transform.position.x <		23.4f) {
					gameObject.name = "FireHoleBoss3";
				}
				else if (transform.position.x <		23.8f) {
					gameObject.name = "FireHoleBoss4";
				}
				else if (transform.position.x <		24.2f) {
					gameObject.name = "FireHoleBoss5";
				}
				else if (transform.position.x <		24.6f) {
					gameObject.name = "FireHoleBoss6";
				}
				else if (transform.position.x <		25) {
					gameObject.name = "FireHoleBoss7";
				}
				else if (transform.position.x <		25.4f) {
					gameObject.name = "FireHoleBoss8";
				}
				else if (transform.position.x <		25.8f) {
					gameObject.name = "FireHoleBoss9";
				}
				else {
					gameObject.name = "FireHoleBoss10";
				}
			}
		}
		
		else if (gameObject.tag == "Switch") {
			
			// Switches end up 0.004 left of their snapped x, or 0.004 right when mirrored, and
			// 0.001 nearer in z.
			float bonusSwX = -0.004f;
			
			// Names come from the snapped position before the offset below is applied.
			// OnTriggerStay identifies switches by name, so the shifted position does not matter
			// there.
			if (transform.position.x == 40.8f && transform.position.y == 17.6f) {
				gameObject.name =  "Switch1";
			}
			else if (transform.position.x == 0.4f && transform.position.y == 24.4f) {
				gameObject.name =  "Switch2";
			}
			else if (transform.position.x == 13.6f && transform.position.y == 14f) {
				gameObject.name =  "Switch3";
			}
			else if (transform.position.x == 50.4f && transform.position.y == 32.8f) {
				// Switch 4 faces left, so its x offset is mirrored as well.
				gameObject.name =  "Switch4";
				transform.eulerAngles = leftFlip;
				bonusSwX *= -1;
			}
			
			else if (transform.position.x == 22.8f && transform.position.y == 32.8f) {
				gameObject.name =  "Switch5";
			}
			
			// A switch that matches none of the five positions keeps its scene name but is still
			// shifted.
			transform.position = new Vector3((transform.position.x + bonusSwX), 
							 				 transform.position.y, 
							 				 transform.position.z - 0.001f);
		}
	}
	
	/// <summary>
	/// Positions compared here have already been snapped and shifted by Awake, so the literals
	/// match snapped placements.
	/// </summary>
	void Start () {
	
		// Sets dome health by level; the earth-flame handling in OnTriggerEnter counts it down.
		if (gameObject.name == "DefenseDome") {
			
			if (GameManager.Instance.currentLevel == "SkyShipBoss") {
				health = 15;
			}
			else if (GameManager.Instance.currentLevel ==  "Warehouse2Boss") {
				health = 10;
			}
			
		}
		
		else if (GameManager.Instance.currentLevel == "LabBoss") {
		
			// Each of the six lab boss workstations either restores the saved destroyed state
			// through TurnOff or is named LabWorkstation1 to 6 by position. One saved flag covers
			// all six, so they are either all off or all named.
			if (gameObject.tag == "Workstation") {
				if (transform.position.x == 23.6f && transform.position.y == 20f) {
				
					if (GameManager.Instance.labBossWorkstationsOff) {
						TurnOff();
					}
					else {
						gameObject.name = "LabWorkstation1";
					}
				}
				else if (transform.position.x == 24f && transform.position.y == 20f) {
					
					if (GameManager.Instance.labBossWorkstationsOff) {
						TurnOff();
					}
					else {
						gameObject.name = "LabWorkstation2";
					}
				}
				else if (transform.position.x == 24.4f && transform.position.y == 20f) {
					
					if (GameManager.Instance.labBossWorkstationsOff) {
						TurnOff();
					}
					else {
						gameObject.name = "LabWorkstation3";
					}
				}
				else if (transform.position.x == 24.8f && transform.position.y == 20f) {
					
					if (GameManager.Instance.labBossWorkstationsOff) {
						TurnOff();
					}
					else {
						gameObject.name = "LabWorkstation4";
					}
				}
				else if (transform.position.x == 25.6f && transform.position.y == 20f) {
					
					if (GameManager.Instance.labBossWorkstationsOff) {
						TurnOff();
					}
					else {
						gameObject.name = "LabWorkstation5";
					}
				}
				else if (transform.position.x == 26f && transform.position.y == 20f) {
					
					if (GameManager.Instance.labBossWorkstationsOff) {
						TurnOff();
					}
					else {
						gameObject.name = "LabWorkstation6";
					}
				}
			}
			
		} // end lab boss levels
		
		// sky ship levels
		else if (GameManager.Instance.currentLevel == "SkyShip") {
		
			// Sky ship platforms get a fixed name and are reset to the default look.
			if (gameObject.tag == "Platform") {
				gameObject.name = "PlatformInvisible";
				open.SetActiveRecursively(!isShown); 
				closed.SetActiveRecursively(isShown);
			}
			
			else if (gameObject.tag == "Workstation") {
				// A workstation already hacked in a saved game starts open and can no longer be
				// used.
				if (transform.position.x == 35.6f && transform.position.y == 28.8f) {
					if (GameManager.Instance.skyShipWorkstation1) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 26.8f && transform.position.y == 17.2f) {
					if (GameManager.Instance.skyShipWorkstation2) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 26.8f && transform.position.y == 23.2f) {
					if (GameManager.Instance.skyShipWorkstation3) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
			}
			
			else if (gameObject.tag == "LaserDoor") {
				// Laser door N is open when workstation N was hacked. This matches OnTriggerStay,
				// where hacking workstation N calls the GameManager method for laser door N.
				if (transform.position.x == 44f && transform.position.y == 20f) {
					gameObject.name =  "LaserDoor1";
					if (GameManager.Instance.skyShipWorkstation1) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 45.2f && transform.position.y == 20f) {
					gameObject.name =  "LaserDoor2";
					if (GameManager.Instance.skyShipWorkstation2) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 42.8f && transform.position.y == 20f) {
					gameObject.name =  "LaserDoor3";
					if (GameManager.Instance.skyShipWorkstation3) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
			}
		} // end sky ship level
		
		// This is a separate if, not part of the level chain above, so chest state is restored on
		// every level. Each level matches chest positions to its own GameManager flags. A chest
		// saved as open starts open, and objectOpen keeps OnTriggerStay from charging for it
		// again.
		if (gameObject.tag == "ChestCity") {
			// chest City S check status
			if (GameManager.Instance.currentLevel == "JovialinaS") {
				if (transform.position.x == 9.2f && transform.position.y == 21.6f) {
					if (GameManager.Instance.city1SChest1) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 16.4f && transform.position.y == 22.4f) {
					if (GameManager.Instance.city1SChest2) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 28.8f && transform.position.y == 20.8f) {
					if (GameManager.Instance.city1SChest3) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
			}
		
			else if (GameManager.Instance.currentLevel == "StreamantinS") {
				if (transform.position.x == 18f && transform.position.y == 20f) {
					if (GameManager.Instance.city2SChest1) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 47.2f && transform.position.y == 22f) {
					if (GameManager.Instance.city2SChest2) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
			}
			
			else if (GameManager.Instance.currentLevel == "StreamantinU") {
				// Levels with a single chest skip the position check.
				if (GameManager.Instance.city2UChest1) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			
			else if (GameManager.Instance.currentLevel == "PitchonumS") {
				if (GameManager.Instance.city3SChest1) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			
			else if (GameManager.Instance.currentLevel == "PitchonumU") {
				if (transform.position.x == 35.2f && transform.position.y == 11.2f) {
					if (GameManager.Instance.city3UChest1) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 41.2f && transform.position.y == 13.2f) {
					if (GameManager.Instance.city3UChest2) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
			}
			
			else if (GameManager.Instance.currentLevel == "CongenitarS") {
				if (GameManager.Instance.city4SChest1) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			
			else if (GameManager.Instance.currentLevel == "CongenitarU") {
				if (transform.position.x == 3.6f && transform.position.y == 13.2f) {
					if (GameManager.Instance.city4UChest1) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 50.4f && transform.position.y == 14.4f) {
					if (GameManager.Instance.city4UChest2) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
			}
			
			else if (GameManager.Instance.currentLevel == "LoonatosS") {
				if (GameManager.Instance.city5SChest1) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			
			else if (GameManager.Instance.currentLevel == "LoonatosU") {
				if (transform.position.x == 40.4f && transform.position.y == 14.4f) {
					if (GameManager.Instance.city5UChest1) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 40.8f && transform.position.y == 14.4f) {
					if (GameManager.Instance.city5UChest2) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
			}
			
			else if (GameManager.Instance.currentLevel == "Warehouse1") {
				if (transform.position.x == 15.2f && transform.position.y == 20f) {
					if (GameManager.Instance.warehouse1Chest1) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 24.4f && transform.position.y == 20.4f) {
					if (GameManager.Instance.warehouse1Chest2) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 24.8f && transform.position.y == 20.4f) {
					if (GameManager.Instance.warehouse1Chest3) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				// prevent chests fall off
				if (transform.position.y > 7.5f) {
					// Chests here are lowered by 0.025 after the saved-state check. That is why
					// OnTriggerStay compares Warehouse1 chests against y 19.975 and 20.375 instead
					// of 20 and 20.4. Only chests above y 7.5 are moved.
					transform.position = new Vector3(transform.position.x,
													 transform.position.y - 0.025f, 
													 transform.position.z);
				}
			}
			
			else if (GameManager.Instance.currentLevel == "Warehouse2") {
				if (transform.position.x == 26f && transform.position.y == 20f) {
					if (GameManager.Instance.warehouse2Chest1) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 35.2f && transform.position.y == 20.4f) {
					if (GameManager.Instance.warehouse2Chest2) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				// prevent chests fall off
				if (transform.position.y > 7.5f) {
					// Same 0.025 drop as in Warehouse1, matched by 19.975 and 20.375 in
					// OnTriggerStay.
					transform.position = new Vector3(transform.position.x,
													 transform.position.y - 0.025f, 
													 transform.position.z);
				}
			}
				
			else if (GameManager.Instance.currentLevel == "Cave") {
				if (transform.position.x == 15.2f && transform.position.y == 20f) {
					if (GameManager.Instance.caveChest1) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 3.6f && transform.position.y == 16.4f) {
					if (GameManager.Instance.caveChest2) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 28.8f && transform.position.y == 12.8f) {
					if (GameManager.Instance.caveChest3) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 50.4f && transform.position.y == 10.4f) {
					if (GameManager.Instance.caveChest4) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
				else if (transform.position.x == 50.4f && transform.position.y == 22f) {
					if (GameManager.Instance.caveChest5) {
						objectOpen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
				}
			}
			else if (GameManager.Instance.currentLevel == "Lab") {
				if (GameManager.Instance.labChest1) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			
		} // end chestCity check
		
		else if (gameObject.tag == "ChestCastle") {
		
			// Castle chests are matched by position alone, with no level test, against eighteen
			// saved flags.
			if (transform.position.x == 0.4f && transform.position.y == 29.2f) {
				if (GameManager.Instance.castleChest1) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 49.2f && transform.position.y == 38.8f) {
				if (GameManager.Instance.castleChest2) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 49.6f && transform.position.y == 17.6f) {
				if (GameManager.Instance.castleChest3) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 42.4f && transform.position.y == 19.2f) {
				if (GameManager.Instance.castleChest4) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 18.8f && transform.position.y == 21.6f) {
				if (GameManager.Instance.castleChest5) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 50f && transform.position.y == 22f) {
				if (GameManager.Instance.castleChest6) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 50.4f && transform.position.y == 37.6f) {
				if (GameManager.Instance.castleChest7) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 49.6f && transform.position.y == 14f) {
				if (GameManager.Instance.castleChest8) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 50f && transform.position.y == 14f) {
				if (GameManager.Instance.castleChest9) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 3.6f && transform.position.y == 22.8f) {
				if (GameManager.Instance.castleChest10) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 0.8f && transform.position.y == 22f) {
				if (GameManager.Instance.castleChest11) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 48.4f && transform.position.y == 23.2f) {
				if (GameManager.Instance.castleChest12) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 45.6f && transform.position.y == 30.4f) {
				if (GameManager.Instance.castleChest13) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 43.2f && transform.position.y == 22.4f) {
				if (GameManager.Instance.castleChest14) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 50.4f && transform.position.y == 24f) {
				if (GameManager.Instance.castleChest15) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 50.4f && transform.position.y == 14f) {
				if (GameManager.Instance.castleChest16) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 1.6f && transform.position.y == 18.8f) {
				if (GameManager.Instance.castleChest17) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			else if (transform.position.x == 43.2f && transform.position.y == 35.2f) {
				if (GameManager.Instance.castleChest18) {
					objectOpen = true;
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
				}
			}
			
		} // end chestCastle check
	}

	/// <summary>
	/// Ors each frame's press into the latch, so a press that falls between physics steps is not
	/// lost; only FixedUpdate clears it.
	/// </summary>
	void Update () {
		upKeyDown = upKeyDown || Input.GetKeyDown(KeyCode.UpArrow);
	}
	
	// a key pressed in a frame is kept for the next physics step's OnTriggerStay, then dropped
	void FixedUpdate () {
		// Trace: a press sets upKeyDown. The next FixedUpdate sees upKeyWaited false, keeps the
		// press and sets upKeyWaited, so that step's OnTriggerStay reads it. The following
		// FixedUpdate clears upKeyDown, and upKeyWaited then becomes false.
		if (upKeyWaited) {
			upKeyDown = false;
		}
		upKeyWaited = upKeyDown;
	}

	/// <summary>
	/// Handles one-time contacts. Layer 10 contacts are split by the other object's tag: Player
	/// (damage or clinging to ice), FireFlame, IceFlame and EarthFlame. Contacts on other layers
	/// matter only for windows.
	/// </summary>
	void OnTriggerEnter (Collider triggered) {
			
		// judge the triggered
		if (triggered.gameObject.layer == 10) { // enemyAndPlayers
		
			// Chests and switches react only through OnTriggerStay and OnTriggerExit.
			if (gameObject.tag == "ChestCity" || gameObject.tag == "ChestCastle" || 
				gameObject.tag == "Switch")
				return;
				
			if (triggered.gameObject.tag == "Player") {
			
			    // Wall spikes hurt when unfrozen; when frozen they let an airborne player cling.
			    if (gameObject.tag == "Spikes") {
			    
			    	// spikes normal
			    	if (!iceOnSpikes) {	
			    		// Damage is 1 with a push back of 0.2. If the spike lies right of the
			    		// player's stored x, pushPlayerToLeft is false and a right-moving player
			    		// is flipped; otherwise it is true and a left-moving player is flipped.
			    		// The spike's y goes into playerOnIceSkyWallPosY, and all of this is set
			    		// before PlayerGotHitByWallSpikes runs.
			    		GameManager.Instance.UiDeactivated = true;
						GameManager.Instance.gotHit = true;
						
						// get player position
						if (transform.position.x > GameManager.Instance.playerCurrentPosition.x) {
							if (GameManager.Instance.movingRight) {
								GameManager.Instance.flipPlayer = true;
							}
							GameManager.Instance.pushPlayerToLeft = false;
						}
						else {
							if (GameManager.Instance.movingLeft) {
								GameManager.Instance.flipPlayer = true;
							}
							GameManager.Instance.pushPlayerToLeft = true;
						}
						GameManager.Instance.playerOnIceSkyWallPosY  = transform.position.y;
						GameManager.Instance.enemyDamageToPlayer = 1;
						GameManager.Instance.pushPlayerBack = 0.2f;
						GameManager.Instance.PlayerGotHitByWallSpikes();
						
					}
					
					// spikes iced and jumping player
			    	else if (!GameManager.Instance.grounded) {
			    	
			    		// check if player on left or right
						if (transform.position.z > 0.0105 && GameManager.Instance.movingRight) {
							// The player clings only when moving toward the frozen spikes. Deep
							// spikes, mirrored in Awake, need rightward movement and hold the
							// player 0.06 right of them; shallow spikes need leftward movement and
							// hold the player 0.06 left. Both hold the player 0.02 below the
							// spike. Controls are turned off and playerOnThisIceWall is set before
							// PlayerOnIceSkyWall is called.
							GameManager.Instance.playerOnIceSkyWallPosX  = transform.position.x + 0.06f;
							GameManager.Instance.playerOnIceSkyWallPosY  = transform.position.y - 0.02f;
							GameManager.Instance.DeActivateControls();
							playerOnThisIceWall = true;
							GameManager.Instance.PlayerOnIceSkyWall();
						}
						else if (transform.position.z <= 0.0105 && GameManager.Instance.movingLeft) {
							GameManager.Instance.playerOnIceSkyWallPosX  = transform.position.x - 0.06f;
							GameManager.Instance.playerOnIceSkyWallPosY  = transform.position.y - 0.02f;
							GameManager.Instance.DeActivateControls();
							playerOnThisIceWall = true;
							GameManager.Instance.PlayerOnIceSkyWall();
						}
					}
			    }
			    
			    else if (gameObject.tag == "SpikesTrap") {
			    
			    	// The trap shows its sprung look at once, and ReSetSpikesElecTrap restores it
			    	// after 1.5 s.
			    	closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
					
			    	// Here a trap left of the player's stored x gives pushPlayerToLeft false and
			    	// flips a right-moving player; otherwise pushPlayerToLeft is true and a
			    	// left-moving player is flipped. Damage is 1 with a push back of 0.2.
			    	GameManager.Instance.UiDeactivated = true;
					GameManager.Instance.gotHit = true;
					
					// get player position
					if (transform.position.x < GameManager.Instance.playerCurrentPosition.x) {
						if (GameManager.Instance.movingRight) {
							GameManager.Instance.flipPlayer = true;
						}
						GameManager.Instance.pushPlayerToLeft = false;
					}
					else {
						if (GameManager.Instance.movingLeft) {
							GameManager.Instance.flipPlayer = true;
						}
						GameManager.Instance.pushPlayerToLeft = true;
					}	
					GameManager.Instance.enemyDamageToPlayer = 1;
					GameManager.Instance.pushPlayerBack = 0.2f;
					GameManager.Instance.PlayerGotHit();
					StartCoroutine(ReSetSpikesElecTrap());
			    }
			    
			    else if (gameObject.tag == "ElecTrap") {
			    
			    	// Electric trap: shows its sprung look for 0.5 s and deals damage 1 with no
			    	// push back and no flip.
			    	closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
					
			    	GameManager.Instance.UiDeactivated = true;
					GameManager.Instance.gotHit = true;
					
					GameManager.Instance.pushPlayerToLeft = false;
					GameManager.Instance.enemyDamageToPlayer = 1;
					GameManager.Instance.pushPlayerBack = 0.0f;
					GameManager.Instance.PlayerGotHit();
					StartCoroutine(ReSetSpikesElecTrap());
			    }
			    
			    else if (gameObject.tag == "LaserDoor") {
					// Laser doors deal damage 1 with a push back of 0.4, the largest push of the
					// hazards handled here, and always set pushPlayerToLeft false.
					GameManager.Instance.UiDeactivated = true;
					MusicManager.Instance.StartFX(laserDoorSound);
					GameManager.Instance.gotHit = true;
					GameManager.Instance.pushPlayerToLeft = false;
					GameManager.Instance.enemyDamageToPlayer = 1;
					GameManager.Instance.pushPlayerBack = 0.4f;
					GameManager.Instance.PlayerGotHit();
			    }
			}
			
			else if (triggered.gameObject.tag == "FireFlame") {
				// Fire flames never damage the dome; they only play the deflect sound.
				if (gameObject.name == "DefenseDome") {
					MusicManager.Instance.StartFX(domeDefSound);
				}
			}
			
			else if (triggered.gameObject.tag == "IceFlame") {
				
				// freeze spikes
				if (gameObject.tag == "Spikes") {
					// Frozen spikes stop hurting and can be clung to until DefrostingObject thaws
					// them: 5 s, or 0.5 s on SkyShipBoss.
					iceOnSpikes = true;
					closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					StartCoroutine(DefrostingObject());
				}
				// freeze platforms and turrets
				else if (gameObject.tag == "Platform" || gameObject.tag == "Turret" || 
						 gameObject.tag == "Turret2") {
					// The objectFrozen guard stops a second flame from starting another defrost
					// timer, so the first timer alone decides when the object thaws.
					if (objectFrozen) {
						return;
					}
					else {
						objectFrozen = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
						StartCoroutine(DefrostingObject());
					}
				}
			}
			
			else if (triggered.gameObject.tag == "EarthFlame") {
				// Earth flames are the only thing that lowers dome health. Each hit stores the new
				// value in currentBossHealth before HUDBossHealth is called.
				if (gameObject.name == "DefenseDome") {
					// Warehouse2Boss
					if (GameManager.Instance.currentLevel ==  "Warehouse2Boss") {
						
						// during freezed, kill scientist, activate copydrums
						if (!GameManager.Instance.tankUpAfterScientistDefroze) {
							// Damage lands only while tankUpAfterScientistDefroze is false. Trace
							// from 10: the second hit reaches 8 and calls ScientistTypes, and 5
							// and 2 do the same. The tenth hit reaches 0, calls MoveScientist and
							// destroys the dome.
							MusicManager.Instance.StartFX(laserDoorSound);
							health -= 1;
							GameManager.Instance.currentBossHealth = health;
							GameManager.Instance.HUDBossHealth();
							if (health <= 0) {
								GameManager.Instance.MoveScientist();
								Destroy(gameObject);
							}
							// scientist tank ups
							else if (health == 2 || health == 5 || health == 8) {
								GameManager.Instance.ScientistTypes();
							}
						}
						// not freezed save sound
						else {
							MusicManager.Instance.StartFX(domeDefSound);
						}
					}
					
					// SkyShipBoss
					else if (GameManager.Instance.currentLevel ==  "SkyShipBoss") {
						// Every hit here also calls ScientistFliesHitEarth. Counting down from 15:
						// 12, 8, 6, 3 and 1 lower scientistTypesActivateNumber and call
						// ScientistTypes2; 10, 5 and 2 call ScientistTypes. The fifteenth hit
						// reaches 0, calls MoveScientistColossus and destroys the dome.
						MusicManager.Instance.StartFX(laserDoorSound);
						GameManager.Instance.ScientistFliesHitEarth();
						health -= 1;
						GameManager.Instance.currentBossHealth = health;
						GameManager.Instance.HUDBossHealth();
						if (health <= 0) {
							GameManager.Instance.MoveScientistColossus();
							Destroy(gameObject);
						}
						// scientist tank ups
						else if (health == 2 || health == 5 || health == 10) {
							GameManager.Instance.ScientistTypes();
						}
						// scientist copy tank ups
						else if (health == 1 || health == 3 || health == 6 || 
								 health == 8 || health == 12) {
							GameManager.Instance.scientistTypesActivateNumber -= 1;
							GameManager.Instance.ScientistTypes2();
						}
					}
					// else no boss level, but still scientis here earth dome
					else {
						// On any other level the dome only deflects.
						MusicManager.Instance.StartFX(domeDefSound);
					}
				}	
			}
		}
		// end player an enemy layer collision
		
		else if (gameObject.tag == "Window") {
			// A WindowBoy switches the window to its lit child.
			if (triggered.gameObject.tag == "WindowBoy") {
				closed.SetActiveRecursively(!isShown); 
				open.SetActiveRecursively(isShown);
			}
		}
	}

	/// <summary>
	/// Fires one beam when the player's stored position is strictly within 8 units horizontally and
	/// 4 vertically and the turret is not frozen. It then schedules ReCharge whether or not it
	/// fired, so the loop keeps running. On SkyShipBoss it returns before scheduling, so no loop
	/// runs there.
	/// </summary>
	void ShootLaser() {
		// player near turret, turret not iced
		if (GameManager.Instance.currentLevel == "SkyShipBoss") { return; }
		if (GameManager.Instance.playerCurrentPosition.x > transform.position.x - 8f) {
			if (GameManager.Instance.playerCurrentPosition.x < transform.position.x + 8f) {
				if (GameManager.Instance.playerCurrentPosition.y > transform.position.y - 4f) {
					if (GameManager.Instance.playerCurrentPosition.y < transform.position.y + 4f) {
						if (!objectFrozen) {
							// turret
							if (gameObject.tag == "Turret") {
								// Turret beams start 0.17 to the facing side and 0.077 up, which
								// cancels the drop applied in Awake. Left and right shots use
								// different depths, 0.005 and 0.002.
								if (!turretRight) {
									Instantiate (laserBeam, 
												 new Vector3(transform.position.x - 0.17f, 
												 			 transform.position.y + 0.077f,
												 			 0.005f), Quaternion.identity);
								}
								else {
									Instantiate (laserBeam, 
												 new Vector3(transform.position.x + 0.17f, 
												 			 transform.position.y + 0.077f,
												 			 0.002f), Quaternion.identity);
								}
							}
							// second turret
							else if (gameObject.tag == "Turret2") {
								// Turret2 beams start closer: 0.028 to the side and 0.02 up, at
								// depth 0.011 or 0.008.
								if (!turretRight) {
									Instantiate (laserBeam, 
												 new Vector3(transform.position.x - 0.028f, 
												 			 transform.position.y + 0.02f,
												 			 0.011f), Quaternion.identity);
								}
								else {
									Instantiate (laserBeam, 
												 new Vector3(transform.position.x + 0.028f, 
												 			 transform.position.y + 0.02f,
												 			 0.008f), Quaternion.identity);
								}
							}
						}
					}
				}
			}
		}
		StartCoroutine(ReCharge());
	}

	/// <summary>
	/// Runs on every physics step while something overlaps. It shows the on-screen buttons once per
	/// visit and acts on a latched up press or on GameManager.upButton. Used objects, turrets,
	/// modes other than Playing, a player being hit and an airborne player are all filtered out
	/// before any tag check.
	/// </summary>
	void OnTriggerStay (Collider triggered) {

		// Opened objects cost nothing more and show no buttons.
		if (objectOpen) { return; }
		if (gameObject.tag == "Turret" || gameObject.tag == "Turret2") { return; }
		
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused) { return; }
		if (GameManager.Instance.gameMode != GameManager.GameMode.Playing) { return; }
		if (GameManager.Instance.gotHit || !GameManager.Instance.grounded) {
			return;
		}

		// judge the triggered
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player") {
			
			// level: city starter ----------------------------------------------------
			if (gameObject.tag == "ChestCity") {
								
				// display "open chest" switch positions
				if (!GameManager.Instance.atObject) {
					// atObject makes SwitchButtonsShowUp run once per visit instead of on every
					// step; OnTriggerExit or a successful open resets it.
					GameManager.Instance.SwitchButtonsShowUp();
					GameManager.Instance.atObject = true;
				}
				
				// try to open chest via chestEnergyCard
				if (upKeyDown || GameManager.Instance.upButton) {
				
					// The on-screen press is consumed even when nothing opens, so one press is
					// handled only once.
					GameManager.Instance.upButton = false;
					
					if (GameManager.Instance.gotHit) {
						return;
					}
					
					// Opening costs one chest energy card. With none left, the locked sound plays
					// and the chest stays closed.
					if (GameManager.Instance.totalChestECard > 0) {
						objectOpen = true;
						MusicManager.Instance.StartFX(objectSound);
						GameManager.Instance.UpdateChestECard(-1);
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
						
						// Hides the buttons here because objectOpen will make OnTriggerExit skip
						// hiding them.
						GameManager.Instance.atObject = false;
						GameManager.Instance.SwitchButtonsShowDown();
						
						// chest City S update
						if (GameManager.Instance.currentLevel == "JovialinaS") {
							// Marks the chest opened in GameManager and writes 1 under the
							// matching PlayerPrefs key, so Start restores it as open later. These
							// positions must match the ones Start uses for the same level.
							if (transform.position.x == 9.2f && transform.position.y == 21.6f) {
								GameManager.Instance.city1SChest1 = true;
								PlayerPrefs.SetInt("City1SChest1",
								(GameManager.Instance.city1SChest1 )? 1 : 0);
							}
							else if (transform.position.x == 16.4f && transform.position.y == 22.4f) {
								GameManager.Instance.city1SChest2 = true;
								PlayerPrefs.SetInt("City1SChest2",
								(GameManager.Instance.city1SChest2 )? 1 : 0);
							}
							else if (transform.position.x == 28.8f && transform.position.y == 20.8f) {
								GameManager.Instance.city1SChest3 = true;
								PlayerPrefs.SetInt("City1SChest3",
								(GameManager.Instance.city1SChest3 )? 1 : 0);
							}
						}
						
						else if (GameManager.Instance.currentLevel == "StreamantinS") {
							if (transform.position.x == 18f && transform.position.y == 20f) {
								GameManager.Instance.city2SChest1 = true;
								PlayerPrefs.SetInt("City2SChest1",
								(GameManager.Instance.city2SChest1 )? 1 : 0);
							}
							else if (transform.position.x == 47.2f && transform.position.y == 22f) {
								GameManager.Instance.city2SChest2 = true;
								PlayerPrefs.SetInt("City2SChest2",
								(GameManager.Instance.city2SChest2 )? 1 : 0);
							}
						}
						
						else if (GameManager.Instance.currentLevel == "StreamantinU") {
							GameManager.Instance.city2UChest1 = true;
							PlayerPrefs.SetInt("City2UChest1",
							(GameManager.Instance.city2UChest1 )? 1 : 0);
						}
						
						else if (GameManager.Instance.currentLevel == "PitchonumS") {
							GameManager.Instance.city3SChest1 = true;
							PlayerPrefs.SetInt("City3SChest1",
							(GameManager.Instance.city3SChest1 )? 1 : 0);
						}
						
						else if (GameManager.Instance.currentLevel == "PitchonumU") {
							if (transform.position.x == 35.2f && transform.position.y == 11.2f) {
								GameManager.Instance.city3UChest1 = true;
								PlayerPrefs.SetInt("City3UChest1",
								(GameManager.Instance.city3UChest1 )? 1 : 0);
							}
							else if (transform.position.x == 41.2f && transform.position.y == 13.2f) {
								GameManager.Instance.city3UChest2 = true;
								PlayerPrefs.SetInt("City3UChest2",
								(GameManager.Instance.city3UChest2 )? 1 : 0);
							}
						}
						
						else if (GameManager.Instance.currentLevel == "CongenitarS") {
							GameManager.Instance.city4SChest1 = true;
							PlayerPrefs.SetInt("City4SChest1",
							(GameManager.Instance.city4SChest1 )? 1 : 0);
						}
						
						else if (GameManager.Instance.currentLevel == "CongenitarU") {
							if (transform.position.x == 3.6f && transform.position.y == 13.2f) {
								GameManager.Instance.city4UChest1 = true;
								PlayerPrefs.SetInt("City4UChest1",
								(GameManager.Instance.city4UChest1 )? 1 : 0);
							}
							else if (transform.position.x == 50.4f && transform.position.y == 14.4f) {
								GameManager.Instance.city4UChest2 = true;
								PlayerPrefs.SetInt("City4UChest2",
								(GameManager.Instance.city4UChest2 )? 1 : 0);
							}
						}
						
						else if (GameManager.Instance.currentLevel == "LoonatosS") {
							GameManager.Instance.city5SChest1 = true;
							PlayerPrefs.SetInt("City5SChest1",
							(GameManager.Instance.city5SChest1 )? 1 : 0);
						}
						
						else if (GameManager.Instance.currentLevel == "LoonatosU") {
							if (transform.position.x == 40.4f && transform.position.y == 14.4f) {
								GameManager.Instance.city5UChest1 = true;
								PlayerPrefs.SetInt("City5UChest1",
								(GameManager.Instance.city5UChest1 )? 1 : 0);
							}
							else if (transform.position.x == 40.8f && transform.position.y == 14.4f) {
								GameManager.Instance.city5UChest2 = true;
								PlayerPrefs.SetInt("City5UChest2",
								(GameManager.Instance.city5UChest2 )? 1 : 0);
							}
						}
						
						else if (GameManager.Instance.currentLevel == "Warehouse1") {
							// Warehouse chests are matched against y already lowered by 0.025 in
							// Start: a chest placed at 20 is now at 19.975.
							if (transform.position.x == 15.2f && transform.position.y == 19.975f) {
								GameManager.Instance.warehouse1Chest1 = true;
								PlayerPrefs.SetInt("Warehouse1Chest1",
								(GameManager.Instance.warehouse1Chest1 )? 1 : 0);
							}
							else if (transform.position.x == 24.4f && transform.position.y == 20.375f) {
								GameManager.Instance.warehouse1Chest2 = true;
								PlayerPrefs.SetInt("Warehouse1Chest2",
								(GameManager.Instance.warehouse1Chest2 )? 1 : 0);
							}
							else if (transform.position.x == 24.8f && transform.position.y == 20.375f) {
								GameManager.Instance.warehouse1Chest3 = true;
								PlayerPrefs.SetInt("Warehouse1Chest3",
								(GameManager.Instance.warehouse1Chest3 )? 1 : 0);
							}
						}
						
						else if (GameManager.Instance.currentLevel == "Warehouse2") {
							if (transform.position.x == 26f && transform.position.y == 19.975f) {
								GameManager.Instance.warehouse2Chest1 = true;
								PlayerPrefs.SetInt("Warehouse2Chest1",
								(GameManager.Instance.warehouse2Chest1 )? 1 : 0);
							}
							else if (transform.position.x == 35.2f && transform.position.y == 20.375f) {
								GameManager.Instance.warehouse2Chest2 = true;
								PlayerPrefs.SetInt("Warehouse2Chest2",
								(GameManager.Instance.warehouse2Chest2 )? 1 : 0);
							}
						}
						
						else if (GameManager.Instance.currentLevel == "Cave") {
							// Cave chests are not lowered in Start, so their placed y values are
							// used.
							if (transform.position.x == 15.2f && transform.position.y == 20f) {
								GameManager.Instance.caveChest1 = true;
								PlayerPrefs.SetInt("CaveChest1",
								(GameManager.Instance.caveChest1 )? 1 : 0);
							}
							else if (transform.position.x == 3.6f && transform.position.y == 16.4f) {
								GameManager.Instance.caveChest2 = true;
								PlayerPrefs.SetInt("CaveChest2",
								(GameManager.Instance.caveChest2 )? 1 : 0);
							}
							else if (transform.position.x == 28.8f && transform.position.y == 12.8f) {
								GameManager.Instance.caveChest3 = true;
								PlayerPrefs.SetInt("CaveChest3",
								(GameManager.Instance.caveChest3 )? 1 : 0);
							}
							else if (transform.position.x == 50.4f && transform.position.y == 10.4f) {
								GameManager.Instance.caveChest4 = true;
								PlayerPrefs.SetInt("CaveChest4",
								(GameManager.Instance.caveChest4 )? 1 : 0);
							}
							else if (transform.position.x == 50.4f && transform.position.y == 22f) {
								GameManager.Instance.caveChest5 = true;
								PlayerPrefs.SetInt("CaveChest5",
								(GameManager.Instance.caveChest5 )? 1 : 0);
							}
						}
						
						else if (GameManager.Instance.currentLevel == "Lab") {
							GameManager.Instance.labChest1 = true;
							PlayerPrefs.SetInt("LabChest1",
							(GameManager.Instance.labChest1 )? 1 : 0);
						}
						
						// amount of objects for City
						if (GameManager.Instance.numberOfChestsCity >= 5) {
							// Loot comes from a city-wide pool. While five or more chests remain,
							// Random.Range(-5, 3) gives -5 to 2, so 0 to 7 pieces, and
							// Random.Range(-2, 2) gives -2 to 1, so 0 to 3 plates. The chest
							// counter drops by one.
							GameManager.Instance.numberOfChestsCity--;
							numberOfPieces = Random.Range(-5, 3);
							numberOfPlates = Random.Range(-2, 2);
							numberOfPiecesFinal = 5 + numberOfPieces;
							numberOfPlatesFinal = 2 + numberOfPlates;
							GameManager.Instance.numberOfAvailablePiecesCity =
								GameManager.Instance.numberOfAvailablePiecesCity - numberOfPiecesFinal;
							GameManager.Instance.numberOfAvailablePlatesCity = 
								GameManager.Instance.numberOfAvailablePlatesCity - numberOfPlatesFinal;
						}
						else if (GameManager.Instance.numberOfChestsCity >= 2) {
							// With two to four chests left, pieces are 0 to 10 and plates 0 to 4.
							GameManager.Instance.numberOfChestsCity--;
							numberOfPiecesFinal = Random.Range(0, 11);
							numberOfPlatesFinal = Random.Range(0, 5);
							GameManager.Instance.numberOfAvailablePiecesCity =
								GameManager.Instance.numberOfAvailablePiecesCity - numberOfPiecesFinal;
							GameManager.Instance.numberOfAvailablePlatesCity = 
								GameManager.Instance.numberOfAvailablePlatesCity - numberOfPlatesFinal;
						}
						else {
							// Below two chests, this chest takes whatever is left in both pools,
							// leaving them at 0, and the counter is not decreased.
							numberOfPiecesFinal = GameManager.Instance.numberOfAvailablePiecesCity;
							numberOfPlatesFinal = GameManager.Instance.numberOfAvailablePlatesCity;
							GameManager.Instance.numberOfAvailablePiecesCity =
								GameManager.Instance.numberOfAvailablePiecesCity - numberOfPiecesFinal;
							GameManager.Instance.numberOfAvailablePlatesCity = 
								GameManager.Instance.numberOfAvailablePlatesCity - numberOfPlatesFinal;
						}
						// Scores and displays the counts just chosen, so it must run after they
						// are set.
						StartCoroutine(ShowDeleteObjectsText());
					}
					// no keycard
					else {
						MusicManager.Instance.StartFX(lockedSound);
					}
				}
				
			}
			
			// level: city last -------------------------------------------------------
			else if (gameObject.tag == "ChestCastle") {
				
				// display "open chest" switch positions
				if (!GameManager.Instance.atObject) {
					GameManager.Instance.SwitchButtonsShowUp();
					GameManager.Instance.atObject = true;
				}
				
				// try to open chest via chestKeyCard
				if (upKeyDown || GameManager.Instance.upButton) {
				
					GameManager.Instance.upButton = false;
					
					if (GameManager.Instance.gotHit) { 
						return; 
					}
					
					// Castle chests use chest keys instead of energy cards but otherwise follow
					// the same flow as city chests.
					if (GameManager.Instance.totalChestKey > 0) {
						objectOpen = true;
						MusicManager.Instance.StartFX(objectSound);
						GameManager.Instance.UpdateChestKey(-1);
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
		
						GameManager.Instance.atObject = false;
						GameManager.Instance.SwitchButtonsShowDown();
						
						// chest Castle update
						if (transform.position.x == 0.4f && transform.position.y == 29.2f) {
							GameManager.Instance.castleChest1 = true;
							PlayerPrefs.SetInt("CastleChest1",
							(GameManager.Instance.castleChest1 )? 1 : 0);
						}
						else if (transform.position.x == 49.2f && transform.position.y == 38.8f) {
							GameManager.Instance.castleChest2 = true;
							PlayerPrefs.SetInt("CastleChest2",
							(GameManager.Instance.castleChest2 )? 1 : 0);
						}
						else if (transform.position.x == 49.6f && transform.position.y == 17.6f) {
							GameManager.Instance.castleChest3 = true;
							PlayerPrefs.SetInt("CastleChest3",
							(GameManager.Instance.castleChest3 )? 1 : 0);
						}
						else if (transform.position.x == 42.4f && transform.position.y == 19.2f) {
							GameManager.Instance.castleChest4 = true;
							PlayerPrefs.SetInt("CastleChest4",
							(GameManager.Instance.castleChest4 )? 1 : 0);
						}
						else if (transform.position.x == 18.8f && transform.position.y == 21.6f) {
							GameManager.Instance.castleChest5 = true;
							PlayerPrefs.SetInt("CastleChest5",
							(GameManager.Instance.castleChest5 )? 1 : 0);
						}
						else if (transform.position.x == 50f && transform.position.y == 22f) {
							GameManager.Instance.castleChest6 = true;
							PlayerPrefs.SetInt("CastleChest6",
							(GameManager.Instance.castleChest6 )? 1 : 0);
						}
						else if (transform.position.x == 50.4f && transform.position.y == 37.6f) {
							GameManager.Instance.castleChest7 = true;
							PlayerPrefs.SetInt("CastleChest7",
							(GameManager.Instance.castleChest7 )? 1 : 0);
						}
						else if (transform.position.x == 49.6f && transform.position.y == 14f) {
							GameManager.Instance.castleChest8 = true;
							PlayerPrefs.SetInt("CastleChest8",
							(GameManager.Instance.castleChest8 )? 1 : 0);
						}
						else if (transform.position.x == 50f && transform.position.y == 14f) {
							GameManager.Instance.castleChest9 = true;
							PlayerPrefs.SetInt("CastleChest9",
							(GameManager.Instance.castleChest9 )? 1 : 0);
						}
						else if (transform.position.x == 3.6f && transform.position.y == 22.8f) {
							GameManager.Instance.castleChest10 = true;
							PlayerPrefs.SetInt("CastleChest10",
							(GameManager.Instance.castleChest10 )? 1 : 0);
						}
						else if (transform.position.x == 0.8f && transform.position.y == 22f) {
							GameManager.Instance.castleChest11 = true;
							PlayerPrefs.SetInt("CastleChest11",
							(GameManager.Instance.castleChest11 )? 1 : 0);
						}
						else if (transform.position.x == 48.4f && transform.position.y == 23.2f) {
							GameManager.Instance.castleChest12 = true;
							PlayerPrefs.SetInt("CastleChest12",
							(GameManager.Instance.castleChest12 )? 1 : 0);
						}
						else if (transform.position.x == 45.6f && transform.position.y == 30.4f) {
							GameManager.Instance.castleChest13 = true;
							PlayerPrefs.SetInt("CastleChest13",
							(GameManager.Instance.castleChest13 )? 1 : 0);
						}
						else if (transform.position.x == 43.2f && transform.position.y == 22.4f) {
							GameManager.Instance.castleChest14 = true;
							PlayerPrefs.SetInt("CastleChest14",
							(GameManager.Instance.castleChest14 )? 1 : 0);
						}
						else if (transform.position.x == 50.4f && transform.position.y == 24f) {
							GameManager.Instance.castleChest15 = true;
							PlayerPrefs.SetInt("CastleChest15",
							(GameManager.Instance.castleChest15 )? 1 : 0);
						}
						else if (transform.position.x == 50.4f && transform.position.y == 14f) {
							GameManager.Instance.castleChest16 = true;
							PlayerPrefs.SetInt("CastleChest16",
							(GameManager.Instance.castleChest16 )? 1 : 0);
						}
						else if (transform.position.x == 1.6f && transform.position.y == 18.8f) {
							GameManager.Instance.castleChest17 = true;
							PlayerPrefs.SetInt("CastleChest17",
							(GameManager.Instance.castleChest17 )? 1 : 0);
						}
						else if (transform.position.x == 43.2f && transform.position.y == 35.2f) {
							GameManager.Instance.castleChest18 = true;
							PlayerPrefs.SetInt("CastleChest18",
							(GameManager.Instance.castleChest18 )? 1 : 0);
						}
						
						// amount of objects for Castele
						if (GameManager.Instance.numberOfChestsCastle >= 5) {
							// Castle pool: with five or more chests left, Random.Range(-10, 16)
							// plus 10 gives 0 to 25 pieces, and Random.Range(-5, 7) plus 5 gives 0
							// to 11 plates.
							GameManager.Instance.numberOfChestsCastle--;
							numberOfPieces = Random.Range(-10, 16);
							numberOfPlates = Random.Range(-5, 7);
							numberOfPiecesFinal = 10 + numberOfPieces;
							numberOfPlatesFinal = 5 + numberOfPlates;
							GameManager.Instance.numberOfAvailablePiecesCastle =
								GameManager.Instance.numberOfAvailablePiecesCastle - numberOfPiecesFinal;
							GameManager.Instance.numberOfAvailablePlatesCastle = 
								GameManager.Instance.numberOfAvailablePlatesCastle - numberOfPlatesFinal;
						}
						else if (GameManager.Instance.numberOfChestsCastle >= 2) {
							GameManager.Instance.numberOfChestsCastle--;
							// With two to four chests left: 0 to 15 pieces and 0 to 8 plates.
							numberOfPiecesFinal = Random.Range(0, 16);
							numberOfPlatesFinal = Random.Range(0, 9);
							GameManager.Instance.numberOfAvailablePiecesCastle =
								GameManager.Instance.numberOfAvailablePiecesCastle - numberOfPiecesFinal;
							GameManager.Instance.numberOfAvailablePlatesCastle = 
								GameManager.Instance.numberOfAvailablePlatesCastle - numberOfPlatesFinal;
						}
						else {
							// The last chests empty both castle pools.
							numberOfPiecesFinal = GameManager.Instance.numberOfAvailablePiecesCastle;
							numberOfPlatesFinal = GameManager.Instance.numberOfAvailablePlatesCastle;
							GameManager.Instance.numberOfAvailablePiecesCastle =
								GameManager.Instance.numberOfAvailablePiecesCastle - numberOfPiecesFinal;
							GameManager.Instance.numberOfAvailablePlatesCastle = 
								GameManager.Instance.numberOfAvailablePlatesCastle - numberOfPlatesFinal;
						}
						StartCoroutine(ShowDeleteObjectsText());
					}
					// no keycard
					else {
						MusicManager.Instance.StartFX(lockedSound);
					}
				}
				
			}
			
			// switch
			else if (gameObject.tag == "Switch") {
			
				// display "switch" switch positions
				if (!GameManager.Instance.atObject) {
					// Switches need no card and work once; objectOpen blocks them afterwards.
					GameManager.Instance.SwitchButtonsShowUp();
					GameManager.Instance.atObject = true;
				}
				
				// try to activate switch
				if (upKeyDown || GameManager.Instance.upButton) {
				
					GameManager.Instance.upButton = false;
					
					if (GameManager.Instance.gotHit) { 
						return; 
					}
					
					objectOpen = true;
					MusicManager.Instance.StartFX(objectSound);
					closed.SetActiveRecursively(!isShown); 
					open.SetActiveRecursively(isShown);
	
					GameManager.Instance.atObject = false;
					GameManager.Instance.SwitchButtonsShowDown();
					
					// The name Awake gave from the position picks the platform to move; switch 5
					// calls MovePlatformSwitch5till7. A switch with any other name only changes
					// its look.
					if (gameObject.name == "Switch1") {
						GameManager.Instance.MovePlatformSwitch1();
					}
					else if (gameObject.name == "Switch2") {
						GameManager.Instance.MovePlatformSwitch2();
					}
					else if (gameObject.name == "Switch3") {
						GameManager.Instance.MovePlatformSwitch3();
					}
					else if (gameObject.name == "Switch4") {
						GameManager.Instance.MovePlatformSwitch4();
					}
					else if (gameObject.name == "Switch5") {
						GameManager.Instance.MovePlatformSwitch5till7();
					}
				}
			}
			
			// level: lab and sky ship --------------------------------------------------
			// destroy workstations
			else if (gameObject.tag == "Workstation") {
			
				// In the lab boss fight, workstations work only after bossPoliceDefeated is set
				// and until labBossWorkstationsOff is set.
				if (GameManager.Instance.currentLevel == "LabBoss") {
					if (!GameManager.Instance.bossPoliceDefeated || 
						 GameManager.Instance.labBossWorkstationsOff) {
						return;
					}
				}
				
				// prolog2
				if (GameManager.Instance.currentLevel == "Prolog2" && 
					GameManager.Instance.totalDestroyedWorkstations > 4 || 
					GameManager.Instance.defending) {
					// Because && binds tighter than ||, this returns on Prolog2 after more than
					// four workstations, and on any level whenever defending is set.
					return;
				}
				
				// display [1] switch positions @ positions
				if (!GameManager.Instance.atObject) {
					GameManager.Instance.SwitchButtonsShowUp();
					GameManager.Instance.atObject = true;
				}
				
				// try to activate switch
				if (upKeyDown || GameManager.Instance.upButton) {
					
					// Needs the hack device, except on LabBoss, where any up press works.
					if (GameManager.Instance.hackDevice || 
						GameManager.Instance.currentLevel == "LabBoss") {
						
						GameManager.Instance.upButton = false;
					
						if (GameManager.Instance.gotHit) { 
							return; 
						}
						
						MusicManager.Instance.StartFX(objectSound);
						
						// Lab boss workstations keep their look and objectOpen stays false; the
						// labBossWorkstationsOff flag set below is what blocks them afterwards.
						if (GameManager.Instance.currentLevel != "LabBoss") {
							objectOpen = true;
							closed.SetActiveRecursively(!isShown); 
							open.SetActiveRecursively(isShown);
						}

						GameManager.Instance.atObject = false;
						GameManager.Instance.SwitchButtonsShowDown();
						// Each successful use adds 250 to the score.
						GameManager.Instance.UpdateScore(scoreWorkstation);
						
						if (GameManager.Instance.currentLevel == "SkyShip") {
						
							// Hacking workstation N opens laser door N through GameManager and
							// saves the flag that Start reads to restore both.
							if (transform.position.x == 35.6f && transform.position.y == 28.8f) {
								GameManager.Instance.Workstation1LaserDoor1();
								GameManager.Instance.skyShipWorkstation1 = true;
								PlayerPrefs.SetInt("SkyShipWorkstation1",
								(GameManager.Instance.skyShipWorkstation1 )? 1 : 0);
							}
							else if (transform.position.x == 26.8f && transform.position.y == 17.2f) {
								GameManager.Instance.Workstation2LaserDoor2();
								GameManager.Instance.skyShipWorkstation2 = true;
								PlayerPrefs.SetInt("SkyShipWorkstation2",
								(GameManager.Instance.skyShipWorkstation2 )? 1 : 0);
							}
							else if (transform.position.x == 26.8f && transform.position.y == 23.2f) {
								GameManager.Instance.Workstation3LaserDoor3();
								GameManager.Instance.skyShipWorkstation3 = true;
								PlayerPrefs.SetInt("SkyShipWorkstation3",
								(GameManager.Instance.skyShipWorkstation3 )? 1 : 0);
							}
						}
						
						else if (GameManager.Instance.currentLevel == "LabBoss") {
							// One flag covers all six lab workstations; when it is saved, Start
							// calls TurnOff on each of them.
							GameManager.Instance.labBossWorkstationsOff = true;
							PlayerPrefs.SetInt("LabBossWorkstationsOff",
							(GameManager.Instance.labBossWorkstationsOff )? 1 : 0);
							GameManager.Instance.LabWorkstationsDestroyed();
						}
						
						else if (GameManager.Instance.currentLevel == "Prolog2") {
							// On Prolog2, only the first destroyed workstation calls
							// CallGargoylusPrologue2. Once five are destroyed, the guard above
							// blocks further use.
							GameManager.Instance.totalDestroyedWorkstations += 1;

							if (GameManager.Instance.totalDestroyedWorkstations == 1) {
								
								GameManager.Instance.CallGargoylusPrologue2();
							}
						}
					}
					else {
						// Without the hack device the press is consumed and the locked sound
						// plays.
						GameManager.Instance.upButton = false;
						MusicManager.Instance.StartFX(lockedSound);
					}
				}
			}
		} 
	}
	
	/// <summary>
	/// Puts the object in its used state: the opened look plus objectOpen, so OnTriggerStay ignores
	/// it. Start uses it for lab boss workstations that are already switched off.
	/// </summary>
	public void TurnOff() {
		objectOpen = true;
		closed.SetActiveRecursively(!isShown); 
		open.SetActiveRecursively(isShown);
	}

	/// <summary>
	/// Clears per-visit state when the player leaves the trigger.
	/// </summary>
	void OnTriggerExit (Collider triggered) {
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player") {
		
			// remove player from ice sky wall and object frozen triggered
			if (gameObject.tag == "Spikes") {
				// Leaving frozen spikes ends the cling, so DefrostingObject will not drop the
				// player later.
				if (playerOnThisIceWall) {
					playerOnThisIceWall = false;
				}
			}
			
			// remove player from samurai trigger - attack player
			else if (gameObject.tag == "Samurai") {
			
				// already used in span, return
				if (objectOpen) { return; }
					// 25%
					int areSamurai = Random.Range(1,5);
					// Random.Range(1, 5) gives 1 to 4. At or above y 27.6, a roll of 3 or 4 spawns
					// a samurai, one chance in two. Because && binds before ||, the two height
					// cases are tested separately.
					if (areSamurai == 4 && transform.position.y < 27.6f || 
						areSamurai > 2 && transform.position.y >= 27.6f) {
						
						// objectOpen stops further rolls, and CallSamurai destroys this trigger
						// afterwards.
						objectOpen = true;
						MusicManager.Instance.StartFX(objectSound);
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
						StartCoroutine(CallSamurai());
					}
			}
			
			// level: lab, sky ship and boss --------------------------------------------
			else if (gameObject.tag == "Workstation" || gameObject.tag == "Switch" || 
					gameObject.tag == "ChestCastle" || gameObject.tag == "ChestCity") {
					
				// Mirrors the lab boss guard in OnTriggerStay.
				if (GameManager.Instance.currentLevel == "LabBoss") {
					if (!GameManager.Instance.bossPoliceDefeated || 
						 GameManager.Instance.labBossWorkstationsOff) {
						return;
					}
				}
					
				// A used object already hid the buttons when it was opened.
				if (objectOpen) {
					return;
				}
				GameManager.Instance.atObject = false;
				GameManager.Instance.SwitchButtonsShowDown();
			}
		}
	}

	/// <summary>
	/// After 0.5 s, spawns the laserBeam prefab at the trigger's height beside the player's stored
	/// x, then destroys the trigger 0.5 s later. Random.Range(1, 7) gives 1 to 6, mapped to offsets
	/// of -0.8, -0.6, -0.4, +0.4, +0.6 and +0.8, so it never lands exactly on the player's x.
	/// </summary>
	IEnumerator CallSamurai() {
		yield return new WaitForSeconds(0.5f);
		int randomSamurai = Random.Range(1, 7);
		float samuraiPosX = 0f;

		if (randomSamurai == 1) {
			samuraiPosX = GameManager.Instance.playerCurrentPosition.x - 0.8f;
		} else if(randomSamurai == 2) {
			samuraiPosX = GameManager.Instance.playerCurrentPosition.x - 0.6f;
		} else if(randomSamurai == 3) {
			samuraiPosX = GameManager.Instance.playerCurrentPosition.x - 0.4f;
		} else if(randomSamurai == 4) {
			samuraiPosX = GameManager.Instance.playerCurrentPosition.x + 0.4f;
		} else if(randomSamurai == 5) {
			samuraiPosX = GameManager.Instance.playerCurrentPosition.x + 0.6f;
		} else {
			samuraiPosX = GameManager.Instance.playerCurrentPosition.x + 0.8f;
		}

		Instantiate(laserBeam, new Vector3(samuraiPosX, transform.position.y, 0f), Quaternion.identity);
		
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
	}
	
	IEnumerator BossGargoylusPrologue2() {
		yield return new WaitForSeconds(5.0f);
		GameManager.Instance.totalDestroyedWorkstations = 6;
		GameManager.Instance.DeActivateControls();
	}
	
	/// <summary>
	/// Waits 3.5 s between turret shots. If the game is paused when the wait ends, TurretOnPause
	/// polls every second and fires once play resumes, which starts the 3.5 s cycle again.
	/// </summary>
	IEnumerator ReCharge() {
		yield return new WaitForSeconds(3.5f);
		if (GameManager.Instance.gameMode != GameManager.GameMode.Paused) {
			ShootLaser();
		}
		else {
			StartCoroutine(TurretOnPause());
		}
	}
	
	/// <summary>
	/// Keeps polling while paused. Each step starts exactly one follow-up, so each turret has a
	/// single pending timer.
	/// </summary>
	IEnumerator TurretOnPause() {
		yield return new WaitForSeconds(1.0f);
		if (GameManager.Instance.gameMode != GameManager.GameMode.Paused) {
			ShootLaser();
		}
		else {
			StartCoroutine(TurretOnPause());
		}
	}
	
	/// <summary>
	/// Switches the door to its open look without changing objectOpen.
	/// </summary>
	public void DeactivateLaserDoor() {
		closed.SetActiveRecursively(!isShown); 
		open.SetActiveRecursively(isShown);
	}
	
	/// <summary>
	/// Starts one burst of a boss fire hole, with the delay picked from its name, set in Awake, and
	/// from bossNinjaHealth. A return skips the burst for that hole at that health. A health value
	/// that is not listed keeps whatever waitTime was set last. Example: FireHoleBoss4 at health 16
	/// waits 2.0 s.
	/// </summary>
	public void SpawnFireHoleBoss() {
		
		// outer edges
		if (gameObject.name == "FireHoleBoss1" || gameObject.name == "FireHoleBoss10") {
			// The two outer holes always fire at once.
			waitTime = 0;
		}
		// second edges
		else if (gameObject.name == "FireHoleBoss2") {
			// The delays form waves across the holes. At health 3 or 4, hole 2 stays silent while
			// holes 3 to 9 step up by 0.5 s, from 0 at hole 3 to 3.0 s at hole 9.
			if (GameManager.Instance.bossNinjaHealth == 3 || 
				GameManager.Instance.bossNinjaHealth == 4) {
				return;
			}
			else if (GameManager.Instance.bossNinjaHealth == 14 || 
					GameManager.Instance.bossNinjaHealth == 15) {
				waitTime = 1;
			}
			else if (GameManager.Instance.bossNinjaHealth == 16 || 
					GameManager.Instance.bossNinjaHealth == 18) {
				waitTime = 3;
			}
			else if (GameManager.Instance.bossNinjaHealth == 20 || 
					GameManager.Instance.bossNinjaHealth == 21) {
				return;
			}
			else if (GameManager.Instance.bossNinjaHealth == 24 || 
					GameManager.Instance.bossNinjaHealth == 25) {
				waitTime = 0;
			}
		}
		// fire 3 - 2 leaf
		else if (gameObject.name == "FireHoleBoss3") {
			// At health 24 or 25, delays rise by 0.5 s per hole, from 0 at hole 2 to 3.0 s at hole
			// 8, and hole 9 stays silent.
			if (GameManager.Instance.bossNinjaHealth == 3 || 
				GameManager.Instance.bossNinjaHealth == 4) {
				waitTime = 0;
			}
			else if (GameManager.Instance.bossNinjaHealth == 14 || 
					GameManager.Instance.bossNinjaHealth == 15) {
				waitTime = 0.5f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 16 || 
					GameManager.Instance.bossNinjaHealth == 18) {
				waitTime = 2.5f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 20 || 
					GameManager.Instance.bossNinjaHealth == 21) {
				waitTime = 3.0f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 24 || 
					GameManager.Instance.bossNinjaHealth == 25) {
				waitTime = 0.5f;
			}
		}
		// fire 4 - 3 leaf
		else if (gameObject.name == "FireHoleBoss4") {
			if (GameManager.Instance.bossNinjaHealth == 3 || 
				GameManager.Instance.bossNinjaHealth == 4) {
				waitTime = 0.5f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 14 || 
					GameManager.Instance.bossNinjaHealth == 15) {
				waitTime = 0;
			}
			else if (GameManager.Instance.bossNinjaHealth == 16 || 
					GameManager.Instance.bossNinjaHealth == 18) {
				waitTime = 2.0f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 20 || 
					GameManager.Instance.bossNinjaHealth == 21) {
				waitTime = 2.5f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 24 || 
					GameManager.Instance.bossNinjaHealth == 25) {
				waitTime = 1.0f;
			}
		}
		// fire 5 - 4 leaf
		else if (gameObject.name == "FireHoleBoss5") {
			if (GameManager.Instance.bossNinjaHealth == 3 || 
				GameManager.Instance.bossNinjaHealth == 4) {
				waitTime = 1.0f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 14 || 
					GameManager.Instance.bossNinjaHealth == 15) {
				return;
			}
			else if (GameManager.Instance.bossNinjaHealth == 16 || 
					GameManager.Instance.bossNinjaHealth == 18) {
				waitTime = 1.5f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 20 || 
					GameManager.Instance.bossNinjaHealth == 21) {
				waitTime = 2.0f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 24 || 
					GameManager.Instance.bossNinjaHealth == 25) {
				waitTime = 1.5f;
			}
		}
		// fire 6 - 5 leaf
		else if (gameObject.name == "FireHoleBoss6") {
			if (GameManager.Instance.bossNinjaHealth == 3 || 
				GameManager.Instance.bossNinjaHealth == 4) {
				waitTime = 1.5f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 14 || 
					GameManager.Instance.bossNinjaHealth == 15) {
				return;
			}
			else if (GameManager.Instance.bossNinjaHealth == 16 || 
					GameManager.Instance.bossNinjaHealth == 18) {
				waitTime = 1.0f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 20 || 
					GameManager.Instance.bossNinjaHealth == 21) {
				waitTime = 1.5f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 24 || 
					GameManager.Instance.bossNinjaHealth == 25) {
				waitTime = 2.0f;
			}
		}
		// fire 7 - 6 leaf
		else if (gameObject.name == "FireHoleBoss7") {
			if (GameManager.Instance.bossNinjaHealth == 3 || 
				GameManager.Instance.bossNinjaHealth == 4) {
				waitTime = 2.0f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 14 || 
					GameManager.Instance.bossNinjaHealth == 15) {
				waitTime = 0;
			}
			else if (GameManager.Instance.bossNinjaHealth == 16 || 
					GameManager.Instance.bossNinjaHealth == 18) {
				waitTime = 0.5f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 20 || 
					GameManager.Instance.bossNinjaHealth == 21) {
				waitTime = 1.0f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 24 || 
					GameManager.Instance.bossNinjaHealth == 25) {
				waitTime = 2.5f;
			}
		}
		// fire 8 - 7 leaf
		else if (gameObject.name == "FireHoleBoss8") {
			if (GameManager.Instance.bossNinjaHealth == 3 || 
				GameManager.Instance.bossNinjaHealth == 4) {
				waitTime = 2.5f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 14 || 
					GameManager.Instance.bossNinjaHealth == 15) {
				waitTime = 0.5f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 16 || 
					GameManager.Instance.bossNinjaHealth == 18) {
				waitTime = 0;
			}
			else if (GameManager.Instance.bossNinjaHealth == 20 || 
					GameManager.Instance.bossNinjaHealth == 21) {
				waitTime = 0.5f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 24 || 
					GameManager.Instance.bossNinjaHealth == 25) {
				waitTime = 3.0f;
			}
		}
		// fire 9 - 8 leaf
		else if (gameObject.name == "FireHoleBoss9") {
			if (GameManager.Instance.bossNinjaHealth == 3 || 
				GameManager.Instance.bossNinjaHealth == 4) {
				waitTime = 3.0f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 14 || 
					GameManager.Instance.bossNinjaHealth == 15) {
				waitTime = 1.0f;
			}
			else if (GameManager.Instance.bossNinjaHealth == 16 || 
					GameManager.Instance.bossNinjaHealth == 18) {
				return;
			}
			else if (GameManager.Instance.bossNinjaHealth == 20 || 
					GameManager.Instance.bossNinjaHealth == 21) {
				waitTime = 0;
			}
			else if (GameManager.Instance.bossNinjaHealth == 24 || 
					GameManager.Instance.bossNinjaHealth == 25) {
				return;
			}
		}
		
		// On CastleBoss each call gives one burst, because ContinueFireHole does not repeat on
		// that level.
		StartCoroutine(PrepareFireHoleWait());
	}
	
	/// <summary>
	/// Waits for the hole's start delay, then begins a cycle. Only the Castle level checks for
	/// pause here; when paused, GroundFlameOnPause polls and then repeats this whole wait.
	/// </summary>
	IEnumerator PrepareFireHoleWait() {

		yield return new WaitForSeconds(waitTime);
		
		if (GameManager.Instance.currentLevel == "Castle") {
			if (GameManager.Instance.gameMode != GameManager.GameMode.Paused) {
				PrepareFireHole();
			}
			else {
				StartCoroutine(GroundFlameOnPause());
			}
		}
		else {
			PrepareFireHole();
		}
	}
	
	/// <summary>
	/// A burst happens only when the player's stored position is strictly within 8 units
	/// horizontally and 5 vertically; then the hole opens and groundFireActive is set. Out of range
	/// the flag is cleared, so ContinueFireHole neither spawns nor closes, but the cycle still
	/// continues.
	/// </summary>
	void PrepareFireHole() {
	
		// get player position
		if (GameManager.Instance.playerCurrentPosition.x > transform.position.x - 8f) {
			if (GameManager.Instance.playerCurrentPosition.x < transform.position.x + 8f) {
				if (GameManager.Instance.playerCurrentPosition.y > transform.position.y - 5f) {
					if (GameManager.Instance.playerCurrentPosition.y < transform.position.y + 5f) {
						groundFireActive = true;
						closed.SetActiveRecursively(!isShown); 
						open.SetActiveRecursively(isShown);
					}
					else {
						groundFireActive = false;
					}
				}
				else {
					groundFireActive = false;
				}
			}
			else {
				groundFireActive = false;
			}
		}
		else {
			groundFireActive = false;
		}
		
		StartCoroutine(ContinueFireHole());
	}
	
	/// <summary>
	/// Burst timing: the flame spawns 0.5 s after the hole opens, and the hole closes 0.5 s later.
	/// Outside CastleBoss it then waits 5 s and checks again, so one cycle lasts 6 s.
	/// </summary>
	IEnumerator ContinueFireHole() {
		yield return new WaitForSeconds(0.5f);
		if (groundFireActive) {
		
			// Castle have objects instantiated on different z position
			if (GameManager.Instance.currentLevel == "Castle") {
				// Castle flames spawn 0.3 above the hole; on other levels they spawn 0.552 above
				// the hole at a fixed depth.
				Instantiate (groundFlame, 
						 	 new Vector3(transform.position.x, transform.position.y + 
						 	 0.3f, transform.position.z - 0.001f), Quaternion.identity);
			}
			
			else {
				Instantiate (groundFlame, 
						 	 new Vector3(transform.position.x, transform.position.y + 
						 	 0.552f, -0.012f), Quaternion.identity);
			}
		}
		
		yield return new WaitForSeconds(0.5f);
		if (groundFireActive) {
			closed.SetActiveRecursively(isShown); 
			open.SetActiveRecursively(!isShown);
		}
		
		// Pause is checked here on every level, unlike in PrepareFireHoleWait.
		if (GameManager.Instance.currentLevel != "CastleBoss") {
			yield return new WaitForSeconds(5.0f);
			if (GameManager.Instance.gameMode != GameManager.GameMode.Paused) {
				PrepareFireHole();
			}
			else {
				StartCoroutine(GroundFlameOnPause());
			}
		}
	}
	
	/// <summary>
	/// Polls every second while paused, then restarts from PrepareFireHoleWait, so the hole's start
	/// delay is waited again before the next burst.
	/// </summary>
	IEnumerator GroundFlameOnPause() {
		yield return new WaitForSeconds(1.0f);
		if (GameManager.Instance.gameMode != GameManager.GameMode.Paused) {
			StartCoroutine(PrepareFireHoleWait());
		}
		else {
			StartCoroutine(GroundFlameOnPause());
		}
	}
	
	/// <summary>
	/// Thawing restores the default look. Spikes also drop a clinging player through
	/// PlayerFallsFromIceWall. Platforms and turrets clear objectFrozen, so they can be frozen
	/// again and turrets fire again.
	/// </summary>
	IEnumerator DefrostingObject() {
		// x seconds iced object
		if (GameManager.Instance.currentLevel  != "SkyShipBoss") {
			yield return new WaitForSeconds(5.0f);
		}
		else {
			yield return new WaitForSeconds(0.5f);
		}
		closed.SetActiveRecursively(isShown); 
		open.SetActiveRecursively(!isShown);
		if (gameObject.tag == "Spikes") {
			iceOnSpikes = false;
			if (playerOnThisIceWall) {
				playerOnThisIceWall = false;
				GameManager.Instance.PlayerFallsFromIceWall();
			}
		}
		else {
			objectFrozen = false;
		}
	}
	
	/// <summary>
	/// Returns a sprung trap to its default look: after 1.5 s for spike traps and 0.5 s for
	/// electric traps.
	/// </summary>
	IEnumerator ReSetSpikesElecTrap() {
		if (gameObject.tag == "SpikesTrap") {
			yield return new WaitForSeconds(1.5f);
		}
		else {
			yield return new WaitForSeconds(0.5f);
		}
		closed.SetActiveRecursively(isShown); 
		open.SetActiveRecursively(!isShown);
	}
	
	/// <summary>
	/// Public swap to the dome's frozen look; it changes no health or flag, and neither does
	/// UnfreezeDefDomeNow below.
	/// </summary>
	public void FreezeDefDomeNow() {
		closed.SetActiveRecursively(!isShown); 
		open.SetActiveRecursively(isShown);
	}
	
	public void UnfreezeDefDomeNow() {
		closed.SetActiveRecursively(isShown); 
		open.SetActiveRecursively(!isShown);
	}
	
	/// <summary>
	/// Adds 50 per piece and 500 per plate to the score, sets chestText, shows it for 1.5 s and
	/// then clears it. When both counts are non-zero, both are named, e.g. "+1 platin piece" and "3
	/// platin plates" on the next line. Zero plates shows pieces only, and zero pieces with some
	/// plates shows plates only. With both at 0 the plates test wins, so the text reads "+0 platin
	/// pieces".
	/// </summary>
	IEnumerator ShowDeleteObjectsText() {
		GameManager.Instance.UpdateScore(scorePlatinPiece *numberOfPiecesFinal + 
										 scorePlatinPlate * numberOfPlatesFinal);
		// Display objects
		if (numberOfPiecesFinal != 0 && numberOfPlatesFinal != 0) {
			// Each count uses the singular word only when it is exactly 1.
			if (numberOfPiecesFinal != 1 && numberOfPlatesFinal != 1) {
				GameManager.Instance.chestText = "+" + numberOfPiecesFinal + 
			   									" platin pieces" + "\nand " + 
			   									numberOfPlatesFinal + " platin plates";
			}
			else if (numberOfPiecesFinal != 1 && numberOfPlatesFinal == 1) {
				GameManager.Instance.chestText = "+" + numberOfPiecesFinal + 
			   									" platin pieces" + "\nand " + 
			   									numberOfPlatesFinal + " platin plate";
			}
			else if (numberOfPiecesFinal == 1 && numberOfPlatesFinal != 1) {
				GameManager.Instance.chestText = "+" + numberOfPiecesFinal + 
			   									" platin piece" + "\nand " + 
			   									numberOfPlatesFinal + " platin plates";
			}
			else if (numberOfPiecesFinal == 1 && numberOfPlatesFinal == 1) {
				GameManager.Instance.chestText = "+" + numberOfPiecesFinal + 
			   									" platin piece" + "\nand " + 
			   									numberOfPlatesFinal + " platin plate";
			}
			GameManager.Instance.ShowObjects();
		}
		else if (numberOfPlatesFinal == 0) {
			if (numberOfPiecesFinal != 1) {
				GameManager.Instance.chestText = "+" + numberOfPiecesFinal + " platin pieces";
			}
			else {
				GameManager.Instance.chestText = "+" + numberOfPiecesFinal + " platin piece";
			}
			GameManager.Instance.ShowObjects();
		}
		else {
			if (numberOfPlatesFinal != 1) {
				GameManager.Instance.chestText = "+" + numberOfPlatesFinal + " platin plates";
			}
			else {
				GameManager.Instance.chestText = "+" + numberOfPlatesFinal + " platin plate";
			}
			GameManager.Instance.ShowObjects();
		}
		yield return new WaitForSeconds(1.5f);
		// The text is cleared before ShowObjectsDelete is called.
		GameManager.Instance.chestText = string.Empty;
		GameManager.Instance.ShowObjectsDelete();
	}
}
