/*
 * Drives the sprite animations and life cycle of several kinds of level objects that share one
 * script, chosen by tag, layer, name and the current level string: breakable walls, falling bricks
 * or stalactites, a brick-throwing window enemy, a silo, an explosion and a water splash. Awake
 * snaps breakable walls to one decimal place so that Start and OnTriggerEnter can pick out each
 * wall by exact coordinates. OnTriggerEnter marks a broken wall's flag on GameManager and in
 * PlayerPrefs, and on later loads Start sees that flag and removes the wall. Most steps chain
 * through the animator's AnimationCompleted callback, with coroutines adding timed waits.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Every behaviour below is selected at run time from the GameObject's tag, layer and name plus
/// GameManager.Instance.currentLevel, so one script serves many object kinds. All these checks are
/// plain string or integer equality, so renaming a tag or a level string means changing every
/// comparison that uses it, in both Start and OnTriggerEnter.
/// </summary>
public class ObjectControlAnim : MonoBehaviour
{
    /// <summary>
    /// Although public, Awake always overwrites this with the transform of the animator's
    /// GameObject, so a value assigned in the Inspector does not survive past Awake.
    /// </summary>
    public Transform theActualObject;

    /// <summary>
    /// Set once in Awake and used by every method that plays a clip or sets AnimationCompleted.
    /// Precondition: this object or one of its children must carry a tk2dSpriteAnimator, otherwise
    /// reading its gameObject in Awake throws a NullReferenceException and later callbacks fail the
    /// same way.
    /// </summary>
    private tk2dSpriteAnimator objectSprite;

    /// <summary>
    /// Prefab spawned by the window enemy when its attack clip finishes; it is instantiated at a
    /// small fixed offset from this object, with identity rotation, and is not parented to it.
    /// </summary>
    public Transform brick;
    /// <summary>
    /// Played through MusicManager when a wall breaks, when a layer 10 object starts its splash,
    /// when DestroyWallCaveBoss runs and when ExplosionNow fires.
    /// </summary>
    public AudioClip destroySound;
    /// <summary>
    /// Euler angles used to face right: a 180 degree turn about Y mirrors the sprite horizontally.
    /// The whole vector is written to transform.eulerAngles, replacing any other rotation the
    /// object had.
    /// </summary>
    public Vector3 rightFlip = new Vector3(0.0f, 180.0f, 0.0f);
    /// <summary>
    /// Zero rotation, the sprite's unflipped facing, used for left. Because
    /// PlantWindowBoyAttackCompleteDelegate tests eulerAngles == leftFlip, any rotation other than
    /// this one counts as facing right when the brick is placed.
    /// </summary>
    public Vector3 leftFlip = Vector3.zero;

    /// <summary>
    /// Gate for the window enemy's attack. True lets OnTriggerStay start one attack; it is cleared
    /// as the attack starts and set again only by WaitBeforeNextAttack or WindowBoyOnPause after
    /// the cool-down and any pause end, so a player standing inside the trigger is attacked at most
    /// once per cycle.
    /// </summary>
    private bool windowBoyAttack = true;

    /// <summary>
    /// Awake runs before Start and before any trigger callback, so the animator reference and the
    /// snapped wall position are ready for every later method.
    /// </summary>
    private void Awake()
    {
        // GetComponentInChildren also searches this GameObject itself, so the animator may sit on
        // the root or on a child.
        objectSprite = GetComponentInChildren<tk2dSpriteAnimator>();

        // The animator's own transform, which equals this transform when the animator is on the
        // root.
        theActualObject = objectSprite.gameObject.transform;

        // Snapping is applied only to breakable walls, because only they are identified later by
        // comparing position.x and position.y with fixed literals.
        if (gameObject.tag == "DestroyWall")
        {
            // Math.Round works on double, so the float is widened, rounded to one decimal and cast
            // back. For example an editor x of 40.7999 becomes 40.8, and the cast yields the same
            // float as the literal 40.8f, which is what lets the exact == tests in Start and
            // OnTriggerEnter match. A position nearer to another tenth rounds elsewhere and
            // matches no wall entry.
            float newWallX = (float)Math.Round(transform.position.x, 1);
            float newWallY = (float)Math.Round(transform.position.y, 1);

            // Z is kept unchanged; only X and Y take part in the wall lookups.
            transform.position = new Vector3(newWallX, newWallY, transform.position.z);
        }
    }

    // Use this for initialization
    private void Start()
    {
        // Falling bricks and stalactites take a path of their own: the clip is picked by level and
        // the object removes itself when that clip completes. This branch skips the idle clips,
        // the window enemy roll and the saved-wall checks below.
        if (gameObject.tag == "BrickStalactite")
        {
            // Only the Cave level uses the stalactite clip; every other level, CaveBoss included,
            // gets the brick clip.
            if (GameManager.Instance.currentLevel == "Cave")
            {
                objectSprite.Play("stalactiteAnim");
            }
            else
            {
                objectSprite.Play("brickAnim");
            }

            // Assigning the handler right after Play is enough, because the callback fires only
            // when the clip completes; DestroyWallCompleteDelegate then destroys this GameObject.
            objectSprite.AnimationCompleted = DestroyWallCompleteDelegate;
        }
        else
        {
            // Prolog, Cave, CaveBoss and Water share the cave idle clip whatever the tag, so in
            // these levels walls, window enemies and an object named Explosion all start on
            // idleCaveAnim.
            if (GameManager.Instance.currentLevel == "Prolog" || GameManager.Instance.currentLevel == "Cave" || GameManager.Instance.currentLevel == "CaveBoss" || GameManager.Instance.currentLevel == "Water")
            {
                objectSprite.Play("idleCaveAnim");

                // In CaveBoss every object using this script is renamed DestroyWallCB, not just
                // walls, since the tag is not checked here.
                if (GameManager.Instance.currentLevel == "CaveBoss")
                {
                    name = "DestroyWallCB";
                }
            }
            else
            {
                // Outside the four cave levels, a layer 10 object is treated as a splash: its
                // sound and clip start at once, ahead of any tag or name check.
                if (gameObject.layer == 10)
                {
                    MusicManager.Instance.StartFX(destroySound);

                    // The splash clip starts in Start, so the effect plays as soon as the object
                    // is created.
                    objectSprite.Play("waterAnim");
                    // WaterSplashCompleteDelegate destroys the parent GameObject rather than this
                    // one, so a layer 10 object must have a parent by the time its clip ends.
                    objectSprite.AnimationCompleted = WaterSplashCompleteDelegate;

                    // The early return keeps the AnimationCompleted = null below from wiping the
                    // splash handler; it also skips the window enemy roll and the saved-wall
                    // checks for this object.
                    return;
                }
                else if (GameManager.Instance.currentLevel == "Sewer" || GameManager.Instance.currentLevel == "JovialinaU" || GameManager.Instance.currentLevel == "StreamantinU" || GameManager.Instance.currentLevel == "PitchonumU" || GameManager.Instance.currentLevel == "CongenitarU" || GameManager.Instance.currentLevel == "LoonatosU")
                {
                    // Sewer and the five levels ending in U share the sewer idle clip.
                    objectSprite.Play("idleSewerAnim");
                }
                else if (name != "Explosion")
                {
                    // Reached in any other level, Castle among them, when the object is not named
                    // Explosion. An object named Explosion plays no clip here and waits for
                    // ExplosionNow to start its animation.
                    if (gameObject.tag == "DestroyWall")
                    {
                        // Breakable walls in these remaining levels show the castle idle clip.
                        objectSprite.Play("idleCastleAnim");
                    }
                    else
                    {
                        // Fallback clip for every other tag in those levels, WindowBoy objects
                        // included.
                        objectSprite.Play("idleAnim");
                    }
                }
            }

            // Clears any completion handler, so the idle clips started above run with no
            // follow-up; the layer 10 branch returned earlier precisely to keep its own handler.
            objectSprite.AnimationCompleted = null;

            // The roll runs in every level that reaches this point, after the idle clip has
            // already started.
            if (gameObject.tag == "WindowBoy")
            {
                // Random.Range with int arguments excludes the upper bound, so the roll is one of
                // 1 to 10.
                int windowBoyRoll = UnityEngine.Random.Range(1, 11);

                // Rolls 1, 2 and 3 remove the enemy, so about three in ten window enemies vanish
                // at scene start; a roll of 3 destroys it and a roll of 4 keeps it.
                if (windowBoyRoll <= 3)
                {
                    // Destroy takes effect at the end of the frame, so the rest of Start still
                    // runs for this object.
                    Destroy(gameObject);
                }
            }

            // Walls broken on an earlier visit are removed here. The snapped position picks one
            // wall entry for the current level, and the matching GameManager flag, set by
            // OnTriggerEnter, decides. Prolog and CaveBoss have no table, and a wall whose
            // position is not listed for its level always stays. Each entry must use the same
            // coordinates and flag as its twin in OnTriggerEnter, or a broken wall is either never
            // removed or removed for the wrong flag.
            if (gameObject.tag == "DestroyWall")
            {
                // Six Sewer walls, tied in order to sewerWall1 to sewerWall6.
                if (GameManager.Instance.currentLevel == "Sewer")
                {
                    // Exact float equality works because Awake rounded the position; a wall placed
                    // near (2.8, 14.0) whose sewerWall1 flag is true is destroyed here on the next
                    // load.
                    if (transform.position.x == 2.8f && transform.position.y == 14.0f)
                    {
                        if (GameManager.Instance.sewerWall1)
                        {
                            // The idle clip started above is cut short by this Destroy at the end
                            // of the frame.
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 40.8f && transform.position.y == 11.6f)
                    {
                        if (GameManager.Instance.sewerWall2)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 28.4f && transform.position.y == 15.2f)
                    {
                        if (GameManager.Instance.sewerWall3)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 28.4f && transform.position.y == 12.8f)
                    {
                        if (GameManager.Instance.sewerWall4)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 45.6f && transform.position.y == 17.6f)
                    {
                        if (GameManager.Instance.sewerWall5)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 46.8f && transform.position.y == 15.2f)
                    {
                        if (GameManager.Instance.sewerWall6)
                        {
                            Destroy(gameObject);
                        }
                    }
                }
                else if (GameManager.Instance.currentLevel == "Water")
                {
                    // Ten Water walls, checked against waterWall1 to waterWall10. Five of them
                    // share y 15.2 with x of 29.2, 29.6, 30.0, 30.4 and 30.8, so the one-decimal
                    // snap in Awake is what tells them apart.
                    if (transform.position.x == 44.0f && transform.position.y == 18.8f)
                    {
                        if (GameManager.Instance.waterWall1)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 30.0f && transform.position.y == 15.2f)
                    {
                        if (GameManager.Instance.waterWall2)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 38.0f && transform.position.y == 15.2f)
                    {
                        if (GameManager.Instance.waterWall3)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 3.6f && transform.position.y == 15.2f)
                    {
                        if (GameManager.Instance.waterWall4)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 29.2f && transform.position.y == 15.2f)
                    {
                        if (GameManager.Instance.waterWall5)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 29.6f && transform.position.y == 15.2f)
                    {
                        if (GameManager.Instance.waterWall6)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 30.8f && transform.position.y == 15.2f)
                    {
                        if (GameManager.Instance.waterWall7)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 19.6f && transform.position.y == 15.2f)
                    {
                        if (GameManager.Instance.waterWall8)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 30.4f && transform.position.y == 15.2f)
                    {
                        if (GameManager.Instance.waterWall9)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 18.4f && transform.position.y == 18.8f)
                    {
                        if (GameManager.Instance.waterWall10)
                        {
                            Destroy(gameObject);
                        }
                    }
                }
                else if (GameManager.Instance.currentLevel == "JovialinaU")
                {
                    // JovialinaU has fifteen walls read from the city1UWall flags; entries such as
                    // (6.0, 16.0) and (6.4, 16.0) are separate walls with separate flags.
                    if (transform.position.x == 6.0f && transform.position.y == 16.0f)
                    {
                        if (GameManager.Instance.city1UWall1)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 8.4f && transform.position.y == 15.6f)
                    {
                        if (GameManager.Instance.city1UWall2)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 34.0f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city1UWall3)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 10.0f && transform.position.y == 15.6f)
                    {
                        if (GameManager.Instance.city1UWall4)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 12.4f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city1UWall5)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 30.0f && transform.position.y == 12.0f)
                    {
                        if (GameManager.Instance.city1UWall6)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 12.0f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city1UWall7)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 46.8f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city1UWall8)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 12.8f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city1UWall9)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 9.6f && transform.position.y == 15.6f)
                    {
                        if (GameManager.Instance.city1UWall10)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 6.4f && transform.position.y == 16.0f)
                    {
                        if (GameManager.Instance.city1UWall11)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 42.8f && transform.position.y == 15.6f)
                    {
                        if (GameManager.Instance.city1UWall12)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 3.6f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city1UWall13)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 8.0f && transform.position.y == 15.6f)
                    {
                        if (GameManager.Instance.city1UWall14)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 41.2f && transform.position.y == 15.6f)
                    {
                        if (GameManager.Instance.city1UWall15)
                        {
                            Destroy(gameObject);
                        }
                    }
                }
                else if (GameManager.Instance.currentLevel == "StreamantinU")
                {
                    // StreamantinU has ten walls read from the city2UWall flags; (17.6, 13.2) and
                    // (17.6, 12.0) differ only in y.
                    if (transform.position.x == 47.2f && transform.position.y == 13.6f)
                    {
                        if (GameManager.Instance.city2UWall1)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 17.6f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city2UWall2)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 37.2f && transform.position.y == 12.0f)
                    {
                        if (GameManager.Instance.city2UWall3)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 32.4f && transform.position.y == 12.0f)
                    {
                        if (GameManager.Instance.city2UWall4)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 19.2f && transform.position.y == 10.8f)
                    {
                        if (GameManager.Instance.city2UWall5)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 3.2f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city2UWall6)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 17.6f && transform.position.y == 12.0f)
                    {
                        if (GameManager.Instance.city2UWall7)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 14.4f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city2UWall8)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 24.8f && transform.position.y == 14.4f)
                    {
                        if (GameManager.Instance.city2UWall9)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 4.4f && transform.position.y == 14.4f)
                    {
                        if (GameManager.Instance.city2UWall10)
                        {
                            Destroy(gameObject);
                        }
                    }
                }
                else if (GameManager.Instance.currentLevel == "PitchonumU")
                {
                    // PitchonumU has eight walls read from the city3UWall flags; two share x 25.2
                    // and differ only in y.
                    if (transform.position.x == 6.4f && transform.position.y == 12.0f)
                    {
                        if (GameManager.Instance.city3UWall1)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 45.6f && transform.position.y == 12.0f)
                    {
                        if (GameManager.Instance.city3UWall2)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 35.6f && transform.position.y == 11.2f)
                    {
                        if (GameManager.Instance.city3UWall3)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 25.2f && transform.position.y == 12.0f)
                    {
                        if (GameManager.Instance.city3UWall4)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 49.2f && transform.position.y == 14.4f)
                    {
                        if (GameManager.Instance.city3UWall5)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 17.2f && transform.position.y == 10.8f)
                    {
                        if (GameManager.Instance.city3UWall6)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 25.2f && transform.position.y == 10.4f)
                    {
                        if (GameManager.Instance.city3UWall7)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 45.2f && transform.position.y == 15.6f)
                    {
                        if (GameManager.Instance.city3UWall8)
                        {
                            Destroy(gameObject);
                        }
                    }
                }
                else if (GameManager.Instance.currentLevel == "CongenitarU")
                {
                    // CongenitarU has fourteen walls read from the city4UWall flags.
                    if (transform.position.x == 29.2f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city4UWall1)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 4.0f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city4UWall2)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 33.2f && transform.position.y == 12.0f)
                    {
                        if (GameManager.Instance.city4UWall3)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 30.4f && transform.position.y == 15.6f)
                    {
                        if (GameManager.Instance.city4UWall4)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 29.2f && transform.position.y == 15.6f)
                    {
                        if (GameManager.Instance.city4UWall5)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 40.0f && transform.position.y == 10.8f)
                    {
                        if (GameManager.Instance.city4UWall6)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 27.6f && transform.position.y == 15.6f)
                    {
                        if (GameManager.Instance.city4UWall7)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 19.2f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city4UWall8)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 6.4f && transform.position.y == 9.6f)
                    {
                        if (GameManager.Instance.city4UWall9)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 8.8f && transform.position.y == 9.6f)
                    {
                        if (GameManager.Instance.city4UWall10)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 3.2f && transform.position.y == 10.8f)
                    {
                        if (GameManager.Instance.city4UWall11)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 49.2f && transform.position.y == 10.4f)
                    {
                        if (GameManager.Instance.city4UWall12)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 23.2f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city4UWall13)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 4.4f && transform.position.y == 10.8f)
                    {
                        if (GameManager.Instance.city4UWall14)
                        {
                            Destroy(gameObject);
                        }
                    }
                }
                else if (GameManager.Instance.currentLevel == "LoonatosU")
                {
                    // LoonatosU has ten walls read from the city5UWall flags; three share x 24.4
                    // and differ only in y (12.0, 13.2 and 14.8).
                    if (transform.position.x == 24.4f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city5UWall1)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 43.6f && transform.position.y == 12.0f)
                    {
                        if (GameManager.Instance.city5UWall2)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 8.4f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city5UWall3)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 24.4f && transform.position.y == 12.0f)
                    {
                        if (GameManager.Instance.city5UWall4)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 47.2f && transform.position.y == 14.4f)
                    {
                        if (GameManager.Instance.city5UWall5)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 33.6f && transform.position.y == 12.0f)
                    {
                        if (GameManager.Instance.city5UWall6)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 24.4f && transform.position.y == 14.8f)
                    {
                        if (GameManager.Instance.city5UWall7)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 28.0f && transform.position.y == 12.0f)
                    {
                        if (GameManager.Instance.city5UWall8)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 22.4f && transform.position.y == 13.2f)
                    {
                        if (GameManager.Instance.city5UWall9)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 45.6f && transform.position.y == 14.4f)
                    {
                        if (GameManager.Instance.city5UWall10)
                        {
                            Destroy(gameObject);
                        }
                    }
                }
                else if (GameManager.Instance.currentLevel == "Cave")
                {
                    // Cave has fifteen entries read from caveWall1 to caveWall15. Since this whole
                    // block sits inside the DestroyWall check, only walls are removed here; Cave
                    // stalactites were handled by the first branch of Start.
                    if (transform.position.x == 32.8f && transform.position.y == 18.0f)
                    {
                        if (GameManager.Instance.caveWall1)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 34.0f && transform.position.y == 14.0f)
                    {
                        if (GameManager.Instance.caveWall2)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 34.0f && transform.position.y == 21.2f)
                    {
                        if (GameManager.Instance.caveWall3)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 46.8f && transform.position.y == 18.8f)
                    {
                        if (GameManager.Instance.caveWall4)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 9.6f && transform.position.y == 18.8f)
                    {
                        if (GameManager.Instance.caveWall5)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 20.0f && transform.position.y == 22.0f)
                    {
                        if (GameManager.Instance.caveWall6)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 45.6f && transform.position.y == 18.8f)
                    {
                        if (GameManager.Instance.caveWall7)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 24.4f && transform.position.y == 10.4f)
                    {
                        if (GameManager.Instance.caveWall8)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 32.8f && transform.position.y == 16.0f)
                    {
                        if (GameManager.Instance.caveWall9)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 7.6f && transform.position.y == 10.4f)
                    {
                        if (GameManager.Instance.caveWall10)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 16.8f && transform.position.y == 14.8f)
                    {
                        if (GameManager.Instance.caveWall11)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 34.4f && transform.position.y == 14.0f)
                    {
                        if (GameManager.Instance.caveWall12)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 14.0f && transform.position.y == 11.6f)
                    {
                        if (GameManager.Instance.caveWall13)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 42.8f && transform.position.y == 20.0f)
                    {
                        if (GameManager.Instance.caveWall14)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 43.2f && transform.position.y == 20.0f)
                    {
                        if (GameManager.Instance.caveWall15)
                        {
                            Destroy(gameObject);
                        }
                    }
                }
                else if (GameManager.Instance.currentLevel == "Castle")
                {
                    // Castle has thirteen entries read from castleWall1 to castleWall13; its walls
                    // show idleCastleAnim because Castle falls through to the last idle branch
                    // above.
                    if (transform.position.x == 45.6f && transform.position.y == 20.8f)
                    {
                        if (GameManager.Instance.castleWall1)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 44.8f && transform.position.y == 14.0f)
                    {
                        if (GameManager.Instance.castleWall2)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 45.6f && transform.position.y == 14.0f)
                    {
                        if (GameManager.Instance.castleWall3)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 36.4f && transform.position.y == 26.8f)
                    {
                        if (GameManager.Instance.castleWall4)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 41.2f && transform.position.y == 26.8f)
                    {
                        if (GameManager.Instance.castleWall5)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 36.4f && transform.position.y == 25.6f)
                    {
                        if (GameManager.Instance.castleWall6)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 4.8f && transform.position.y == 35.2f)
                    {
                        if (GameManager.Instance.castleWall7)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 4.8f && transform.position.y == 30.4f)
                    {
                        if (GameManager.Instance.castleWall8)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 45.2f && transform.position.y == 14.0f)
                    {
                        if (GameManager.Instance.castleWall9)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 40.0f && transform.position.y == 32.8f)
                    {
                        if (GameManager.Instance.castleWall10)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 46.4f && transform.position.y == 14.0f)
                    {
                        if (GameManager.Instance.castleWall11)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 38.0f && transform.position.y == 26.8f)
                    {
                        if (GameManager.Instance.castleWall12)
                        {
                            Destroy(gameObject);
                        }
                    }
                    else if (transform.position.x == 46.0f && transform.position.y == 14.0f)
                    {
                        if (GameManager.Instance.castleWall13)
                        {
                            Destroy(gameObject);
                        }
                    }
                }
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Handles a collider entering this trigger. An EarthFlame breaks a wall and records that it
    /// broke, and a Player touching a layer 14 object starts its attack clip.
    /// </summary>
    private void OnTriggerEnter(Collider triggered)
    {
        // Every case below needs the other collider on layer 10, the Player case included;
        // colliders on any other layer are ignored here.
        if (triggered.gameObject.layer == 10)
        {
            // Falling bricks and stalactites ignore these triggers and are removed only when their
            // own clip completes.
            if (gameObject.tag == "BrickStalactite")
            {
                return;
            }

            // Only a collider tagged EarthFlame can break a wall; other tags entering a wall's
            // trigger have no effect.
            if (triggered.gameObject.tag == "EarthFlame")
            {
                if (gameObject.tag == "DestroyWall")
                {
                    // The sound plays before the clip is chosen, so it is heard in every level.
                    MusicManager.Instance.StartFX(destroySound);

                    // Prolog, Cave and Water use the cave break clip. In CaveBoss, or any level
                    // not listed in the three branches, no clip is started by this block, while
                    // the sound still plays and the completion handler below is still set.
                    if (GameManager.Instance.currentLevel == "Prolog" || GameManager.Instance.currentLevel == "Cave" || GameManager.Instance.currentLevel == "Water")
                    {
                        objectSprite.Play("destroyCaveAnim");
                    }
                    else if (GameManager.Instance.currentLevel == "Sewer" || GameManager.Instance.currentLevel == "JovialinaU" || GameManager.Instance.currentLevel == "StreamantinU" || GameManager.Instance.currentLevel == "PitchonumU" || GameManager.Instance.currentLevel == "CongenitarU" || GameManager.Instance.currentLevel == "LoonatosU")
                    {
                        // Sewer and the U levels share the sewer break clip, matching their idle
                        // clip in Start.
                        objectSprite.Play("destroySewerAnim");
                    }
                    else if (GameManager.Instance.currentLevel == "Castle")
                    {
                        // Castle walls use their own break clip.
                        objectSprite.Play("destroyCastleAnim");
                    }

                    // Records which wall broke so Start can remove it on later loads. The same
                    // coordinate tables as in Start pick one GameManager flag, which is set true
                    // and written to PlayerPrefs under a key made of the level's storage prefix
                    // and the wall's index.
                    if (GameManager.Instance.currentLevel == "Sewer")
                    {
                        // A repeated hit on the same wall sets the same flag and key to the same
                        // values again.
                        if (transform.position.x == 2.8f && transform.position.y == 14.0f)
                        {
                            // The in-memory flag is set first, so the ternary below reads it back.
                            GameManager.Instance.sewerWall1 = true;
                            // The ternary stores 1 here because the flag was just set true. The
                            // key string is the only link to the stored value, so renaming a key
                            // leaves values saved under the old name unread.
                            PlayerPrefs.SetInt("SewerWall1", GameManager.Instance.sewerWall1 ? 1 : 0);
                        }
                        else if (transform.position.x == 40.8f && transform.position.y == 11.6f)
                        {
                            GameManager.Instance.sewerWall2 = true;
                            PlayerPrefs.SetInt("SewerWall2", GameManager.Instance.sewerWall2 ? 1 : 0);
                        }
                        else if (transform.position.x == 28.4f && transform.position.y == 15.2f)
                        {
                            GameManager.Instance.sewerWall3 = true;
                            PlayerPrefs.SetInt("SewerWall3", GameManager.Instance.sewerWall3 ? 1 : 0);
                        }
                        else if (transform.position.x == 28.4f && transform.position.y == 12.8f)
                        {
                            GameManager.Instance.sewerWall4 = true;
                            PlayerPrefs.SetInt("SewerWall4", GameManager.Instance.sewerWall4 ? 1 : 0);
                        }
                        else if (transform.position.x == 45.6f && transform.position.y == 17.6f)
                        {
                            GameManager.Instance.sewerWall5 = true;
                            PlayerPrefs.SetInt("SewerWall5", GameManager.Instance.sewerWall5 ? 1 : 0);
                        }
                        else if (transform.position.x == 46.8f && transform.position.y == 15.2f)
                        {
                            GameManager.Instance.sewerWall6 = true;
                            PlayerPrefs.SetInt("SewerWall6", GameManager.Instance.sewerWall6 ? 1 : 0);
                        }
                    }
                    else if (GameManager.Instance.currentLevel == "Water")
                    {
                        // Water walls save to WaterWall1 to WaterWall10, with the same coordinates
                        // as Start.
                        if (transform.position.x == 44.0f && transform.position.y == 18.8f)
                        {
                            GameManager.Instance.waterWall1 = true;
                            PlayerPrefs.SetInt("WaterWall1", GameManager.Instance.waterWall1 ? 1 : 0);
                        }
                        else if (transform.position.x == 30.0f && transform.position.y == 15.2f)
                        {
                            GameManager.Instance.waterWall2 = true;
                            PlayerPrefs.SetInt("WaterWall2", GameManager.Instance.waterWall2 ? 1 : 0);
                        }
                        else if (transform.position.x == 38.0f && transform.position.y == 15.2f)
                        {
                            GameManager.Instance.waterWall3 = true;
                            PlayerPrefs.SetInt("WaterWall3", GameManager.Instance.waterWall3 ? 1 : 0);
                        }
                        else if (transform.position.x == 3.6f && transform.position.y == 15.2f)
                        {
                            GameManager.Instance.waterWall4 = true;
                            PlayerPrefs.SetInt("WaterWall4", GameManager.Instance.waterWall4 ? 1 : 0);
                        }
                        else if (transform.position.x == 29.2f && transform.position.y == 15.2f)
                        {
                            GameManager.Instance.waterWall5 = true;
                            PlayerPrefs.SetInt("WaterWall5", GameManager.Instance.waterWall5 ? 1 : 0);
                        }
                        else if (transform.position.x == 29.6f && transform.position.y == 15.2f)
                        {
                            GameManager.Instance.waterWall6 = true;
                            PlayerPrefs.SetInt("WaterWall6", GameManager.Instance.waterWall6 ? 1 : 0);
                        }
                        else if (transform.position.x == 30.8f && transform.position.y == 15.2f)
                        {
                            GameManager.Instance.waterWall7 = true;
                            PlayerPrefs.SetInt("WaterWall7", GameManager.Instance.waterWall7 ? 1 : 0);
                        }
                        else if (transform.position.x == 19.6f && transform.position.y == 15.2f)
                        {
                            GameManager.Instance.waterWall8 = true;
                            PlayerPrefs.SetInt("WaterWall8", GameManager.Instance.waterWall8 ? 1 : 0);
                        }
                        else if (transform.position.x == 30.4f && transform.position.y == 15.2f)
                        {
                            GameManager.Instance.waterWall9 = true;
                            PlayerPrefs.SetInt("WaterWall9", GameManager.Instance.waterWall9 ? 1 : 0);
                        }
                        else if (transform.position.x == 18.4f && transform.position.y == 18.8f)
                        {
                            GameManager.Instance.waterWall10 = true;
                            PlayerPrefs.SetInt("WaterWall10", GameManager.Instance.waterWall10 ? 1 : 0);
                        }
                    }
                    else if (GameManager.Instance.currentLevel == "JovialinaU")
                    {
                        // JovialinaU saves under City1UWall keys, so level name and storage prefix
                        // differ; the five U levels map in order to City1U through City5U.
                        if (transform.position.x == 6.0f && transform.position.y == 16.0f)
                        {
                            GameManager.Instance.city1UWall1 = true;
                            PlayerPrefs.SetInt("City1UWall1", GameManager.Instance.city1UWall1 ? 1 : 0);
                        }
                        else if (transform.position.x == 8.4f && transform.position.y == 15.6f)
                        {
                            GameManager.Instance.city1UWall2 = true;
                            PlayerPrefs.SetInt("City1UWall2", GameManager.Instance.city1UWall2 ? 1 : 0);
                        }
                        else if (transform.position.x == 34.0f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city1UWall3 = true;
                            PlayerPrefs.SetInt("City1UWall3", GameManager.Instance.city1UWall3 ? 1 : 0);
                        }
                        else if (transform.position.x == 10.0f && transform.position.y == 15.6f)
                        {
                            GameManager.Instance.city1UWall4 = true;
                            PlayerPrefs.SetInt("City1UWall4", GameManager.Instance.city1UWall4 ? 1 : 0);
                        }
                        else if (transform.position.x == 12.4f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city1UWall5 = true;
                            PlayerPrefs.SetInt("City1UWall5", GameManager.Instance.city1UWall5 ? 1 : 0);
                        }
                        else if (transform.position.x == 30.0f && transform.position.y == 12.0f)
                        {
                            GameManager.Instance.city1UWall6 = true;
                            PlayerPrefs.SetInt("City1UWall6", GameManager.Instance.city1UWall6 ? 1 : 0);
                        }
                        else if (transform.position.x == 12.0f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city1UWall7 = true;
                            PlayerPrefs.SetInt("City1UWall7", GameManager.Instance.city1UWall7 ? 1 : 0);
                        }
                        else if (transform.position.x == 46.8f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city1UWall8 = true;
                            PlayerPrefs.SetInt("City1UWall8", GameManager.Instance.city1UWall8 ? 1 : 0);
                        }
                        else if (transform.position.x == 12.8f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city1UWall9 = true;
                            PlayerPrefs.SetInt("City1UWall9", GameManager.Instance.city1UWall9 ? 1 : 0);
                        }
                        else if (transform.position.x == 9.6f && transform.position.y == 15.6f)
                        {
                            GameManager.Instance.city1UWall10 = true;
                            PlayerPrefs.SetInt("City1UWall10", GameManager.Instance.city1UWall10 ? 1 : 0);
                        }
                        else if (transform.position.x == 6.4f && transform.position.y == 16.0f)
                        {
                            GameManager.Instance.city1UWall11 = true;
                            PlayerPrefs.SetInt("City1UWall11", GameManager.Instance.city1UWall11 ? 1 : 0);
                        }
                        else if (transform.position.x == 42.8f && transform.position.y == 15.6f)
                        {
                            GameManager.Instance.city1UWall12 = true;
                            PlayerPrefs.SetInt("City1UWall12", GameManager.Instance.city1UWall12 ? 1 : 0);
                        }
                        else if (transform.position.x == 3.6f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city1UWall13 = true;
                            PlayerPrefs.SetInt("City1UWall13", GameManager.Instance.city1UWall13 ? 1 : 0);
                        }
                        else if (transform.position.x == 8.0f && transform.position.y == 15.6f)
                        {
                            GameManager.Instance.city1UWall14 = true;
                            PlayerPrefs.SetInt("City1UWall14", GameManager.Instance.city1UWall14 ? 1 : 0);
                        }
                        else if (transform.position.x == 41.2f && transform.position.y == 15.6f)
                        {
                            GameManager.Instance.city1UWall15 = true;
                            PlayerPrefs.SetInt("City1UWall15", GameManager.Instance.city1UWall15 ? 1 : 0);
                        }
                    }
                    else if (GameManager.Instance.currentLevel == "StreamantinU")
                    {
                        // StreamantinU saves under City2UWall keys.
                        if (transform.position.x == 47.2f && transform.position.y == 13.6f)
                        {
                            GameManager.Instance.city2UWall1 = true;
                            PlayerPrefs.SetInt("City2UWall1", GameManager.Instance.city2UWall1 ? 1 : 0);
                        }
                        else if (transform.position.x == 17.6f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city2UWall2 = true;
                            PlayerPrefs.SetInt("City2UWall2", GameManager.Instance.city2UWall2 ? 1 : 0);
                        }
                        else if (transform.position.x == 37.2f && transform.position.y == 12.0f)
                        {
                            GameManager.Instance.city2UWall3 = true;
                            PlayerPrefs.SetInt("City2UWall3", GameManager.Instance.city2UWall3 ? 1 : 0);
                        }
                        else if (transform.position.x == 32.4f && transform.position.y == 12.0f)
                        {
                            GameManager.Instance.city2UWall4 = true;
                            PlayerPrefs.SetInt("City2UWall4", GameManager.Instance.city2UWall4 ? 1 : 0);
                        }
                        else if (transform.position.x == 19.2f && transform.position.y == 10.8f)
                        {
                            GameManager.Instance.city2UWall5 = true;
                            PlayerPrefs.SetInt("City2UWall5", GameManager.Instance.city2UWall5 ? 1 : 0);
                        }
                        else if (transform.position.x == 3.2f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city2UWall6 = true;
                            PlayerPrefs.SetInt("City2UWall6", GameManager.Instance.city2UWall6 ? 1 : 0);
                        }
                        else if (transform.position.x == 17.6f && transform.position.y == 12.0f)
                        {
                            GameManager.Instance.city2UWall7 = true;
                            PlayerPrefs.SetInt("City2UWall7", GameManager.Instance.city2UWall7 ? 1 : 0);
                        }
                        else if (transform.position.x == 14.4f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city2UWall8 = true;
                            PlayerPrefs.SetInt("City2UWall8", GameManager.Instance.city2UWall8 ? 1 : 0);
                        }
                        else if (transform.position.x == 24.8f && transform.position.y == 14.4f)
                        {
                            GameManager.Instance.city2UWall9 = true;
                            PlayerPrefs.SetInt("City2UWall9", GameManager.Instance.city2UWall9 ? 1 : 0);
                        }
                        else if (transform.position.x == 4.4f && transform.position.y == 14.4f)
                        {
                            GameManager.Instance.city2UWall10 = true;
                            PlayerPrefs.SetInt("City2UWall10", GameManager.Instance.city2UWall10 ? 1 : 0);
                        }
                    }
                    else if (GameManager.Instance.currentLevel == "PitchonumU")
                    {
                        // PitchonumU saves under City3UWall keys.
                        if (transform.position.x == 6.4f && transform.position.y == 12.0f)
                        {
                            GameManager.Instance.city3UWall1 = true;
                            PlayerPrefs.SetInt("City3UWall1", GameManager.Instance.city3UWall1 ? 1 : 0);
                        }
                        else if (transform.position.x == 45.6f && transform.position.y == 12.0f)
                        {
                            GameManager.Instance.city3UWall2 = true;
                            PlayerPrefs.SetInt("City3UWall2", GameManager.Instance.city3UWall2 ? 1 : 0);
                        }
                        else if (transform.position.x == 35.6f && transform.position.y == 11.2f)
                        {
                            GameManager.Instance.city3UWall3 = true;
                            PlayerPrefs.SetInt("City3UWall3", GameManager.Instance.city3UWall3 ? 1 : 0);
                        }
                        else if (transform.position.x == 25.2f && transform.position.y == 12.0f)
                        {
                            GameManager.Instance.city3UWall4 = true;
                            PlayerPrefs.SetInt("City3UWall4", GameManager.Instance.city3UWall4 ? 1 : 0);
                        }
                        else if (transform.position.x == 49.2f && transform.position.y == 14.4f)
                        {
                            GameManager.Instance.city3UWall5 = true;
                            PlayerPrefs.SetInt("City3UWall5", GameManager.Instance.city3UWall5 ? 1 : 0);
                        }
                        else if (transform.position.x == 17.2f && transform.position.y == 10.8f)
                        {
                            GameManager.Instance.city3UWall6 = true;
                            PlayerPrefs.SetInt("City3UWall6", GameManager.Instance.city3UWall6 ? 1 : 0);
                        }
                        else if (transform.position.x == 25.2f && transform.position.y == 10.4f)
                        {
                            GameManager.Instance.city3UWall7 = true;
                            PlayerPrefs.SetInt("City3UWall7", GameManager.Instance.city3UWall7 ? 1 : 0);
                        }
                        else if (transform.position.x == 45.2f && transform.position.y == 15.6f)
                        {
                            GameManager.Instance.city3UWall8 = true;
                            PlayerPrefs.SetInt("City3UWall8", GameManager.Instance.city3UWall8 ? 1 : 0);
                        }
                    }
                    else if (GameManager.Instance.currentLevel == "CongenitarU")
                    {
                        // CongenitarU saves under City4UWall keys.
                        if (transform.position.x == 29.2f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city4UWall1 = true;
                            PlayerPrefs.SetInt("City4UWall1", GameManager.Instance.city4UWall1 ? 1 : 0);
                        }
                        else if (transform.position.x == 4.0f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city4UWall2 = true;
                            PlayerPrefs.SetInt("City4UWall2", GameManager.Instance.city4UWall2 ? 1 : 0);
                        }
                        else if (transform.position.x == 33.2f && transform.position.y == 12.0f)
                        {
                            GameManager.Instance.city4UWall3 = true;
                            PlayerPrefs.SetInt("City4UWall3", GameManager.Instance.city4UWall3 ? 1 : 0);
                        }
                        else if (transform.position.x == 30.4f && transform.position.y == 15.6f)
                        {
                            GameManager.Instance.city4UWall4 = true;
                            PlayerPrefs.SetInt("City4UWall4", GameManager.Instance.city4UWall4 ? 1 : 0);
                        }
                        else if (transform.position.x == 29.2f && transform.position.y == 15.6f)
                        {
                            GameManager.Instance.city4UWall5 = true;
                            PlayerPrefs.SetInt("City4UWall5", GameManager.Instance.city4UWall5 ? 1 : 0);
                        }
                        else if (transform.position.x == 40.0f && transform.position.y == 10.8f)
                        {
                            GameManager.Instance.city4UWall6 = true;
                            PlayerPrefs.SetInt("City4UWall6", GameManager.Instance.city4UWall6 ? 1 : 0);
                        }
                        else if (transform.position.x == 27.6f && transform.position.y == 15.6f)
                        {
                            GameManager.Instance.city4UWall7 = true;
                            PlayerPrefs.SetInt("City4UWall7", GameManager.Instance.city4UWall7 ? 1 : 0);
                        }
                        else if (transform.position.x == 19.2f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city4UWall8 = true;
                            PlayerPrefs.SetInt("City4UWall8", GameManager.Instance.city4UWall8 ? 1 : 0);
                        }
                        else if (transform.position.x == 6.4f && transform.position.y == 9.6f)
                        {
                            GameManager.Instance.city4UWall9 = true;
                            PlayerPrefs.SetInt("City4UWall9", GameManager.Instance.city4UWall9 ? 1 : 0);
                        }
                        else if (transform.position.x == 8.8f && transform.position.y == 9.6f)
                        {
                            GameManager.Instance.city4UWall10 = true;
                            PlayerPrefs.SetInt("City4UWall10", GameManager.Instance.city4UWall10 ? 1 : 0);
                        }
                        else if (transform.position.x == 3.2f && transform.position.y == 10.8f)
                        {
                            GameManager.Instance.city4UWall11 = true;
                            PlayerPrefs.SetInt("City4UWall11", GameManager.Instance.city4UWall11 ? 1 : 0);
                        }
                        else if (transform.position.x == 49.2f && transform.position.y == 10.4f)
                        {
                            GameManager.Instance.city4UWall12 = true;
                            PlayerPrefs.SetInt("City4UWall12", GameManager.Instance.city4UWall12 ? 1 : 0);
                        }
                        else if (transform.position.x == 23.2f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city4UWall13 = true;
                            PlayerPrefs.SetInt("City4UWall13", GameManager.Instance.city4UWall13 ? 1 : 0);
                        }
                        else if (transform.position.x == 4.4f && transform.position.y == 10.8f)
                        {
                            GameManager.Instance.city4UWall14 = true;
                            PlayerPrefs.SetInt("City4UWall14", GameManager.Instance.city4UWall14 ? 1 : 0);
                        }
                    }
                    else if (GameManager.Instance.currentLevel == "LoonatosU")
                    {
                        // LoonatosU saves under City5UWall keys.
                        if (transform.position.x == 24.4f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city5UWall1 = true;
                            PlayerPrefs.SetInt("City5UWall1", GameManager.Instance.city5UWall1 ? 1 : 0);
                        }
                        else if (transform.position.x == 43.6f && transform.position.y == 12.0f)
                        {
                            GameManager.Instance.city5UWall2 = true;
                            PlayerPrefs.SetInt("City5UWall2", GameManager.Instance.city5UWall2 ? 1 : 0);
                        }
                        else if (transform.position.x == 8.4f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city5UWall3 = true;
                            PlayerPrefs.SetInt("City5UWall3", GameManager.Instance.city5UWall3 ? 1 : 0);
                        }
                        else if (transform.position.x == 24.4f && transform.position.y == 12.0f)
                        {
                            GameManager.Instance.city5UWall4 = true;
                            PlayerPrefs.SetInt("City5UWall4", GameManager.Instance.city5UWall4 ? 1 : 0);
                        }
                        else if (transform.position.x == 47.2f && transform.position.y == 14.4f)
                        {
                            GameManager.Instance.city5UWall5 = true;
                            PlayerPrefs.SetInt("City5UWall5", GameManager.Instance.city5UWall5 ? 1 : 0);
                        }
                        else if (transform.position.x == 33.6f && transform.position.y == 12.0f)
                        {
                            GameManager.Instance.city5UWall6 = true;
                            PlayerPrefs.SetInt("City5UWall6", GameManager.Instance.city5UWall6 ? 1 : 0);
                        }
                        else if (transform.position.x == 24.4f && transform.position.y == 14.8f)
                        {
                            GameManager.Instance.city5UWall7 = true;
                            PlayerPrefs.SetInt("City5UWall7", GameManager.Instance.city5UWall7 ? 1 : 0);
                        }
                        else if (transform.position.x == 28.0f && transform.position.y == 12.0f)
                        {
                            GameManager.Instance.city5UWall8 = true;
                            PlayerPrefs.SetInt("City5UWall8", GameManager.Instance.city5UWall8 ? 1 : 0);
                        }
                        else if (transform.position.x == 22.4f && transform.position.y == 13.2f)
                        {
                            GameManager.Instance.city5UWall9 = true;
                            PlayerPrefs.SetInt("City5UWall9", GameManager.Instance.city5UWall9 ? 1 : 0);
                        }
                        else if (transform.position.x == 45.6f && transform.position.y == 14.4f)
                        {
                            GameManager.Instance.city5UWall10 = true;
                            PlayerPrefs.SetInt("City5UWall10", GameManager.Instance.city5UWall10 ? 1 : 0);
                        }
                    }
                    else if (GameManager.Instance.currentLevel == "Cave")
                    {
                        // Cave walls save under CaveWall keys. Prolog has no table here or in
                        // Start, so a Prolog wall plays its break clip but nothing is recorded,
                        // and it is back on the next load.
                        if (transform.position.x == 32.8f && transform.position.y == 18.0f)
                        {
                            GameManager.Instance.caveWall1 = true;
                            PlayerPrefs.SetInt("CaveWall1", GameManager.Instance.caveWall1 ? 1 : 0);
                        }
                        else if (transform.position.x == 34.0f && transform.position.y == 14.0f)
                        {
                            GameManager.Instance.caveWall2 = true;
                            PlayerPrefs.SetInt("CaveWall2", GameManager.Instance.caveWall2 ? 1 : 0);
                        }
                        else if (transform.position.x == 34.0f && transform.position.y == 21.2f)
                        {
                            GameManager.Instance.caveWall3 = true;
                            PlayerPrefs.SetInt("CaveWall3", GameManager.Instance.caveWall3 ? 1 : 0);
                        }
                        else if (transform.position.x == 46.8f && transform.position.y == 18.8f)
                        {
                            GameManager.Instance.caveWall4 = true;
                            PlayerPrefs.SetInt("CaveWall4", GameManager.Instance.caveWall4 ? 1 : 0);
                        }
                        else if (transform.position.x == 9.6f && transform.position.y == 18.8f)
                        {
                            GameManager.Instance.caveWall5 = true;
                            PlayerPrefs.SetInt("CaveWall5", GameManager.Instance.caveWall5 ? 1 : 0);
                        }
                        else if (transform.position.x == 20.0f && transform.position.y == 22.0f)
                        {
                            GameManager.Instance.caveWall6 = true;
                            PlayerPrefs.SetInt("CaveWall6", GameManager.Instance.caveWall6 ? 1 : 0);
                        }
                        else if (transform.position.x == 45.6f && transform.position.y == 18.8f)
                        {
                            GameManager.Instance.caveWall7 = true;
                            PlayerPrefs.SetInt("CaveWall7", GameManager.Instance.caveWall7 ? 1 : 0);
                        }
                        else if (transform.position.x == 24.4f && transform.position.y == 10.4f)
                        {
                            GameManager.Instance.caveWall8 = true;
                            PlayerPrefs.SetInt("CaveWall8", GameManager.Instance.caveWall8 ? 1 : 0);
                        }
                        else if (transform.position.x == 32.8f && transform.position.y == 16.0f)
                        {
                            GameManager.Instance.caveWall9 = true;
                            PlayerPrefs.SetInt("CaveWall9", GameManager.Instance.caveWall9 ? 1 : 0);
                        }
                        else if (transform.position.x == 7.6f && transform.position.y == 10.4f)
                        {
                            GameManager.Instance.caveWall10 = true;
                            PlayerPrefs.SetInt("CaveWall10", GameManager.Instance.caveWall10 ? 1 : 0);
                        }
                        else if (transform.position.x == 16.8f && transform.position.y == 14.8f)
                        {
                            GameManager.Instance.caveWall11 = true;
                            PlayerPrefs.SetInt("CaveWall11", GameManager.Instance.caveWall11 ? 1 : 0);
                        }
                        else if (transform.position.x == 34.4f && transform.position.y == 14.0f)
                        {
                            GameManager.Instance.caveWall12 = true;
                            PlayerPrefs.SetInt("CaveWall12", GameManager.Instance.caveWall12 ? 1 : 0);
                        }
                        else if (transform.position.x == 14.0f && transform.position.y == 11.6f)
                        {
                            GameManager.Instance.caveWall13 = true;
                            PlayerPrefs.SetInt("CaveWall13", GameManager.Instance.caveWall13 ? 1 : 0);
                        }
                        else if (transform.position.x == 42.8f && transform.position.y == 20.0f)
                        {
                            GameManager.Instance.caveWall14 = true;
                            PlayerPrefs.SetInt("CaveWall14", GameManager.Instance.caveWall14 ? 1 : 0);
                        }
                        else if (transform.position.x == 43.2f && transform.position.y == 20.0f)
                        {
                            GameManager.Instance.caveWall15 = true;
                            PlayerPrefs.SetInt("CaveWall15", GameManager.Instance.caveWall15 ? 1 : 0);
                        }
                    }
                    else if (GameManager.Instance.currentLevel == "Castle")
                    {
                        // Castle walls save under CastleWall keys.
                        if (transform.position.x == 45.6f && transform.position.y == 20.8f)
                        {
                            GameManager.Instance.castleWall1 = true;
                            PlayerPrefs.SetInt("CastleWall1", GameManager.Instance.castleWall1 ? 1 : 0);
                        }
                        else if (transform.position.x == 44.8f && transform.position.y == 14.0f)
                        {
                            GameManager.Instance.castleWall2 = true;
                            PlayerPrefs.SetInt("CastleWall2", GameManager.Instance.castleWall2 ? 1 : 0);
                        }
                        else if (transform.position.x == 45.6f && transform.position.y == 14.0f)
                        {
                            GameManager.Instance.castleWall3 = true;
                            PlayerPrefs.SetInt("CastleWall3", GameManager.Instance.castleWall3 ? 1 : 0);
                        }
                        else if (transform.position.x == 36.4f && transform.position.y == 26.8f)
                        {
                            GameManager.Instance.castleWall4 = true;
                            PlayerPrefs.SetInt("CastleWall4", GameManager.Instance.castleWall4 ? 1 : 0);
                        }
                        else if (transform.position.x == 41.2f && transform.position.y == 26.8f)
                        {
                            GameManager.Instance.castleWall5 = true;
                            PlayerPrefs.SetInt("CastleWall5", GameManager.Instance.castleWall5 ? 1 : 0);
                        }
                        else if (transform.position.x == 36.4f && transform.position.y == 25.6f)
                        {
                            GameManager.Instance.castleWall6 = true;
                            PlayerPrefs.SetInt("CastleWall6", GameManager.Instance.castleWall6 ? 1 : 0);
                        }
                        else if (transform.position.x == 4.8f && transform.position.y == 35.2f)
                        {
                            GameManager.Instance.castleWall7 = true;
                            PlayerPrefs.SetInt("CastleWall7", GameManager.Instance.castleWall7 ? 1 : 0);
                        }
                        else if (transform.position.x == 4.8f && transform.position.y == 30.4f)
                        {
                            GameManager.Instance.castleWall8 = true;
                            PlayerPrefs.SetInt("CastleWall8", GameManager.Instance.castleWall8 ? 1 : 0);
                        }
                        else if (transform.position.x == 45.2f && transform.position.y == 14.0f)
                        {
                            GameManager.Instance.castleWall9 = true;
                            PlayerPrefs.SetInt("CastleWall9", GameManager.Instance.castleWall9 ? 1 : 0);
                        }
                        else if (transform.position.x == 40.0f && transform.position.y == 32.8f)
                        {
                            GameManager.Instance.castleWall10 = true;
                            PlayerPrefs.SetInt("CastleWall10", GameManager.Instance.castleWall10 ? 1 : 0);
                        }
                        else if (transform.position.x == 46.4f && transform.position.y == 14.0f)
                        {
                            GameManager.Instance.castleWall11 = true;
                            PlayerPrefs.SetInt("CastleWall11", GameManager.Instance.castleWall11 ? 1 : 0);
                        }
                        else if (transform.position.x == 38.0f && transform.position.y == 26.8f)
                        {
                            GameManager.Instance.castleWall12 = true;
                            PlayerPrefs.SetInt("CastleWall12", GameManager.Instance.castleWall12 ? 1 : 0);
                        }
                        else if (transform.position.x == 46.0f && transform.position.y == 14.0f)
                        {
                            GameManager.Instance.castleWall13 = true;
                            PlayerPrefs.SetInt("CastleWall13", GameManager.Instance.castleWall13 ? 1 : 0);
                        }
                    }

                    // Set after the saving, so the wall stays until its break clip ends and
                    // DestroyWallCompleteDelegate then removes it; the wall is not destroyed
                    // directly on contact.
                    objectSprite.AnimationCompleted = DestroyWallCompleteDelegate;
                }
            }
            else if (triggered.gameObject.tag == "Player" && gameObject.layer == 14)
            {
                // On a layer 14 object the player's touch starts the attack clip at once, with no
                // facing change and no windowBoyAttack gate. The completion handler spawns a brick
                // only if the object is tagged WindowBoy; otherwise it just returns to idle.
                objectSprite.Play("attackAnim");
                objectSprite.AnimationCompleted = PlantWindowBoyAttackCompleteDelegate;
            }
        }
    }

    /// <summary>
    /// Runs each physics step while a collider stays inside the trigger; here the window enemy
    /// faces the player and attacks, rate-limited by windowBoyAttack.
    /// </summary>
    private void OnTriggerStay(Collider triggered)
    {
        if (triggered.gameObject.tag == "Player")
        {
            // Bricks and stalactites skip the rest, as in OnTriggerEnter.
            if (gameObject.tag == "BrickStalactite")
            {
                return;
            }
            // Three conditions: the player is not currently marked as hit, the cool-down has
            // ended, and this object is a WindowBoy. Without the gate the attack clip would
            // restart on every physics step while the player stays inside.
            if (!GameManager.Instance.gotHit && windowBoyAttack && gameObject.tag == "WindowBoy")
            {
                // Cleared first so later steps in the same contact cannot start another attack
                // before the coroutine chain sets it back.
                windowBoyAttack = false;

                // Facing uses the player position stored on GameManager, not the collider's
                // transform. A player strictly left gives leftFlip; an equal x gives rightFlip.
                if (GameManager.Instance.playerCurrentPosition.x < gameObject.transform.position.x)
                {
                    transform.eulerAngles = leftFlip;
                }
                else
                {
                    transform.eulerAngles = rightFlip;
                }

                // The attack clip is restarted from this call whatever clip was playing before.
                objectSprite.Play("attackAnim");
                // The brick comes from the completion handler, so it appears when the attack clip
                // ends, not when it starts.
                objectSprite.AnimationCompleted = PlantWindowBoyAttackCompleteDelegate;
            }
        }
    }

    /// <summary>
    /// Public entry that breaks a wall without a trigger: it plays the sound and the cave break
    /// clip in any level and destroys the object when the clip completes. No GameManager flag or
    /// PlayerPrefs key is written on this path.
    /// </summary>
    public void DestroyWallCaveBoss()
    {
        MusicManager.Instance.StartFX(destroySound);

        objectSprite.Play("destroyCaveAnim");
        objectSprite.AnimationCompleted = DestroyWallCompleteDelegate;
    }

    /// <summary>
    /// Shared by falling bricks and breaking walls; destroying this GameObject also removes its
    /// children, the animator among them when it sits on a child.
    /// </summary>
    private void DestroyWallCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Removes the parent so the whole splash hierarchy goes, not just this object; with no parent,
    /// transform.parent is null and the call throws.
    /// </summary>
    private void WaterSplashCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        Destroy(transform.parent.gameObject);
    }

    /// <summary>
    /// Runs when an attack clip ends. A WindowBoy drops a brick on the side it faces and starts its
    /// cool-down; any other object, such as the layer 14 case in OnTriggerEnter, just returns to
    /// idle with no cool-down.
    /// </summary>
    private void PlantWindowBoyAttackCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        if (gameObject.tag == "WindowBoy")
        {
            // Unity's Vector3 == allows a tiny tolerance, so a rotation read back as leftFlip
            // picks the left spawn and any other rotation picks the right.
            if (transform.eulerAngles == leftFlip)
            {
                // The brick is placed 0.002 to the left of and 0.08 below this object's pivot at z
                // 0; an enemy at (10.0, 5.0) spawns it at (9.998, 4.92, 0). This object's z is not
                // carried over.
                Instantiate(brick, new Vector3(transform.position.x - 0.002f, transform.position.y - 0.08f, 0), Quaternion.identity);
            }
            else
            {
                // Mirror of the left case: the same enemy at (10.0, 5.0) spawns the brick at
                // (10.002, 4.92, 0).
                Instantiate(brick, new Vector3(transform.position.x + 0.002f, transform.position.y - 0.08f, 0), Quaternion.identity);
            }

            // The handler is cleared so endAnim finishing calls nothing; the coroutine below owns
            // the timing from here.
            objectSprite.Play("endAnim");
            objectSprite.AnimationCompleted = null;

            // Starts the cool-down that ends by setting windowBoyAttack true again.
            StartCoroutine(WaitBeforeNextAttack());
        }
        else
        {
            objectSprite.Play("idleAnim");
            objectSprite.AnimationCompleted = null;
        }
    }

    /// <summary>
    /// Cool-down after an attack: 0.25 s on endAnim, then idle facing the player, then 2.5 s more
    /// before attacks are allowed, about 2.75 s in all. WaitForSeconds counts scaled game time.
    /// </summary>
    private IEnumerator WaitBeforeNextAttack()
    {
        yield return new WaitForSeconds(0.25f);

        objectSprite.Play("idleAnim");
        objectSprite.AnimationCompleted = null;

        // Turning toward the player again before the long wait makes the enemy face where the
        // player is now rather than where it attacked.
        if (GameManager.Instance.playerCurrentPosition.x < gameObject.transform.position.x)
        {
            transform.eulerAngles = leftFlip;
        }
        else
        {
            transform.eulerAngles = rightFlip;
        }

        // This wait is most of the gap between attacks.
        yield return new WaitForSeconds(2.5f);

        // If the game is paused when the wait ends, re-arming passes to WindowBoyOnPause, which
        // checks once a second; unpausing 0.3 s after a check re-arms the enemy about 0.7 s later.
        if (GameManager.Instance.gameMode != GameManager.GameMode.Paused)
        {
            windowBoyAttack = true;
        }
        else
        {
            StartCoroutine(WindowBoyOnPause());
        }
    }

    /// <summary>
    /// Polls the game mode each second until it is not Paused, then re-arms the attack. Each pass
    /// starts a new coroutine instead of looping, so the chain ends only when the game leaves
    /// Paused or the object is destroyed, which stops its coroutines.
    /// </summary>
    private IEnumerator WindowBoyOnPause()
    {
        yield return new WaitForSeconds(1.0f);

        if (GameManager.Instance.gameMode != GameManager.GameMode.Paused)
        {
            windowBoyAttack = true;
        }
        else
        {
            StartCoroutine(WindowBoyOnPause());
        }
    }

    /// <summary>
    /// Public entry that opens the silo. The sequence is open clip, a 2.5 s hold, close clip, then
    /// idle, each step started by the previous step's completion handler or wait.
    /// </summary>
    public void OpenSilo()
    {
        objectSprite.Play("openAnim");
        // Calling OpenSilo again mid-sequence restarts the open clip and replaces the handler,
        // while a CloseSilo coroutine already waiting still runs to its end.
        objectSprite.AnimationCompleted = SiloOpenCompleteDelegate;
    }

    /// <summary>
    /// A coroutine is started because the 2.5 s hold cannot wait inside the callback itself.
    /// </summary>
    private void SiloOpenCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        StartCoroutine(CloseSilo());
    }

    private IEnumerator CloseSilo()
    {
        // The silo stays open for 2.5 s of scaled time after the open clip ends.
        yield return new WaitForSeconds(2.5f);

        objectSprite.Play("closeAnim");
        objectSprite.AnimationCompleted = SiloClosedCompleteDelegate;
    }

    /// <summary>
    /// Ends the sequence, clearing the handler so the idle clip has no follow-up.
    /// </summary>
    private void SiloClosedCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        objectSprite.Play("idleAnim");
        objectSprite.AnimationCompleted = null;
    }

    /// <summary>
    /// Public entry that moves this object to the point stored on GameManager and plays the
    /// explosion with its sound. In non-cave levels an object named Explosion plays no clip in
    /// Start, so it is still until this is called.
    /// </summary>
    public void ExplosionNow()
    {
        // This test is the reverse of the window enemy's: a player to the right gives leftFlip
        // here, and a player at equal or smaller x gives rightFlip.
        if (GameManager.Instance.playerCurrentPosition.x > transform.position.x)
        {
            transform.eulerAngles = leftFlip;
        }
        else
        {
            transform.eulerAngles = rightFlip;
        }

        // Position comes from specialItemPositionX and specialItemPositionY on GameManager; z is
        // fixed at -0.1 whatever the object had.
        transform.position = new Vector3(GameManager.Instance.specialItemPositionX, GameManager.Instance.specialItemPositionY, -0.1f);

        // The sound starts together with the explosion clip.
        MusicManager.Instance.StartFX(destroySound);

        objectSprite.Play("explosionAnim");
        // The handler is not cleared afterwards, so it stays assigned until a later Play path
        // replaces it.
        objectSprite.AnimationCompleted = ExplosionCompleteDelegate;
    }

    /// <summary>
    /// The explosion is not destroyed; it is parked at the world origin with z -0.1, so the next
    /// ExplosionNow call can move it into place and play it again.
    /// </summary>
    private void ExplosionCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        transform.position = new Vector3(0.0f, 0.0f, -0.1f);
    }
}
