/*
 * Drives a single projectile: either a shot fired by the player on layer 10, which becomes a fire,
 * earth or ice flame from GameManager flags, or an enemy projectile (ninja star, fire flame or
 * ground fire). Awake fixes the object's tag and name, and Start places the sprite and launches a
 * linear iTween toward destinationX. OnTriggerEnter then chooses to ignore, splash, freeze or
 * destroy by comparing layers, tags, names and the current level. Update polls the game mode and
 * calls Pause or UnPause once per change, and these rebuild the animation and tween from the
 * stored flags. Most ends run through a completion callback that destroys the parent object.
 */
using System.Collections;
using UnityEngine;

public class FireballControl : MonoBehaviour 
{
	public AudioClip splashSound;
	public AudioClip iceSound;
	public AudioClip unfreezeSound;
	/// <summary>
	/// Overwritten in Awake with the transform of the first tk2dSpriteAnimator found in this object
	/// or its children; all movement and repositioning act on this transform.
	/// </summary>
	public Transform theActualStorey;
	private tk2dSpriteAnimator storeySprite;
	public Transform patrolPointStart;
	private Patrolpoint ppStart;
	public Transform patrolPointEnd;
	private Patrolpoint ppEnd;
	private float startingPositionX;
	private float startingPositionY;
	/// <summary>
	/// Facing left is a 180 degree turn about Y, which mirrors the sprite; rightFlip restores zero
	/// rotation.
	/// </summary>
	public Vector3 leftFlip = new Vector3(0f, 180f, 0f);
	public Vector3 rightFlip = Vector3.zero;
	private float walkSpeed = 1.7f;
	private bool fireballAttacking;
	/// <summary>
	/// Set once a hit is handled. After that, every later trigger returns early, and Pause and
	/// UnPause leave the object alone while the splash animation finishes.
	/// </summary>
	private bool splashFlame;
	/// <summary>
	/// True while a fire flame is frozen by an ice flame and falling to the ground; UnPause
	/// restarts that fall instead of the walk.
	/// </summary>
	private bool flameToIce;
	/// <summary>
	/// Remembers the launch direction so that UnPause can tween toward the same destinationX from
	/// wherever the pause stopped it.
	/// </summary>
	private bool headingToStart;
	private float destinationX;
	/// <summary>
	/// Horizontal travel from the spawn point: 4 units for player shots, set to 7.5 in Start for
	/// enemy stars and flames.
	/// </summary>
	private float storeyDistance = 4f;
	/// <summary>
	/// Last pause state seen by Update, so that Pause and UnPause run only on a change and not on
	/// every frame.
	/// </summary>
	private bool pausedGame;
	public string walkFireAnim = "walkFireAnim";
	public string walkEarthAnim = "walkEarthAnim";
	public string walkIceAnim = "walkIceAnim";
	public string splashFireAnim = "splashFireAnim";
	public string splashEarthAnim = "splashEarthAnim";
	public string splashIceAnim = "splashIceAnim";
	public string idleFireAnim = "idleFireAnim";
	public string idleEarthAnim = "idleEarthAnim";
	public string idleIceAnim = "idleIceAnim";
	public string walkBulletAnim = "walkBulletAnim";
	public string walkBallAnim = "walkBallAnim";
	public string walkLaserAnim = "walkLaserAnim";
	public string walkStarAnim = "walkStarAnim";
	public string idleStarAnim = "idleStarAnim";
	public string walkRocketAnim = "walkRocketAnim";
	public string startAnim = "startAnim";
	public string midAnim = "midAnim";
	public string endAnim = "endAnim";

	private void Awake()
	{
		// The animator may sit on this object or a child; theActualStorey is replaced with its
		// transform.
		storeySprite = GetComponentInChildren<tk2dSpriteAnimator>();
		theActualStorey = storeySprite.gameObject.transform;
		ppStart = patrolPointStart.GetComponent<Patrolpoint>();
		ppEnd = patrolPointEnd.GetComponent<Patrolpoint>();
		theActualStorey.position = new Vector3(theActualStorey.position.x, theActualStorey.position.y, theActualStorey.position.z);
		startingPositionX = theActualStorey.position.x;
		startingPositionY = theActualStorey.position.y;
		// Layer 10 marks the player's shot. Its tag follows the first active flame flag in the
		// order fire, earth, ice, and stays unchanged if none is set. Start and OnTriggerEnter
		// read this tag, so it must be set here, before Start runs.
		if(gameObject.layer == 10)
		{
			name = "Flame";
			if(GameManager.Instance.fireFlameActive)
				gameObject.tag = "FireFlame";
			else if(GameManager.Instance.earthFlameActive)
				gameObject.tag = "EarthFlame";
			else if(GameManager.Instance.iceFlameActive)
				gameObject.tag = "IceFlame";
		}
		else if(gameObject.tag == "NinjaStar")
			name = "NinjaStar";
		else if(gameObject.tag == "FireFlame")
			name = "FireFlame";
	}

