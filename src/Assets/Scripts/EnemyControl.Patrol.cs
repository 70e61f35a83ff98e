/*
 * Drives the tween-based movement loops of enemy objects, choosing each move from the object's
 * tag, its health and shared state on GameManager.Instance. MoveToPatrolPointLeft and
 * MoveToPatrolPointRight name each other as iTween "oncomplete" callbacks, so each finished move
 * starts the next and the patrol ping-pongs until a guard returns early or a branch starts no
 * tween. The rush attack runs as a chain of steps: rise, dash sideways, drop, then PauseAndThink.
 * A split boss bat hands its position over through GameManager.bossPosX/bossPosY, and each spawned
 * bat reads those values in SpawnBat.
 */
using UnityEngine;
using System.Collections;
 
public partial class EnemyControl : MonoBehaviour
{
	/// <summary>
	/// Starts one leftward leg of the patrol. Tags pick the animation, the target height and the
	/// speed, and when this tween completes it calls MoveToPatrolPointRight.
	/// </summary>
	void MoveToPatrolPointLeft()
	{
		// Once enemyDestroyed is set, for example by the boss bat split below, any callback still
		// queued stops here, so the chain ends.
		if(enemyDestroyed) return;
		if(gameObject.tag == "BossScientist" && !GameManager.Instance.flybotCDefeated) return;
		// Execution continues after this Destroy call, so the rest of the method still runs this
		// time.
		if(GameManager.Instance.currentLevel == "SkyTower" && gameObject.tag == "FlybotR") Destroy(gameObject.transform.parent.gameObject);		

		headingToLeft = true;
		
		// A gargoyle at or above 20.2 counts as airborne and uses the fly animation. Every other
		// tag walks, and BossPolice uses its own left-walk clip.
		if(gameObject.tag != "BossGargoyle")
		{
			if(gameObject.tag != "BossPolice")
			{
				enemySprite.Play(walkAnim);
				enemySprite.AnimationCompleted = null;
			}
			else
			{
				enemySprite.Play(walkLAnim);
				enemySprite.AnimationCompleted = null;
			}
		}
		else
		{
			if(theActualEnemy.position.y >= 20.2f)
			{
				enemySprite.Play(flyAnim);
				enemySprite.AnimationCompleted = null;
			}
			else
			{
				enemySprite.Play(walkAnim);
				enemySprite.AnimationCompleted = null;
			}
		}
		
		// The tank is never flipped. On the rightward leg it plays walkBackAnim instead of turning
		// around.
		if(gameObject.tag != "BossTank")
		{
			theActualEnemy.eulerAngles = leftFlip;
		}
					
		// A boss bat patrols only while bats are on screen or frontActivated is set. Otherwise it
		// falls to the dive and special-attack branch at the end.
		if(gameObject.tag != "BossBat" || (gameObject.tag == "BossBat" && (GameManager.Instance.batsOnScreen != 0 || frontActivated) ) )
		{			
			// Bats in CastleBoss pick a random row. Every other object keeps its current height,
			// except BossPolice, which is held at bossPoliceStartPosY so its track does not drift.
			if(gameObject.tag != "Bat" || (GameManager.Instance.currentLevel != "CastleBoss" && gameObject.tag == "Bat") )
			{
				if(gameObject.tag != "BossPolice")
				{
					spawnBatPosY = theActualEnemy.position.y;
				}
				else
				{
					spawnBatPosY = bossPoliceStartPosY;
				}
			}
			else
			{
				// The integer overload of Random.Range excludes its upper bound, so this yields 1,
				// 2 or 3, one for each of the three rows.
				randomBatPos = UnityEngine.Random.Range(1, 4);
				if(randomBatPos == 1)
				{
					spawnBatPosY = 20.0f;
				}
				else if(randomBatPos == 2)
				{
					spawnBatPosY = 20.4f;
				}
				else if(randomBatPos == 3)
				{
					spawnBatPosY = 20.8f;
				}
			}
			
			// Only a boss bat at health 10 or below skips normal speed. Its speed then depends on
			// the health tiers that follow.
			if(gameObject.tag != "BossBat" || (gameObject.tag == "BossBat" && health > 10) )
			{
				// An airborne gargoyle, at 20.2 or higher, moves at twice velocity.
				if(gameObject.tag != "BossGargoyle" || (gameObject.tag == "BossGargoyle" && theActualEnemy.position.y < 20.2f ))
				{
					iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(positionLeftX, spawnBatPosY, theActualEnemy.position.z), "speed",velocity, "easetype", "linear", "oncomplete", "MoveToPatrolPointRight", "oncompletetarget", gameObject));		
				}
				else
				{
					iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(positionLeftX, spawnBatPosY, theActualEnemy.position.z), "speed",velocity*2.0f, "easetype", "linear", "oncomplete", "MoveToPatrolPointRight", "oncompletetarget", gameObject));
				}
			}
			else
			{
				// The boss bat speeds up as it is damaged: health 9–10 adds 0.25 and health 6–8
				// adds 0.5. Health below 5 starts no tween here, so no further patrol callback is
				// queued.
				if(health > 8)
				{
					iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(positionLeftX, spawnBatPosY, theActualEnemy.position.z), "speed",velocity+0.25f, "easetype", "linear", "oncomplete", "MoveToPatrolPointRight", "oncompletetarget", gameObject));
				}
				else if(health > 5)
				{
					iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(positionLeftX, spawnBatPosY, theActualEnemy.position.z), "speed",velocity+0.5f, "easetype", "linear", "oncomplete", "MoveToPatrolPointRight", "oncompletetarget", gameObject));
				}
				else if(health == 5)
				{
					// At exactly 5 health, the boss marks itself destroyed, sets batsOnScreen to
					// 15 and starts the split coroutine. It then dives at the player, finishing in
					// BossBatOriginalPosY.
					enemyDestroyed = true;
					GameManager.Instance.batsOnScreen = 15;
					StartCoroutine(BossBatSeperate());
					iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.4f, GameManager.Instance.playerCurrentPosition.y + 0.2f, theActualEnemy.position.z), "speed",velocity*2.0f, "easetype", "linear", "oncomplete","BossBatOriginalPosY","oncompletetarget", gameObject));
				}
			}
		}
		else
		{
			// The special attack fires at health 7, 8 or 10, only when the flag is clear. The flag
			// is cleared on the next call that reaches this branch, so two calls in a row cannot
			// both fire it.
			if(!attackingSpecialActivated)
			{
				if(health == 7 || health == 8 || health == 10)
				{
					attackingSpecialActivated = true;
					MusicManager.Instance.StartFX(drLaserSound);
					GameManager.Instance.batsOnScreen = 7;
					// SpawnBats presumably reads the boss position from these fields, so they are
					// written before the call.
					GameManager.Instance.bossPosX = theActualEnemy.position.x;
					GameManager.Instance.bossPosY = theActualEnemy.position.y;
					GameManager.Instance.SpawnBats();
					AttackSpecial();
					return;
				}				
			}
			// Without a special attack, the boss bat dives at five times velocity to a point 0.4
			// to the right of the player and 0.2 above. On the rightward leg the offset goes to
			// the left.
			attackingSpecialActivated = false;			
			enemySprite.Play(attackAnim);
			enemySprite.AnimationCompleted = null;
			iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.4f, GameManager.Instance.playerCurrentPosition.y + 0.2f, theActualEnemy.position.z), "speed",velocity*5.0f, "easetype", "linear", "oncomplete","BossBatOriginalPosY","oncompletetarget", gameObject));
		}
		
	}
	
	/// <summary>
	/// Mirror of MoveToPatrolPointLeft. It heads to positionRightX, flips to rightFlip and, on
	/// completion, queues the leftward leg again.
	/// </summary>
	void MoveToPatrolPointRight()
	{
		if(enemyDestroyed) return;
		if(gameObject.tag == "BossScientist" && !GameManager.Instance.flybotCDefeated) return;
		if(GameManager.Instance.currentLevel == "SkyTower" && gameObject.tag == "FlybotR") Destroy(gameObject.transform.parent.gameObject);		
		
		headingToLeft = false;
		
		if(gameObject.tag != "BossGargoyle")
		{
			// The tank plays walkBackAnim on this leg because it never flips direction.
			if(gameObject.tag != "BossTank")
			{
				enemySprite.Play(walkAnim);
				enemySprite.AnimationCompleted = null;
			}
			else
			{
				enemySprite.Play(walkBackAnim);
				enemySprite.AnimationCompleted = null;
			}
		}
		else
		{
			if(theActualEnemy.position.y >= 20.2f)
			{
				enemySprite.Play(flyAnim);
				enemySprite.AnimationCompleted = null;
			}
			else
			{
				enemySprite.Play(walkAnim);
				enemySprite.AnimationCompleted = null;
			}			
		}

		if(gameObject.tag != "BossTank")
		{
			theActualEnemy.eulerAngles = rightFlip;
		}
				
		// Compared with the leftward leg, a boss bat here also keeps patrolling while the player's
		// x is outside 22.8–25.6. It dives only when no bats are present, frontActivated is false
		// and the player is inside that band.
		if	(gameObject.tag != "BossBat" || (gameObject.tag == "BossBat" && (GameManager.Instance.batsOnScreen != 0 || frontActivated || GameManager.Instance.playerCurrentPosition.x < 22.8f || GameManager.Instance.playerCurrentPosition.x > 25.6f )))
		{
			if(gameObject.tag != "Bat" || (GameManager.Instance.currentLevel != "CastleBoss" && gameObject.tag == "Bat") )
			{
				if(gameObject.tag != "BossPolice")
				{
					spawnBatPosY = theActualEnemy.position.y;
				}
				else
				{
					spawnBatPosY = bossPoliceStartPosY;
				}
			}
			else
			{
				randomBatPos = UnityEngine.Random.Range(1, 4);
				if(randomBatPos == 1)
				{
					spawnBatPosY = 20.0f;
				}
				else if(randomBatPos == 2)
				{
					spawnBatPosY = 20.4f;
				}
				else if(randomBatPos == 3)
				{
					spawnBatPosY = 20.8f;
				}
			}
			
			if(gameObject.tag != "BossBat" || (gameObject.tag == "BossBat" && health > 10) )
			{
				if(gameObject.tag != "BossGargoyle" || (gameObject.tag == "BossGargoyle" && theActualEnemy.position.y < 20.2f ))
				{
					iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(positionRightX, spawnBatPosY, theActualEnemy.position.z), "speed",velocity, "easetype", "linear", "oncomplete", "MoveToPatrolPointLeft", "oncompletetarget", gameObject));						
				}
				else
				{
					iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(positionRightX, spawnBatPosY, theActualEnemy.position.z), "speed",velocity*2.0f, "easetype", "linear", "oncomplete", "MoveToPatrolPointLeft", "oncompletetarget", gameObject));
				}
			}
			else
			{
				if(health > 8)
				{
					iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(positionRightX, spawnBatPosY, theActualEnemy.position.z), "speed",velocity+0.25f, "easetype", "linear", "oncomplete", "MoveToPatrolPointLeft", "oncompletetarget", gameObject));				
				}
				else if(health > 5)
				{
					iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(positionRightX, spawnBatPosY, theActualEnemy.position.z), "speed",velocity+0.5f, "easetype", "linear", "oncomplete", "MoveToPatrolPointLeft", "oncompletetarget", gameObject));
				}
				else if(health == 5)
				{
					enemyDestroyed = true;
					GameManager.Instance.batsOnScreen = 15;
					StartCoroutine(BossBatSeperate());
					iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.4f, GameManager.Instance.playerCurrentPosition.y + 0.2f, theActualEnemy.position.z), "speed",velocity*2.0f, "easetype", "linear", "oncomplete","BossBatOriginalPosY","oncompletetarget", gameObject));
				}
			}
		}
		else
		{		
			if(!attackingSpecialActivated)
			{
				if(health == 7 || health == 8 || health == 10)
				{
					attackingSpecialActivated = true;
					MusicManager.Instance.StartFX(drLaserSound);
					GameManager.Instance.batsOnScreen = 7;
					GameManager.Instance.bossPosX = theActualEnemy.position.x;
					GameManager.Instance.bossPosY = theActualEnemy.position.y;
					GameManager.Instance.SpawnBats();
					AttackSpecial();
					return;
				}				
			}
			attackingSpecialActivated = false;
			
			enemySprite.Play(attackAnim);
			enemySprite.AnimationCompleted = null;
			iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.4f, GameManager.Instance.playerCurrentPosition.y + 0.2f, theActualEnemy.position.z), "speed",velocity*5.0f, "easetype", "linear", "oncomplete","BossBatOriginalPosY","oncompletetarget", gameObject));
		}
	}
	
	/// <summary>
	/// Vertical variant of the patrol at fixed x 25.8. positionLeftX is used as the target y here
	/// and positionRightX in MoveToPatrolPointDown, and the two methods call each other.
	/// </summary>
	void MoveToPatrolPointUp()
	{
		headingToLeft = false;
		enemySprite.Play(walkAnim);
		enemySprite.AnimationCompleted = null;
		iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(25.8f, positionLeftX, theActualEnemy.position.z), "speed",velocity, "easetype", "linear", "oncomplete", "MoveToPatrolPointDown", "oncompletetarget", gameObject));
				
	}
	
	void MoveToPatrolPointDown()
	{
		headingToLeft = true;
		enemySprite.Play(walkAnim);
		enemySprite.AnimationCompleted = null;
		iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(25.8f, positionRightX, theActualEnemy.position.z), "speed",velocity, "easetype", "linear", "oncomplete", "MoveToPatrolPointUp", "oncompletetarget", gameObject));
		
	}
	
	/// <summary>
	/// Sets rushAttack and clears ninjaInvisible, then brings the gargoyle to its rush height. From
	/// the air it moves there directly. From the ground, at 20.2 or below, it first plays the jump
	/// clip and moves only when that clip completes.
	/// </summary>
	void RushAttack()
	{
		rushAttack = true;	
		GameManager.Instance.ninjaInvisible = false;
		if(theActualEnemy.position.y > 20.2f)
		{
			enemySprite.Play(fallAnim);
			enemySprite.AnimationCompleted = null;
			
			// If the gargoyle is low in the air, above 20.2 but below 20.5, while the player is
			// above 20.5, it first drops to gargoyleGroundPosY and then calls RushAttack again,
			// taking the path that fits its new height.
			if(theActualEnemy.position.y < 20.5f && GameManager.Instance.playerCurrentPosition.y > 20.5f)
			{
				iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x, gargoyleGroundPosY, theActualEnemy.position.z), "speed",3.0f, "easetype", "linear", "oncomplete", "RushAttack", "oncompletetarget", gameObject));		
			}
			else
			{
				MoveToRushAttackHeight();
			}
		}
		else
		{				
			enemySprite.Play(jumpAnim);
			enemySprite.AnimationCompleted = JumpRushCompleteDelegate;
		}
	}
	
	private void JumpRushCompleteDelegate(tk2dSpriteAnimator sprite,tk2dSpriteAnimationClip clip)
	{
		MoveToRushAttackHeight();
	}
	
	/// <summary>
	/// The rush height is 20.2, raised to 20.6 only in SkyTowerBoss when the player is above 20.5.
	/// The move takes the gargoyle straight up or down to that height.
	/// </summary>
	void MoveToRushAttackHeight()
	{
		float finalPos = 20.2f;
		if(GameManager.Instance.currentLevel == "SkyTowerBoss" && GameManager.Instance.playerCurrentPosition.y > 20.5f)
		{
			finalPos = 20.6f;
		}
			 
		iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x, finalPos, theActualEnemy.position.z), "speed",3.0f, "easetype", "linear", "oncomplete", "MoveToRushAttackSide", "oncompletetarget", gameObject));		
	}
	
	/// <summary>
	/// Plays magicFinalAnim for 0.1 seconds before the dash starts.
	/// </summary>
	IEnumerator MoveToRushAttackSide()
	{
		enemySprite.Play(magicFinalAnim);
		enemySprite.AnimationCompleted = null;		
		yield return new WaitForSeconds(0.1f);
		MoveToRushAttackSide2();
	}
	
	/// <summary>
	/// Dashes horizontally at speed 6 to the patrol edge in the current heading, keeping the rush
	/// height, with the laser sound.
	/// </summary>
	void MoveToRushAttackSide2()
	{	
		MusicManager.Instance.StartFX(drLaserSound);	
		enemySprite.Play(magicAnim);
		enemySprite.AnimationCompleted = null;

		if(!headingToLeft)
		{
			iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(positionRightX, theActualEnemy.position.y, theActualEnemy.position.z), "speed",6.0f, "easetype", "linear", "oncomplete", "MoveToRushAttackGround", "oncompletetarget", gameObject));	
		}
		else
		{
			iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(positionLeftX, theActualEnemy.position.y, theActualEnemy.position.z), "speed",6.0f, "easetype", "linear", "oncomplete", "MoveToRushAttackGround", "oncompletetarget", gameObject));
		}
	}
	
	/// <summary>
	/// Same 0.1-second pause as MoveToRushAttackSide, this time before the drop.
	/// </summary>
	IEnumerator MoveToRushAttackGround()
	{
		enemySprite.Play(magicFinalAnim);
		enemySprite.AnimationCompleted = null;		
		yield return new WaitForSeconds(0.1f);
		MoveToRushAttackGround2();
	}
	
	void MoveToRushAttackGround2()
	{
		enemySprite.Play(fallAnim);
		enemySprite.AnimationCompleted = null;
		// Faces the gargoyle toward the middle of the arena, split at x 24.2. After a dash to the
		// left edge it ends up facing right, so the next patrol leg starts inward.
		if(theActualEnemy.position.x < 24.2f)
		{
			headingToLeft = false;
			theActualEnemy.eulerAngles = rightFlip;
		}
		else
		{
			headingToLeft = true;
			theActualEnemy.eulerAngles = leftFlip;
		}
		iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x, gargoyleGroundPosY, theActualEnemy.position.z), "speed",3.0f, "easetype", "linear", "oncomplete", "RushAttackFinished", "oncompletetarget", gameObject));		
	}
	
	/// <summary>
	/// Ends the rush chain. rushAttack is cleared before PauseAndThink picks the next action.
	/// </summary>
	void RushAttackFinished()
	{		
		rushAttack = false;
		PauseAndThink();
	}	
	
	/// <summary>
	/// After 0.1 seconds, records the boss position and divides the boss. After a further 0.15
	/// seconds it plays the death clip, whose completion runs DeathCompleteDelegate.
	/// </summary>
	IEnumerator BossBatSeperate()
	{
		yield return new WaitForSeconds(0.1f);
		GameManager.Instance.dividedBats = true;
		GameManager.Instance.bossPosX = theActualEnemy.position.x;
		GameManager.Instance.bossPosY = theActualEnemy.position.y;
		GameManager.Instance.DivideBossBat();
		yield return new WaitForSeconds(0.15f);
		enemySprite.Play(deathAnim);
		enemySprite.AnimationCompleted = DeathCompleteDelegate;		
	}
	
	/// <summary>
	/// Reuses this object as a fresh bat. It clears the hit, frozen and destroyed flags, sets
	/// health to 1, places the bat beside the stored boss position on the side toward the arena
	/// centre (x 24.2) and moves it 0.3 further out.
	/// </summary>
	public void SpawnBat()
	{
		enemySprite.Play(walkAnim);
		enemySprite.AnimationCompleted = null;
		unitFrozen = false;
		enemyGotHit = false;
		enemyDestroyed = false;		
		health = 1;
		float bossBatSpawnDist = 0.3f;
		if(GameManager.Instance.bossPosX < 24.2f)
		{
			headingToLeft = false;
			theActualEnemy.eulerAngles = rightFlip;
			// Example: with bossPosX 23.0 and bossPosY 20.5, the bat appears at (23.17, 20.45)
			// facing right and moves to x 23.47.
			theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX + 0.17f, GameManager.Instance.bossPosY - 0.05f, 0.001f);
		}
		else
		{
			// Negating the distance makes the short fly-out go left when the boss is on the right
			// side.
			bossBatSpawnDist = -bossBatSpawnDist;
			headingToLeft = true;
			theActualEnemy.eulerAngles = leftFlip;
			theActualEnemy.position = new Vector3(GameManager.Instance.bossPosX - 0.17f, GameManager.Instance.bossPosY - 0.05f, 0.001f);
		}
		iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(theActualEnemy.position.x + bossBatSpawnDist, theActualEnemy.position.y, theActualEnemy.position.z), "speed",velocity, "easetype", "linear", "oncomplete", "SpawnBatAtPlayer", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Picks a target near the player and flies there at twice velocity, then hands control to
	/// PauseAndThink.
	/// </summary>
	void SpawnBatAtPlayer()
	{
		// Gives 1 to 5, because the upper bound 6 is excluded. The same roll is used for an x
		// offset or a y row, depending on the branch below.
		randomBatPos = UnityEngine.Random.Range(1, 6);
		// If the bat is more than 0.3 from the player horizontally, it targets a point at height
		// 20.0, 0.2–0.6 short of the player on the bat's side. The bat also turns to face the
		// player.
		if(Mathf.Abs(GameManager.Instance.playerCurrentPosition.x - theActualEnemy.position.x) > 0.3f)
		{
			if(randomBatPos == 1)
			{
				spawnBatPosX = 0.2f;
			}
			else if(randomBatPos == 2)
			{
				spawnBatPosX = 0.3f;
			}
			else if(randomBatPos == 3)
			{
				spawnBatPosX = 0.4f;
			}
			else if(randomBatPos == 4)
			{
				spawnBatPosX = 0.5f;
			}
			else
			{
				spawnBatPosX = 0.6f;
			}
				
			// Negating the offset keeps the target on the bat's side. Example: with the player at
			// 23.0, the bat at 24.0 and a roll of 3, the offset stays 0.4, the bat faces left and
			// the target x is 23.4.
			if(GameManager.Instance.playerCurrentPosition.x > theActualEnemy.position.x)
			{
				if(headingToLeft)				
				{
					headingToLeft = false;
					theActualEnemy.eulerAngles = rightFlip;
				}
				spawnBatPosX = -spawnBatPosX;
			}
			
			if(!headingToLeft)
			{
				if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x)
				{
					headingToLeft = true;
					theActualEnemy.eulerAngles = leftFlip;
				}					
			}
			
			spawnBatPosX = GameManager.Instance.playerCurrentPosition.x + spawnBatPosX;
			spawnBatPosY = 20.0f;		
		}
		else
		{
			// When the bat is already within 0.3 of the player horizontally, it goes instead to
			// the arena centre, x 24.2, at one of five heights from 20.0 to 20.8 in steps of 0.2.
			spawnBatPosX = 24.2f;
			if(randomBatPos == 1)
			{
				spawnBatPosY = 20.0f;
			}
			else if(randomBatPos == 2)
			{
				spawnBatPosY = 20.2f;
			}
			else if(randomBatPos == 3)
			{
				spawnBatPosY = 20.4f;
			}
			else if(randomBatPos == 4)
			{
				spawnBatPosY = 20.6f;
			}
			else
			{
				spawnBatPosY = 20.8f;
			}
		}				
		
		iTween.MoveTo(theActualEnemy.gameObject,iTween.Hash("position",new Vector3(spawnBatPosX, spawnBatPosY, theActualEnemy.position.z), "speed",velocity*2.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
	}
}
