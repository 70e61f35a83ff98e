/*
 * Scene-event handlers and screen fades for the game manager. Each triggered method looks up
 * fixed-named scene objects with GameObject.Find and forwards one call to a component on them, and
 * a few coroutines space those calls out over time. GameObject.Find only returns active objects,
 * so every named object must be active when its method runs. Pause, button and music helpers go
 * through the UI-Buttons object, the HUD manager and the MusicManager singleton. The fade pair
 * tweens the black object with iTween and, on completion, runs callbackDelegate once and clears
 * it, so a caller must set the delegate before starting the fade.
 */
using UnityEngine;
using System.Collections;

public partial class GameManager : MonoBehaviour {
	/// <summary>
	/// Parameterless action with no result, the shape of a call to run when something finishes.
	/// </summary>
	public delegate void Callback();

	public enum GameMode {
		Level,
		Loading,
		Playing,
		Paused,
		EndOfLevel
	};

	#region Triggered Methods
		
	/// <summary>
	/// Drops the police shields in reverse order, 3 then 2 then 1, each 0.25 s apart, so the last
	/// shield falls 0.5 s after start. BossPolice moves in the same frame as shield 1, with no
	/// wait. It yields, so it only runs when passed to StartCoroutine; a direct call just builds
	/// the iterator.
	/// </summary>
	IEnumerator PoliceSupportEndNow() {
		GameObject BPS3 = GameObject.Find("PoliceDef3");
		BPS3.GetComponentInChildren<FlipControl>().DeactivatePoliceShield();
		yield return new WaitForSeconds(0.25f);
		GameObject BPS2 = GameObject.Find("PoliceDef2");
		BPS2.GetComponentInChildren<FlipControl>().DeactivatePoliceShield();
		yield return new WaitForSeconds(0.25f);
		GameObject BPS1 = GameObject.Find("PoliceDef1");
		BPS1.GetComponentInChildren<FlipControl>().DeactivatePoliceShield();
		GameObject BP = GameObject.Find("BossPolice");
		BP.GetComponentInChildren<EnemyControl>().MovePolice();
	}
	
	/// <summary>
	/// Each FlyAwayFlybotTankN, N from 1 to 12, finds FlybotTransporterN by its exact name and
	/// calls FlyAway on the EnemyControl found on that object or its children. The number in the
	/// method name must match the scene object's name.
	/// </summary>
	public void FlyAwayFlybotTank1() {
		GameObject FT1 = GameObject.Find("FlybotTransporter1");
		FT1.GetComponentInChildren<EnemyControl>().FlyAway();
	}
	
	public void FlyAwayFlybotTank2() {
		GameObject FT2 = GameObject.Find("FlybotTransporter2");
		FT2.GetComponentInChildren<EnemyControl>().FlyAway();
	}
	
	public void FlyAwayFlybotTank3() {
		GameObject FT3 = GameObject.Find("FlybotTransporter3");
		FT3.GetComponentInChildren<EnemyControl>().FlyAway();
	}
	
	public void FlyAwayFlybotTank4() {
		GameObject FT4 = GameObject.Find("FlybotTransporter4");
		FT4.GetComponentInChildren<EnemyControl>().FlyAway();
	}
	
	public void FlyAwayFlybotTank5() {
		GameObject FT5 = GameObject.Find("FlybotTransporter5");
		FT5.GetComponentInChildren<EnemyControl>().FlyAway();
	}
	
	public void FlyAwayFlybotTank6() {
		GameObject FT6 = GameObject.Find("FlybotTransporter6");
		FT6.GetComponentInChildren<EnemyControl>().FlyAway();
	}
	
	public void FlyAwayFlybotTank7() {
		GameObject FT7 = GameObject.Find("FlybotTransporter7");
		FT7.GetComponentInChildren<EnemyControl>().FlyAway();
	}
	
	public void FlyAwayFlybotTank8() {
		GameObject FT8 = GameObject.Find("FlybotTransporter8");
		FT8.GetComponentInChildren<EnemyControl>().FlyAway();
	}
	
