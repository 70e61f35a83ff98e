/*
 * Runs the hit handling for every enemy type, which is chosen by the GameObject tag, together with
 * the timed coroutines that clear the enemy's cooldown flags. Hit is the entry point: it faces the
 * enemy toward the player, applies damage according to whether the hit was fire, electric defence,
 * ice or neither, and then either kills the enemy, freezes it, shrinks it or pushes it back.
 * Push-back and boss exit moves chain through iTween "oncomplete" callbacks and tk2d
 * AnimationCompleted delegates, and most chains end in PauseAndThink. State is shared through the
 * GameManager and MusicManager singletons, and the boss health shown on the HUD is copied from
 * this unit's health.
 */
using UnityEngine;
using System.Collections;

public partial class EnemyControl : MonoBehaviour {
	
	/// <summary>
	/// Waits, then clears frontActivated so the front attack can run again. A defending
	/// BossGargoyle or FlybotP always waits 5s. BossBat waits 5s or 10s at even odds, because
	/// Random.Range(1,3) returns only 1 or 2. Other units wait 5s, 7s or 9s on insane, hard or
	/// normal.
	/// </summary>
	private IEnumerator ReactivateFront()
	{
		if(enemyDefendingActive && (gameObject.tag == "BossGargoyle" || gameObject.tag == "FlybotP"))
		{
			yield return new WaitForSeconds(5f);
		}
		else
		{
			if(gameObject.tag == "BossBat")
			{
				int reactivateTime=Random.Range(1,3);
				if(reactivateTime == 1)
				{
					yield return new WaitForSeconds(5f);
				}
				else
				{
					yield return new WaitForSeconds(10f);
				}
			}
			else
			{
				if(GameManager.Instance.insane == true)
				{
					yield return new WaitForSeconds(5f);
				}
				else if(GameManager.Instance.hard == true)
				{
					yield return new WaitForSeconds(7f);
				}
				else
				{
					yield return new WaitForSeconds(9f);
				}
			}
		}
		frontActivated=false;
	}
	
	/// <summary>
	/// Waits 2s for BossScientist, 6s on insane or for BossNinja, 8s on hard and 10s otherwise,
	/// then ends the defending state.
	/// </summary>
	private IEnumerator ReactivateDefending()
	{
		if(gameObject.tag == "BossScientist")
		{
			yield return new WaitForSeconds(2f);
		}
		else if(GameManager.Instance.insane == true || gameObject.tag == "BossNinja")
		{
			yield return new WaitForSeconds(6f);
		}
		else if(GameManager.Instance.hard == true)
		{
			yield return new WaitForSeconds(8f);
		}
		else
		{
			yield return new WaitForSeconds(10f);
		}
		// The scientist stays in defence while GameManager.ninjaInvisible is true, and that flag
		// is set in EnemyPushedBack.
		if(gameObject.tag == "BossScientist")
		{
			if(GameManager.Instance.ninjaInvisible == false)
			{
				enemyDefendingActive=false;
			}
		}
		else
		{
			enemyDefendingActive=false;
		}
	}

	/// <summary>
	/// Waits, then clears attackingRangeActivated so the ranged attack can be used again.
	/// </summary>
	private IEnumerator ReactivateRange()
	{
		if(enemyActivated)
		{
			if(gameObject.tag != "BossScientist" && gameObject.tag != "BossSeahorse" && gameObject.tag != "Seahorse" && gameObject.tag != "FlybotR" && gameObject.tag != "BossTank")
			{
				// Random.Range(1,4) returns 1 to 3, so the wait is 4 to 6s on insane, 7 to 9s on
				// hard and 9 to 11s on normal.
				int reactivateTime=Random.Range(1,4);
				if(GameManager.Instance.insane == true)
				{
					yield return new WaitForSeconds(3f + reactivateTime);
				}
				else if(GameManager.Instance.hard == true)
				{
					yield return new WaitForSeconds(6f + reactivateTime);
				}
				else
				{
					yield return new WaitForSeconds(8f + reactivateTime);
				}
			}
			else
			{
				// Of the tags excluded above, Seahorse, FlybotR and BossTank wait 3.5s, and
				// BossScientist and BossSeahorse wait 1.5s.
				if(gameObject.tag != "BossScientist" && gameObject.tag != "BossSeahorse")
				{
					yield return new WaitForSeconds(3.5f);
				}
				else
				{
					yield return new WaitForSeconds(1.5f);
				}
			}
		}
		else
		{
			// An enemy that is not activated yet gets a flat 2s wait.
			yield return new WaitForSeconds(2f);
		}
		attackingRangeActivated=false;
	}
	
	/// <summary>
	/// Waits 12s, 20s or 28s on insane, hard or normal, then allows the special attack again.
	/// </summary>
	private IEnumerator ReactivateSpecial()
	{
		if(GameManager.Instance.insane == true)
		{
			yield return new WaitForSeconds(12f);
		}
		else if(GameManager.Instance.hard == true)
		{
			yield return new WaitForSeconds(20f);
		}
		else
		{
			yield return new WaitForSeconds(28f);
		}
		attackingSpecialActivated=false;
	}
	
