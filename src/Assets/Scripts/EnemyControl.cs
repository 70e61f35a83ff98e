/*
 * Sets up one enemy or boss unit when it spawns, then watches pause state for it. Awake removes
 * units whose sprite lies outside the allowed coordinates for the current level, adjusts their
 * depth, and sets combat stats from the GameObject tag and level name; bosses already beaten are
 * removed, and live bosses publish their health to the GameManager HUD. Start either plays the
 * spawn clip facing the player, or, on boss levels, plays an idle clip and calls BossArea.
 * SpawnCompleteDelegate picks a heading and hands control to PauseAndThink, while
 * TimeTillEnemyActivated runs shortly after Awake to remove units that never reached the ground
 * and then sets enemyActivated. Much of the state is shared through GameManager.Instance, which
 * every method reads, so it must exist before Awake runs.
 */
using UnityEngine;
using System.Collections;

public partial class EnemyControl : MonoBehaviour {

	public Collider theCollider;
	/// <summary>
	/// Public, but Awake always overwrites it with the transform of the child that holds the sprite
	/// animator, so any value set in the inspector is replaced.
	/// </summary>
	public Transform theActualEnemy;
	/// <summary>
	/// Found in this object or its children in Awake; every clip in this part of the class is
	/// played, and every completion callback set, through it.
	/// </summary>
	private tk2dSpriteAnimator enemySprite;
			
	public Transform fireFlame;
	public Transform ninjaStar;
	public Transform laserBeam;
	public Transform bullet;	
	public Transform bulletBig;
	public Transform soundWave;
	public Transform platinPiece;
	public Transform platinPlate;
	public Transform screwer;

	/// <summary>
	/// Recorded in Awake as the spawn height, only for FlybotP and BossBat.
	/// </summary>
	private float flyStartPosY;		
	public float velocity;
	/// <summary>
	/// Set per tag in Awake. Units whose tag matches no branch keep 0 here, and also keep 0 for
	/// damage and both push-back values.
	/// </summary>
	private int health;
	private int damage;
	private float pushBack;
	private float pushBackCurrent;
	private float pushPlayerBack;
	private int scoreBossTank = 30000;
	private int scoreBossPolice = 35000;
	private int scoreBossSeahorse = 37000;
	private int scoreBossGargoyle1 = 25000;
	private int scoreBossGargoyle2 = 40000;
	private int scoreBossScientist = 45000;
	private int scoreBossNinja = 50000;
	private int touchHit = 1;
	private bool movingVerticalAllowedUp = true;
	private bool movingVerticalAllowedDown = true;
	private bool playerInsideRange;	
	private bool enemyActivated;
	private bool enemyDestroyed;
	private bool enemyOnGround;
	/// <summary>
	/// Starts true and is cleared in three places: SpawnCompleteDelegate, the Colossus raptor path
	/// in TimeTillEnemyActivated, and Awake for the Warehouse2Boss scientist.
	/// </summary>
	private bool enemyGotHit = true;
	private bool attacking;
	private bool attackingReSet;
	private bool attackingRange;
	private bool attackingSpecial;
	private bool allowShoot = true;
	private bool dogFishTakesDistance;
	private bool enemyDefending;
	private bool enemyDefendingActive;
	private bool unitFrozen;
	private bool unitWasFrozen;
	private bool bossUnfroze;
	private bool frontActive;
	private bool frontActivated;
	private bool elecDefenseAttack;
	private bool hitByFireFlame;
	private bool hitByEarthFlame;
	private bool hitByIceFlame;
	private bool gotHitReset;
	private bool attackingRangeActivated;
	private int randomChanceBonusItem = 1;
	private int chanceFactor = 1;
	private Vector3 bossUnitBaseScale = new Vector3(1f, 1f, 1f);
	private float bossPoliceStartPosY = 19.98f;
	/// <summary>
	/// Defaults to 20.0 and becomes 20.04 only for the gargoyle on SkyTowerBoss.
	/// </summary>
	private float gargoyleGroundPosY = 20.0f;
	private float gargoyleAirPosY;
	private bool edgeActive;
	private bool gargoyleHitJump;
	private int appearBehindChance;
	private bool scientistWalkingBack;
	private float checkWalkBack;
	private bool rushAttack;
	private bool attackFinished;
	private bool bossTankBigBullet;
	private bool scientistIsTyping;
	private float scientistTypesTime = 2.5f;	
	private int randomPositionForBossNinja;
	private bool fireHoleFlames;
	private bool fireHoleDone;
	private bool allowBossSeahorseSpecial = true;
	private bool attackingSpecialActivated;
	/// <summary>
	/// Captured in Awake after the depth and height adjustments, so it holds the sprite's x as
	/// placed. unitStartPositionY is captured only for some tags on LabBoss, Warehouse2Boss and
	/// SkyShipBoss.
	/// </summary>
	private float unitStartPositionX;
	private float unitStartPositionY;
	private bool unitOnScreen;
	private int randomShotChanceFlybot;
	private bool tankOnGround;
	private bool policeUnderDome;
	private bool raptorByColossus;
	private bool tankDestroyInAir;
	private float raptorDefenderPosX;
	private float raptorDefenderPosY;
	private int raptorDefenderAng;
	/// <summary>
	/// Rolled in Start only on CaveBoss. The integer Random.Range excludes its upper bound, so the
	/// value is 3 or 4.
	/// </summary>
	private int healthLeaving;
	private bool gargoyleIsLeaving;
	private bool securityCalledDog;
	private int circleVar;
	private float seahorseCircleX;
	private float seahorseCircleY;
	private int randomBatPos;
	private float spawnBatPosX;
	private float spawnBatPosY;
	private bool flybotPInv;
	/// <summary>
	/// Serves as the right-hand spawn cutoff in Awake for levels other than SkyShip. That check
	/// runs before the per-tag overrides, so the cutoff is always 50.8; many tags later replace
	/// this value with their own bounds.
	/// </summary>
	private float positionRightX = 50.8f;
	private float positionLeftX;
	private bool headingToLeft;
	/// <summary>
	/// Remembers the last pause state that was seen, so Update calls Pause or UnPause once per
	/// transition instead of every frame.
	/// </summary>
	private bool pausedGame;