	public void FlyAwayFlybotTank9() {
		GameObject FT9 = GameObject.Find("FlybotTransporter9");
		FT9.GetComponentInChildren<EnemyControl>().FlyAway();
	}
	
	public void FlyAwayFlybotTank10() {
		GameObject FT10 = GameObject.Find("FlybotTransporter10");
		FT10.GetComponentInChildren<EnemyControl>().FlyAway();
	}
	
	public void FlyAwayFlybotTank11() {
		GameObject FT11 = GameObject.Find("FlybotTransporter11");
		FT11.GetComponentInChildren<EnemyControl>().FlyAway();
	}
	
	public void FlyAwayFlybotTank12() {
		GameObject FT12 = GameObject.Find("FlybotTransporter12");
		FT12.GetComponentInChildren<EnemyControl>().FlyAway();
	}
	
	/// <summary>
	/// DestroyTankN, N from 1 to 12, calls PreDie on the EnemyControl under TankN; what happens
	/// next is up to that component.
	/// </summary>
	public void DestroyTank1() {
		GameObject T1 = GameObject.Find("Tank1");
		T1.GetComponentInChildren<EnemyControl>().PreDie();
	}
	
	public void DestroyTank2() {
		GameObject T2 = GameObject.Find("Tank2");
		T2.GetComponentInChildren<EnemyControl>().PreDie();
	}
	
	public void DestroyTank3() {
		GameObject T3 = GameObject.Find("Tank3");
		T3.GetComponentInChildren<EnemyControl>().PreDie();
	}
	
	public void DestroyTank4() {
		GameObject T4 = GameObject.Find("Tank4");
		T4.GetComponentInChildren<EnemyControl>().PreDie();
	}
	
	public void DestroyTank5() {
		GameObject T5 = GameObject.Find("Tank5");
		T5.GetComponentInChildren<EnemyControl>().PreDie();
	}
	
	public void DestroyTank6() {
		GameObject T6 = GameObject.Find("Tank6");
		T6.GetComponentInChildren<EnemyControl>().PreDie();
	}
	
	public void DestroyTank7() {
		GameObject T7 = GameObject.Find("Tank7");
		T7.GetComponentInChildren<EnemyControl>().PreDie();
	}
	
	public void DestroyTank8() {
		GameObject T8 = GameObject.Find("Tank8");
		T8.GetComponentInChildren<EnemyControl>().PreDie();
	}
	
	public void DestroyTank9() {
		GameObject T9 = GameObject.Find("Tank9");
		T9.GetComponentInChildren<EnemyControl>().PreDie();
	}
	
	public void DestroyTank10() {
		GameObject T10 = GameObject.Find("Tank10");
		T10.GetComponentInChildren<EnemyControl>().PreDie();
	}
	
	public void DestroyTank11() {
		GameObject T11 = GameObject.Find("Tank11");
		T11.GetComponentInChildren<EnemyControl>().PreDie();
	}
	
	public void DestroyTank12() {
		GameObject T12 = GameObject.Find("Tank12");
		T12.GetComponentInChildren<EnemyControl>().PreDie();
	}
	
	/// <summary>
	/// Unlike the enemy triggers, this uses GetComponent, so PlayerControl must sit on the
	/// CyberGargoyle object itself, not on a child.
	/// </summary>
	public void MovePlayerTowardsNinja() {
		GameObject MPTN = GameObject.Find("CyberGargoyle");
		MPTN.GetComponent<PlayerControl>().MovePlayerTowardsNinjaNow();
	}

	public void AttackPlayer() {
		GameObject AP = GameObject.Find("BossNinja");
		AP.GetComponentInChildren<EnemyControl>().AttackPlayerNow();
	}
	
