using UnityEngine;
using System.Collections;

public class StoreyControl : MonoBehaviour
{
    public Transform theActualStorey;
    private tk2dSprite storeySprite;
    public Transform patrolPointStart;
    private Patrolpoint ppStart;
    public Transform patrolPointEnd;
    private Patrolpoint ppEnd;
    private float startingPositionY;
    private bool laserTurret2;
    private float deltaX;
    private float deltaY;
    public Vector3 leftFlip = new Vector3(0.0f, 180.0f, 0.0f);
    public Vector3 rightFlip = new Vector3(0.0f, 0.0f, 0.0f);
    private float walkSpeed = 1.7f;
    private bool headingToStart;
    private bool headingDown;
    private float destinationX;
    private float destinationY;
    private bool pausedGame;

    void Awake()
    {
        storeySprite = GetComponentInChildren<tk2dSprite>();
        theActualStorey = storeySprite.gameObject.transform;
        ppStart = patrolPointStart.GetComponent<Patrolpoint>();
        ppEnd = patrolPointEnd.GetComponent<Patrolpoint>();
        theActualStorey.position = new Vector3(theActualStorey.position.x, theActualStorey.position.y, theActualStorey.position.z);
        startingPositionY = theActualStorey.position.y;

        // Only these four tags get renamed. Other tags keep their name.
        if (gameObject.tag == "LaserBeam")
        {
            gameObject.name = "LaserBeam";
        }
        else if (gameObject.tag == "Bullet")
        {
            gameObject.name = "Bullet";
        }
        else if (gameObject.tag == "SoundWave")
        {
            gameObject.name = "SoundWave";
        }
        else if (gameObject.tag == "BulletBig")
        {
            gameObject.name = "BulletBig";
        }
    }
    
    void Start()
    {
        // Smaller bullets
        if ((gameObject.tag == "Bullet") && (GameManager.Instance.currentLevel != "Warehouse2Boss"))
        {
            // Halved everywhere except Warehouse2Boss, where bullets also do 2 damage.
            transform.localScale *= 0.50f;
        }
        // Bigger bullets from Big Cannon
        if (gameObject.tag == "BulletBig")
        {
            // Checks run from the highest threshold down, so each y range gets one factor. y >
            // 20.25 gives x2, (20.15, 20.25] gives x1.66, (20.05, 20.15] gives x1.33, and lower is
            // left unscaled. Reordering the checks would let the lowest test catch everything.
            if (transform.position.y > 20.25f)
            {
                transform.localScale *= 2.00f;
            }
            else if (transform.position.y > 20.15f)
            { 
                transform.localScale *= 1.66f;
            }
            else if (transform.position.y > 20.05f)
            {
                transform.localScale *= 1.33f;
            }
        }

        // Only the boss battle bullets have rotated actual positions
        if (gameObject.tag != "LaserBeam2") // Laserbeam 2 is the cannon level scientist
        {
            if (GameManager.Instance.currentLevel != "Sky")
            {
                // Start one side of visisble screen, go the other way as opposed to patrolling
                if ((transform.position.z > 0.001f) && (transform.position.z < 0.003f))
                {
                    headingToStart = false;
                    // At walkSpeed 1.7 units per second, the 7.5-unit trip takes about 4.4 s. For
                    // example, x = 10 targets 17.5.
                    destinationX = theActualStorey.position.x + 7.5f;
                    MoveToPatrolPointEnd();
                }
                else if ((transform.position.z > 0.004f) && (transform.position.z < 0.006f))
                {
                    headingToStart = true;
                    destinationX = theActualStorey.position.x - 7.5f;
                    MoveToPatrolPointStart();
                }

                // Move diagonally for Boss for more epic scenes!
                else if ((transform.position.z > 0.007f) && (transform.position.z < 0.009f))
                {
                    headingToStart = false;
                    destinationX = theActualStorey.position.x + 7.5f;
                    if (GameManager.Instance.currentLevel == "SkyShipBoss")
                    {
                        MoveToPatrolPointEnd();
                    }
                    else
                    {
                        // Diagonal trips cover 7.5 on both axes, about 10.6 units, or roughly 6.2
                        // s. headingDown is never cleared, and UnPause uses it to pick the
                        // diagonal mover.
                        headingDown = true;
                        destinationY = theActualStorey.position.y - 7.5f;
                        MoveToPatrolPointEndDia();
                    }
                }
                else if ((transform.position.z > 0.010f) && (transform.position.z < 0.012f))
                {
                    headingToStart = true;
                    destinationX = theActualStorey.position.x - 7.5f;
                    if (GameManager.Instance.currentLevel == "SkyShipBoss")
                    {
                        MoveToPatrolPointStart();
                    }
                    else
                    {
                        headingDown = true;
                        destinationY = theActualStorey.position.y - 7.5f;
                        MoveToPatrolPointStartDia();
                    }
                }
            }
            else
            {
                // Let Patrol go for the Sky - only for non-rotated
                headingToStart = true;
                // In Sky every projectile heads left, whatever its z.
                destinationX = theActualStorey.position.x - 7.5f;
                MoveToPatrolPointStart();
            }
        }
        // For Laser Beam 2s - scientist stands on the ground, so manual goes to call
        else if (gameObject.tag == "LaserBeam2")
        {
            // Left or Right Laser Beam
            if (transform.position.x < 24.0f)
            {
                laserTurret2 = true;
            }
            StartCoroutine(LaserAtDestination());
        }
    }

