using UnityEngine;
using System.Collections;

public class PlatformControl : MonoBehaviour {
	
	public Transform theActualPlatform;
	tk2dSprite platformSprite;
	
	public Transform patrolPointStart;
	Patrolpoint ppStart;
	public Transform patrolPointEnd;
	Patrolpoint ppEnd;
	
	private float walkSpeed = 0.2f;
	private float destinationPosY;
	
	private bool headingToLeft;
	
	bool pausedGame;

	// Use this for initialization
	void Awake () {
		// Setup patrol points
		platformSprite = gameObject.GetComponentInChildren<tk2dSprite>();
		// This overwrites any transform assigned in the inspector with the first tk2dSprite found
		// on this object or its children.
		theActualPlatform = platformSprite.gameObject.transform;
		ppStart = patrolPointStart.GetComponent<Patrolpoint>();
		ppEnd = patrolPointEnd.GetComponent<Patrolpoint>();
		// Set platform's z value, then round x and y to one decimal place.
		theActualPlatform.position = new Vector3(theActualPlatform.position.x, theActualPlatform.position.y, .009f);
		float fixedPosX = (float)System.Math.Round(theActualPlatform.position.x,1);
		float fixedPosY = (float)System.Math.Round(theActualPlatform.position.y,1);
		// Start matches platforms by exact float equality, so this rounding must stay at one
		// decimal. A platform placed at x 4.83 becomes 4.8 here and later matches the literal
		// 4.8f.
		theActualPlatform.position = new Vector3(fixedPosX, fixedPosY, theActualPlatform.position.z);
	}
	
