/*
 * Handles how an enemy reacts when it is threatened, and the movement and animation chains that
 * follow. OnTriggerDefense filters a trigger by game mode, by the collider's layer and tag, by the
 * enemy's busy flags and by per-tag rules. It then sets the defending flags and starts a
 * tag-specific clip or iTween move. Each chain ends in an animation-complete delegate or an iTween
 * "oncomplete" callback, and most lead to PauseAndThink, the shared reset point. PauseAndThink
 * picks an idle clip, may branch into boss phases keyed on exact health values, restarts patrol,
 * and releases busy flags through delayed coroutines. Many flags are set in one step and cleared
 * in a later one, so keeping each set/clear pair intact is what lets the next action start.
 */
using System.Collections;
using UnityEngine;

public partial class EnemyControl : MonoBehaviour
{
    //////TELL ME WHEN TO DEFEND
    private void OnTriggerDefense(Collider triggered)
    {
        // Only the Playing mode passes; every other mode, Paused included, returns before any
        // state is touched.
        if(GameManager.Instance.gameMode == GameManager.GameMode.Paused || GameManager.Instance.gameMode != GameManager.GameMode.Playing)
            return;

        // Only colliders on layer 10 whose tag is not "Player" can start a defense; every other
        // collider is ignored.
        if (triggered.gameObject.layer == 10 && triggered.gameObject.tag != "Player")
        {
            // An inactive or destroyed enemy, or one with health below 1, never starts a defense.
            if (!enemyActivated)
                return;

            if (enemyDestroyed)
                return;

            if (health < 1)
                return;

            //IF SCIENTIST INLAB - CHECK
            if (tag == "BossScientist")
            {
                // A BossScientist defends only once flybotCDefeated is set and defenderNumber is
                // zero.
                if (!GameManager.Instance.flybotCDefeated || GameManager.Instance.defenderNumber != 0)
                    return;
            }
            // A trigger that arrives while the scientist is already defending sets
            // gargoyleHitJump. HoldDefense reads this flag to hold the guard for another 1.5
            // seconds. This runs before the busy-flag check below, so the flag is set even though
            // the new trigger is then rejected by enemyDefendingActive.
            if (tag == "BossScientist" && enemyDefending)
                gargoyleHitJump = true;
            
            // gargoyleIsLeaving blocks every new defense. On CaveBoss, PauseAndThink reads the
            // same flag to start the flee jump.
            if (gargoyleIsLeaving)
                return;

            // A FlybotP defends only within 0.2 units of flyStartPosY, and the bounds are strict.
            // For example, with flyStartPosY 5.0, a y of 5.15 passes, while 5.2 or 5.25 returns.
            if (tag == "FlybotP")
            {
                //ONLY DEFEND AT START HEIGHT
                if (theActualEnemy.position.y > flyStartPosY - 0.2f && theActualEnemy.position.y < flyStartPosY + 0.2f)
                {
                }
                else
                {
                    return;
                }
            }

            if (tag == "BossNinja")
            {
                // BossNinja reacts only to colliders tagged "FireFlame".
                if (triggered.gameObject.tag != "FireFlame")
                    return;
            }
            // CheckAboveBelowDef sets flybotPInv while the flybot repositions, and PauseAndThink
            // clears it. This keeps a FlybotP from starting a second dodge mid-move.
            if (flybotPInv && tag == "FlybotP")
                return;

            if (GameManager.Instance.ninjaInvisible)
            {
                // All three of these bosses set ninjaInvisible during their own defense below, so
                // while it is set they ignore new triggers.
                if (tag == "BossNinja" || tag == "BossGargoyle" || tag == "BossScientist")
                    return;
            }

            // BossGargoyle ignores "IceFlame" colliders.
            if (tag == "BossGargoyle" && triggered.gameObject.tag == "IceFlame")
                return;

            // The defense is skipped when the player moves in the enemy's facing direction and
            // stands, on x, between theActualEnemy and this trigger object. For example, heading
            // left with the enemy at x 10, the trigger at 8, the player at 9 and movingLeft set: 9
            // < 10 and 9 > 8, so it returns.
            if (headingToLeft)
            {
                if (GameManager.Instance.movingLeft && (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x && GameManager.Instance.playerCurrentPosition.x > gameObject.transform.position.x))
                    return;
            }
            else
            {
                if (GameManager.Instance.movingRight && (GameManager.Instance.playerCurrentPosition.x > theActualEnemy.position.x && GameManager.Instance.playerCurrentPosition.x < gameObject.transform.position.x))
                    return;
            }

            // Any running action blocks a new defense: hit reaction, freeze, melee, range or
            // special attack, edge or front move, an existing defense, or a rush. Several of these
            // flags are released by the coroutines that PauseAndThink starts.
            if (enemyGotHit || unitFrozen || attacking || attackingRange || edgeActive || frontActive || attackingSpecial || enemyDefendingActive || rushAttack)
                return;

            //DEFEND
            enemyDefendingActive = true;
            // When enemyDefending and enemyDefendingActive are both set, PauseAndThink clears
            // enemyDefending and starts ReactivateDefending. That is how this defense is released
            // afterwards.
            enemyDefending = true;
            // The scientist holds ninjaInvisible until DefenseDownCompleteDelegate clears it.
            // PauseAndThink does not release the scientist's defense flags while it is still set.
            if (tag == "BossScientist" )
                GameManager.Instance.ninjaInvisible = true;
            
            // Setting frontActive and frontActivated together makes PauseAndThink later clear
            // frontActive and start ReactivateFront.
            if (tag == "BossGargoyle" || tag == "FlybotP")
            {
                //MOVE AND DEFEND ON Z-AXIS
                frontActive = true;
                frontActivated = true;
            }

            // Stops the iTween tweens on this GameObject before a new chain is started.
            iTween.Stop(gameObject);

            // BossNinja plays specialStartAnim, and AttackSpecialStartCompleteDelegate continues
            // the chain when the clip ends.
            if (tag == "BossNinja")
            {
                GameManager.Instance.ninjaInvisible = true;
                enemySprite.Play(specialStartAnim);
                enemySprite.AnimationCompleted = AttackSpecialStartCompleteDelegate;
            }
            else if (tag == "BossScientist")
            {
                // The scientist raises its guard; DefenseUpCompleteDelegate then starts
                // HoldDefense.
                enemySprite.Play(defenseAnim);
                enemySprite.AnimationCompleted = DefenseUpCompleteDelegate;
            }
            else if (tag == "BossGargoyle")
            {
                GameManager.Instance.ninjaInvisible = true;
                // Below y 20.2 the gargoyle is treated as grounded and jumps;
                // GargoyleJumpCompleteDelegate then picks an air height.
                if (theActualEnemy.position.y < 20.2f)
                {
                    //GROUND
                    enemySprite.Play(jumpAnim);
                    enemySprite.AnimationCompleted = GargoyleJumpCompleteDelegate;
                }
                else
                {
                    //GLIDING - DO ACTION ACCORDING TO HEIGHT
                    enemySprite.Play(fallAnim);
                    // The null callback keeps an earlier completion delegate from firing when
                    // fallAnim ends; the tween's oncomplete drives the next step instead.
                    enemySprite.AnimationCompleted = null;

                    // Between 20.2 and 20.6 the gargoyle always drops 0.4. At 20.6 or higher,
                    // Random.Range(1, 3) returns 1 or 2, which picks a 0.4 or 0.8 drop with equal
                    // chance. For example, from 20.84 it drops to 20.44 or 20.04.
                    if (theActualEnemy.position.y < 20.6f)
                    {
                        // iTween's "speed" is in units per second, so a 0.4 drop at speed 3.0
                        // takes about 0.13 s. On arrival, PauseAndThink is sent to this object.
                        iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, theActualEnemy.position.y - 0.4f, theActualEnemy.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
                    }
                    else
                    {
                        int randomDefenseValue = Random.Range(1, 3);
                        if (randomDefenseValue == 1)
                        {
                            iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, theActualEnemy.position.y - 0.4f, theActualEnemy.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
                        }
                        else
                        {
                            iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, theActualEnemy.position.y - 0.8f, theActualEnemy.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
                        }
                    }
                }
            }
            else if (tag == "FlybotP")
            {
                //CHECK IF ABOVE or BELOW LEVEL
                iTween.Stop(gameObject);
                // The flybot chooses its dodge direction only after the 0.5-second wait in
                // CheckAboveBelowDef.
                StartCoroutine(CheckAboveBelowDef());
            }
        }
    }

