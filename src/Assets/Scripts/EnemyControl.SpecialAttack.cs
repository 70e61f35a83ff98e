/*
 * Spawns ranged projectiles and runs the multi-step special attacks of the boss enemies. Each step
 * plays a tk2d clip and sets AnimationCompleted to the next handler, or starts an iTween move
 * whose oncomplete names the next method as a string on gameObject, so renaming those methods
 * silently breaks a chain. A player trigger passes a long guard list and then branches by tag. The
 * gargoyle closes in and either strikes, breathes fire or rises for a spawn-and-sweep. The ninja
 * teleports beside the player, and other tags go straight to AttackSpecial. Most chains end in
 * PauseAndThink, while the fleeing gargoyle ends by destroying its parent object.
 */
using UnityEngine;
using System.Collections;

public partial class EnemyControl : MonoBehaviour
{
	#region RangeAttack
	//when the range attack animation of an enemy completes
	private void RangeCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		// Returning here skips both the spawn and the clip change, so AnimationCompleted keeps
		// whatever handler it already had.
		if (gameObject.tag == "BossScientist" && GameManager.Instance.scientistLeft) { return; }//if he has been destroyed eg; rocket player

		//in and spawn attack
		if (!headingToLeft) {//right side

			// Spawn points are offsets from theActualEnemy, mirrored in x between this branch and
			// the left-facing one. For most tags z is 0.002 here and 0.005 on the left.
			if (gameObject.tag == "Tank") {
				Instantiate(bullet, new Vector3(theActualEnemy.position.x+0.075f, theActualEnemy.position.y+0.087f, 0.002f), Quaternion.identity);

			} else if (gameObject.tag == "Tank2") {
				
				//if player is below the tank top shoot a bullet, otherwise a sound wave
				if (GameManager.Instance.playerCurrentPosition.y < theActualEnemy.position.y + 0.2f) {
					// For example, with the enemy at y 19.9 the cut-off is 20.1, so a player at
					// 20.0 gets a bullet and a player at 20.15 gets a sound wave.
					Instantiate(bullet, new Vector3(theActualEnemy.position.x + 0.075f, theActualEnemy.position.y  -0.005f, 0.002f), Quaternion.identity);
				} else {
					// The wave's x offset has the opposite sign to the bullet's, on this side and
					// on the left.
					Instantiate(soundWave, new Vector3(theActualEnemy.position.x - 0.01995f, theActualEnemy.position.y + 0.078f, 0.002f), Quaternion.identity);
				}

			} else if (gameObject.tag == "FlybotR") {
				Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y-0.006f, 0.002f), Quaternion.identity);
				
			} else if (gameObject.tag == "FlybotP") {
				Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.03f, theActualEnemy.position.y-0.006f, 0.002f), Quaternion.identity);
				
			} else if (gameObject.tag == "BossScientist") {
				// The laser sound plays before the spawn, whichever of the two spawn points is
				// used.
				MusicManager.Instance.StartFX(drLaserSound);
				// In SkyShipBoss with scientistTypesActivateNumber at zero or above, the laser
				// starts further out and lower (+0.2, +0.1) than the default (+0.145, +0.119).
				if (GameManager.Instance.currentLevel == "SkyShipBoss" && GameManager.Instance.scientistTypesActivateNumber >= 0) {
					Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.2f, theActualEnemy.position.y + 0.1f, 0.008f), Quaternion.identity);
				} else {					
					Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.145f, theActualEnemy.position.y+0.119f, 0.008f), Quaternion.identity);
				}					

			} else if (gameObject.tag == "Ninja") {
				Instantiate(ninjaStar, new Vector3(theActualEnemy.position.x+0.15f, theActualEnemy.position.y + 0.08f, 0.002f), Quaternion.identity);

			} else if (gameObject.tag == "Seahorse") {
				Instantiate(soundWave, new Vector3(theActualEnemy.position.x+0.05f, theActualEnemy.position.y + 0.08f, 0.002f), Quaternion.identity);
			
			} else if (gameObject.tag == "BossSeahorse") {
				Instantiate(soundWave, new Vector3(theActualEnemy.position.x, theActualEnemy.position.y + 0.174f, 0.005f), Quaternion.identity);
				
			} else if (gameObject.tag == "BossGargoyle") {
				// The gargoyle's range attack plays unfreezeSound and emits fireFlame.
				MusicManager.Instance.StartFX(unfreezeSound);
				Instantiate(fireFlame, new Vector3(theActualEnemy.position.x+0.135f, theActualEnemy.position.y + 0.01f, 0.002f), Quaternion.identity);
			}

		} else {//left side

			// Left-facing mirror of the branch above.
			if (gameObject.tag == "Tank") {
				Instantiate(bullet, new Vector3(theActualEnemy.position.x-0.075f, theActualEnemy.position.y+0.087f, 0.005f), Quaternion.identity);
		
			} else if (gameObject.tag == "Tank2") {
				if (GameManager.Instance.playerCurrentPosition.y < theActualEnemy.position.y + 0.2f) {
					Instantiate(bullet, new Vector3(theActualEnemy.position.x - 0.075f, theActualEnemy.position.y  -0.005f, 0.005f), Quaternion.identity);
				} else {
					Instantiate(soundWave, new Vector3(theActualEnemy.position.x +0.01995f, theActualEnemy.position.y + 0.078f, 0.005f), Quaternion.identity);
				}
		
			} else if (gameObject.tag == "BossTank") {
				// Muzzle offsets follow transform.localScale.x, tested from largest down. Scale
				// 1.9 uses the first tier, 1.6 the second and 1.3 the third, and anything at or
				// below 1.2 uses the last. The two smallest tiers spawn bulletBig whatever
				// bossTankBigBullet says.
				if (transform.localScale.x > 1.8f) {
					// bossTankBigBullet also selects rangeAirFinalAnim after the shot.
					if (bossTankBigBullet) {
						Instantiate(bulletBig, new Vector3(theActualEnemy.position.x-1.57f, theActualEnemy.position.y + 0.53f, 0.005f), Quaternion.identity);
					} else {
						Instantiate(bullet, new Vector3(theActualEnemy.position.x-1.495f, theActualEnemy.position.y + 0.33f, 0.005f), Quaternion.identity);
					}
				} else if (transform.localScale.x > 1.5f) {
					if (bossTankBigBullet) {
						Instantiate(bulletBig, new Vector3(theActualEnemy.position.x-1.235f, theActualEnemy.position.y + 0.45f, 0.005f), Quaternion.identity);
					} else {
						Instantiate(bullet, new Vector3(theActualEnemy.position.x-1.245f, theActualEnemy.position.y + 0.275f, 0.005f), Quaternion.identity);
					}
				} else if (transform.localScale.x > 1.2f) {
					Instantiate(bulletBig, new Vector3(theActualEnemy.position.x-0.975f, theActualEnemy.position.y + 0.35f, 0.005f), Quaternion.identity);
				} else {
					Instantiate(bulletBig, new Vector3(theActualEnemy.position.x-0.76f, theActualEnemy.position.y + 0.267f, 0.005f), Quaternion.identity);
				}
		
			} else if (gameObject.tag == "FlybotR") {
				Instantiate(laserBeam, new Vector3(theActualEnemy.position.x-0.13f, theActualEnemy.position.y-0.006f, 0.005f), Quaternion.identity);
				
			} else if (gameObject.tag == "FlybotP") {
				Instantiate(laserBeam, new Vector3(theActualEnemy.position.x-0.03f, theActualEnemy.position.y-0.006f, 0.005f), Quaternion.identity);
				
			} else if (gameObject.tag == "BossScientist") {
				MusicManager.Instance.StartFX(drLaserSound);
				if (GameManager.Instance.currentLevel == "SkyShipBoss" && GameManager.Instance.scientistTypesActivateNumber >= 0) {
				Instantiate(laserBeam, new Vector3(theActualEnemy.position.x-0.2f, theActualEnemy.position.y + 0.1f, 0.011f), Quaternion.identity);
				} else {
					Instantiate(laserBeam, new Vector3(theActualEnemy.position.x-0.145f, theActualEnemy.position.y+0.119f, 0.011f), Quaternion.identity);
				}
			
			} else if (gameObject.tag == "Ninja") {
				Instantiate(ninjaStar, new Vector3(theActualEnemy.position.x-0.15f, theActualEnemy.position.y + 0.08f, 0.005f), Quaternion.identity);
			
			} else if (gameObject.tag == "Seahorse") {
				Instantiate(soundWave, new Vector3(theActualEnemy.position.x-0.05f, theActualEnemy.position.y + 0.08f, 0.005f), Quaternion.identity);
				
			} else if (gameObject.tag == "BossSeahorse") {
				Instantiate(soundWave, new Vector3(theActualEnemy.position.x, theActualEnemy.position.y + 0.174f, 0.005f), Quaternion.identity);
				
			} else if (gameObject.tag == "BossGargoyle") {
				MusicManager.Instance.StartFX(unfreezeSound);
				Instantiate(fireFlame, new Vector3(theActualEnemy.position.x-0.135f, theActualEnemy.position.y + 0.01f, 0.005f), Quaternion.identity);
			}
		}//right or left

		//either the air final animation for some cases or the normal final one
		if ((gameObject.tag == "BossGargoyle" && theActualEnemy.position.y >= 20.2f) || 
		    (gameObject.tag == "BossTank" && bossTankBigBullet) || 
		    (gameObject.tag == "Tank2" && GameManager.Instance.playerCurrentPosition.y > theActualEnemy.position.y + 0.2f)) {

			// A player exactly at y + 0.2 gets a sound wave from Tank2 above, but with the normal
			// final clip, because this test uses > while the spawn test uses <.
			enemySprite.Play(rangeAirFinalAnim);
		} else {
			enemySprite.Play(rangeFinalAnim);
		}
		// Assigned after Play so the handler fires when the final clip ends.
		enemySprite.AnimationCompleted = RangeFinalCompleteDelegate;					
	}
	private void RangeFinalCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		
		// Every range attack ends by calling PauseAndThink.
		PauseAndThink();		
	}
	#endregion RangeAttack

	#region SpecialAttack
	//if the player overlaps with the enemies main collider then start to attack
	//trigger to start special attack
	private void OnTriggerSpecial(Collider triggered) {
		// Only GameMode.Playing gets past this check.
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused || 
		    GameManager.Instance.gameMode != GameManager.GameMode.Playing) { return; }

		// Only a collider on layer 10 tagged Player can start a special attack.
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player") {
			
			//if it is being destroyed or attacking or we are in the prologue animation
			if (GameManager.Instance.currentLevel == "Prolog2" && GameManager.Instance.defending) { return; }
			// Each early return below leaves every attack flag as it was.
			if (enemyDestroyed) { return; }
			if (health < 1) { return; }
			if (GameManager.Instance.ninjaInvisible) {
				if (gameObject.tag == "BossNinja" || gameObject.tag == "BossGargoyle") { return; }
			}
			// In WaterBoss the trigger is ignored while unitOnScreen is false.
			if (GameManager.Instance.currentLevel == "WaterBoss" && !unitOnScreen) { return; }
			if (gargoyleIsLeaving) { return; }
			if (GameManager.Instance.gotHit) { return; }

			//the seahorse attack is not a diferent special attack, so we do it here
			if (gameObject.tag == "BossSeahorse") {//similar to the robot final att for the levels, the seahorse attack is continuous
				// attackingSpecial is never set here for the seahorse, so contact only hurts while
				// that flag is already true. It hurts on every trigger call, not once per attack.
				if (attackingSpecial) {//if he is in the final attack then proceed
					// damage is a shared field, set just before ParametersForPlayer as every
					// caller here does.
					damage = 3;
					ParametersForPlayer();//normal damage
				}
				return;
			}
			
			// Any running attack, hit, freeze, edge/front state or defence blocks a new special
			// attack.
			if (enemyGotHit || unitFrozen || attacking || attackingRange ||
			    edgeActive || frontActive || attackingSpecialActivated || enemyDefending ||
			    rushAttack) { return; }//guard check

			if (gameObject.tag == "BossGargoyle") {
				// The gargoyle also ignores the trigger while the player jumps or its own range
				// attack is active.
				if (GameManager.Instance.jumping || attackingRangeActivated) { return; }
			}

			// Setting attackingSpecialActivated makes the guard above reject repeat triggers while
			// the sequence runs.
			attackingSpecialActivated = true;
			attackingSpecial=true;

			if (gameObject.tag == "BossGargoyle") {
				// Among these methods, ReActivateControls is called only in DestroyNow.
				GameManager.Instance.DeActivateControls();
				
				// Below 20.2 the gargoyle plays moveUpAnim, otherwise magicFinalAnim. The handler
				// is cleared because the coroutine times the next step.
				if (theActualEnemy.position.y < 20.2f) {
					enemySprite.Play(moveUpAnim);
				} else {
					enemySprite.Play(magicFinalAnim);
				}
				enemySprite.AnimationCompleted = null;
				StartCoroutine(BeforeAttackSpecialStart());
			} else if (gameObject.tag == "BossNinja") {
				// Setting ninjaInvisible also makes the guard above ignore later triggers for
				// BossNinja and BossGargoyle.
				damage = 4;
				GameManager.Instance.ninjaInvisible = true;
				// Stops tweens on this gameObject before the ninja's start clip plays.
				iTween.Stop(gameObject);
				enemySprite.Play(specialStartAnim);
				enemySprite.AnimationCompleted = AttackSpecialStartCompleteDelegate;
			} else {
				// For the remaining tags the special attack is one clip, and
				// AttackSpecialCompleteDelegate then calls PauseAndThink.
				AttackSpecial();
			}
		}
	}
	/// <summary>
	/// After 0.1 s the gargoyle flies level at speed 6 to 0.2 short of the player. With the player
	/// at x 23.0 and the gargoyle at 22.5, the target is 22.8. On arrival iTween calls
	/// AttackSpecialStart.
	/// </summary>
	private IEnumerator BeforeAttackSpecialStart() {
		yield return new WaitForSeconds(0.1f);
		enemySprite.Play(magicAnim);
		enemySprite.AnimationCompleted = null;
		// With >=, equal x counts as the player being on the right.
		if (GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x) {
			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.2f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", 6.0f, "easetype", "linear", "oncomplete", "AttackSpecialStart", "oncompletetarget", gameObject));
		} else {
			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.2f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", 6.0f, "easetype", "linear", "oncomplete", "AttackSpecialStart", "oncompletetarget", gameObject));
		}
	}
	private void AttackSpecialStart() {

		// A defending player is pushed back 0.2 and damaged with the field's current value. The
		// gargoyle then goes to GargoyleAttackWait instead of striking.
		if (GameManager.Instance.defending) {
			GameManager.Instance.SwitchButtonsShowDown();
			pushPlayerBack = 0.2f;
			ParametersForPlayer();
			StartCoroutine(GargoyleAttackWait());

		} else {
			// In SkyTowerBoss a low gargoyle takes the player out of view, deals 5 and plays
			// specialStartAnim. From there AttackSpecialStartCompleteDelegate lifts it to 21.2 for
			// the spawn-and-sweep.
			if (GameManager.Instance.currentLevel == "SkyTowerBoss") {
				if (theActualEnemy.position.y < 20.2f) {
					GameManager.Instance.HidePlayer();
					damage = 5;
					enemySprite.Play(specialStartAnim);
					enemySprite.AnimationCompleted = AttackSpecialStartCompleteDelegate;
				} else {
					// Sets up an ordinary melee hit of 3 using the same flags as the normal
					// attack.
					damage = 3;
					attacking = true;
					attackingReSet = true;
					playerInsideRange = true;
					// In this branch y is at least 20.2, so attackAnim plays only at exactly 20.2
					// and attackAirAnim plays above it.
					if (theActualEnemy.position.y <= 20.2f) {
						enemySprite.Play(attackAnim);
						enemySprite.AnimationCompleted = AttackCompleteDelegate;					
					} else {
						enemySprite.Play(attackAirAnim);
						enemySprite.AnimationCompleted = AttackCompleteDelegate;					
					}
				}
			} else {
				// Other levels always melee on arrival, choosing the clip by height.
				damage = 3;
				attacking = true;
				attackingReSet = true;
				playerInsideRange = true;
				if (theActualEnemy.position.y <= 20.2f) {
					enemySprite.Play(attackAnim);
					enemySprite.AnimationCompleted = AttackCompleteDelegate;					
				} else {
					enemySprite.Play(attackAirAnim);
					enemySprite.AnimationCompleted = AttackCompleteDelegate;					
				}
			}
		}
	}
	/// <summary>
	/// Timing is 0.05 s, then magicFinalAnim, then 0.1 s more before the level-specific move.
	/// </summary>
	private IEnumerator GargoyleAttackWait() {
		yield return new WaitForSeconds(0.05f);
		enemySprite.Play(magicFinalAnim);
		enemySprite.AnimationCompleted = null;
		yield return new WaitForSeconds(0.1f);

		//for SkyTowerBoss, special is a charging rush		
		if (GameManager.Instance.currentLevel == "SkyTowerBoss") {
			enemySprite.Play(magicAnim);
			enemySprite.AnimationCompleted = null;
			if (GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x) {
				// The charge stops 0.16 from the player, closer than the 0.2 used in
				// BeforeAttackSpecialStart, and ends in AttackWaitStart.
				iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.16f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", 6.0f, "easetype", "linear", "oncomplete", "AttackWaitStart", "oncompletetarget", gameObject));
			} else {
				iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.16f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", 6.0f, "easetype", "linear", "oncomplete", "AttackWaitStart", "oncompletetarget", gameObject));
			}

		} else {//other levels are still fireball

			// Setting both range flags keeps the trigger guard closed. RangeCompleteDelegate then
			// emits the flame and picks the air final clip when y >= 20.2.
			attackingRange = true;
			attackingRangeActivated = true;
			enemySprite.Play(rangeAnim);
			enemySprite.AnimationCompleted = RangeCompleteDelegate;					
		}//level
	}
	/// <summary>
	/// Same melee setup as AttackSpecialStart, but always attackAnim, whatever the height.
	/// </summary>
	private void AttackWaitStart() {
		attacking = true;
		attackingReSet = true;
		playerInsideRange = true;
		damage = 3;
		enemySprite.Play(attackAnim);
		enemySprite.AnimationCompleted = AttackCompleteDelegate;					
	}

	private void GargoyleJumpFleeCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		GameManager.Instance.bossGargoyle2Defeated = true;
		// Stored as 1 or 0 in PlayerPrefs so the defeat persists between sessions.
		PlayerPrefs.SetInt("BossGargoyle2Defeated", GameManager.Instance.bossGargoyle2Defeated ? 1 : 0);
		GameManager.Instance.UpdateScore(scoreBossGargoyle1);//update score
		// Rises to y 20.8, also moving to z 0.1, then calls EscapeHeightReached.
		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, 20.8f, 0.1f), "speed", 3.0f, "easetype", "linear", "oncomplete", "EscapeHeightReached", "oncompletetarget", gameObject));			
	}
	private IEnumerator EscapeHeightReached() {
		// Shows magicFinalAnim for 0.1 s before the horizontal dash.
		enemySprite.Play(magicFinalAnim);
		enemySprite.AnimationCompleted = null;
		yield return new WaitForSeconds(0.1f);
		EscapeHeightReached2();//scientist and gargoyle escape together, this is for the gargoyle
	}
	private void EscapeHeightReached2() {
		MusicManager.Instance.StartFX(drLaserSound);
		enemySprite.Play(magicAnim);
		enemySprite.AnimationCompleted = null;
		// Dashes to x 22.3 at speed 6, then calls HitWall.
		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(22.3f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", 6.0f, "easetype", "linear", "oncomplete", "HitWall", "oncompletetarget", gameObject));			
	}
	private void HitWall() {
		GameManager.Instance.CaveBossWall();
		// From 22.3 this moves back to 19.8, then calls DestroyNow.
		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x - 2.5f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", 6.0f, "easetype", "linear", "oncomplete", "DestroyNow", "oncompletetarget", gameObject));			
	}
	private void DestroyNow() {
		// Restores the controls removed at the gargoyle's special start before the object goes
		// away.
		GameManager.Instance.ReActivateControls();
		// Destroying the parent also destroys this child object and its component, so nothing runs
		// after this.
		Destroy(transform.parent.gameObject);
	}

	//sets up the behaviour of the enemy specific for each type, it is the same corotine for all special attacks
	//although on some enemies is just the first step and after that the code branches to corotines or methods 
	//that belong to this special attack (no sense to have several types if the first one is the same for all)
	private void AttackSpecialStartCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		
		if (gameObject.tag == "BossGargoyle") {//go to a high position
			// Rises to y 21.2 at speed 3, then AttackSpecial. The sweep and descent follow from
			// there.
			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, 21.2f, theActualEnemy.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "AttackSpecial", "oncompletetarget", gameObject));			
			
		} else if (gameObject.tag == "BossNinja") {
			// From OnTriggerSpecial the flag is already true, so the roll below runs only when it
			// is false on entry.
			if (!attackingSpecial) {

				// The integer Random.Range excludes its upper bound, so insane rolls 1–2, hard 1–3
				// and others 1–4. The chance to strike is therefore 1 in 2, 1 in 3 or 1 in 4.
				int random = 0;
				if (GameManager.Instance.insane) {
					random = Random.Range(1, 3);
				} else {
					if (GameManager.Instance.hard) {
						random = Random.Range(1, 4);
					} else {
						random = Random.Range(1, 5);
					}
				}
				if (random == 1) {
					attackingSpecial = true;
					attackingSpecialActivated = true;
				}
			}//stand here

			if (attackingSpecial) {
				//change position relative to the player
				if (GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x) {//right of the screen
					headingToLeft = true;
					theActualEnemy.eulerAngles = leftFlip;
					if (GameManager.Instance.playerCurrentPosition.x < 25.6f) {
						theActualEnemy.position = new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.16f, GameManager.Instance.playerCurrentPosition.y + 0.07f, theActualEnemy.position.z);
					} else {
						headingToLeft = false;
						theActualEnemy.eulerAngles = rightFlip;
						theActualEnemy.position = new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.2f, GameManager.Instance.playerCurrentPosition.y + 0.07f, theActualEnemy.position.z);
					}
				} else {//left
					// Mirror rule: above 22.8 he appears at player − 0.2 facing right, otherwise
					// at player + 0.16 facing left.
					headingToLeft = false;
					theActualEnemy.eulerAngles = rightFlip;
					if (GameManager.Instance.playerCurrentPosition.x > 22.8f) {
						theActualEnemy.position = new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.2f, GameManager.Instance.playerCurrentPosition.y + 0.07f, theActualEnemy.position.z);
					} else {
						headingToLeft = true;
						theActualEnemy.eulerAngles = leftFlip;
						theActualEnemy.position = new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.16f, GameManager.Instance.playerCurrentPosition.y + 0.07f, theActualEnemy.position.z);
					}
				}
				AttackSpecial();
			} else {
				// Without committing to the strike, the ninja only reappears.
				StartCoroutine(BossNinjaReAppears());
			}
		}
	}

	private void AttackSpecialAirCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		// Ends the ninja's airborne special by reappearing.
		StartCoroutine(BossNinjaReAppears());
	}
	private void AttackSpecial() {
		// Stops tweens on gameObject so no running move carries on during the special clip.
		iTween.Stop(gameObject);
		enemySprite.Play(specialAnim);
		enemySprite.AnimationCompleted = AttackSpecialCompleteDelegate;		
	}
	private void AttackSpecialCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		if (gameObject.tag == "BossGargoyle") {
			// The spawn point is stored on GameManager: 0.02 below the gargoyle and 0.19 toward
			// the player. The player is then shown on that same side.
			GameManager.Instance.specialItemPositionY = theActualEnemy.position.y - 0.02f;
			if (GameManager.Instance.playerCurrentPosition.x > theActualEnemy.position.x) {
				GameManager.Instance.specialItemPositionX = theActualEnemy.position.x + 0.19f;
				GameManager.Instance.ShowPlayerRight();
			} else {
				GameManager.Instance.specialItemPositionX = theActualEnemy.position.x - 0.19f;
				GameManager.Instance.ShowPlayerLeft();
			}
			enemySprite.Play(spawnAnim);
			enemySprite.AnimationCompleted = AttackSpecialFinalCompleteDelegate;	
		} else if (gameObject.tag == "BossNinja") {
			// The ninja deals damage only if the player is still inside range when the clip ends.
			if (playerInsideRange) {

				if (GameManager.Instance.defending) {
					GameManager.Instance.SwitchButtonsShowDown();
					// A defending player blocks (damage 0, push 0.15) when backDefense is set or
					// when moving toward the ninja. Otherwise the damage set earlier applies.
					if (GameManager.Instance.backDefense ||//he is appearing from back
					    (theActualEnemy.position.x < GameManager.Instance.playerCurrentPosition.x && GameManager.Instance.movingLeft) ||//enemy on right of the screen, player defending gets pushed back
					    (theActualEnemy.position.x >= GameManager.Instance.playerCurrentPosition.x && GameManager.Instance.movingRight)) {//enemy on left of screen
						damage = 0;
						pushPlayerBack = 0.15f;
					}
				}

				if ((theActualEnemy.position.x < GameManager.Instance.playerCurrentPosition.x && GameManager.Instance.movingRight) || //enemy on right of the screen, player defending gets pushed back
				    (theActualEnemy.position.x >= GameManager.Instance.playerCurrentPosition.x && GameManager.Instance.movingLeft)) {//enemy on left of screen
					// flipPlayer is set when the player moves away from the ninja.
					GameManager.Instance.flipPlayer = true;
				}
				ParametersForPlayer();
			}

			//check position to know if he has to go above or re appears
			if (theActualEnemy.position.y > 20.2f) {
				enemySprite.Play(specialStartAnim);
				enemySprite.AnimationCompleted = AttackSpecialAirCompleteDelegate;	
			} else {
				theActualEnemy.position = new Vector3(theActualEnemy.position.x, 19.98f, theActualEnemy.position.z);
				PauseAndThink();
			}
		} else {
			// Every tag other than gargoyle and ninja ends its special attack here.
			PauseAndThink();
		}			
	}
	//this is gargoyle final attack that moves right and left till he gets off screen and then goes up
	private void AttackSpecialFinalCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		// Flies at twice velocity: to positionRightX if x is below 24.2, otherwise to
		// positionLeftX. It then calls AttackSpecialFinal2.
		enemySprite.Play(flyAnim);
		enemySprite.AnimationCompleted = null;
		if (theActualEnemy.position.x < 24.2f) {//this is about the right side of the floor
			theActualEnemy.eulerAngles = rightFlip;
			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(positionRightX, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity*2, "easetype", "linear", "oncomplete", "AttackSpecialFinal2", "oncompletetarget", gameObject));			
		} else {
			theActualEnemy.eulerAngles = leftFlip;
			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(positionLeftX, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity*2, "easetype", "linear", "oncomplete", "AttackSpecialFinal2", "oncompletetarget", gameObject));			
		}
	}

	//attack special final finalized
	private void AttackSpecialFinal2() {
		// Both halves test x < 24.2, so only x decides. Below 24.2 the gargoyle faces right,
		// otherwise left.
		if ((theActualEnemy.position.x < 24.2f && headingToLeft) ||//this is about the right side of the floor
		    (theActualEnemy.position.x < 24.2f && !headingToLeft)) {//small condition to make it work properly
			headingToLeft = false;
			theActualEnemy.eulerAngles = rightFlip;//might come from going right
		} else {
			headingToLeft = true;
			theActualEnemy.eulerAngles = leftFlip;//might come from going left
		}
		enemySprite.Play(fallAnim);
		enemySprite.AnimationCompleted = null;
		//if he is in his normal position go up otherwise reset this
		if (theActualEnemy.position.y > 21.0f) {
			gargoyleAirPosY = 20.8f;
			if (GameManager.Instance.currentLevel == "SkyTowerBoss") {
				gargoyleAirPosY = 20.84f;
			}
			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, gargoyleAirPosY, theActualEnemy.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));			
		} else {
			// At or below 21.0 there is no descent, so control returns at once.
			PauseAndThink();
		}
	}
	#endregion SpecialAttack
}