	/// <summary>
	/// Applied as eulerAngles to theActualEnemy. A 180 degree turn about Y mirrors the sprite to
	/// face left, and rightFlip restores the unrotated facing.
	/// </summary>
	public Vector3 leftFlip = new Vector3(0, 180, 0);
	public Vector3 rightFlip = Vector3.zero;

	// unit animations
	public string idleAnim = "idleAnim";
	public string idleLAnim = "idleLAnim";
	public string idleAirAnim = "idleAirAnim";
	public string walkAnim = "walkAnim";
	public string walkLAnim = "walkLAnim";
	public string walkBackAnim = "walkBackAnim";
	public string walkBackLAnim = "walkBackLAnim";
	public string attackAnim = "attackAnim";
	public string attackFinalAnim = "attackFinalAnim"; 
	public string attackLAnim = "attackLAnim";
	public string attackFinalLAnim = "attackFinalLAnim"; 
	public string rangeAnim = "rangeAnim";
	public string rangeFinalAnim = "rangeFinalAnim";
	public string rangeAirAnim = "rangeAirAnim";
	public string rangeAirFinalAnim = "rangeAirFinalAnim";
	public string specialAnim = "specialAnim";
	public string specialStartAnim = "specialStartAnim";
	public string specialStartReAnim = "specialStartReAnim";
	public string specialMiddleAnim = "specialMiddleAnim";
	public string specialEndAnim = "specialEndAnim";
	public string hitAnim = "hitAnim";
	public string hitLAnim = "hitLAnim";
	public string icyAnim = "icyAnim";
	public string deathAnim = "deathAnim";
	public string deathLAnim = "deathLAnim";
	public string jumpAnim = "jumpAnim";
	public string fallAnim = "fallAnim";
	public string flyAnim = "flyAnim";
	public string attackAirAnim = "attackAirAnim";
	public string attackAirFinalAnim = "attackAirFinalAnim";
	public string defenseAnim = "defenseAnim";
	public string defense2Anim = "defense2Anim";
	public string resizeAnim = "resizeAnim";
	public string magicStartAnim = "magicStartAnim";
	public string magicAnim = "magicAnim";
	public string magicFinalAnim = "magicFinalAnim";
	public string spawnAnim = "spawnAnim";
	public string moveUpAnim = "moveUpAnim";

	public AudioClip hitSound;
	public AudioClip unfreezeSound;
	public AudioClip deathSound;
	public AudioClip deathFrozenSound;
	public AudioClip drLaserSound;