	/// <summary>
	/// Calls SpawnFireHoleBoss on FireHoleBoss1 to FireHoleBoss10 one after another in a single
	/// frame, so all ten start together. If any one is not found, the exception stops the calls
	/// after it.
	/// </summary>
	public void FireHoleStart() {
		GameObject FHB1 = GameObject.Find("FireHoleBoss1");
		FHB1.GetComponentInChildren<ObjectControl2>().SpawnFireHoleBoss();
		GameObject FHB2 = GameObject.Find("FireHoleBoss2");
		FHB2.GetComponentInChildren<ObjectControl2>().SpawnFireHoleBoss();
		GameObject FHB3 = GameObject.Find("FireHoleBoss3");
		FHB3.GetComponentInChildren<ObjectControl2>().SpawnFireHoleBoss();
		GameObject FHB4 = GameObject.Find("FireHoleBoss4");
		FHB4.GetComponentInChildren<ObjectControl2>().SpawnFireHoleBoss();
		GameObject FHB5 = GameObject.Find("FireHoleBoss5");
		FHB5.GetComponentInChildren<ObjectControl2>().SpawnFireHoleBoss();
		GameObject FHB6 = GameObject.Find("FireHoleBoss6");
		FHB6.GetComponentInChildren<ObjectControl2>().SpawnFireHoleBoss();
		GameObject FHB7 = GameObject.Find("FireHoleBoss7");
		FHB7.GetComponentInChildren<ObjectControl2>().SpawnFireHoleBoss();
		GameObject FHB8 = GameObject.Find("FireHoleBoss8");
		FHB8.GetComponentInChildren<ObjectControl2>().SpawnFireHoleBoss();
		GameObject FHB9 = GameObject.Find("FireHoleBoss9");
		FHB9.GetComponentInChildren<ObjectControl2>().SpawnFireHoleBoss();
		GameObject FHB10 = GameObject.Find("FireHoleBoss10");
		FHB10.GetComponentInChildren<ObjectControl2>().SpawnFireHoleBoss();
	}
	
	public void CallBossBat() {
		GameObject CBB = GameObject.Find("BossBat");
		CBB.GetComponentInChildren<EnemyControl>().CalledBossBat();
	}
	
	/// <summary>
	/// Wraps SpawnBatsNow in StartCoroutine, so callers get the staggered spawn from a plain method
	/// call.
	/// </summary>
	public void SpawnBats() {
		StartCoroutine(SpawnBatsNow());
	}
	/// <summary>
	/// Spawns Bat1 to Bat7 with 0.3 s between each. That gives six gaps, so Bat7 appears 1.8 s
	/// after Bat1. The coroutine runs on this manager, so it stops if this GameObject is
	/// deactivated or destroyed.
	/// </summary>
	IEnumerator SpawnBatsNow() {
		GameObject BCBS1 = GameObject.Find("Bat1");
		BCBS1.GetComponentInChildren<EnemyControl>().SpawnBat();
		yield return new WaitForSeconds(0.3f);
		GameObject BCBS2 = GameObject.Find("Bat2");
		BCBS2.GetComponentInChildren<EnemyControl>().SpawnBat();
		yield return new WaitForSeconds(0.3f);
		GameObject BCBS3 = GameObject.Find("Bat3");
		BCBS3.GetComponentInChildren<EnemyControl>().SpawnBat();
		yield return new WaitForSeconds(0.3f);
		GameObject BCBS4 = GameObject.Find("Bat4");
		BCBS4.GetComponentInChildren<EnemyControl>().SpawnBat();
		yield return new WaitForSeconds(0.3f);
		GameObject BCBS5 = GameObject.Find("Bat5");
		BCBS5.GetComponentInChildren<EnemyControl>().SpawnBat();
		yield return new WaitForSeconds(0.3f);
		GameObject BCBS6 = GameObject.Find("Bat6");
		BCBS6.GetComponentInChildren<EnemyControl>().SpawnBat();
		yield return new WaitForSeconds(0.3f);
		GameObject BCBS7 = GameObject.Find("Bat7");
		BCBS7.GetComponentInChildren<EnemyControl>().SpawnBat();
	}
	
