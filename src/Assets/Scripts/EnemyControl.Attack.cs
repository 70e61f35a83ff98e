/*
 * Decides how an enemy reacts when one of its trigger volumes touches something, and runs its
 * melee attack cycle. OnTriggerBody handles contacts on the enemy's body: player attacks on layer
 * 10 can start Hit, bubbles on layer 13 can kill it, and the player's body on layer 10 can be
 * damaged through ParametersForPlayer. OnTriggerAttack and OnTriggerRange start melee and ranged
 * attacks when the player enters their volumes. A melee attack is a chain of tk2d
 * AnimationCompleted and iTween oncomplete callbacks that ends in PauseAndThink or a boss special.
 * The steps share instance flags such as attacking, playerInsideRange and headingToLeft, plus
 * fields on the GameManager singleton.
 */
using UnityEngine;

public partial class EnemyControl : MonoBehaviour {
			
	/// <summary>
	/// Each early return below makes the contact do nothing at all, so the order matters only where
	/// a later check would otherwise change state.
	/// </summary>
	void OnTriggerBody(Collider triggered)
	{
		// Enemies don't get hurt when Bubble going to Exit
		if (GameManager.Instance.playerExit){
			return;
		}	
		
		if (policeUnderDome){
			return;
		}
		
		if (gargoyleIsLeaving){
			return;
		}
		
		// On these two boss levels the enemy ignores contacts while its x is below 21.2.
		if (GameManager.Instance.currentLevel == "LabBoss" || GameManager.Instance.currentLevel == "SkyShipBoss"){		
			if (theActualEnemy.position.x < 21.2f){
				return;
			}
		} 
		
		if (attackingSpecial){
			return;
		}
				
		// A Bat or Seahorse ignores contacts while GameManager.thisBatToNinja is set.
		if ((gameObject.tag == "Bat" || gameObject.tag == "Seahorse") && GameManager.Instance.thisBatToNinja){
			return;
		}
		
		if (gameObject.tag == "BossNinja" && frontActive){
			return;
		}
		
		if (flybotPInv && gameObject.tag == "FlybotP"){
			return;
		}
		
		// While the ninja is invisible, the four listed bosses ignore every contact, including
		// bubbles and the player's body.
		if (GameManager.Instance.ninjaInvisible){
			if (gameObject.tag == "BossNinja" || gameObject.tag == "BossGargoyle" || gameObject.tag == "FlybotC" || gameObject.tag == "BossScientist"){
				return;
			}	
		}
		
		if (triggered.gameObject.name == "DefenseDome" && gameObject.tag == "FlybotR"){
			return;
		}
		
		if (gameObject.tag == "Seahorse" && enemyDestroyed){
			return;
		}	
				
		// On WaterBoss a unit ignores contacts until unitOnScreen is set.
		if (GameManager.Instance.currentLevel == "WaterBoss" && !unitOnScreen){
			return;
		}
		
		// Special Cases
		if (gameObject.tag == "FlybotP" || gameObject.tag == "FlybotR" || gameObject.tag == "Bat"){
			// A frozen FlybotP, FlybotR or Bat dies from a bubble (layer 13), layer 14 or the
			// player; outside Castle a layer 14 contact goes to WaterDelay instead of Die.
			if (unitFrozen && (triggered.gameObject.layer == 13 || triggered.gameObject.layer == 14 || triggered.gameObject.tag == "Player")){
				if(triggered.gameObject.layer == 14 && GameManager.Instance.currentLevel != "Castle"){ // Don't die during water level
					StartCoroutine(WaterDelay());
					return;
				}

				// Stop All Movement
				iTween.Stop(gameObject);
				Die();
				return;	
			}	
		}
		
		// Frozen Fish and Seahorses die from bubbles through WaterFrozenDie rather than Die.
		if (gameObject.tag == "Fish" || gameObject.tag == "Seahorse"){
			if (unitFrozen && triggered.gameObject.layer == 13){
				StartCoroutine(WaterFrozenDie());
				return;
			}	
		}

		// The frozen-death cases above run even at zero health; from here on a unit with health
		// below 1 ignores every contact.
		if (health < 1){
			return;
		}
		
		// Frozen flying units take no other kind of contact, so they can only be finished by the
		// cases above.
		if (gameObject.tag == "FlybotP" || gameObject.tag == "FlybotR" || gameObject.tag == "Bat"){
			if (unitFrozen){
				return;
			}	
		}
				
		// Layer 10 objects not tagged Player are treated as the player's attacks.
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag != "Player") {   // Player Attack
			if (!enemyActivated){
				return;
			}	
		
			if (gameObject.tag == "BossGargoyle"){
				if (enemyGotHit || rushAttack){
					return;
				}	
			}
			if (gameObject.tag == "BossNinja" || gameObject.tag == "BossGargoyle" || gameObject.tag == "FlybotP"){	
				if (enemyDefending){
					return;
				}	
			}
			
			if (gameObject.tag == "BossScientist" && GameManager.Instance.scientistLeft){
				return;
			}	
						
			// The flame flags persist between contacts; an attack with any other tag leaves the
			// previous flags unchanged, so the checks below use the last flame kind seen.
			if (triggered.gameObject.tag == "FireFlame"){
				hitByEarthFlame = false;
				hitByIceFlame = false;
				hitByFireFlame = true;
			} else if (triggered.gameObject.tag == "EarthFlame"){
				hitByFireFlame = false;
				hitByIceFlame = false;
				hitByEarthFlame = true;
			} else if (triggered.gameObject.tag == "IceFlame"){	
				hitByFireFlame = false;
				hitByEarthFlame = false;
				hitByIceFlame = true;
			}					
					
			// Ice never reaches Hit for the listed bosses; it only makes BossPolice, BossGargoyle
			// or BossNinja turn toward the player and re-plan if it is heading away.
			if (hitByIceFlame){
				if (gameObject.tag == "BossPolice" || gameObject.tag == "BossGargoyle" || gameObject.tag == "BossNinja" ||
					gameObject.tag == "BossTank" || gameObject.tag == "BossBat" || gameObject.tag == "FlybotT" || gameObject.tag == "FlybotC"){
					if (gameObject.tag == "BossPolice" || gameObject.tag == "BossGargoyle" ||  gameObject.tag == "BossNinja"){
						if (GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x && headingToLeft){
							if (gameObject.tag == "BossPolice"){
								enemySprite.Play(idleAnim);
								enemySprite.AnimationCompleted = null;
							}	
							
							headingToLeft = false;
							theActualEnemy.eulerAngles = rightFlip; 	
							PauseAndThink();
						} else if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x && !headingToLeft) {
							if (gameObject.tag == "BossPolice"){
								enemySprite.Play(idleLAnim);
								enemySprite.AnimationCompleted = null;
							}	
							
							headingToLeft = true;
							theActualEnemy.eulerAngles = leftFlip;	
							PauseAndThink();
						}	
					}

					return;	
				}
			}	
			
