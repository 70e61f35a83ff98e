/*
 * One MonoBehaviour shared by many scene objects: on Awake it picks one branch by the object's
 * name, tag or layer and moves, stretches, flips or destroys the object according to GameManager
 * flags, the current level name and whether it runs in the editor. Text-like objects are hidden by
 * setting y to 0 after saving their real y in startingPosY. Trigger entries or public calls later
 * restore that y and often destroy the object five seconds on. Other public methods put option
 * dots, buttons, shields and pause texts at fixed coordinates. Quest walls and platforms move
 * through iTween chains whose oncomplete names the next method on this object.
 */
using System.Collections;
using UnityEngine;

public class FlipControl : MonoBehaviour
{
    /// <summary>
    /// Replaces the whole rotation in the last Awake branch, turning the object 180 degrees about
    /// y.
    /// </summary>
    Vector3 leftFlip = new Vector3(0f, 180f, 0f);
    /// <summary>
    /// Real y saved by Awake before hiding an object at y 0, and used by every show method. It
    /// stays 0 for objects whose branch never sets it, so showing such an object leaves it at y 0.
    /// </summary>
    float startingPosY;
    /// <summary>
    /// Set only by ColossusSpawnShowLongNow and never cleared, so afterwards
    /// ColossusSpawnShowHideNow does nothing.
    /// </summary>
    bool dontHideSpawnAnim;