	void Start () {
		// Adjust platform a bit if in a subarea level: check game mgr level name and give or don't give valid adjustments.
		if(GameManager.Instance.currentLevel == "LoonatosS" || GameManager.Instance.currentLevel == "JovialinaS" 
			|| GameManager.Instance.currentLevel == "CongenitarS" || GameManager.Instance.currentLevel == "PitchonumS" 
			|| GameManager.Instance.currentLevel == "StreamantinS") {
				// Offset platform pos y for niceness.
				theActualPlatform.position = new Vector3(theActualPlatform.position.x, (float)System.Math.Round(theActualPlatform.position.y + .05f,2), theActualPlatform.position.z);				
				
		} else if (GameManager.Instance.currentLevel == "CastleBoss" || GameManager.Instance.currentLevel == "Castle" 
			|| GameManager.Instance.currentLevel == "Sky" || GameManager.Instance.currentLevel == "SkyShip" 
			|| GameManager.Instance.currentLevel == "Lab" || GameManager.Instance.currentLevel == "Water" 
			|| GameManager.Instance.currentLevel == "WaterBoss") {
				// Offset platform pos y for niceness.
				theActualPlatform.position = new Vector3(theActualPlatform.position.x, (float)System.Math.Round(theActualPlatform.position.y + .01f,2), theActualPlatform.position.z);
		}
		
		// Rename gameobject if this is a vertical platform, as a convenience for other scripts, etc. This is because all platform 
		// prefab instances have the same name, "Platform". Also set initial move as can't do that in editor with lack of inspector hooks.
		if(GameManager.Instance.currentLevel == "SkyTowerBoss") {
			// Rename obj to Vertical.
			gameObject.name = "PlatformVertical";
			// Set platform to top for start of boss sequence.
			theActualPlatform.position = new Vector3(theActualPlatform.position.x - .2f, 23f, theActualPlatform.position.z);

		} else if (GameManager.Instance.currentLevel == "CastleBoss") {
			// The two vertical platforms in right of boss area need different names or scripts will target wrong ones, eg. MovePlatformVertical.
			if(theActualPlatform.position.x < 24.2f) {
				// Is left one.
				gameObject.name = "PlatformVertical";
			} else {
				// Is right one.
				gameObject.name = "PlatformVertical2";
			}
		} else if (GameManager.Instance.currentLevel == "Castle" ) {
				// This box bounds the two door-room platforms, and x 25 separates left from right.
				if(theActualPlatform.position.x > 24.4f && theActualPlatform.position.x < 25.6f && theActualPlatform.position.y > 35f) {
					// The two vertical moving platforms in door room have same names, so need differing ones.
					if(theActualPlatform.position.x < 25f) {	
						// Is left one. this one can start as is. 
						gameObject.name = "PlatformVertical";	
					} else {
						// Is right one.
						gameObject.name = "PlatformVertical2";
					}
				}
				// Mark horizontal first-flipside platforms depending on current pos.
				if((theActualPlatform.position.x == 4.8f && theActualPlatform.position.y == 39.21f)
					||(theActualPlatform.position.x == 10.4f && theActualPlatform.position.y == 39.21f)
					||(theActualPlatform.position.x == 16f && theActualPlatform.position.y == 38.41f)
					||(theActualPlatform.position.x == 32.8f && theActualPlatform.position.y == 18.41f)
					||(theActualPlatform.position.x == 38.4f && theActualPlatform.position.y == 17.21f)
				    ) {
					// Is one that starts at fartherest left pos. Do this and get it moving.
					gameObject.name = "PlatformHorizontal";
					MoveToPatrolPointEnd();
				} else if((theActualPlatform.position.x == 4.8f && theActualPlatform.position.y == 38.41f)
					||(theActualPlatform.position.x == 10.4f && theActualPlatform.position.y == 38.41f)
					||(theActualPlatform.position.x == 28f && theActualPlatform.position.y == 18.41f)
					||(theActualPlatform.position.x == 29.6f && theActualPlatform.position.y == 18.41f)
				    ) {
					// Is one that starts at farther right pos. Do this and get it moving.
					gameObject.name = "PlatformHorizontal";
					MoveToPatrolPointStart();	
				}
				// Mark platforms activated by switches depending on current pos (for some, more accurate x-position checking means must check x first).
				if(theActualPlatform.position.x == 43.2f) {
					if(theActualPlatform.position.y == 18.01f) {
						gameObject.name = "PlatformSwitch1";
					}
				} else if(theActualPlatform.position.x == 5.2f) {
					if(theActualPlatform.position.y == 25.21f) {
						gameObject.name = "PlatformSwitch2";
				}
					
				} else if(theActualPlatform.position.x == 16f) {
					if(theActualPlatform.position.y == 14.81f) {
						gameObject.name = "PlatformSwitch3";
				}
					
				} else if(theActualPlatform.position.x == 41.2f) {
					if(theActualPlatform.position.y == 33.61f) {
						gameObject.name = "PlatformSwitch4";
				}
					
				} else if(theActualPlatform.position.x == 19.2f) {
					if(theActualPlatform.position.y == 32.41f) {
						gameObject.name = "PlatformSwitch5";
				}
					
				} else if(theActualPlatform.position.x == 22.8f) {
					if(theActualPlatform.position.y == 34.81f) {
						gameObject.name = "PlatformSwitch6";
				}
					
				} else if(theActualPlatform.position.x == 21.6f) {
					if(theActualPlatform.position.y == 33.61f) {
						gameObject.name = "PlatformSwitch7";
				}
					
				}
		} else if (GameManager.Instance.currentLevel == "SkyShip" ) {
				// Every platform with x beyond 39.6 is renamed PlatformVertical. The horizontal
				// tables below use smaller x values, so none of these is renamed again.
				if(theActualPlatform.position.x > 39.6f) {
					gameObject.name = "PlatformVertical";
				}
				// Mark horizontal first-flipside platforms depending on current pos.
				if((theActualPlatform.position.x == 29.6f && theActualPlatform.position.y == 16.81f) || (theActualPlatform.position.x == 32f && theActualPlatform.position.y == 16.41f)
					||(theActualPlatform.position.x == 33.2f && theActualPlatform.position.y == 15.61f) || (theActualPlatform.position.x == 30f && theActualPlatform.position.y == 14.41f)
				    ) {
					// Is one that starts at farther right pos. Do this and get it moving.
					gameObject.name = "PlatformHorizontal";
					MoveToPatrolPointEnd();
				} else if((theActualPlatform.position.x == 29.6f && theActualPlatform.position.y == 15.21f) 
					|| (theActualPlatform.position.x == 33.2f && theActualPlatform.position.y == 14.01f)
				    ) {
					// Is one that starts at fartherest left pos. Do this and get it moving.
					gameObject.name = "PlatformHorizontal";
					MoveToPatrolPointStart();						
				}
				if((theActualPlatform.position.x == 20.8f && theActualPlatform.position.y == 22.81f)
					||(theActualPlatform.position.x == 20f && theActualPlatform.position.y == 20.81f)
					||(theActualPlatform.position.x == 21.6f && theActualPlatform.position.y == 20.41f)
					||(theActualPlatform.position.x == 20.4f && theActualPlatform.position.y == 19.61f)
					||(theActualPlatform.position.x == 18f && theActualPlatform.position.y == 21.21f)
					||(theActualPlatform.position.x == 18f && theActualPlatform.position.y == 19.61f)
				    ) {
					// Is one that starts at farther top pos. Do this and get it moving.
					gameObject.name = "PlatformHorizontal";
					MoveToPatrolPointEnd();
				} else if((theActualPlatform.position.x == 18.4f && theActualPlatform.position.y == 22.01f) || (theActualPlatform.position.x == 21.2f && theActualPlatform.position.y == 21.61f)
					 || (theActualPlatform.position.x == 18.4f && theActualPlatform.position.y == 20.41f)
				    ) {
					// Is one that starts at twartherest bottom right pos. Do this and get it moving.
					gameObject.name = "PlatformHorizontal";
					MoveToPatrolPointStart();	
				}
				if((theActualPlatform.position.x == 34f && theActualPlatform.position.y == 27.61f)
					||(theActualPlatform.position.x == 34.8f && theActualPlatform.position.y == 26.01f)
					||(theActualPlatform.position.x == 33.6f && theActualPlatform.position.y == 24.41f)
				    ) {
					// Is one that starts at farther top pos. Do this and get it moving.
					gameObject.name = "PlatformHorizontal";
					MoveToPatrolPointEnd();
				} else if((theActualPlatform.position.x == 36f && theActualPlatform.position.y == 26.81f) || (theActualPlatform.position.x == 32.4f && theActualPlatform.position.y == 25.21f)
					 || (theActualPlatform.position.x == 35.6f && theActualPlatform.position.y == 24.01f)
				    ) {
					// Is one that starts at twartherest bottom right pos. Do this and get it moving.
					gameObject.name = "PlatformHorizontal";
					MoveToPatrolPointStart();	
				}
				if((theActualPlatform.position.x == 12f && theActualPlatform.position.y == 18.01f)
					||(theActualPlatform.position.x == 14.8f && theActualPlatform.position.y == 18.01f)
					|| (theActualPlatform.position.x == 18f && theActualPlatform.position.y == 14.01f)
				    ) {
					// Is one that starts at farther left pos. Do this and get it moving.
					gameObject.name = "PlatformHorizontal";
					MoveToPatrolPointEnd();
				} else if(theActualPlatform.position.x == 21.2f) {
					if(theActualPlatform.position.y == 14.41f) {
						// Is one that starts at twartherest left pos. Do this and get it moving.
						gameObject.name = "PlatformHorizontal";
						MoveToPatrolPointStart();		
				}
				}
		} else if (GameManager.Instance.currentLevel == "CongenitarS" ) {
				if(theActualPlatform.position.x == 26.4f) {
					if(theActualPlatform.position.y == 24.45f) {
						// Is one that starts at farther right pos. Do this and get it moving.
						gameObject.name = "PlatformHorizontal";
						MoveToPatrolPointEnd();
				}
				}
		} else if (GameManager.Instance.currentLevel == "PitchonumS" ) {
				if((theActualPlatform.position.x == 41.6f && theActualPlatform.position.y == 24.05f)
					|| (theActualPlatform.position.x == 41.6f && theActualPlatform.position.y == 25.25f)) {
					// Is one that starts at farther right pos. Do this and get it moving.
					gameObject.name = "PlatformHorizontal";
					MoveToPatrolPointEnd();
				} else if(theActualPlatform.position.x == 40.8f) {
					if(theActualPlatform.position.y == 24.45f) {
						// Is one that starts at twartherest left pos. Do this and get it moving.
						gameObject.name = "PlatformHorizontal";
						MoveToPatrolPointStart();	
				}
				}
		} else if (GameManager.Instance.currentLevel == "StreamantinS" ) {
				if((theActualPlatform.position.x == 21.6f && theActualPlatform.position.y == 20.05f)
					||  (theActualPlatform.position.x == 31.6f && theActualPlatform.position.y == 22.85f)
				     || (theActualPlatform.position.x == 32f && theActualPlatform.position.y == 21.25f)) {
					// Is one that starts at farther right pos. Do this and get it moving.
					gameObject.name = "PlatformHorizontal";
					MoveToPatrolPointEnd();
				} else if(theActualPlatform.position.x == 32.8f) {
					if(theActualPlatform.position.y == 22.05f) {
						// Is one that starts at twartherest left pos. Do this and get it moving.
						gameObject.name = "PlatformHorizontal";
						MoveToPatrolPointStart();
				}
				}
		} else if (GameManager.Instance.currentLevel == "Lab") {
				if((theActualPlatform.position.x == 39.2f && theActualPlatform.position.y == 20.41f)
					|| (theActualPlatform.position.x == 4.4f && theActualPlatform.position.y == 21.61f)
					|| (theActualPlatform.position.x == 45.6f && theActualPlatform.position.y == 20.01f)
				   ) {
					// Is one that starts at farther right pos. Do this and get it moving.
					gameObject.name = "PlatformHorizontal";
					MoveToPatrolPointEnd();
				}	
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager.Instance.gameMode == GameManager.GameMode.Paused) {
			// Pause platform movements.
			if(!pausedGame) {
				pausedGame = true;
				Pause();
			}
		} else {
			// Unpause platform movements.
			if(pausedGame) {
				pausedGame = false;
				UnPause();
			}
		}
	}
	