	/// <summary>
	/// bossUnfroze is set in Hit when a frozen boss is struck, and while it is set DefrostingUnit
	/// skips its thaw step.
	/// </summary>
	private IEnumerator ReactivateBossUnfroze()
	{
		yield return new WaitForSeconds(4.7f);
		bossUnfroze=false;
	}
	
	/// <summary>
	/// Polls every 2s by starting a fresh copy of itself until scientistIsTyping goes false. Only
	/// one copy is waiting at any time.
	/// </summary>
	private IEnumerator CheckWhenFinishedTyping()
	{
		yield return new WaitForSeconds(2f);
		if(scientistIsTyping == true)
		{
			StartCoroutine(CheckWhenFinishedTyping());
		}
		else
		{
			GameManager.Instance.scientistLeft=false;
			// The scientist flies only while the boss is alive with health from 1 to 16.
			if(GameManager.Instance.currentBossHealth > 0)
			{
				if(GameManager.Instance.currentBossHealth < 17)
				{
					ScientistFlies();
				}
			}
		}
	}
	
	/// <summary>
	/// On WaterBoss this plays the laser sound after 1s and starts the silo 0.5s later. On
	/// CastleBoss it plays only the sound. Other levels do nothing.
	/// </summary>
	private IEnumerator SiloHoly()
	{
		if(GameManager.Instance.currentLevel == "WaterBoss")
		{
			yield return new WaitForSeconds(1f);
			MusicManager.Instance.StartFX(drLaserSound);
			yield return new WaitForSeconds(0.5f);
			GameManager.Instance.Silo();
		}
		else if(GameManager.Instance.currentLevel == "CastleBoss")
		{
			yield return new WaitForSeconds(0.05f);
			MusicManager.Instance.StartFX(drLaserSound);
		}
	}
	
