/*
 * Drives scripted movement and animation for several boss encounters: a police unit, a bat that
 * becomes a ninja, a flying scientist, a seahorse that circles and splits into five, and a flybot
 * colossus with five defenders. Almost every step starts an iTween MoveTo whose oncomplete names
 * the next method, so each boss runs as a chain of callbacks. tk2d AnimationCompleted delegates
 * chain animation clips the same way. Because iTween finds oncomplete methods by name, renaming
 * any of these methods breaks its chain. State passes through fields of this partial class and
 * through GameManager.Instance. Most side choices compare the player's x with 24.2, the midpoint
 * of the 23.0 and 25.4 side positions used throughout.
 */
using System.Collections;
using UnityEngine;

public partial class EnemyControl : MonoBehaviour
{
		/// <summary>
		/// Coroutine: after 0.5 s it clears policeUnderDome and steps the police unit 0.1
		/// horizontally toward the player, with facing and clip to match, then calls PauseAndThink
		/// when the tween ends. distanceX starts at +0.1 and is negated when the player is left of
		/// the unit or at the same x.
		/// </summary>
		IEnumerator MovePoliceNow()
		{
				yield return new WaitForSeconds (0.5f);
				policeUnderDome = false;
				float distanceX = 0.1f;
				if (theActualEnemy.position.x < GameManager.Instance.playerCurrentPosition.x) {
						enemySprite.Play (walkAnim);
						// Clears any completion callback set by an earlier clip, so it cannot fire
						// when the walk clip ends.
						enemySprite.AnimationCompleted = null;
						theActualEnemy.eulerAngles = rightFlip;
						headingToLeft = false;
				} else {
						distanceX = -distanceX;
						enemySprite.Play (walkLAnim);
						enemySprite.AnimationCompleted = null;
						theActualEnemy.eulerAngles = leftFlip;
						headingToLeft = true;
				}
				// z is forced to -0.01 before the tween because the target below reads position.z,
				// so the move keeps this depth. The target y is bossPoliceStartPosY, so any
				// vertical offset is also corrected during the step.
				theActualEnemy.position = new Vector3(theActualEnemy.position.x, theActualEnemy.position.y, -0.01f);
				iTween.MoveTo (theActualEnemy.gameObject, iTween.Hash ("position", new Vector3 (theActualEnemy.position.x + distanceX, bossPoliceStartPosY, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
		}

		/// <summary>
		/// Does nothing once enemyDestroyed is set. Otherwise it flies the bat at three times
		/// normal speed to a point at y 20, then calls SpawnNinja. If the bat is more than 1 unit
		/// from the player horizontally, it only advances 0.1 along headingToLeft. Within 1 unit it
		/// goes to the side opposite the player: a player at x 22 sends it to 25.4, and a player at
		/// x 25 sends it to 23.0.
		/// </summary>
		public void BatToNinja ()
		{
				if (!enemyDestroyed) {
						float nowPosX = 0;
						if (theActualEnemy.position.x < GameManager.Instance.playerCurrentPosition.x - 1 || theActualEnemy.position.x > GameManager.Instance.playerCurrentPosition.x + 1) {
								if (headingToLeft) {
										nowPosX = theActualEnemy.position.x - 0.1f;
								} else {
										nowPosX = theActualEnemy.position.x + 0.1f;
								}
						} else {
								if (GameManager.Instance.playerCurrentPosition.x < 24.2f) {
										nowPosX = 25.4f;
										// Turns the bat toward its chosen side before the move.
										if (theActualEnemy.position.x < nowPosX) {
												theActualEnemy.eulerAngles = rightFlip;
										} else {
												theActualEnemy.eulerAngles = leftFlip;
										}
								} else {
										nowPosX = 23.0f;
										if (theActualEnemy.position.x < nowPosX) {
												theActualEnemy.eulerAngles = rightFlip;
										} else {
												theActualEnemy.eulerAngles = leftFlip;
										}
								}
						}
						iTween.MoveTo (theActualEnemy.gameObject, iTween.Hash ("position", new Vector3 (nowPosX, 20f, theActualEnemy.position.z), "speed", velocity * 3f, "easetype", "linear", "oncomplete", "SpawnNinja", "oncompletetarget", gameObject));
				}
		}

		/// <summary>
		/// Ends the bat phase. It stores the current x in bossPosX before asking for the ninja,
		/// because SpawnNinjaBackNow places the ninja at that x. It then plays the laser sound and
		/// the death clip, and LastBatCompleteDelegate runs when the clip ends.
		/// </summary>
		private void SpawnNinja ()
		{
				iTween.Stop (gameObject);
				GameManager.Instance.bossPosX = theActualEnemy.position.x;
				GameManager.Instance.SpawnNinjaBack ();
				MusicManager.Instance.StartFX (drLaserSound);
				enemySprite.Play (deathAnim);
				enemySprite.AnimationCompleted = LastBatCompleteDelegate;
		}
		
		/// <summary>
		/// Moves the finished bat to x 15, outside the 22.6 to 25.8 span the other movement here
		/// uses, keeping its y and z.
		/// </summary>
		void LastBatCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
		{
				theActualEnemy.position = new Vector3 (15f, theActualEnemy.position.y, theActualEnemy.position.z);
		}

		/// <summary>
		/// Resets health to 5 and places the unit at the bat's last x (bossPosX) and y 19.98, then
		/// plays the fly clip; SpawnCompleteDelegate runs when that clip ends.
		/// </summary>
		public void SpawnNinjaBackNow ()
		{
				health = 5;
				theActualEnemy.position = new Vector3 (GameManager.Instance.bossPosX, 19.98f, theActualEnemy.position.z);
				enemySprite.Play (flyAnim);
				enemySprite.AnimationCompleted = SpawnCompleteDelegate;
		}
	
		/// <summary>
		/// Branches on the level name. In Warehouse2Boss the scientist sets scientistLeft, rises
		/// 0.5 at double speed, then moves right and is destroyed. In WaterBoss it rises 3.5 and is
		/// destroyed. Any other level resets health to 10, refreshes the boss health HUD, makes the
		/// ninja visible and calls PauseAndThink. The tweens move the parent object, which carries
		/// theActualEnemy with it.
		/// </summary>
		public void MoveScientistUp ()
		{
				if (GameManager.Instance.currentLevel == "Warehouse2Boss") {
						GameManager.Instance.scientistLeft = true;
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (theActualEnemy.position.x, theActualEnemy.position.y + 0.5f, theActualEnemy.position.z), "speed", velocity * 2, "easetype", "linear", "oncomplete", "MoveScientistRight", "oncompletetarget", gameObject));
				} else if (GameManager.Instance.currentLevel == "WaterBoss") {
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (theActualEnemy.position.x, theActualEnemy.position.y + 3.5f, theActualEnemy.position.z), "speed", velocity * 2, "easetype", "linear", "oncomplete", "DestroyScientistAfterLeaving", "oncompletetarget", gameObject));
				} else {
						health = 10;
						GameManager.Instance.currentBossHealth = health;
						GameManager.Instance.HUDBossHealth ();
						GameManager.Instance.ninjaInvisible = false;
						PauseAndThink ();
				}
		}

		/// <summary>
		/// Second leg of the Warehouse2Boss exit: faces right and moves 1.5 right at double speed,
		/// then calls DestroyScientistAfterLeaving.
		/// </summary>
		void MoveScientistRight ()
		{
				theActualEnemy.eulerAngles = rightFlip;
				iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (theActualEnemy.position.x + 1.5f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity * 2, "easetype", "linear", "oncomplete", "DestroyScientistAfterLeaving", "oncompletetarget", gameObject));
		}

		/// <summary>
		/// Destroys the parent object, which removes this component along with it.
		/// </summary>
		void DestroyScientistAfterLeaving ()
		{
				Destroy (transform.parent.gameObject);
		}

		/// <summary>
		/// Starts the flying loop. Random.Range(1, 3) excludes its upper bound, so
		/// randomShotChanceFlybot is 1 or 2. A 1 flies left-facing to x 23 and a 2 flies
		/// right-facing to x 25.4, both at four times speed. The same value picks the branch in
		/// every later leg until ScientistFliesP5 swaps it.
		/// </summary>
		private void ScientistFlies ()
		{
				randomShotChanceFlybot = Random.Range (1, 3);
				if (randomShotChanceFlybot == 1) {
						theActualEnemy.eulerAngles = leftFlip;
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (23f, theActualEnemy.position.y, -0.001f), "speed", velocity * 4, "easetype", "linear", "oncomplete", "ScientistFliesP1", "oncompletetarget", gameObject));
				} else {
						theActualEnemy.eulerAngles = rightFlip;
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (25.4f, theActualEnemy.position.y, -0.001f), "speed", velocity * 4, "easetype", "linear", "oncomplete", "ScientistFliesP1", "oncompletetarget", gameObject));
				}
		}

		/// <summary>
		/// Leg 1: clears both ranged-attack flags and overshoots to x 22.6 (side 1) or 25.8 (side
		/// 2) at y 20.4, turning to face the centre.
		/// </summary>
		private void ScientistFliesP1 ()
		{
				attackingRange = false;
				attackingRangeActivated = false;
				if (randomShotChanceFlybot == 1) {
						theActualEnemy.eulerAngles = rightFlip;
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (22.6f, 20.4f, -0.001f), "speed", velocity * 4, "easetype", "linear", "oncomplete", "ScientistFliesP2", "oncompletetarget", gameObject));
				} else {
						theActualEnemy.eulerAngles = leftFlip;
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (25.8f, 20.4f, -0.001f), "speed", velocity * 4, "easetype", "linear", "oncomplete", "ScientistFliesP2", "oncompletetarget", gameObject));
				}
		}

		/// <summary>
		/// Leg 2: drops to y 19.95 at x 22.8 or 25.6, keeping the current facing.
		/// </summary>
		private void ScientistFliesP2 ()
		{
				if (randomShotChanceFlybot == 1) {
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (22.8f, 19.95f, -0.001f), "speed", velocity * 4, "easetype", "linear", "oncomplete", "ScientistFliesP3", "oncompletetarget", gameObject));
				} else {
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (25.6f, 19.95f, -0.001f), "speed", velocity * 4, "easetype", "linear", "oncomplete", "ScientistFliesP3", "oncompletetarget", gameObject));
				}
		}

		/// <summary>
		/// Leg 3: turns toward the player and slides in to x 23.8 or 24.6, 0.4 either side of 24.2,
		/// at the same height.
		/// </summary>
		private void ScientistFliesP3 ()
		{
				if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x) {
						theActualEnemy.eulerAngles = leftFlip;
				} else {
						theActualEnemy.eulerAngles = rightFlip;
				}
				if (randomShotChanceFlybot == 1) {
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (23.8f, theActualEnemy.position.y, -0.001f), "speed", velocity * 4, "easetype", "linear", "oncomplete", "ScientistFliesP4", "oncompletetarget", gameObject));
				} else {
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (24.6f, theActualEnemy.position.y, -0.001f), "speed", velocity * 4, "easetype", "linear", "oncomplete", "ScientistFliesP4", "oncompletetarget", gameObject));
				}
		}

		/// <summary>
		/// Leg 4: both sides meet at the centre point (24.2, 20.2).
		/// </summary>
		private void ScientistFliesP4 ()
		{
				iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (24.2f, 20.2f, -0.001f), "speed", velocity * 4, "easetype", "linear", "oncomplete", "ScientistFliesP5", "oncompletetarget", gameObject));
		}

		/// <summary>
		/// Leg 5: faces the player, swaps randomShotChanceFlybot between 1 and 2, and flies to the
		/// opposite upper corner (x 25.4 or 23, y 20.8). It then restarts at leg 1, so the
		/// scientist alternates sides each lap and the chain repeats without end.
		/// </summary>
		private void ScientistFliesP5 ()
		{
				if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x) {
						theActualEnemy.eulerAngles = leftFlip;
				} else {
						theActualEnemy.eulerAngles = rightFlip;
				}
				if (randomShotChanceFlybot == 1) {
						randomShotChanceFlybot = 2;
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (25.4f, 20.8f, -0.001f), "speed", velocity * 4, "easetype", "linear", "oncomplete", "ScientistFliesP1", "oncompletetarget", gameObject));
				} else {
						randomShotChanceFlybot = 1;
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (23f, 20.8f, -0.001f), "speed", velocity * 4, "easetype", "linear", "oncomplete", "ScientistFliesP1", "oncompletetarget", gameObject));
				}
		}

		/// <summary>
		/// Reaction to an ice hit: faces the player and flies at five times speed to (24.2, 21.2),
		/// then calls AtDestination.
		/// </summary>
		private void ScientistFliesHitIce ()
		{
				iTween.Stop (gameObject);
				if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x) {
						theActualEnemy.eulerAngles = leftFlip;
				} else {
						theActualEnemy.eulerAngles = rightFlip;
				}
				iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (24.2f, 21.2f, -0.001f), "speed", velocity * 5, "easetype", "linear", "oncomplete", "AtDestination", "oncompletetarget", gameObject));
		}

		/// <summary>
		/// Reaction to an earth hit. It sets scientistLeft and, if a ranged attack was running,
		/// plays rangeFinalAnim (StopRangeCompleteDelegate then switches to idle); otherwise it
		/// goes straight to idle. It then faces the player and flies to (24.2, 21.2) at five times
		/// speed before calling CheckWhenFinishedTyping.
		/// </summary>
		public void ScientistFliesHitEarth ()
		{
				iTween.Stop (gameObject);
				GameManager.Instance.scientistLeft = true;
				if (attackingRange) {
						enemySprite.Play (rangeFinalAnim);
						enemySprite.AnimationCompleted = StopRangeCompleteDelegate;
				} else {
						enemySprite.Play (idleAnim);
						enemySprite.AnimationCompleted = null;
				}
				if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x) {
						theActualEnemy.eulerAngles = leftFlip;
				} else {
						theActualEnemy.eulerAngles = rightFlip;
				}
				iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (24.2f, 21.2f, -0.001f), "speed", velocity * 5, "easetype", "linear", "oncomplete", "CheckWhenFinishedTyping", "oncompletetarget", gameObject));
		}

		/// <summary>
		/// Switches to idle once the ranged-attack ending finishes and clears the callback.
		/// </summary>
		void StopRangeCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
		{
				enemySprite.Play (idleAnim);
				enemySprite.AnimationCompleted = null;
		}

		/// <summary>
		/// First of three legs. It moves the scientist at normal speed to the side stored in
		/// randomShotChanceFlybot (1: x 22.8, 2: x 25.6) at y 21.2. ChooseSide stores the side away
		/// from the player.
		/// </summary>
		private void MoveScientistBehindColossus ()
		{
				if (randomShotChanceFlybot == 1) {
						theActualEnemy.eulerAngles = leftFlip;
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (22.8f, 21.2f, -0.001f), "speed", velocity, "easetype", "linear", "oncomplete", "MoveScientistBehindColossus2", "oncompletetarget", gameObject));
				} else {
						theActualEnemy.eulerAngles = rightFlip;
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (25.6f, 21.2f, -0.001f), "speed", velocity, "easetype", "linear", "oncomplete", "MoveScientistBehindColossus2", "oncompletetarget", gameObject));
				}
		}

		/// <summary>
		/// Second leg: descends to y 19.85 on the same side, turns to face the centre and sets
		/// headingToLeft to match.
		/// </summary>
		private void MoveScientistBehindColossus2 ()
		{
				if (randomShotChanceFlybot == 1) {
						theActualEnemy.eulerAngles = rightFlip;
						headingToLeft = false;
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (22.8f, 19.85f, -0.001f), "speed", velocity, "easetype", "linear", "oncomplete", "MoveScientistBehindColossus4", "oncompletetarget", gameObject));
				} else {
						theActualEnemy.eulerAngles = leftFlip;
						headingToLeft = true;
						iTween.MoveTo (theActualEnemy.parent.gameObject, iTween.Hash ("position", new Vector3 (25.6f, 19.85f, -0.001f), "speed", velocity, "easetype", "linear", "oncomplete", "MoveScientistBehindColossus4", "oncompletetarget", gameObject));
				}
		}

		/// <summary>
		/// Third leg: tweens the child object rather than the parent, walking it to x 23 or 25.4
		/// and 0.09 higher while the walk clip plays.
		/// </summary>
		private void MoveScientistBehindColossus4 ()
		{
				enemySprite.Play (walkAnim);
				enemySprite.AnimationCompleted = null;
				if (randomShotChanceFlybot == 1) {
						iTween.MoveTo (theActualEnemy.gameObject, iTween.Hash ("position", new Vector3 (23f, theActualEnemy.position.y + 0.09f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "MoveScientistBehindColossus5", "oncompletetarget", gameObject));
				} else {
						iTween.MoveTo (theActualEnemy.gameObject, iTween.Hash ("position", new Vector3 (25.4f, theActualEnemy.position.y + 0.09f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "MoveScientistBehindColossus5", "oncompletetarget", gameObject));
				}
		}

		/// <summary>
		/// Final step: idles and asks GameManager to bring the platform back.
		/// </summary>
		private void MoveScientistBehindColossus5 ()
		{
				enemySprite.Play (idleAnim);
				enemySprite.AnimationCompleted = null;
				GameManager.Instance.PlatformBack ();
		}

		/// <summary>
		/// Starts typing unless the scientist has been hit or is already typing. scientistIsTyping
		/// is cleared only in SpecialEndCompleteDelegate, so calls during a sequence are ignored.
		/// The sequence is specialStartAnim, then specialMiddleAnim for scientistTypesTime seconds,
		/// then specialEndAnim, then idle.
		/// </summary>
		public void ScientistTypesNow ()
		{
				if (enemyGotHit) {
						return;
				}
				if (scientistIsTyping) {
						return;
				}
				scientistIsTyping = true;
				enemySprite.Play (specialStartAnim);
				enemySprite.AnimationCompleted = SpecialStartCompleteDelegate;
		}

		/// <summary>
		/// After the start clip, switches to the middle clip and starts the timer, unless a hit
		/// came in during the start clip.
		/// </summary>
		void SpecialStartCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
		{
				if (enemyGotHit) {
						return;
				}
				enemySprite.Play (specialMiddleAnim);
				enemySprite.AnimationCompleted = null;
				StartCoroutine (ScientistTypesStopSoon ());
		}

		/// <summary>
		/// Waits scientistTypesTime seconds (3.2 after ChooseSide), then plays the end clip. If the
		/// unit is hit or frozen during the wait, the sequence stops and scientistIsTyping stays
		/// set, so later ScientistTypesNow calls return at the guard.
		/// </summary>
		IEnumerator ScientistTypesStopSoon ()
		{
				yield return new WaitForSeconds (scientistTypesTime);
				if (enemyGotHit) {
						yield break;
				}
				if (unitFrozen) {
						yield break;
				}
				enemySprite.Play (specialEndAnim);
				enemySprite.AnimationCompleted = SpecialEndCompleteDelegate;
		}

		/// <summary>
		/// After the end clip, switches to idle and clears scientistIsTyping. PauseAndThink resumes
		/// only once flybotCDefeated is set.
		/// </summary>
		void SpecialEndCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
		{
				if (enemyGotHit) {
						return;
				}
				if (unitFrozen) {
						return;
				}
				enemySprite.Play (idleAnim);
				enemySprite.AnimationCompleted = null;
				scientistIsTyping = false;
				if (GameManager.Instance.flybotCDefeated) {
						PauseAndThink ();
				}
		}

		/// <summary>
		/// Begins the seahorse circle: plays the special clip and resets circleVar to 0, so
		/// StartPath starts at step 1.
		/// </summary>
		void SeahorseCircleCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
		{
				enemySprite.Play (specialAnim);
				enemySprite.AnimationCompleted = null;
				circleVar = 0;
				StartPath ();
		}

		/// <summary>
		/// Increments circleVar, looks up that step's waypoint and tweens there at five times
		/// speed, with StartPath2 as the callback. Some of the 20 steps share a point: steps 1 and
		/// 12 both go to (25.8, 20.2), and steps 3 and 17 both go to (22.7, 21.3). Every step from
		/// 1 to 20 has an entry; any other value keeps the previous waypoint.
		/// </summary>
		private void StartPath ()
		{
				circleVar++;
				if (circleVar == 1 || circleVar == 12) {
						seahorseCircleX = 25.8f;
						seahorseCircleY = 20.2f;
				} else if (circleVar == 2 || circleVar == 11) {
						seahorseCircleX = 22.7f;
						seahorseCircleY = 20.2f;
				} else if (circleVar == 3 || circleVar == 17) {
						seahorseCircleX = 22.7f;
						seahorseCircleY = 21.3f;
				} else if (circleVar == 4) {
						seahorseCircleX = 23.8f;
						seahorseCircleY = 21.3f;
				} else if (circleVar == 5) {
						seahorseCircleX = 23.8f;
						seahorseCircleY = 20.2f;
				} else if (circleVar == 6) {
						seahorseCircleX = 24.9f;
						seahorseCircleY = 20.2f;
				} else if (circleVar == 7) {
						seahorseCircleX = 24.9f;
						seahorseCircleY = 20.9f;
				} else if (circleVar == 8 || circleVar == 14) {
						seahorseCircleX = 24.2f;
						seahorseCircleY = 20.9f;
				} else if (circleVar == 9 || circleVar == 15) {
						seahorseCircleX = 23.4f;
						seahorseCircleY = 20.6f;
				} else if (circleVar == 10 || circleVar == 16) {
						seahorseCircleX = 22.7f;
						seahorseCircleY = 20.6f;
				} else if (circleVar == 13 || circleVar == 20) {
						seahorseCircleX = 25.8f;
						seahorseCircleY = 20.9f;
				} else if (circleVar == 18) {
						seahorseCircleX = 23.5f;
						seahorseCircleY = 21.3f;
				} else if (circleVar == 19) {
						seahorseCircleX = 24.1f;
						seahorseCircleY = 20.9f;
				}
				iTween.MoveTo (theActualEnemy.gameObject, iTween.Hash ("position", new Vector3 (seahorseCircleX, seahorseCircleY, theActualEnemy.position.z), "speed", velocity * 5, "easetype", "linear", "oncomplete", "StartPath2", "oncompletetarget", gameObject));
		}
	
		/// <summary>
		/// Repeats StartPath until step 20 is done, then ends with SeahorseRightPos. Starting from
		/// 0, this makes exactly 20 moves.
		/// </summary>
		private void StartPath2 ()
		{
				if (circleVar < 20) {
						StartPath ();
				} else {
						SeahorseRightPos ();
				}
		}

		/// <summary>
		/// Plays the end clip; SeahorseWait runs when it finishes.
		/// </summary>
		private void SeahorseRightPos ()
		{
				enemySprite.Play (specialEndAnim);
				enemySprite.AnimationCompleted = SeahorseCircleFinishCompleteDelegate;
		}

		void SeahorseCircleFinishCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
		{
				SeahorseWait ();
		}

		/// <summary>
		/// Returns the seahorse to patrol and clears the special-attack and hit flags, so it can
		/// attack and be hit again.
		/// </summary>
		private void SeahorseWait ()
		{
				MoveToPatrolPointUp ();
				attackingSpecial = false;
				attackingSpecialActivated = false;
				enemyGotHit = false;
		}

		/// <summary>
		/// Coroutine for the split: after 0.5 s it moves this seahorse to x 10, switches it to idle
		/// and asks GameManager to run the division.
		/// </summary>
		IEnumerator BossSeahorseDivide ()
		{
				yield return new WaitForSeconds (0.5f);
				theActualEnemy.position = new Vector3 (10f, theActualEnemy.position.y, theActualEnemy.position.z);
				enemySprite.Play (idleAnim);
				enemySprite.AnimationCompleted = null;
				GameManager.Instance.SeahorseDividing ();
		}

		/// <summary>
		/// Places one of five small seahorses around (bossPosX, bossPosY), chosen by the parent's
		/// name. Seahorse1 goes 0.2 above, Seahorse2 and Seahorse3 go 0.15 left and right, and
		/// Seahorse4 and Seahorse5 go 0.07 left and right and 0.2 below. A parent with any other
		/// name keeps its position. Health resets to 3 and the frozen, destroyed and hit flags are
		/// cleared; Seahorse1 also clears thisBatToNinja.
		/// </summary>
		public void SpawnSeahorse ()
		{
				health = 3;
				unitFrozen = false;
				enemyDestroyed = false;
				enemyGotHit = false;
				if (theActualEnemy.parent.gameObject.name == "Seahorse1") {
						GameManager.Instance.thisBatToNinja = false;
						theActualEnemy.position = new Vector3 (GameManager.Instance.bossPosX, GameManager.Instance.bossPosY + 0.2f, -0.01f);
				} else if (theActualEnemy.parent.gameObject.name == "Seahorse2") {
						theActualEnemy.position = new Vector3 (GameManager.Instance.bossPosX - 0.15f, GameManager.Instance.bossPosY, -0.01f);
				} else if (theActualEnemy.parent.gameObject.name == "Seahorse3") {
						theActualEnemy.position = new Vector3 (GameManager.Instance.bossPosX + 0.15f, GameManager.Instance.bossPosY, -0.01f);
				} else if (theActualEnemy.parent.gameObject.name == "Seahorse4") {
						theActualEnemy.position = new Vector3 (GameManager.Instance.bossPosX - 0.07f, GameManager.Instance.bossPosY - 0.2f, -0.01f);
				} else if (theActualEnemy.parent.gameObject.name == "Seahorse5") {
						theActualEnemy.position = new Vector3 (GameManager.Instance.bossPosX + 0.07f, GameManager.Instance.bossPosY - 0.2f, -0.01f);
				}
				theActualEnemy.eulerAngles = leftFlip;
				enemySprite.Play (resizeAnim);
				enemySprite.AnimationCompleted = null;
				StartCoroutine (ActivateDividedSeahorse ());
		}

		/// <summary>
		/// After 0.5 s it marks the unit on screen and starts the movement loop;
		/// SetDividedSeahorses returns at once while unitOnScreen is false.
		/// </summary>
		IEnumerator ActivateDividedSeahorse ()
		{
				yield return new WaitForSeconds (0.5f);
				enemySprite.Play (idleAnim);
				enemySprite.AnimationCompleted = null;
				unitOnScreen = true;
				SetDividedSeahorses ();
		}

		/// <summary>
		/// Picks a random point near the player and moves there through MoveDividedSeahorses, which
		/// calls back here. Random.Range(1, 6) gives 1 to 5. The x offset is 0.4, 0.6, 0.8, 1.0 or
		/// 1.2 toward 24.2: a roll of 3 with the player at 23.0 gives 23.8, and with the player at
		/// 25.0 gives 24.2. A second roll picks y from 20 to 21.6 in steps of 0.4.
		/// </summary>
		private void SetDividedSeahorses ()
		{
				if (!unitOnScreen) {
						return;
				}
				if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x) {
						theActualEnemy.eulerAngles = leftFlip;
				} else {
						theActualEnemy.eulerAngles = rightFlip;
				}
				randomShotChanceFlybot = Random.Range (1, 6);
				if (GameManager.Instance.playerCurrentPosition.x < 24.2f) {
						if (randomShotChanceFlybot == 1) {
								seahorseCircleX = GameManager.Instance.playerCurrentPosition.x + 0.4f;
						} else if (randomShotChanceFlybot == 2) {
								seahorseCircleX = GameManager.Instance.playerCurrentPosition.x + 0.6f;
						} else if (randomShotChanceFlybot == 3) {
								seahorseCircleX = GameManager.Instance.playerCurrentPosition.x + 0.8f;
						} else if (randomShotChanceFlybot == 4) {
								seahorseCircleX = GameManager.Instance.playerCurrentPosition.x + 1.0f;
						} else if (randomShotChanceFlybot == 5) {
								seahorseCircleX = GameManager.Instance.playerCurrentPosition.x + 1.2f;
						}
				} else {
						if (randomShotChanceFlybot == 1) {
								seahorseCircleX = GameManager.Instance.playerCurrentPosition.x - 0.4f;
						} else if (randomShotChanceFlybot == 2) {
								seahorseCircleX = GameManager.Instance.playerCurrentPosition.x - 0.6f;
						} else if (randomShotChanceFlybot == 3) {
								seahorseCircleX = GameManager.Instance.playerCurrentPosition.x - 0.8f;
						} else if (randomShotChanceFlybot == 4) {
								seahorseCircleX = GameManager.Instance.playerCurrentPosition.x - 1.0f;
						} else if (randomShotChanceFlybot == 5) {
								seahorseCircleX = GameManager.Instance.playerCurrentPosition.x - 1.2f;
						}
				}
				randomShotChanceFlybot = Random.Range (1, 6);
				if (randomShotChanceFlybot == 1) {
						seahorseCircleY = 20f;
				} else if (randomShotChanceFlybot == 2) {
						seahorseCircleY = 20.4f;
				} else if (randomShotChanceFlybot == 3) {
						seahorseCircleY = 20.8f;
				} else if (randomShotChanceFlybot == 4) {
						seahorseCircleY = 21.2f;
				} else if (randomShotChanceFlybot == 5) {
						seahorseCircleY = 21.6f;
				}
				MoveDividedSeahorses ();
		}
	
		/// <summary>
		/// Tweens to the chosen point at normal speed, then picks the next one; the check stops the
		/// loop once unitOnScreen is cleared.
		/// </summary>
		private void MoveDividedSeahorses ()
		{
				if (!unitOnScreen) {
						return;
				}
				iTween.MoveTo (theActualEnemy.gameObject, iTween.Hash ("position", new Vector3 (seahorseCircleX, seahorseCircleY, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SetDividedSeahorses", "oncompletetarget", gameObject));
		}

		/// <summary>
		/// Acts only while unitOnScreen is set. It marks the unit destroyed, stores its current
		/// height in bossPosY for SeahorseBigger to read, and plays the resize clip before
		/// MoveLastSeahorse runs.
		/// </summary>
		public void LeftSeahorse ()
		{
				if (unitOnScreen) {
						enemyDestroyed = true;
						iTween.Stop (gameObject);
						GameManager.Instance.bossPosY = theActualEnemy.position.y;
						enemySprite.Play (resizeAnim);
						enemySprite.AnimationCompleted = null;
						StartCoroutine (MoveLastSeahorse ());
				}
		}
	
		/// <summary>
		/// After 0.5 s it moves to x 25.8 facing left. After another 0.5 s it asks GameManager to
		/// enlarge the seahorse, then moves this unit to x 15.
		/// </summary>
		IEnumerator MoveLastSeahorse ()
		{
				yield return new WaitForSeconds (0.5f);
				theActualEnemy.position = new Vector3 (25.8f, theActualEnemy.position.y, theActualEnemy.position.z);
				theActualEnemy.eulerAngles = leftFlip;
				yield return new WaitForSeconds (0.5f);
				GameManager.Instance.SeahorseMakeBigger ();
				theActualEnemy.position = new Vector3 (15f, theActualEnemy.position.y, theActualEnemy.position.z);
		}

		/// <summary>
		/// Places the enlarged seahorse at x 25.8 and the stored bossPosY, marks it on screen and
		/// plays the resize clip. After 0.5 s, SeahorseBiggerNow switches it to idle and returns it
		/// to patrol through SeahorseWait.
		/// </summary>
		public void SeahorseBigger ()
		{
				enemySprite.Play (resizeAnim);
				enemySprite.AnimationCompleted = null;
				theActualEnemy.position = new Vector3 (25.8f, GameManager.Instance.bossPosY, theActualEnemy.position.z);
				unitOnScreen = true;
				StartCoroutine (SeahorseBiggerNow ());
		}

		IEnumerator SeahorseBiggerNow ()
		{
				yield return new WaitForSeconds (0.5f);
				enemySprite.Play (idleAnim);
				enemySprite.AnimationCompleted = null;
				SeahorseWait ();
		}

		/// <summary>
		/// Starts a 3.2 s typing sequence and stores the side away from the player in
		/// randomShotChanceFlybot: 2 when the player is left of 24.2, otherwise 1.
		/// MoveScientistBehindColossus reads that value later; ScientistTypesNow does not, so
		/// setting it afterwards is harmless.
		/// </summary>
		public void ChooseSide ()
		{
				scientistTypesTime = 3.2f;
				ScientistTypesNow ();
				if (GameManager.Instance.playerCurrentPosition.x < 24.2f) {
						randomShotChanceFlybot = 2;
				} else {
						randomShotChanceFlybot = 1;
				}
		}

		/// <summary>
		/// Spawns the colossus on the side away from the player, facing the player, at z -0.02. A
		/// player left of 24.2 puts it at x 25.5 facing left; otherwise it appears at 22.9 facing
		/// right. ActionBetweenConversation is called when the spawn clip ends.
		/// </summary>
		public void SpawnFlybotColossus ()
		{
				if (GameManager.Instance.playerCurrentPosition.x < 24.2f) {
						theActualEnemy.eulerAngles = leftFlip;
						headingToLeft = true;
						theActualEnemy.position = new Vector3 (25.5f, theActualEnemy.position.y, -0.020f);
				} else {
						theActualEnemy.eulerAngles = rightFlip;
						headingToLeft = false;
						theActualEnemy.position = new Vector3 (22.9f, theActualEnemy.position.y, -0.020f);
				}
				enemySprite.Play (spawnAnim);
				enemySprite.AnimationCompleted = ColossusCompleteDelegate;
		}
	
		void ColossusCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
		{
				GameManager.Instance.ActionBetweenConversation ();
		}

		/// <summary>
		/// The five defender entry points differ only in starting angle: 0, 72, 144, 216 and 288
		/// degrees, a fifth of a circle apart. While defenderAttack is false they take their place
		/// on the circle. After that, a defender right of x 21 attacks, or dies if
		/// bossScientistDefeated is set; one at x 21 or less does nothing.
		/// </summary>
		public void SpawnFlybotDefender1 ()
		{
				if (!GameManager.Instance.defenderAttack) {
						raptorDefenderAng = 0;
						SpawnFlybotDefenderStart ();
				} else if (theActualEnemy.position.x > 21.0f) {
						if (!GameManager.Instance.bossScientistDefeated) {
								DefenderAttack ();
						} else {
								Die ();
						}
				}
		}
	
		/// <summary>
		/// Same as SpawnFlybotDefender1 with a starting angle of 72 degrees.
		/// </summary>
		public void SpawnFlybotDefender2 ()
		{
				if (!GameManager.Instance.defenderAttack) {
						raptorDefenderAng = 72;
						SpawnFlybotDefenderStart ();
				} else if (theActualEnemy.position.x > 21.0f) {
						if (!GameManager.Instance.bossScientistDefeated) {
								DefenderAttack ();
						} else {
								Die ();
						}
				}
		}
	
		/// <summary>
		/// Same as SpawnFlybotDefender1 with a starting angle of 144 degrees.
		/// </summary>
		public void SpawnFlybotDefender3 ()
		{
				if (!GameManager.Instance.defenderAttack) {
						raptorDefenderAng = 144;
						SpawnFlybotDefenderStart ();
				} else if (theActualEnemy.position.x > 21.0f) {
						if (!GameManager.Instance.bossScientistDefeated) {
								DefenderAttack ();
						} else {
								Die ();
						}
				}
		}
	
		/// <summary>
		/// Same as SpawnFlybotDefender1 with a starting angle of 216 degrees.
		/// </summary>
		public void SpawnFlybotDefender4 ()
		{
				if (!GameManager.Instance.defenderAttack) {
						raptorDefenderAng = 216;
						SpawnFlybotDefenderStart ();
				} else if (theActualEnemy.position.x > 21.0f) {
						if (!GameManager.Instance.bossScientistDefeated) {
								DefenderAttack ();
						} else {
								Die ();
						}
				}
		}
	
		/// <summary>
		/// Same as SpawnFlybotDefender1 with a starting angle of 288 degrees.
		/// </summary>
		public void SpawnFlybotDefender5 ()
		{
				if (!GameManager.Instance.defenderAttack) {
						raptorDefenderAng = 288;
						SpawnFlybotDefenderStart ();
				} else if (theActualEnemy.position.x > 21.0f) {
						if (!GameManager.Instance.bossScientistDefeated) {
								DefenderAttack ();
						} else {
								Die ();
						}
				}
		}

		/// <summary>
		/// Places the defender 0.2 from the stored ice-sky-wall point. The angle is measured
		/// clockwise from straight up, using sin for x and cos for y. Angle 0 gives (x, y + 0.2),
		/// and 72 gives about (x + 0.19, y + 0.06). It then faces the player and plays the spawn
		/// clip.
		/// </summary>
		private void SpawnFlybotDefenderStart ()
		{
				raptorDefenderPosX = GameManager.Instance.playerOnIceSkyWallPosX + 0.2f * Mathf.Sin (raptorDefenderAng * Mathf.Deg2Rad);
				raptorDefenderPosY = GameManager.Instance.playerOnIceSkyWallPosY + 0.2f * Mathf.Cos (raptorDefenderAng * Mathf.Deg2Rad);
				theActualEnemy.position = new Vector3 (raptorDefenderPosX, raptorDefenderPosY, theActualEnemy.position.z);
				if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x) {
						theActualEnemy.eulerAngles = leftFlip;
				} else {
						theActualEnemy.eulerAngles = rightFlip;
				}
				enemySprite.Play (spawnAnim);
				enemySprite.AnimationCompleted = FlybotDefenderCircleCompleteDelegate;
		}

		/// <summary>
		/// After the spawn clip it plays the walk clip, sets health to 5, clears the hit flag and
		/// starts FlybotDefenderCircle.
		/// </summary>
		void FlybotDefenderCircleCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
		{
				enemySprite.Play (walkAnim);
				enemySprite.AnimationCompleted = null;
				health = 5;
				enemyGotHit = false;
				StartCoroutine (FlybotDefenderCircle ());
		}

}