			// These types are immune to earth flame.
			if (gameObject.tag == "FlybotR" || gameObject.tag == "Bat" || gameObject.tag == "BossBat" || gameObject.tag == "BossTank" || gameObject.tag == "BossNinja"){	
				if (hitByEarthFlame){
					return;	
				}
			}
			
			if (gameObject.tag == "Seahorse"){	
				if (enemyGotHit && !unitFrozen && hitByEarthFlame){
					return;	
				}
			}
						
			// While already hit or frozen, a unit can be hurt again only by earth flame.
			if (enemyGotHit || unitFrozen){
				if (!hitByEarthFlame){
					return;
				}
			}
			
			// Rainbow Tank (Lab Boss)
			if (GameManager.Instance.currentLevel == "SkyShipBoss" && gameObject.tag == "BossScientist" && 
				GameManager.Instance.scientistTypesActivateNumber >= 0){
				if (hitByEarthFlame || hitByFireFlame){
					return;	
				}
			}

			// Rainbow Tank (Warehouse 2 Boss)
			if (GameManager.Instance.currentLevel == "Warehouse2Boss" && gameObject.tag == "BossScientist"){
				if (hitByEarthFlame || hitByFireFlame){
					return;	
				}
			}
			
			// Blimp Defense Down
			if (GameManager.Instance.currentLevel == "SkyShipBoss" && gameObject.tag == "BossScientist" && enemyDefending){
				return;
			}