	/// <summary>
	/// Calls DivideBat on Bat1 through Bat15 in one frame. SpawnBatsNow only touches Bat1 to Bat7,
	/// so Bat8 to Bat15 must already be present and active under those names when this runs.
	/// </summary>
	public void DivideBossBat() {
		GameObject BB = GameObject.Find("Bat1");
		BB.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject B = GameObject.Find("Bat2");
		B.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject Ba = GameObject.Find("Bat3");
		Ba.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject BBa = GameObject.Find("Bat4");
		BBa.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject Bat = GameObject.Find("Bat5");
		Bat.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject Bb = GameObject.Find("Bat6");
		Bb.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject Bc = GameObject.Find("Bat7");
		Bc.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject Bd = GameObject.Find("Bat8");
		Bd.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject Be = GameObject.Find("Bat9");
		Be.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject Bf = GameObject.Find("Bat10");
		Bf.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject Bg = GameObject.Find("Bat11");
		Bg.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject Bh = GameObject.Find("Bat12");
		Bh.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject Bi = GameObject.Find("Bat13");
		Bi.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject Bj = GameObject.Find("Bat14");
		Bj.GetComponentInChildren<EnemyControl>().DivideBat();
		GameObject Bk = GameObject.Find("Bat15");
		Bk.GetComponentInChildren<EnemyControl>().DivideBat();
	}
	
	/// <summary>
	/// Same Bat1 to Bat15 sweep as DivideBossBat, calling BatToNinja on each bat in one frame.
	/// </summary>
	public void BatMovesToGround() {
		GameObject BT1 = GameObject.Find("Bat1");
		BT1.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT2 = GameObject.Find("Bat2");
		BT2.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT3 = GameObject.Find("Bat3");
		BT3.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT4 = GameObject.Find("Bat4");
		BT4.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT5 = GameObject.Find("Bat5");
		BT5.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT6 = GameObject.Find("Bat6");
		BT6.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT7 = GameObject.Find("Bat7");
		BT7.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT8 = GameObject.Find("Bat8");
		BT8.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT9 = GameObject.Find("Bat9");
		BT9.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT10 = GameObject.Find("Bat10");
		BT10.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT11 = GameObject.Find("Bat11");
		BT11.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT12 = GameObject.Find("Bat12");
		BT12.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT13 = GameObject.Find("Bat13");
		BT13.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT14 = GameObject.Find("Bat14");
		BT14.GetComponentInChildren<EnemyControl>().BatToNinja();
		GameObject BT15 = GameObject.Find("Bat15");
		BT15.GetComponentInChildren<EnemyControl>().BatToNinja();
	}
	
	public void SpawnNinjaBack() {
		GameObject SNB = GameObject.Find("BossNinja");
		SNB.GetComponentInChildren<EnemyControl>().SpawnNinjaBackNow();
	}
	
	/// <summary>
	/// Resets the enemy health display on all thirty HUD slots, health1 to health30, in order. The
	/// slot count is fixed by these names, so a health bar with a different number of slots needs
	/// this list changed to match.
	/// </summary>
	public void HUDBossHealth() {
		GameObject HUDE1 = GameObject.Find("health1");
		HUDE1.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE2 = GameObject.Find("health2");
		HUDE2.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE3 = GameObject.Find("health3");
		HUDE3.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE4 = GameObject.Find("health4");
		HUDE4.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE5 = GameObject.Find("health5");
		HUDE5.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE6 = GameObject.Find("health6");
		HUDE6.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE7 = GameObject.Find("health7");
		HUDE7.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE8 = GameObject.Find("health8");
		HUDE8.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE9 = GameObject.Find("health9");
		HUDE9.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE10 = GameObject.Find("health10");
		HUDE10.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE11 = GameObject.Find("health11");
		HUDE11.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE12 = GameObject.Find("health12");
		HUDE12.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE13 = GameObject.Find("health13");
		HUDE13.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE14 = GameObject.Find("health14");
		HUDE14.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE15 = GameObject.Find("health15");
		HUDE15.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE16 = GameObject.Find("health16");
		HUDE16.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE17 = GameObject.Find("health17");
		HUDE17.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE18 = GameObject.Find("health18");
		HUDE18.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE19 = GameObject.Find("health19");
		HUDE19.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE20 = GameObject.Find("health20");
		HUDE20.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE21 = GameObject.Find("health21");
		HUDE21.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE22 = GameObject.Find("health22");
		HUDE22.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE23 = GameObject.Find("health23");
		HUDE23.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE24 = GameObject.Find("health24");
		HUDE24.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE25 = GameObject.Find("health25");
		HUDE25.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE26 = GameObject.Find("health26");
		HUDE26.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE27 = GameObject.Find("health27");
		HUDE27.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE28 = GameObject.Find("health28");
		HUDE28.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE29 = GameObject.Find("health29");
		HUDE29.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
		GameObject HUDE30 = GameObject.Find("health30");
		HUDE30.GetComponentInChildren<HUDControl>().ReSetHUDEnemyHealth();
	}
	