    void Update()
    {
        // Edge-triggered. pausedGame makes Pause and UnPause run once per change of game mode, not
        // every frame.
        if ((GameManager.Instance.gameMode == GameManager.GameMode.Paused && !pausedGame) == true)
        {
            pausedGame = true;
            Pause();
        }
        else if ((GameManager.Instance.gameMode != GameManager.GameMode.Paused && pausedGame) == true)
        {
            pausedGame = false;
            UnPause();
        }
    }
    
    void OnTriggerEnter(Collider c) // type 4 is platform submarine - we hit first invisible layer - layer 13
    {
        // Enemies (defenders on types 19-21) can shoot or move across platforms and bounce off them going fowards only - like projectiles only right now...
        if ((c.gameObject.layer == 13) || (c.gameObject.layer == 10))
        {
            // When same object, ignore - preventing dome from sending bullets sent by dome back to dome - strange faultbug
            if (c.gameObject.name == "DefenseDome")
            {
                return;
            }

            // Ignore platforms for sound waves, ignore platforms for lasers - DOME + PLATFORM GET BONUS!
            if (c.gameObject.tag == "Platform")
            {
                // Sound waves and lasers pass through platforms and survive. Bullets fall through
                // to the destroy below.
                if ((gameObject.tag == "SoundWave") || (gameObject.tag == "LaserBeam"))
                {
                    return;
                }
            }

            // But if Player gets hit, lose a point!
            if (c.gameObject.tag == "Player")
            {
                // On the other hand, if the player is already got hit, ignore
                if (GameManager.Instance.gotHit)
                {
                    // Returning here also skips the delayed destroy below, so a projectile that
                    // reaches a player who is already hit keeps flying.
                    return;
                }

                // But if player is defending and the enemy is hitting the defenseDome - bounce them back - animation has been set
                if (GameManager.Instance.defending == true)
                {
                    // A deflect counts if backDefense is set, or if the player moves toward the
                    // projectile's side. For example, the player is at or right of the projectile
                    // and moving left. A deflect returns before gotHit or damage is set.
                    if ((GameManager.Instance.backDefense) || // Back Defense - animation set and always get you!
                        ((GameManager.Instance.playerCurrentPosition.x >= transform.position.x) && GameManager.Instance.movingLeft == true) ||
                        ((GameManager.Instance.playerCurrentPosition.x < transform.position.x) && GameManager.Instance.movingRight == true))
                    {
                        // Play defense sound
                        if ((gameObject.tag != "LaserBeam") && (gameObject.tag != "SoundWave"))
                        {
                            GameManager.Instance.PlayerDefenseSound();
                        }
                        else if (gameObject.tag == "LaserBeam")
                        {
                            GameManager.Instance.PlayerDefenseLaserSound();
                        }
                        else
                        {
                            GameManager.Instance.PlayerDefenseWaveSound();
                        }
                        // Laser Beams are more complicated - they actually rotate
                        if (gameObject.tag != "LaserBeam2")
                        {
                            // Play because animation is set to go - but animation needs to play out for the player - so destroy is delayed by a tiny bit
                            StartCoroutine(LaserDelayDestroy());
                        }
                        else
                        {
                            StartCoroutine(LaserAtDestination());
                        }
                        return; // Return will just continue the defense animation - and ignore the rest
                    }                
                }

                // Set the animation sequence: set flag - FOR DEFENSE ONLY - SELF DEFENSE FROM GROUND TAKES PRIORITY OVER THIS
                if (GameManager.Instance.defending == true || ((GameManager.Instance.grounded == false) &&
                    (((GameManager.Instance.playerCurrentPosition.x >= transform.position.x) && GameManager.Instance.movingRight == true) ||
                    ((GameManager.Instance.playerCurrentPosition.x < transform.position.x) && GameManager.Instance.movingLeft == true))))
                {
                    GameManager.Instance.defending = false;// Necessary for players at times
                    // Switch back to original buttons not defense buttons
                    GameManager.Instance.SwitchButtonsShowDown();
                    // To make sure the right animation is set - he has allready mirrored - even with normal block, the guy is mirrored the wrong way at first.
                    GameManager.Instance.flipPlayer = true;
                }
                // What's hitting the player? A laser beam? Or a bullet?
                GameManager.Instance.gotHit = true;
                // A tie (equal x) pushes the player left.
                if (GameManager.Instance.playerCurrentPosition.x <= transform.position.x)
                {
                    GameManager.Instance.pushPlayerToLeft = true; // SO PLAYER GETS HIT BACKWARDS
                }
                else
                {
                    GameManager.Instance.pushPlayerToLeft = false;
                }

                // Only these four tags set enemyDamageToPlayer. Any other tag, such as LaserBeam2,
                // leaves the value from the previous hit in place.
                if (gameObject.tag == "LaserBeam")
                {
                    if (GameManager.Instance.currentLevel != "SkyShipBoss")
                    {
                        GameManager.Instance.enemyDamageToPlayer = 1; // Lose 1 point
                    }
                    else
                    {
                        // Laserbeams at a right angle do 3 damage - or rather they give the laserbeam a z of 0.008f
                        if ((transform.position.z > 0.007f) && (transform.position.z < 0.0115))
                        {
                            GameManager.Instance.enemyDamageToPlayer = 3;
                        }
                        else
                        {
                            GameManager.Instance.enemyDamageToPlayer = 1;
                        }
                    }
                }
                else if (gameObject.tag == "SoundWave")
                {
                    if (GameManager.Instance.currentLevel != "WaterBoss")
                    {
                        GameManager.Instance.enemyDamageToPlayer = 1; // Lose 1 point
                    }
                    else
                    {
                        GameManager.Instance.enemyDamageToPlayer = 2; // Lose 2 points!
                    }
                }
                else if (gameObject.tag == "Bullet")
                {
                    // Boss version of bullet does 2 damage due to health reductions being too slow to boss play..
                    if (GameManager.Instance.currentLevel != "Warehouse2Boss")
                    {
                        GameManager.Instance.enemyDamageToPlayer = 1;
                    }
                    else
                    {
                        GameManager.Instance.enemyDamageToPlayer = 2;
                    }
                }
                else if (gameObject.tag == "BulletBig")
                {
                    GameManager.Instance.enemyDamageToPlayer = 3;
                }
                // Push the player back
                GameManager.Instance.pushPlayerBack = 0.20f;
                // Let the game manager handle the hit
                GameManager.Instance.PlayerGotHit();
            }
            // Laser Beam has an exception since wasn't originally created to destroy itself in the alien level
            if (gameObject.tag != "LaserBeam2")
            {
                StartCoroutine(LaserDelayDestroy());
            }
            else
            {
                StartCoroutine(LaserAtDestination());
            }
        }

        // Make Sky Level Spikes Go
        else if ((GameManager.Instance.currentLevel == "Sky") && (c.gameObject.tag == "Spikes"))
        {
            // Sky spikes remove the whole parent at once, with no delay.
            Destroy(transform.parent.gameObject);            
        }
    }