	// Platform movement method. Triggered by script, to move platform vertically to its destination y.
	public void MovePlatformVertical() {
		StartCoroutine(MovePlatformVerticalNow());
	}
	
	IEnumerator MovePlatformVerticalNow() { 
		// On CastleBoss there is no half-second wait. Once showedPic4 is set the platform jumps
		// straight to 19.6, and the tween below is skipped.
		if(GameManager.Instance.currentLevel != "CastleBoss") {
			// Wait half second before moving, for player to stand on it.
			yield return new WaitForSeconds(.5f);
			if(GameManager.Instance.currentLevel == "SkyTowerBoss") {
				// Start puts this platform at y 23. It then toggles between 23 and 20.05, and 22
				// is a threshold between the two.
				if(theActualPlatform.position.y < 22f) {
					// Boss platforms carry player up also.
					GameManager.Instance.PlatformMovesPlayer();
					// Is bottom one, set dest y to top one y.
					destinationPosY = 23f;	
				} else {
					// Is top one, set dest y to bottom one y.
					destinationPosY = 20.05f;
				}
			} else if(GameManager.Instance.currentLevel == "SkyShip") {
				// Boss platforms carry player up also.
				GameManager.Instance.PlatformMovesPlayer();
				// 16.5 lies between the two stops, 14.4 and 19.205, so the platform goes to
				// whichever stop it is not near.
				if(theActualPlatform.position.y < 16.5f) {
					// Is bottom one, set dest y to top one y.
					destinationPosY = 19.205f;	
				} else {
					// Is top one, set dest y to bottom one y.
					destinationPosY = 14.4f;
				}
			} else if(GameManager.Instance.currentLevel == "Castle") {
					// Both door-room platforms rise to 42, but only the one named PlatformVertical
					// carries the player.
					if(gameObject.name == "PlatformVertical") {
						// Boss platforms carry player up also but only the one named "PlatformVertical".
						GameManager.Instance.PlatformMovesPlayer();
					}
					// Set dest y to top one y.
					destinationPosY = 42f;
			}
		} else {
			// Vertical platform snaps to position on final switch push if on castle boss level.
			destinationPosY = 19.6f;
			if(GameManager.Instance.showedPic4) {
				theActualPlatform.position = new Vector3(theActualPlatform.position.x, destinationPosY, theActualPlatform.position.z);
			}
		}
		
		if(!GameManager.Instance.showedPic4) {
			// The speed is walkSpeed + .1, which is 0.3 units per second with the default.
			iTween.MoveTo(theActualPlatform.gameObject, iTween.Hash("position", new Vector3(theActualPlatform.position.x, destinationPosY, theActualPlatform.position.z), "speed", walkSpeed + .1f, "easetype", "linear", 
		        "oncomplete", "StopPlatformSwitch", "oncompletetarget", gameObject));
		}
	}
	