	/// <summary>
	/// Plays teleporterSound through MusicManager.StartFX.
	/// </summary>
	public void PlayTeleporterSound() {
		MusicManager.Instance.StartFX(teleporterSound);
	}
	#endregion
	
	#region Pause Method
	/// <summary>
	/// Pausing is refused in ten named levels, where the failed-button sound plays and nothing else
	/// changes. Elsewhere the in-game buttons slide off screen before the pause menu opens, and
	/// PlayPauseButtonSound brings them back. The comparison is exact and case-sensitive:
	/// "CaveBoss" gives only the failed sound, while "Cave" pauses.
	/// </summary>
	public void PauseSession() {
		if (currentLevel == "Warehouse3" || currentLevel == "LoonatosSR" || currentLevel == "Prolog2" || currentLevel == "CaveBoss" || currentLevel == "SkyTowerBoss" || currentLevel == "Warehouse2Boss" || currentLevel == "LabBoss" || currentLevel == "WaterBoss" || currentLevel == "SkyShipBoss" || currentLevel == "CastleBoss")
			PlayPauseButtonFailedSound();
		else {
			GameObject UIB = GameObject.Find("UI-Buttons");
			UIB.GetComponent<ButtonInGameControl>().MoveOutsideScreen();
			hudManager.HandlePauseButtonOnTouchUpInside();
		}
	}
	#endregion
	
	#region UI Methods
	/// <summary>
	/// Same slide-out as pausing but without opening the pause menu; ShowButtonsAfterConversation
	/// below is its inverse.
	/// </summary>
	public void HideButtonsForConversation(){
		GameObject UIBHide = GameObject.Find("UI-Buttons");
		UIBHide.GetComponent<ButtonInGameControl>().MoveOutsideScreen();
	}
	
	public void ShowButtonsAfterConversation(){
		GameObject UIBShow = GameObject.Find("UI-Buttons");
		UIBShow.GetComponent<ButtonInGameControl>().MoveInsideScreen();
	}
	
	/// <summary>
	/// Does nothing once playerExit is set. Otherwise Button_Down gets ShowButtonUp at once, and
	/// Button_Up gets it 0.1 s later through DelayButtonUpSwitch, so both buttons switch with the
	/// second a tenth of a second behind.
	/// </summary>
	public void SwitchButtonsShowUp(){
		if (playerExit)
			return;
		GameObject UIBU1 = GameObject.Find("Button_Down");
		UIBU1.GetComponent<ButtonSwitch>().ShowButtonUp();
		StartCoroutine(DelayButtonUpSwitch());
	}
	
	/// <summary>
	/// Mirror of SwitchButtonsShowUp: Button_Up gets ShowButtonDown at once, and Button_Down gets
	/// it 0.1 s later.
	/// </summary>
	public void SwitchButtonsShowDown(){
		GameObject UIBD1 = GameObject.Find("Button_Up");
		UIBD1.GetComponent<ButtonSwitch>().ShowButtonDown();
		StartCoroutine(DelayButtonDownSwitch());
	}
	