    // Moving Function for those enemies that move from the diagonal axis
    void MoveToPatrolPointStartDia()
    {
        theActualStorey.eulerAngles = leftFlip;
        // The directions will be the opposite
        iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(destinationX, destinationY, 
                      theActualStorey.position.z), "speed", walkSpeed, "easetype", "linear", "oncomplete", "PutOutOfScreen",
                      "oncompletetarget", gameObject));
    }

    // Moving Function for those enemies that move from the diagonal axis
    void MoveToPatrolPointEndDia()
    {
        theActualStorey.eulerAngles = rightFlip;
        // The directions will be the opposite
        iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(destinationX, destinationY, 
                      theActualStorey.position.z), "speed", walkSpeed, "easetype", "linear", "oncomplete", "PutOutOfScreen",
                      "oncompletetarget", gameObject));
    }

    void MoveToPatrolPointStart()
    {
        // Get one frame of position for Bullets and SoundWaves before moving/flipping
        if (gameObject.layer == 10) // If its a player layer
        {
            // Player-layer shots spawn just beside the player: 0.13 behind the travel direction
            // and 0.06 up.
            theActualStorey.position = new Vector3(GameManager.Instance.playerCurrentPosition.x - 0.13f, GameManager.Instance.playerCurrentPosition.y + 0.06f, theActualStorey.position.z);
        }

        theActualStorey.eulerAngles = leftFlip;
        // SoundWaves will travel parallel to the player like he's chasing him with its big head
        if (gameObject.tag != "SoundWave")
        {
            iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(destinationX, 
                theActualStorey.position.y, theActualStorey.position.z), "speed", walkSpeed, "easetype", "linear", "oncomplete", "PutOutOfScreen",
                "oncompletetarget", gameObject));
        }
        // SoundWaves will be similar to Bullet but end up Off Screen to the left or bottomleft if its Dog Boss
        else
        {
            // Deltas are taken from the position at launch, after any snap to the player above.
            // Only ContinueMove uses them, and only the Water levels reach ContinueMove.
            deltaX = (GameManager.Instance.playerCurrentPosition.x - theActualStorey.position.x) * 50.0f;
            deltaY = (GameManager.Instance.playerCurrentPosition.y - theActualStorey.position.y) * 50.0f;

            // Water levels aim at where the player is now and then overshoot. Other levels fly 8
            // units up and to the left.
            if ((GameManager.Instance.currentLevel == "Water") || (GameManager.Instance.currentLevel == "WaterBoss"))
            {
                iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(
                    GameManager.Instance.playerCurrentPosition.x, GameManager.Instance.playerCurrentPosition.y, theActualStorey.position.z), "speed", walkSpeed, "easetype", "linear", "oncomplete", "ContinueMove",
                    "oncompletetarget", gameObject));
            }
            else
            {
                iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(
                    theActualStorey.position.x - 8.0f, theActualStorey.position.y + 8.0f, theActualStorey.position.z), "speed", walkSpeed, "easetype", "linear", "oncomplete", "PutOutOfScreen",
                    "oncompletetarget", gameObject));
            }
        }
    }
    
    void MoveToPatrolPointEnd()
    {
        // Get one frame of position for Bullets and SoundWaves before moving/flipping
        if (gameObject.layer == 10) // If its a player layer
        {
            theActualStorey.position = new Vector3(GameManager.Instance.playerCurrentPosition.x + 0.13f, GameManager.Instance.playerCurrentPosition.y + 0.06f, theActualStorey.position.z);
        }

        theActualStorey.eulerAngles = rightFlip;
        // SoundWaves will travel parallel to the player like he's chasing him with its big head
        if (gameObject.tag != "SoundWave")
        {
            iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(destinationX, 
                theActualStorey.position.y, theActualStorey.position.z), "speed", walkSpeed, "easetype", "linear", "oncomplete", "PutOutOfScreen",
                "oncompletetarget", gameObject));
        }
        // SoundWaves will be similar to Bullet but end up Off Screen to the right or topright if its Dog Boss
        else
        {
            deltaX = (GameManager.Instance.playerCurrentPosition.x - theActualStorey.position.x) * 50.0f;
            deltaY = (GameManager.Instance.playerCurrentPosition.y - theActualStorey.position.y) * 50.0f;
            
            if ((GameManager.Instance.currentLevel == "Water") || (GameManager.Instance.currentLevel == "WaterBoss"))
            {
                iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(
                    GameManager.Instance.playerCurrentPosition.x, GameManager.Instance.playerCurrentPosition.y, theActualStorey.position.z), "speed", walkSpeed, "easetype", "linear", "oncomplete", "ContinueMove",
                    "oncompletetarget", gameObject));
            }
            else
            {
                iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(
                    theActualStorey.position.x + 8.0f, theActualStorey.position.y + 8.0f, theActualStorey.position.z), "speed", walkSpeed, "easetype", "linear", "oncomplete", "PutOutOfScreen",
                    "oncompletetarget", gameObject));
            }
        }
    }

    void ContinueMove()
    {
        // Continues from the player's launch-time position by 50 times the original offset. A
        // player-layer wave that heads to start is snapped to (px - 0.13, py + 0.06), which gives
        // delta (6.5, -3). It then goes on 6.5 right and 3 down before being destroyed.
        iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(
            theActualStorey.position.x + deltaX, theActualStorey.position.y + deltaY, theActualStorey.position.z), "speed", walkSpeed, "easetype", "linear", "oncomplete", "PutOutOfScreen",
            "oncompletetarget", gameObject));
    }

    void PutOutOfScreen()
    {
        // Destroys the parent, so this object must always sit under a parent that owns the whole
        // projectile.
        Destroy(transform.parent.gameObject);
    }
    
    // Used for boss battles
    public void ScientistShotLaser()
    {
        // Here we can control the scientist to shoot coming from the taller platform - it is not specified when initialising.
        if (laserTurret2)
        {
            laserTurret2 = true;
            // The beam starts at the muzzle of the chosen turret, 22.429 or 25.973, and flies to
            // the end patrol point. When it arrives, the oncomplete resets it.
            theActualStorey.position = new Vector3(22.429f, theActualStorey.position.y, theActualStorey.position.z);
        }
        else
        {
            laserTurret2 = false;
            theActualStorey.position = new Vector3(25.973f, theActualStorey.position.y, theActualStorey.position.z);
        }
        // Beam shooting forwards
        iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(
                ppEnd.transform.position.x, ppEnd.transform.position.y, theActualStorey.position.z), "speed", walkSpeed, "easetype", "linear", "oncomplete", "LaserAtDestination",
                "oncompletetarget", gameObject));
    }

    IEnumerator LaserAtDestination()
    {
        // the little delay till the bullets explodes into our face - need to sync animation.
        yield return new WaitForSeconds(0.04f);
        // Stops tweens on this object before it is repositioned.
        iTween.Stop(gameObject);
        if (laserTurret2)
        {
            // startingPositionY is recorded in Awake, so the parked height stays the same whatever
            // y the shot ended at.
            theActualStorey.position = new Vector3(20f, startingPositionY, theActualStorey.position.z);
        }
        else
        {
            theActualStorey.position = new Vector3(28f, startingPositionY, theActualStorey.position.z);
        }
    }

    // Let the laserbeam connect for a moment
    IEnumerator LaserDelayDestroy()
    {
        yield return new WaitForSeconds(0.04f);
        Destroy(transform.parent.gameObject);
    }

    // Pause by freezing tweening animation
    void Pause()
    {
        iTween.Stop(theActualStorey.gameObject);
    }
    
    // Unpause by restarting tweening animation from where it got paused; the scientist's laser beam goes back to its place
    void UnPause()
    {
        if (gameObject.tag == "LaserBeam2")
        {
            StartCoroutine(LaserAtDestination());
        }
        else if (headingToStart)
        {
            if (!headingDown)
            {
                MoveToPatrolPointStart();
            }
            else
            {
                MoveToPatrolPointStartDia();
            }
        }
        else
        {
            if (!headingDown)
            {
                MoveToPatrolPointEnd();
            }
            else
            {
                MoveToPatrolPointEndDia();
            }
        }
    }

}