			// BossPolice is hurt only when the player's x is on the side it is not heading toward.
			// For example, with the player at 5, the police at 8 and headingToLeft false, it takes
			// the hit.
			if (gameObject.tag != "BossPolice" || (gameObject.tag == "BossPolice" && (
					(GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x && headingToLeft) ||
					(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x && !headingToLeft)))){
				StartCoroutine(Hit());	
			}			
		} else if (triggered.gameObject.layer == 13 && triggered.gameObject.tag != "Platform"){  // FireBubble
			
			// On SkyShipBoss, once FlybotC is defeated, an unfrozen FlybotR is no longer killed by
			// bubbles.
			if (GameManager.Instance.currentLevel == "SkyShipBoss" && gameObject.tag == "FlybotR" && 
				GameManager.Instance.flybotCDefeated && !unitFrozen){
				return;
			}
			
			if (gameObject.tag == "BossScientist" && !GameManager.Instance.flybotCDefeated){
				return;
			}
			
			// The tween is stopped before the boss check, so a bubble halts a boss's movement even
			// though it does no damage.
			iTween.Stop(gameObject);
			if (gameObject.tag == "BossGargoyle" || gameObject.tag == "BossScientist" ||
				gameObject.tag == "BossPolice" || gameObject.tag == "BossNinja"){	
				return;
			} else {
				if (enemyActivated){
					Die();
				} else {
					// An enemy that was never activated is removed by destroying its parent object
					// without going through Die; this requires the enemy to have a parent
					// transform.
					Destroy(transform.parent.gameObject);
				}
			}
		} else if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player"){  // Player Body

			// While the player is already in its hit state, only FlybotC and BossTank still act on
			// body contact, and both then deal 0 damage.
			if (GameManager.Instance.gotHit && gameObject.tag != "FlybotC" && gameObject.tag != "BossTank"){
				return;
			}
			
			if (gameObject.tag == "BossSeahorse"){
				attacking = true;
				attackingReSet = true;
				damage = 0;		// Bumping into player NO DAMAGE
				ParametersForPlayer();
				PauseAndThink();
			} else if (gameObject.tag == "BossGargoyle" && rushAttack){
				damage = 5;
				ParametersForPlayer();
			} else if (gameObject.tag == "BossBat"){
				if (enemyGotHit){
					return;
				}	
				ParametersForPlayer();
			} else if (gameObject.tag == "FlybotC" || gameObject.tag == "BossTank" || gameObject.tag == "Tank"){
				
				// Damage is 5 for FlybotC and 2 for BossTank when the player is not already hit,
				// otherwise 0.
				if (gameObject.tag == "FlybotC" || gameObject.tag == "BossTank"){
					if (!GameManager.Instance.gotHit){
						if (gameObject.tag == "FlybotC") {
							damage = 5;
						} else {
							damage = 2;
						}	
					} else {
						damage = 0;
					}
				}
				
				if (gameObject.tag == "FlybotC"){		// Attack Colossus
					// When FlybotC touches the player while its x is outside 22.85 to 25.55, it
					// stops, calls ColossusSpawnShowLong, sets totalLives to 0 and deals 5 damage
					// with pushPlayerBack 0.
					if (theActualEnemy.position.x < 22.85f || theActualEnemy.position.x > 25.55f) {
						iTween.Stop(gameObject);
						GameManager.Instance.ColossusSpawnShowLong();
						GameManager.Instance.totalLives = 0;
						damage = 5;	
						pushPlayerBack = 0;
					}
				}
				
				ParametersForPlayer();
			}
		}
	}
	
	void OnTriggerAttack(Collider triggered) {
		// Returns in every mode except Playing.
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused || GameManager.Instance.gameMode != GameManager.GameMode.Playing)
			return;
	
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player") {   
			if (!enemyActivated){
				return;	
			}
			
			if (enemyDestroyed){
				return;
			}
			
			if (health < 1){
				return;
			}
			
			if (policeUnderDome){
				return;
			}
			
			 // Most of these guards mirror OnTriggerBody, so an enemy that ignores hits also does
			 // not start attacks.
			 if ((gameObject.tag == "Bat" || gameObject.tag == "Seahorse") && GameManager.Instance.thisBatToNinja){
				return;
			}
			
			if (gameObject.tag == "BossScientist" && !GameManager.Instance.flybotCDefeated){
				return;
			}
			
			// During the ninja special, entry only records that the player is inside, for later
			// use by the special.
			if (gameObject.tag == "BossNinja" && attackingSpecial){
				playerInsideRange = true;
				return;
			}
			
			if (GameManager.Instance.ninjaInvisible){
				if (gameObject.tag == "BossNinja" || gameObject.tag == "BossGargoyle" || gameObject.tag == "BossScientist"){
					return;
				}	
			}
					
			if (GameManager.Instance.currentLevel == "WaterBoss" && !unitOnScreen){
				return;
			}
			
			if (gargoyleIsLeaving){
				return;
			}
			
			if (GameManager.Instance.gotHit){	// Don't attack if player is already getting hit
				return;
			}
			
			// Any attack, defence or hurt state in progress blocks a new melee attack, so only one
			// attack runs at a time.
			if (enemyGotHit || unitFrozen || attacking || attackingRange || edgeActive || frontActive || attackingSpecial || enemyDefending || rushAttack){
				return;
			}	
			
			// attacking marks the attack as started.
			attacking = true;
			attackingReSet = true;
			
			if (gameObject.tag == "BossSeahorse"){		// Attack player
				damage = 2;
			}
			
			// FlybotC deals its damage immediately with no wind-up animation, then re-plans.
			if (gameObject.tag == "FlybotC") {
				ParametersForPlayer();
				PauseAndThink();
				return;
			}
			
			if (gameObject.tag == "BossGargoyle" || gameObject.tag == "BossNinja"){
				damage = 3;
			}
			
			// Bats keep their current tween while they attack.
			if (gameObject.tag != "Bat"){
				iTween.Stop(gameObject);
			}
			
			// Turns to face the player. Bat, Fish and BossSeahorse keep their heading.
			if (gameObject.tag != "Bat" && gameObject.tag != "Fish" && gameObject.tag != "BossSeahorse"){
				if (GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x && headingToLeft){
					headingToLeft = false;	
					theActualEnemy.eulerAngles = rightFlip; 	
				} else if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x && !headingToLeft) {
					headingToLeft = true;	
					theActualEnemy.eulerAngles = leftFlip; 	
				}
			}
			// OnTriggerAttackLeft clears this if the player leaves; AttackCompleteDelegate reads
			// it when the wind-up clip ends to decide whether the strike lands.
			playerInsideRange = true;
			// BossPolice facing left has its own clip; BossGargoyle at y 20.2 or higher uses the
			// air clip. The same choice is repeated for every final clip below.
			if (gameObject.tag != "BossPolice" || (gameObject.tag == "BossPolice" && !headingToLeft)){
				if (gameObject.tag != "BossGargoyle" || (gameObject.tag == "BossGargoyle" && theActualEnemy.position.y < 20.2f)){
					enemySprite.Play(attackAnim);
				} else {
					enemySprite.Play(attackAirAnim);
				}
			} else {
				enemySprite.Play(attackLAnim);	
			}
			
			// A Fish first swims to 0.1 units short of the player's x at four times its velocity
			// and plays its attack clip only on arrival. For example, with the fish at 3 and the
			// player at 5, it stops at 4.9.
			if (gameObject.tag != "Fish"){
				enemySprite.AnimationCompleted = AttackCompleteDelegate;
			} else {
				enemySprite.AnimationCompleted = null;
				if (GameManager.Instance.playerCurrentPosition.x > theActualEnemy.position.x){
					seahorseCircleX = GameManager.Instance.playerCurrentPosition.x - 0.1f;
				} else {
					seahorseCircleX = GameManager.Instance.playerCurrentPosition.x + 0.1f;
				}
				iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position",new Vector3(seahorseCircleX, theActualEnemy.position.y, theActualEnemy.position.z) , "speed", (velocity * 4), "easetype", "linear",          						
        						"oncomplete","FishReachedPlayer","oncompletetarget", gameObject) );
			}
		}
	}
	
	/// <summary>
	/// Called by iTween when the fish's charge tween completes; it rejoins the normal wind-up path.
	/// </summary>
	void FishReachedPlayer(){
		enemySprite.Play(attackAnim);
		enemySprite.AnimationCompleted = AttackCompleteDelegate;
	}
	
	/// <summary>
	/// Runs when the wind-up clip ends and resolves the attack against the player's current
	/// position and defence.
	/// </summary>
	void AttackCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		// Secure more effective counter against player defending
		if (playerInsideRange) {	// Player has remained inside
			playerInsideRange = false;
			
			if (gameObject.tag != "Bat" && gameObject.tag != "Fish" && gameObject.tag != "BossSeahorse"){
				if (GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x && headingToLeft){
					headingToLeft = false;	
					theActualEnemy.eulerAngles = rightFlip; 	
				} else if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x && !headingToLeft) {
					headingToLeft = true;	
					theActualEnemy.eulerAngles = leftFlip; 	
				}
			}
			
			// && binds tighter than ||, so this reads: defending and (backDefense, or the player
			// is right of the enemy and moving left, or left of it and moving right), meaning the
			// player faces the enemy while defending.
			if (GameManager.Instance.defending && (GameManager.Instance.backDefense || GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x && GameManager.Instance.movingLeft ||
				GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x && GameManager.Instance.movingRight)) {		// Player is defending
				if (gameObject.tag != "BossScientist" && gameObject.tag != "BossGargoyle"){
					GameManager.Instance.PlayerDefenseSound(); 
				} else {
					GameManager.Instance.PlayerDefenseClawsSound();	
				}
				
				// With electric defence off, or for the listed types, a block only bounces the
				// attack and deals no damage.
				if (!GameManager.Instance.elecDefense || gameObject.tag == "Fish" || gameObject.tag == "Seahorse" ||
					gameObject.tag == "BossPolice" || gameObject.tag == "BossSeahorse" || 
					gameObject.tag == "BossGargoyle" || gameObject.tag == "BossScientist" || gameObject.tag == "BossNinja") {				
					// A blocked Dog or Fish turns around and sets dogFishTakesDistance; a Fish
					// also drops its velocity to 0.8.
					if (gameObject.tag == "Dog" || gameObject.tag == "Fish") {
						dogFishTakesDistance = true;
						if (gameObject.tag == "Fish") {
							velocity = 0.8f;
						}
						// Dog or Fish Default Turn
						if (headingToLeft){
							headingToLeft = false;	
							theActualEnemy.eulerAngles = rightFlip; 	
						} else {
							headingToLeft = true;	
							theActualEnemy.eulerAngles = leftFlip; 	
						}
					} 
		
					// Bat, FlybotP and FlybotR have no follow-through clip and re-plan at once.
					if (gameObject.tag != "Bat" && gameObject.tag != "FlybotP" && gameObject.tag != "FlybotR") {	
						if (gameObject.tag != "BossPolice" || (gameObject.tag == "BossPolice" && !headingToLeft)){	
							if (gameObject.tag != "BossGargoyle" || (gameObject.tag == "BossGargoyle" && theActualEnemy.position.y < 20.2f)){
								enemySprite.Play(attackFinalAnim);
							} else {
								enemySprite.Play(attackAirFinalAnim);
							}
						} else {
							enemySprite.Play(attackFinalLAnim);
						}
						enemySprite.AnimationCompleted = AttackFinalCompleteDelegate;
					} else {
						PauseAndThink();
					}	
				} else if (gameObject.tag == "Roudy" || gameObject.tag == "Security" || gameObject.tag == "Ninja" || gameObject.tag == "FlybotP" ||
							gameObject.tag == "FlybotR" || gameObject.tag == "Dog" || gameObject.tag == "Bat"){
					elecDefenseAttack = true;
					StartCoroutine(Hit());		// Faster
				} else if (gameObject.tag == "Samurai"){
					ParametersForPlayer();
					enemySprite.Play(attackFinalAnim);
					enemySprite.AnimationCompleted = AttackFinalOptionCompleteDelegate;
				}	
			} else {		// Not Defending
				// The player is flipped if it was defending but facing away from the enemy, or is
				// airborne and moving away from it.
				if (GameManager.Instance.defending || (!GameManager.Instance.grounded && 
					(GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x && GameManager.Instance.movingRight ||
					GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x && GameManager.Instance.movingLeft))){
						GameManager.Instance.SwitchButtonsShowDown();
						GameManager.Instance.flipPlayer = true;			// Tell GM to flip Player
				}
				// Damage is applied before the follow-through clip, so it lands even if the clip
				// is interrupted.
				ParametersForPlayer();
				if (gameObject.tag != "Bat" && gameObject.tag != "FlybotP" && gameObject.tag != "FlybotR") {
					if (gameObject.tag != "BossPolice" || (gameObject.tag == "BossPolice" && !headingToLeft)){	
						if (gameObject.tag != "BossGargoyle" || (gameObject.tag == "BossGargoyle" && theActualEnemy.position.y < 20.2f)){
							enemySprite.Play(attackFinalAnim);
						} else {
							enemySprite.Play(attackAirFinalAnim);
						}
					} else {
						enemySprite.Play(attackFinalLAnim);
					}
					enemySprite.AnimationCompleted = AttackFinalOptionCompleteDelegate;
				} else {
					PauseAndThink();
				}
			}	// End of Not Defending
		} else {			// Out of Sync, Attack to the Right or Left
			if (gameObject.tag != "BossPolice" || (gameObject.tag == "BossPolice" && !headingToLeft)){	
				if (gameObject.tag != "BossGargoyle" || (gameObject.tag == "BossGargoyle" && theActualEnemy.position.y < 20.2f)){
					enemySprite.Play(attackFinalAnim);
				} else {
					enemySprite.Play(attackAirFinalAnim);
				}
			} else {
				enemySprite.Play(attackFinalLAnim);
			}
			enemySprite.AnimationCompleted = AttackFinalOptionCompleteDelegate;
		}
	}
	
	void AtDestination(){
	}
		
	// Attack follow through
	void AttackFinalCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused || GameManager.Instance.gameMode != GameManager.GameMode.Playing)
			return;
		
		// attackFinished is set before the Playing check below can return, so it is recorded even
		// while paused.
		attackFinished = true;
		if (gameObject.tag == "Roudy" || gameObject.tag == "Security" || gameObject.tag == "Ninja" || gameObject.tag == "BossPolice" || 
			gameObject.tag == "BossGargoyle" || gameObject.tag == "BossScientist" || gameObject.tag == "BossNinja"){
			if (gameObject.tag != "BossPolice" || (gameObject.tag == "BossPolice" && !headingToLeft)){	
				// The enemy counts as "middle" when it is more than 0.31 inside both patrol
				// bounds. For example, with bounds 10 and 14 this means 10.31 < x < 13.69.
				if (theActualEnemy.position.x > positionLeftX + 0.31f && theActualEnemy.position.x < positionRightX - 0.31f){
					enemySprite.Play(walkBackAnim);		// Middle
					enemySprite.AnimationCompleted = null;
				} else {
					enemySprite.Play(walkAnim);			// At the edge
					enemySprite.AnimationCompleted = null;
				}	
			} else {
				if (theActualEnemy.position.x > positionLeftX + 0.31f && theActualEnemy.position.x < positionRightX - 0.31f){
					enemySprite.Play(walkBackLAnim);		// Middle
					enemySprite.AnimationCompleted = null;
				} else {
					enemySprite.Play(walkLAnim);			// At the edge
					enemySprite.AnimationCompleted = null;
				}		
			}
		} else {
			enemySprite.Play(walkAnim);
			enemySprite.AnimationCompleted = null;
		}
		
		// Random.Range with ints excludes the maximum, so on hard or insane the value is 1 or 2
		// (one in two), and otherwise 1 to 3 (one in three).
		if (gameObject.tag == "BossNinja" || gameObject.tag == "BossScientist"){
			if (GameManager.Instance.insane || GameManager.Instance.hard){
				appearBehindChance = Random.Range(1,3);
			} else {
				appearBehindChance = Random.Range(1,4);
			}
			
			// On a 1, the ninja turns invisible and starts its special, while an unhurt scientist
			// idles and calls ScientistTypes2; either way the walk-back is skipped.
			if (appearBehindChance == 1) {
				if (gameObject.tag == "BossNinja"){
					GameManager.Instance.ninjaInvisible = true;
					enemySprite.Play(specialStartAnim);
					enemySprite.AnimationCompleted = AttackSpecialStartCompleteDelegate;
				} else {
					if (!enemyGotHit){
						enemySprite.Play(idleAnim);
						enemySprite.AnimationCompleted = null;
						scientistIsTyping = false;
						GameManager.Instance.ScientistTypes2();
					}
				}
				return;
			}
		}
		
		if (gameObject.tag == "BossScientist"){
			scientistWalkingBack = true;
		}
		
		// In the middle the enemy steps 0.3 away from the player; at an end it steps 0.3 back
		// inward. For example, with the enemy at 12 and the player at 13, the target is 11.7.
		if (theActualEnemy.position.x > positionLeftX + 0.31f && theActualEnemy.position.x < positionRightX - 0.31f){
			if (GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x){
				checkWalkBack = theActualEnemy.position.x - 0.3f;			// Middle
			} else {
				checkWalkBack = theActualEnemy.position.x + 0.3f;
			}
		} else {
			if (theActualEnemy.position.x <= positionLeftX + 0.31f){
				checkWalkBack = theActualEnemy.position.x + 0.3f;			// Left End
			} else {
				checkWalkBack = theActualEnemy.position.x - 0.3f;			// Right End
			}
		}
		
		// The tween's oncomplete calls WalkedBack on this object.
		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position",new Vector3(checkWalkBack, 
				theActualEnemy.position.y, theActualEnemy.position.z) , "speed", velocity, "easetype", "linear",          						
        		"oncomplete","WalkedBack","oncompletetarget", gameObject) );
	}
	
	/// <summary>
	/// The gargoyle rolls its special here, after walking back, with the same odds as above except
	/// that insane always chooses it.
	/// </summary>
	void WalkedBack(){
		if (gameObject.tag == "BossGargoyle"){
			if (GameManager.Instance.insane){
				appearBehindChance = 1;		// 100% Chance	
			} else if (GameManager.Instance.hard){
				appearBehindChance = Random.Range(1,3);
			} else {
				appearBehindChance = Random.Range(1,4);
			}
		}
		
		if (gameObject.tag != "BossGargoyle" || (gameObject.tag == "BossGargoyle" && appearBehindChance != 1)){	// PauseAndThink Disrupted in gargoyle
			PauseAndThink();
		} else {
			// The special starts only while the player's y is below 20.3. It makes the gargoyle
			// count as invisible to the hit checks, sets damage to 0 and turns off player controls
			// before BeforeAttackSpecialStart runs.
			if (GameManager.Instance.playerCurrentPosition.y < 20.3f){	// If player is not in the air
				GameManager.Instance.ninjaInvisible = true;		// Error Prevention
				damage = 0;
				GameManager.Instance.DeActivateControls();			// Can't Move
				enemySprite.Play(moveUpAnim);
				enemySprite.AnimationCompleted = null;
				StartCoroutine(BeforeAttackSpecialStart());
			} else {
				PauseAndThink();
			}
		}
	}
	
	// Attack Final Complete Option
	void AttackFinalOptionCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		// Ends every path that does not walk back by handing control to PauseAndThink.
		PauseAndThink();
	}
		
	/// <summary>
	/// Clearing this flag makes AttackCompleteDelegate play only the follow-through clip, with no
	/// damage.
	/// </summary>
	void OnTriggerAttackLeft(Collider triggered) {
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player"){   
			playerInsideRange = false;
		}
	}
		
	/// <summary>
	/// Starts a ranged attack when the player enters the range volume; the guards follow
	/// OnTriggerAttack.
	/// </summary>
	void OnTriggerRange(Collider triggered) {
		if (GameManager.Instance.gameMode == GameManager.GameMode.Paused || GameManager.Instance.gameMode != GameManager.GameMode.Playing)
			return;
		
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player") {   
			if (!enemyActivated){
				return;		
			}
			
			if (enemyDestroyed){
				return;
			}
						
			if (health < 1){
				return;
			}
			
			if (gameObject.tag == "Seahorse" && GameManager.Instance.thisBatToNinja){
				return;
			}
			
			if (GameManager.Instance.currentLevel == "Warehouse2Boss" && gameObject.tag == "BossScientist"){
				return;
			}
			
			if (scientistWalkingBack){
				return;
			}
			
			if (GameManager.Instance.currentLevel == "LabBoss" && gameObject.tag == "Tank2" && !tankOnGround){
				return;
			}
			
			if (flybotPInv && gameObject.tag == "FlybotP"){
				return;
			}
			
			if (GameManager.Instance.ninjaInvisible){
				if (gameObject.tag == "BossGargoyle" || gameObject.tag == "BossScientist"){
					return;
				}	
			}
			
			if (gargoyleIsLeaving){
				return;
			}
			
			if (GameManager.Instance.currentLevel == "WaterBoss" && !unitOnScreen){
				return;
			}
			
			// The scientist's range attack waits either for scientistTypesActivateNumber 0 with
			// boss health exactly 1, or, when that number is negative, for FlybotC's defeat.
			if (gameObject.tag == "BossScientist"){
				if ((GameManager.Instance.scientistTypesActivateNumber == 0 && GameManager.Instance.currentBossHealth != 1) ||
					(GameManager.Instance.scientistTypesActivateNumber < 0 && !GameManager.Instance.flybotCDefeated)){
					return;
				}	
			}
			
			if (gameObject.tag == "BossScientist" && GameManager.Instance.scientistLeft){
				return;
			}
			
			if (GameManager.Instance.gotHit){	// Don't attack if player is already getting hit
				return;
			}
			
			// This checks attackingRangeActivated, so a range attack cannot restart while that
			// flag is set; OnTriggerAttack instead checks attackingRange.
			if (enemyGotHit || unitFrozen || attacking || attackingRangeActivated || edgeActive || frontActive || attackingSpecial || enemyDefending || rushAttack){
				return;
			}	
			
			attackingRangeActivated = true;
			attackingRange = true;
			
			// FlybotR keeps its movement tween while it fires.
			if (gameObject.tag != "FlybotR"){
				iTween.Stop(gameObject);
			}
			// The air clip is used when the gargoyle is at y 20.2 or higher, or when the player is
			// above 20.2 for BossTank, which then flags its big bullet.
			if ((gameObject.tag == "BossGargoyle" && theActualEnemy.position.y >= 20.2f) || (gameObject.tag == "BossTank" && GameManager.Instance.playerCurrentPosition.y > 20.2f)){
				if (gameObject.tag == "BossTank"){
					bossTankBigBullet = true;
				}	
				enemySprite.Play(rangeAirAnim);
			} else {
				if (gameObject.tag == "BossTank"){
					bossTankBigBullet = false;
				}
				enemySprite.Play(rangeAnim);
			}
			
			enemySprite.AnimationCompleted = RangeCompleteDelegate;
		}
	}
}