	IEnumerator DelayButtonUpSwitch() {
		yield return new WaitForSeconds(0.1f);
		GameObject UIU = GameObject.Find("Button_Up");
		UIU.GetComponent<ButtonSwitch>().ShowButtonUp();
	}
	
	IEnumerator DelayButtonDownSwitch() {
		yield return new WaitForSeconds(0.1f);
		GameObject UID = GameObject.Find("Button_Down");
		UID.GetComponent<ButtonSwitch>().ShowButtonDown();
	}
	#endregion

	#region Music
	/// <summary>
	/// Public coroutines that wait 1 s before starting the menu or level music. They only run when
	/// passed to StartCoroutine; calling them directly does nothing.
	/// </summary>
	public IEnumerator PlayMusicMenu() {
		yield return new WaitForSeconds(1.0f);
		MusicManager.Instance.PlayMenuMusic();
	}	
	public IEnumerator PlayMusicLevel() {
		yield return new WaitForSeconds(1.0f);
		MusicManager.Instance.PlayLevelMusic();
	}

	public void PlayButtonSound() {
		MusicManager.Instance.StartFX(buttonSound);
	}
	
	/// <summary>
	/// Besides the click sound, this slides the in-game buttons back in, undoing the
	/// MoveOutsideScreen done by PauseSession.
	/// </summary>
	public void PlayPauseButtonSound() {
		MusicManager.Instance.StartFX(buttonSound);
		GameObject UIBPause = GameObject.Find("UI-Buttons");
		UIBPause.GetComponent<ButtonInGameControl>().MoveInsideScreen();
	}
	
	public void PlayPauseButtonFailedSound() {
		MusicManager.Instance.StartFX(buttonFailedSound);
	}
	
	/// <summary>
	/// Calls CancelPause on the PauseMenu object's component, which must be active to be found by
	/// name.
	/// </summary>
	public void DeathCancelPause(){
		GameObject PM = GameObject.Find("PauseMenu");
		PM.GetComponent<PauseMenu>().CancelPause();
	}
	#endregion

	#region FadeIn-Out Methods
	/// <summary>
	/// Activates black first so the tween is visible, then fades its alpha to alphaIn over
	/// fadeSpeedIn seconds. When done, iTween sends FadeToBlackFinished to this manager's
	/// gameObject.
	/// </summary>
	public void FadeToBlack() {
		black.active = true;
		iTween.FadeTo(black, iTween.Hash("alpha", alphaIn, "time", fadeSpeedIn, "easetype", "easeInQuad", "oncomplete", "FadeToBlackFinished", "oncompletetarget", gameObject));
	}
	
	public void FadeToBlackFinished() {	
		
		// Runs the pending callback once. Because the field is cleared after the call, any
		// callback that sets a new callbackDelegate has it wiped straight away.
		if (callbackDelegate != null)
			callbackDelegate();
		
		callbackDelegate = null;
	}	
	
	public void FadeFromBlack() {
		// When black was inactive, it is reset to mid-grey at full alpha, GUITexture's neutral
		// tint. The fade then starts fully opaque instead of from whatever alpha a previous fade
		// left.
		if (!black.active) {
			black.GetComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
			black.active = true;
		}
		iTween.FadeTo(black, iTween.Hash("alpha", alphaOut, "time", fadeSpeedOut, "easetype", "easeInQuad", "oncomplete", "FadeFromBlackFinished", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Same one-shot callback handling as FadeToBlackFinished. Black is deactivated afterwards, so
	/// the callback still runs while the overlay is active.
	/// </summary>
	public void FadeFromBlackFinished() {
		if (callbackDelegate != null)
			callbackDelegate();
		
		callbackDelegate = null;
		
		black.active = false;	
	}
	#endregion

	/// <summary>
	/// Unity sends this on shutdown. Application.Quit has no effect in the editor, and instance is
	/// cleared afterwards.
	/// </summary>
	public void OnApplicationQuit()
    {
       Application.Quit();
       instance = null;
    }
}
