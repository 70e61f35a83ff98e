/*
 * Drives one scenery or pickup object, choosing its behaviour from the GameObject's name or tag.
 * It keeps the moon, night layer and cave light beams at z = 2 while hidden and restores their
 * scene z through public methods. It loops clouds across the level, keeps the moon above the
 * player at night, and lets the player collect Ashtamangala and boss-dropped special items. A
 * pickup is collected in OnTriggerStay when the grounded player is inside the trigger and presses
 * up (key or on-screen button); collection sets a GameManager.Instance flag, which is saved to
 * PlayerPrefs for every item except Chip. Start destroys Ashtamangala whose flags are already set.
 * Update and FixedUpdate hand the up key press over to the physics step through two shared fields.
 */
using UnityEngine;

public partial class ObjectControl : MonoBehaviour {

	//Cloud
	public float cloudStartPosY;
	/// <summary>
	/// Added to x on every FixedUpdate, so it is in units per physics step; a negative value moves
	/// the cloud left, and the wrap logic handles either direction.
	/// </summary>
	public float cloudVelocity;
	/// <summary>
	/// New y for the cloud, computed only in the step in which it leaves the x range and is
	/// wrapped.
	/// </summary>
	private float cloudPosY;
	/// <summary>
	/// Scratch value holding the last integer rolled by Random.Range.
	/// </summary>
	private int cloudRandomPosY;

	//Sound and score
	public AudioClip objectSound;
	/// <summary>
	/// Points passed to UpdateScore when an Ashtamangala is collected; special items give no score.
	/// </summary>
	public int scoreAshtamangala;

	//Special items the bosses drop
	private static readonly string[] specialItems = {"SewerKey", "Map", "ElecDefense", "Gills", "BackDefense", "PowerOfVolition", "EGenerator", "WarehouseKey", "SpeedWings", "Chip"};

	//z the scene gave the object, where it shows
	private float startPosZ;

	//Up key pressed in a frame, kept for the next physics step's OnTriggerStay
	private bool upKeyDown;
	/// <summary>
	/// True once upKeyDown has been seen by one FixedUpdate; the next FixedUpdate then clears
	/// upKeyDown.
	/// </summary>
	private bool upKeyWaited;

	//Awake is called when the script instance is being loaded
	void Awake(){
		// Recorded before the hiding check below can move the object to z = 2, so
		// MoonNightLayerVisible and CaveLightBeamVisible can later restore the z set in the scene.
		startPosZ = transform.position.z;

		//Moon and night layer are hidden by day, cave light beams until the boss shows them or is defeated
		if (((gameObject.name == "Moon" || gameObject.name == "NightLayer") && !GameManager.Instance.night) || (gameObject.name.StartsWith("CaveLightBeam") && !GameManager.Instance.bossGargoyle2Defeated))
			transform.position = new Vector3(transform.position.x, transform.position.y, 2f);
	}