	/// <summary>
	/// The caller sets the hitBy flags and elecDefenseAttack before starting this. enemyGotHit and
	/// gotHitReset are set first so other code sees that the unit is busy reacting to the hit.
	/// </summary>
	private IEnumerator Hit()
	{
		enemyGotHit=true;
		gotHitReset=true;
		// && binds tighter than ||, so the current tween is stopped for any tag not in the first
		// list. Listed tags keep moving unless one of the later cases matches, for example an
		// airborne Tank2 hit by anything except ice.
		if(gameObject.tag != "FlybotR" && gameObject.tag != "FlybotT" && gameObject.tag != "FlybotC" && gameObject.tag != "Bat" && gameObject.tag != "BossBat" && gameObject.tag != "Samurai" && gameObject.tag != "BossTank" && gameObject.tag != "BossGargoyle" && gameObject.tag != "BossNinja" && gameObject.tag != "Tank2" || (gameObject.tag == "Tank2" && tankOnGround == true) || (gameObject.tag == "Tank2" && tankOnGround == false && hitByIceFlame == false) || (gameObject.tag == "BossGargoyle" && hitByEarthFlame == true) || ((gameObject.tag == "BossGargoyle" || gameObject.tag == "BossTank" || gameObject.tag == "BossNinja") && hitByFireFlame == true) || ((gameObject.tag == "FlybotR" || gameObject.tag == "Bat" || gameObject.tag == "Samurai") && hitByIceFlame == true))
		{
			iTween.Stop(gameObject);
		}
		
		// Turns to face the player before taking damage. The tags excluded here keep their facing,
		// except a grounded Tank2 and the scientist on SkyShipBoss.
		if(gameObject.tag != "FlybotR" && gameObject.tag != "FlybotT" && gameObject.tag != "FlybotC" && gameObject.tag != "Bat" && gameObject.tag != "BossBat" && gameObject.tag != "BossTank" && gameObject.tag != "BossSeahorse" && gameObject.tag != "Tank2" && gameObject.tag != "BossScientist" || (gameObject.tag == "Tank2" && tankOnGround == true) || (gameObject.tag == "BossScientist" && GameManager.Instance.currentLevel == "SkyShipBoss"))
		{
			//check for flip
			if(GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x)
			{
				if(headingToLeft == true)
				{
					// BossPolice has separate idle clips for each side, so its idle animation is
					// restarted whenever it turns.
					if(gameObject.tag == "BossPolice")
					{
						enemySprite.Play(idleAnim);
						enemySprite.AnimationCompleted = null;
					}
					headingToLeft=false;
					theActualEnemy.eulerAngles = rightFlip;
				}
			}
			else
			{
				if(headingToLeft == false)
				{
					if(gameObject.tag == "BossPolice")
					{
						enemySprite.Play(idleLAnim);
						enemySprite.AnimationCompleted = null;
					}
					headingToLeft=true;
					theActualEnemy.eulerAngles = leftFlip;
				}
			}
		}
		
		if(gameObject.tag == "Dog")
		{
			dogFishTakesDistance=false;
		}
		
		// Electric defence is handled before fire, and the flag is cleared once it has been used.
		if(hitByFireFlame == true || elecDefenseAttack == true)
		{
			if(elecDefenseAttack == true)
			{
				elecDefenseAttack=false;
				if(gameObject.tag == "Roudy" || gameObject.tag == "Security" || gameObject.tag == "Ninja")
				{
					health -= 1;
				}
				else if(gameObject.tag == "Dog" || gameObject.tag == "Bat" || gameObject.tag == "Tank" || gameObject.tag == "Tank2" || gameObject.tag == "FlybotR" || gameObject.tag == "FlybotP")
				{
					// An airborne Tank2 killed by electric defence also has its movement tween
					// stopped.
					if(gameObject.tag == "Tank2" && tankOnGround == false)
					{
						iTween.Stop(gameObject);
					}
					health=0;
				}
			}
			else if(gameObject.tag == "BossTank")
			{
				// BossTank has no health here: its scale works as the health. Each hit above 1.2
				// shrinks it one step, using localScale.x against absolute thresholds and
				// bossUnitBaseScale for the new size. For example, an x of 1.7 matches "> 1.5" and
				// becomes base × 1.33. At 1.2 or below but above 0.9 it dies.
				if(transform.localScale.x > 1.2f)
				{
					MusicManager.Instance.StartFX(hitSound);
					if(transform.localScale.x > 1.8f)
					{
						enemySprite.Play(resizeAnim);
						enemySprite.AnimationCompleted = null;
						yield return new WaitForSeconds(1.5f);
						transform.localScale = bossUnitBaseScale * 1.66f;
						// After shrinking, the tank grows back at once through UpSizeBossTank
						// unless the scientist has left or has just been unfrozen, and in those
						// cases it goes straight to PauseAndThink.
						if(GameManager.Instance.scientistLeft == false)
						{
							enemySprite.Play(idleAnim);
							enemySprite.AnimationCompleted = null;
							if(GameManager.Instance.tankUpAfterScientistDefroze == false)
							{
								StartCoroutine(UpSizeBossTank());
							}
							else
							{
								PauseAndThink();
							}
						}
						else
						{
							PauseAndThink();
						}
					}
					else if(transform.localScale.x > 1.5f)
					{
						enemySprite.Play(resizeAnim);
						enemySprite.AnimationCompleted = null;
						yield return new WaitForSeconds(1.5f);
						transform.localScale = bossUnitBaseScale * 1.33f;
						if(GameManager.Instance.scientistLeft == false)
						{
							enemySprite.Play(idleAnim);
							enemySprite.AnimationCompleted = null;
							if(GameManager.Instance.tankUpAfterScientistDefroze == false)
							{
								StartCoroutine(UpSizeBossTank());
							}
							else
							{
								PauseAndThink();
							}
						}
						else
						{
							PauseAndThink();
						}
					}
					else if(transform.localScale.x > 1.2f)
					{
						enemySprite.Play(resizeAnim);
						enemySprite.AnimationCompleted = null;
						yield return new WaitForSeconds(1.5f);
						transform.localScale = bossUnitBaseScale * 1f;
						if(GameManager.Instance.scientistLeft == false)
						{
							enemySprite.Play(idleAnim);
							enemySprite.AnimationCompleted = null;
							if(GameManager.Instance.tankUpAfterScientistDefroze == false)
							{
								StartCoroutine(UpSizeBossTank());
							}
							else
							{
								PauseAndThink();
							}
						}
						else
						{
							PauseAndThink();
						}
					}
				}
				else if(transform.localScale.x > 0.9f)
				{
					Die();
				}
			}
			else if(gameObject.tag == "BossGargoyle" || gameObject.tag == "BossBat")
			{
				health -= 1;
			}
			else
			{
				// Samurai and FlybotC take no fire damage at all, so they get no hit sound, no
				// damage and no HUD change here.
				if(gameObject.tag != "Samurai" && gameObject.tag != "FlybotC")
				{
					if(GameManager.Instance.insane == true)
					{
						// On insane the bosses lose only 1 per fire hit while other enemies lose
						// the player's full damage. On hard they lose 2 with the second fire
						// upgrade.
						if(gameObject.tag == "BossPolice" || gameObject.tag == "BossScientist" || gameObject.tag == "BossNinja")
						{
							health -= 1;
						}
						else
						{
							health -= GameManager.Instance.playerDamageToEnemy;
						}
					}
					else if(GameManager.Instance.hard == true)
					{
						if(gameObject.tag == "BossPolice" || gameObject.tag == "BossScientist" || gameObject.tag == "BossNinja")
						{
							if(GameManager.Instance.fireFlameUp2 == true)
							{
								health -= 2;
							}
							else
							{
								health -= GameManager.Instance.playerDamageToEnemy;
							}
						}
						else
						{
							health -= GameManager.Instance.playerDamageToEnemy;
						}
					}
					else
					{
						health -= GameManager.Instance.playerDamageToEnemy;
					}
					
					
					// Sets how many tanks BossPolice keeps on screen: 12 once its health drops
					// below 5, otherwise 6.
					if(gameObject.tag == "BossPolice")
					{
						if(health < 5)
						{
							GameManager.Instance.tanksOnScreen=12;
						}
						else
						{
							GameManager.Instance.tanksOnScreen=6;
						}
					}
					
					// Any fire hit kills an airborne Tank2 after the damage.
					if(gameObject.tag == "Tank2" && tankOnGround == false)
					{
						health=0;
					}
				}
				
				// Copies the ninja's health to GameManager, where the rest of the boss fight reads
				// it.
				if(gameObject.tag == "BossNinja")
				{
					GameManager.Instance.bossNinjaHealth=health;
				}
			}
			
			if(gameObject.tag != "BossTank")
			{
				if(health > 0)
				{
					if(gameObject.tag != "Samurai" && gameObject.tag != "FlybotC")
					{
						MusicManager.Instance.StartFX(hitSound);
					}
					
					// The push-back distance grows with the fire upgrades: 2× with fireFlameUp2,
					// 1.5× with fireFlameUp and 1× with neither.
					if(GameManager.Instance.fireFlameUp2 == true)
					{
						pushBackCurrent = pushBack * 2f;
					}
					else if(GameManager.Instance.fireFlameUp == true)
					{
						pushBackCurrent = pushBack * 1.5f;
					}
					else
					{
						pushBackCurrent = pushBack * 1f;
					}
					
					if(gameObject.tag != "BossNinja" && gameObject.tag != "BossBat")
					{
						// On CaveBoss, once health reaches exactly healthLeaving, the edge limit
						// moves to 22, the player controls are disabled and the light beam starts.
						if(GameManager.Instance.currentLevel == "CaveBoss" && health == healthLeaving)
						{
							GameManager.Instance.edgePositionMinX=22f;
							gargoyleIsLeaving=true;
							GameManager.Instance.DeActivateControls();
							GameManager.Instance.CaveBossLightBeam();
						}
						// FlybotR is not pushed, so enemyGotHit is cleared here because
						// PushEnemyBack would otherwise handle the reaction.
						if(gameObject.tag != "FlybotR")
						{
							StartCoroutine(PushEnemyBack());
						}
						else
						{
							enemyGotHit=false;
						}
					}
					else
					{
						if(gameObject.tag == "BossBat")
						{
							BossBatOriginalPosY();
						}
						else
						{
							// Resetting fireHoleDone lets BossNinjaDisappearForFlames start a fire
							// hole again after this hit.
							fireHoleDone=false;
							StartCoroutine(PushBossNinjaBackAndDisappear());
						}
					}
				}
				else
				{
					Die();
				}
			}
		}
		else if(hitByIceFlame == true)
		{
			// Only the tags listed here can be frozen. A boss gargoyle, tank, bat or police unit
			// hit by ice takes no damage and no other reaction in this branch.
			if(gameObject.tag == "Roudy" || gameObject.tag == "Security" || gameObject.tag == "Ninja" || gameObject.tag == "Samurai" || gameObject.tag == "Dog" || gameObject.tag == "Bat" || gameObject.tag == "FlybotP" || gameObject.tag == "FlybotR" || gameObject.tag == "Tank" || gameObject.tag == "Tank2" || gameObject.tag == "Fish" || gameObject.tag == "Seahorse" || gameObject.tag == "BossScientist" || gameObject.tag == "BossSeahorse")
			{
				unitFrozen=true;
				enemySprite.Play(icyAnim);
				enemySprite.AnimationCompleted = null;
				if(gameObject.tag == "BossScientist")
				{
					// Freezing the scientist stops its typing and marks that the tank should grow
					// once the scientist thaws. While scientistTypesActivateNumber is zero or
					// more, it also freezes the defence dome.
					GameManager.Instance.tankUpAfterScientistDefroze=true;
					scientistIsTyping=false;
					if(GameManager.Instance.currentLevel == "SkyShipBoss" && GameManager.Instance.scientistTypesActivateNumber >= 0)
					{
						ScientistFliesHitIce();
					}
					if(GameManager.Instance.scientistTypesActivateNumber >= 0)
					{
						GameManager.Instance.FreezeDefDome();
					}
				}
				// An airborne Tank2 is frozen but never thaws here, because DefrostingUnit is not
				// started for it.
				if(gameObject.tag != "Tank2" || (gameObject.tag == "Tank2" && tankOnGround == true))
				{
					StartCoroutine(DefrostingUnit());
				}
			}
		}
		else if(gameObject.tag == "FlybotT")
		{
			// A FlybotT dies from any hit that is neither fire, electric nor ice.
			Die();
		}
		else
		{
			// This branch handles a hit that is neither fire, electric nor ice. BossSeahorse and
			// FlybotC are not pushed, an airborne Tank2 dies, and any other unit is pushed twice
			// the base distance.
			if(gameObject.tag == "BossSeahorse" || gameObject.tag == "FlybotC")
			{
				pushBackCurrent = 0;
			}
			else
			{
				if(gameObject.tag == "Tank2" && tankOnGround == false)
				{
					Die();
				}
				else
				{
					pushBackCurrent = pushBack * 2f;
				}
			}
			
			if(gameObject.tag != "Tank2" || (gameObject.tag == "Tank2" && tankOnGround == true))
			{
				if(unitFrozen == false)
				{
					// Only BossGargoyle, Seahorse and FlybotC take damage from this kind of hit
					// while unfrozen. BossGargoyle loses 2, or 1 on insane, and the other two lose
					// 1. Any other unfrozen unit is only pushed back.
					if(gameObject.tag == "BossGargoyle" || gameObject.tag == "Seahorse" || gameObject.tag == "FlybotC")
					{
						if(gameObject.tag != "BossGargoyle")
						{
							health -= 1;
						}
						else
						{
							if(GameManager.Instance.insane == false)
							{
								health -= 2;
							}
							else
							{
								health -= 1;
							}
						}
						
						if(health > 0)
						{
							MusicManager.Instance.StartFX(hitSound);
							StartCoroutine(PushEnemyBack());
						}
						else
						{
							Die();
						}
					}
					else
					{
						StartCoroutine(PushEnemyBack());
					}
				}
				else
				{
					// Hitting a frozen unit kills it, except for the two bosses. They lose 1
					// health, thaw at once and set bossUnfroze for 4.7s so DefrostingUnit does not
					// thaw them a second time.
					if(gameObject.tag != "BossSeahorse" && gameObject.tag != "BossScientist")
					{
						Die();
					}
					else
					{
						unitWasFrozen=true;
						unitFrozen=false;
						health -= 1;
						if(health > 0)
						{
							bossUnfroze=true;
							StartCoroutine(ReactivateBossUnfroze());
							unitWasFrozen=false;
							MusicManager.Instance.StartFX(hitSound);
							if(gameObject.tag == "BossScientist")
							{
								// After this thaw the scientist flinches without moving, while
								// BossSeahorse is allowed its special attack.
								pushBackCurrent=0f;
							}
							else
							{
								allowBossSeahorseSpecial=true;
							}
							StartCoroutine(PushEnemyBack());
						}
						else
						{
							Die();
						}
					}
				}
			}
		}
		
		// Ice hits leave the HUD unchanged. For the listed bosses, every other hit copies health
		// to the HUD, except for the scientist on WaterBoss.
		if(hitByIceFlame == false)
		{
			if(gameObject.tag == "BossPolice" || gameObject.tag == "BossGargoyle" || gameObject.tag == "FlybotC" || (gameObject.tag == "BossScientist" && GameManager.Instance.currentLevel != "WaterBoss") || gameObject.tag == "BossNinja" || gameObject.tag == "BossSeahorse" || gameObject.tag == "BossBat")
			{
				GameManager.Instance.currentBossHealth=health;
				GameManager.Instance.HUDBossHealth();
			}
		}
	}
	
	
	/// <summary>
	/// Called from outside when the scientist thaws. The tank grows only while its x scale is below
	/// 1.8, and it is marked as hit so it is busy while it grows.
	/// </summary>
	public void ScientistDefrozeTankUpNow()
	{
		if(transform.localScale.x < 1.8f)
		{
			enemyGotHit=true;
			gotHitReset=true;
			StartCoroutine(UpSizeBossTank());
		}
	}
	