    /// <summary>
    /// Only the first matching test in this chain runs, so order matters. A SideWall in LabBoss or
    /// Prolog2 takes the ScBG branch and not the FrontWall one, and Platform-tagged objects skip
    /// the layer and z tests at the end.
    /// </summary>
    void Awake()
    {
        // These x values match the Options* methods below, so the dots open on the saved settings.
        if ((gameObject.name == "dotDiff") || (gameObject.name == "dotMusic") || (gameObject.name == "dotSfx") || (gameObject.name == "dotInfo"))
        {
            if (gameObject.name == "dotDiff")
            {
                // Insane is tested before hard, so insane wins when both flags are set.
                if (GameManager.Instance.insane)
                {
                    transform.position = new Vector3(1.35f, transform.position.y, transform.position.z);
                }
                else if (GameManager.Instance.hard)
                {
                    transform.position = new Vector3(0.17f, transform.position.y, transform.position.z);
                }
                else
                {
                    transform.position = new Vector3(-0.85f, transform.position.y, transform.position.z);
                }
            }
            else if (gameObject.name == "dotMusic")
            {
                if (!GameManager.Instance.noMusic)
                {
                    transform.position = new Vector3(-1.15f, transform.position.y, transform.position.z);
                }
                else
                {
                    transform.position = new Vector3(-0.21f, transform.position.y, transform.position.z);
                }
            }
            else if (gameObject.name == "dotSfx")
            {
                if (!GameManager.Instance.noSfx)
                {
                    transform.position = new Vector3(-1.15f, transform.position.y, transform.position.z);
                }
                else
                {
                    transform.position = new Vector3(-0.21f, transform.position.y, transform.position.z);
                }
            }
            else if (gameObject.name == "dotInfo")
            {
                if (!GameManager.Instance.noInfo)
                {
                    transform.position = new Vector3(-1.15f, transform.position.y, transform.position.z);
                }
                else
                {
                    transform.position = new Vector3(-0.21f, transform.position.y, transform.position.z);
                }
            }
        }
        else if (gameObject.name == "NLBG")
        {
            // Only the flag being off moves the background to z 2; with night on it stays where it
            // was placed.
            if (!GameManager.Instance.night)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 2f);
            }
        }
        else if (gameObject.tag == "WHBG")
        {
            // Every WHBG ends at z 0.15 and 0.2 higher. One at z above -0.005 always goes 0.2
            // left. A deeper one goes away from x 25, e.g. x 30 becomes 30.2 and x 20 becomes
            // 19.8.
            if (transform.position.z > -0.005f)
            {
                transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y + 0.2f, 0.15f);
            }
            else
            {
                if (transform.position.x < 25f)
                {
                    transform.position = new Vector3(transform.position.x - 0.2f, transform.position.y + 0.2f, 0.15f);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x + 0.2f, transform.position.y + 0.2f, 0.15f);
                }
            }
        }
        else if ((gameObject.name == "QuestWall1") || (gameObject.name == "QuestWall2") || (gameObject.name == "QuestWall3") || (gameObject.name == "QuestWall4") || (gameObject.name == "QuestWall5") || (gameObject.name == "QuestWall6") || (gameObject.name == "QuestWall7") || (gameObject.name == "QuestWall8") || (gameObject.name == "QuestWall9"))
        {
            // Unsolved walls start the endless left/right sway. Once the quest is solved they are
            // removed at load.
            if (!GameManager.Instance.questCastleSolved)
            {
                MoveToLeftSide();
            }
            else
            {
                Destroy(gameObject);
            }
        }
        else if (gameObject.name == "QuestCollider")
        {
            if (GameManager.Instance.questCastleSolved)
            {
                Destroy(gameObject);
            }
        }
        else if (gameObject.name == "PlatformHole")
        {
            // Only holes placed below y 35.4 are removed; higher ones are kept.
            if (transform.position.y < 35.4f)
            {
                Destroy(gameObject);
            }
        }
        else if ((gameObject.name == "Button_Lab") || ((gameObject.name == "Icon_Lab") && (!GameManager.Instance.handMap)))
        {
            // Icon_Lab enters this branch only when handMap is off, so the check always holds for
            // it. With handMap on, Icon_Lab falls through to its own branch further down.
            if (!GameManager.Instance.handMap)
            {
                transform.position = new Vector3(5f, transform.position.y, transform.position.z);
            }
        }
        else if (gameObject.name == "Buttons")
        {
            if ((GameManager.Instance.gameOver) || (!GameManager.gameUnlocked))
            {
                // ContinueCurrentGame later puts the buttons back at x 0.
                transform.position = new Vector3(10f, transform.position.y, transform.position.z);
            }
        }
        else if (gameObject.name == "Button_Back")
        {
            if (!GameManager.gameUnlocked)
            {
                // Same x that IAPButtonBack sets.
                transform.position = new Vector3(1.95f, transform.position.y, transform.position.z);
            }
        }
        else if (gameObject.name == "Icon_Lab")
        {
            if ((GameManager.Instance.gameOver) && (GameManager.Instance.handMap))
            {
                // Reached only with handMap on, because with it off the earlier branch takes
                // Icon_Lab.
                transform.position = new Vector3(transform.position.x - 10f, transform.position.y, transform.position.z);
            }
        }
        else if (gameObject.name == "GameOver")
        {
            if (!GameManager.Instance.gameOver)
            {
                transform.position = new Vector3(10f, transform.position.y, transform.position.z);
            }
        }
        else if ((gameObject.name == "IntroTablet") || (gameObject.name == "IntroFire") || (gameObject.name == "IntroIce") || (gameObject.name == "IntroEarth") || (gameObject.name == "IntroPassage") || (gameObject.name == "IntroHack") || (gameObject.name == "IntroBoots") || (gameObject.name == "IntroTabletPC") || (gameObject.name == "IntroFirePC") || (gameObject.name == "IntroPassagePC") || (gameObject.name == "IntroHackPC") || (gameObject.name == "IntroBootsPC"))
        {
            // In the editor only PC variants survive, and in builds only the others. IntroIce and
            // IntroEarth are in both lists, so they survive either way. With noInfo set, all are
            // destroyed.
            if (Application.isEditor)
            {
                if (!GameManager.Instance.noInfo)
                {
                    if ((gameObject.name == "IntroTabletPC") || (gameObject.name == "IntroFirePC") || (gameObject.name == "IntroIce") || (gameObject.name == "IntroEarth") || (gameObject.name == "IntroPassagePC") || (gameObject.name == "IntroHackPC") || (gameObject.name == "IntroBootsPC"))
                    {
                        // Hidden at y 0 until OnTriggerEnter or ShowIntroBootsNow restores
                        // startingPosY.
                        startingPosY = transform.position.y;
                        transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
                    }
                    else
                    {
                        Destroy(gameObject);
                    }
                }
                else
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                if (!GameManager.Instance.noInfo)
                {
                    if ((gameObject.name == "IntroTablet") || (gameObject.name == "IntroFire") || (gameObject.name == "IntroIce") || (gameObject.name == "IntroEarth") || (gameObject.name == "IntroPassage") || (gameObject.name == "IntroHack") || (gameObject.name == "IntroBoots"))
                    {
                        startingPosY = transform.position.y;
                        transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
                    }
                    else
                    {
                        Destroy(gameObject);
                    }
                }
                else
                {
                    Destroy(gameObject);
                }
            }
        }
        else if (gameObject.name == "Email")
        {
            // Hidden the same way. ShowHideEmailNow toggles it.
            startingPosY = transform.position.y;
            transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
        }
        else if (gameObject.name == "RaptorSpawnAnim")
        {
            // Also pinned to z -0.1, the same z the Colossus spawn methods use when showing and
            // hiding it.
            startingPosY = transform.position.y;
            transform.position = new Vector3(transform.position.x, 0f, -0.1f);
        }
        else if ((gameObject.name == "Sewerage") || (gameObject.name == "SeweragePC"))
        {
            // Destroyed when info is off or the text has already been shown, so it appears at most
            // once while manholeTextShown stays set.
            if (GameManager.Instance.noInfo || GameManager.Instance.manholeTextShown)
            {
                Destroy(gameObject);
            }
            else
            {
                // The variant that does not match editor or build is destroyed. Destroy takes
                // effect only after the current frame, so the hiding lines below still run on it.
                if (Application.isEditor)
                {
                    if (gameObject.name == "Sewerage")
                    {
                        Destroy(gameObject);
                    }
                }
                else
                {
                    if (gameObject.name == "SeweragePC")
                    {
                        Destroy(gameObject);
                    }
                }
                startingPosY = transform.position.y;
                transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
            }
        }
        else if ((gameObject.tag == "ScBG") || ((gameObject.tag == "SideWall") && ((GameManager.Instance.currentLevel == "LabBoss") || (GameManager.Instance.currentLevel == "Prolog2"))))
        {
            // In these two levels only objects right of x 25 are shifted. Elsewhere only ScBG
            // objects reach here, and they are removed once the matching boss is beaten.
            if ((GameManager.Instance.currentLevel == "LabBoss") || (GameManager.Instance.currentLevel == "Prolog2"))
            {
                if (transform.position.x > 25f)
                {
                    transform.position = new Vector3(transform.position.x, transform.position.y + 0.315f, 0.019f);
                }
            }
            else
            {
                if (((GameManager.Instance.currentLevel == "SkyShipBoss") && (GameManager.Instance.bossScientistDefeated)) || ((GameManager.Instance.currentLevel == "WaterBoss") && (GameManager.Instance.bossSeahorseDefeated)))
                {
                    Destroy(gameObject);
                }
            }
        }
        else if (gameObject.tag == "Oil")
        {
            // This and the next two branches nudge tagged objects by fixed small offsets. Each
            // offset is applied once, when the object wakes.
            transform.position = new Vector3(transform.position.x, transform.position.y - 0.033f, transform.position.z);
        }
        else if (gameObject.tag == "TreeTop")
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + 0.24f, transform.position.z);
        }
        else if (gameObject.tag == "TreeBase")
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - 0.01f, transform.position.z - 0.001f);
        }
        else if ((gameObject.tag == "SideWall") && (transform.position.z <= 0f))
        {
            // Reached only by side walls at or in front of z 0 outside LabBoss and Prolog2.
            // Retagging and destroying the collider make them stop acting as side walls.
            gameObject.tag = "FrontWall";
            Destroy(gameObject.collider);

        }
        else if (gameObject.tag == "Box")
        {
            // Every box is lowered 0.05 and stretched 1.25 times in height. Front boxes (z below
            // -0.005) also go 0.4 right.
            bool frontBox = false;
            if (transform.position.z < -0.005f)
            {
                frontBox = true;
                transform.position = new Vector3(transform.position.x + 0.4f, transform.position.y, transform.position.z);
            }
            transform.position = new Vector3(transform.position.x, transform.position.y - 0.05f, transform.position.z);
            transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y * 1.25f, transform.localScale.z);
            // Z is set by height bands 0.4 tall, lower boxes getting larger z. For example, y
            // 21.15 is lowered to 21.1, fails "< 21", passes "< 21.4" and gets 0.007. A box at
            // 22.6 or above keeps its z.
            if (transform.position.y < 20.2f)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 0.01f);
            }
            else if (transform.position.y < 20.6f)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 0.009f);
            }
            else if (transform.position.y < 21f)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 0.008f);
            }
            else if (transform.position.y < 21.4f)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 0.007f);
            }
            else if (transform.position.y < 21.8f)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 0.006f);
            }
            else if (transform.position.y < 22.2f)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 0.005f);
            }
            else if (transform.position.y < 22.6f)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 0.004f);
            }
            // Applied after banding, so a front box ends 0.1 nearer than its band, e.g. 0.007
            // becomes -0.093.
            if (frontBox)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.1f);
            }
        }
        else if (gameObject.name == "PlatformLeft")
        {
            // Only after the scientist boss is beaten is this platform moved to z 0.
            if (GameManager.Instance.bossScientistDefeated)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
            }
        }
        else if (gameObject.tag == "Platform")
        {
            // nothing
        }
        else if (gameObject.layer == 14)
        {
            // Any object on this layer not caught by an earlier branch, Platform-tagged ones
            // excepted, gets z 0.023.
            transform.position = new Vector3(transform.position.x, transform.position.y, 0.023f);
        }
        else if ((transform.position.z >= 0.009f) && (transform.position.z <= 0.011f))
        {
            // Catch-all: objects placed with z about 0.01 (0.009 to 0.011) are flipped.
            transform.eulerAngles = leftFlip;
        }
    }

    /// <summary>
    /// Runs after every Awake, so it sees Awake's positions. Objects with z strictly between
    /// -0.0095 and -0.0085 move 0.4 away from x 25, e.g. x 20 becomes 19.6.
    /// </summary>
    void Start()
    {
        if (transform.position.z > -0.0095)
        {
            if (transform.position.z < -0.0085)
            {
                if (transform.position.x < 25f)
                {
                    transform.position = new Vector3(transform.position.x - 0.4f, transform.position.y, transform.position.z);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x + 0.4f, transform.position.y, transform.position.z);
                }
            }
        }
    }

    void Update()
    {
        // nothing
    }

    void OnTriggerEnter(Collider triggered)
    {
        // Intro texts react only in the two prolog levels, and only to objects on layer 10 tagged
        // Player. IntroBoots is not listed; it is shown through ShowIntroBootsNow.
        if ((GameManager.Instance.currentLevel == "Prolog") || (GameManager.Instance.currentLevel == "Prolog2"))
        {
            if ((gameObject.name == "IntroTablet") || (gameObject.name == "IntroTabletPC") || (gameObject.name == "IntroFire") || (gameObject.name == "IntroFirePC") || (gameObject.name == "IntroIce") || (gameObject.name == "IntroEarth") || (gameObject.name == "IntroPassage") || (gameObject.name == "IntroPassagePC") || (gameObject.name == "IntroHack") || (gameObject.name == "IntroHackPC"))
            {
                if (triggered.gameObject.layer == 10)
                {
                    if (triggered.gameObject.tag == "Player")
                    {
                        transform.position = new Vector3(transform.position.x, startingPosY, transform.position.z);
                        // Each new entry starts another timer, and the first to finish destroys
                        // the object.
                        StartCoroutine(DeleteDescription());
                    }
                }
            }
        }
        if ((gameObject.name == "Sewerage") || (gameObject.name == "SeweragePC")) 
        {
            // Setting manholeTextShown blocks later entries here, and Awake destroys the text on
            // later loads.
            if (!GameManager.Instance.manholeTextShown)
            {
                if (triggered.gameObject.layer == 10)
                {
                    if (triggered.gameObject.tag == "Player")
                    {
                        // X follows the player's current position, so the text appears where the
                        // player entered.
                        transform.position = new Vector3(GameManager.Instance.playerCurrentPosition.x, startingPosY, transform.position.z);
                        GameManager.Instance.manholeTextShown = true;
                        StartCoroutine(DeleteDescription());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Like a trigger entry for IntroBoots: restores the saved y and destroys the object after five
    /// seconds. Awake must have run first, or y goes to 0.
    /// </summary>
    public void ShowIntroBootsNow()
    {
        transform.position = new Vector3(transform.position.x, startingPosY, transform.position.z);
        StartCoroutine(DeleteDescription());
    }

    public void ShowHideEmailNow()
    {
        // A y under 1 counts as hidden. Hiding also calls GameManager.ReActivateControls.
        if (transform.position.y < 1.0f)
        {
            transform.position = new Vector3(transform.position.x, startingPosY, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
            GameManager.Instance.ReActivateControls();
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a time scale of 0 holds the object in place.
    /// </summary>
    IEnumerator DeleteDescription()
    {
        yield return new WaitForSeconds(5);
        Destroy(gameObject);
    }

    public void OptionsDotNormal()
    {
        // The Options* methods use the same x values as Awake's option-dot branch. SoundOn and
        // SoundOff serve the music, sfx and info dots alike.
        transform.position = new Vector3(-0.85f, transform.position.y, transform.position.z);
    }

    public void OptionsDotHard()
    {
        transform.position = new Vector3(0.17f, transform.position.y, transform.position.z);
    }

    public void OptionsDotInsane()
    {
        transform.position = new Vector3(1.35f, transform.position.y, transform.position.z);
    }

    public void OptionsDotSoundOn()
    {
        transform.position = new Vector3(-1.15f, transform.position.y, transform.position.z);
    }

    public void OptionsDotSoundOff()
    {
        transform.position = new Vector3(-0.21f, transform.position.y, transform.position.z);
    }

    public void ActivatePoliceShield()
    {
        // Places the shield at the boss's x. DeactivatePoliceShield moves it to x 13.
        transform.position = new Vector3(GameManager.Instance.bossPosX, transform.position.y, transform.position.z);
    }

    public void DeactivatePoliceShield()
    {
        transform.position = new Vector3(13f, transform.position.y, transform.position.z);
    }

    public void ColossusSpawnShowHideNow()
    {
        // Once the long show has started, toggle calls can no longer hide the animation.
        if (dontHideSpawnAnim)
        {
            return;
        }
        // Same toggle as ShowHideEmailNow, with y under 1 meaning hidden and z held at -0.1.
        if (transform.position.y < 1.0f)
        {
            transform.position = new Vector3(transform.position.x, startingPosY, -0.1f);
        }
        else
        {
            transform.position = new Vector3(transform.position.x, 0f, -0.1f);
        }
    }

    public void ColossusSpawnShowLongNow()
    {
        dontHideSpawnAnim = true;
        transform.position = new Vector3(transform.position.x, startingPosY, -0.1f);
    }

    void MoveToLeftSide()
    {
        // Each tween's oncomplete calls the other method by name on this object, so the wall sways
        // 0.06 between x 36.37 and 36.43 at speed 0.5 until another tween runs or the wall is
        // destroyed.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(36.37f, transform.position.y, transform.position.z), "speed", 0.5f, "easetype", "linear", "oncomplete", "MoveToRightSide", "oncompletetarget", gameObject));
    }

    void MoveToRightSide()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(36.43f, transform.position.y, transform.position.z), "speed", 0.5f, "easetype", "linear", "oncomplete", "MoveToLeftSide", "oncompletetarget", gameObject));
    }

    public void DestroyQuestWall()
    {
        if (gameObject.name != "QuestCollider")
        {
            // Walls slide to (36.38, 36.35), and CenterReached runs on arrival. The QuestCollider
            // does not slide and is removed at once.
            iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(36.38f, 36.35f, transform.position.z), "speed", 0.5f, "easetype", "linear", "oncomplete", "CenterReached", "oncompletetarget", gameObject));
        }
        else
        {
            Destroy(gameObject);
        }
    }

    IEnumerator CenterReached()
    {
        // Only QuestWall1 opens quest 2, so it happens once even though every wall arrives. Each
        // wall is destroyed 1.2 seconds later.
        if (gameObject.name == "QuestWall1")
        {
            GameManager.Instance.Quest2Open();
        }
        yield return new WaitForSeconds(1.2f);
        Destroy(gameObject);
    }

    public void MovePlatform()
    {
        // Z is set first so the tween target can reuse it. The platform then rises or drops to y
        // 20.87, and MovePlatform2 moves it to x 24.2.
        transform.position = new Vector3(transform.position.x, transform.position.y, -0.015f);
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.position.x, 20.87f, -0.015f), "speed", 0.5f, "easetype", "linear", "oncomplete", "MovePlatform2", "oncompletetarget", gameObject));
    }

    void MovePlatform2()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(24.2f, 20.87f, -0.015f), "speed", 0.5f, "easetype", "linear", "oncomplete", "MovePlatform3", "oncompletetarget", gameObject));
    }

    void MovePlatform3()
    {
        // nothing
    }

    public void ContinueCurrentGame()
    {
        // Reverses Awake's hiding of the buttons and puts GameOver back at x 10.
        if (gameObject.name == "Buttons")
        {
            transform.position = new Vector3(0f, transform.position.y, transform.position.z);
        }
        else if (gameObject.name == "GameOver")
        {
            transform.position = new Vector3(10f, transform.position.y, transform.position.z);
        }
    }

    public void IAPButtonBack()
    {
        // Same x that Awake gives Button_Back while the game is locked.
        transform.position = new Vector3(1.95f, transform.position.y, transform.position.z);
    }

    public void ShowCorrectPauseText()
    {
        // With keySewer set, PauseTxt1 goes to z -1.05 and every other caller to 0; without it the
        // two swap. Any name other than PauseTxt1 counts as the second text.
        if (GameManager.Instance.keySewer)
        {
            if (gameObject.name == "PauseTxt1")
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, -1.05f);
            }
            else
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
            }
        }
        else
        {
            if (gameObject.name == "PauseTxt1")
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
            }
            else
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, -1.05f);
            }
        }
    }
}
