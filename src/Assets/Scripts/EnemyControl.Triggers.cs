/*
 * Handles the trigger and movement reactions of an enemy, and one partial of the class is shown
 * here. The collider callbacks (front, back, wall edge, ground, air and the two vertical probes)
 * read the shared state flags and GameManager's player position, then either return early or
 * change direction and start an iTween move or an animation. Most moves name PauseAndThink as
 * their oncomplete, so control passes back to the enemy's decision routine after each move.
 * DivideBat launches one small bat from the boss's position toward the player. MoveToGround and
 * MoveToTop send a unit off vertically and then remove Fish and Seahorse units.
 */
using UnityEngine;
using System.Collections;
using System;

public partial class EnemyControl : MonoBehaviour {

	/// <summary>
	/// Readies one split-off bat. It clears frozen, hit and destroyed, sets health to 1, places the
	/// bat at a fixed offset from the boss chosen by the parent's name, and mirrors that offset in
	/// x by the boss's side. If the parent name is not Bat1 to Bat15, the position is left
	/// unchanged.
	/// </summary>
	public void DivideBat () {
		if(transform.parent.gameObject.name == "Bat1"){
			MusicManager.Instance.StartFX(unfreezeSound);
		}
		unitFrozen = false;
		enemyGotHit = false;
		enemyDestroyed = false;
		health = 1;
		// When bossPosX is below 24.2 the bat faces right and takes the +x offset. Otherwise it
		// faces left and each x offset below is the same value with the sign flipped.
		if(GameManager.Instance.bossPosX < 24.2f){
			headingToLeft = false;
			theActualEnemy.eulerAngles = rightFlip;
			if(transform.parent.gameObject.name == "Bat1"){
				// z is set to -0.001 on every branch, so each bat is placed at the same depth.
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.22f, GameManager.Instance.bossPosY - 0.01f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat2"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.16f, GameManager.Instance.bossPosY - 0.05f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat3"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.09f, GameManager.Instance.bossPosY, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat4"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.08f, GameManager.Instance.bossPosY + 0.08f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat5"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.06f, GameManager.Instance.bossPosY + 0.18f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat6"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.04f, GameManager.Instance.bossPosY + 0.23f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat7"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.06f, GameManager.Instance.bossPosY + 0.09f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat8"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.16f, GameManager.Instance.bossPosY + 0.16f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat9"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.2f, GameManager.Instance.bossPosY + 0.12f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat10"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.19f, GameManager.Instance.bossPosY + 0.23f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat11"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.18f, GameManager.Instance.bossPosY - 0.18f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat12"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.08f, GameManager.Instance.bossPosY - 0.12f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat13"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.14f, GameManager.Instance.bossPosY + 0.25f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat14"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.06f, GameManager.Instance.bossPosY + 0.15f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat15"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.04f, GameManager.Instance.bossPosY + 0.02f, -0.001f);
			}
		}else{
			headingToLeft = true;
			theActualEnemy.eulerAngles = leftFlip;
			if(transform.parent.gameObject.name == "Bat1"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.22f, GameManager.Instance.bossPosY - 0.01f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat2"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.16f, GameManager.Instance.bossPosY - 0.05f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat3"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.09f, GameManager.Instance.bossPosY, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat4"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.08f, GameManager.Instance.bossPosY + 0.08f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat5"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.06f, GameManager.Instance.bossPosY + 0.18f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat6"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.04f, GameManager.Instance.bossPosY + 0.23f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat7"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.06f, GameManager.Instance.bossPosY + 0.09f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat8"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.16f, GameManager.Instance.bossPosY + 0.16f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat9"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.2f, GameManager.Instance.bossPosY + 0.12f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat10"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.19f, GameManager.Instance.bossPosY + 0.23f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat11"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.18f, GameManager.Instance.bossPosY - 0.18f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat12"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.08f, GameManager.Instance.bossPosY - 0.12f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat13"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.14f, GameManager.Instance.bossPosY + 0.25f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat14"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.06f, GameManager.Instance.bossPosY + 0.15f, -0.001f);
			}else if(transform.parent.gameObject.name == "Bat15"){
				theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.04f, GameManager.Instance.bossPosY + 0.02f, -0.001f);
			}
		}
		enemySprite.Play(spawnAnim);
		// The callback swaps spawnAnim for walkAnim once the spawn clip finishes.
		enemySprite.AnimationCompleted = SpawnBatCompleteDelegate;
		// Unity's int Random.Range excludes the max, so this yields 1 to 5, mapping to an x gap of
		// 0.2 to 0.6 from the player.
		randomBatPos = UnityEngine.Random.Range(1,6);
		if(randomBatPos == 1){
			spawnBatPosX = 0.2f;
		}else if(randomBatPos == 2){
			spawnBatPosX = 0.3f;
		}else if(randomBatPos == 3){
			spawnBatPosX = 0.4f;
		}else if(randomBatPos == 4){
			spawnBatPosX = 0.5f;
		}else{
			spawnBatPosX = 0.6f;
		}
		// If the player is right of the bat, the bat turns right and the gap is negated, so it
		// stops short on its own side of the player. For example, with the player at 24.0, the bat
		// at 23.5 and a gap of 0.3, the target is 23.7.
		if(GameManager.Instance.playerCurrentPosition.x > theActualEnemy.position.x){
			if(headingToLeft){
				headingToLeft = false;
				theActualEnemy.eulerAngles = rightFlip;
			}
			spawnBatPosX = -spawnBatPosX;
		}
		// Covers the other side. A bat still facing right with the player to its left turns left,
		// and the positive gap keeps the target on the bat's side. For a bat at 24.5, the target
		// is 24.3.
		if(!headingToLeft){
			if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){
				headingToLeft = true;
				theActualEnemy.eulerAngles = leftFlip;
			}
		}
		spawnBatPosX = GameManager.Instance.playerCurrentPosition.x + spawnBatPosX;
		// Out-of-range targets are swapped to the opposite bound. For instance, 22.5 becomes 25.7
		// and 25.9 becomes 22.7, so the target always ends within 22.7 to 25.7.
		if(spawnBatPosX < 22.7f || spawnBatPosX > 25.7f){
			if(spawnBatPosX < 22.7f){
				spawnBatPosX = 25.7f;
			}else{
				spawnBatPosX = 22.7f;
			}
		}
		// Bat1 and Bat15 always take height 20, and Bat2 and Bat14 always take 20.4. The others
		// roll 1 to 6: rolls 1 to 3 give 20, rolls 4 and 5 give 20.2, and a roll of 6 gives 20.4.
		if(transform.parent.gameObject.name == "Bat1" || transform.parent.gameObject.name == "Bat15"){
			spawnBatPosY = 20f;
		}else if(transform.parent.gameObject.name == "Bat2" || transform.parent.gameObject.name == "Bat14"){
			spawnBatPosY = 20.4f;
		}else{
			randomBatPos = UnityEngine.Random.Range(1,7);
			if(randomBatPos < 4){
				spawnBatPosY = 20f;
			}else if(randomBatPos < 6){
				spawnBatPosY = 20.2f;
			}else{
				spawnBatPosY = 20.4f;
			}
		}
		// The bat flies at twice its normal speed, then hands control to PauseAndThink.
		iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(spawnBatPosX,spawnBatPosY,theActualEnemy.position.z),"speed",velocity * 2,"easetype","linear","oncomplete","PauseAndThink","oncompletetarget",gameObject));
	}

	/// <summary>
	/// Clearing AnimationCompleted stops this callback from firing again when the walk clip ends.
	/// </summary>
	void SpawnBatCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		enemySprite.Play(walkAnim);
		enemySprite.AnimationCompleted = null;
	}

	void MoveToGround () {
		// Both this move and MoveToTop end in MoveToGroundTopEnded. This one drops to y 0 at speed
		// 1, while MoveToTop rises to y 23 at speed 0.1.
		iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x,0,theActualEnemy.position.z),"speed",1f,"easetype","linear","oncomplete","MoveToGroundTopEnded","oncompletetarget",gameObject));
	}

	void MoveToTop () {
		iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x,23,theActualEnemy.position.z),"speed",0.1f,"easetype","linear","oncomplete","MoveToGroundTopEnded","oncompletetarget",gameObject));
	}

	/// <summary>
	/// Only Fish and Seahorse units are removed after the move. Other tags stay where the move left
	/// them.
	/// </summary>
	void MoveToGroundTopEnded () {
		if(gameObject.tag == "Fish" || gameObject.tag == "Seahorse"){
			Destroy(transform.parent.gameObject);
		}
	}

	/// <summary>
	/// Reacts when the Player-tagged object on layer 10 enters the front trigger, and does nothing
	/// unless the game mode is Playing. The chain of early returns blocks the reaction while the
	/// unit is inactive, dead, invisible, leaving, already busy, or while the player is in the
	/// got-hit state.
	/// </summary>
	void OnTriggerFront(Collider triggered) {
		if(GameManager.Instance.gameMode == GameManager.GameMode.Paused || GameManager.Instance.gameMode != GameManager.GameMode.Playing){
			return;
		}
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player") {
			if(!enemyActivated){
				return;
			}
			if(enemyDestroyed){
				return;
			}
			if(health < 1){
				return;
			}
			if(gameObject.tag == "BossBat"){
				// A boss bat ignores front contact while its health is exactly 5 or while it is
				// above y 21.
				if(health == 5 || theActualEnemy.position.y > 21f){
					return;
				}
			}
			if(flybotPInv && gameObject.tag == "FlybotP"){
				return;
			}
			if(GameManager.Instance.ninjaInvisible){
				if(gameObject.tag == "BossNinja" || gameObject.tag == "BossGargoyle"){
					return;
				}
			}
			if(gargoyleIsLeaving){
				return;
			}
			if(GameManager.Instance.gotHit){
				return;
			}
			if(enemyGotHit || unitFrozen || attacking || attackingRange || edgeActive || frontActivated || attackingSpecial || enemyDefending || rushAttack){
				return;
			}
			// frontActivated blocks any later front reaction, and frontActive blocks
			// OnTriggerBack. BossBat never sets either flag, so it can lunge again on a later
			// contact.
			if(gameObject.tag != "BossBat"){
				frontActivated = true;
				frontActive = true;
			}
			if(gameObject.tag == "FlybotP"){
				iTween.Stop(gameObject);
				// Within 0.2 of flyStartPosY the flybot counts as being at its home height and may
				// step up or down. Otherwise it uses the routine that returns it home.
				if(theActualEnemy.position.y >= flyStartPosY - 0.2f && theActualEnemy.position.y <= flyStartPosY + 0.2f){
					StartCoroutine(CheckAboveBelowFront());
				}else{
					StartCoroutine(CheckAboveBelowFront2());
				}
			}else if(gameObject.tag == "BossGargoyle"){
				// The gargoyle jumps when the player is more than 0.2 above it and falls when the
				// player is more than 0.2 below. Inside that band it plays nothing, but the front
				// flags set above stay on.
				if(GameManager.Instance.playerCurrentPosition.y > theActualEnemy.position.y + 0.2f){
					enemySprite.Play(jumpAnim);
					enemySprite.AnimationCompleted = GargoyleJumpCompleteDelegate;
				}else if(GameManager.Instance.playerCurrentPosition.y < theActualEnemy.position.y - 0.2f){
					enemySprite.Play(fallAnim);
					enemySprite.AnimationCompleted = null;
					GargoyleDown();
				}
			}else if(gameObject.tag == "BossNinja"){
				// Sets the shared ninjaInvisible flag, which both trigger handlers check, and
				// disables player controls before the magic animation starts.
				GameManager.Instance.ninjaInvisible = true;
				GameManager.Instance.DeActivateControls();
				iTween.Stop(gameObject);
				MusicManager.Instance.StartFX(unfreezeSound);
				enemySprite.Play(magicStartAnim);
				enemySprite.AnimationCompleted = NinjaMagicStartCompleteDelegate;
			}else if(gameObject.tag == "BossBat"){
				enemySprite.Play(attackFinalAnim);
				enemySprite.AnimationCompleted = null;
				// The lunge stops short of the player on the bat's side. A defending player widens
				// the gap to 0.43 or 0.48, and the smaller value in each pair applies when the
				// player moves toward the bat.
				float xPos;
				if(!GameManager.Instance.defending){
					if(GameManager.Instance.playerCurrentPosition.x > theActualEnemy.position.x){
						if(GameManager.Instance.movingLeft){
							xPos = -0.39f;
						}else{
							xPos = -0.35f;
						}
					}else{
						if(!GameManager.Instance.movingLeft){
							xPos = 0.39f;
						}else{
							xPos = 0.35f;
						}
					}
				}else{
					if(GameManager.Instance.playerCurrentPosition.x > theActualEnemy.position.x){
						if(GameManager.Instance.movingLeft){
							xPos = -0.43f;
						}else{
							xPos = -0.48f;
						}
					}else{
						if(!GameManager.Instance.movingLeft){
							xPos = 0.43f;
						}else{
							xPos = 0.48f;
						}
					}
				}
				// Flies to 0.23 above the player at five times normal speed, then calls
				// BossBatOriginalPosY.
				iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(GameManager.Instance.playerCurrentPosition.x + xPos,GameManager.Instance.playerCurrentPosition.y + 0.23f,theActualEnemy.position.z),"speed",velocity * 5,"easetype","linear","oncomplete","BossBatOriginalPosY","oncompletetarget",gameObject));
			}
		}
	}

	/// <summary>
	/// After half a second the flybot climbs 0.4 above flyStartPosY if upward motion is allowed and
	/// the player is higher. Otherwise it drops 0.4 below if downward motion is allowed and the
	/// player is lower. If neither applies, it calls PauseAndThink directly.
	/// </summary>
	IEnumerator CheckAboveBelowFront () {
		yield return new WaitForSeconds(0.5f);
		if(movingVerticalAllowedUp){
			if(theActualEnemy.position.y < GameManager.Instance.playerCurrentPosition.y){
				iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x,flyStartPosY + 0.4f,theActualEnemy.position.z),"speed",velocity * 3.5f,"easetype","linear","oncomplete","PauseAndThink","oncompletetarget",gameObject));
				yield break;
			}
		}
		if(movingVerticalAllowedDown){
			if(theActualEnemy.position.y > GameManager.Instance.playerCurrentPosition.y){
				iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x,flyStartPosY - 0.4f,theActualEnemy.position.z),"speed",velocity * 3.5f,"easetype","linear","oncomplete","PauseAndThink","oncompletetarget",gameObject));
				yield break;
			}
		}
		PauseAndThink();
	}

	IEnumerator CheckAboveBelowFront2 () {
		yield return new WaitForSeconds(0.5f);
		// Because && binds before ||, this reads as up-allowed and at least 0.2 below home, or
		// down-allowed and at least 0.2 above home. In either case the flybot returns to
		// flyStartPosY.
		if(movingVerticalAllowedUp && theActualEnemy.position.y <= flyStartPosY - 0.2f || movingVerticalAllowedDown && theActualEnemy.position.y >= flyStartPosY + 0.2f){
			iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x,flyStartPosY,theActualEnemy.position.z),"speed",velocity * 3.5f,"easetype","linear","oncomplete","PauseAndThink","oncompletetarget",gameObject));
		}else{
			PauseAndThink();
		}
	}

	/// <summary>
	/// The four vertical handlers are an enter/exit pair for each direction. A layer 13 or 14
	/// collider in the probe forbids motion that way, and leaving it allows motion again.
	/// </summary>
	void OnTriggerVerticalUp(Collider triggered) {
		if (triggered.gameObject.layer == 13 || triggered.gameObject.layer == 14) {
			movingVerticalAllowedUp = false;
		}
	}

	void OnTriggerVerticalUpExit(Collider triggered) {
		if (triggered.gameObject.layer == 13 || triggered.gameObject.layer == 14) {
			movingVerticalAllowedUp = true;
		}
	}

	void OnTriggerVerticalDown(Collider triggered) {
		if (triggered.gameObject.layer == 13 || triggered.gameObject.layer == 14) {
			movingVerticalAllowedDown = false;
		}
	}

	void OnTriggerVerticalDownExit(Collider triggered) {
		if (triggered.gameObject.layer == 13 || triggered.gameObject.layer == 14) {
			movingVerticalAllowedDown = true;
		}
	}

	/// <summary>
	/// Turns the unit to face a player who touches it from behind, then calls PauseAndThink. Unlike
	/// the front trigger, BossNinja, BossGargoyle and BossScientist still react while the player is
	/// in the got-hit state.
	/// </summary>
	void OnTriggerBack(Collider triggered) {
		if(policeUnderDome){
			return;
		}
		if (triggered.gameObject.layer == 10 && triggered.gameObject.tag == "Player") {
			if(!enemyActivated){
				return;
			}
			if(enemyDestroyed){
				return;
			}
			if(health < 1){
				return;
			}
			if(gameObject.tag == "BossScientist" && !GameManager.Instance.flybotCDefeated){
				return;
			}
			if(flybotPInv && gameObject.tag == "FlybotP"){
				return;
			}
			if(GameManager.Instance.ninjaInvisible){
				if(gameObject.tag == "BossNinja" || gameObject.tag == "BossGargoyle" || gameObject.tag == "BossScientist"){
					return;
				}
			}
			if(GameManager.Instance.currentLevel == "LabBoss" && gameObject.tag == "Tank2" && !tankOnGround){
				return;
			}
			if(gargoyleIsLeaving){
				return;
			}
			if(GameManager.Instance.gotHit){
				if(gameObject.tag != "BossNinja" && gameObject.tag != "BossGargoyle" && gameObject.tag != "BossScientist"){
					return;
				}
			}
			if(dogFishTakesDistance){
				return;
			}
			if(enemyGotHit || unitFrozen || attacking || attackingRange || edgeActive || frontActive || attackingSpecial || enemyDefending || rushAttack){
				return;
			}
			// When the x positions are equal, the unit faces right.
			if(GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x){
				headingToLeft = false;
			}else{
				headingToLeft = true;
			}
			PauseAndThink();
		}else if(gameObject.tag == "BossPolice" && GameManager.Instance.transportersOnScreen > 0 && !policeUnderDome && (triggered.gameObject.layer == 10 && triggered.gameObject.tag != "Player")){
			if(GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x){
				headingToLeft = false;
			}else{
				headingToLeft = true;
			}
			PauseAndThink();
		}
	}

	/// <summary>
	/// Reverses the unit's direction on layer 13 or 8 contact. An inactive unit is destroyed on
	/// layer 8 and ignores layer 13 colliders within 0.2 of its start x.
	/// </summary>
	void OnTriggerWallEdge (Collider triggered) {
		if (triggered.gameObject.layer == 13 || triggered.gameObject.layer == 8) {
			if(!enemyActivated){
				if(triggered.gameObject.layer == 8){
					Destroy(transform.parent.gameObject);
					return;
				}else if(triggered.gameObject.layer == 13){
					if(Mathf.Abs(triggered.gameObject.transform.position.x - unitStartPositionX) <= 0.2f){
						return;
					}
				}
			}
			if(enemyDestroyed){
				return;
			}
			if(triggered.gameObject.tag == "Platform"){
				return;
			}
			// A dog clears dogFishTakesDistance here even when frozen, because this step runs
			// before the frozen check.
			if(gameObject.tag == "Dog"){
				dogFishTakesDistance = false;
			}
			if(unitFrozen){
				return;
			}
			// Once edgeActive is set, the front and back triggers are blocked until the flag is
			// cleared again.
			edgeActive = true;
			StartCoroutine(ReactivateEdge());
			if(headingToLeft){
				headingToLeft = false;
			}else{
				headingToLeft = true;
			}
			PauseAndThink();
		}
	}

	void OnTriggerGround(Collider triggered) {
		// Nothing in these handlers resets enemyOnGround to false.
		if (triggered.gameObject.layer == 13 && triggered.gameObject.tag != "Platform") {
			enemyOnGround = true;
		}
	}

	void OnTriggerAir (Collider triggered) {
		// Stops the unit's tweens when a hit unit touches layer 8. Only an activated unit then
		// dies.
		if (triggered.gameObject.layer == 8 && enemyGotHit) {
			iTween.Stop(gameObject);
			if(enemyActivated){
				Die();
			}
		}
	}

	/// <summary>
	/// Waits 0.07 seconds, stops tweens, sets the enemy's z to 0.022, and spawns soundWave 0.04
	/// higher at z 0.021 before calling Die.
	/// </summary>
	IEnumerator WaterDelay () {
		yield return new WaitForSeconds(0.07f);
		iTween.Stop(gameObject);
		theActualEnemy.position = new Vector3(theActualEnemy.position.x,theActualEnemy.position.y,0.022f);
		Instantiate(soundWave,new Vector3(theActualEnemy.position.x,theActualEnemy.position.y + 0.04f,0.021f),Quaternion.identity);
		Die();
	}

}