	/// <summary>
	/// Grows the tank by up to two steps, with an idle pause of 0.2s between them, then resumes its
	/// behaviour. For example, with a base x scale of 1, a scale of 1.0 becomes 1.33 and then 1.66.
	/// A scale of 1.6 becomes 2.0 in the first step, and the second step leaves it unchanged.
	/// </summary>
	private IEnumerator UpSizeBossTank()
	{
		// This also sets the scientist typing through GameManager.
		GameManager.Instance.ScientistTypes();
		enemySprite.Play(resizeAnim);
		enemySprite.AnimationCompleted = null;
		yield return new WaitForSeconds(1.15f);
		if(transform.localScale.x < 1.2f)
		{
			transform.localScale = bossUnitBaseScale * 1.33f;
		}
		else if(transform.localScale.x < 1.5f)
		{
			transform.localScale = bossUnitBaseScale * 1.66f;
		}
		else if(transform.localScale.x < 1.8f)
		{
			transform.localScale = bossUnitBaseScale * 2f;
		}
		enemySprite.Play(idleAnim);
		enemySprite.AnimationCompleted = null;
		
		yield return new WaitForSeconds(0.2f);
		
		enemySprite.Play(resizeAnim);
		enemySprite.AnimationCompleted = null;
		yield return new WaitForSeconds(1.15f);
		if(transform.localScale.x < 1.5f)
		{
			transform.localScale = bossUnitBaseScale * 1.66f;
		}
		else if(transform.localScale.x < 1.8f)
		{
			transform.localScale = bossUnitBaseScale * 2f;
		}

		PauseAndThink();
	}
	