    /// <summary>
    /// After 0.5 seconds, moves a FlybotP 0.4 units above or below flyStartPosY, according to which
    /// of movingVerticalAllowedUp and movingVerticalAllowedDown are set. When neither is set, it
    /// goes straight to PauseAndThink.
    /// </summary>
    IEnumerator CheckAboveBelowDef()
    {
        yield return new WaitForSeconds(0.5f);

        if (movingVerticalAllowedUp || movingVerticalAllowedDown)
        {
            // flybotPInv blocks new defense triggers until PauseAndThink clears it after the move.
            flybotPInv = true;
            //READJUST POSITION
            if (movingVerticalAllowedUp && movingVerticalAllowedDown)
            {
                //RANDOM JUMP
                int valueForJump = Random.Range(1, 3);
                // Random.Range(1, 3) gives 1 or 2 with equal chance: 1 moves down and 2 moves up.
                // For example, flyStartPosY 3.0 gives 2.6 or 3.4.
                if (valueForJump == 1)
                {
                    raptorDefenderPosY = flyStartPosY - 0.4f;
                }
                else
                {
                    raptorDefenderPosY = flyStartPosY + 0.4f;
                }
            }
            else if (movingVerticalAllowedUp)
            {
                raptorDefenderPosY = flyStartPosY + 0.4f;
            }
            else
            {
                raptorDefenderPosY = flyStartPosY - 0.4f;
            }

            // The dodge speed scales with velocity; at velocity 0.5 it moves at 1.75 units per
            // second.
            iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, raptorDefenderPosY, theActualEnemy.position.z), "speed", velocity * 3.5f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
        }
        else
        {
            PauseAndThink();
        }
    }

    /// <summary>
    /// Toggles headingToLeft and moves the bat back to flyStartPosY, at positionRightX or
    /// positionLeftX, at five times velocity. PauseAndThink then runs on arrival.
    /// </summary>
    void BossBatOriginalPosY()
    {
        // frontActivated stays set until PauseAndThink consumes it, so returning here stops a
        // second return tween from starting while one is already pending.
        if (frontActivated) return;

        frontActivated = true;
        iTween.Stop(gameObject);
        enemySprite.Play(walkAnim);
        enemySprite.AnimationCompleted = null;

        // The facing flag is flipped before the tween starts, and PauseAndThink reads it on
        // arrival to choose the next patrol direction.
        if (!headingToLeft)
        {
            headingToLeft = true;
            iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(positionRightX, flyStartPosY, theActualEnemy.position.z), "speed", velocity * 5.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
        }
        else
        {
            headingToLeft = false;
            iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(positionLeftX, flyStartPosY, theActualEnemy.position.z), "speed", velocity * 5.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
        }
    }

    /// <summary>
    /// The raise and the hold are split so that HoldDefense can restart itself without replaying
    /// defenseAnim.
    /// </summary>
    private void DefenseUpCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        StartCoroutine(HoldDefense());
    }

    /// <summary>
    /// Holds the guard in 1.5-second steps. If gargoyleHitJump was set during a wait, it clears the
    /// flag and waits again, so one interrupting trigger makes the hold 3.0 s in total.
    /// </summary>
    IEnumerator HoldDefense()
    {
        yield return new WaitForSeconds(1.5f);
        if (gargoyleHitJump)
        {
            gargoyleHitJump = false;
            StartCoroutine(HoldDefense());
        }
        else
        {
            // defense2Anim lowers the guard, and its completion delegate hands control back to
            // PauseAndThink.
            enemySprite.Play(defense2Anim);
            enemySprite.AnimationCompleted = DefenseDownCompleteDelegate;
        }
    }

    private void DefenseDownCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        // Clearing ninjaInvisible before the call lets PauseAndThink release the scientist's
        // enemyDefending flag and start ReactivateDefending.
        GameManager.Instance.ninjaInvisible = false;
        PauseAndThink();
    }

    /// <summary>
    /// Picks the gargoyle's air height after a jump. The low level is 20.4 and the high level 20.8,
    /// each 0.04 higher on SkyTowerBoss. With frontActive set by a defense, it follows the player's
    /// height; otherwise it picks a level at random. PauseAndThink runs on arrival.
    /// </summary>
    private void GargoyleJumpCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        if (frontActive)
        {
            //RANGER GARGO
            if (GameManager.Instance.playerCurrentPosition.y >= theActualEnemy.position.y + 0.6f)
            {
                gargoyleAirPosY = 20.8f;
                if (GameManager.Instance.currentLevel == "SkyTowerBoss")
                    gargoyleAirPosY = 20.84f;

                iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, gargoyleAirPosY, theActualEnemy.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
            }
            else
            {
                gargoyleAirPosY = 20.4f;
                if (GameManager.Instance.currentLevel == "SkyTowerBoss")
                    gargoyleAirPosY = 20.44f;

                iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, gargoyleAirPosY, theActualEnemy.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
            }
        }
        else
        {
            // Random.Range(1, 3): 1 picks the low level and 2 the high level, each with equal
            // chance.
            int randomAirPosValue = Random.Range(1, 3);
            if (randomAirPosValue == 1)
            {
                gargoyleAirPosY = 20.4f;
                if (GameManager.Instance.currentLevel == "SkyTowerBoss")
                    gargoyleAirPosY = 20.44f;

                iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, gargoyleAirPosY, theActualEnemy.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
            }
            else
            {
                gargoyleAirPosY = 20.8f;
                if (GameManager.Instance.currentLevel == "SkyTowerBoss")
                    gargoyleAirPosY = 20.84f;

                iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, gargoyleAirPosY, theActualEnemy.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
            }
        }
    }

    /// <summary>
    /// Above 20.6, the gargoyle lands on gargoyleGroundPosY only when the player is more than 0.6
    /// below it; otherwise it drops to the low air level. At 20.6 or lower it always lands. For
    /// example, at 20.84 with the player at 20.0, 20.0 &lt; 20.24, so it lands.
    /// </summary>
    void GargoyleDown()
    { 
        if (theActualEnemy.position.y > 20.6f)
        {
            if (GameManager.Instance.playerCurrentPosition.y < theActualEnemy.position.y - 0.6f)
            {
                iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, gargoyleGroundPosY, theActualEnemy.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
            }
            else
            {
                gargoyleAirPosY = 20.4f;
                if (GameManager.Instance.currentLevel == "SkyTowerBoss")
                    gargoyleAirPosY = 20.44f;

                iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, gargoyleAirPosY, theActualEnemy.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
            }
        }
        else
        {
            iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, gargoyleGroundPosY, theActualEnemy.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
        }
    }


    /// <summary>
    /// Started by CheckIfRushAttack when gargoyleHitJump is pending; it lifts the gargoyle to the
    /// high air level.
    /// </summary>
    private void GargoyleHitJumpCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        gargoyleAirPosY = 20.8f;
        if (GameManager.Instance.currentLevel == "SkyTowerBoss")
            gargoyleAirPosY = 20.84f;

        iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, gargoyleAirPosY, theActualEnemy.position.z), "speed", 3.0f,"easetype", "linear", "oncomplete", "PauseAndThink", "oncompletetarget", gameObject));
    }


    /// <summary>
    /// Plays magicAnim with no completion callback, then stores the ninja's x in
    /// specialItemPositionX and asks GameManager to move the player toward it. The chain continues
    /// only when the public AttackPlayerNow is called.
    /// </summary>
    private void NinjaMagicStartCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        enemySprite.Play(magicAnim);
        enemySprite.AnimationCompleted = null;

        GameManager.Instance.specialItemPositionX = theActualEnemy.position.x;
        GameManager.Instance.MovePlayerTowardsNinja();
    }

    public void AttackPlayerNow()
    {
        // z becomes 0.005 only for the final magic clip; NinjaMagicFinalCompleteDelegate sets it
        // to -0.01 afterwards.
        theActualEnemy.position = new Vector3(theActualEnemy.position.x, theActualEnemy.position.y, 0.005f);

        enemySprite.Play(magicFinalAnim);
        enemySprite.AnimationCompleted = NinjaMagicFinalCompleteDelegate;
    }

    private void NinjaMagicFinalCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        // The magic hit uses fixed values, 5 damage and 0.7 push, sent through
        // ParametersForPlayer. PauseAndThink later resets the push to 0.45 for BossNinja.
        damage = 5;
        pushPlayerBack = 0.7f;
        ParametersForPlayer();

        // Sets the player's movement flags by side before controls return. A player left of the
        // ninja gets movingRight; otherwise the player gets movingLeft.
        if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x)
        {
            GameManager.Instance.movingLeft = false;
            GameManager.Instance.movingRight = true;
        }
        else
        {
            GameManager.Instance.movingLeft = true;
            GameManager.Instance.movingRight = false;
        }
        GameManager.Instance.ReActivateControls();

        theActualEnemy.position = new Vector3(theActualEnemy.position.x, theActualEnemy.position.y, -0.01f);

        PauseAndThink();
    }

    /// <summary>
    /// Waits 2.5 s, or 11 s once when fireHoleFlames is set, since the flag is consumed. It then
    /// puts the ninja at x 22.5, 24.2 or 25.9 (y 19.98), keeping it away from the player. Last, it
    /// turns the ninja toward the player and plays the reappear clip, which ends in PauseAndThink.
    /// </summary>
    IEnumerator BossNinjaReAppears()
    {
        if (!fireHoleFlames)
        {
            yield return new WaitForSeconds(2.5f);
        }
        else
        {
            fireHoleFlames = false;
            yield return new WaitForSeconds(11.0f);
        }

        // Random.Range(1, 4) returns 1, 2 or 3: 1 picks the middle point (24.2), 2 the left (22.5)
        // and 3 the right (25.9).
        randomPositionForBossNinja = Random.Range(1, 4);

        //CHECK IF PLAYER ARE NOT TOO CLOSE
        if (randomPositionForBossNinja == 1)
        {
            // The middle point is used only when the player is outside 23.3 to 25.1. Otherwise an
            // outer point is drawn: for example, a player at 24.0 gives 22.5 or 25.9.
            if (GameManager.Instance.playerCurrentPosition.x < 23.3f || GameManager.Instance.playerCurrentPosition.x > 25.1f)
            {
                theActualEnemy.position = new Vector3(24.2f, 19.98f, theActualEnemy.position.z);
            }
            else
            {
                randomPositionForBossNinja = Random.Range(1, 3);
                if (randomPositionForBossNinja == 1)
                {
                    theActualEnemy.position = new Vector3(22.5f, 19.98f, theActualEnemy.position.z);
                }
                else
                {
                    theActualEnemy.position = new Vector3(25.9f, 19.98f, theActualEnemy.position.z);
                }
            }
        }
        else if (randomPositionForBossNinja == 2)
        {
            // The left point needs the player right of 23.3; otherwise 24.2 or 25.9 is drawn at
            // random.
            if (GameManager.Instance.playerCurrentPosition.x > 23.3f)
            {
                theActualEnemy.position = new Vector3(22.5f, 19.98f, theActualEnemy.position.z);
            }
            else
            {
                randomPositionForBossNinja = Random.Range(1, 3);
                if (randomPositionForBossNinja == 1)
                {
                    theActualEnemy.position = new Vector3(24.2f, 19.98f, theActualEnemy.position.z);
                }
                else
                {
                    theActualEnemy.position = new Vector3(25.9f, 19.98f, theActualEnemy.position.z);
                }
            }
        }
        else
        {
            // The right point needs the player left of 25.1; otherwise 22.5 or 24.2 is drawn at
            // random.
            if (GameManager.Instance.playerCurrentPosition.x < 25.1f)
            {
                theActualEnemy.position = new Vector3(25.9f, 19.98f, theActualEnemy.position.z);
            }
            else
            {
                randomPositionForBossNinja = Random.Range(1, 3);
                if (randomPositionForBossNinja == 1)
                {
                    theActualEnemy.position = new Vector3(22.5f, 19.98f, theActualEnemy.position.z);
                }
                else
                {
                    theActualEnemy.position = new Vector3(24.2f, 19.98f, theActualEnemy.position.z);
                }
            }

        }

        //FLIP
        if (GameManager.Instance.playerCurrentPosition.x >= theActualEnemy.position.x && headingToLeft)
        {
            // The ninja is turned only when it faces the wrong way; a player on exactly the same x
            // makes it face right.
            headingToLeft = false;
            theActualEnemy.eulerAngles = rightFlip;
        }
        else if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x && !headingToLeft)
        {
            headingToLeft = true;
            theActualEnemy.eulerAngles = leftFlip;
        }

        enemySprite.Play(specialStartReAnim);
        enemySprite.AnimationCompleted = BossNinjaReAppearCompleteDelegate;
    }

    private void BossNinjaReAppearCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        PauseAndThink();
    }



    /// <summary>
    /// Sends a hit to the player. It cancels the player's defense, picks the push side, copies this
    /// enemy's damage and pushPlayerBack into GameManager, and calls PlayerGotHit. Callers must
    /// therefore set damage and pushPlayerBack before calling.
    /// </summary>
    void ParametersForPlayer()
    {
        //DEFENSE OFF - IF DEFENDING
        if (GameManager.Instance.defending)
            GameManager.Instance.defending = false;

        // The push goes left when the player is at or left of the enemy; BossTank and BossSeahorse
        // always push left.
        if (GameManager.Instance.playerCurrentPosition.x <= theActualEnemy.position.x || tag== "BossTank" || tag == "BossSeahorse")
            GameManager.Instance.pushPlayerToLeft = true;
        else
            GameManager.Instance.pushPlayerToLeft = false;

        GameManager.Instance.enemyDamageToPlayer = damage;
        GameManager.Instance.pushPlayerBack = pushPlayerBack;
        GameManager.Instance.PlayerGotHit();
    }

    /// <summary>
    /// Lands the gargoyle on gargoyleGroundPosY and then continues in CheckIfRushAttack rather than
    /// PauseAndThink.
    /// </summary>
    void MoveGargoyleToGround()
    {
        enemySprite.Play(fallAnim);
        enemySprite.AnimationCompleted = null;

        iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, gargoyleGroundPosY, theActualEnemy.position.z), "speed", 3.0f, "easetype", "linear", "oncomplete", "CheckIfRushAttack", "oncompletetarget", gameObject));
    }

    /// <summary>
    /// Decides whether the gargoyle rushes, based on level and health. Without a rush, a pending
    /// gargoyleHitJump makes it jump back up, unless it is leaving; otherwise it calls
    /// PauseAndThink.
    /// </summary>
    void CheckIfRushAttack()
    {
        if (GameManager.Instance.currentLevel == "SkyTowerBoss")
        {
            // Random.Range(1, 5) gives 1 to 4. Above 14 health a rush needs a 4 (1 in 4). Above 8
            // up to 14 it needs 1 or 2 (1 in 2). Above 1 up to 8 it needs 1 to 3 (3 in 4). At 1 or
            // less the gargoyle never rushes here.
            randomBatPos = Random.Range(1, 5);
            if (health > 14)
            {
                if (randomBatPos == 4)
                {
                    RushAttack();
                    return;
                }
            }
            else if (health > 8)
            {
                if (randomBatPos < 3)
                {
                    RushAttack();
                    return;
                }
            }
            else
            {
                if (health > 1 && randomBatPos < 4)
                {
                    RushAttack();
                    return;
                }
            }
        }
        else
        {
            // CaveBoss rushes only at exactly 9 or 5 health; Prolog2 rushes at every check while
            // health is below 13.
            if (GameManager.Instance.currentLevel == "CaveBoss")
            {
                if (health == 9 || health == 5)
                {
                    RushAttack();
                    return;
                }
            }

            if (GameManager.Instance.currentLevel == "Prolog2")
            {
                if (health < 13)
                {
                    RushAttack();
                    return;
                }
            }
        }

        // A pending hit jump takes the gargoyle back to the high air level through
        // GargoyleHitJumpCompleteDelegate.
        if (gargoyleHitJump && !gargoyleIsLeaving)
        {
            enemySprite.Play(jumpAnim);
            enemySprite.AnimationCompleted = GargoyleHitJumpCompleteDelegate;
        }
        else
        {
            PauseAndThink();
        }
    }

    /// <summary>
    /// Runs to 0.6 past the player on the far side, at 1.2 times velocity, and then DogFlipAttack
    /// turns it around. For example, a player at 10 and a dog at 8 give a target of 10.6.
    /// </summary>
    void DogPassesPlayer()
    {
        if (GameManager.Instance.playerCurrentPosition.x > theActualEnemy.position.x)
        {
            iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.6f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity * 1.2f, "easetype", "linear", "oncomplete", "DogFlipAttack", "oncompletetarget", gameObject));
        }
        else
        {
            iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.6f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity * 1.2f, "easetype", "linear", "oncomplete", "DogFlipAttack", "oncompletetarget", gameObject));
        }
    }

    /// <summary>
    /// Toggles facing and clears dogFishTakesDistance so that PauseAndThink does not flip the unit
    /// again, then calls PauseAndThink.
    /// </summary>
    void DogFlipAttack()
    {
        if (headingToLeft)
        {
            headingToLeft = false;
            theActualEnemy.eulerAngles = rightFlip;
        }
        else
        {
            headingToLeft = true;
            theActualEnemy.eulerAngles = leftFlip;
        }

        dogFishTakesDistance = false;
        PauseAndThink();
    }

    /// <summary>
    /// Resets the enemy between actions. It returns early outside Playing or below 1 health. It
    /// then handles the Dog/Fish turnaround, the CaveBoss flee, the idle clip, boss phases, patrol
    /// and the delayed release of busy flags. Branches that return early (dog pass, flee, police
    /// support, seahorse special or divide) skip the release section, so those flags stay set until
    /// a later call.
    /// </summary>
    void PauseAndThink()
    {
        if (GameManager.Instance.gameMode == GameManager.GameMode.Paused || GameManager.Instance.gameMode != GameManager.GameMode.Playing)
            return;

        if (health < 1)
            return;

        // FlybotR and Bat keep their running tweens here; for every other tag, tweens on this
        // object are stopped first.
        if (tag != "FlybotR" && tag != "Bat")
        {
            iTween.Stop(gameObject);
        }

        // When a gargoyle special attack ends here, the push drops to 0.5 and player controls are
        // reactivated.
        if (tag == "BossGargoyle" && attackingSpecial == true)
        {
            pushPlayerBack = 0.5f;
            GameManager.Instance.ReActivateControls();
        }

        if (tag == "Dog" || tag == "Fish")
        {
            // While dogFishTakesDistance is set, the unit turns around. A Fish clears the flag and
            // slows to 0.35. For a Dog, Random.Range(1, 4) gives 1 to 3: a 2 or 3, or any roll on
            // LabBoss, clears the flag, while a 1 runs past the player and returns before patrol.
            if (dogFishTakesDistance)
            {
                if (tag == "Fish")
                {
                    dogFishTakesDistance = false;
                    velocity = 0.35f;
                }

                if (headingToLeft)
                {
                    headingToLeft = false;
                    theActualEnemy.eulerAngles = rightFlip;
                }
                else
                {
                    headingToLeft = true;
                    theActualEnemy.eulerAngles = leftFlip;
                }

                if (tag == "Dog")
                {
                    int random = Random.Range(1, 4);

                    if (random != 1 || GameManager.Instance.currentLevel == "LabBoss")
                    {
                        dogFishTakesDistance = false;
                    }
                    else
                    {
                        DogPassesPlayer();
                        return;
                    }
                }
            }
        }

        //FOR CAVE BOSS - LEAVES THE AREA
        if (GameManager.Instance.currentLevel == "CaveBoss" && gargoyleIsLeaving)
        {
            // On CaveBoss, a leaving unit plays the flee jump facing left and hands off to
            // GargoyleJumpFleeCompleteDelegate; nothing below runs.
            MusicManager.Instance.StartFX(deathFrozenSound);
            theActualEnemy.eulerAngles = leftFlip;
            enemySprite.Play(jumpAnim);
            enemySprite.AnimationCompleted = GargoyleJumpFleeCompleteDelegate;

            return;
        }

        if (tag == "BossGargoyle")
        {
            // At 20.2 or higher the gargoyle counts as airborne and idles with idleAirAnim.
            // OnTriggerDefense uses the same threshold to choose between jumping and gliding.
            if (theActualEnemy.position.y >= 20.2f)
            {
                enemySprite.Play(idleAirAnim);
                enemySprite.AnimationCompleted = null;
            }
            else
            {
                // The same idle choice is made as in the non-gargoyle branch below.
                if (tag != "BossPolice" || tag == "BossPolice" && !headingToLeft)
                {
                    if (tag != "BossScientist" || tag == "BossScientist" && (GameManager.Instance.scientistTypesActivateNumber <= 0 || attackingRangeActivated && (!unitFrozen && !scientistIsTyping)))
                    {
                        enemySprite.Play(idleAnim);
                        enemySprite.AnimationCompleted = null;
                    }
                }
                else
                {
                    enemySprite.Play(idleLAnim);
                    enemySprite.AnimationCompleted = null;
                }
            }
        }
        else
        {
            // A BossPolice facing left idles with idleLAnim. A BossScientist plays idleAnim only
            // when scientistTypesActivateNumber <= 0, or when attackingRangeActivated is set and
            // it is neither frozen nor typing; otherwise its current clip keeps playing. Every
            // other tag plays idleAnim.
            if (tag != "BossPolice" || tag == "BossPolice" && !headingToLeft)
            {
                if (tag != "BossScientist" || tag == "BossScientist" && (GameManager.Instance.scientistTypesActivateNumber <= 0 || attackingRangeActivated && (!unitFrozen && !scientistIsTyping)))
                {
                    enemySprite.Play(idleAnim);
                    enemySprite.AnimationCompleted = null;
                }
            }
            else
            {
                enemySprite.Play(idleLAnim);
                enemySprite.AnimationCompleted = null;
            }
        }
        
        // BossPolice calls support at set health values. With fireFlameUp2 these are 3, 6 and 9;
        // with only fireFlameUp, 2, 6 and 10; with neither, 2, 5 and 9. The start clip is chosen
        // by which side the player is on, and PoliceSupportCompleteDelegate continues the chain.
        if (tag == "BossPolice")
        {
            //DEPENDING ON HEALTH CALL SUPPORT
            if (GameManager.Instance.fireFlameUp2)
            {
                if (health == 3 || health == 6 || health == 9)
                {
                    // By C# precedence this reads (health != 3 && tanksOnScreen == 6) ||
                    // tanksOnScreen == 12. So health 6 with 6 tanks passes, health 3 with 6 tanks
                    // fails, and 12 tanks passes at any listed health.
                    if (health != 3 && GameManager.Instance.tanksOnScreen == 6 || GameManager.Instance.tanksOnScreen == 12)
                    {
                        if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x)
                        {
                            enemySprite.Play(specialStartAnim);
                        }
                        else
                        {
                            enemySprite.Play(specialStartReAnim);
                        }

                        enemySprite.AnimationCompleted = PoliceSupportCompleteDelegate;
                        return;
                    }
                }
            }
            else
            {
                if (GameManager.Instance.fireFlameUp)
                {
                    if (health == 2 || health == 6 || health == 10)
                    {
                        if (health != 2 && GameManager.Instance.tanksOnScreen == 6 || GameManager.Instance.tanksOnScreen == 12)
                        {
                            if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x)
                            {
                                enemySprite.Play(specialStartAnim);
                            }
                            else
                            {
                                enemySprite.Play(specialStartReAnim);
                            }

                            enemySprite.AnimationCompleted = PoliceSupportCompleteDelegate;
                            return;
                        }
                    }
                }
                else
                {
                    if (health == 2 || health == 5 || health == 9)
                    {
                        if (health != 2 && GameManager.Instance.tanksOnScreen == 6 || GameManager.Instance.tanksOnScreen == 12)
                        {
                            if (GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x)
                            {
                                enemySprite.Play(specialStartAnim);
                            }
                            else
                            {
                                enemySprite.Play(specialStartReAnim);
                            }

                            enemySprite.AnimationCompleted = PoliceSupportCompleteDelegate;
                            return;
                        }
                    }
                }
            }
        }
        else
        {
            // allowBossSeahorseSpecial is consumed on each pass that reaches here while the
            // seahorse is on screen. Health 1, 4, 8, 12 or 14 starts the circle special.
            if (tag == "BossSeahorse" && allowBossSeahorseSpecial && unitOnScreen)
            {
                allowBossSeahorseSpecial = false;
                if (health == 1 || health == 4 || health == 8 || health == 12 || health == 14)
                {
                    attackingSpecial = true;
                    attackingSpecialActivated = true;

                    enemySprite.Play(specialStartAnim);
                    enemySprite.AnimationCompleted = SeahorseCircleCompleteDelegate;
                    return;
                }
                else
                {
                    if (health == 3 || health == 6 || health == 10)
                    {
                        // The boss position is stored in GameManager before the seahorse leaves
                        // the screen and BossSeahorseDivide starts.
                        GameManager.Instance.bossPosX = theActualEnemy.position.x;
                        GameManager.Instance.bossPosY = theActualEnemy.position.y;
                        unitOnScreen = false;
                        enemySprite.Play(resizeAnim);
                        enemySprite.AnimationCompleted = null;

                        StartCoroutine(BossSeahorseDivide());
                        return;
                    }
                    else
                    {
                        // At 2, 7 or 11 health, SiloHoly starts alongside the normal flow; with no
                        // return, patrol and the flag release below still run.
                        if (health == 2 || health == 7 || health == 11)
                            StartCoroutine(SiloHoly());
                    }
                }
            }
        }
        //CHECKING IF ONLY 1 SCIENTIST CAN APPEAR
        if (((GameManager.Instance.currentLevel == "Warehouse2Boss" || GameManager.Instance.currentLevel == "SkyShipBoss") && (tag == "BossScientist" || tag == "FlybotR")) || (GameManager.Instance.currentLevel == "LabBoss" && (tag == "FlybotT" || (tag == "Tank2" && !tankOnGround)) || GameManager.Instance.currentLevel == "WaterBoss"))
        {
            // Units in the restricted group move only in these cases. The group is Warehouse2Boss
            // or SkyShipBoss for BossScientist or FlybotR; LabBoss for FlybotT or a Tank2 not on
            // the ground; and every unit on WaterBoss. A SkyShipBoss scientist with
            // scientistTypesActivateNumber <= 0 patrols; on WaterBoss, BossSeahorse patrols and
            // Seahorse calls SetDividedSeahorses. Other units in the group start no patrol move
            // here.
            if (GameManager.Instance.currentLevel == "SkyShipBoss" && tag == "BossScientist" && GameManager.Instance.scientistTypesActivateNumber <= 0)
            {
                if (headingToLeft)
                {
                    MoveToPatrolPointLeft();
                }
                else
                {
                    MoveToPatrolPointRight();
                }
            }
            else if (GameManager.Instance.currentLevel == "WaterBoss")
            {
                if (tag == "BossSeahorse")
                {
                    if (headingToLeft)
                    {
                        // For BossSeahorse, facing left maps to the down patrol point and facing
                        // right to the up one.
                        MoveToPatrolPointDown();
                    }
                    else
                    {
                        MoveToPatrolPointUp();
                    }
                }
                else if (tag == "Seahorse")
                {
                    SetDividedSeahorses();
                }
            }
        }
        else
        {
            // All other units patrol toward the side they face.
            if (headingToLeft)
            {
                MoveToPatrolPointLeft();
            }
            else
            {
                MoveToPatrolPointRight();
            }
        }



        //////////UNITS DEFENDING AND RESTATING MOVEMENT
        if (enemyDefending && enemyDefendingActive)
        {
            // FlybotP, BossGargoyle and BossNinja release their defense at once. BossScientist
            // waits until DefenseDownCompleteDelegate has cleared ninjaInvisible. enemyDefending
            // is cleared now, and the rest happens in ReactivateDefending.
            if (tag == "FlybotP" || tag == "BossGargoyle" || tag == "BossScientist" || tag == "BossNinja")
            {
                if (tag != "BossScientist" || (tag == "BossScientist" && !GameManager.Instance.ninjaInvisible))
                {
                    enemyDefending = false;
                    StartCoroutine(ReactivateDefending());
                }
            }
        }

        //IF ATTACKED - RESTART ATTACKSTATE
        if (attacking && attackingReSet)
        {
            // Clearing attackingReSet ensures only one ReactivateAttack runs for this attack.
            attackingReSet = false;
            StartCoroutine(ReactivateAttack());
        }

        // unitFrozen is cleared on every pass that reaches this point.
        unitFrozen = false;

        //IF ENEMY GOT HIT - RESTART
        if (enemyGotHit && gotHitReset)
        {
            // gotHitReset limits each hit to one ReactivateHit, which clears enemyGotHit after 0.1
            // s.
            gotHitReset = false;
            StartCoroutine(ReactivateHit());
        }

        //IF RANGE ATTACK
        if (attackingRange && attackingRangeActivated)
        {
            // These tags get a range release; FlybotR is left out only on Warehouse2Boss.
            if (tag == "Ninja" || tag == "Tank" || tag == "Tank2" || ((tag == "FlybotR" && GameManager.Instance.currentLevel != "Warehouse2Boss") || tag == "FlybotP" || tag == "Seahorse" || tag == "BossTank" || tag == "BossSeahorse" || tag == "BossGargoyle" || tag == "BossScientist"))
            {
                attackingRange = false;
                StartCoroutine(ReactivateRange());
            }
        }

        //IF SPECIAL ATTACK
        if (attackingSpecial && attackingSpecialActivated)
        {
            // Only BossGargoyle and BossNinja have their special attack released here.
            if (tag == "BossGargoyle" || tag == "BossNinja")
            {
                attackingSpecial = false;
                StartCoroutine(ReactivateSpecial());
            }
        }

        //IF 	FRONT ACTIVATED
        if (frontActive && frontActivated)
        {
            if (tag == "FlybotP" || tag == "BossGargoyle" || tag == "BossBat" || tag == "BossNinja")
            {
                // BossBat keeps frontActive set while ReactivateFront runs; the other listed tags
                // clear it now.
                if (tag != "BossBat")
                    frontActive = false;

                StartCoroutine(ReactivateFront());
            }
        }


        if (tag == "BossScientist")
            scientistWalkingBack = false;


        if (tag == "FlybotP")
            flybotPInv = false;

        if (tag == "BossGargoyle")
        {
            // Clearing both flags lets the gargoyle react to new defense triggers again.
            gargoyleHitJump = false;
            GameManager.Instance.ninjaInvisible = false;
        }

        if (tag == "BossNinja")
        {
            GameManager.Instance.ninjaInvisible = false;

            // The BossNinja push returns to 0.45 after the 0.7 used by the magic hit.
            pushPlayerBack = 0.45f;
        }
    }

    /// <summary>
    /// Clears edgeActive 0.1 s after it is scheduled.
    /// </summary>
    IEnumerator ReactivateEdge()
    {
        yield return new WaitForSeconds(0.1f);
        edgeActive = false;
    }
    /// <summary>
    /// After 0.5 s, clears attackFinished and attacking, which lets OnTriggerDefense and a new
    /// attack run again.
    /// </summary>
    IEnumerator ReactivateAttack()
    {
        yield return new WaitForSeconds(0.5f);

        attackFinished = false;
        attacking = false;
    }

    /// <summary>
    /// After 0.1 s, clears enemyGotHit, which is one of the flags that blocks a new defense.
    /// </summary>
    IEnumerator ReactivateHit()
    {
        yield return new WaitForSeconds(0.1f);
        enemyGotHit = false;
    }
}
