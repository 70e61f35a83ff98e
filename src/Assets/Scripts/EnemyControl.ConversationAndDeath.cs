/*
 * Runs the scripted phases of enemies and bosses: boss growth and conversation hand-offs, the
 * Prolog2 gargoyle walk-in, the colossus raptor loop, and how each unit dies, drops loot or is
 * reset. Scenes are told apart by GameManager.Instance.currentLevel and units by their GameObject
 * tag, and GameManager holds the state they share: counters, defeat flags and the HUD. iTween
 * "oncomplete" callbacks chain the gargoyle steps, and coroutines time the boss phases. Die plays
 * the death clip and hands over to DeathCompleteDelegate, which runs the per-tag outcome and then
 * destroys, parks or resets the unit.
 */
using UnityEngine;
using System.Collections;
using System;

public partial class EnemyControl : MonoBehaviour {
	
	// Boss behaviour
	IEnumerator MakeBiggerNow() {
		// Coroutine: the Warehouse2Boss and SkyShipBoss blocks are separate ifs, but only one
		// level name can match, so at most one runs before the shared conversation hand-off at the
		// end.
		if (GameManager.Instance.currentLevel == "Warehouse2Boss") {
			if (this.gameObject.tag == "BossScientist") {
				ScientistTypesNow();
				// 3.5 s is the same length as the tank's growth sequence below (0.2 + 3 × (0.5 +
				// 0.3) + 0.5 + 0.4 = 3.5 s).
				yield return new WaitForSeconds(3.5f);
			} else if (this.gameObject.tag == "BossTank") {
				yield return new WaitForSeconds(0.2f);
				enemySprite.Play(resizeAnim);
				// Clearing AnimationCompleted after each Play drops any callback still attached
				// (such as DeathCompleteDelegate), so the end of a clip does nothing.
				enemySprite.AnimationCompleted = null;
				yield return new WaitForSeconds(0.5f);
				enemySprite.Play(idleAnim);	
				enemySprite.AnimationCompleted = null;
				yield return new WaitForSeconds(0.3f);
				// The scale is always set from bossUnitBaseScale and not from the current scale,
				// so the steps land on exactly 1.33×, 1.66× and 2× of the base size.
				transform.localScale = bossUnitBaseScale * 1.33f;
				enemySprite.Play(resizeAnim);	
				enemySprite.AnimationCompleted = null;
				yield return new WaitForSeconds(0.5f);
				enemySprite.Play(idleAnim);	
				enemySprite.AnimationCompleted = null;
				yield return new WaitForSeconds(0.3f);
				transform.localScale = bossUnitBaseScale * 1.66f;
				enemySprite.Play(resizeAnim);	
				enemySprite.AnimationCompleted = null;
				yield return new WaitForSeconds(0.5f);
				enemySprite.Play(idleAnim);	
				enemySprite.AnimationCompleted = null;
				yield return new WaitForSeconds(0.3f);
				transform.localScale = bossUnitBaseScale * 2f;
				enemySprite.Play(resizeAnim);	
				enemySprite.AnimationCompleted = null;
				yield return new WaitForSeconds(0.5f);
				enemySprite.Play(idleAnim);	
				enemySprite.AnimationCompleted = null;
				yield return new WaitForSeconds(0.4f);
			}
		}
		if (GameManager.Instance.currentLevel == "SkyShipBoss") {
			if (this.gameObject.tag == "BossScientist") {
				yield return new WaitForSeconds(3.5f);
			} else if (this.gameObject.tag == "FlybotC") {
				// FlybotC steps through 2×, 3× and 4× base scale at 0.8 s each and then settles at
				// 1.2×, which takes 0.2 + 4 × 0.8 + 0.4 = 3.8 s in total.
				yield return new WaitForSeconds(0.2f);
				enemySprite.Play(resizeAnim);
				enemySprite.AnimationCompleted = null;
				yield return new WaitForSeconds(0.8f);
				transform.localScale = bossUnitBaseScale * 2f;
				enemySprite.Play(resizeAnim);
				enemySprite.AnimationCompleted = null;
				yield return new WaitForSeconds(0.8f);
				transform.localScale = bossUnitBaseScale * 3f;
				enemySprite.Play(resizeAnim);
				enemySprite.AnimationCompleted = null;
				yield return new WaitForSeconds(0.8f);
				transform.localScale = bossUnitBaseScale * 4f;
				enemySprite.Play(resizeAnim);
				enemySprite.AnimationCompleted = null;
				yield return new WaitForSeconds(0.8f);
				transform.localScale = bossUnitBaseScale * 1.2f;
				enemySprite.Play(idleAnim);	
				enemySprite.AnimationCompleted = null;
				// The HUD boss bar is loaded from this unit's health only after the growth
				// sequence, so it shows the FlybotC as the current boss.
				GameManager.Instance.currentBossHealth = health;
				GameManager.Instance.HUDBossHealth();
				yield return new WaitForSeconds(0.4f);
			}
		}
		// Only these two tags move the dialogue on; the tank and FlybotC simply end the coroutine.
		if (this.gameObject.tag == "BossScientist" || this.gameObject.tag == "BossNinja") {
			GameManager.Instance.ContinueConversation();
		}
	}

	
	/// <summary>
	/// Called when a conversation closes. The three boss tags excluded here keep the HUD hidden and
	/// the controls off, and the BossTank branch switches on its ranged attack instead.
	/// </summary>
	public void EndConversation() {
		if (this.gameObject.tag != "BossTank" && this.gameObject.tag != "BossSeahorse" && this.gameObject.tag != "FlybotC") {
			if (GameManager.Instance.currentLevel == "Prolog2") {
				GameManager.Instance.atObject = false;
				GameManager.Instance.SwitchButtonsShowDown();
			}
			GameManager.Instance.ShowButtonsAfterConversation();									// Show HUD-Controls now
			GameManager.Instance.ReActivateControls();
		} else if (this.gameObject.tag == "BossTank") {
			attackingRange = true;
			attackingRangeActivated = true;
		}
		gotHitReset = true;
		// Every tag except BossScientist enters the first branch. BossScientist enters it only
		// while scientistTypesActivateNumber is non-zero; at zero it takes the else branch.
		if ((this.gameObject.tag != "BossScientist") || (this.gameObject.tag == "BossScientist") && (GameManager.Instance.scientistTypesActivateNumber != 0)) {
			if (this.gameObject.tag == "BossScientist" && (GameManager.Instance.currentLevel == "SkyShipBoss" || GameManager.Instance.currentLevel == "WaterBoss")) {
				// On WaterBoss the scientist always moves on. On SkyShipBoss it moves on only
				// after the FlybotC is down; until then it flies with its hit flag cleared.
				if (GameManager.Instance.flybotCDefeated || GameManager.Instance.currentLevel == "WaterBoss") {
					if (GameManager.Instance.currentLevel == "WaterBoss") {
						ScientistTypesNow();
					}
					GameManager.Instance.MoveScientist();
				} else {
					enemyGotHit = false;
					ScientistFlies();
				}
			} else {
				if (this.gameObject.tag == "FlybotC") {
					GameManager.Instance.ninjaInvisible = false;
					// Starts the self-restarting raptor loop; visibility of the ninja is restored
					// first.
					StartCoroutine(ColossusSpawnsRaptor());
				}
				PauseAndThink();
			}
		} else {
			// Lowers the shared counter before the scientist is moved, so the next EndConversation
			// call sees the updated count.
			GameManager.Instance.scientistTypesActivateNumber--;
			MoveScientistBehindColossus();
		}
	}