	private void Awake () {
	
		// Awake needs a tk2dSpriteAnimator on this object or a child; without one, the next line
		// throws. From here on, every position check uses the sprite child's position, not this
		// object's.
		enemySprite = GetComponentInChildren <tk2dSpriteAnimator>();
		theActualEnemy = enemySprite.gameObject.transform;

		// Outside SkyShip, a sprite with x below 0 or above 50.8 has its parent object destroyed.
		// Unity defers Destroy to the end of the frame, so the rest of Awake still runs for that
		// unit.
		if (GameManager.Instance.currentLevel != "SkyShip") {
			if (theActualEnemy.position.x < 0 || theActualEnemy.position.x > positionRightX) {
				Destroy(this.transform.parent.gameObject);
			}
		}
		else {

			// The first four tests are thin y bands, each 0.2 wide, with an allowed x window. For
			// example, a sprite at y 11.6 survives at x 30 (inside 29.2 to 39.2) and is removed at
			// x 40.
			if (theActualEnemy.position.y > 11.5f && theActualEnemy.position.y < 11.7f) {
				if (theActualEnemy.position.x < 29.2f || theActualEnemy.position.x > 39.2f) {
					Destroy(this.transform.parent.gameObject);
				}
			}
			else if (theActualEnemy.position.y > 11.1f && theActualEnemy.position.y < 11.3f) {
				if (theActualEnemy.position.x < 13.6f || theActualEnemy.position.x > 21.6f) {
					Destroy(this.transform.parent.gameObject);
				}
			}
			else if (theActualEnemy.position.y > 10.7f && theActualEnemy.position.y < 10.9f) {
				if (theActualEnemy.position.x < 18.4f || theActualEnemy.position.x > 23.6f) {
					Destroy(this.transform.parent.gameObject);
				}
			}
			else if (theActualEnemy.position.y > 9.9f && theActualEnemy.position.y < 10.1f) {
				if (theActualEnemy.position.x < 22.4f || theActualEnemy.position.x > 28.8f) {
					Destroy(this.transform.parent.gameObject);
				}
			}
			else if (theActualEnemy.position.x > 25.6f && theActualEnemy.position.x < 35.2f &&
			         theActualEnemy.position.y > 18.3f && theActualEnemy.position.y < 18.5f) {
				Destroy(this.transform.parent.gameObject);
			}
			else if (theActualEnemy.position.x > 16f && theActualEnemy.position.x < 23.6f &&
			         theActualEnemy.position.y > 19.5f && theActualEnemy.position.y < 23.7f) {
				Destroy(this.transform.parent.gameObject);
			}
			else if (theActualEnemy.position.x > 27.6f && theActualEnemy.position.x < 35.2f &&
			         theActualEnemy.position.y > 13.9f && theActualEnemy.position.y < 18.1f) {
				Destroy(this.transform.parent.gameObject);
			}
			else if (theActualEnemy.position.x > 21f) {
				if (theActualEnemy.position.y > 31.1f) {
					if (theActualEnemy.position.x > 21.6f) {
						Destroy(this.transform.parent.gameObject);
					}
				}
				else if (theActualEnemy.position.y > 29.1f) {
					if (theActualEnemy.position.x > 30.4f) {
						Destroy(this.transform.parent.gameObject);
					}
				}
				else if (theActualEnemy.position.y > 22.3f) {
					if (theActualEnemy.position.x > 39.2f) {
						Destroy(this.transform.parent.gameObject);
					}
				}
				else if (theActualEnemy.position.y > 19.1f) {
					if (theActualEnemy.position.x > 40f) {
						Destroy(this.transform.parent.gameObject);
					}
				}
				else if (theActualEnemy.position.y > 13.1f) {
					if (theActualEnemy.position.x > 46.4f) {
						Destroy(this.transform.parent.gameObject);
					}
				}
				else if (theActualEnemy.position.y > 12.3f) {
					if (theActualEnemy.position.x > 43.6f) {
						Destroy(this.transform.parent.gameObject);
					}
				}
			}
			else {
				// For x up to 21, each height band sets a minimum x instead. For example, y 26.5
				// matches the 25.9 test and is removed if x is below 1.6; units at y 12.7 or below
				// are kept.
				if (theActualEnemy.position.y > 31.5f) {
					if (theActualEnemy.position.x < 8f) {
						Destroy(this.transform.parent.gameObject);
					}
				}
				else if (theActualEnemy.position.y > 30.3f) {
					if (theActualEnemy.position.x < 5.6f) {
						Destroy(this.transform.parent.gameObject);
					}
				}
				else if (theActualEnemy.position.y > 28.7f) {
					if (theActualEnemy.position.x < 2.8f) {
						Destroy(this.transform.parent.gameObject);
					}
				}
				else if (theActualEnemy.position.y > 27.5f) {
					if (theActualEnemy.position.x < 6.4f) {
						Destroy(this.transform.parent.gameObject);
					}
				}
				else if (theActualEnemy.position.y > 25.9f) {
					if (theActualEnemy.position.x < 1.6f) {
						Destroy(this.transform.parent.gameObject);
					}
				}
				else if (theActualEnemy.position.y > 24.4f) {
					if (theActualEnemy.position.x < 0) {
						Destroy(this.transform.parent.gameObject);
					}
				}
				else if (theActualEnemy.position.y > 13.9f) {
					if (theActualEnemy.position.x < 2.4f) {
						Destroy(this.transform.parent.gameObject);
					}
				}
				else if (theActualEnemy.position.y > 12.7f) {
					if (theActualEnemy.position.x < 6f) {
						Destroy(this.transform.parent.gameObject);
					}
				}
			}
		}

		// Every level except Prolog2 places the sprite at depth -0.01; Prolog2 uses depth 1.
		if (GameManager.Instance.currentLevel != "Prolog2") {
			theActualEnemy.position = new Vector3(theActualEnemy.position.x, theActualEnemy.position.y, -0.01f);

			if (GameManager.Instance.currentLevel == "JovialinaS" || GameManager.Instance.currentLevel == "StreamantinS" || 
			    GameManager.Instance.currentLevel == "PitchonumS" || GameManager.Instance.currentLevel == "CongenitarS" || 
			    GameManager.Instance.currentLevel == "LoonatosS") {
				// In these five levels, only units spawned above y 20.3 are raised by 0.05.
				if (theActualEnemy.position.y > 20.3f) {
					theActualEnemy.position = new Vector3(theActualEnemy.position.x, theActualEnemy.position.y + 0.05f, theActualEnemy.position.z);
				}
			}
			else if (GameManager.Instance.currentLevel == "Forest") {
				// The integer Random.Range excludes its upper bound, so FlybotR rolls 1 to 5 and
				// Bat rolls 1 to 10. A roll of 5 lifts the unit by 0.4, giving 1 in 5 and 1 in 10
				// odds. A Bat with x between 43.5 and 44.5 keeps the value 1 and is never lifted.
				if (this.gameObject.tag == "FlybotR" || this.gameObject.tag == "Bat") {

					int batMovingChance = 1;
				
					if (this.gameObject.tag == "FlybotR") {
						batMovingChance = Random.Range(1, 6);
					}
					else {
						if (theActualEnemy.position.x < 43.5f || theActualEnemy.position.x > 44.5f) {
							batMovingChance = Random.Range(1, 11);
						}
					}

					if (batMovingChance == 5) {
						theActualEnemy.position = new Vector3(theActualEnemy.position.x, theActualEnemy.position.y + 0.4f, -0.01f);
					}
				}
			}
		}
		else {
			theActualEnemy.position = new Vector3(theActualEnemy.position.x, theActualEnemy.position.y, 1);
		}
		unitStartPositionX = theActualEnemy.position.x;
	
		// The tag branches are chained, so only the first match applies. Bosses get fixed left and
		// right x bounds here; most other units keep the defaults.
		if (this.gameObject.tag == "Roudy") {
			health = 2;
			damage = 1;
			velocity = 0.25f;
			pushBack = 0.25f;
			pushPlayerBack = 0.3f;

			// Roudy starts on the ground only in Prolog. Anywhere else it stays off the ground,
			// and TimeTillEnemyActivated removes ground-type units that are still off the ground
			// after its first wait.
			if (GameManager.Instance.currentLevel == "Prolog") {
				enemyOnGround = true;
			}
		}
		else if (this.gameObject.tag == "Security") {
			health = 3;
			damage = 2;
			velocity = 0.25f;
			pushBack = 0.2f;
			pushPlayerBack = 0.3f;
			// Security starts on the ground only while keySewer is false.
			if (!GameManager.Instance.keySewer) {
				enemyOnGround = true;
			}
		}
		else if (this.gameObject.tag == "Ninja") {
			health = 5;
			damage = 2;
			velocity = 0.25f;
			pushBack = 0.15f;
			pushPlayerBack = 0.3f;
		}
		else if (this.gameObject.tag == "Samurai") {
			health = 1;
			damage = 3;
			velocity = 0.25f;
			pushBack = 0.0f;
			pushPlayerBack = 0.4f;
		}
		else if (this.gameObject.tag == "Bat") {
			health = 1;
			damage = 1;
			velocity = 0.5f;
			pushBack = 0.0f;
			pushPlayerBack = 0.3f;
			if (GameManager.Instance.currentLevel == "CastleBoss") {
				positionLeftX = 22.6f;
				positionRightX = 25.8f;
			}
		}
		else if (this.gameObject.tag == "Seahorse") {
			health = 2;
			damage = 0;
			pushBack = 0.08f;
			pushPlayerBack = 0.15f;
			// In Water the seahorse deals no damage and moves at 0.1; in other levels it moves at
			// 0.25 and deals 1.
			if (GameManager.Instance.currentLevel == "Water") {
				velocity = 0.1f;
			}
			else {
				velocity = 0.25f;	
				damage = 1;
			}
		}
		else if (this.gameObject.tag == "Fish") {
			health = 1;
			damage = 1;
			velocity = 0.35f;
			pushBack = 0.1f;
			pushPlayerBack = 0.0f;
		}
		else if (this.gameObject.tag == "Dog") {
			health = 2;
			damage = 1;
			velocity = 0.8f;
			pushBack = 0.2f;
			pushPlayerBack = 0.35f;
			
			// On LabBoss the dog gets depth -0.009 instead of -0.01, higher stats, the boss-area x
			// bounds, and an on-ground start.
			if (GameManager.Instance.currentLevel == "LabBoss") {
				unitStartPositionY = theActualEnemy.position.y;
				theActualEnemy.position = new Vector3(theActualEnemy.position.x, theActualEnemy.position.y, -0.009f);
		
				health = 5;
				damage = 2;
				positionLeftX = 22.45f;
				positionRightX = 25.95f;
				enemyOnGround = true;
			}
		}
		else if (this.gameObject.tag == "FlybotP" || this.gameObject.tag == "FlybotR" || this.gameObject.tag == "FlybotT" ||
		         this.gameObject.tag == "FlybotC") {

			// The final else branch covers FlybotC: 20 health, 5 damage and a speed of 0.01.
			if (this.gameObject.tag == "FlybotP") {
				health = 4;
				damage = 0;
				velocity = 0.25f;
				pushBack = 0.25f;
				pushPlayerBack = 0.3f;
				flyStartPosY = theActualEnemy.position.y;
			}
			else if (this.gameObject.tag == "FlybotT") {
				health = 1;
				damage = 0;
				velocity = 0.25f;
				pushBack = 0.0f;
				pushPlayerBack = 0.0f;
			}
			else if (this.gameObject.tag == "FlybotR") {
				health = 1;
				damage = 0;
				velocity = 1.0f;
				pushBack = 0.0f;
				pushPlayerBack = 0.15f;
				if (GameManager.Instance.currentLevel == "SkyTower") {
					positionLeftX = 18f;
					positionRightX = 32f;
				}
			}
			else {
				health = 20;
				damage = 5;
				velocity = 0.01f;
				pushBack = 0.0f;
				pushPlayerBack = 0.3f;
				positionLeftX = 22.8f;
				positionRightX = 25.6f;
			}

			// On these three boss levels, every flybot variant records its starting height.
			if (GameManager.Instance.currentLevel == "Warehouse2Boss" || GameManager.Instance.currentLevel == "LabBoss" ||
			    GameManager.Instance.currentLevel == "SkyShipBoss") {
				unitStartPositionY = theActualEnemy.position.y; 
			}
		}
		else if (this.gameObject.tag == "Tank") {
			health = 3;
			damage = 1;
			velocity = 0.25f;
			pushBack = 0.1f;
			pushPlayerBack = 0.3f;
			positionLeftX = 0.2f;
			positionRightX = 50.6f;
		}
		else if (this.gameObject.tag == "Tank2") {
			health = 2;
			damage = 0;
			velocity = 0.3f;
			pushBack = 0.2f;
			pushPlayerBack = 0.3f;
			if (GameManager.Instance.currentLevel == "LabBoss") {
				unitStartPositionY = theActualEnemy.position.y; 
				positionLeftX = 22.4f;
				positionRightX = 26.0f;
				enemyOnGround = true;
			}
			else {
				tankOnGround = true;
			}
		}
		else if (this.gameObject.tag == "BossPolice") {
			// A boss whose defeated flag is set is destroyed. Because Destroy is deferred, a
			// defeated BossPolice still reaches the HUD block below with health left at 0.
			if (GameManager.Instance.bossPoliceDefeated) {
				Destroy(this.transform.parent.gameObject);
			}
			else {
				health = 12;
				damage = 3;
				velocity = 0.25f;		
				pushBack = 0.15f;
				pushPlayerBack = 0.4f;
				positionLeftX = 22.5f;
				positionRightX = 26f;
			}
		}
		else if (this.gameObject.tag == "BossTank") {
			if (GameManager.Instance.bossTankDefeated) {
				Destroy(this.transform.parent.gameObject);
			}
			else {
				health = 1;
				damage = 2;
				velocity = 0.25f;
				pushBack = 0.0f;
				pushPlayerBack = 0.4f;
				headingToLeft = true;
				positionLeftX = 25f;
				positionRightX = 25.8f;
			}
		}
		else if (this.gameObject.tag == "BossSeahorse") {
			if (GameManager.Instance.bossSeahorseDefeated) {
				Destroy(this.transform.parent.gameObject);
			}
			else {
				health = 17;
				damage = 2;
				velocity = 0.25f;
				pushBack = 0.1f;
				pushPlayerBack = 0.4f;
				unitOnScreen = true;
				positionLeftX = 21.15f;
				positionRightX = 20f;
			}
		}
		else if (this.gameObject.tag == "BossBat") {
			health = 12;
			damage = 4;
			velocity = 0.5f;
			pushBack = 0.0f;
			pushPlayerBack = 0.4f;
			flyStartPosY = theActualEnemy.position.y;
			positionLeftX = 22.6f;
			positionRightX = 25.8f;
			frontActive = true;
		}
		else if (this.gameObject.tag == "BossGargoyle") {
			// The defeated flag depends on the level: SkyTowerBoss checks gargoyle 3 and CaveBoss
			// checks gargoyle 2. On any other level this test never removes the gargoyle.
			if ((GameManager.Instance.bossGargoyle3Defeated && GameManager.Instance.currentLevel == "SkyTowerBoss") ||
			    (GameManager.Instance.bossGargoyle2Defeated && GameManager.Instance.currentLevel == "CaveBoss")) {
				Destroy(this.transform.parent.gameObject);
			}
			else {
				if (GameManager.Instance.currentLevel == "SkyTowerBoss") {
					health = 20;
					velocity = 0.5f;
					gargoyleGroundPosY = 20.04f;
				}
				else {
					health = 15;
					velocity = 0.35f;
				}
				damage = 3;
				pushBack = 0.1f;
				pushPlayerBack = 0.5f;
				if (GameManager.Instance.currentLevel != "CaveBoss") {
					positionLeftX = 22.5f;
					positionRightX = 25.9f;
				}
				else {
					positionLeftX = 22.4f;
					positionRightX = 25.6f;
				}

				// On Prolog2, spawning the gargoyle also sets the shared ninjaInvisible flag.
				if (GameManager.Instance.currentLevel == "Prolog2") {
					GameManager.Instance.ninjaInvisible = true;
				}
			}
		}
		else if (this.gameObject.tag == "BossNinja") {
			health = 30;
			damage = 3;
			velocity = 0.25f;			
			pushBack = 0.1f;
			pushPlayerBack = 0.45f;
			positionLeftX = 22.4f;
			positionRightX = 26f;
			frontActive = true;
			frontActivated = true;
			// BossNinja starts with both front flags set and clears the shared dividedBats flag.
			GameManager.Instance.dividedBats = false;
		}
		else if (this.gameObject.tag == "BossScientist") {
			// The scientist is removed once it has been defeated. It is also removed on WaterBoss
			// once the seahorse is beaten, and on Warehouse2Boss once the tank is beaten.
			if (GameManager.Instance.bossScientistDefeated || 
			    (GameManager.Instance.bossSeahorseDefeated && GameManager.Instance.currentLevel == "WaterBoss") || 
			    (GameManager.Instance.bossTankDefeated && GameManager.Instance.currentLevel == "Warehouse2Boss")) {
				Destroy(this.transform.parent.gameObject);
			}
			else {
				if (GameManager.Instance.currentLevel == "Warehouse2Boss") {
					// On Warehouse2Boss the scientist starts with enemyGotHit cleared and 10
					// health.
					enemyGotHit = false;
					health = 10;
				}
				else if (GameManager.Instance.currentLevel == "SkyShipBoss") {
					health = 15;
				}
				damage = 3;
				velocity = 0.25f;
				pushBack = 0.15f;
				pushPlayerBack = 0.4f;
				positionLeftX = 22.3f;
				positionRightX = 26.1f;
			}
		}

		// Updating boss HUD
		if (this.gameObject.tag == "BossPolice" || this.gameObject.tag == "BossGargoyle" || 
		    (this.gameObject.tag == "BossScientist" && GameManager.Instance.currentLevel != "WaterBoss") || 
		    this.gameObject.tag == "BossNinja" || this.gameObject.tag == "BossSeahorse") {

			// Only the listed bosses publish health: BossTank and BossBat never do, and the
			// scientist does not on WaterBoss. Prolog2 and SkyShipBoss store the value but skip
			// the HUD refresh.
			GameManager.Instance.currentBossHealth = health;
			if (GameManager.Instance.currentLevel != "Prolog2" && GameManager.Instance.currentLevel != "SkyShipBoss") {
				GameManager.Instance.HUDBossHealth();
			}
		}

		// Both coroutines start from Awake. ReactivateRange begins with attackingRangeActivated
		// already set to true.
		attackingRangeActivated = true;
		StartCoroutine (ReactivateRange ());
		StartCoroutine (TimeTillEnemyActivated());
	}

