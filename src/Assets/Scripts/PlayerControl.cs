using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour {

	public	Vector3	move = Vector3.zero;
	public Vector3 leftFlip = new Vector3(0f, 180f, 0f);
	public Vector3 rightFlip = Vector3.zero;
	public Transform	spriteTransform;
	tk2dSpriteAnimator	playerSprite;
	public  Transform flame;
	public  Transform waterSplash;
	float	moveDirX;
	float	moveDirY;
	/// <summary>
	/// Cleared after CheckPositionY snaps an airborne player. NotMoving then skips the snap until
	/// flying, dropping or landing on a wall sets it true again.
	/// </summary>
	bool	notFlying = true;
	bool	movingLeftActivated;
	bool	movingRightActivated;
	float	startPositionX;
	float startPositionY;
	float	edgePositionMaxX;
	float edgePositionMinY;
	float edgePositionMaxY;
	/// <summary>
	/// The y CheckPositionY snaps the player to: a playfield line minus a small offset.
	/// </summary>
	float edgeFallMinY;
	int iterationMin;
	int iterationMax;
	float widthHalf;
	float jumpHeight = 0.4f;
	/// <summary>
	/// Take-off or drop start y; both the jump cap and the drop floor are measured from it.
	/// </summary>
	float jumpFallPositionY;
	public bool idling = true;
	bool falling;
	bool movingDown;
	bool walkedIntoWall;
	bool rePositionedWall = true;
	bool rePositionedWallSide = true;
	bool playerGotHit;
	bool allowSwitching = true;
	bool allowJumping = true;
	bool allowElecDefDir = true;
	bool playerOnPlatformVertical;
	bool moveToSide;
	bool attacking;
	/// <summary>
	/// Starts true, so no double jump is possible before a real take-off resets it.
	/// </summary>
	bool alreadyJumpedDouble = true;
	bool defenseOff;
	bool noDefenseOff;
	float pushPlayerBack;
	bool playerDestroyed;
	bool playerUnderMagic;
	bool playerOnIceSkyWall;
	bool iceWallJumpValueX;
	bool playerBeingPushed;
	bool fallingUnControlled;
	bool loseLife;
	bool alreadyWalkingLeft;
	bool alreadyWalkingRight;
	bool alreadyWalkingUp;
	bool alreadyWalkingDown;
	/// <summary>
	/// Reset on the ground, so only the first fall check after landing waits before falling.
	/// </summary>
	bool checkWaitTime = true;

	//animation names
	public  string climbAnim = "climbAnim";
	public  string climbIdleAnim = "climbIdleAnim";
	public  string climbSideAnim = "climbSideAnim";
	public  string climbSide2Anim = "climbSide2Anim";
	public	string deathAnim = "deathAnim";
	public	string deathAirAnim = "deathAirAnim";
	public  string defenseUpAnim = "defenseUpAnim";
	public  string defenseHoldAnim = "defenseHoldAnim";
	public  string defenseDownAnim = "defenseDownAnim";
	public	string fallAnim = "fallAnim";
	public	string flyAnim = "flyAnim";
	public	string hitAnim = "hitAnim";
	public	string hitAirAnim = "hitAirAnim";
	public	string idleAnim = "idleAnim";
	public	string jumpAnim = "jumpAnim";
	public	string rangeAnim = "rangeAnim";
	public	string range2Anim = "range2Anim";
	public	string rangeAirAnim = "rangeAirAnim";
	public	string rangeAir2Anim = "rangeAir2Anim";
	public	string walkAnim = "walkAnim";
	public  string iceAnim = "iceAnim";
	public  string magicAnim = "magicAnim";
	public  string invisibleAnim = "invisibleAnim";

	//sounds
	public AudioClip hitSound;
	public AudioClip attackSound;
	public AudioClip jumpOnIceWallSound;
	public AudioClip jumpOnSkyWallSound;
	public AudioClip defenseSound;
	public AudioClip defenseLaserSound;
	public AudioClip defenseClawsSound;
	public AudioClip defenseWaveSound;
	public AudioClip defenseWaveSound2;
	public AudioClip destroySound;

	void Awake () {
		// Placeholder lower bound; Start sets the real limits before FixedUpdate ever calls
		// CheckBorder.
		edgePositionMinY = -2.0f;
		playerSprite = GetComponent<tk2dSpriteAnimator>();
		spriteTransform = playerSprite.gameObject.transform;
		spriteTransform.position = new Vector3(spriteTransform.position.x, spriteTransform.position.y, 0f);
		
		// This reads playerAppearsOnLeft before it is reset to true below. A right-side entry into
		// Cave or LoonatosU therefore gets a fixed floor matching the spawn y set further down
		// (13.55 and 9.95). Every other case uses the y the player was placed at.
		if ((GameManager.Instance.currentLevel != "Cave" && GameManager.Instance.currentLevel != "LoonatosU") || ((GameManager.Instance.currentLevel == "Cave" || GameManager.Instance.currentLevel == "LoonatosU") && GameManager.Instance.playerAppearsOnLeft)) {
			edgeFallMinY = spriteTransform.position.y;
		} else if (GameManager.Instance.currentLevel == "Cave") {
			edgeFallMinY = 13.55f;
		} else if (GameManager.Instance.currentLevel == "LoonatosU") {
			edgeFallMinY = 9.95f;
		}
		
		//positions in boss stage
		if (GameManager.Instance.currentLevel == "JovialinaU" || GameManager.Instance.currentLevel == "StreamantinU" || GameManager.Instance.currentLevel == "PitchonumU" || GameManager.Instance.currentLevel == "CongenitarU" || GameManager.Instance.currentLevel == "LoonatosU") {
			spriteTransform.position = new Vector3(GameManager.Instance.savePositionX, spriteTransform.position.y, 0f);
		}
		
		if (GameManager.Instance.useTheSavedPositionX) {
			if (GameManager.Instance.currentLevel == "JovialinaS" || GameManager.Instance.currentLevel == "StreamantinS" || GameManager.Instance.currentLevel == "PitchonumS" || GameManager.Instance.currentLevel == "CongenitarS" || GameManager.Instance.currentLevel == "LoonatosS") {
				// One-shot: cleared as soon as the saved x is applied, so a later load of these
				// stages keeps the scene's own x.
				GameManager.Instance.useTheSavedPositionX = false;
				spriteTransform.position = new Vector3(GameManager.Instance.savePositionX, spriteTransform.position.y, 0f);
			}
		}
		
		//positions for new levels after a level has been finished
		if (!GameManager.Instance.playerAppearsOnLeft) {
			GameManager.Instance.playerAppearsOnLeft = true;
			
			if (GameManager.Instance.currentLevel == "LoonatosU") {
				spriteTransform.position = new Vector3(50.8f, 9.95f, 0f);
			} else if (GameManager.Instance.currentLevel == "Warehouse2" || GameManager.Instance.currentLevel == "Lab" || (GameManager.Instance.currentLevel == "SkyShip" && !GameManager.Instance.playerCastleTeleporter)) {
				spriteTransform.position = new Vector3(50.3f, spriteTransform.position.y, 0f);
			} else if (GameManager.Instance.currentLevel == "Water") {
				spriteTransform.position = new Vector3(50.3f, 15.15f, 0f);
			} else if (GameManager.Instance.currentLevel == "Sewer") {
				spriteTransform.position = new Vector3(49.8f, spriteTransform.position.y, 0f);
			} else if (GameManager.Instance.currentLevel == "Sky") {
				spriteTransform.position = new Vector3(50.8f, 19.95f, 0f);
			} else if (GameManager.Instance.currentLevel == "Cave") {
				spriteTransform.position = new Vector3(46.4f, 13.55f, 0f);
			} else if (GameManager.Instance.currentLevel == "SkyShip" || GameManager.Instance.currentLevel == "Castle") {
				if (GameManager.Instance.movingRight) {
					GameManager.Instance.movingLeft = false;
					spriteTransform.eulerAngles = rightFlip;
				} else {
					GameManager.Instance.movingRight = false;
					GameManager.Instance.movingLeft = true;
					spriteTransform.eulerAngles = leftFlip;
				}
				
				if (GameManager.Instance.currentLevel == "SkyShip") {
					spriteTransform.position = new Vector3(49.6f, 19.95f, 0f);
				}
			} else if (GameManager.Instance.currentLevel == "Forest") {
				spriteTransform.position = new Vector3(49.9f, 19.95f, 0f);
			}
			
			//to flip on x axis after using teleporter
			if (GameManager.Instance.currentLevel != "Forest" && !GameManager.Instance.playerCastleTeleporter) {
				GameManager.Instance.movingRight = false;
				GameManager.Instance.movingLeft = true;
				spriteTransform.eulerAngles = leftFlip;
			}
			
			// Cleared only after the facing check above has read it; clearing it earlier would
			// always force the left flip.
			if (GameManager.Instance.playerCastleTeleporter) {
				GameManager.Instance.playerCastleTeleporter = false;
			}
			
			if (GameManager.Instance.currentLevel != "Sewer") {
				//saves all playerprefs to disk
				PlayerPrefs.Save();
			}
		}
		
		// Published before the first FixedUpdate, so other objects reading the player position see
		// the spawn x at once.
		GameManager.Instance.playerCurrentPosition.x = spriteTransform.position.x;
		
		// Awake runs before Start, so iterationMin and iterationMax are still 0 here. Unless y
		// lies near 0, a CheckPositionY reached through NotMoving snaps the player to the
		// edgeFallMinY chosen above.
		NotMoving();
	}

	/// <summary>
	/// Every branch sets both x and y limits. In most branches iterationMin * 0.4 and iterationMax
	/// * 0.4 equal the y limits (Sewer: 27 * 0.4 = 10.8, 54 * 0.4 = 21.6), so CheckPositionY only
	/// scans lines inside the playfield.
	/// </summary>
	void Start () {
		//flymeter Water
		if (GameManager.Instance.currentLevel == "Water" || GameManager.Instance.currentLevel == "WaterBoss") {
			GameManager.Instance.flyTimeMax = -7;
		}

		//playfield area
		if (GameManager.Instance.currentLevel == "Sewer") {
			GameManager.Instance.edgePositionMinX = 0.0f;
			edgePositionMaxX = 50.8f;
			edgePositionMinY = 10.8f;
			edgePositionMaxY = 21.6f;
			iterationMin = 27;
			iterationMax = 54;
		} else if (GameManager.Instance.currentLevel == "JovialinaS" || GameManager.Instance.currentLevel == "StreamantinS" || GameManager.Instance.currentLevel == "PitchonumS" || GameManager.Instance.currentLevel == "CongenitarS" || GameManager.Instance.currentLevel == "LoonatosS") {
			GameManager.Instance.edgePositionMinX = 0.0f;
			edgePositionMaxX = 50.8f;
			edgePositionMinY = 19.2f;
			edgePositionMaxY = 28.4f;
			iterationMin = 48;
			iterationMax = 71;
		} else if (GameManager.Instance.currentLevel == "JovialinaU" || GameManager.Instance.currentLevel == "StreamantinU" || GameManager.Instance.currentLevel == "PitchonumU" || GameManager.Instance.currentLevel == "CongenitarU" || GameManager.Instance.currentLevel == "LoonatosU") {
			GameManager.Instance.edgePositionMinX = 0.0f;
			edgePositionMaxX = 50.8f;
			edgePositionMinY = 8.8f;
			edgePositionMaxY = 18.0f;
			iterationMin = 22;
			iterationMax = 45;
		} else if (GameManager.Instance.currentLevel == "Warehouse1" || GameManager.Instance.currentLevel == "Warehouse2" || GameManager.Instance.currentLevel == "Lab" || GameManager.Instance.currentLevel == "Forest" || GameManager.Instance.currentLevel == "Water") {
			GameManager.Instance.edgePositionMinX = 0.0f;
			edgePositionMaxX = 50.8f;
			if (GameManager.Instance.currentLevel != "Water") {
				iterationMin = 48;
				iterationMax = 58;
				edgePositionMinY = 19.2f;
				edgePositionMaxY = 23.2f;
			} else {
				iterationMin = 27;
				iterationMax = 53;
				edgePositionMinY = 10.8f;
				edgePositionMaxY = 21.2f;
			}
		} else if (GameManager.Instance.currentLevel == "Cave") {
			GameManager.Instance.edgePositionMinX = 0.0f;
			edgePositionMaxX = 50.8f;
			edgePositionMinY = 9.6f;
			edgePositionMaxY = 23.6f;
			iterationMin = 24;
			iterationMax = 59;
		} else if (GameManager.Instance.currentLevel == "Sky") {
			GameManager.Instance.edgePositionMinX = 0.0f;
			edgePositionMaxX = 50.9f;
			edgePositionMinY = 12.0f;
			edgePositionMaxY = 25.6f;
			iterationMin = 43;
			iterationMax = 64;
		} else if (GameManager.Instance.currentLevel == "SkyShip") {
			GameManager.Instance.edgePositionMinX = 0.0f;
			edgePositionMaxX = 50.8f;
			edgePositionMinY = 9.2f;
			edgePositionMaxY = 32.4f;
			iterationMin = 23;
			iterationMax = 81;
		} else if (GameManager.Instance.currentLevel == "Castle") {
			GameManager.Instance.edgePositionMinX = 0.0f;
			edgePositionMaxX = 50.8f;
			edgePositionMinY = 13.2f;
			edgePositionMaxY = 43.2f;
			iterationMin = 33;
			iterationMax = 104;
		} else if (GameManager.Instance.currentLevel == "SkyTower") {
			GameManager.Instance.edgePositionMinX = 23.2f;
			edgePositionMaxX = 26.8f;
			edgePositionMinY = -0.5f;
			edgePositionMaxY = 48.7f;
		} else if (GameManager.Instance.currentLevel == "Prolog") {
			GameManager.Instance.edgePositionMinX = 0.0f;
			edgePositionMaxX = 50.8f;
			edgePositionMinY = 9.6f;
			edgePositionMaxY = 14.4f;
			iterationMin = 24;
			iterationMax = 36;
		} else {
			if (GameManager.Instance.currentLevel != "Warehouse3") {
				GameManager.Instance.edgePositionMinX = 22.35f;
			} else {
				GameManager.Instance.edgePositionMinX = 22.0f;
			}
			if (GameManager.Instance.currentLevel != "CaveBoss") {
				edgePositionMaxX = 26.05f;
			} else {
				edgePositionMaxX = 25.65f;
			}
			edgePositionMinY = 19.2f;
			edgePositionMaxY = 22.8f;
			iterationMin = 48;
			iterationMax = 56;
			
			//prolog2
			if (GameManager.Instance.currentLevel == "Prolog2") {
				StartCoroutine(Prolog2Fall());
			//castleboss
			} else if (GameManager.Instance.currentLevel == "CastleBoss") {
				if (!GameManager.Instance.showedPic4) {
					// Lowers the bottom clamp from 19.2 to 17.6 so the player can start below the
					// normal floor and ride up with the platform. MovePlayerWithPlatformUp2
					// restores 19.2 once the rise ends.
					edgePositionMinY = 17.6f;
					MovePlayerWithPlatformUp();
				} else {
					spriteTransform.position = new Vector3(spriteTransform.position.x, 19.95f, spriteTransform.position.z);
				}
				GameManager.Instance.MovePlatformUp();
			//skytowerboss
			} else if (GameManager.Instance.currentLevel == "SkyTowerBoss") {
				spriteTransform.position = new Vector3(spriteTransform.position.x, 20.0f, spriteTransform.position.z);
			}
		}
	}

	//so player starts by falling
	IEnumerator Prolog2Fall () {
		// After 1.2 s the player is placed at a fixed point above the floor and set falling, so
		// FixedUpdate carries it down at 1 unit per second.
		yield return new WaitForSeconds (1.2f);
		spriteTransform.position = new Vector3 (23.2f, 21.23f, 0f);
		moveDirX = 0f;
		moveDirY = -1f;
		GameManager.Instance.grounded = false;
		GameManager.Instance.cannotFly = false;
		falling = true;
		playerSprite.Play(fallAnim);
		playerSprite.AnimationCompleted = null;
	}

	//platform must also go up
	void MovePlayerWithPlatformUp () {
		// Rises at 0.3 units per second to the standing height 19.95. iTween calls
		// MovePlayerWithPlatformUp2 by name, so that name must not change.
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(spriteTransform.position.x, 19.95f, spriteTransform.position.z), "speed", 0.3f, "easetype", "linear", "oncomplete", "MovePlayerWithPlatformUp2", "oncompletetarget", gameObject));
	}

	void MovePlayerWithPlatformUp2 () {
		edgePositionMinY = 19.2f;
		GameManager.Instance.StartConversation();
	}

	/// <summary>
	/// Editor builds read the keyboard; other builds read one-shot button flags on GameManager. In
	/// both, the else-if chain handles at most one action per frame, in the order attack, jump,
	/// left, right, down, up.
	/// </summary>
	void Update () {
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused || GameManager.Instance.gameMode != GameManager.GameMode.Playing) {
			return;
		}
		
		if (playerDestroyed) {
			return;
		}
		
		//when player destroyed or game over
		if (GameManager.Instance.UiDeactivated) {
			return;
		}
		
		//to avoid player walking over spikes
		if (playerGotHit) {
			return;
		}
		
		// Both reposition flags go false in OnTriggerEnter and back to true in NotMoving, so input
		// is ignored for the whole slide out of a wall.
		if (!rePositionedWall || !rePositionedWallSide) {
			return;
		}
		
		//only when editor
		if (Application.isEditor) {
			//to reposition player under defense domes
			if (Input.GetKeyDown(KeyCode.P) && moveDirX == 0f && moveDirY == 0f) {
				GameManager.Instance.PauseSession();
			}
			
			//to reposition player under defense domes, avoids showing objective twice
			if (Input.GetKeyDown(KeyCode.T) && GameManager.Instance.grounded && moveDirX == 0f && moveDirY == 0f) {
				GameManager.Instance.ShowObjectiveText();
			}
			
			//if no key to be pressed
			if (!Input.anyKey) {
				//only once, to reset animation
				if (!idling) {
					NotMoving();
				}
				//else if button pressed
			} else {
				//flameButton to switch elements
				if (Input.GetKey("s") && allowSwitching) {
					allowSwitching = false;
					
					//to determine which flame is active
					if (GameManager.Instance.fireFlameActive) {
						GameManager.Instance.fireFlameActive = false;
						if (GameManager.Instance.iceFlame) {
							GameManager.Instance.iceFlameActive = true;
							GameManager.Instance.UpdateFlameIce();
						} else if (GameManager.Instance.earthFlame) {
							GameManager.Instance.earthFlameActive = true;
							GameManager.Instance.UpdateFlameEarth();
						} else {
							GameManager.Instance.fireFlameActive = true;
						}
						
						GameManager.Instance.UpdateFlameFire();
					} else if (GameManager.Instance.iceFlameActive) {
						GameManager.Instance.iceFlameActive = false;
						GameManager.Instance.UpdateFlameIce();
						
						if (GameManager.Instance.earthFlame) {
							GameManager.Instance.earthFlameActive = true;
							GameManager.Instance.UpdateFlameEarth();
						} else {
							GameManager.Instance.fireFlameActive = true;
							GameManager.Instance.UpdateFlameFire();
						}
					} else if (GameManager.Instance.earthFlameActive) {
						GameManager.Instance.earthFlameActive = false;
						GameManager.Instance.UpdateFlameEarth();
						
						GameManager.Instance.fireFlameActive = true;
						GameManager.Instance.UpdateFlameFire();
					}
					
					// Switching is re-enabled after 0.35 s, so a held key cannot cycle every
					// frame.
					StartCoroutine(WaitSwitch());
				}
					
				// A held key fires every frame. attacking stays true until the second attack clip
				// finishes, which blocks repeats.
				if (Input.GetKey("a")) {
					//to avoid player walking over spikes
					if (walkedIntoWall) {
						return;
					}
					//to avoid player going from fly to nofly, using ninja magic
					if (GameManager.Instance.cannotFly && GameManager.Instance.grounded) {
						GameManager.Instance.cannotFly = false;
					}
					if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
						if (GameManager.Instance.cannotFly) {
							return;
						}
						if (playerOnIceSkyWall) {
							return;
						}
						//to avoid animations overlap
						if (attacking || GameManager.Instance.jumping || movingDown || falling) {
							return;
						}
						attacking = true;
						AttackOn();
					} else {
						if (GameManager.Instance.jumping) {
							return;
						}
						//to avoid animations overlap
						if (attacking) {
							return;
						}
						attacking = true;
						AttackOn();
					}
				} else if (Input.GetKey("space")) {
					//to avoid player walking over spikes
					if (walkedIntoWall) {
						return;
					}
					//to avoid player going from fly to nofly, using ninja magic
					if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss" && GameManager.Instance.cannotFly && GameManager.Instance.grounded) {
						GameManager.Instance.cannotFly = false;
					}
					//only falls, no jumping
					if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss" && GameManager.Instance.cannotFly) {
						return;
					}
					if (movingDown || attacking) {
						return;
					}
					//cannot fly to skip crystal
					if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss" && !GameManager.Instance.grounded && GameManager.Instance.flyTimeLeft < 0.0f) {
						return;
					}
					//to avoid ending animation before starting
					if (GameManager.Instance.grounded && falling) {
						return;
					}
					
					//double jump
					if (!allowJumping && GameManager.Instance.boots && !alreadyJumpedDouble) {
						// Double jump window: only while the first jump is between 0.3 and 0.39
						// above its take-off y, just under its 0.4 cap (take-off 19.95 gives 20.25
						// to 20.34). It does not restart the jump. Because jumping is still true,
						// raising the cap lets FixedUpdate keep climbing to take-off + 0.8.
						if (spriteTransform.position.y < (jumpFallPositionY + 0.39f)) {
							if (spriteTransform.position.y > (jumpFallPositionY + 0.3f)) {
								alreadyJumpedDouble = true;
								if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
									jumpHeight = 0.8f;
								} else {
									jumpHeight = 0.85f;
								}
							}
						}
					}
					
					// allowJumping stays false from take-off until WaitJump ends, 0.35 s later, or
					// 0.7 s later when a double jump was used.
					if (allowJumping) {
						if (GameManager.Instance.jumping) {
							return;
						}
						
						alreadyJumpedDouble = false;
						
						if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
							jumpHeight = 0.4f;
						} else {
							jumpHeight = 0.45f;
						}
						
						allowJumping = false;
						JumpFall();
						StartCoroutine(WaitJump());
					}
				} else if (Input.GetKey("left")) {
					if (walkedIntoWall) {
						return;
					}
					if (playerOnIceSkyWall) {
						return;
					}
					
					//shortcut for when you land and have been walking towards the wall for more than 1/10 of a second.
					if (GameManager.Instance.grounded && movingDown) {
						movingDown = false;
					}
					if (movingDown || attacking) {
						return;
					}
					
					//if flying up, you can't turn side
					if (GameManager.Instance.jumping) {
						return;
					}
					
					//better jump
					if (GameManager.Instance.currentLevel == "Water" || GameManager.Instance.currentLevel == "WaterBoss") {
						if (GameManager.Instance.jumping) {
							return;
						}
					}

					MoveToLeft();
				} else if (Input.GetKey("right")) {
					if (walkedIntoWall) {
						return;
					}
					if (playerOnIceSkyWall) {
						return;
					}
					
					//shortcut for when you land and have been walking towards the wall for more than 1/10 of a second.
					if (GameManager.Instance.grounded && movingDown) {
						movingDown = false;
					}
					if (movingDown || attacking) {
						return;
					}
					
					//if flying up, you can't turn side
					if (GameManager.Instance.jumping) {
						return;
					}
					
					//better jump
					if (GameManager.Instance.currentLevel == "Water" || GameManager.Instance.currentLevel == "WaterBoss") {
						if (GameManager.Instance.jumping) {
							return;
						}
					}

					MoveToRight();
				} else if (Input.GetKeyDown(KeyCode.DownArrow)) {
					//to defend out of walls by shield up
					if (walkedIntoWall) {
						return;
					}
					//to avoid player going from fly to nofly, using ninja magic
					if (GameManager.Instance.cannotFly && GameManager.Instance.grounded) {
						GameManager.Instance.cannotFly = false;
					}
					if (GameManager.Instance.climbing) {
						return;
					}
					//to move down in climb when on trigger
					if (GameManager.Instance.playerOnTrigger) {
						return;
					}
					if (GameManager.Instance.cannotFly) {
						return;
					}
					if (playerOnIceSkyWall) {
						return;
					}
					
					//cannot fly to skip crystal
					if (!GameManager.Instance.grounded && GameManager.Instance.flyTimeLeft < 0.0f) {
						return;
					}
					
					if (GameManager.Instance.grounded) {
						if (GameManager.Instance.defending || attacking) {
							return;
						}

						GameManager.Instance.defending = true;
						noDefenseOff = true;
						GameManager.Instance.SwitchButtonsShowUp();
						DefenseOn();
						
					} else {
						//to avoid animation overlap
						if (GameManager.Instance.jumping || movingDown || falling || attacking) {
							return;
						}
						
						movingDown = true;
						MoveToDown ();
					}
				} else if (Input.GetKey("up")) {
				
					if (!GameManager.Instance.climbing) {
						//to defend out of walls by shield down
						if (walkedIntoWall) {
							return;
						}
						//to prevent landing in the wall
						if (moveDirX != 0f) {
							moveDirX = 0f;
							NotMoving();
						}
						// noDefenseOff is set when the shield starts rising and cleared only when
						// the raise animation completes, so the shield cannot be lowered
						// mid-raise.
						if (noDefenseOff) {
							return;
						}
						
						if (!GameManager.Instance.grounded || moveDirX != 0f || moveDirY != 0f || GameManager.Instance.jumping || movingDown || falling || GameManager.Instance.cannotFly || attacking) {
							return;
						}
						if (!GameManager.Instance.defending) {
							return;
						}

						GameManager.Instance.defending = false;
						GameManager.Instance.SwitchButtonsShowDown();
						DefenseOff();
					} else {
						MoveToUp();
					}
				}
			}
		//if else is product
		} else {
			//if no key to be pressed
			if (!GameManager.Instance.leftButton && !GameManager.Instance.rightButton && !GameManager.Instance.upButton && !GameManager.Instance.downButton && !GameManager.Instance.attackButton && !GameManager.Instance.jumpButton) {
				//only once, to reset animation
				if (!idling) {
					NotMoving();
				}
				//else if button pressed
			} else {
				//attackButton
				if (GameManager.Instance.attackButton) {
					// Each button flag is cleared when read, so a held action needs the flag set
					// again every frame.
					GameManager.Instance.attackButton = false;
					//to avoid player walking over spikes
					if (walkedIntoWall) {
						return;
					}
					//to avoid player going from fly to nofly, using ninja magic
					if (GameManager.Instance.cannotFly && GameManager.Instance.grounded) {
						GameManager.Instance.cannotFly = false;
					}
					if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
						if (GameManager.Instance.cannotFly) {
							return;
						}
						if (playerOnIceSkyWall) {
							return;
						}
						//to avoid animations overlap
						if (attacking || GameManager.Instance.jumping || movingDown || falling) {
							return;
						}
						attacking = true;
						AttackOn();
					} else {
						if (GameManager.Instance.jumping) {
							return;
						}
						//to avoid animations overlap
						if (attacking) {
							return;
						}
						attacking = true;
						AttackOn();
					}
				//jumpButton
				} else if (GameManager.Instance.jumpButton) {
					GameManager.Instance.jumpButton = false;
					//to avoid player walking over spikes
					if (walkedIntoWall) {
						return;
					}
					//to avoid player going from fly to nofly, using ninja magic
					if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss" && GameManager.Instance.cannotFly && GameManager.Instance.grounded) {
						GameManager.Instance.cannotFly = false;
					}
					//only falls, no jumping
					if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss" && GameManager.Instance.cannotFly) {
						return;
					}
					if (movingDown || attacking) {
						return;
					}
					//cannot fly to skip crystal
					if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss" && !GameManager.Instance.grounded && GameManager.Instance.flyTimeLeft < 0.0f) {
						return;
					}
					//to avoid ending animation before starting
					if (GameManager.Instance.grounded && falling) {
						return;
					}
					
					//double jump
					if (!allowJumping && GameManager.Instance.boots && !alreadyJumpedDouble) {
						if (spriteTransform.position.y < (jumpFallPositionY + 0.39f)) {
							if (spriteTransform.position.y > (jumpFallPositionY + 0.3f)) {
								alreadyJumpedDouble = true;
								if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
									jumpHeight = 0.8f;
								} else {
									jumpHeight = 0.85f;
								}
							}
						}
					}
					
					if (allowJumping) {
						if (GameManager.Instance.jumping) {
							return;
						}
						
						alreadyJumpedDouble = false;
						
						if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
							jumpHeight = 0.4f;
						} else {
							jumpHeight = 0.45f;
						}
						
						allowJumping = false;
						JumpFall();
						StartCoroutine(WaitJump());
					}
				//leftButton
				} else if (GameManager.Instance.leftButton) {
					GameManager.Instance.leftButton = false;
					if (walkedIntoWall) {
						return;
					}
					if (playerOnIceSkyWall) {
						return;
					}
					
					//shortcut for when you land and have been walking towards the wall for more than 1/10 of a second.
					if (GameManager.Instance.grounded && movingDown) {
						movingDown = false;
					}
					if (movingDown || attacking) {
						return;
					}
					
					//if flying up, you can't turn side
					if (GameManager.Instance.jumping) {
						return;
					}
					
					//better jump
					if (GameManager.Instance.currentLevel == "Water" || GameManager.Instance.currentLevel == "WaterBoss") {
						if (GameManager.Instance.jumping) {
							return;
						}
					}

					MoveToLeft();
				//rightButton
				} else if (GameManager.Instance.rightButton) {
					GameManager.Instance.rightButton = false;
					if (walkedIntoWall) {
						return;
					}
					if (playerOnIceSkyWall) {
						return;
					}
					
					//shortcut for when you land and have been walking towards the wall for more than 1/10 of a second.
					if (GameManager.Instance.grounded && movingDown) {
						movingDown = false;
					}
					if (movingDown || attacking) {
						return;
					}
					
					//if flying up, you can't turn side
					if (GameManager.Instance.jumping) {
						return;
					}
					
					//better jump
					if (GameManager.Instance.currentLevel == "Water" || GameManager.Instance.currentLevel == "WaterBoss") {
						if (GameManager.Instance.jumping) {
							return;
						}
					}

					MoveToRight();
				//downButton
				} else if (GameManager.Instance.downButton) {
					//to move down in climb when on trigger
					if (GameManager.Instance.climbing) {
						return;
					}
					//to move down with shielddown when on defencetrigger button near turret
					if (GameManager.Instance.playerOnTrigger) {
						return;
					}
					//but not if on the first part falling
					if (!GameManager.Instance.playerOnTrigger || !movingDown) {
						GameManager.Instance.downButton = false;
					}
					//to defend out of walls by shield up
					if (walkedIntoWall) {
						return;
					}
					//to avoid player going from fly to nofly, using ninja magic
					if (GameManager.Instance.cannotFly && GameManager.Instance.grounded) {
						GameManager.Instance.cannotFly = false;
					}
					if (GameManager.Instance.cannotFly) {
						return;
					}
					if (playerOnIceSkyWall) {
						return;
					}
					
					//cannot fly to skip crystal
					if (!GameManager.Instance.grounded && GameManager.Instance.flyTimeLeft < 0.0f) {
						return;
					}
					
					if (GameManager.Instance.grounded) {
						if (GameManager.Instance.defending || attacking) {
							return;
						}

						GameManager.Instance.defending = true;
						noDefenseOff = true;
						GameManager.Instance.SwitchButtonsShowUp();
						DefenseOn();
						
					} else {
						//to avoid animation overlap
						if (GameManager.Instance.jumping || movingDown || falling || attacking) {
							return;
						}
						
						movingDown = true;
						MoveToDown ();
					}
				//upButton
				} else if (GameManager.Instance.upButton) {
					if (!GameManager.Instance.climbing) {
						//to avoid button overlap in trigger
						if (!GameManager.Instance.playerOnTrigger && !GameManager.Instance.atObject) {
							GameManager.Instance.upButton = false;
						}
						//to defend out of walls by shield down
						if (walkedIntoWall) {
							return;
						}
						//to prevent landing in the wall
						if (moveDirX != 0f) {
							moveDirX = 0f;
							NotMoving();
						}
						if (noDefenseOff) {
							return;
						}
						
						if (!GameManager.Instance.grounded || moveDirX != 0f || moveDirY != 0f || GameManager.Instance.jumping || movingDown || falling || GameManager.Instance.cannotFly || attacking) {
							return;
						}
						if (!GameManager.Instance.defending) {
							return;
						}

						GameManager.Instance.defending = false;
						GameManager.Instance.SwitchButtonsShowDown();
						DefenseOff();
					} else {
						GameManager.Instance.upButton = false;
						MoveToUp();
					}
				}
			}

			//flameButton to switch elements
			if (GameManager.Instance.flameButton) {
				GameManager.Instance.flameButton = false;
				
				if (allowSwitching) {
					allowSwitching = false;
					
					//to determine which flame is active
					if (GameManager.Instance.fireFlameActive) {
						GameManager.Instance.fireFlameActive = false;
						if (GameManager.Instance.iceFlame) {
							GameManager.Instance.iceFlameActive = true;
							GameManager.Instance.UpdateFlameIce();
						} else if (GameManager.Instance.earthFlame) {
							GameManager.Instance.earthFlameActive = true;
							GameManager.Instance.UpdateFlameEarth();
						} else {
							GameManager.Instance.fireFlameActive = true;
						}
						
						GameManager.Instance.UpdateFlameFire();
					} else if (GameManager.Instance.iceFlameActive) {
						GameManager.Instance.iceFlameActive = false;
						GameManager.Instance.UpdateFlameIce();
						
						if (GameManager.Instance.earthFlame) {
							GameManager.Instance.earthFlameActive = true;
							GameManager.Instance.UpdateFlameEarth();
						} else {
							GameManager.Instance.fireFlameActive = true;
							GameManager.Instance.UpdateFlameFire();
						}
					} else if (GameManager.Instance.earthFlameActive) {
						GameManager.Instance.earthFlameActive = false;
						GameManager.Instance.UpdateFlameEarth();
						
						GameManager.Instance.fireFlameActive = true;
						GameManager.Instance.UpdateFlameFire();
					}
					
					StartCoroutine(WaitSwitch());
				}
			}
			
			if (GameManager.Instance.pauseButton) {
				GameManager.Instance.pauseButton = false;
				if (moveDirX == 0f && moveDirY == 0f) {
					GameManager.Instance.PauseSession();
				}
			}
			
			if (GameManager.Instance.infoButton) {
				GameManager.Instance.infoButton = false;
				//to avoid showing objective twice
				if (!GameManager.Instance.grounded || moveDirX != 0f || moveDirY != 0f) {
					return;
				}

				GameManager.Instance.ShowObjectiveText();
			}
		}
	}
	
	/// <summary>
	/// Translate works in the transform's own space, and leftFlip turns the sprite 180 degrees
	/// about y. So a positive moveDirX moves the player the way it faces, which is why MoveToLeft
	/// and MoveToRight both set positive values. Speeds are units per second: walking at 0.7 moves
	/// 0.014 per 0.02 s step.
	/// </summary>
	void FixedUpdate () {
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused || GameManager.Instance.gameMode != GameManager.GameMode.Playing) {
			return;
		}
		
		// In SkyTower movement continues after death, so the ladder fall set in
		// PlayerGotHitFinished (moveDirY -1.5) still plays out.
		if (playerDestroyed && GameManager.Instance.currentLevel != "SkyTower") {
			return;
		}
		
		//if sorcerorsisters is using magic on player
		if (playerUnderMagic) {
			return;
		}
		
		//to avoid animation problems when hit by ice projectile
		if (GameManager.Instance.defending) {
			return;
		}
		
		//only Up and Down
		if (!GameManager.Instance.climbing) {
			//CONTROL GROUNDED
			if (GameManager.Instance.grounded) {
				if (!checkWaitTime) {
					checkWaitTime = true;
				}
				if (!GameManager.Instance.movedOverEdge) {
					move = new Vector3 (moveDirX * Time.deltaTime, 0, 0);
				//to make the player move off the edge when really far over the edge
				} else {
					// grounded must be cleared before JumpFall, which would otherwise start a
					// jump. With falling false, JumpFall takes the start-fall branch.
					GameManager.Instance.grounded = false;
					falling = false;
					JumpFall();
				}
			} else {
				//CONTROL AIR
				if (!GameManager.Instance.cannotFly) {
					// Rising moves only vertically until take-off + jumpHeight. Falling uses both
					// axes, except on an ice or sky wall.
					if ((GameManager.Instance.jumping && spriteTransform.position.y < jumpFallPositionY + jumpHeight) || falling) {
						if (falling) {
							if (!playerOnIceSkyWall) {
								move = new Vector3 (moveDirX * Time.deltaTime, moveDirY * Time.deltaTime, 0);
							} else {
								//only moves horizontally
								move = new Vector3 (moveDirX * Time.deltaTime, 0, 0);
							}
						} else {
							move = new Vector3 (0, moveDirY * Time.deltaTime, 0);
						}
					} else {
						//independent Y movement
						if (movingDown) {
							// A drop from MoveToDown descends at 1.5 per second until 0.4 below
							// its start (21.0 down to 20.6), then switches to level flight.
							if (spriteTransform.position.y > jumpFallPositionY - 0.4f) {
								move = new Vector3 (0, moveDirY * Time.deltaTime, 0);
							} else {
								//independent X movement
								if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
									move = new Vector3 (moveDirX * Time.deltaTime, 0, 0);
									//to avoid player landing in the air in the middle of the platform
									if (GameManager.Instance.jumping || movingDown || !falling) {
										if (GameManager.Instance.jumping) {
											GameManager.Instance.jumping = false;
										}
										if (movingDown) {
											moveDirY = 0f;
											movingDown = false;
											GameManager.Instance.downButton = false;
											NotMoving();
										}
										if (idling) {
											idling = false;
										}
									}
								} else {
									// Water has no level flight: reaching the top sets cannotFly,
									// and the next step takes the fall branch.
									GameManager.Instance.cannotFly = true;
									GameManager.Instance.jumping = false;
									idling = false;
								}
							}
						} else {
							//independent X movement
							if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
								move = new Vector3 (moveDirX * Time.deltaTime, 0, 0);
								//to avoid player landing in the air in the middle of the platform
								if (GameManager.Instance.jumping || movingDown || !falling) {
									if (GameManager.Instance.jumping) {
										GameManager.Instance.jumping = false;
									}
									if (movingDown) {
										moveDirY = 0f;
										movingDown = false;
										GameManager.Instance.downButton = false;
										NotMoving();
									}
									if (idling) {
										idling = false;
									}
								}
							} else {
								GameManager.Instance.cannotFly = true;
								GameManager.Instance.jumping = false;
								idling = false;
							}
						}
					}
				//FALL FROM ICE OR SKY WALL CHECK
				} else {
					// Started on every physics step while airborne with cannotFly set. Outside an
					// attack, only the first call since landing waits 0.01 s, because
					// checkWaitTime is reset on the ground. During an attack each call waits 0.71
					// s. fallingUnControlled keeps the fall animation to once per fall.
					StartCoroutine(FallNowOrFallAfterAttack());
				}
			}
		} else {
			//climbing
			move = new Vector3 (moveDirX * Time.deltaTime, moveDirY * Time.deltaTime, 0);
		}
		
		// playerCurrentPosition is written before the clamp below, so it holds this step's
		// unclamped position.
		spriteTransform.Translate(move);
		
		//set a global variable
		GameManager.Instance.playerCurrentPosition = spriteTransform.position;
		
		CheckBorder();
	}
	
	IEnumerator FallNowOrFallAfterAttack () {
		if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
			//fall immediately
			if (!attacking && checkWaitTime) {
				checkWaitTime = false;
				yield return new WaitForSeconds (0.01f);
			//wait for attack animation
			} else if (checkWaitTime) {
				yield return new WaitForSeconds (0.71f);
			}
			moveDirY = -1f;
		} else {
			moveDirY = -0.5f;
		}
		
		if (!GameManager.Instance.grounded) {
			move = new Vector3 (moveDirX * Time.deltaTime, moveDirY * Time.deltaTime, 0);
		}
		
		if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
			if (!fallingUnControlled || (GameManager.Instance.currentLevel == "Sky" && spriteTransform.position.x < 5.2f && spriteTransform.position.x > 6.0f)) {
				fallingUnControlled = true;
				movingDown = false;
				if (!GameManager.Instance.grounded) {
					AnimateFall();
				}
			}
		}
	}
	
	/// <summary>
	/// Snaps y onto a playfield line and zeroes vertical speed. Skipped on an ice or sky wall,
	/// whose position is set elsewhere.
	/// </summary>
	void CheckPositionY () {
		//to avoid notFlying positioning the player on the deck edge when just walking on deck
		if (playerOnIceSkyWall) {
			return;
		}
		
		//POSITION ON THE LINE Y
		for (int nr = iterationMin; nr <= iterationMax; nr++) { //to detect playfield line
			float linePosY = 0.4f * nr;
			if (spriteTransform.position.y >= linePosY - 0.25f) {
				if (spriteTransform.position.y < linePosY + 0.15) {
					//if player walks from left to right and lands back on the ground record edgeFallMinY and notFlying to not show the playerfalling glitch
					if (!GameManager.Instance.grounded) {
						notFlying = false;
						edgeFallMinY = linePosY - 0.02f;
					} else {
						edgeFallMinY = linePosY - 0.05f;
					}
				}
			}
		}

		// If no band matched, edgeFallMinY keeps whatever it held before and the player is still
		// snapped to it. SkyTower never sets an iteration range, so there both bounds stay 0 and
		// only the line at 0 is scanned.
		moveDirY = 0f;
		spriteTransform.position = new Vector3(spriteTransform.position.x, edgeFallMinY, 0f);

		// In these stages the snap is lifted again. On the ground 0.05 cancels the -0.05 offset,
		// so the player stands exactly on the line (20.0 - 0.05 + 0.05 = 20.0). In the air it ends
		// 0.02 above the line (20.0 - 0.02 + 0.04).
		if (((GameManager.Instance.currentLevel == "JovialinaS" || GameManager.Instance.currentLevel == "StreamantinS" || GameManager.Instance.currentLevel == "PitchonumS" || GameManager.Instance.currentLevel == "CongenitarS" || GameManager.Instance.currentLevel == "LoonatosS") && edgeFallMinY > 20.2f) || GameManager.Instance.currentLevel == "SkyTowerBoss") {
			if (!GameManager.Instance.grounded) {
				spriteTransform.position = new Vector3(spriteTransform.position.x, spriteTransform.position.y + 0.04f, 0f);
			} else {
				spriteTransform.position = new Vector3(spriteTransform.position.x, spriteTransform.position.y + 0.05f, 0f);
			}
		}
		
		if (loseLife) {
			loseLife = false;
		}
	}
	
	void CheckBorder () {
		// Also forces z to 0. The x minimum lives on GameManager; the maximum is local.
		spriteTransform.position = new Vector3(Mathf.Clamp(spriteTransform.position.x, GameManager.Instance.edgePositionMinX, edgePositionMaxX), Mathf.Clamp(spriteTransform.position.y, edgePositionMinY, edgePositionMaxY), 0);
	}
	
	/// <summary>
	/// movingLeftActivated is set and cleared within this call, except on the early return while
	/// the shield direction is locked. There it stays set and blocks MoveToRight until NotMoving
	/// clears it.
	/// </summary>
	void MoveToLeft () {
		//to avoid left and right keys getting used at the same time
		if (movingRightActivated) {
			return;
		}
		movingLeftActivated = true;
		
		//ON GROUND
		if (!GameManager.Instance.climbing) {
			GameManager.Instance.movingLeft = true;
			GameManager.Instance.movingRight = false;
			
			// allowElecDefDir is false from the moment the shield starts lowering until
			// DefenseDownCompleteDelegate or a hit restores it. Only the GameManager facing flags
			// above still update meanwhile.
			if (!allowElecDefDir) {
				return;
			}
			
			//FLY
			if (!GameManager.Instance.defending) {
				if (GameManager.Instance.grounded) {
					if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
						// Ground speed 0.7 (0.5 in water); air speed 1.0, or 1.3 with speedWings.
						moveDirX = 0.7f;
					} else {
						moveDirX = 0.5f;
					}
				} else {
					if (GameManager.Instance.speedWings) {
						moveDirX = 1.3f;
					} else {
						moveDirX = 1.0f;
					}
				}
				
				//to control X movement (slightly) in the air
				if (!GameManager.Instance.jumping && !falling && !movingDown && !GameManager.Instance.cannotFly) {
					if (!GameManager.Instance.jumping) {
						moveDirY = 0f;
					}
					alreadyWalkingLeft = false;
				}
				
				idling = false;
				
				if (!alreadyWalkingLeft) {
					alreadyWalkingLeft = true;
					spriteTransform.eulerAngles = leftFlip;
					if (!GameManager.Instance.grounded && falling) {
						return;
					}
					if (!GameManager.Instance.grounded && GameManager.Instance.cannotFly) {
						return;
					}
					AnimateWalkFly();
				}
			//DEFEND
			} else {
				allowElecDefDir = false;
				GameManager.Instance.SwitchButtonsShowDown();
				AnimateDefenseDown();
			}
		//CLIMB
		} else {
			// Side climbing alternates. With moveToSide false the player holds still and plays the
			// first side clip. When that clip ends, SideClimbCompleteDelegate flips moveToSide and
			// clears the walk flags, so the next press moves 0.5 per second with the second clip.
			if (!moveToSide) {
				moveDirX = 0f;
			} else {
				moveDirX = 0.5f;
			}
			moveDirY = 0f;
			idling = false;
			
			if (!alreadyWalkingLeft) {
				alreadyWalkingLeft = true;
				spriteTransform.eulerAngles = leftFlip;
				AnimateWalkFly();
			}
		}
		
		movingLeftActivated = false;
	}
	
	void MoveToRight () {
		//to avoid left and right keys getting used at the same time
		if (movingLeftActivated) {
			return;
		}
		movingRightActivated = true;
		
		//ON GROUND
		if (!GameManager.Instance.climbing) {
			GameManager.Instance.movingRight = true;
			GameManager.Instance.movingLeft = false;
			
			if (!allowElecDefDir) {
				return;
			}
			
			//FLY
			if (!GameManager.Instance.defending) {
				if (GameManager.Instance.grounded) {
					if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
						moveDirX = 0.7f;
					} else {
						moveDirX = 0.5f;
					}
				} else {
					if (GameManager.Instance.speedWings) {
						moveDirX = 1.3f;
					} else {
						moveDirX = 1.0f;
					}
				}
				
				//to control X movement (slightly) in the air
				if (!GameManager.Instance.jumping && !falling && !movingDown && !GameManager.Instance.cannotFly) {
					if (!GameManager.Instance.jumping) {
						moveDirY = 0f;
					}
					alreadyWalkingRight = false;
				}
				
				idling = false;
				
				if (!alreadyWalkingRight) {
					alreadyWalkingRight = true;
					spriteTransform.eulerAngles = rightFlip;
					if (!GameManager.Instance.grounded && falling) {
						return;
					}
					if (!GameManager.Instance.grounded && GameManager.Instance.cannotFly) {
						return;
					}
					AnimateWalkFly();
				}
			//DEFEND
			} else {
				allowElecDefDir = false;
				GameManager.Instance.SwitchButtonsShowDown();
				AnimateDefenseDown();
			}
		//CLIMB
		} else {
			if (!moveToSide) {
				moveDirX = 0f;
			} else {
				moveDirX = 0.5f;
			}
			moveDirY = 0f;
			idling = false;
			
			if (!alreadyWalkingRight) {
				alreadyWalkingRight = true;
				spriteTransform.eulerAngles = rightFlip;
				AnimateWalkFly();
			}
		}
		
		movingRightActivated = false;
	}
	
	void MoveToDown () {
		// The drop is measured from this y; FixedUpdate stops it 0.4 below.
		jumpFallPositionY = spriteTransform.position.y;
		
		moveDirX = 0f;
		moveDirY = -1.5f;
		
		AnimateFall();
	}
	
	/// <summary>
	/// 0.5 units per second upward, climbing only.
	/// </summary>
	void MoveToUp () { //onlyclimb
		moveDirX = 0f;
		moveDirY = 0.5f;
		idling = false;
		
		playerSprite.Play(climbAnim);
		playerSprite.AnimationCompleted = null;
	}
	
	/// <summary>
	/// Acts on the current state. On the ground it jumps, or first lowers the shield. In the air it
	/// starts a fall. When already falling it ends the fall and snaps to a playfield line.
	/// </summary>
	void JumpFall () {
		//jump
		if (GameManager.Instance.grounded) {
			// jumping is set even when defending, so DefenseDownCompleteDelegate sees it and calls
			// JumpFall again once the shield is down.
			GameManager.Instance.jumping = true;
			
			//if on ice wall, move horizontally jump
			if (playerOnIceSkyWall) {
				playerOnIceSkyWall = false;
				iceWallJumpValueX = true;
				// Negative x runs against the facing direction, pushing off the wall. The flag
				// keeps this value from being zeroed below and is cleared right after.
				moveDirX = -0.2f;
			}
			
			if (!GameManager.Instance.defending) {
				jumpFallPositionY = spriteTransform.position.y;
				
				GameManager.Instance.grounded = false;
				AnimateJump();
				//set moveX back to 0
				if (!iceWallJumpValueX) {
					moveDirX = 0f;
				}
				iceWallJumpValueX = false;
				
				if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
					// Ascent speed in units per second. The first jump climbs 0.4 at 2 per second,
					// about 0.2 s; in water it climbs 0.45 at 1.2 per second, about 0.375 s.
					moveDirY = 2f;
				} else {
					moveDirY = 1.2f;
				}
				
				//start timer last flycount
				GameManager.Instance.UpdateFlyStart();
			} else {
				//was never notifyed so you can fly again while defendspike
				GameManager.Instance.SwitchButtonsShowDown();
				AnimateDefenseDown();
			}
		//fall if no defend
		} else if (!falling) {
			if (!playerOnIceSkyWall) {
				falling = true;
				AnimateFall();
				
				//remove moveDirX from flying
				moveDirX = 0f;
				
				if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
					moveDirY = -1f;
				} else {
					moveDirY = -0.5f;
				}
				
				//for earthwall bridge fall
				if (GameManager.Instance.movedOverEdge && playerGotHit) {
					falling = false;
					if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
						AnimateWalkFly();
					} else {
						AnimateFall();
					}
				}
				
				//is needed, not to do another minus fly later
				GameManager.Instance.UpdateFlyStart();
			}
		} else if (falling) {
			falling = false;
			moveDirX = 0f;
			moveDirY = 0f;
			CheckPositionY();
		}
	}
	
	/// <summary>
	/// When defending this lowers the shield instead. attacking stays true, so
	/// DefenseDownCompleteDelegate calls AttackOn again with defending false.
	/// </summary>
	void AttackOn () {
		if (!GameManager.Instance.defending) {
			//so it will not follow you while you jump flyattack old positions
			moveDirX = 0f;
			if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
				moveDirY = 0f;
				// Outside water the attack stops all motion and any running iTween move; in water
				// the vertical drift continues.
				iTween.Stop(gameObject);
			}
			
			MusicManager.Instance.StartFX(attackSound);
			AnimateAttack();
		} else {
			//was never notifyed so you can fly again while defendspike
			GameManager.Instance.SwitchButtonsShowDown();
			AnimateDefenseDown();
		}
	}
	
	void DefenseOn () {
		moveDirX = 0f;
		moveDirY = 0f;
		//so it stops flying or the defendshield will be positioned long in the air when blocking
		iTween.Stop(gameObject);
		
		defenseOff = false;
		AnimateDefenseUp();
	}
	
	void DefenseOff () {
		moveDirX = 0f;
		moveDirY = 0f;
		//so it stops flying or the defendshield will be positioned long in the air when blocking
		iTween.Stop(gameObject);
		
		// Tells DefenseDownCompleteDelegate to go idle rather than resume an attack, jump or walk.
		defenseOff = true;
		AnimateDefenseDown();
	}
	
	//PLAY SOUND FOR DEFENSE ANIMATION: because there are so many sounds, switched them per animation trigger
	public void PlayerDefenseSoundNow () {
		MusicManager.Instance.StartFX(defenseSound);
	}
	
	public void PlayerDefenseLaserSoundNow () {
		MusicManager.Instance.StartFX(defenseLaserSound);
	}
	
	public void PlayerDefenseClawsSoundNow () {
		MusicManager.Instance.StartFX(defenseClawsSound);
	}
	
	public void PlayerDefenseWaveSoundNow () {
		if (GameManager.Instance.currentLevel == "Water" || GameManager.Instance.currentLevel == "WaterBoss") {
			MusicManager.Instance.StartFX(defenseWaveSound);
		} else {
			MusicManager.Instance.StartFX(defenseWaveSound2);
		}
	}
	
	void OnTriggerEnter (Collider c) {
		if (c.gameObject.layer == 13 && c.gameObject.name != "DefenseDome" && c.gameObject.tag != "Turret2") {
			//to avoid avoid colliding into walls on platforms not touching the ground and make player stuck in wall animation fly
			if (c.gameObject.tag == "Platform") {
				widthHalf = c.bounds.size.x / 2;
			}
			if (c.gameObject.tag == "Platform") {
				// A platform only counts when the player is more than 0.05 above its origin and
				// within its width. Example: centre x 25.0 and width 1.2 give widthHalf 0.6, so
				// only x strictly between 24.4 and 25.6 counts.
				if (spriteTransform.position.y - 0.05f <= c.transform.position.y || (spriteTransform.position.x <= (c.transform.position.x - widthHalf) || spriteTransform.position.x >= (c.transform.position.x + widthHalf))) {
					return;
				}
			}
			//when player destroyed or game over
			GameManager.Instance.UiDeactivated = true;
			
			moveDirX = 0f; //to avoid walking shortcut and thus ignore rePositionedWall
			if (c.gameObject.tag != "SideWall" || c.gameObject.tag == "DestroyWall") {
				if (!rePositionedWall) {
					return;
				}
			}
			if (c.gameObject.tag == "SideWall" || c.gameObject.tag == "DestroyWall") {
				if (!rePositionedWallSide) {
					return;
				}
			}
			// Only one reposition per wall kind runs at a time. A second contact of the same kind
			// while its flag is false returns above, and DestroyWall blocks both kinds.
			if (c.gameObject.tag != "SideWall") {
				rePositionedWall = false;
			}
			if (c.gameObject.tag == "SideWall") {
				rePositionedWallSide = false;
			}
			//triggers destroywall when careening into it
			if (c.gameObject.tag == "DestroyWall") {
				rePositionedWall = false;
				rePositionedWallSide = false;
			}
			walkedIntoWall = true; //used in ienumerator wait
			iTween.Stop(gameObject);
			
			bool landedOnWall = false;
			
			if (c.gameObject.tag != "SideWall" && c.gameObject.tag != "DestroyWall") {
				//when player gets caught in falling below wall: fall front down wall on platform
				if (falling || movingDown || GameManager.Instance.cannotFly) {
					//needed for collision in platform, player under none pressable button
					if (c.gameObject.transform.position.y + 0.3f < GameManager.Instance.playerCurrentPosition.y) { //only on platform and potion knight
						GameManager.Instance.grounded = true;
						notFlying = true;
						if (GameManager.Instance.movedOverEdge) {
							GameManager.Instance.movedOverEdge = false;
						}
						moveDirY = 0f;
						falling = false;
						movingDown = false;
						GameManager.Instance.cannotFly = false;
						StartCoroutine(ReSetVariableAfterFalling());
						startPositionX = spriteTransform.position.x;
						startPositionY = spriteTransform.position.y + 0.03f;

						landedOnWall = true;
					}
				}
			}
			
			if (!landedOnWall) {
				//jump towards wall traps and earthback
				if (GameManager.Instance.jumping) {
					GameManager.Instance.jumping = false;
					moveDirY = 0f;
					startPositionX = spriteTransform.position.x;
					startPositionY = spriteTransform.position.y - 0.07f;
				} else {
					//to position him in front of the wall and player won't fall through when just walking
					if (c.gameObject.transform.position.x < GameManager.Instance.playerCurrentPosition.x) {
						startPositionX = spriteTransform.position.x + 0.2f;
						if (!rePositionedWall) {
							startPositionY = spriteTransform.position.y;
						} else {
							startPositionY = spriteTransform.position.y + 0.03f;
						}
					} else {
						startPositionX = spriteTransform.position.x - 0.2f;
						if (!rePositionedWall) {
							startPositionY = spriteTransform.position.y;
						} else {
							startPositionY = spriteTransform.position.y + 0.03f;
						}
					}
					//so the player is higher up then earthundergroundwall, skip crystal
					if (falling || movingDown || GameManager.Instance.cannotFly) {
						startPositionY = spriteTransform.position.y + 0.03f;
					}
				}
			}
			
			//for moving platform castle2stage and castle boss checking
			if (c.gameObject.tag == "Platform") {
				// Only these spots count as standing on a moving platform; Wait then starts the
				// platform instead of giving the UI back.
				if ((GameManager.Instance.currentLevel == "SkyShip" && spriteTransform.position.x > 39.6f) || (GameManager.Instance.currentLevel == "Castle" && ((spriteTransform.position.y > 35.2f && spriteTransform.position.y < 36.0f))) || (GameManager.Instance.currentLevel == "SkyTowerBoss" && GameManager.Instance.towerCallPlatform && spriteTransform.position.y > 20.0f)) {
					playerOnPlatformVertical = true;
				}
			}
			
			//for skyshipdeck gap
			if (playerDestroyed) {
				return;
			}
			
			MovedIntoWall();
		}
		
		//Enemy or bomb
		if (c.gameObject.layer == 14) {
			if (GameManager.Instance.currentLevel == "Sky" || (GameManager.Instance.currentLevel == "Cave" && !GameManager.Instance.bossGargoyle2Defeated)) {
				GameManager.Instance.dontFollow = true;
			} else if (GameManager.Instance.currentLevel != "Castle" && GameManager.Instance.currentLevel != "Cave") {
				//watersplash
				spriteTransform.position = new Vector3(spriteTransform.position.x, spriteTransform.position.y, 0.022f);
				// Spawned 0.07 below the player, with the player at z 0.022 and the splash at
				// 0.021, so the two have distinct depths.
				Instantiate(waterSplash, new Vector3(spriteTransform.position.x, spriteTransform.position.y - 0.07f, 0.021f), Quaternion.identity);
			} else if (c.gameObject.tag == "Platform" && GameManager.Instance.jumping) {
				GameManager.Instance.jumping = false;
				GameManager.Instance.cannotFly = true;
				playerSprite.Play(fallAnim);
				playerSprite.AnimationCompleted = null;
				
				MusicManager.Instance.StartFX(hitSound);
				GameManager.Instance.enemyDamageToPlayer = 1;
				StartCoroutine(PlayerGotHitFinished());
			}
			
			// Any enemy or bomb outside Sky and Cave costs a whole life: loseLife bypasses the
			// double-hit guard in Hit, and Hit then sets damage 5.
			if (c.gameObject.tag != "Platform" && GameManager.Instance.currentLevel != "Sky" && GameManager.Instance.currentLevel != "Cave") {
				loseLife = true;
				Hit();
			}
		}
	}
	
	//to prevent a doubling of lifecount when hitting floorbackprevent gotHit during this time
	IEnumerator ReSetVariableAfterFalling () {
		yield return new WaitForSeconds(0.1f);
		//works now because player is grounded again
		fallingUnControlled = false;
		//for flycounter
		GameManager.Instance.UpdateFlyRefuel();
	}
	
	/// <summary>
	/// Slides the player out at 3 units per second (0.2 takes about 0.07 s), then iTween calls Wait
	/// by name, so Wait must keep that name.
	/// </summary>
	void MovedIntoWall () {
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(startPositionX, startPositionY, spriteTransform.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "Wait", "oncompletetarget", gameObject));
	}
	
	public void HitByWallSpikes () { //hit by base in fly
		if (GameManager.Instance.cannotFly) {
			//for flycounter
			GameManager.Instance.UpdateFlyStart();
		}

		GameManager.Instance.grounded = false;
		GameManager.Instance.cannotFly = false;
		falling = false;
		GameManager.Instance.jumping = false;
		movingDown = false;
		
		spriteTransform.position = new Vector3(spriteTransform.position.x, GameManager.Instance.playerOnIceSkyWallPosY, spriteTransform.position.z);
		
		Hit();
	}
	
	/// <summary>
	/// The caller sets enemyDamageToPlayer before calling Hit. A value of 0 means no damage, no
	/// sound and no blink, only the push-back.
	/// </summary>
	public void Hit () {
		if (playerDestroyed) {
			return;
		}
		
		//to avoid counting lifes doubletime
		if (playerGotHit && !loseLife) {
			return;
		}
		
		if (GameManager.Instance.enemyDamageToPlayer != 0) {
			playerGotHit = true;
			GameManager.Instance.gotHitShort = true;
		}
		
		//when player destroyed or game over
		GameManager.Instance.UiDeactivated = true;
		if (GameManager.Instance.enemyDamageToPlayer != 0) {
			GameManager.Instance.gotHit = true;
		}
		PauseMenu.canPause = false;
		
		AnimateIdle();
		
		if (loseLife) {
			moveDirX = 0f;
			moveDirY = 0f;
			
			MusicManager.Instance.StartFX(hitSound);
			GameManager.Instance.enemyDamageToPlayer = 5;
			StartCoroutine(PlayerGotHitFinished());
		} else if (!GameManager.Instance.climbing) {
			if (falling || GameManager.Instance.jumping || movingDown || GameManager.Instance.cannotFly) {
				GameManager.Instance.cannotFly = false;
				falling = false;
				GameManager.Instance.jumping = false;
				movingDown = false;
			}
			
			//to cancel elecshield when player is hit (taser)
			if (GameManager.Instance.elecDefense && GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss" && moveDirX == 0f) {
				GameManager.Instance.DestroyElecDefense();
			}
			
			if (GameManager.Instance.defending) {
				GameManager.Instance.defending = false;
				GameManager.Instance.SwitchButtonsShowDown();
				
				//to prevent elec direction block
				allowElecDefDir = true;
			}
			if (GameManager.Instance.enemyDamageToPlayer != 0) {
				MusicManager.Instance.StartFX(hitSound);
			}
			
			//IF CASTLE BOSS AND SORCERORSISTERS... NINJA FLIPS THE CHOSEN DIRECTION AROUND
			if (GameManager.Instance.flipPlayer) {
				GameManager.Instance.flipPlayer = false;
				if (GameManager.Instance.movingLeft) {
					GameManager.Instance.movingRight = true;
					GameManager.Instance.movingLeft = false;
					spriteTransform.eulerAngles = rightFlip;
				} else {
					GameManager.Instance.movingRight = false;
					GameManager.Instance.movingLeft = true;
					spriteTransform.eulerAngles = leftFlip;
				}
			}
			
			pushPlayerBack = GameManager.Instance.pushPlayerBack; //so it is always written an can be set to 0 after player walking into wall
			
			if (!walkedIntoWall && !playerOnIceSkyWall) {
				playerBeingPushed = true;
				// In these stages playerGotHit is cleared at once, so input is not blocked during
				// the push.
				if (GameManager.Instance.currentLevel == "CastleBoss" || GameManager.Instance.currentLevel == "WaterBoss" || GameManager.Instance.currentLevel == "Warehouse2Boss" || GameManager.Instance.currentLevel == "SkyShipBoss" || GameManager.Instance.currentLevel == "SkyTowerBoss" || GameManager.Instance.currentLevel == "CaveBoss" || GameManager.Instance.currentLevel == "Prolog2") {
					playerGotHit = false;
					GameManager.Instance.gotHitShort = false;
				}

				if (GameManager.Instance.pushPlayerToLeft) {
					PushPlayerToLeft ();
				} else {
					PushPlayerToRight ();
				}
			//already in wall, not being push
			} else {
				StartCoroutine(PlayerGotHitFinished());
			}
		} else {
			MusicManager.Instance.StartFX(hitSound);
			GameManager.Instance.enemyDamageToPlayer = 1;
			StartCoroutine(PlayerGotHitFinished());
		}
	}
	
	void PushPlayerToLeft () {
		//edgeleft
		if (spriteTransform.position.x < GameManager.Instance.edgePositionMinX + 0.1f) {
			pushPlayerBack = 0.1f;
		}
		// Moves at 3 units per second (a 0.3 push takes 0.1 s), then iTween calls
		// PlayerGotHitFinished by name.
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(spriteTransform.position.x - pushPlayerBack, spriteTransform.position.y, spriteTransform.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "PlayerGotHitFinished", "oncompletetarget", gameObject));	
	}
	
	void PushPlayerToRight () {
		//edgeright
		if (spriteTransform.position.x > edgePositionMaxX - 0.1f) {
			pushPlayerBack = 0.1f;
		}
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(spriteTransform.position.x + pushPlayerBack, spriteTransform.position.y, spriteTransform.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "PlayerGotHitFinished", "oncompletetarget", gameObject));	
	}
	
	/// <summary>
	/// Damage rule: 1, 2 or 3 points only come off health while at least 1 health would remain
	/// (health 3 and damage 2 leaves 1). Otherwise, and always for damage 5, a life is spent and
	/// health refilled to 5. With no life left the player dies.
	/// </summary>
	IEnumerator PlayerGotHitFinished () {
		if (!playerDestroyed) {
			//no damage
			if (GameManager.Instance.enemyDamageToPlayer == 0) {
			//damage for when you fall somewhere
			} else if (GameManager.Instance.totalHealth >= 2 && GameManager.Instance.enemyDamageToPlayer == 1 || (GameManager.Instance.totalHealth >= 3 && GameManager.Instance.enemyDamageToPlayer == 2 || GameManager.Instance.totalHealth >= 4 && GameManager.Instance.enemyDamageToPlayer == 3)) {
				GameManager.Instance.UpdateHealth(-GameManager.Instance.enemyDamageToPlayer);
			//when extra life available
			} else if (GameManager.Instance.totalLives >= 1) {
				//fiveknockout return to the same life
				if (GameManager.Instance.fist && !GameManager.Instance.sameLife && !loseLife) {
					GameManager.Instance.sameLife = true;
					GameManager.Instance.totalHealth = 0;
					GameManager.Instance.UpdateHealth(1);
				//waterflower return to left of flower
				} else {
					if (GameManager.Instance.sameLife) {
						GameManager.Instance.sameLife = false;
					}
					GameManager.Instance.UpdateLives(-1);
					GameManager.Instance.UpdateHealth(5);
				}
			//when player dead
			} else {
				//fiveknockout return to the same life
				if (GameManager.Instance.fist && !GameManager.Instance.sameLife && !loseLife) {
					GameManager.Instance.sameLife = true;
					GameManager.Instance.totalHealth = 0;
					GameManager.Instance.UpdateHealth(1);
				//dies this way
				} else {
					GameManager.Instance.sameLife = false;
					GameManager.Instance.UpdateHealth(-5);
				
					NotMoving();
					if (!GameManager.Instance.climbing) {
						if (GameManager.Instance.currentLevel != "Prolog2") {
							MusicManager.Instance.StartFX(destroySound);
							AnimateDeath();
						} else {
							StartCoroutine(FallsFromSkyTowerOrProlog2());
						}
					} else {
						GameManager.Instance.dontFollow = true;
						
						//in skytower when player was on a ladder
						moveDirX = 0f;
						moveDirY = -1.5f;
						
						StartCoroutine(FallsFromSkyTowerOrProlog2());
					}
					// Set after the death paths start; Update, FixedUpdate and Hit all stop on it.
					playerDestroyed = true; //to prevent gothiting again in fixedupdate or on ground level hitting beginning stage when falling for example
				}
			}
			
			//to make sure that the player doesn't get destroyed when restarting life with fiveknockout
			if (!playerDestroyed) {
				//flower or fiveknockout waterfall restart position
				if (loseLife) {
					// Respawn at the stored x, 0.2 above the current y, or 0.6 above in LoonatosSR
					// or when saveWaterHigherY was set.
					if (GameManager.Instance.currentLevel != "LoonatosSR" && !GameManager.Instance.saveWaterHigherY) {
						spriteTransform.position = new Vector3(GameManager.Instance.saveWaterFlowerX, spriteTransform.position.y + 0.2f, 0f);
					} else {
						GameManager.Instance.saveWaterHigherY = false;
						spriteTransform.position = new Vector3(GameManager.Instance.saveWaterFlowerX, spriteTransform.position.y + 0.6f, 0f);
					}
					playerGotHit = false;
					GameManager.Instance.gotHitShort = false;
				}
				
				//all right
				moveDirX = 0f;
				moveDirY = 0f;
				
				// The UI returns 0.5 s after the hit is settled.
				yield return new WaitForSeconds(0.5f);
				GameManager.Instance.UiDeactivated = false;
				//after player is back and it's needed to blink again
				if (GameManager.Instance.gotHit) {
					if (GameManager.Instance.enemyDamageToPlayer != 0) {
						StartCoroutine(ReactivateEnemyDetection());
					} else {
						GameManager.Instance.gotHitShort = false;
						playerGotHit = false; //to have controls available and not just get hit and controls off (without resetting them)
						GameManager.Instance.gotHit = false;
					}
				}
				PauseMenu.canPause = true;
				attacking = false;

				//to check if player fell, but still has flymeter, and therefore needs to fall
				if (!GameManager.Instance.grounded && GameManager.Instance.flyTimeLeft < 0.0f) {
					GameManager.Instance.cannotFly = true;
					AnimateFall();
				} else {
					NotMoving();
				}
			}
		}
	}
	
	/// <summary>
	/// Snaps to the wall position stored on GameManager. A push in progress is cancelled, and the
	/// hit is finished here instead of in the tween callback.
	/// </summary>
	public void OnIceSkyWall () {
		playerOnIceSkyWall = true;
		
		//cancel being pushed backwards
		if (playerBeingPushed) {
			iTween.Stop(gameObject);
		}
		
		if (GameManager.Instance.currentLevel == "Sky") {
			MusicManager.Instance.StartFX(jumpOnSkyWallSound);
		} else {
			MusicManager.Instance.StartFX(jumpOnIceWallSound);
		}
		
		spriteTransform.position = new Vector3(GameManager.Instance.playerOnIceSkyWallPosX, GameManager.Instance.playerOnIceSkyWallPosY, 0f);
	
		//to avoid a playerfall conflicts
		if (falling || GameManager.Instance.jumping || movingDown || GameManager.Instance.cannotFly) {
			falling = false;
			GameManager.Instance.jumping = false;
			movingDown = false;
			GameManager.Instance.cannotFly = false;
		}
		
		//to prevent needing to move once to enable control pressing before activating controls
		GameManager.Instance.ReActivateControls();
		
		if (!playerBeingPushed) {
			NotMoving();
		//animations finished, player slides over the edge
		} else {
			StartCoroutine(PlayerGotHitFinished());
		}
	}
	
	public void FallsFromIceWall () {
		if (playerOnIceSkyWall) {
			playerOnIceSkyWall = false;
			GameManager.Instance.grounded = false;
			falling = true;
			// 1.5 per second, faster than the normal fall of 1.
			moveDirY = -1.5f; //more than minus 1
			playerSprite.Play(fallAnim);
			playerSprite.AnimationCompleted = null;
			
			//needed for cannotfly while falling before notmoving will set it back
			GameManager.Instance.UpdateFlyStart();
		}
	}
	
	void AnimateWalkFly () {
		if (!GameManager.Instance.climbing) {
			if (GameManager.Instance.grounded) {
				playerSprite.Play(walkAnim);
			} else {
				notFlying = true;
				playerSprite.Play(flyAnim);
			}
			
			playerSprite.AnimationCompleted = null;
		} else {
			//to switch only one direction
			if (!moveToSide) {
				playerSprite.Play(climbSideAnim);
				playerSprite.AnimationCompleted = SideClimbCompleteDelegate;
			} else {
				playerSprite.Play(climbSide2Anim);
				playerSprite.AnimationCompleted = SideClimbCompleteDelegate;
			}
		}
	}
	
	void SideClimbCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		if (!moveToSide) {
			moveToSide = true;
		} else {
			moveToSide = false;
		}
		alreadyWalkingLeft = false;
		alreadyWalkingRight = false;
	}
	
	void AnimateJump () {
		playerSprite.Play(jumpAnim);
		playerSprite.AnimationCompleted = null;
	}
	
	void AnimateFall () {
		playerSprite.Play(fallAnim);
		playerSprite.AnimationCompleted = null;
	}
	
	void AnimateIdle () {
		if (!GameManager.Instance.climbing) {
			//for hit
			if (playerOnIceSkyWall) {
				// Side effect: marks the player grounded while on an ice or sky wall.
				GameManager.Instance.grounded = true; //so player doesn't run off the ice wall when > down and < up
				playerSprite.Play(iceAnim);
			} else if (GameManager.Instance.grounded) {
				if (!GameManager.Instance.defending) {
					playerSprite.Play(idleAnim);
				} else {
					playerSprite.Play(defenseHoldAnim);
				}
			} else {
				if (GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
					playerSprite.Play(flyAnim);
				} else {
					playerSprite.Play(fallAnim);
				}
			}
			
			playerSprite.AnimationCompleted = null;
		} else {
			playerSprite.Play(climbIdleAnim);
			playerSprite.AnimationCompleted = null;
		}
	}
	
	void AnimateAttack () {
		if (GameManager.Instance.grounded) {
			playerSprite.Play(rangeAnim);
			playerSprite.AnimationCompleted = AttackCompleteDelegate;
		} else {
			playerSprite.Play(rangeAirAnim);
			playerSprite.AnimationCompleted = AttackCompleteDelegate;
		}
	}
	
	/// <summary>
	/// The flame spawns when the first attack clip ends, at the player's x and y. The attack only
	/// ends in Attack2CompleteDelegate.
	/// </summary>
	void AttackCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		if (playerDestroyed) { //skipped after player dies
			return;
		}
		
		Instantiate(flame, new Vector3(spriteTransform.position.x, spriteTransform.position.y, 0f), Quaternion.identity);
		
		if (GameManager.Instance.grounded) {
			playerSprite.Play(range2Anim);
		} else {
			playerSprite.Play(rangeAir2Anim);
		}
		playerSprite.AnimationCompleted = Attack2CompleteDelegate;
	}
	
	void Attack2CompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		attacking = false;
		alreadyWalkingLeft = false;
		alreadyWalkingRight = false;
		idling = false;
	}
	
	void AnimateDefenseUp () {
		playerSprite.Play(defenseUpAnim);
		playerSprite.AnimationCompleted = DefenseUpCompleteDelegate;
	}
	
	void DefenseUpCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		if (playerDestroyed) { //skipped after player dies
			return;
		}
		
		playerSprite.Play(defenseHoldAnim);
		playerSprite.AnimationCompleted = null;
		
		//to create elecshield when player goes into shieldup (taser)
		if (GameManager.Instance.elecDefense && GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
			GameManager.Instance.CreateElecDefense();
		}
		// From here on the shield may be lowered again.
		noDefenseOff = false;
	}
	
	void AnimateDefenseDown () {
		//to cancel elecshield when shield is being lowered (taser)
		if (GameManager.Instance.elecDefense && GameManager.Instance.currentLevel != "Water" && GameManager.Instance.currentLevel != "WaterBoss") {
			GameManager.Instance.DestroyElecDefense();
		}
		playerSprite.Play(defenseDownAnim);
		playerSprite.AnimationCompleted = DefenseDownCompleteDelegate;
	}
	
	/// <summary>
	/// Resumes whatever was pending when the shield came down, in this priority: plain shield-off,
	/// attack, jump, then walking in the current facing.
	/// </summary>
	void DefenseDownCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		GameManager.Instance.defending = false;
		if (defenseOff) {
			NotMoving();
		} else if (attacking) {
			AttackOn();
		} else if (GameManager.Instance.jumping) {
			JumpFall();
		} else {
			//to prevent elec direction block
			allowElecDefDir = true;
			
			//to make sure it'll move back in the right direction
			if (GameManager.Instance.movingLeft) {
				MoveToLeft();
			} else {
				MoveToRight();
			}
		}
	}
	
	void AnimateHit () {
		if (GameManager.Instance.grounded) {
			playerSprite.Play(hitAnim);
			playerSprite.AnimationCompleted = null;
		} else {
			playerSprite.Play(hitAirAnim);
			playerSprite.AnimationCompleted = null;
		}
	}
	
	void AnimateDeath () {
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused) {
			GameManager.Instance.DeathCancelPause();
		}
		
		MusicManager.Instance.StopLevelMusic();
		
		if (GameManager.Instance.grounded) {
			playerSprite.Play(deathAnim);
			playerSprite.AnimationCompleted = DeathCompleteDelegate;
		} else {
			playerSprite.Play(deathAirAnim);
			playerSprite.AnimationCompleted = DeathCompleteDelegate;
		}
	}
	
	void DeathCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		PlayerDead();
	}
	
	//for skytower when you fall into the abyss and for prolog2 fall into the void
	IEnumerator FallsFromSkyTowerOrProlog2 () {
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused) {
			GameManager.Instance.DeathCancelPause();
		}
		
		MusicManager.Instance.StopLevelMusic();
		
		yield return new WaitForSeconds(1.5f);
		
		PlayerDead();
	}

	/// <summary>
	/// The object is destroyed everywhere except Prolog2, where it stays in the scene.
	/// </summary>
	void PlayerDead () {
		GameManager.Instance.PlayerDead();

		if (GameManager.Instance.currentLevel != "Prolog2") {
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Resets to idle. It returns early mid-attack so the attack clips are not cut, and it then
	/// leaves moveDirX unchanged. It snaps y to a line only on the ground with notFlying set, and
	/// clears the wall flags that block Update.
	/// </summary>
	public void NotMoving () {
		movingLeftActivated = false;
		movingRightActivated = false;
		
		if (!GameManager.Instance.climbing) {
			if (playerBeingPushed) {
				playerBeingPushed = false;
			}

			//to prevent to go into idle animation mid-attack (because of controls off when attack completes)
			if (attacking) {
				return;
			}
			
			moveDirX = 0f;
			//to avoid going into idle animation in air
			if (!GameManager.Instance.jumping && !falling && !movingDown && !GameManager.Instance.cannotFly) {
				moveDirY = 0f;
				//to avoid running off the ice skywall
				if (!playerOnIceSkyWall && notFlying) {
					CheckPositionY();
				}
			}
			//to prevent playerfallglitch
			if (movingDown) {
				notFlying = true;
			}
			//to avoid walkedIntoWall preventing the player from moving back from the wall
			if (walkedIntoWall) {
				walkedIntoWall = false;
				rePositionedWall = true;
				rePositionedWallSide = true;
			}

			idling = true;
			alreadyWalkingLeft = false;
			alreadyWalkingRight = false;

			//to avoid idle animation when in air
			if (!GameManager.Instance.jumping && !falling && !movingDown && !GameManager.Instance.cannotFly) {
				AnimateIdle();
			}
		} else {
			moveDirX = 0f;
			moveDirY = 0f;
			idling = true;
			alreadyWalkingLeft = false;
			alreadyWalkingRight = false;
			AnimateIdle();
		}
	}
	
	//for flip in level, because directions don't match atfirst
	public void FlipPlayerNow () {
		spriteTransform.eulerAngles = leftFlip;

		GameManager.Instance.movingLeft = true;
		GameManager.Instance.movingRight = false;
	}

  public void FlipPlayerSkyNow() {
    if (GameManager.Instance.movingRight) {
      spriteTransform.eulerAngles = leftFlip;

      GameManager.Instance.movingLeft = true;
      GameManager.Instance.movingRight = false;
    } else {
      spriteTransform.eulerAngles = rightFlip;

      GameManager.Instance.movingLeft = false;
      GameManager.Instance.movingRight = true;
    }
  }
	
	//for when player is under ninja sphere
	public void HidePlayerNow () {
		GameManager.Instance.grounded = true;
		GameManager.Instance.cannotFly = false;
    //fix standing on the ice vertical platform and start climbing the wall, move left and fall off wall
    falling = false;

    playerSprite.Play(invisibleAnim);
		playerSprite.AnimationCompleted = null;
	}
	
	//for after player is done teleporting - ninjaball grabbing upwards
	public void ShowPlayerLeftNow () {
		//player is moving right
		spriteTransform.eulerAngles = rightFlip;
		GameManager.Instance.movingLeft = false;
		GameManager.Instance.movingRight = true;
		
		playerSprite.Play(magicAnim);
		playerSprite.AnimationCompleted = null;
		
		//to make the player rise up smoothly from the position he arrived in forest/water (two different positions)
		spriteTransform.position = new Vector3(GameManager.Instance.specialItemPositionX, GameManager.Instance.specialItemPositionY, spriteTransform.position.z);
		
		// Rises at 2 units per second to 20.2, nudged 0.1 sideways. AboveGround then lowers it to
		// 19.95 at 0.3 per second, 0.25 in about 0.83 s.
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(((spriteTransform.position.x) - 0.1f), 20.2f, spriteTransform.position.z), "speed", 2f, "easetype", "linear", "oncomplete", "AboveGround", "oncompletetarget", gameObject));
	}
	
	//for after player is done teleporting - ninjaball grabbing upwards
	public void ShowPlayerRightNow () {
		//player is moving left
		spriteTransform.eulerAngles = leftFlip;
		GameManager.Instance.movingLeft = true;
		GameManager.Instance.movingRight = false;
		
		playerSprite.Play(magicAnim);
		playerSprite.AnimationCompleted = null;
		
		//to make the player rise up smoothly from the position he arrived in forest (two different positions)
		spriteTransform.position = new Vector3(GameManager.Instance.specialItemPositionX, GameManager.Instance.specialItemPositionY, spriteTransform.position.z);
		
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(((spriteTransform.position.x) + 0.1f), 20.2f, spriteTransform.position.z), "speed", 2f, "easetype", "linear", "oncomplete", "AboveGround", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Called by name from the rise tween; it lowers the player to 19.95 and then OnGround runs by
	/// name.
	/// </summary>
	void AboveGround () {
		playerSprite.Play(fallAnim);
		playerSprite.AnimationCompleted = null;
		
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(spriteTransform.position.x, 19.95f, spriteTransform.position.z), "speed", 0.3f, "easetype", "linear", "oncomplete", "OnGround", "oncompletetarget", gameObject));
	}
	
	void OnGround () {
		NotMoving();
		ReActivateControl();
	}
	
	/// <summary>
	/// Called by name from the wall tween. Water attacks first wait 0.71 s. After 0.015 s the
	/// player idles or the hit is finished. 0.05 s later the UI returns, or the vertical platform
	/// starts.
	/// </summary>
	IEnumerator Wait () {
		//for water attack, wait until the attack frames have been played, otherwise you land back in the wall
		if (GameManager.Instance.currentLevel == "Water" || GameManager.Instance.currentLevel == "WaterBoss") {
			if (attacking) {
				yield return new WaitForSeconds(0.71f);
			}
		}
		
		yield return new WaitForSeconds(0.015f);
		if (!playerGotHit && walkedIntoWall && !playerDestroyed) {
			NotMoving();
		//to make the idle animation get triggered again after being hit
		} else if (playerGotHit) {
			StartCoroutine(PlayerGotHitFinished());
		}

		yield return new WaitForSeconds(0.05f);
		if (!playerOnPlatformVertical) {
			if (!GameManager.Instance.conversationFly) {
				GameManager.Instance.UiDeactivated = false;
			}
		//now move moving platform
		} else {
			playerOnPlatformVertical = false;

			GameManager.Instance.PlatformMoves();
		}
	}
	
	IEnumerator ReactivateEnemyDetection () {
		GameManager.Instance.gotHitShort = false;
		playerGotHit = false; //to have controls available and not just get hit and controls off (without resetting them)
		
		// Boss stages and Prolog2 shorten the blink to 2 s; elsewhere gotHit is cleared after 3.5
		// s.
		if (GameManager.Instance.currentLevel != "Prolog2" && GameManager.Instance.currentLevel != "CaveBoss" && GameManager.Instance.currentLevel != "Warehouse2Boss" && GameManager.Instance.currentLevel != "LabBoss" && GameManager.Instance.currentLevel != "WaterBoss" && GameManager.Instance.currentLevel != "SkyTowerBoss" && GameManager.Instance.currentLevel != "SkyShipBoss" && GameManager.Instance.currentLevel != "CastleBoss") {
			yield return new WaitForSeconds(3.5f);
		} else {
			yield return new WaitForSeconds(2f);
		}
		
		// In SkyShipBoss during scientistContConv, and whenever playerExit is set, gotHit is left
		// on.
		if (GameManager.Instance.currentLevel != "SkyShipBoss" || (GameManager.Instance.currentLevel == "SkyShipBoss" && !GameManager.Instance.scientistContConv)) {
			if (!GameManager.Instance.playerExit) {
				GameManager.Instance.gotHit = false; //for blink
			}
		}
	}
	
	IEnumerator WaitSwitch () {
		yield return new WaitForSeconds(0.35f);
		allowSwitching = true;
	}
	
	/// <summary>
	/// A double jump extends the cooldown to 0.7 s.
	/// </summary>
	IEnumerator WaitJump () {
		yield return new WaitForSeconds(0.35f);
		if (alreadyJumpedDouble) {
			yield return new WaitForSeconds (0.35f);
		}
		allowJumping = true;
	}
	
	/// <summary>
	/// Moves to 0.15 above the target height at 0.3 per second, then hands controls back by name.
	/// In SkyShip a player below 16.5 rides up to 19.405, otherwise down to 14.6. x is first pulled
	/// onto the platform: 40.3 to 40.5 in SkyShip, 24.7 to 25.3 in Castle.
	/// </summary>
	public void PlatformMovesPlayerNow () {
		float yPos = 0f;
		if (GameManager.Instance.currentLevel == "SkyTowerBoss") {
			yPos = 22.4f;
		} else if (GameManager.Instance.currentLevel == "SkyShip") {
			if (spriteTransform.position.y < 16.5f) {
				//so it is right on the same spot as the platform, sideways
				if (spriteTransform.position.x < 40.3f) {
					spriteTransform.position = new Vector3(40.3f, spriteTransform.position.y, spriteTransform.position.z);
				} else if (spriteTransform.position.x > 40.5f) {
					spriteTransform.position = new Vector3(40.5f, spriteTransform.position.y, spriteTransform.position.z);
				}
				yPos = 19.405f;
			} else {
				yPos = 14.6f;
			}
		} else if (GameManager.Instance.currentLevel == "Castle") {
			//so it is right on the same spot as the platform, sideways
			if (spriteTransform.position.x < 24.7f) {
				spriteTransform.position = new Vector3(24.7f, spriteTransform.position.y, spriteTransform.position.z);
			} else if (spriteTransform.position.x > 25.3f) {
				spriteTransform.position = new Vector3(25.3f, spriteTransform.position.y, spriteTransform.position.z);
			}
			yPos = 42f;
		}

		//to make the player back in controls after being positioned on top of the wall
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(spriteTransform.position.x, yPos + 0.15f, spriteTransform.position.z), "speed", 0.3f, "easetype", "linear", "oncomplete", "ReActivateControl", "oncompletetarget", gameObject));
	}
	
	//when player did it's positioning through moveto and oncompletetarget
	void ReActivateControl () {
		// Called by name from iTween's oncomplete, so the name must not change.
		GameManager.Instance.ReActivateControls();
	}

	//for sorcerorsisters
	public void MovePlayerTowardsNinjaNow () {
		// Freezes FixedUpdate so only the iTween move below positions the player.
		playerUnderMagic = true;
		
		moveDirX = 0f;
		moveDirY = 0f;
		
		//to make sure the player not hit the platform and animations are uninterupted
		spriteTransform.position = new Vector3(spriteTransform.position.x, 19.97f, 0f);
		
		playerSprite.Play(magicAnim);
		playerSprite.AnimationCompleted = null;
		
		//towards
		if (spriteTransform.position.x <= GameManager.Instance.specialItemPositionX) {
			spriteTransform.eulerAngles = rightFlip;

			GameManager.Instance.movingRight = true;
			GameManager.Instance.movingLeft = false;

			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(GameManager.Instance.specialItemPositionX - 0.2f, spriteTransform.position.y, spriteTransform.position.z), "speed", 2f, "easetype", "linear", "oncomplete", "PlayerInFront", "oncompletetarget", gameObject));
		} else {
			spriteTransform.eulerAngles = leftFlip;

			GameManager.Instance.movingLeft = true;
			GameManager.Instance.movingRight = false;

			iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(GameManager.Instance.specialItemPositionX + 0.2f, spriteTransform.position.y, spriteTransform.position.z), "speed", 2f, "easetype", "linear", "oncomplete", "PlayerInFront", "oncompletetarget", gameObject));
		}
	}
	
	void PlayerInFront () {
		//to avoid falling animation afterwards
		GameManager.Instance.grounded = true;
		falling = false;
		movingDown = false;
		GameManager.Instance.cannotFly = false;
		StartCoroutine(ReSetVariableAfterFalling());
		
		spriteTransform.position = new Vector3(spriteTransform.position.x, 19.95f, 0f);
		
		playerSprite.Play(idleAnim);
		playerSprite.AnimationCompleted = null;
		
		playerUnderMagic = false;
		
		GameManager.Instance.AttackPlayer();
	}
}