	private void Start()
	{
		// Player shot: it spawns 0.13 ahead of the player in the facing direction and 0.055
		// higher. For example, with the player at x 3 facing right it starts at 3.13.
		if(gameObject.layer == 10)
		{
			if(GameManager.Instance.movingLeft)
			{
				theActualStorey.eulerAngles = leftFlip;
				theActualStorey.position = new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.13f, GameManager.Instance.playerCurrentPosition.y + 0.055f, theActualStorey.position.z);
			}
			else
				theActualStorey.position = new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.13f, GameManager.Instance.playerCurrentPosition.y + 0.055f, theActualStorey.position.z);
			// Earth or ice needs both its active flag and its second flag; otherwise the shot
			// falls back to a fire flame.
			if(GameManager.Instance.earthFlameActive && GameManager.Instance.earthFlame)
			{
				storeySprite.Play(walkEarthAnim);
				storeySprite.AnimationCompleted = null;
			}
			else if(GameManager.Instance.iceFlameActive && GameManager.Instance.iceFlame)
			{
				storeySprite.Play(walkIceAnim);
				storeySprite.AnimationCompleted = null;
			}
			else
			{
				storeySprite.Play(walkFireAnim);
				storeySprite.AnimationCompleted = null;
				// Up2 makes the flame 1.5 times larger and spawns it 0.14 ahead. With neither
				// upgrade flag it is halved and spawns 0.1 ahead; with only fireFlameUp the
				// default size and offset stay.
				if(GameManager.Instance.fireFlameUp2)
				{
					transform.localScale *= 1.5f;
					if(GameManager.Instance.movingLeft)
						theActualStorey.position = new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.14f, GameManager.Instance.playerCurrentPosition.y + 0.055f, 0.001f);
					else
						theActualStorey.position = new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.14f, GameManager.Instance.playerCurrentPosition.y + 0.055f, 0.001f);
				}
				else if(!GameManager.Instance.fireFlameUp)
				{
					transform.localScale *= 0.5f;
					if(GameManager.Instance.movingLeft)
						theActualStorey.position = new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.1f, GameManager.Instance.playerCurrentPosition.y + 0.052f, theActualStorey.position.z);
					else
						theActualStorey.position = new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.1f, GameManager.Instance.playerCurrentPosition.y + 0.052f, theActualStorey.position.z);
				}
				// In Water levels a fire flame fizzles at once. It plays the splash animation,
				// which destroys it when finished, and the return skips both the launch tween and
				// the shot cooldown.
				if(GameManager.Instance.currentLevel == "Water" || GameManager.Instance.currentLevel == "WaterBoss")
				{
					if(GameManager.Instance.fireFlameUp2)
					{
						if(GameManager.Instance.movingLeft)
							theActualStorey.position = new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.075f, GameManager.Instance.playerCurrentPosition.y + 0.053f, -0.001f);
						else
							theActualStorey.position = new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.075f, GameManager.Instance.playerCurrentPosition.y + 0.053f, -0.001f);
					}
					else if(GameManager.Instance.fireFlameUp)
					{
						if(GameManager.Instance.movingLeft)
							theActualStorey.position = new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.075f, GameManager.Instance.playerCurrentPosition.y + 0.052f, -0.001f);
						else
							theActualStorey.position = new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.075f, GameManager.Instance.playerCurrentPosition.y + 0.052f, -0.001f);
					}
					storeySprite.Play(splashFireAnim);
					storeySprite.AnimationCompleted = SplashCompleteDelegate;
					return;
				}
			}
			// Travel is relative to the spawn point. With the earlier example, facing right,
			// destinationX = 3.13 + 4 = 7.13, reached at walkSpeed 1.7 in about 2.35 s.
			if(GameManager.Instance.movingLeft)
			{
				headingToStart = true;
				destinationX = theActualStorey.position.x - storeyDistance;
				MoveToPatrolPointStart();
			}
			else
			{
				headingToStart = false;
				destinationX = theActualStorey.position.x + storeyDistance;
				MoveToPatrolPointEnd();
			}
			// Runs only for player shots that were actually launched.
			StartCoroutine(WaitBeforeNextShot());
		}
		else if(gameObject.tag != "GroundFire")
		{
			if(gameObject.tag == "NinjaStar")
			{
				storeySprite.Play(walkStarAnim);
				storeySprite.AnimationCompleted = null;
			}
			else if(gameObject.tag == "FireFlame")
			{
				storeySprite.Play(walkFireAnim);
				storeySprite.AnimationCompleted = null;
			}
			storeyDistance = 7.5f;
			// Enemy projectiles take their direction from a band of transform z. A z between 0.001
			// and 0.003 flies right and a z between 0.004 and 0.006 flies left; any other z starts
			// no tween.
			if(transform.position.z > 0.001f && transform.position.z < 0.003f)
			{
				headingToStart = false;
				destinationX = theActualStorey.position.x + storeyDistance;
				MoveToPatrolPointEnd();
			}
			else if(transform.position.z > 0.004f && transform.position.z < 0.006f)
			{
				headingToStart = true;
				destinationX = theActualStorey.position.x - storeyDistance;
				MoveToPatrolPointStart();
			}
		}
		else
		{
			// Ground fire is brought forward to z -0.1. Outside Castle it is also nudged 0.015 to
			// the right before its start, middle and end animation sequence begins.
			if(GameManager.Instance.currentLevel == "Castle")
				theActualStorey.position = new Vector3(theActualStorey.position.x, theActualStorey.position.y, -0.1f);
			else
				theActualStorey.position = new Vector3(theActualStorey.position.x + 0.015f, theActualStorey.position.y, -0.1f);
			GroundFlameStart();
		}
	}

	private void Update()
	{
		// Pause is detected by polling the game mode every frame rather than by an event.
		if(GameManager.Instance.gameMode == GameManager.GameMode.Paused && !pausedGame)
		{
			pausedGame = true;
			Pause();
		}
		else if(GameManager.Instance.gameMode != GameManager.GameMode.Paused && pausedGame)
		{
			pausedGame = false;
			UnPause();
		}
	}

	/// <summary>
	/// Used as the completion callback of every splash and end animation; it destroys the parent,
	/// which also removes this component.
	/// </summary>
	private void SplashCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		Destroy(transform.parent.gameObject);
	}

	private void OnTriggerEnter(Collider c)
	{
		if(gameObject.layer == 10)
		{
			// Once the player is exiting, shots no longer react to layer 11 objects.
			if(GameManager.Instance.playerExit && c.gameObject.layer == 11)
				return;
			if(GameManager.Instance.currentLevel == "LabBoss" || GameManager.Instance.currentLevel == "SkyShipBoss")
			{
				// In these boss levels a shot left of x 21.2 passes through everything, including
				// walls.
				if(theActualStorey.position.x < 21.2f)
					return;
			}
			// For these enemy tags only the collider named bodyTrigger counts as a hit; any other
			// collider on the same enemy is ignored.
			if(c.gameObject.layer == 11 && c.gameObject.name != "bodyTrigger" && (c.gameObject.tag == "Roudy" || c.gameObject.tag == "Security" || c.gameObject.tag == "Ninja" || c.gameObject.tag == "Samurai" || c.gameObject.tag == "Bat" || c.gameObject.tag == "Seahorse" || c.gameObject.tag == "Fish" || c.gameObject.tag == "Dog" || c.gameObject.tag == "Tank" || c.gameObject.tag == "Tank2" || c.gameObject.tag == "FlybotR" || c.gameObject.tag == "FlybotP" || c.gameObject.tag == "FlybotT" || c.gameObject.tag == "FlybotC" || c.gameObject.tag == "BossNinja" || c.gameObject.tag == "BossScientist" || c.gameObject.tag == "BossGargoyle" || c.gameObject.tag == "BossBat" || c.gameObject.tag == "BossTank" || c.gameObject.tag == "BossSeahorse" || c.gameObject.tag == "BossPolice"))
				return;
			// While ninjaInvisible is set, these targets do not stop the shot. It is moved to z
			// 0.001 and keeps flying.
			if((c.gameObject.tag == "BossNinja" || c.gameObject.tag == "BossGargoyle" || c.gameObject.tag == "FlybotC") && GameManager.Instance.ninjaInvisible)
			{
				theActualStorey.position = new Vector3(theActualStorey.position.x, theActualStorey.position.y, 0.001f);
				return;
			}
			if((GameManager.Instance.currentLevel == "CastleBoss" && c.gameObject.tag == "Bat" || GameManager.Instance.currentLevel == "WaterBoss" && c.gameObject.tag == "Seahorse") && GameManager.Instance.thisBatToNinja)
			{
				theActualStorey.position = new Vector3(theActualStorey.position.x, theActualStorey.position.y, 0.001f);
				return;
			}
			// Shots react to walls on layer 13 other than Platform, to layer 11 objects other than
			// Stalactite, to Spikes and to PoliceDef1; the invisible platform counts only for ice
			// flames.
			if(c.gameObject.layer == 13 && c.gameObject.tag != "Platform" || gameObject.tag == "IceFlame" && c.gameObject.name == "PlatformInvisible" || c.gameObject.layer == 11 && c.gameObject.tag != "Stalactite" || c.gameObject.tag == "Spikes" || c.gameObject.name == "PoliceDef1")
			{
				if(splashFlame)
					return;
				// In two cases the tween keeps running: an ice flame touching DefenseDome, and a
				// fire or earth flame touching spikes outside the Sky level. Neither of these
				// later splashes, so the flame passes through.
				if(c.gameObject.name == "DefenseDome" && gameObject.tag == "IceFlame" || (gameObject.tag == "FireFlame" || gameObject.tag == "EarthFlame") && c.gameObject.tag == "Spikes" && GameManager.Instance.currentLevel != "Sky")
				{
				}
				else
					iTween.Stop(gameObject);
				if(gameObject.tag == "FireFlame")
				{
					if(c.gameObject.layer == 13 || c.gameObject.layer == 11 || c.gameObject.name == "PlatformInvisible" || c.gameObject.name == "PoliceDef1" || c.gameObject.tag == "Spikes" && GameManager.Instance.currentLevel == "Sky")
					{
						if(GameManager.Instance.currentLevel == "Water" || GameManager.Instance.currentLevel == "WaterBoss")
							return;
						// The splash sound plays for walls and for the listed projectile tags; a
						// plain enemy hit splashes without it.
						if(c.gameObject.layer != 11 || c.gameObject.tag == "Brick" || c.gameObject.tag == "Bullet" || c.gameObject.tag == "BulletBig" || c.gameObject.tag == "FireFlame" || c.gameObject.tag == "GroundFire" || c.gameObject.tag == "LaserBeam" || c.gameObject.tag == "NinjaStar" || c.gameObject.tag == "Rocket" || c.gameObject.tag == "Stalactite")
							MusicManager.Instance.StartFX(splashSound);
						splashFlame = true;
						// z -2 brings the splash in front of other sprites. When the struck
						// collider's parent is tagged Dog (outside LabBoss), the splash drops by
						// 0.05.
						theActualStorey.position = new Vector3(theActualStorey.position.x, theActualStorey.position.y, -2f);
						if(c.gameObject.transform.parent.gameObject.tag == "Dog" && GameManager.Instance.currentLevel != "LabBoss")
							theActualStorey.position = new Vector3(theActualStorey.position.x, theActualStorey.position.y - 0.05f, -2f);
						storeySprite.Play(splashFireAnim);
						storeySprite.AnimationCompleted = SplashCompleteDelegate;
					}
				}
				else if(gameObject.tag == "EarthFlame")
				{
					if(c.gameObject.layer == 13 || c.gameObject.layer == 11 || c.gameObject.name == "PlatformInvisible" || c.gameObject.name == "PoliceDef1" || c.gameObject.tag == "Spikes" && GameManager.Instance.currentLevel == "Sky")
					{
						// An earth flame hitting DestroyWall is removed at once with no splash;
						// every other qualifying hit splashes.
						if(c.gameObject.tag != "DestroyWall")
						{
							if(c.gameObject.layer != 11 || c.gameObject.tag == "BossTank" || c.gameObject.tag == "BossNinja" || c.gameObject.tag == "Brick" || c.gameObject.tag == "Bullet" || c.gameObject.tag == "BulletBig" || c.gameObject.tag == "FireFlame" || c.gameObject.tag == "GroundFire" || c.gameObject.tag == "LaserBeam" || c.gameObject.tag == "NinjaStar" || c.gameObject.tag == "Rocket" || c.gameObject.tag == "Stalactite")
								MusicManager.Instance.StartFX(splashSound);
							splashFlame = true;
							theActualStorey.position = new Vector3(theActualStorey.position.x, theActualStorey.position.y, -2f);
							if(c.gameObject.transform.parent.gameObject.tag == "Dog" && GameManager.Instance.currentLevel != "LabBoss")
								theActualStorey.position = new Vector3(theActualStorey.position.x, theActualStorey.position.y - 0.05f, -2f);
							storeySprite.Play(splashEarthAnim);
							storeySprite.AnimationCompleted = SplashCompleteDelegate;
						}
						else
							Destroy(transform.parent.gameObject);
					}
				}
				else if(gameObject.tag == "IceFlame")
				{
					if(c.gameObject.name == "DefenseDome")
						return;
					// An ice flame shatters with the ice sound and vanishes on turrets, spikes
					// outside Sky, the invisible platform, or any layer 11 object not in the
					// projectile list. A layer 11 FireFlame qualifies but plays no sound. Walls,
					// projectiles and Sky spikes give an ice splash instead.
					if(c.gameObject.tag == "Turret" || c.gameObject.tag == "Turret2" || (c.gameObject.tag == "Spikes" && GameManager.Instance.currentLevel != "Sky" || (c.gameObject.name == "PlatformInvisible" || c.gameObject.layer == 11 && c.gameObject.tag != "Brick" && c.gameObject.tag != "Bullet" && c.gameObject.tag != "BulletBig" && c.gameObject.tag != "GroundFire" && c.gameObject.tag != "LaserBeam" && c.gameObject.tag != "NinjaStar" && c.gameObject.tag != "Rocket" && c.gameObject.tag != "Stalactite")))
					{
						if(c.gameObject.tag != "FireFlame")
							MusicManager.Instance.StartFX(iceSound);
						Destroy(transform.parent.gameObject);
					}
					else
					{
						MusicManager.Instance.StartFX(splashSound);
						splashFlame = true;
						theActualStorey.position = new Vector3(theActualStorey.position.x, theActualStorey.position.y, -2f);
						storeySprite.Play(splashIceAnim);
						storeySprite.AnimationCompleted = SplashCompleteDelegate;
					}
				}
			}
		}
		else if(c.gameObject.layer == 13 || c.gameObject.layer == 10)
		{
			// A frozen fire flame that lands on anything in these layers ends early with the
			// unfreeze sound and a short delayed destroy. splashFlame is already true by then, so
			// the return below follows.
			if(flameToIce)
			{
				MusicManager.Instance.StopFX();
				MoveToGroundTopEnded();
			}
			if(splashFlame)
				return;
			// Marking the hit first means each enemy projectile handles one contact only; later
			// triggers return above. Ground fire is therefore harmful only once.
			splashFlame = true;
			iTween.Stop(gameObject);
			if(c.gameObject.tag == "Player")
			{
				// If the player is already hit, no damage is applied. A fire flame splashes,
				// ground fire stays as it is, and anything else is removed.
				if(GameManager.Instance.gotHit)
				{
					if(gameObject.tag == "FireFlame")
					{
						storeySprite.Play(splashFireAnim);
						storeySprite.AnimationCompleted = SplashCompleteDelegate;
					}
					else if(gameObject.tag == "GroundFire")
						return;
					else
						Destroy(transform.parent.gameObject);
					return;
				}
				if(gameObject.tag != "GroundFire")
				{
					theActualStorey.position = new Vector3(theActualStorey.position.x, theActualStorey.position.y, -0.011f);
					// The block succeeds with backDefense, or when the player faces the
					// projectile. For example, a player at x 5 facing left against a projectile at
					// x 4 blocks it, and no damage follows the return.
					if(GameManager.Instance.defending && (GameManager.Instance.backDefense || GameManager.Instance.playerCurrentPosition.x >= transform.position.x && GameManager.Instance.movingLeft || GameManager.Instance.playerCurrentPosition.x < transform.position.x && GameManager.Instance.movingRight))
					{
						if(gameObject.tag == "FireFlame")
						{
							MusicManager.Instance.StartFX(splashSound);
							storeySprite.Play(splashFireAnim);
							storeySprite.AnimationCompleted = SplashCompleteDelegate;
						}
						else
						{
							GameManager.Instance.PlayerDefenseSound();
							Destroy(transform.parent.gameObject);
						}
						return;
					}
					// A player who was defending but failed the check above, or who is airborne
					// with their back to the projectile, loses the defense pose and is flagged to
					// turn around.
					if(GameManager.Instance.defending || !GameManager.Instance.grounded && (GameManager.Instance.playerCurrentPosition.x >= transform.position.x && GameManager.Instance.movingRight || GameManager.Instance.playerCurrentPosition.x < transform.position.x && GameManager.Instance.movingLeft))
					{
						GameManager.Instance.defending = false;
						GameManager.Instance.SwitchButtonsShowDown();
						GameManager.Instance.flipPlayer = true;
					}
				}
				GameManager.Instance.gotHit = true;
				// The player is pushed away from the projectile: to the left when the projectile
				// is at or right of the player's x.
				if(GameManager.Instance.playerCurrentPosition.x <= transform.position.x)
					GameManager.Instance.pushPlayerToLeft = true;
				else
					GameManager.Instance.pushPlayerToLeft = false;
				// Damage is 1 for stars and ground fire, and 2 for fire flames except 1 in Castle.
				// Other tags leave enemyDamageToPlayer at its last value.
				if(gameObject.tag == "NinjaStar" || gameObject.tag == "GroundFire")
					GameManager.Instance.enemyDamageToPlayer = 1;
				else if(gameObject.tag == "FireFlame")
				{
					if(GameManager.Instance.currentLevel == "Castle")
						GameManager.Instance.enemyDamageToPlayer = 1;
					else
						GameManager.Instance.enemyDamageToPlayer = 2;
					MusicManager.Instance.StartFX(splashSound);
					storeySprite.Play(splashFireAnim);
					storeySprite.AnimationCompleted = SplashCompleteDelegate;
				}
				GameManager.Instance.pushPlayerBack = 0.2f;
				GameManager.Instance.PlayerGotHit();
			}
			else
			{
				if(gameObject.tag == "GroundFire")
					return;
				if(gameObject.tag == "FireFlame")
				{
					if(c.gameObject.tag != "IceFlame")
					{
						// In Castle the splash sound plays only within 2.8 units horizontally and
						// 1.6 vertically of the player.
						if(GameManager.Instance.currentLevel != "Castle" || (GameManager.Instance.currentLevel == "Castle" && Mathf.Abs(GameManager.Instance.playerCurrentPosition.x - theActualStorey.position.x) < 2.8f && Mathf.Abs(GameManager.Instance.playerCurrentPosition.y - theActualStorey.position.y) < 1.6f))
							MusicManager.Instance.StartFX(splashSound);
						storeySprite.Play(splashFireAnim);
						storeySprite.AnimationCompleted = SplashCompleteDelegate;
					}
					else
					{
						// An ice flame freezes an enemy fire flame, which then falls to y 0 at
						// speed 0.7 instead of splashing.
						flameToIce = true;
						MusicManager.Instance.StartFX(iceSound);
						storeySprite.Play(idleIceAnim);
						storeySprite.AnimationCompleted = null;
						MoveToGround();
					}
				}
			}
			// Every enemy projectile except fire flames and ground fire, such as a ninja star, is
			// destroyed on any qualifying contact, including after hurting the player.
			if(gameObject.tag != "FireFlame" && gameObject.tag != "GroundFire")
				Destroy(transform.parent.gameObject);
		}
	}

	private void MoveToPatrolPointStart()
	{
		theActualStorey.eulerAngles = leftFlip;
		// iTween calls PutOutOfScreen on this object when the linear move ends, so a shot that
		// reaches destinationX unhindered is destroyed there. Y and z are kept as they are at the
		// call.
		iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(destinationX, theActualStorey.position.y, theActualStorey.position.z), "speed", walkSpeed, "easetype", "linear", "oncomplete", "PutOutOfScreen", "oncompletetarget", gameObject));
	}

	private void MoveToPatrolPointEnd()
	{
		theActualStorey.eulerAngles = rightFlip;
		iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(destinationX, theActualStorey.position.y, theActualStorey.position.z), "speed", walkSpeed, "easetype", "linear", "oncomplete", "PutOutOfScreen", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Invoked by name through the iTween oncomplete message, so renaming it breaks the end of
	/// flight.
	/// </summary>
	private void PutOutOfScreen()
	{
		Destroy(transform.parent.gameObject);
	}

	/// <summary>
	/// Clears fireballAttacking one second after a player shot is launched.
	/// </summary>
	private IEnumerator WaitBeforeNextShot()
	{
		yield return new WaitForSeconds(1f);
		fireballAttacking = false;
	}

	private void GroundFlameStart()
	{
		if(GameManager.Instance.currentLevel == "CastleBoss")
			MusicManager.Instance.StartFX(splashSound);
		storeySprite.Play(startAnim);
		storeySprite.AnimationCompleted = FireGroundStartCompleteDelegate;
	}

	private void FireGroundStartCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		storeySprite.Play(midAnim);
		storeySprite.AnimationCompleted = null;
		StartCoroutine(GroundFlameActive());
	}

	private IEnumerator GroundFlameActive()
	{
		// The middle flame lasts 2 s in Castle, and in CastleBoss when x is strictly between 22.6
		// and 25.8; it lasts 5 s everywhere else. The end animation then destroys it through
		// SplashCompleteDelegate.
		if(GameManager.Instance.currentLevel == "Castle" || (GameManager.Instance.currentLevel == "CastleBoss" && theActualStorey.position.x > 22.6f && theActualStorey.position.x < 25.8f))
			yield return new WaitForSeconds(2f);
		else
			yield return new WaitForSeconds(5f);
		storeySprite.Play(endAnim);
		storeySprite.AnimationCompleted = SplashCompleteDelegate;
	}

	private void MoveToGround()
	{
		// Only y changes, to 0, so a flame frozen at y 1.4 takes 2 s at speed 0.7. Completion
		// calls MoveToGroundTopEnded by name.
		iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(theActualStorey.position.x, 0f, theActualStorey.position.z), "speed", 0.7f, "easetype", "linear", "oncomplete", "MoveToGroundTopEnded", "oncompletetarget", gameObject));
	}

	private void MoveToGroundTopEnded()
	{
		StartCoroutine(FireFlameDelayDestroy());
	}

	private IEnumerator FireFlameDelayDestroy()
	{
		MusicManager.Instance.StartFX(unfreezeSound);
		// The short wait lets the unfreeze sound begin before the object is removed.
		yield return new WaitForSeconds(0.07f);
		Destroy(transform.parent.gameObject);
	}

	private void Pause()
	{
		// Only a projectile still flying normally is frozen. Splashes, ground fire and a frozen
		// flame's fall keep their animations.
		if(!splashFlame && !flameToIce && gameObject.tag != "GroundFire")
		{
			iTween.Stop(theActualStorey.gameObject);
			if(gameObject.tag == "EarthFlame")
				storeySprite.Play(idleEarthAnim);
			else if(gameObject.tag == "IceFlame")
				storeySprite.Play(idleIceAnim);
			else if(gameObject.tag == "FireFlame")
				storeySprite.Play(idleFireAnim);
			else if(gameObject.tag == "NinjaStar")
				storeySprite.Play(idleStarAnim);
			storeySprite.AnimationCompleted = null;
		}
	}

	private void UnPause()
	{
		// Resuming after a pause re-tweens from the current position to the stored target. It uses
		// the same speed, so only the remaining distance is travelled.
		if(flameToIce)
			MoveToGround();
		else if(!splashFlame && gameObject.tag != "GroundFire")
		{
			if(gameObject.tag == "EarthFlame")
				storeySprite.Play(walkEarthAnim);
			else if(gameObject.tag == "IceFlame")
				storeySprite.Play(walkIceAnim);
			else if(gameObject.tag == "FireFlame")
				storeySprite.Play(walkFireAnim);
			else if(gameObject.tag == "NinjaStar")
				storeySprite.Play(walkStarAnim);
			storeySprite.AnimationCompleted = null;
			if(headingToStart)
				MoveToPatrolPointStart();
			else
				MoveToPatrolPointEnd();
		}
	}
}