	private IEnumerator DefrostingUnit()
	{
		// Frozen flying units die and fall to the ground at once without waiting for a thaw.
		if(gameObject.tag == "FlybotP" || gameObject.tag == "FlybotR" || gameObject.tag == "Bat")
		{
			health=0;
			MoveToGround();
		}
		else
		{
			// Freezing costs these ground units 1 health, and they can die from it when the thaw
			// step runs.
			if(gameObject.tag == "Roudy" || gameObject.tag == "Security" || gameObject.tag == "Ninja")
			{
				health -= 1;
			}
			
			// Frozen water units rise to the top while they are frozen.
			if(gameObject.tag == "Fish" || gameObject.tag == "Seahorse" || gameObject.tag =="BossSeahorse")
			{
				MoveToTop();
			}
			
			
			// The freeze lasts 5s in most places. On Warehouse2Boss, and on SkyShipBoss while
			// scientistTypesActivateNumber is zero or more, it lasts 6.5s. In the SkyShipBoss case
			// it then resets the ranged attack and unfreezes the defence dome.
			if((GameManager.Instance.currentLevel != "Warehouse2Boss" && GameManager.Instance.currentLevel != "SkyShipBoss") ||
			   (GameManager.Instance.currentLevel == "SkyShipBoss" && GameManager.Instance.scientistTypesActivateNumber < 0))
			{
				yield return new WaitForSeconds(5f);
			}
			else
			{
				yield return new WaitForSeconds(6.5f);
				if(GameManager.Instance.scientistTypesActivateNumber >= 0)
				{
					attackingRange=false;
					attackingRangeActivated=false;
					GameManager.Instance.UnfreezeDefDome();
				}
			}
				
			
			if(enemyDestroyed == false)
			{
				// The bosses are thawed here only while bossUnfroze is false, because Hit thaws
				// them itself when a frozen boss is struck.
				if(gameObject.tag != "BossSeahorse" && gameObject.tag != "BossScientist" || ((gameObject.tag == "BossSeahorse" || gameObject.tag == "BossScientist") && bossUnfroze == false))
				{
					if(health > 0)
					{
						MusicManager.Instance.StartFX(unfreezeSound);
						// Whenever gameMode is not Playing, the frozen state and animation are
						// reset directly here. During play, unitFrozen is left for PauseAndThink
						// and the code after it.
						if(GameManager.Instance.gameMode == GameManager.GameMode.Paused || GameManager.Instance.gameMode != GameManager.GameMode.Playing)
						{
							unitFrozen=false;
							enemySprite.Play(idleAnim);
							enemySprite.AnimationCompleted = null;
						}
						// When the scientist was the one frozen, the flag is consumed here. On
						// Warehouse2Boss the tank grows, on SkyShipBoss the scientist flies away,
						// and on other levels it only resumes.
						if(GameManager.Instance.tankUpAfterScientistDefroze == false)
						{
							PauseAndThink();
						}
						else
						{
							GameManager.Instance.tankUpAfterScientistDefroze=false;
							enemySprite.Play(idleAnim);
							enemySprite.AnimationCompleted = null;
							if(GameManager.Instance.currentLevel == "Warehouse2Boss")
							{
								PauseAndThink();
								GameManager.Instance.ScientistDefrozeTankUp();
							}
							else if(GameManager.Instance.scientistTypesActivateNumber >= 0)
							{
								unitFrozen=false;
								enemyGotHit=false;
								ScientistFlies();
							}
							else
							{
								PauseAndThink();
							}
						}
					}
					else
					{
						Die();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Waits 0.15s, plays the hit animation, then tweens the enemy away from the player by
	/// pushBackCurrent at speed 3. EnemyPushedBack is called by name when the tween finishes.
	/// </summary>
	private IEnumerator PushEnemyBack()
	{
		yield return new WaitForSeconds(0.15f);
		
		// BossPolice uses the left-facing hit clip while it faces left. BossGargoyle uses it at a
		// height of 20.2 or above.
		if(gameObject.tag != "BossPolice" || (gameObject.tag == "BossPolice" && headingToLeft == false))
		{
			if(gameObject.tag != "BossGargoyle" || (gameObject.tag == "BossGargoyle" && theActualEnemy.position.y < 20.2f))
			{
				enemySprite.Play(hitAnim);
				enemySprite.AnimationCompleted = null;
			}
			else
			{
				enemySprite.Play(hitLAnim);
				enemySprite.AnimationCompleted = null;
			}
		}
		else
		{
			enemySprite.Play(hitLAnim);
			enemySprite.AnimationCompleted = null;
		}
		
		if(GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x)
		{
			iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x - pushBackCurrent,theActualEnemy.position.y,theActualEnemy.position.z),"speed",3f,"easetype","linear","oncomplete","EnemyPushedBack","oncompletetarget",gameObject));
		}
		else
		{
			iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x + pushBackCurrent,theActualEnemy.position.y,theActualEnemy.position.z),"speed",3f,"easetype","linear","oncomplete","EnemyPushedBack","oncompletetarget",gameObject));
		
		}
	}
	
	/// <summary>
	/// Decides what the enemy does after being pushed back. Most enemies go back to PauseAndThink.
	/// </summary>
	void EnemyPushedBack()
	{
		if(gameObject.tag == "BossGargoyle")
		{
			// A gargoyle still above 20.2 is moved back to the ground, and otherwise it checks
			// whether to start a rush attack.
			GameManager.Instance.ninjaInvisible=true;
			gargoyleHitJump=true;
			if(theActualEnemy.position.y > 20.2f)
			{
				MoveGargoyleToGround();
			}
			else
			{
				CheckIfRushAttack();
			}
		}
		else if(gameObject.tag == "BossScientist")
		{
			// The first push-back below 8 health starts the defender attack and moves the
			// scientist. This runs once, because defenderAttack stays true.
			if(health < 8 && GameManager.Instance.defenderAttack == false)
			{
				GameManager.Instance.defenderAttack=true;
				GameManager.Instance.MoveScientist();
			}
			// With no defenders left, the scientist raises its defence, and
			// DefenseUpCompleteDelegate runs when that animation ends.
			if(GameManager.Instance.defenderNumber < 1)
			{
				GameManager.Instance.ninjaInvisible=true;
				enemyDefending=true;
				enemyDefendingActive=true;
				enemySprite.Play(defenseAnim);
				enemySprite.AnimationCompleted = DefenseUpCompleteDelegate;
			}
			else
			{
				GameManager.Instance.ninjaInvisible=false;
				PauseAndThink();
			}
		}
		else
		{
			if(gameObject.tag == "Security" && GameManager.Instance.keySewer == true && securityCalledDog == false)
			{
				// Random.Range(1,11) returns 1 to 10. With the fire upgrade, values up to 3 call
				// the dog, a 30% chance, and otherwise values up to 2, a 20% chance.
				// securityCalledDog limits this to one call for each guard.
				randomChanceBonusItem=Random.Range(1,11);
				if(GameManager.Instance.fireFlameUp == true && randomChanceBonusItem <= 3 || (GameManager.Instance.fireFlameUp == false && randomChanceBonusItem <= 2))
				{
					securityCalledDog=true;
					MusicManager.Instance.StartFX(drLaserSound);
					GameManager.Instance.securityDog=true;
					GameManager.Instance.securityDogPosX=theActualEnemy.position.x;
					// The ninjaStar prefab is placed 0.25 toward the player's side and 0.06 below
					// the guard.
					if(GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x)
					{
						Instantiate(ninjaStar,new Vector3(theActualEnemy.position.x + 0.25f,theActualEnemy.position.y - 0.06f,theActualEnemy.position.z), Quaternion.identity);
					}
					else
					{
						Instantiate(ninjaStar,new Vector3(theActualEnemy.position.x - 0.25f,theActualEnemy.position.y - 0.06f,theActualEnemy.position.z), Quaternion.identity);
					}
				}
			}
			PauseAndThink();
		}
		
	}
	
	/// <summary>
	/// Starts the ninja's exit chain: the rise animation, then a tween up to y 21.2 at speed 0.7,
	/// then the spawn clip, and then DisappearCompleteDelegate hands the fight to the bat.
	/// </summary>
	private void MoveNinjaUp()
	{
		StartCoroutine(SiloHoly());
		enemySprite.Play(moveUpAnim);
		enemySprite.AnimationCompleted = MoveUpCompleteDelegate;
	}
	
	private void MoveUpCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x,21.2f,theActualEnemy.position.z),"speed",0.7f,"easetype","linear","oncomplete","NinjaTopReached","oncompletetarget",gameObject));
	}
	
	void NinjaTopReached()
	{
		MusicManager.Instance.StartFX(deathFrozenSound);
		enemySprite.Play(spawnAnim);
		enemySprite.AnimationCompleted = DisappearCompleteDelegate;
	}
	
	private void DisappearCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		// Stores the ninja's x in GameManager.bossPosX and parks the unit at x 15. CalledBossBat
		// later brings it back to the stored x.
		GameManager.Instance.bossPosX=theActualEnemy.position.x;
		theActualEnemy.position = new Vector3 (15.0f,theActualEnemy.position.y,theActualEnemy.position.z);
		GameManager.Instance.CallBossBat();
	}
	
	/// <summary>
	/// Brings the boss back at the stored x. frontActivated is set first so the front attack stays
	/// blocked until ReactivateFront clears it.
	/// </summary>
	public void CalledBossBat()
	{
		frontActivated=true;
		theActualEnemy.position = new Vector3 (GameManager.Instance.bossPosX,theActualEnemy.position.y,theActualEnemy.position.z);
		// Past x 24.2 the boss turns left. At 24.2 or less it stays as it was and is shifted 0.14
		// to the left.
		if(theActualEnemy.position.x > 24.2f)
		{
			theActualEnemy.eulerAngles=leftFlip;
			headingToLeft=true;
		}
		if(theActualEnemy.position.x <= 24.2f)
		{
			theActualEnemy.position = new Vector3 (GameManager.Instance.bossPosX - 0.14f,theActualEnemy.position.y,theActualEnemy.position.z);
		
		}
		MusicManager.Instance.StartFX(unfreezeSound);
		enemySprite.Play(spawnAnim);
		enemySprite.AnimationCompleted = SpawnBatBossCompleteDelegate;
	}
	
	private void SpawnBatBossCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		enemySprite.Play(walkAnim);
		enemySprite.AnimationCompleted = null;
		gotHitReset=true;
		PauseAndThink();
	}
	
	/// <summary>
	/// Does the same push-back as PushEnemyBack, but always with the plain hit clip, and it ends in
	/// BossNinjaDisappearForFlames.
	/// </summary>
	private IEnumerator PushBossNinjaBackAndDisappear()
	{
		yield return new WaitForSeconds(0.15f);
		
		enemySprite.Play(hitAnim);
		enemySprite.AnimationCompleted = null;
		
		if(GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x)
		{
			iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x - pushBackCurrent,theActualEnemy.position.y,theActualEnemy.position.z),"speed",3f,"easetype","linear","oncomplete","BossNinjaDisappearForFlames","oncompletetarget",gameObject));
		}
		else
		{
			iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x + pushBackCurrent,theActualEnemy.position.y,theActualEnemy.position.z),"speed",3f,"easetype","linear","oncomplete","BossNinjaDisappearForFlames","oncompletetarget",gameObject));
		
		}
	}
	
	/// <summary>
	/// Hides the ninja. At exactly 12 health it leaves for the bat phase, and otherwise it begins
	/// its special attack.
	/// </summary>
	IEnumerator BossNinjaDisappearForFlames()
	{
		GameManager.Instance.ninjaInvisible=true;
		
		if(health == 12)
		{
			MoveNinjaUp();
		}
		else
		{
			if(GameManager.Instance.fireFlameUp2 == true && GameManager.Instance.hard == false && GameManager.Instance.insane == false)
			{
				enemySprite.Play(specialStartAnim);
				enemySprite.AnimationCompleted = AttackSpecialStartCompleteDelegate;
				// A fire hole starts 2.5s after a hit only when health matches one of the listed
				// values. The values change with the fire upgrades and difficulty, and
				// fireHoleDone allows at most one for each hit.
				if(fireHoleDone == false)
				{
					if(health == 3 || health == 15 || health == 18 || health == 21 || health == 24)
					{
						fireHoleDone=true;
						fireHoleFlames=true;
						yield return new WaitForSeconds(2.5f);
						GameManager.Instance.FireHoleStart();
					}
				}
			}
			else
			{
				if(GameManager.Instance.fireFlameUp == true && GameManager.Instance.insane == false)
				{
					enemySprite.Play(specialStartAnim);
					enemySprite.AnimationCompleted = AttackSpecialStartCompleteDelegate;
					if(fireHoleDone == false)
					{
						if(health == 4 || health == 14 || health == 16 || health == 20 || health == 24)
						{
							fireHoleDone=true;
							fireHoleFlames=true;
							yield return new WaitForSeconds(2.5f);
							GameManager.Instance.FireHoleStart();
						}
					}
				}
				else
				{
					enemySprite.Play(specialStartAnim);
					enemySprite.AnimationCompleted = AttackSpecialStartCompleteDelegate;
					if(fireHoleDone == false)
					{
						if(health == 4 || health == 15 || health == 18 || health == 21 || health == 25)
						{
							fireHoleDone=true;
							fireHoleFlames=true;
							yield return new WaitForSeconds(2.5f);
							GameManager.Instance.FireHoleStart();
						}
					}
				}
			}
		}
	}

	

	

	
	/// <summary>
	/// Sets the opening facing for each boss level. On Warehouse2Boss, LabBoss, SkyShipBoss and
	/// WaterBoss the boss faces left. On the other three levels the player is flipped and the boss
	/// faces right.
	/// </summary>
	private void BossArea()
	{
		if(GameManager.Instance.currentLevel == "Warehouse2Boss" || GameManager.Instance.currentLevel == "LabBoss" || GameManager.Instance.currentLevel == "SkyShipBoss" || GameManager.Instance.currentLevel == "WaterBoss")
		{
			theActualEnemy.eulerAngles=leftFlip;
			headingToLeft=true;
			GameManager.Instance.movingLeft=false;
			GameManager.Instance.movingRight=true;
		}
		else if(GameManager.Instance.currentLevel == "CastleBoss" || GameManager.Instance.currentLevel == "SkyTowerBoss" || GameManager.Instance.currentLevel == "CaveBoss")
		{
			GameManager.Instance.FlipPlayer();
			theActualEnemy.eulerAngles=rightFlip;
			headingToLeft=false;
			GameManager.Instance.movingLeft=true;
			GameManager.Instance.movingRight=false;
		}
		
		// If the scientist is already defeated, BossTank and BossSeahorse start at once, and the
		// tank marks the scientist as gone.
		if(gameObject.tag == "BossTank" || gameObject.tag == "BossSeahorse")
		{
			if(GameManager.Instance.bossScientistDefeated == true)
			{
				if(gameObject.tag == "BossTank")
				{
					GameManager.Instance.scientistLeft=true;
				}
				PauseAndThink();
			}
		}
		
		if(gameObject.tag == "BossGargoyle" || gameObject.tag == "BossScientist" || gameObject.tag == "BossPolice"  || gameObject.tag == "BossNinja")
		{
			// The conversation starts fresh until showedPic4 is set, and after that it continues.
			// BossNinja never starts a conversation, but it can continue one.
			if(GameManager.Instance.showedPic4 == false)
			{
				if(gameObject.tag != "BossNinja")
				{
					GameManager.Instance.StartConversation();
				}
			}
			else
			{
				GameManager.Instance.ContinueConversation();
			}
		}
	}
	
	public void MakeBigger()
	{
		StartCoroutine(MakeBiggerNow());
	}
}