	//Start is called before the first frame update
	void Start(){
		//Lab defense dome already destroyed
		if (gameObject.name == "DefenseDome" && GameManager.Instance.currentLevel == "LabBoss" && GameManager.Instance.labBossWorkstationsOff)
			Destroy(gameObject);

		//Ashtamangala already collected
		if (gameObject.tag == "Ashtamangala"){
			// Each Ashtamangala is identified only by exact float equality of its x and y with
			// these values. An object placed anywhere else is never destroyed here. Moving one in
			// a scene means changing its coordinates both here and in OnTriggerStay.
			if(GameManager.Instance.currentLevel == "JovialinaS"){
				if((transform.position.x == 8.4f && transform.position.y == 22.4f && GameManager.Instance.city1SAshtamangala1)
					|| (transform.position.x == 17.2f && transform.position.y == 20f && GameManager.Instance.city1SAshtamangala2)
					|| (transform.position.x == 29.2f && transform.position.y == 20f && GameManager.Instance.city1SAshtamangala3)
					|| (transform.position.x == 42f && transform.position.y == 21.6f && GameManager.Instance.city1SAshtamangala4)
					|| (transform.position.x == 48f && transform.position.y == 20f && GameManager.Instance.city1SAshtamangala5))
					Destroy(gameObject);
			}else if(GameManager.Instance.currentLevel == "StreamantinS"){
				// These coordinates must stay identical to the StreamantinS list in OnTriggerStay,
				// or a saved flag will not match the object that set it.
				if((transform.position.x == 8.8f && transform.position.y == 20f && GameManager.Instance.city2SAshtamangala1)
					|| (transform.position.x == 9.6f && transform.position.y == 22.4f && GameManager.Instance.city2SAshtamangala2)
					|| (transform.position.x == 26.4f && transform.position.y == 21.2f && GameManager.Instance.city2SAshtamangala3)
					|| (transform.position.x == 34.4f && transform.position.y == 20f && GameManager.Instance.city2SAshtamangala4)
					|| (transform.position.x == 48f && transform.position.y == 20f && GameManager.Instance.city2SAshtamangala5))
					Destroy(gameObject);
			}else if(GameManager.Instance.currentLevel == "PitchonumS"){
				if((transform.position.x == 11.2f && transform.position.y == 20f && GameManager.Instance.city3SAshtamangala1)
					|| (transform.position.x == 17.6f && transform.position.y == 25.6f && GameManager.Instance.city3SAshtamangala2)
					|| (transform.position.x == 29.2f && transform.position.y == 20f && GameManager.Instance.city3SAshtamangala3)
					|| (transform.position.x == 34.4f && transform.position.y == 26.8f && GameManager.Instance.city3SAshtamangala4)
					|| (transform.position.x == 46f && transform.position.y == 20f && GameManager.Instance.city3SAshtamangala5))
					Destroy(gameObject);
			}else if(GameManager.Instance.currentLevel == "CongenitarS"){
				if((transform.position.x == 9.6f && transform.position.y == 20f && GameManager.Instance.city4SAshtamangala1)
					|| (transform.position.x == 21.2f && transform.position.y == 20f && GameManager.Instance.city4SAshtamangala2)
					|| (transform.position.x == 23.2f && transform.position.y == 21.6f && GameManager.Instance.city4SAshtamangala3)
					|| (transform.position.x == 42.4f && transform.position.y == 20f && GameManager.Instance.city4SAshtamangala4)
					|| (transform.position.x == 44.4f && transform.position.y == 22.4f && GameManager.Instance.city4SAshtamangala5))
					Destroy(gameObject);
			}else if(GameManager.Instance.currentLevel == "LoonatosS"){
				// In a level not named in this chain, no Ashtamangala is destroyed on start,
				// whatever its flags.
				if((transform.position.x == 15.6f && transform.position.y == 20f && GameManager.Instance.city5SAshtamangala1)
					|| (transform.position.x == 23.2f && transform.position.y == 22f && GameManager.Instance.city5SAshtamangala2)
					|| (transform.position.x == 31.2f && transform.position.y == 20f && GameManager.Instance.city5SAshtamangala3)
					|| (transform.position.x == 36f && transform.position.y == 20f && GameManager.Instance.city5SAshtamangala4)
					|| (transform.position.x == 42.4f && transform.position.y == 22f && GameManager.Instance.city5SAshtamangala5))
					Destroy(gameObject);
			}
		}
	}

	//Update
	void Update(){
		// GetKeyDown is true only in the frame the key went down, while FixedUpdate may run zero
		// or several times per frame. The press is therefore ORed into a latch, before the pause
		// checks, and cleared from FixedUpdate instead.
		upKeyDown = upKeyDown || Input.GetKeyDown(KeyCode.UpArrow);

		//Reference to GameManager to know if game is paused
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused)
			return;

		//Method is called when game is ready to play
		if (GameManager.Instance.gameMode != GameManager.GameMode.Playing)
			return;