	void MoveToPatrolPointStart() {
		// UnPause reads this flag to restart toward the same patrol point.
		headingToLeft = true;
		// Only x changes, and the current y and z are kept. On completion the tween calls
		// MoveToPatrolPointEnd, so the two methods alternate without end until iTween.Stop.
		iTween.MoveTo(theActualPlatform.gameObject, iTween.Hash("position", new Vector3(patrolPointStart.position.x, theActualPlatform.position.y, theActualPlatform.position.z), "speed", walkSpeed, "easetype", "linear", 
	        "oncomplete", "MoveToPatrolPointEnd", "oncompletetarget", gameObject));
	}
	
	void MoveToPatrolPointEnd() {
		headingToLeft = false;
		iTween.MoveTo(theActualPlatform.gameObject, iTween.Hash("position", new Vector3(patrolPointEnd.position.x, theActualPlatform.position.y, theActualPlatform.position.z), "speed", walkSpeed, "easetype", "linear", 
	        "oncomplete", "MoveToPatrolPointStart", "oncompletetarget", gameObject));
	}
	
	// Platform movement method. Triggered by script.
	public void MovePlatformSwitch() {
		// The target is 0.4 below the current y at the moment of the call. Repeated calls each
		// lower the platform a further 0.4 from wherever it is.
		iTween.MoveTo(theActualPlatform.gameObject, iTween.Hash("position", new Vector3(theActualPlatform.position.x, theActualPlatform.position.y - .4f, theActualPlatform.position.z), "speed", walkSpeed, "easetype", "linear", 
	        "oncomplete", "StopPlatformSwitch", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// This is the completion target for the vertical and switch tweens. It is empty, so those
	/// platforms rest where their tween ends.
	/// </summary>
	void StopPlatformSwitch() {
	}
	
	/// <summary>
	/// Only objects named PlatformHorizontal by Start are stopped here. Vertical and switch tweens
	/// keep running while paused.
	/// </summary>
	void Pause() {
		if(gameObject.name == "PlatformHorizontal"){
			iTween.Stop(theActualPlatform.gameObject);
		}
	}
	void UnPause() {
		if(gameObject.name == "PlatformHorizontal"){
			// The tween is rebuilt from the current position with a speed rather than a time. The
			// platform therefore resumes at 0.2 units per second whatever distance is left.
			if(headingToLeft) {
				MoveToPatrolPointStart();
			} else {
				MoveToPatrolPointEnd();
			}
		}
	}
}