	// Prolog2 Gargoyle Init
	public void	Prolog2Gargoyle() {
		// Places the gargoyle at x 20.8 facing right, with z set to -0.001, then walks it to x
		// 21.5 at its own velocity.
		theActualEnemy.position = new Vector3(20.8f, theActualEnemy.position.y, -0.001f);
		theActualEnemy.eulerAngles = rightFlip;
		headingToLeft = false;
		enemySprite.Play(walkAnim);
		enemySprite.AnimationCompleted = null;
		// iTween calls "ConversationProlog2" by name on this GameObject when the move ends, so
		// renaming that method breaks the chain.
		iTween.MoveTo (theActualEnemy.gameObject, iTween.Hash ("position", new Vector3(21.5f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "ConversationProlog2", "oncompletetarget", this.gameObject));
	}

	//	Conversation with Gargoyle
	void ConversationProlog2() {
		// Sets the workstation total to 6, then hides the HUD controls, disables input and shows
		// the boss bar before the second approach.
		GameManager.Instance.totalDestroyedWorkstations = 6;
		GameManager.Instance.HideButtonsForConversation();			// Hide HUD-Controls now
		GameManager.Instance.DeActivateControls();
		GameManager.Instance.HUDBossHealth();
		// The gargoyle stops at 22.85 unless the player stands between 22.66 and 23.05, where it
		// stops at 22.5 instead. For example, a player at x 22.9 gives 22.5, and a player at 23.2
		// gives 22.85.
		if (GameManager.Instance.playerCurrentPosition.x > 23.05f || GameManager.Instance.playerCurrentPosition.x < 22.66f) {	// Area for Appearance next to Player
			spawnBatPosX = 22.85f;	
		} else {
			spawnBatPosX = 22.5f;	
		}
		iTween.MoveTo (theActualEnemy.gameObject, iTween.Hash ("position", new Vector3(spawnBatPosX, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "ConversationProlog3", "oncompletetarget", this.gameObject));
	}
	
	//	We need two Part for Conversation-Situation around ConversationProlog
	void ConversationProlog3() {		
		// Stops the tween before switching to idle; the move has just finished through its own
		// callback.
		iTween.Stop(gameObject);
		enemySprite.Play(idleAnim);
		enemySprite.AnimationCompleted = null;
		// With the player to the right, the gargoyle keeps the right-facing pose set in
		// Prolog2Gargoyle and the player is flipped only if moving right. Otherwise the gargoyle
		// turns left and a player moving left is flipped with FlipPlayerSky.
		if (GameManager.Instance.playerCurrentPosition.x > theActualEnemy.position.x) {	// Switch around Enemy-Facing
			if (GameManager.Instance.movingRight) {
				GameManager.Instance.FlipPlayer();		// Looking at player
			} 
		} else {
			theActualEnemy.eulerAngles = leftFlip;
			headingToLeft = true;
			if (GameManager.Instance.movingLeft) {
				GameManager.Instance.FlipPlayerSky();
			} 
		}
		GameManager.Instance.StartConversation();
	}
	
	/// <summary>
	/// Each pass waits, fires once and then starts a fresh copy of itself, so the loop ends only
	/// when a pass finds the FlybotC defeated or the colossus outside x 22.8–25.6.
	/// </summary>
	IEnumerator ColossusSpawnsRaptor() {
		// wait for timeing the raptor spawning
		if (GameManager.Instance.insane) {							// Raptor Shoot-Timeing Insane
			if (GameManager.Instance.currentBossHealth < 6) {
				yield return new WaitForSeconds(1.4f);
			} else if (GameManager.Instance.currentBossHealth < 14) {
				yield return new WaitForSeconds(1.7f);
			} else {
				yield return new WaitForSeconds(2.0f);
			}
		} else if (GameManager.Instance.hard) {						// Raptor Shoot-Timeing Hard
			if (GameManager.Instance.currentBossHealth < 6) {
				yield return new WaitForSeconds(1.7f);
			} else if (GameManager.Instance.currentBossHealth < 14) {
				yield return new WaitForSeconds(2.1f);
			} else {
				yield return new WaitForSeconds(2.5f);
			}
		} else {													// Raptor Shoot-Timeing Easy
			if (GameManager.Instance.currentBossHealth < 6) {
				yield return new WaitForSeconds(2.0f);
			} else if (GameManager.Instance.currentBossHealth < 14) {
				yield return new WaitForSeconds(2.5f);
			} else {
				yield return new WaitForSeconds(3.0f);
			}						
		}
		// keep spawning while the colossus is within the platform area
		if (GameManager.Instance.flybotCDefeated == false) {
			if (theActualEnemy.position.x > 22.8f && theActualEnemy.position.x < 25.6f) {
				// ColossusSpawnShowHide is called twice, 0.5 s apart, around each flame.
				GameManager.Instance.ColossusSpawnShowHide();		// Spawn Raptor at Platform
				// The flame spawns 0.51 units ahead in the facing direction and 0.225 below. It is
				// skipped near the ends of the range: facing left needs x above 23.1, and facing
				// right needs x below 25.3.
				if (headingToLeft == true) {
					if (theActualEnemy.position.x > 23.1f) {
						Instantiate (fireFlame, new Vector3(theActualEnemy.position.x - 0.51f, theActualEnemy.position.y - 0.225f, 0), Quaternion.identity);
					}
				} else if (headingToLeft == false) {
					if (theActualEnemy.position.x < 25.3f) {
						Instantiate (fireFlame, new Vector3(theActualEnemy.position.x + 0.51f, theActualEnemy.position.y - 0.225f, 0), Quaternion.identity);
					}
				}
				yield return new WaitForSeconds(0.5f);
				GameManager.Instance.ColossusSpawnShowHide();		// Spawn Raptor at Platform
				StartCoroutine(ColossusSpawnsRaptor());
			}
		}
	}
	
	/// <summary>
	/// Sets enemyDestroyed at once, so the unit counts as destroyed during the 0.7 s before Die
	/// runs; Die then sets the flag again.
	/// </summary>
	IEnumerator WaterFrozenDie() {
		enemyDestroyed = true;
		yield return new WaitForSeconds(0.7f);
		Die ();
	}
	
	/// <summary>
	/// FlyAway and PreDie share the tankDestroyInAir guard, so whichever runs first makes the
	/// other, and any repeat call, return at once.
	/// </summary>
	public void	 FlyAway() {										// Flybot Tanks
		if (tankDestroyInAir) {
			return;
		} else {
			tankDestroyInAir = true;
			iTween.Stop(this.gameObject);
			StartCoroutine(SpawnFlybotDiagonalUpLeft());
		}
	}
	
	public void PreDie() {
		// PreDie stops its tween even when the guard returns early, while FlyAway stops it only on
		// the first call.
		iTween.Stop(this.gameObject);
		if (tankDestroyInAir) {
			return;
		} else {
			// Because the flag is already true when Die runs from here, Die's LabBoss branch
			// (which needs it false) skips the per-tank dispatch.
			tankDestroyInAir = true;
			Die ();
		}				
	}
		
	/// <summary>
	/// Starts a death. Some split-boss cases return before any sound or clip plays; otherwise the
	/// clip ends in DeathCompleteDelegate, which does the rest.
	/// </summary>
	void Die () {
		enemyDestroyed = true;		
		if (GameManager.Instance.currentLevel == "CastleBoss" && this.gameObject.tag == "Bat") {	// Bat Division Castle Boss Fight
			GameManager.Instance.batsOnScreen = GameManager.Instance.batsOnScreen - 1;
			// A count below one returns at once with no clip. Otherwise a count of exactly one
			// sends the last bat to the ground, and thisBatToNinja makes that happen only once.
			if (GameManager.Instance.batsOnScreen < 1 && GameManager.Instance.dividedBats) {
				return;
			} else if (GameManager.Instance.batsOnScreen <= 1 &&  GameManager.Instance.dividedBats && !GameManager.Instance.thisBatToNinja) {
				GameManager.Instance.thisBatToNinja = true;
				GameManager.Instance.BatMovesToGround();
				return;			
			}
		}
		if (GameManager.Instance.currentLevel == "WaterBoss" && this.gameObject.tag == "Seahorse") {		// Seahorse Division Water Boss Fight
			unitOnScreen = false;															// Otherwise Distance Shooting
			// Seahorses share the batsOnScreen counter. The last one triggers SeahorseLeft once,
			// and a count below one returns without a death clip.
			GameManager.Instance.batsOnScreen = GameManager.Instance.batsOnScreen - 1;		// BatsOnScreen Number for Seahorse is the Same
			iTween.Stop(this.gameObject);
			if (GameManager.Instance.batsOnScreen <= 1 && !GameManager.Instance.thisBatToNinja) {			// One Seahorse left for Ninja support
				GameManager.Instance.thisBatToNinja = true;
				GameManager.Instance.SeahorseLeft();								// Ninja to Ground and Clone into Scientist
			}
			if (GameManager.Instance.batsOnScreen < 1) {
				return;
			} 
		}
		if (GameManager.Instance.currentLevel == "LabBoss") {
			if (this.gameObject.tag == "FlybotT" || this.gameObject.tag == "Tank2") {
				// LabBoss units are handled here only when they are neither on the ground nor
				// already marked as destroyed in the air; the flag is then set so this runs once.
				if (!tankOnGround && !tankDestroyInAir) {
					tankDestroyInAir = true;
					if (this.gameObject.tag == "FlybotT") {
						// The parent object's name selects the GameManager handler numbered 1–12.
						// A parent with any other name matches nothing and no handler runs.
						if (transform.parent.gameObject.name == "FlybotTransporter1") {
							GameManager.Instance.DestroyTank1();
						} else if (transform.parent.gameObject.name == "FlybotTransporter2") {
							GameManager.Instance.DestroyTank2();
						} else if (transform.parent.gameObject.name == "FlybotTransporter3") {
							GameManager.Instance.DestroyTank3();
						} else if (transform.parent.gameObject.name == "FlybotTransporter4") {
							GameManager.Instance.DestroyTank4();
						} else if (transform.parent.gameObject.name == "FlybotTransporter5") {
							GameManager.Instance.DestroyTank5();
						} else if (transform.parent.gameObject.name == "FlybotTransporter6") {
							GameManager.Instance.DestroyTank6();
						} else if (transform.parent.gameObject.name == "FlybotTransporter7") {
							GameManager.Instance.DestroyTank7();
						} else if (transform.parent.gameObject.name == "FlybotTransporter8") {
							GameManager.Instance.DestroyTank8();
						} else if (transform.parent.gameObject.name == "FlybotTransporter9") {
							GameManager.Instance.DestroyTank9();
						} else if (transform.parent.gameObject.name == "FlybotTransporter10") {
							GameManager.Instance.DestroyTank10();
						} else if (transform.parent.gameObject.name == "FlybotTransporter11") {
							GameManager.Instance.DestroyTank11();
						} else if (transform.parent.gameObject.name == "FlybotTransporter12") {
							GameManager.Instance.DestroyTank12();
						}
					} else if (this.gameObject.tag == "Tank2") {
						if (transform.parent.gameObject.name == "Tank1") {
							GameManager.Instance.FlyAwayFlybotTank1();
						} else if (transform.parent.gameObject.name == "Tank2") {
							GameManager.Instance.FlyAwayFlybotTank2();
						} else if (transform.parent.gameObject.name == "Tank3") {
							GameManager.Instance.FlyAwayFlybotTank3();
						} else if (transform.parent.gameObject.name == "Tank4") {
							GameManager.Instance.FlyAwayFlybotTank4();
						} else if (transform.parent.gameObject.name == "Tank5") {
							GameManager.Instance.FlyAwayFlybotTank5();
						} else if (transform.parent.gameObject.name == "Tank6") {
							GameManager.Instance.FlyAwayFlybotTank6();
						} else if (transform.parent.gameObject.name == "Tank7") {
							GameManager.Instance.FlyAwayFlybotTank7();
						} else if (transform.parent.gameObject.name == "Tank8") {
							GameManager.Instance.FlyAwayFlybotTank8();
						} else if (transform.parent.gameObject.name == "Tank9") {
							GameManager.Instance.FlyAwayFlybotTank9();
						} else if (transform.parent.gameObject.name == "Tank10") {
							GameManager.Instance.FlyAwayFlybotTank10();
						} else if (transform.parent.gameObject.name == "Tank11") {
							GameManager.Instance.FlyAwayFlybotTank11();
						} else if (transform.parent.gameObject.name == "Tank12") {
							GameManager.Instance.FlyAwayFlybotTank12();
						}
					}
				}
			}
		}
		// Each death under a FlybotDef1–5 parent lowers defenderNumber, but only while the
		// scientist is undefeated and the count is above zero, so it never goes below zero here.
		if (GameManager.Instance.currentLevel == "SkyShipBoss" && !GameManager.Instance.bossScientistDefeated && GameManager.Instance.defenderNumber > 0) {
			if (transform.parent.gameObject.name == "FlybotDef1" || transform.parent.gameObject.name == "FlybotDef2" || transform.parent.gameObject.name == "FlybotDef3" || transform.parent.gameObject.name == "FlybotDef4" || transform.parent.gameObject.name == "FlybotDef5") {
				GameManager.Instance.defenderNumber = GameManager.Instance.defenderNumber - 1;
			}
		}
		if (!unitFrozen && !unitWasFrozen) {
			// A FlybotT at y 21 or higher dies silently. Frozen units, current or past, always use
			// the frozen sound.
			if (this.gameObject.tag != "FlybotT" || (this.gameObject.tag == "FlybotT" && theActualEnemy.position.y < 21)) {		// No Sound for total overrun System-Attacker Unit
				MusicManager.Instance.StartFX(deathSound);
			}
		} else {
			MusicManager.Instance.StartFX(deathFrozenSound);
		}
		// A BossPolice facing left plays the left death clip; every other case plays deathAnim.
		// Both routes end in DeathCompleteDelegate.
		if (this.gameObject.tag != "BossPolice" || (this.gameObject.tag == "BossPolice" && !headingToLeft)) {		// For SWAT-Team Reload
			enemySprite.Play(deathAnim);	
			enemySprite.AnimationCompleted = DeathCompleteDelegate;
		} else {
			enemySprite.Play(deathLAnim);	
			enemySprite.AnimationCompleted = DeathCompleteDelegate;
		}
	}

	/// <summary>
	/// tk2d callback for the end of the death clip. The reset branches return early, which skips
	/// loot and destruction; the other tags get their reward and then fall through to the drop roll
	/// and removal.
	/// </summary>
	void DeathCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		if (GameManager.Instance.currentLevel == "WaterBoss" && this.gameObject.tag == "Seahorse") {					// Reset Seahorse
			// Seahorses are parked at x 15 and kept alive, not destroyed.
			theActualEnemy.position = new Vector3(15f, theActualEnemy.position.y, theActualEnemy.position.z);
			return;
		} else if (((GameManager.Instance.currentLevel == "Warehouse2Boss" || GameManager.Instance.currentLevel == "SkyShipBoss") && (this.gameObject.tag == "FlybotR") && !raptorByColossus) || (GameManager.Instance.currentLevel == "LabBoss" && (this.gameObject.tag == "FlybotT" || this.gameObject.tag == "Tank2" || this.gameObject.tag == "Dog"))) {		// Reset Flybot FAST-Units and Not sending by Boss Colossus
			// Flybots not sent by the colossus, and the LabBoss FlybotT, Tank2 and Dog units, are
			// sent back to their start position in idle and marked off-screen so they can be
			// reused.
			iTween.Stop(this.gameObject);																		// If Colossus shifts Level the moving would continue
			theActualEnemy.position = new Vector3(unitStartPositionX, unitStartPositionY, theActualEnemy.position.z);
			enemySprite.Play(idleAnim);	
			enemySprite.AnimationCompleted = null;
			if (this.gameObject.tag != "FlybotT") {														// No Raptor or Transporter, with Special Handling
				unitFrozen = false;
			} else {
				// A FlybotT keeps its frozen state but lowers the transporter count, while other
				// reset units are unfrozen.
				GameManager.Instance.transportersOnScreen = GameManager.Instance.transportersOnScreen - 1;
			}
			enemyGotHit = false;
			unitOnScreen = false;
			if (this.gameObject.tag == "Tank2") {
				// A reset Tank2 gets 2 health back. When the last tank on screen is reset, police
				// support ends.
				health = 2;
				GameManager.Instance.tanksOnScreen = GameManager.Instance.tanksOnScreen - 1;
				if (GameManager.Instance.tanksOnScreen == 0) {
					GameManager.Instance.PoliceSupportEnd();
				}
			}
			return;															
			
		} else if (GameManager.Instance.currentLevel == "Prolog" && this.gameObject.tag == "Roudy") {					// Platin Piece for Prolog Roudy killing
			GameManager.Instance.prologRoudyNumber ++;
			// The piece drops only on the kill that brings the counter to exactly 5; later Roudy
			// kills do not drop it.
			if (GameManager.Instance.prologRoudyNumber == 5) {
				Instantiate (platinPiece, new Vector3(theActualEnemy.position.x, theActualEnemy.position.y, 0), Quaternion.identity);
			}
		} else if (GameManager.Instance.currentLevel == "Sewer" && this.gameObject.tag == "Security" && !GameManager.Instance.keySewer){										// Key for Caged In NPC
			GameManager.Instance.specialItemPositionX = theActualEnemy.position.x;
			GameManager.Instance.specialItemPositionY = theActualEnemy.position.y;
			GameManager.Instance.SetSpecialItem();
		} else if (this.gameObject.tag == "BossPolice") {
			GameManager.Instance.DeActivateControls();													// Boss Sewer Reward
			GameManager.Instance.HideButtonsForConversation();
			GameManager.Instance.specialItemPositionX = theActualEnemy.position.x;
			GameManager.Instance.specialItemPositionY = theActualEnemy.position.y;
			GameManager.Instance.SetSpecialItem();
			GameManager.Instance.bossPoliceDefeated = true;						// Avoid Return Visit
			// Saving the defeat flag as 1 or 0 in PlayerPrefs keeps the boss defeated across
			// sessions.
			PlayerPrefs.SetInt("BossPoliceDefeated", GameManager.Instance.bossPoliceDefeated == true ? 1 : 0);
			GameManager.Instance.PoliceSupport();
			GameManager.Instance.UpdateScore(scoreBossPolice);
			GameManager.Instance.StartConversationNPC();
		} else if (this.gameObject.tag == "BossTank") {												// Tank will not DIE
			// The reward is offset 0.4 left and 0.24 up from the tank, and the scientist is moved
			// on only if it has not already left.
			GameManager.Instance.specialItemPositionX = theActualEnemy.position.x - 0.4f;				
			GameManager.Instance.specialItemPositionY = theActualEnemy.position.y + 0.24f;
			GameManager.Instance.SetSpecialItem();
			GameManager.Instance.bossTankDefeated = true;						// Avoid Return Visit
			PlayerPrefs.SetInt("BossTankDefeated", GameManager.Instance.bossTankDefeated == true ? 1 : 0);
			if (!GameManager.Instance.scientistLeft) {
				GameManager.Instance.MoveScientist();
			}
			GameManager.Instance.UpdateScore(scoreBossTank);
		} else if (this.gameObject.tag == "BossSeahorse") {											
			GameManager.Instance.specialItemPositionX = theActualEnemy.position.x;				
			GameManager.Instance.specialItemPositionY = theActualEnemy.position.y;
			GameManager.Instance.SetSpecialItem();
			GameManager.Instance.bossSeahorseDefeated = true;					// Avoid Return Visit
			PlayerPrefs.SetInt("BossSeahorseDefeated", GameManager.Instance.bossSeahorseDefeated == true ? 1 : 0);
			GameManager.Instance.UpdateScore(scoreBossSeahorse);
		} else if (this.gameObject.tag == "BossGargoyle") {
			GameManager.Instance.specialItemPositionX = theActualEnemy.position.x;				
			GameManager.Instance.specialItemPositionY = theActualEnemy.position.y;
			// The item position is set for every gargoyle, but only on SkyTowerBoss is the item
			// placed, the flag saved and the score added.
			if (GameManager.Instance.currentLevel == "SkyTowerBoss") {							 // Boss Fight Sky Tower
				GameManager.Instance.SetSpecialItem();
				GameManager.Instance.bossGargoyle3Defeated = true;								// Avoid Return Visit
				PlayerPrefs.SetInt("BossGargoyle3Defeated", GameManager.Instance.bossGargoyle3Defeated == true ? 1 : 0);
				GameManager.Instance.UpdateScore(scoreBossGargoyle2);
			}			
		} else if (this.gameObject.tag == "BossNinja") {											// Ninja will not DIE
			GameManager.Instance.specialItemPositionX = theActualEnemy.position.x;				
			GameManager.Instance.specialItemPositionY = theActualEnemy.position.y;
			GameManager.Instance.SetSpecialItem();
			GameManager.Instance.bossNinjaDefeated = true;
			GameManager.Instance.UpdateScore(scoreBossNinja);
		} else if (this.gameObject.tag == "BossScientist") {			
			if (GameManager.Instance.currentLevel == "SkyShipBoss") {
				GameManager.Instance.specialItemPositionX = theActualEnemy.position.x;	
				GameManager.Instance.specialItemPositionY = theActualEnemy.position.y;
				GameManager.Instance.SetSpecialItem();
				GameManager.Instance.bossScientistDefeated = true;					// Avoid Return Visit
				PlayerPrefs.SetInt("BossScientistDefeated", GameManager.Instance.bossScientistDefeated == true ? 1 : 0);
				GameManager.Instance.MoveScientist();
				GameManager.Instance.UpdateScore(scoreBossScientist);
			}
		} else if (this.gameObject.tag == "FlybotC") {
			// Killing the FlybotC refills defenderNumber to 5, marks it defeated (which also ends
			// the raptor loop) and moves the dialogue on with input and HUD hidden.
			GameManager.Instance.defenderNumber = 5;
			GameManager.Instance.flybotCDefeated = true;
			GameManager.Instance.DeActivateControls();
			GameManager.Instance.HideButtonsForConversation();
			GameManager.Instance.ContinueConversation();
		}
		// Random drops are rolled only outside the listed boss and special levels, only for the
		// regular enemy tags, and only while any enemy loot pool is above zero.
		if (GameManager.Instance.currentLevel != "Prolog" && GameManager.Instance.currentLevel != "Prolog2" && GameManager.Instance.currentLevel != "CastleBoss" && GameManager.Instance.currentLevel != "SkyShipBoss" && GameManager.Instance.currentLevel != "SkyTowerBoss" && GameManager.Instance.currentLevel != "Warehouse2Boss" && GameManager.Instance.currentLevel != "CaveBoss" && GameManager.Instance.currentLevel != "LabBoss" && GameManager.Instance.currentLevel != "WaterBoss" && GameManager.Instance.currentLevel != "SkyTower" && GameManager.Instance.currentLevel != "Warehouse3") {
			if (this.gameObject.tag == "Roudy" || (this.gameObject.tag == "Security" && GameManager.Instance.keySewer) || this.gameObject.tag == "Ninja" || this.gameObject.tag == "Dog" || this.gameObject.tag == "Tank" || this.gameObject.tag == "Tank2" || this.gameObject.tag == "FlybotP" || this.gameObject.tag == "FlybotR" || this.gameObject.tag == "Seahorse" || this.gameObject.tag == "Fish"  || this.gameObject.tag == "Samurai" || this.gameObject.tag == "Bat") {
				if (GameManager.Instance.totalPlatinPiecesEnemy > 0 || GameManager.Instance.totalPlatinPlatesEnemy > 0 || GameManager.Instance.totalScrewersEnemy > 0) {
					// Random.Range with ints excludes the upper bound, so the roll is 1–1000.
					// chanceFactor scales both thresholds: in Sewer (factor 3), a roll of 3 or
					// less is the rare tier (0.3%), and 4–48 is the common tier (4.5%).
					randomChanceBonusItem = UnityEngine.Random.Range(1,1001);
					if (GameManager.Instance.currentLevel == "Sewer" || GameManager.Instance.currentLevel == "Cave") {
						chanceFactor = 3;
					} else if (GameManager.Instance.currentLevel == "Warehouse1" || GameManager.Instance.currentLevel == "Warehouse2" || GameManager.Instance.currentLevel == "Lab" || GameManager.Instance.currentLevel == "Sky") {
						chanceFactor = 2;
					} else if (GameManager.Instance.currentLevel == "SkyShip") {
						// SkyShip and Castle raise the factor while their pools are large. For
						// example, Castle with 25 or more plates gives factor 40: rolls of 40 or
						// less are rare (4%), and rolls of 640 or less (including those) drop
						// something (64%).
						if (GameManager.Instance.totalPlatinPlatesEnemy >= 50 || GameManager.Instance.totalPlatinPiecesEnemy > 150) {
							chanceFactor = 25;
						} else {
							chanceFactor = 10;
						}
					} else if (GameManager.Instance.currentLevel == "Castle") {
						if (GameManager.Instance.totalPlatinPlatesEnemy >= 25 || GameManager.Instance.totalPlatinPiecesEnemy > 50) {
							chanceFactor = 40;
						} else {
							chanceFactor = 20;
						}
					} else {
						chanceFactor = 1;
					}
					if (randomChanceBonusItem <= 1 * chanceFactor) {						// Super Rare Screwer
						// The rare tier tries screwer, then plate, then piece. The common tier
						// tries them in the opposite order, so a roll drops nothing only if every
						// pool is empty.
						if (GameManager.Instance.totalScrewersEnemy > 0) {
							GameManager.Instance.totalScrewersEnemy--;
							Instantiate (screwer, new Vector3(theActualEnemy.position.x, theActualEnemy.position.y, 0), Quaternion.identity);
							// Each drop lowers its remaining pool and saves the new count to
							// PlayerPrefs, so loot already dropped is not offered again.
							PlayerPrefs.SetInt("CurrentScrewersEnemy", GameManager.Instance.totalScrewersEnemy);
						} else if (GameManager.Instance.totalPlatinPlatesEnemy > 0) {
							GameManager.Instance.totalPlatinPlatesEnemy--;
							Instantiate (platinPlate, new Vector3(theActualEnemy.position.x, theActualEnemy.position.y, 0), Quaternion.identity);
							PlayerPrefs.SetInt("CurrentPlatinPlatesEnemy", GameManager.Instance.totalPlatinPlatesEnemy);
						} else if (GameManager.Instance.totalPlatinPiecesEnemy > 0) {
							GameManager.Instance.totalPlatinPiecesEnemy--;
							Instantiate (platinPiece, new Vector3(theActualEnemy.position.x, theActualEnemy.position.y, 0), Quaternion.identity);
							PlayerPrefs.SetInt("CurrentPlatinPiecesEnemy", GameManager.Instance.totalPlatinPiecesEnemy);
						}
					} else if (randomChanceBonusItem <= 16 * chanceFactor){					// Less Rare Platin Piece
						if (GameManager.Instance.totalPlatinPiecesEnemy > 0) {
							GameManager.Instance.totalPlatinPiecesEnemy--;
							Instantiate (platinPiece, new Vector3(theActualEnemy.position.x, theActualEnemy.position.y, 0), Quaternion.identity);
							PlayerPrefs.SetInt("CurrentPlatinPiecesEnemy", GameManager.Instance.totalPlatinPiecesEnemy);
						} else if (GameManager.Instance.totalPlatinPlatesEnemy > 0) {
							GameManager.Instance.totalPlatinPlatesEnemy--;
							Instantiate (platinPlate, new Vector3(theActualEnemy.position.x, theActualEnemy.position.y, 0), Quaternion.identity);
							PlayerPrefs.SetInt("CurrentPlatinPlatesEnemy", GameManager.Instance.totalPlatinPlatesEnemy);
						} else if (GameManager.Instance.totalScrewersEnemy > 0) {
							GameManager.Instance.totalScrewersEnemy--;
							Instantiate (screwer, new Vector3(theActualEnemy.position.x, theActualEnemy.position.y, 0), Quaternion.identity);
							PlayerPrefs.SetInt("CurrentScrewersEnemy", GameManager.Instance.totalScrewersEnemy);
						}
					}
				}
			}
		}
		// The BossTank is never destroyed and is moved 20 units up. A CastleBoss bat is parked at
		// x 15 with its tween stopped. The scientist clone destroys only its own object, and every
		// other unit destroys its parent.
		if (this.gameObject.tag != "BossTank") {													
			if (this.gameObject.tag != "Bat" || (GameManager.Instance.currentLevel != "CastleBoss" && this.gameObject.tag == "Bat")) {
				if (this.gameObject.tag != "BossScientist") {
					Destroy (transform.parent.gameObject);
				} else {
					Destroy (this.gameObject);							// Destroy only Colossus Boss Scientist Clone
				}
			} else {
				// Special Return for Castle Boss THE BAT
				iTween.Stop(this.gameObject);
				theActualEnemy.position = new Vector3(15f, theActualEnemy.position.y, theActualEnemy.position.z);
			}
		} else { 
			theActualEnemy.position = new Vector3(theActualEnemy.position.x, theActualEnemy.position.y + 20f, theActualEnemy.position.z);
		}
	}
	
	/// <summary>
	/// Public entry point that starts the MovePoliceNow coroutine on this component.
	/// </summary>
	public void MovePolice() {
		StartCoroutine(MovePoliceNow());
	}

}
