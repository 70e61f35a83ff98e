using UnityEngine;
using System.Collections;

/// <summary>
/// A rocket that flies from patrolPointStart to patrolPointEnd. When it touches the Player, it
/// either bounces off a correct defense or deals a hit. Either way it goes back to the start.
/// </summary>
public class StoreyControl2 : MonoBehaviour
{
    private Transform theActualStorey;
    private tk2dSpriteAnimator storeySprite;
    public Transform patrolPointStart;
    public Transform patrolPointEnd;
    public string walkRocketAnim = "walkRocketAnim";
    private float walkSpeed = 1.7f;

    void Awake()
    {
        // The child holding the tk2dSpriteAnimator is the part that moves. Without one, the next
        // line throws a NullReferenceException.
        storeySprite = GetComponentInChildren<tk2dSpriteAnimator>();
        theActualStorey = storeySprite.gameObject.transform;
    }

    void OnTriggerEnter(Collider c)
    {
        // If Player gets hit, lose points!
        if (c.gameObject.tag == "Player")
        {
            // On the other hand, if the player is already got hit, ignore
            if (GameManager.Instance.gotHit)
            {
                // While gotHit is set, a touch neither bounces the rocket nor deals damage, so one
                // hit is never counted twice.
                return;
            }

            // But if player is defending the right way - the rocket bounces off
            if (GameManager.Instance.defending == true)
            {
                // The rocket is blocked by backDefense, or by moving toward it: being right of it
                // (x >=) while movingLeft, or left of it while movingRight.
                if ((GameManager.Instance.backDefense) ||
                    ((GameManager.Instance.playerCurrentPosition.x >= theActualStorey.position.x) && GameManager.Instance.movingLeft == true) ||
                    ((GameManager.Instance.playerCurrentPosition.x < theActualStorey.position.x) && GameManager.Instance.movingRight == true))
                {
                    GameManager.Instance.PlayerDefenseSound();
                    StartCoroutine(RocketAtStart());
                    return;
                }
            }

            // Set the animation sequence: set flag - FOR DEFENSE ONLY
            if (GameManager.Instance.defending == true || ((GameManager.Instance.grounded == false) &&
                (((GameManager.Instance.playerCurrentPosition.x >= theActualStorey.position.x) && GameManager.Instance.movingRight == true) ||
                ((GameManager.Instance.playerCurrentPosition.x < theActualStorey.position.x) && GameManager.Instance.movingLeft == true))))
            {
                // Reached when defending the wrong way, or when airborne and moving away from the
                // rocket. Defense is dropped before the hit is applied.
                GameManager.Instance.defending = false;
                GameManager.Instance.SwitchButtonsShowDown();
                GameManager.Instance.flipPlayer = true;
            }
            GameManager.Instance.gotHit = true;
            // An equal x counts as the player being on the left, so the push then goes left.
            if (GameManager.Instance.playerCurrentPosition.x <= theActualStorey.position.x)
            {
                GameManager.Instance.pushPlayerToLeft = true; // SO PLAYER GETS HIT BACKWARDS
            }
            else
            {
                GameManager.Instance.pushPlayerToLeft = false;
            }
            // Boss rockets do 2 damage like the other boss shots
            GameManager.Instance.enemyDamageToPlayer = 2;
            // Push the player back
            GameManager.Instance.pushPlayerBack = 0.20f;
            // Let the game manager handle the hit
            GameManager.Instance.PlayerGotHit();
            // The rocket resets after a hit too, not only after a bounce.
            StartCoroutine(RocketAtStart());
        }
    }

    // Used for the silo boss battle - rocket flies out of its silo
    public void StartRocket()
    {
        storeySprite.Play(walkRocketAnim);
        theActualStorey.position = new Vector3(patrolPointStart.position.x, patrolPointStart.position.y, theActualStorey.position.z);
        // iTween's "speed" sets units per second, so flight time grows with the distance between
        // the patrol points. When the flight ends, RocketAtStart runs on this object.
        iTween.MoveTo(theActualStorey.gameObject, iTween.Hash("position", new Vector3(
                patrolPointEnd.position.x, patrolPointEnd.position.y, theActualStorey.position.z), "speed", walkSpeed, "easetype", "linear", "oncomplete", "RocketAtStart",
                "oncompletetarget", gameObject));
    }

    // Back into the silo, waiting for the next launch
    IEnumerator RocketAtStart()
    {
        yield return new WaitForSeconds(0.04f);
        // The tween is stopped before the reset, so a running MoveTo cannot carry the rocket on
        // from the start point.
        iTween.Stop(theActualStorey.gameObject);
        theActualStorey.position = new Vector3(patrolPointStart.position.x, patrolPointStart.position.y, theActualStorey.position.z);
    }
}
