/*
 * Drives the flying enemies' movement and shooting as chains of steps. Each step may fire a
 * laserBeam toward the player, sets the facing with leftFlip or rightFlip, and starts an iTween
 * move whose oncomplete names the next step, so control passes from method to method by string
 * name on this gameObject. One chain orbits a point read from GameManager by restarting a
 * coroutine; the others loop through fixed offsets around the wall position or through coordinates
 * picked per currentLevel. The steps share unitStartPositionX, unitStartPositionY and
 * randomShotChanceFlybot as scratch values that each step overwrites before use, and velocity is a
 * speed, so longer moves take longer.
 */
using UnityEngine;
using System.Collections;

public partial class EnemyControl : MonoBehaviour {

	/// <summary>
	/// Orbits the enemy on a 0.2-unit circle around the wall point, moving 4 degrees per pass. Each
	/// pass waits and then starts a fresh copy of this coroutine, so the orbit keeps going only
	/// while enemyDestroyed and defenderAttack both stay false.
	/// </summary>
	IEnumerator FlybotDefenderCircle(){

		if(!enemyDestroyed && !GameManager.Instance.defenderAttack){

			// The orbit direction follows scientistHeadingToLeft: the angle decreases when it is
			// true and increases otherwise, so a full lap is 90 passes either way.
			if(GameManager.Instance.scientistHeadingToLeft == true){
				theActualEnemy.eulerAngles = leftFlip;

				// On a switch to heading left, a positive angle is moved to its negative
				// equivalent so it can keep decreasing without a jump, e.g. 100 becomes -260, then
				// -264.
				if(raptorDefenderAng > 0){
					raptorDefenderAng = raptorDefenderAng - 360;
				}

				raptorDefenderAng = raptorDefenderAng - 4;
				// The angle resets to 0 after a full lap, so it stays within -360..0 here and
				// 0..360 in the other branch.
				if(raptorDefenderAng <= -360){
					raptorDefenderAng = 0;
				}

			}else{
				theActualEnemy.eulerAngles = rightFlip;

				// This mirrors the left branch, e.g. -100 becomes 260, then 264.
				if(raptorDefenderAng < 0){
					raptorDefenderAng = raptorDefenderAng + 360;
				}

				raptorDefenderAng = raptorDefenderAng + 4;
				if(raptorDefenderAng >= 360){
					raptorDefenderAng = 0;
				}
			}


			// Sine drives x and cosine drives y, so angle 0 puts the enemy 0.2 above the centre
			// and angle 90 puts it 0.2 to the right. Increasing angles therefore turn clockwise.
			raptorDefenderPosX = GameManager.Instance.playerOnIceSkyWallPosX + 0.2f * Mathf.Sin(raptorDefenderAng * Mathf.Deg2Rad);
			raptorDefenderPosY = GameManager.Instance.playerOnIceSkyWallPosY + 0.2f * Mathf.Cos(raptorDefenderAng * Mathf.Deg2Rad); 
			
			theActualEnemy.position = new Vector3(raptorDefenderPosX, raptorDefenderPosY, theActualEnemy.position.z);


			// Random.Range with ints excludes the maximum, so this rolls 1..99 and fires on about
			// 1 pass in 99, but only while allowShoot is true.
			randomShotChanceFlybot = Random.Range(1, 100);
			if(randomShotChanceFlybot == 1 && allowShoot == true){
				// Clearing allowShoot before firing stops later passes from shooting until
				// DefenderReCharge sets it back.
				allowShoot = false;
	    		
				// The beam spawns 0.13 to the side nearest the player and slightly below centre.
				// The two sides use different z values.
				if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){
	    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
	    		}else{
	    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right
	    		}


				StartCoroutine(DefenderReCharge());
			}
			
			// WaitForSeconds never resumes sooner than the next frame, so the orbit advances at
			// most once per frame.
			yield return new WaitForSeconds(0.01f);
			StartCoroutine(FlybotDefenderCircle());
		}
	}



	/// <summary>
	/// Re-arms the orbit's shooting 2.5 seconds after a shot, which limits the orbit to one shot
	/// per 2.5 seconds at most.
	/// </summary>
	IEnumerator DefenderReCharge(){
		yield return new WaitForSeconds(2.5f);

		allowShoot = true;
	}






	/// <summary>
	/// First of four steps that loop 1→2→3→4→1 through iTween callbacks. Each step targets an x
	/// offset from the wall position (0.3, 0.4, 0.6, then 0.4) and a y offset above the player
	/// (0.1, 0.2, 0.1, then 0). Each step also has a 1 in 7 chance to shoot.
	/// </summary>
	void DefenderAttack(){

		unitStartPositionX = 0.3f; // enemyX

		// This rolls 1..7, so the shot below fires one time in seven. Unlike the orbit, it is not
		// gated by allowShoot.
		randomShotChanceFlybot = Random.Range(1, 8);

		// The enemy turns to face the player on every step, whether or not it fires.
		if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){

			theActualEnemy.eulerAngles = leftFlip; // left


    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
    		}
    	}else{

			theActualEnemy.eulerAngles = rightFlip; // right

    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right
    		}
    	}

		
		// The offset is mirrored to the other side of the wall point while the scientist heads
		// left, e.g. 0.3 becomes -0.3.
		if(GameManager.Instance.scientistHeadingToLeft == true){
			unitStartPositionX = -unitStartPositionX;
		}



		// iTween calls the method named in oncomplete on gameObject once the move ends. Renaming
		// any step method without updating these strings silently breaks the loop.
		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(GameManager.Instance.playerOnIceSkyWallPosX + unitStartPositionX, GameManager.Instance.playerCurrentPosition.y + 0.1f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "DefenderAttack2", "oncompletetarget", gameObject));



	}






	/// <summary>
	/// Second step of the loop: target x offset 0.4, y 0.2 above the player, then continues to
	/// DefenderAttack3.
	/// </summary>
	void DefenderAttack2(){
		unitStartPositionX = 0.4f; // enemyX
		randomShotChanceFlybot = Random.Range(1, 8);


		if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){

			theActualEnemy.eulerAngles = leftFlip; // left


    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
    		}
    	}else{

			theActualEnemy.eulerAngles = rightFlip; // right


    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right
    		}
    	}



    	if(GameManager.Instance.scientistHeadingToLeft == true){
			unitStartPositionX = -unitStartPositionX;
		}

		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(GameManager.Instance.playerOnIceSkyWallPosX + unitStartPositionX, GameManager.Instance.playerCurrentPosition.y + 0.2f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "DefenderAttack3", "oncompletetarget", gameObject));


	}
	/// <summary>
	/// Third step: target x offset 0.6, y 0.1 above the player, then continues to DefenderAttack4.
	/// </summary>
	void DefenderAttack3(){
		unitStartPositionX = 0.6f; // enemyX
		randomShotChanceFlybot = Random.Range(1, 8);


		if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){

			theActualEnemy.eulerAngles = leftFlip; // left


    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
    		}
    	}else{

			theActualEnemy.eulerAngles = rightFlip; // right


    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right
    		}
    	}


    	if(GameManager.Instance.scientistHeadingToLeft == true){
			unitStartPositionX = -unitStartPositionX;
		}

		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(GameManager.Instance.playerOnIceSkyWallPosX + unitStartPositionX, GameManager.Instance.playerCurrentPosition.y + 0.1f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "DefenderAttack4", "oncompletetarget", gameObject));


	}
	/// <summary>
	/// Fourth step: target x offset 0.4, at the player's own height. It hands control back to
	/// DefenderAttack, so the cycle repeats until something outside these methods stops the tweens.
	/// </summary>
	void DefenderAttack4(){
		unitStartPositionX = 0.4f; // enemyX
		randomShotChanceFlybot = Random.Range(1, 8);


		if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){

			theActualEnemy.eulerAngles = leftFlip; // left


    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
    		}
    	}else{

			theActualEnemy.eulerAngles = rightFlip; // right


    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right
    		}
    	}


    	if(GameManager.Instance.scientistHeadingToLeft == true){
			unitStartPositionX = -unitStartPositionX;
		}

		// The y target uses the player's current height, read when this step starts, so the loop
		// follows the player vertically between steps.
		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(GameManager.Instance.playerOnIceSkyWallPosX + unitStartPositionX, GameManager.Instance.playerCurrentPosition.y, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "DefenderAttack", "oncompletetarget", gameObject));



	}
	






	/// <summary>
	/// Starts the colossus path: a 0.2 sideways move (to the left when headingToLeft) that ends at
	/// y 20. It then loops SpawnFlybotRaptorC → C2 → C3 → C.
	/// </summary>
	void SpawnFlybotRaptorColossus(){ // COLOSSUS SPAWN - USES INVISIBLE PATROLLING ENEMY
		

		unitStartPositionX = 0.2f; // enemyX

		if(headingToLeft == true){
			unitStartPositionX = -unitStartPositionX;
		}



		
		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x + unitStartPositionX, 20f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotRaptorC", "oncompletetarget", gameObject));




	}

	/// <summary>
	/// Colossus step that may shoot (1 in 7), then picks one of four x offsets and one of two
	/// heights at random.
	/// </summary>
	void SpawnFlybotRaptorC(){
		

		randomShotChanceFlybot = Random.Range(1, 8);


		if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){

			theActualEnemy.eulerAngles = leftFlip; // left


    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
    		}
    	}else{

			theActualEnemy.eulerAngles = rightFlip; // right

    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right
    		}
    	}





		// random start positions
		randomShotChanceFlybot = Random.Range(1, 5);
		// Roll 1..4 picks offset 0, 0.2, 0.4 or 0.6 with equal chance.
		if(randomShotChanceFlybot == 1){
			unitStartPositionX = 0f;
		}else if(randomShotChanceFlybot == 2){
			unitStartPositionX = 0.2f;
		}else if(randomShotChanceFlybot == 3){
			unitStartPositionX = 0.4f;
		}else{
			unitStartPositionX = 0.6f;
		}



		// Heading left places the target at 23.4 minus the offset (23.4 down to 22.8); otherwise
		// it is 25 plus the offset (25 up to 25.6).
		if(headingToLeft == true){
			unitStartPositionX = 23.4f - unitStartPositionX;
		}else{
			unitStartPositionX = 25f + unitStartPositionX;
		}


		// random start positions Y
		randomShotChanceFlybot = Random.Range(1, 3);
		// Roll 1..2 picks a height of 20 or 20.4, each half the time.
		if(randomShotChanceFlybot == 1){
			unitStartPositionY = 0f;
		}else{
			unitStartPositionY = 0.4f;
		}



		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(unitStartPositionX, 20f + unitStartPositionY, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotRaptorC2", "oncompletetarget", gameObject));

	}

	/// <summary>
	/// Colossus step that may shoot, then targets around x 24.2 at height 20.4 or 20.8.
	/// </summary>
	void SpawnFlybotRaptorC2(){


		randomShotChanceFlybot = Random.Range(1, 8);


		if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){

			theActualEnemy.eulerAngles = leftFlip; // left


    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
    		}
    	}else{

			theActualEnemy.eulerAngles = rightFlip; // right

    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right
    		}
    	}




		randomShotChanceFlybot = Random.Range(1, 5);
		if(randomShotChanceFlybot == 1){
			unitStartPositionX = 0f;
		}else if(randomShotChanceFlybot == 2){
			unitStartPositionX = 0.2f;
		}else if(randomShotChanceFlybot == 3){
			unitStartPositionX = 0.4f;
		}else{
			unitStartPositionX = 0.6f;
		}


		// While heading left the offset is subtracted, giving x from 24.2 down to 23.6; otherwise
		// x runs from 24.2 to 24.8.
		if(headingToLeft == true){
			unitStartPositionX = -unitStartPositionX;
		}




		randomShotChanceFlybot = Random.Range(1, 3);
		if(randomShotChanceFlybot == 1){
			unitStartPositionY = 0f;
		}else{
			unitStartPositionY = 0.4f;
		}



		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(24.2f + unitStartPositionX, 20.4f + unitStartPositionY, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotRaptorC3", "oncompletetarget", gameObject));


	}

	/// <summary>
	/// Colossus step that may shoot, then targets near the centre band at height 20 or 20.4, and
	/// returns to SpawnFlybotRaptorC.
	/// </summary>
	void SpawnFlybotRaptorC3(){


		randomShotChanceFlybot = Random.Range(1, 8);


		if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){

			theActualEnemy.eulerAngles = leftFlip; // left


    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
    		}
    	}else{

			theActualEnemy.eulerAngles = rightFlip; // right

    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right
    		}
    	}




		randomShotChanceFlybot = Random.Range(1, 5);
		if(randomShotChanceFlybot == 1){
			unitStartPositionX = 0f;
		}else if(randomShotChanceFlybot == 2){
			unitStartPositionX = 0.2f;
		}else if(randomShotChanceFlybot == 3){
			unitStartPositionX = 0.4f;
		}else{
			unitStartPositionX = 0.6f;
		}


		// Heading left gives 24.4 minus the offset (24.4 to 23.8); otherwise it gives 24 plus the
		// offset (24 to 24.6).
		if(headingToLeft == true){
			unitStartPositionX = 24.4f - unitStartPositionX;
		}else{
			unitStartPositionX = 24f + unitStartPositionX;
		}


		randomShotChanceFlybot = Random.Range(1, 3);
		if(randomShotChanceFlybot == 1){
			unitStartPositionY = 0f;
		}else{
			unitStartPositionY = 0.4f;
		}


		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(unitStartPositionX, 20f + unitStartPositionY, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotRaptorC", "oncompletetarget", gameObject));


	}


	/// <summary>
	/// Public entry for the fast raptor. It resets the enemy and starts the first move for the
	/// current level.
	/// </summary>
	public void SpawnFlybotRaptor(){ // FLYING FAST RAPTORS USED IN DEFEND RAID WAREHOUSE
		// unitOnScreen stays true once set, so repeat calls return here until other code clears
		// it.
		if(unitOnScreen == true){ // coming out
			return;
		}

		unitOnScreen = true;

		enemyGotHit = false;
		// A fresh raptor starts with one health point and no hit flag.
		health = 1;


		theActualEnemy.eulerAngles = leftFlip;

		// animation
		enemySprite.Play(walkAnim);
		enemySprite.AnimationCompleted = null; // do not delete



		// Only these two level names start a move. For any other level the raptor is marked on
		// screen but does not move.
		if(GameManager.Instance.currentLevel == "Warehouse2Boss"){
			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(25.2f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotRaptor2", "oncompletetarget", gameObject)); // first raptor

		}else if(GameManager.Instance.currentLevel == "SkyShipBoss"){
			
			// When currentBossHealth equals 5, the raptor faces right, is placed 11.2 left of
			// unitStartPositionX at y 20, and flies right to x 22.5. unitStartPositionX must
			// already hold the wanted spawn x when this is called.
			if(GameManager.Instance.currentBossHealth == 5){ // first boss raptor
				theActualEnemy.eulerAngles = rightFlip;
				theActualEnemy.position = new Vector3(unitStartPositionX - 11.2f, 20f, theActualEnemy.position.z);
				iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(22.5f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotRaptor2", "oncompletetarget", gameObject));
			}else{
			
				// Otherwise the raptor appears at unitStartPositionX, y 21.2, flies to x 25.9, and
				// then drops to y 20 in SpawnFlybotRaptorBefore2 before attacking.
				theActualEnemy.position = new Vector3(unitStartPositionX, 21.2f, theActualEnemy.position.z); // random out of screen boss raptor
				iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(25.9f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotRaptorBefore2", "oncompletetarget", gameObject));
			}

		}
		
	}

	/// <summary>
	/// Drops straight down to y 20 at the current x, then hands off to SpawnFlybotRaptor2.
	/// </summary>
	void SpawnFlybotRaptorBefore2(){
		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, 20f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotRaptor2", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Chooses the next attack position. In the warehouse level it uses the player's x; in the sky
	/// ship level it uses the raptor's own height and x.
	/// </summary>
	void SpawnFlybotRaptor2(){
		



		// slighty  differnt attack vectors after first spawn
		if(GameManager.Instance.currentLevel == "Warehouse2Boss"){
			// The player's x selects the target: below 23.1 goes to 23.8, below 23.9 goes to 24.3,
			// and anything else goes to 24.8, always at y 20.
			if(GameManager.Instance.playerCurrentPosition.x < 23.1f){
				iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(23.8f, 20f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotDown", "oncompletetarget", gameObject));
			}else if(GameManager.Instance.playerCurrentPosition.x < 23.9f){
				iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(24.3f, 20f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotDown", "oncompletetarget", gameObject));
			}else{
				iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(24.8f, 20f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotDown", "oncompletetarget", gameObject));
			}

		}else if(GameManager.Instance.currentLevel == "SkyShipBoss"){
			// A raptor above 20.6 (that is, at the 20.8 height set in SpawnFlybotUp) skips this
			// move and goes straight to SpawnFlybotDown. That call is made directly, not through a
			// tween.
			if(theActualEnemy.position.y > 20.6f){
				SpawnFlybotDown();
				return;

			}else{

				// Roll 1..3: one time in three the raptor faces the player and fires at once.
				randomShotChanceFlybot = Random.Range(1, 4);
				if(randomShotChanceFlybot == 1){ // bosses raptors from the very second wave, can already shoot at the player



					if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){

						theActualEnemy.eulerAngles = leftFlip; // left

						Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
					}else{
					
						theActualEnemy.eulerAngles = rightFlip; // right

						Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right

					}

				}



				// The raptor moves sideways to 24.3 if it is right of 24.2, otherwise to 24.1,
				// keeping its height.
				if(theActualEnemy.position.x > 24.2f){
					iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(24.3f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotDown", "oncompletetarget", gameObject));
				}else{
					iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(24.1f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotDown", "oncompletetarget", gameObject));
				}
			}
		}
	}


	/// <summary>
	/// Pre-attack step. The warehouse level fires one time in seven and always turns to face the
	/// player. Every other level fires one time in three and only turns when firing.
	/// </summary>
	void SpawnFlybotDown(){ // boss raptor after 2 attack
		if(GameManager.Instance.currentLevel == "Warehouse2Boss"){
			randomShotChanceFlybot = Random.Range(1, 8);
			
			
			// if chance to shoot before attacking
			if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){

				theActualEnemy.eulerAngles = leftFlip; // left

				if(randomShotChanceFlybot == 1){
    				Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
    			}
    		}else{

				theActualEnemy.eulerAngles = rightFlip; // right

    			if(randomShotChanceFlybot == 1){
    				Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right
    			}
    		}

		}else{
			randomShotChanceFlybot = Random.Range(1, 4);
			
			
			// if chance to shoot before attacking
			if(randomShotChanceFlybot == 1){ // bosses raptors from the very second wave, can already shoot at the player
				if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){
					theActualEnemy.eulerAngles = leftFlip; // left
					
					Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
				}else{
					theActualEnemy.eulerAngles = rightFlip; // right

					Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right
					

				}
			}
		}

		// The move target is fixed per level, (23.8, 20) or (24.2, 20.8), and both lead to
		// SpawnFlybotAttack.
		if(GameManager.Instance.currentLevel == "Warehouse2Boss"){
			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(23.8f, 20f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotAttack", "oncompletetarget", gameObject));
		}else if(GameManager.Instance.currentLevel == "SkyShipBoss"){
			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(24.2f, 20.8f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotAttack", "oncompletetarget", gameObject));
		}
	}

	/// <summary>
	/// The sweep across. The warehouse level may shoot and then flies level to x 23.2. The sky ship
	/// level picks left (22.5) or right (25.9) with equal chance and faces that way without
	/// shooting.
	/// </summary>
	void SpawnFlybotAttack(){ // attack
		if(GameManager.Instance.currentLevel == "Warehouse2Boss"){
			randomShotChanceFlybot = Random.Range(1, 8);


			if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){

				theActualEnemy.eulerAngles = leftFlip; // left


    			if(randomShotChanceFlybot == 1){
    				Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
    			}
    		}else{

				theActualEnemy.eulerAngles = rightFlip; // right


    			if(randomShotChanceFlybot == 1){
    				Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right
    			}
    		}




			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(23.2f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotUp", "oncompletetarget", gameObject));// heading to tank
		}else if(GameManager.Instance.currentLevel == "SkyShipBoss"){
			// Roll 1..2 decides the sweep direction.
			randomShotChanceFlybot = Random.Range(1, 3);
			
			if(randomShotChanceFlybot == 1){
				
				theActualEnemy.eulerAngles = leftFlip; // left
				
				iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(22.5f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotUp", "oncompletetarget", gameObject));// heading to tank
				
			}else{
				theActualEnemy.eulerAngles = rightFlip; // right
				
				iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(25.9f, theActualEnemy.position.y, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotUp", "oncompletetarget", gameObject));// heading to tank
				
			}
		}
	}

	/// <summary>
	/// Climb after the sweep. The warehouse level may shoot, rises to (23, 20.4), and continues to
	/// SpawnFlybotUp2. The sky ship level picks a new height and loops back into
	/// SpawnFlybotRaptor2.
	/// </summary>
	void SpawnFlybotUp(){
		if(GameManager.Instance.currentLevel == "Warehouse2Boss"){
			randomShotChanceFlybot = Random.Range(1, 8);


			if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){

				theActualEnemy.eulerAngles = leftFlip; // left

    			if(randomShotChanceFlybot == 1){
    				Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
    			}
    		}else{
				theActualEnemy.eulerAngles = rightFlip; // right
    			if(randomShotChanceFlybot == 1){
    				Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right
    			}
    		}




			iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(23f, 20.4f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotUp2", "oncompletetarget", gameObject));


		}else if(GameManager.Instance.currentLevel == "SkyShipBoss"){

			// The sky ship raptor faces left when right of 24.2, toward the 22.5–25.9 band's
			// middle, whatever the player's position.
			if(theActualEnemy.position.x > 24.2f){
				theActualEnemy.eulerAngles = leftFlip; // left
			}else{
				theActualEnemy.eulerAngles = rightFlip; // right
			}


			// Roll 1..7: a 1 (one in seven) climbs to 20.8, which makes SpawnFlybotRaptor2 go
			// straight down. A 2 to 4 (three in seven) picks 20.4, and a 5 to 7 (three in seven)
			// picks 20.
			randomShotChanceFlybot = Random.Range(1, 8);
			if(randomShotChanceFlybot == 1){
				iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, 20.8f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotRaptor2", "oncompletetarget", gameObject));

			}else if(randomShotChanceFlybot <= 4){
				iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, 20.4f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotRaptor2", "oncompletetarget", gameObject));
				
			}else{
				iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(theActualEnemy.position.x, 20f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotRaptor2", "oncompletetarget", gameObject));
				
			}
		}
	}


	/// <summary>
	/// Warehouse-only step after the climb. It may shoot (1 in 7) while facing the player.
	/// </summary>
	void SpawnFlybotUp2(){
		

		randomShotChanceFlybot = Random.Range(1, 8);


		if(GameManager.Instance.playerCurrentPosition.x < theActualEnemy.position.x){

			theActualEnemy.eulerAngles = leftFlip; // left

    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x - 0.13f, theActualEnemy.position.y - 0.006f, 0.005f), Quaternion.identity); // left
    		}
    	}else{
			theActualEnemy.eulerAngles = rightFlip; // right
    		if(randomShotChanceFlybot == 1){
    			Instantiate(laserBeam, new Vector3(theActualEnemy.position.x + 0.13f, theActualEnemy.position.y - 0.006f, 0.002f), Quaternion.identity); // right
    		}
    	}







		// This step moves to (23.5, 20.8) and names SpawnFlybotDown2 as the next step. It is the
		// last step of this warehouse path.
		iTween.MoveTo(theActualEnemy.gameObject, iTween.Hash("position", new Vector3(23.5f, 20.8f, theActualEnemy.position.z), "speed", velocity, "easetype", "linear", "oncomplete", "SpawnFlybotDown2", "oncompletetarget", gameObject));

	}




}
