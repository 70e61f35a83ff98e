/*
 * Runs this enemy's spawn and support sequences by chaining iTween moves, tk2d animation-complete
 * callbacks and coroutines. Each step names the next one, either through an iTween "oncomplete"
 * string sent to this GameObject or by reassigning enemySprite.AnimationCompleted. The tank and
 * transporter spawns return early while unitOnScreen is set, and the dog spawn does the same while
 * the police boss is undefeated. Each spawn that goes ahead resets the hit and destruction flags
 * before moving. Pause stops the current tween, and UnPause resumes whatever the attack, freeze,
 * defence or front flags select.
 */
using UnityEngine;
using System.Collections;

public partial class EnemyControl : MonoBehaviour {
			
	private void SpawnFlybotDown2() {
		// The integer Random.Range excludes its upper bound, so this yields 1 to 7 and a laser
		// fires only on 1, about one call in seven.
		randomShotChanceFlybot = Random.Range(1, 8);
		
		// The enemy turns toward the player, and the laser spawns 0.13 units out on that same
		// side.
		if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x) {
			theActualEnemy.eulerAngles = leftFlip;
			if ((randomShotChanceFlybot == 1) ) {
				Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity);
			}
		} else {
			theActualEnemy.eulerAngles = rightFlip;
			if ((randomShotChanceFlybot == 1) ) {
				Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity);
			}
		}
			
		// When the move ends, iTween invokes the method named by "oncomplete" on this GameObject.
		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(24.1f, 20.4f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotDown", "oncompletetarget", gameObject));
	}

	
	/// <summary>
	/// This is the first step of the police support chain. Each handler plays a clip and assigns
	/// the handler for the next step.
	/// </summary>
	private void PoliceSupportCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		policeUnderDome = true;
		if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x) {
			theActualEnemy.eulerAngles = rightFlip;
		}
		
		// Raises the enemy by 0.025 and fixes z at 0.009 before the magic start clip plays.
		theActualEnemy.position = new Vector3(theActualEnemy.position.x, theActualEnemy.position.y + 0.025f, 0.009f);
		enemySprite.Play(magicStartAnim);
		enemySprite.AnimationCompleted = PoliceSupport2CompleteDelegate;
	}
	
	private void PoliceSupport2CompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		// bossPosX is written before PoliceShield is called.
		GameManager.Instance.bossPosX = theActualEnemy.position.x;
		GameManager.Instance.PoliceShield();
		
		StartCoroutine(PoliceSupport());
	}
	
	/// <summary>
	/// Waits 1.5 s before playing the middle clip, which leads to PoliceSupport3CompleteDelegate.
	/// </summary>
	IEnumerator PoliceSupport() {
		yield return new WaitForSeconds(1.5f);
			enemySprite.Play(specialMiddleAnim);
			enemySprite.AnimationCompleted = PoliceSupport3CompleteDelegate;
	}
	
	private void PoliceSupport3CompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {		
		GameManager.Instance.PoliceSupport();
		StartCoroutine(PoliceSupport2());
	}
		
	IEnumerator PoliceSupport2() {
		// Holds for 3.5 s after GameManager.PoliceSupport before the end clip plays.
		yield return new WaitForSeconds(3.5f);
			enemySprite.Play(specialEndAnim);
			enemySprite.AnimationCompleted = PoliceSupport4CompleteDelegate;
	}

	private void PoliceSupport4CompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		// The closing clip depends on the side: magicAnim with leftFlip when the player is to the
		// left, otherwise magicFinalAnim with rightFlip.
		if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x) {
			theActualEnemy.eulerAngles = leftFlip;
			enemySprite.Play(magicAnim);
		} else {
			theActualEnemy.eulerAngles = rightFlip;
			enemySprite.Play(magicFinalAnim);
		}
		
		enemySprite.AnimationCompleted = PoliceSupport5CompleteDelegate;
	}

	/// <summary>
	/// Ends the chain, so the final magic clip's completion triggers nothing more.
	/// </summary>
	private void PoliceSupport5CompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
	}
	
	public void SpawnFlybotTransporter() {
		if (unitOnScreen) {
			return;
		}
		
		// Boss health 3 gives 12 transporters and health 4 or more gives 6.
		if (GameManager.Instance.currentBossHealth  < 4) {
			GameManager.Instance.transportersOnScreen = 12;
		} else {
			GameManager.Instance.transportersOnScreen = 6;		
		}
				
		unitOnScreen = true;
		tankDestroyInAir = false;
		tankOnGround = false;
		enemyGotHit = false;
		health = 1;
		theActualEnemy.eulerAngles = leftFlip;
		enemySprite.Play(walkAnim);
		// Clears any delegate left over from an earlier chain so walkAnim's completion triggers
		// nothing.
		enemySprite.AnimationCompleted = null;
		// Slides 4 units left at 60% speed, then continues with SpawnFlybotLabBossTransporter.
		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x - 4f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity * 0.6f, "easetype", "linear", "oncomplete", "SpawnFlybotLabBossTransporter", "oncompletetarget", gameObject));
	}
	
	IEnumerator SpawnFlybotLabBossTransporter() {
		yield return new WaitForSeconds(1.5f);		
			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, 19.925f, theActualEnemy.position.z), "speed", velocity * 0.6f, "easetype", "linear", "oncomplete", "SpawnFlybotDiagonalUpLeft", "oncompletetarget", gameObject));
	}

	IEnumerator SpawnFlybotDiagonalUpLeft() {
		// Both flags are set true before the check, so the 1.5 s wait is skipped and the diagonal
		// move starts at once.
		tankDestroyInAir = true;
		tankOnGround = true;
		if (!tankDestroyInAir) {
			yield return new WaitForSeconds(1.5f);		
		}
			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x - 0.4f, 21.3f, theActualEnemy.position.z), "speed", velocity * 0.8f, "easetype", "linear", "oncomplete", "SpawnFlybotLeft", "oncompletetarget", gameObject));
	}
	
	void SpawnFlybotLeft() {
		// Flies to x = 20.8 at full speed, then Die is invoked.
		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(20.8f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "Die", "oncompletetarget", gameObject));
	}
		
	public void SpawnTank() {
		if (unitOnScreen) {
			return;
		}
				
		unitOnScreen = true;
		tankDestroyInAir = false;
		tankOnGround = false;
		enemyDestroyed = false;
		enemyGotHit = false;
		theActualEnemy.eulerAngles = leftFlip;
		enemySprite.Play(idleAnim);
		enemySprite.AnimationCompleted = null;
		// Slides 4 units left at half speed, waits 1.5 s, then descends to y = 19.9 before
		// SpawnTankMove.
		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x - 4f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity * 0.5f, "easetype", "linear", "oncomplete", "SpawnTankLabBoss", "oncompletetarget", gameObject));
	}
	
	IEnumerator SpawnTankLabBoss() {
		yield return new WaitForSeconds(1.5f);
			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, 19.9f, theActualEnemy.position.z), "speed", velocity * 0.5f, "easetype", "linear", "oncomplete", "SpawnTankMove", "oncompletetarget", gameObject));
	}

	IEnumerator SpawnTankMove() {		
		if (!tankDestroyInAir) {
			yield return new WaitForSeconds(1.5f);
			// The flag is checked again after the wait because it may have been set while the
			// coroutine was waiting.
			if (!tankDestroyInAir) {
				tankOnGround = true;
				if (unitFrozen) {
					MusicManager.Instance.StartFX(unfreezeSound);
				}
				
				// Heads toward the player: if the tank is left of the player, headingToLeft is
				// false.
				if (theActualEnemy.position.x < GameManager.Instance.playerCurrentPosition.x) {
					headingToLeft = false;
				} else {
					headingToLeft = true;
				}
				
				PauseAndThink();
			}
		}
	}
	
	// Dog fish (fast Dog)
	public void SpawnDog() {
		// The dog spawns only while the police boss is undefeated. Afterwards, a dog past x = 21
		// is removed instead.
		if (GameManager.Instance.bossPoliceDefeated == false) {
			if (unitOnScreen) {
				return;
			}
	        
			unitOnScreen = true;
			dogFishTakesDistance = false;
			enemyDestroyed = false;
			enemyGotHit = false;
			health = 5; 
			headingToLeft = false;
			PauseAndThink();
		} else if (theActualEnemy.position.x > 21.0f) {
			Die();
		}
	}
		
	private void Pause() {
		iTween.Stop(theActualEnemy.gameObject);
		// && binds tighter than ||, so idle plays either when no attack, range attack or freeze is
		// active, or when the player is defending during a finished melee attack.
		if (!attacking && !attackingRange && !unitFrozen || (GameManager.Instance.defending == true && attacking && attackFinished)) {
			enemySprite.Play(idleAnim);
			enemySprite.AnimationCompleted = null;
		}
	}

	private void UnPause() {
		if (unitFrozen) {
			// When frozen, flying tags drop to the ground and swimming tags rise to the top. Any
			// other tag does nothing here.
			if (gameObject.tag == "FlybotP" || gameObject.tag == "FlybotR" || gameObject.tag == "Bat") {
				MoveToGround();
			} else if (gameObject.tag == "Fish" || gameObject.tag == "Seahorse") {
				MoveToTop();
			}
		} else if (attacking && !attackFinished && gameObject.tag != "Bat" && gameObject.tag != "FlybotP" && gameObject.tag != "FlybotR") {
			enemySprite.Play(attackFinalAnim);
				if (GameManager.Instance.defending == true) {
					enemySprite.AnimationCompleted = AttackFinalCompleteDelegate;
				} else {
					enemySprite.AnimationCompleted = AttackFinalOptionCompleteDelegate;
				}
		} else if (attackingRange) {
			if (gameObject.tag == "Tank2"){
				// Tank2 uses the air variant when the player is more than 0.2 units above it.
				if (GameManager.Instance.playerCurrentPosition.y > theActualEnemy.position.y + 0.2f){
					enemySprite.Play(rangeAirFinalAnim);
				} else {
					enemySprite.Play(rangeFinalAnim);
				}
			} else {
				enemySprite.Play(rangeFinalAnim);
			}
			enemySprite.AnimationCompleted = RangeFinalCompleteDelegate;
		} else if (enemyDefending) {
			StartCoroutine(CheckAboveBelowDef());
		} else if (frontActive) {
			// The window is ±0.2 around flyStartPosY. With flyStartPosY 20, y = 20.15 picks
			// CheckAboveBelowFront and y = 20.3 picks CheckAboveBelowFront2.
			if ((theActualEnemy.position.y >= flyStartPosY - 0.2f) && (theActualEnemy.position.y <= flyStartPosY + 0.2f)) {
				StartCoroutine(CheckAboveBelowFront());
			} else {
				StartCoroutine(CheckAboveBelowFront2());
			}
		} else {
			// With no special state active, the enemy returns to its normal decision loop.
			PauseAndThink();
		}
	}
}