	// Use this for initialization
	void Start () {

		// The health threshold is rolled only for CaveBoss units.
		if (GameManager.Instance.currentLevel == "CaveBoss") {
			healthLeaving = Random.Range(3, 5);
		}
		
		// The spawn clip plays on every level except the eight listed boss levels. It also plays
		// on SkyShipBoss for a FlybotR while scientistTypesActivateNumber is below 0. Boss levels
		// otherwise take the idle path.
		if ((GameManager.Instance.currentLevel != "Prolog2" && GameManager.Instance.currentLevel != "Warehouse2Boss" &&
		     GameManager.Instance.currentLevel != "LabBoss" && GameManager.Instance.currentLevel != "SkyShipBoss" && 
		     GameManager.Instance.currentLevel != "SkyTowerBoss" && GameManager.Instance.currentLevel != "CastleBoss" && 
		     GameManager.Instance.currentLevel != "CaveBoss" && GameManager.Instance.currentLevel != "WaterBoss") ||
		    (GameManager.Instance.currentLevel == "SkyShipBoss" && this.gameObject.tag == "FlybotR" && GameManager.Instance.scientistTypesActivateNumber < 0)) {

			if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x) {
				// The unit spawns facing left when the player is to its left; otherwise it keeps
				// its current rotation.
				theActualEnemy.eulerAngles = leftFlip;
			}

			enemySprite.Play(spawnAnim);
			// When the spawn clip finishes, SpawnCompleteDelegate takes over.
			enemySprite.AnimationCompleted = SpawnCompleteDelegate;
		}
		else {
			if (this.gameObject.tag == "BossPolice") {
				// BossPolice sets the shared tank count to 6 and the transporter count to 0, then
				// idles with the left-facing clip.
				GameManager.Instance.tanksOnScreen = 6;
				GameManager.Instance.transportersOnScreen = 0;
				enemySprite.Play(idleLAnim);					
			}
			else {	
				enemySprite.Play(idleAnim);
			}
			// Clearing the callback stops any earlier completion handler from firing on the boss
			// idle clip. BossArea is not called on Prolog2.
			enemySprite.AnimationCompleted = null;

			if (GameManager.Instance.currentLevel != "Prolog2") {
				BossArea();
			}
		}
	}

	/// <summary>
	/// Chooses the unit's heading from the player's x position. When both x values are equal, the
	/// unit heads left. The Colossus raptor on SkyShipBoss only idles; every other unit becomes
	/// hittable and passes control to PauseAndThink.
	/// </summary>
	private void SpawnCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {

		if (GameManager.Instance.playerCurrentPosition.x > theActualEnemy.position.x) {
			headingToLeft = false;
		}
		else {
			headingToLeft = true;
		}

		if (GameManager.Instance.currentLevel == "SkyShipBoss" && this.gameObject.tag == "FlybotR" && GameManager.Instance.scientistTypesActivateNumber < 0) {
			enemySprite.Play(idleAnim);
			enemySprite.AnimationCompleted = null;
		}
		else {
			enemyGotHit = false;
			PauseAndThink();
		}
	}

	/// <summary>
	/// Waits 0.01 s, then checks ground-type tags. A unit still off the ground is destroyed, unless
	/// it is a Dog while securityDog is set. That dog is moved to securityDogPosX, marked on the
	/// ground, and given a fresh run of this coroutine; the current run then ends. The fresh run
	/// passes the check, clears securityDog, and activates the dog.
	/// </summary>
	private IEnumerator TimeTillEnemyActivated() {	

		yield return new WaitForSeconds (0.01f);

		if (!enemyOnGround) {
			if (this.gameObject.tag == "Roudy" || this.gameObject.tag == "Security" || 
			    this.gameObject.tag == "Ninja" || this.gameObject.tag == "Dog" || this.gameObject.tag == "Tank" || this.gameObject.tag == "Tank2") {

				if (this.gameObject.tag != "Dog" || (this.gameObject.tag == "Dog" && !GameManager.Instance.securityDog)) {
					Destroy(this.transform.parent.gameObject);
				}
				else {
					theActualEnemy.position = new Vector3(GameManager.Instance.securityDogPosX, theActualEnemy.position.y, theActualEnemy.position.z);
					enemyOnGround = true;
					StartCoroutine (TimeTillEnemyActivated());
				}
				yield break;
			}
		}

		// On SkyShipBoss, a FlybotR placed between x 22.5 and 25.9 waits a further 0.6 s. It then
		// becomes the Colossus raptor, is made hittable, and spawns through
		// SpawnFlybotRaptorColossus.
		if (GameManager.Instance.currentLevel == "SkyShipBoss" && this.gameObject.tag == "FlybotR" && GameManager.Instance.scientistTypesActivateNumber < 0) {

			if (theActualEnemy.position.x > 22.5f && theActualEnemy.position.x < 25.9f) {
				yield return new WaitForSeconds (0.6f);

				raptorByColossus = true;
				enemyGotHit = false;
				SpawnFlybotRaptorColossus();
			}
		}

		// The unit becomes active about 0.11 s after Awake, or about 0.71 s for the Colossus
		// raptor.
		yield return new WaitForSeconds (0.1f);

		if (this.gameObject.tag == "Dog") {
			if (GameManager.Instance.securityDog) {
				GameManager.Instance.securityDog = false;
			}
		}
	
		enemyActivated = true;
	}

	/// <summary>
	/// Compares GameManager's game mode with pausedGame every frame, so Pause runs once on entering
	/// the paused mode and UnPause runs once on leaving it.
	/// </summary>
	private void Update() {
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused) {
			if (!pausedGame) {
				pausedGame = true;
				Pause();
			}
		}
		else {
			if (pausedGame) {
				pausedGame = false;
				UnPause();
			}
		}
	}

	/// <summary>
	/// Only for the SkyShipBoss scientist, after flybotCDefeated is set and while defenderNumber is
	/// nonzero. It copies its position into the shared playerOnIceSkyWallPosX and
	/// playerOnIceSkyWallPosY fields. It also sets scientistHeadingToLeft from the player's side;
	/// when both x values are equal, the flag is false.
	/// </summary>
	private void FixedUpdate () {

		if (GameManager.Instance.currentLevel == "SkyShipBoss" && this.gameObject.tag == "BossScientist" &&
		    GameManager.Instance.flybotCDefeated) {
			if (GameManager.Instance.defenderNumber != 0) {
				GameManager.Instance.playerOnIceSkyWallPosX = theActualEnemy.position.x;
				GameManager.Instance.playerOnIceSkyWallPosY = theActualEnemy.position.y;
				
				if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x) {
					GameManager.Instance.scientistHeadingToLeft = true;
				}
				else {
					GameManager.Instance.scientistHeadingToLeft = false;
				}
			}
		}
	}
}