		// At night the moon follows the player at an offset of -0.5 in x and +1.5 in y, keeping
		// its own z. This happens only in Playing mode and not on the Map or SkyTowerBoss levels.
		if (GameManager.Instance.night && gameObject.name == "Moon" && GameManager.Instance.currentLevel != "Map" && GameManager.Instance.currentLevel != "SkyTowerBoss") {
			transform.position = new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.5f, GameManager.Instance.playerCurrentPosition.y + 1.5f, transform.position.z);
		}
	}

	//FixedUpdate is called every fixed framerate frame
	void FixedUpdate(){
		// Trace of a press: Update sets upKeyDown. The next FixedUpdate finds upKeyWaited false,
		// keeps the flag and sets upKeyWaited, so the trigger callbacks of that physics step see
		// the press. The FixedUpdate after that clears upKeyDown, and upKeyWaited becomes false
		// again.
		if (upKeyWaited)
			upKeyDown = false;
		upKeyWaited = upKeyDown;

		//Reference to GameManager to know if game is paused
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused)
			return;

		//Method is called when game is ready to play
		if (GameManager.Instance.gameMode != GameManager.GameMode.Playing)
			return;

		//Cloud moving
		if (gameObject.tag == "Cloud") {
			//Position of cloud
			if(transform.position.x < -2f || transform.position.x > 52f){
				// A cloud gets a new height only when it is outside x in [-2, 52]. Random.Range
				// with ints excludes the upper bound, so the roll is 1 to 4, and 4 adds no offset.
				// Example: cloudStartPosY 20 and a roll of 2 give 20.2.
				if(GameManager.Instance.currentLevel != "SkyShipBoss"){
					cloudPosY = cloudStartPosY;
					cloudRandomPosY = Random.Range(1,5);
					if(cloudRandomPosY == 1)
						cloudPosY = cloudPosY + 0.1f;
					else if(cloudRandomPosY == 2)
						cloudPosY = cloudPosY + 0.2f;
					else if(cloudRandomPosY == 3)
						cloudPosY = cloudPosY + 0.3f;
				}else{
					// This roll is 1 to 7 and picks one of seven fixed base heights, with 7
					// falling to 22.8. The same 0 to 0.3 offset is then added on top: a roll of 4
					// (21.2) followed by a roll of 3 gives 21.5.
					cloudRandomPosY = Random.Range(1,8);
					if(cloudRandomPosY == 1)
						cloudPosY = 19.2f;
					else if(cloudRandomPosY == 2)
						cloudPosY = 20f;
					else if(cloudRandomPosY == 3)
						cloudPosY = 20.4f;
					else if(cloudRandomPosY == 4)
						cloudPosY = 21.2f;
					else if(cloudRandomPosY == 5)
						cloudPosY = 21.6f;
					else if(cloudRandomPosY == 6)
						cloudPosY = 22.4f;
					else
						cloudPosY = 22.8f;
					
					cloudRandomPosY = Random.Range(1,5);
					if(cloudRandomPosY == 1)
						cloudPosY = cloudPosY + 0.1f;
					else if(cloudRandomPosY == 2)
						cloudPosY = cloudPosY + 0.2f;
					else if(cloudRandomPosY == 3)
						cloudPosY = cloudPosY + 0.3f;
				}
			}
			// The cloud reappears one unit inside the opposite bound (51 or -1), so it re-enters
			// from the other side without immediately triggering another wrap.
			if(transform.position.x < -2f)
				transform.position = new Vector3(51f, cloudPosY, transform.position.z);
			else if(transform.position.x > 52f)
				transform.position = new Vector3(-1f, cloudPosY, transform.position.z);

			// Velocity is also applied in the wrap step. Example: at x = -2.01 with cloudVelocity
			// -0.02, the cloud jumps to 51 and then ends the step at 50.98.
			transform.position = new Vector3(transform.position.x + cloudVelocity, transform.position.y, transform.position.z);
		}
	}

	//OnTriggerStay is called while another collider stays in the trigger
	void OnTriggerStay(Collider triggered) {
		//Reference to GameManager to know if game is paused
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused)
			return;

		//Method is called when game is ready to play
		if (GameManager.Instance.gameMode != GameManager.GameMode.Playing)
			return;

		//UI has to be deactivated and player must be grounded
		if (GameManager.Instance.UiDeactivated || !GameManager.Instance.grounded)
			return;

		//Collected Ashtamangala
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player" && gameObject.tag == "Ashtamangala"){
			// OnTriggerStay fires every physics step while the player overlaps, so atObject
			// ensures SwitchButtonsShowUp runs only once per stay.
			if(!GameManager.Instance.atObject){
				GameManager.Instance.SwitchButtonsShowUp();
				GameManager.Instance.atObject = true;
			}
			// Either the latched key press or the on-screen button triggers collection; upButton
			// is cleared so one tap collects only once.
			if(upKeyDown || GameManager.Instance.upButton){
				GameManager.Instance.upButton = false;

				//UI has to be deactivated
				if(GameManager.Instance.UiDeactivated)
					return;

				// Adds one to the Ashtamangala count. The count, sound and score are awarded even
				// if the position below matches none of the listed ones, but then no flag is
				// saved.
				GameManager.Instance.UpdateAshtamangala(1);

				MusicManager.Instance.StartFX(objectSound);
				GameManager.Instance.UpdateScore(scoreAshtamangala);
				
				// Saving the flag as 1 in PlayerPrefs is what lets Start destroy this pickup when
				// the level is loaded again.
				if(GameManager.Instance.currentLevel == "JovialinaS"){
					if(transform.position.x == 8.4f && transform.position.y == 22.4f){
						GameManager.Instance.city1SAshtamangala1 = true;
						PlayerPrefs.SetInt("City1SAshtamangala1", (GameManager.Instance.city1SAshtamangala1 ? 1 : 0));
					}else if(transform.position.x == 17.2f && transform.position.y == 20f){
						GameManager.Instance.city1SAshtamangala2 = true;
						PlayerPrefs.SetInt("City1SAshtamangala2", (GameManager.Instance.city1SAshtamangala2 ? 1 : 0));
					}else if(transform.position.x == 29.2f && transform.position.y == 20f){
						GameManager.Instance.city1SAshtamangala3 = true;
						PlayerPrefs.SetInt("City1SAshtamangala3", (GameManager.Instance.city1SAshtamangala3 ? 1 : 0));
					}else if(transform.position.x == 42f && transform.position.y == 21.6f){
						GameManager.Instance.city1SAshtamangala4 = true;
						PlayerPrefs.SetInt("City1SAshtamangala4", (GameManager.Instance.city1SAshtamangala4 ? 1 : 0));
					}else if(transform.position.x == 48f && transform.position.y == 20f){
						GameManager.Instance.city1SAshtamangala5 = true;
						PlayerPrefs.SetInt("City1SAshtamangala5", (GameManager.Instance.city1SAshtamangala5 ? 1 : 0));
					}
				}else if(GameManager.Instance.currentLevel == "StreamantinS"){
					if(transform.position.x == 8.8f && transform.position.y == 20f){
						GameManager.Instance.city2SAshtamangala1 = true;
						PlayerPrefs.SetInt("City2SAshtamangala1", (GameManager.Instance.city2SAshtamangala1 ? 1 : 0));
					}else if(transform.position.x == 9.6f && transform.position.y == 22.4f){
						GameManager.Instance.city2SAshtamangala2 = true;
						PlayerPrefs.SetInt("City2SAshtamangala2", (GameManager.Instance.city2SAshtamangala2 ? 1 : 0));
					}else if(transform.position.x == 26.4f && transform.position.y == 21.2f){
						GameManager.Instance.city2SAshtamangala3 = true;
						PlayerPrefs.SetInt("City2SAshtamangala3", (GameManager.Instance.city2SAshtamangala3 ? 1 : 0));
					}else if(transform.position.x == 34.4f && transform.position.y == 20f){
						GameManager.Instance.city2SAshtamangala4 = true;
						PlayerPrefs.SetInt("City2SAshtamangala4", (GameManager.Instance.city2SAshtamangala4 ? 1 : 0));
					}else if(transform.position.x == 48f && transform.position.y == 20f){
						GameManager.Instance.city2SAshtamangala5 = true;
						PlayerPrefs.SetInt("City2SAshtamangala5", (GameManager.Instance.city2SAshtamangala5 ? 1 : 0));
					}
				}else if(GameManager.Instance.currentLevel == "PitchonumS"){
					if(transform.position.x == 11.2f && transform.position.y == 20f){
						GameManager.Instance.city3SAshtamangala1 = true;
						PlayerPrefs.SetInt("City3SAshtamangala1", (GameManager.Instance.city3SAshtamangala1 ? 1 : 0));
					}else if(transform.position.x == 17.6f && transform.position.y == 25.6f){
						GameManager.Instance.city3SAshtamangala2 = true;
						PlayerPrefs.SetInt("City3SAshtamangala2", (GameManager.Instance.city3SAshtamangala2 ? 1 : 0));
					}else if(transform.position.x == 29.2f && transform.position.y == 20f){
						GameManager.Instance.city3SAshtamangala3 = true;
						PlayerPrefs.SetInt("City3SAshtamangala3", (GameManager.Instance.city3SAshtamangala3 ? 1 : 0));
					}else if(transform.position.x == 34.4f && transform.position.y == 26.8f){
						GameManager.Instance.city3SAshtamangala4 = true;
						PlayerPrefs.SetInt("City3SAshtamangala4", (GameManager.Instance.city3SAshtamangala4 ? 1 : 0));
					}else if(transform.position.x == 46f && transform.position.y == 20f){
						GameManager.Instance.city3SAshtamangala5 = true;
						PlayerPrefs.SetInt("City3SAshtamangala5", (GameManager.Instance.city3SAshtamangala5 ? 1 : 0));
					}
				}else if(GameManager.Instance.currentLevel == "CongenitarS"){
					if(transform.position.x == 9.6f && transform.position.y == 20f){
						GameManager.Instance.city4SAshtamangala1 = true;
						PlayerPrefs.SetInt("City4SAshtamangala1", (GameManager.Instance.city4SAshtamangala1 ? 1 : 0));
					}else if(transform.position.x == 21.2f && transform.position.y == 20f){
						GameManager.Instance.city4SAshtamangala2 = true;
						PlayerPrefs.SetInt("City4SAshtamangala2", (GameManager.Instance.city4SAshtamangala2 ? 1 : 0));
					}else if(transform.position.x == 23.2f && transform.position.y == 21.6f){
						GameManager.Instance.city4SAshtamangala3 = true;
						PlayerPrefs.SetInt("City4SAshtamangala3", (GameManager.Instance.city4SAshtamangala3 ? 1 : 0));
					}else if(transform.position.x == 42.4f && transform.position.y == 20f){
						GameManager.Instance.city4SAshtamangala4 = true;
						PlayerPrefs.SetInt("City4SAshtamangala4", (GameManager.Instance.city4SAshtamangala4 ? 1 : 0));
					}else if(transform.position.x == 44.4f && transform.position.y == 22.4f){
						GameManager.Instance.city4SAshtamangala5 = true;
						PlayerPrefs.SetInt("City4SAshtamangala5", (GameManager.Instance.city4SAshtamangala5 ? 1 : 0));
					}
				}else if(GameManager.Instance.currentLevel == "LoonatosS"){
					if(transform.position.x == 15.6f && transform.position.y == 20f){
						GameManager.Instance.city5SAshtamangala1 = true;
						PlayerPrefs.SetInt("City5SAshtamangala1", (GameManager.Instance.city5SAshtamangala1 ? 1 : 0));
					}else if(transform.position.x == 23.2f && transform.position.y == 22f){
						GameManager.Instance.city5SAshtamangala2 = true;
						PlayerPrefs.SetInt("City5SAshtamangala2", (GameManager.Instance.city5SAshtamangala2 ? 1 : 0));
					}else if(transform.position.x == 31.2f && transform.position.y == 20f){
						GameManager.Instance.city5SAshtamangala3 = true;
						PlayerPrefs.SetInt("City5SAshtamangala3", (GameManager.Instance.city5SAshtamangala3 ? 1 : 0));
					}else if(transform.position.x == 36f && transform.position.y == 20f){
						GameManager.Instance.city5SAshtamangala4 = true;
						PlayerPrefs.SetInt("City5SAshtamangala4", (GameManager.Instance.city5SAshtamangala4 ? 1 : 0));
					}else if(transform.position.x == 42.4f && transform.position.y == 22f){
						GameManager.Instance.city5SAshtamangala5 = true;
						PlayerPrefs.SetInt("City5SAshtamangala5", (GameManager.Instance.city5SAshtamangala5 ? 1 : 0));
					}
				}
					
				// The prompt state is reset before the object is destroyed, so the next pickup
				// starts with atObject false and shows its buttons again.
				GameManager.Instance.atObject = false;
				GameManager.Instance.SwitchButtonsShowDown();
				Destroy(this.gameObject);
			}
		}

		//Collected special item
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player" && System.Array.IndexOf(specialItems, gameObject.name) >= 0){
			// Special items are recognised by exact GameObject name in specialItems, so an
			// instance with any other name is not handled by this block.
			if(!GameManager.Instance.atObject){
				GameManager.Instance.SwitchButtonsShowUp();
				GameManager.Instance.atObject = true;
			}
			if(upKeyDown || GameManager.Instance.upButton){
				GameManager.Instance.upButton = false;

				// Each name sets its own GameManager flag and saves it under its own key. Some
				// pairs differ from the object name: PowerOfVolition sets fist, and Gills sets
				// artificialGills.
				if(gameObject.name == "SewerKey"){
					GameManager.Instance.keySewer = true;
					PlayerPrefs.SetInt("KeySewer", (GameManager.Instance.keySewer ? 1 : 0));
				}else if(gameObject.name == "Map"){
					GameManager.Instance.handMap = true;
					PlayerPrefs.SetInt("HandMap", (GameManager.Instance.handMap ? 1 : 0));
				}else if(gameObject.name == "ElecDefense"){
					GameManager.Instance.elecDefense = true;
					PlayerPrefs.SetInt("ElecDefense", (GameManager.Instance.elecDefense ? 1 : 0));
				}else if(gameObject.name == "Gills"){
					GameManager.Instance.artificialGills = true;
					PlayerPrefs.SetInt("ArtificialGills", (GameManager.Instance.artificialGills ? 1 : 0));
				}else if(gameObject.name == "BackDefense"){
					GameManager.Instance.backDefense = true;
					PlayerPrefs.SetInt("BackDefense", (GameManager.Instance.backDefense ? 1 : 0));
				}else if(gameObject.name == "PowerOfVolition"){
					GameManager.Instance.fist = true;
					PlayerPrefs.SetInt("Fist", (GameManager.Instance.fist ? 1 : 0));
				}else if(gameObject.name == "EGenerator"){
					GameManager.Instance.eGenerator = true;
					PlayerPrefs.SetInt("EGenerator", (GameManager.Instance.eGenerator ? 1 : 0));
				}else if(gameObject.name == "WarehouseKey"){
					GameManager.Instance.keyWarehouse = true;
					PlayerPrefs.SetInt("KeyWarehouse", (GameManager.Instance.keyWarehouse ? 1 : 0));
				}else if(gameObject.name == "SpeedWings"){
					GameManager.Instance.speedWings = true;
					PlayerPrefs.SetInt("SpeedWings", (GameManager.Instance.speedWings ? 1 : 0));
				}else if(gameObject.name == "Chip"){
					// Chip only sets the in-memory flag; no PlayerPrefs key is written for it
					// here.
					GameManager.Instance.chip = true;
				}

				// Special items play the pickup sound but add no score and no Ashtamangala count.
				MusicManager.Instance.StartFX(objectSound);

				GameManager.Instance.atObject = false;
				GameManager.Instance.SwitchButtonsShowDown();
				Destroy(this.gameObject);
			}
		}
	}

	//OnTriggerExit is called when another collider leaves the trigger
	void OnTriggerExit(Collider triggered) {
		//Collided
		if ((gameObject.tag == "Ashtamangala" || System.Array.IndexOf(specialItems, gameObject.name) >= 0) && triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player"){
			// Uses the same tag-or-name test as the two blocks in OnTriggerStay, so leaving any
			// collectable hides the buttons and lets the next stay show them again.
			GameManager.Instance.atObject = false;
			GameManager.Instance.SwitchButtonsShowDown();
		}
	}

	//Shows the moon and the night layer at night, hides them by day
	public void MoonNightLayerVisible(){
		// Restores the scene z recorded in Awake at night and moves the object back to z = 2 by
		// day. The result depends only on GameManager.Instance.night, so repeated calls are
		// harmless.
		if (GameManager.Instance.night)
			transform.position = new Vector3(transform.position.x, transform.position.y, startPosZ);
		else
			transform.position = new Vector3(transform.position.x, transform.position.y, 2f);
	}

	//Puts the special item where the enemy that held it died
	public void SetSpecialItemPosition(){
		// Reads the position from GameManager, so specialItemPositionX and specialItemPositionY
		// must be set before this is called. The item keeps its own z.
		transform.position = new Vector3(GameManager.Instance.specialItemPositionX, GameManager.Instance.specialItemPositionY, transform.position.z);
	}

	//Moves the speed wings down into the player's reach
	public void MoveSpeedWingsDownNow(){
		// The target y is the player's y at the moment of the call, with x and z unchanged. The
		// iTween motion runs at speed 0.5 with linear easing and does not follow the player
		// afterwards.
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.position.x, GameManager.Instance.playerCurrentPosition.y, transform.position.z), "speed", 0.5f, "easetype", "linear"));
	}

	//Destroys the lab's defense dome
	public void DestroyDomeLabNow(){
		// Destroys the dome unconditionally. On a later load of LabBoss, Start removes it again
		// once labBossWorkstationsOff is set.
		Destroy(gameObject);
	}

	//Shows the cave light beam
	public void CaveLightBeamVisible(){
		// Restores the z recorded in Awake without checking the boss state; hiding again is left
		// to the Awake check on the next load.
		transform.position = new Vector3(transform.position.x, transform.position.y, startPosZ);
	}
}
