/*
 * Level triggers, animation events and conversation code use these GameManager handlers to drive
 * scene objects. Most methods find a named scene object with GameObject.Find and forward to one
 * component method, often choosing the object by the currentLevel string. The handlers share
 * GameManager fields such as currentLevel, the boss defeated flags, UiDeactivated and the
 * conversation flags. A level exit runs StartCompletedLevel to freeze the player and UI.
 * LoadDirectlyNextLevel then chains LoadNextLevel, FinishLoadingNextLevel and DeleteLevelText,
 * which reset per-level state, show the level title and re-enable play. ShowHideHead and
 * DeleteHead form a show/hide pair over the same level branches.
 */
using UnityEngine;
using System.Collections;

public partial class GameManager : MonoBehaviour
{

//-------------------------------------------------------------------
	//Showing/Hiding player model when changing direction at ice wall
	public void HidePlayer()
	{
		// The player is looked up by name on every call, and GameObject.Find returns only active
		// objects, so the player object must be active under exactly this name.
		GameObject oCP=GameObject.Find("CyberGargoyle");
		oCP.GetComponent<PlayerControl>().HidePlayerNow();
	}
	
	/// <summary>
	/// These are meant to follow HidePlayer; the caller picks the side the model reappears on.
	/// </summary>
	public void ShowPlayerLeft()
	{
		GameObject oCP=GameObject.Find("CyberGargoyle");
		oCP.GetComponent<PlayerControl>().ShowPlayerLeftNow();
	}
	public void ShowPlayerRight()
	{
		GameObject oCP=GameObject.Find("CyberGargoyle");
		oCP.GetComponent<PlayerControl>().ShowPlayerRightNow();
	}
//-------------------------------------------------------------------
	//---PLATFORM---------------------------
	//Player is on platform moving elevator up
	//Vertical moving platform
	
	public void PlatformMoves()
	{
		// The flag makes the access sound play only on the first call on SkyTowerBoss; this file
		// never clears it again.
		if (currentLevel == "SkyTowerBoss" && !towerCallPlatform)
		{
			towerCallPlatform = true;
			MusicManager.Instance.StartFX (accessSound);
		}

		
		// Every level moves the first vertical platform, and only Castle also moves the second
		// one.
		GameObject oPl=GameObject.Find("PlatformVertical");
		oPl.GetComponent<PlatformControl>().MovePlatformVertical();

		if (currentLevel == "Castle")
		{
			GameObject oPl2 = GameObject.Find ("PlatformVertical2");
			oPl2.GetComponent<PlatformControl> ().MovePlatformVertical ();
		}
	}
	
	
	/// <summary>
	/// Only the player is moved here; the platform itself is moved by PlatformMoves.
	/// </summary>
	public void PlatformMovesPlayer()
	{
		GameObject oCP=GameObject.Find("CyberGargoyle");
		oCP.GetComponent<PlayerControl>().PlatformMovesPlayerNow();
	}

//-------------------------------------------------------------------
	
	//---FLIP---------------------------
	//flip section
	public void PlatformBack()
	{
		// Sends the lab flip platform back through its FlipControl.
		GameObject oLF=GameObject.Find("LabPlatform");
		oLF.GetComponent<FlipControl>().MovePlatform();
	}
	
	
//-------------------------------------------------------------------
	//Moves both vertical platforms
	public void MovePlatformUp()
	{
		// Unlike PlatformMoves, this moves both platforms in every level, so it belongs only in
		// scenes that contain both named objects.
		GameObject oPV=GameObject.Find("PlatformVertical");
		oPV.GetComponent<PlatformControl>().MovePlatformVertical();
		GameObject oPV2=GameObject.Find("PlatformVertical2");
		oPV2.GetComponent<PlatformControl>().MovePlatformVertical();
	}
//-------------------------------------------------------------------
	//---FLAME---------------------------
	public void UpdateFlameFire()
	{
		// Each of the three flame handlers resets only its own HUD flame, found under its own
		// object name.
		GameObject oFF=GameObject.Find("HUDFireFlame");
		oFF.GetComponent<HUDControl>().ReSetHUDFireFlame();
	}
	public void UpdateFlameEarth()
	{
		GameObject oEF=GameObject.Find("HUDEarthFlame");
		oEF.GetComponent<HUDControl>().ReSetHUDEarthFlame();
	}
	public void UpdateFlameIce()
	{
		GameObject oIF=GameObject.Find("HUDIceFlame");
		oIF.GetComponent<HUDControl>().ReSetHUDIceFlame();
	}
	
//-------------------------------------------------------------------
	//---QUEST---------------------------
	public void StartConversationQuest()
	{
		// conversationFly is set before the conversation starts, as in StartConversationNPC;
		// StartConversation and ContinueConversation leave it unchanged.
		conversationFly=true;
		GameObject oCT=GameObject.Find("ConvText");
		oCT.GetComponent<ConvManager>().StartConversationQuestNow();
	}
	
	public void QuestSolved()
	{
		// The sound plays and the quest trigger is removed before the level branch, so this
		// happens in every level.
		MusicManager.Instance.StartFX (questSound);
		GameObject oQ=GameObject.Find("QuestTextTrigger");
		oQ.GetComponent<QuestControl>().DestroyQuestTrigger();
		if (currentLevel == "Castle")
		{
			questCastleSolved=true;
			PlayerPrefs.SetInt("QuestCastleSolved", (questCastleSolved ? 1 : 0)); // 0 = false, 1 = true
			
			// In Castle, all nine quest walls and the quest collider are removed one after
			// another, each through its FlipControl.
			GameObject oP1=GameObject.Find("QuestWall1");
			oP1.GetComponent<FlipControl>().DestroyQuestWall();
			GameObject oP2=GameObject.Find("QuestWall2");
			oP2.GetComponent<FlipControl>().DestroyQuestWall();
			GameObject oP3=GameObject.Find("QuestWall3");
			oP3.GetComponent<FlipControl>().DestroyQuestWall();
			GameObject oP4=GameObject.Find("QuestWall4");
			oP4.GetComponent<FlipControl>().DestroyQuestWall();
			GameObject oP5=GameObject.Find("QuestWall5");
			oP5.GetComponent<FlipControl>().DestroyQuestWall();
			GameObject oP6=GameObject.Find("QuestWall6");
			oP6.GetComponent<FlipControl>().DestroyQuestWall();
			GameObject oP7=GameObject.Find("QuestWall7");
			oP7.GetComponent<FlipControl>().DestroyQuestWall();
			GameObject oP8=GameObject.Find("QuestWall8");
			oP8.GetComponent<FlipControl>().DestroyQuestWall();
			GameObject oP9=GameObject.Find("QuestWall9");
			oP9.GetComponent<FlipControl>().DestroyQuestWall();
			
			GameObject oPC=GameObject.Find("QuestCollider");
			oPC.GetComponent<FlipControl>().DestroyQuestWall();
		}
		else
		{
			// Every level other than Castle takes this branch, records the cave quest as solved
			// under its own PlayerPrefs key and lowers the speed wings.
			questCaveSolved=true;
			PlayerPrefs.SetInt("QuestCaveSolved", (questCaveSolved ? 1 : 0)); // 0 = false, 1 = true
			GameObject oPW=GameObject.Find("SpeedWings");
			oPW.GetComponent<ObjectControl>().MoveSpeedWingsDownNow();
		}
	}
	
	public void Quest2Open()
	{
		// Plays only the second quest sound and changes no state.
		MusicManager.Instance.StartFX (questSound2);
	}
	
	
//-------------------------------------------------------------------
	//---EXPLOSION---------------------------
	
	public void Explosion()
	{
		// The explosion animation lives on the object named Explosion.
		GameObject oE=GameObject.Find("Explosion");
		oE.GetComponent<ObjectControlAnim>().ExplosionNow();
	}
//-------------------------------------------------------------------
	//---PAUSE-MENU---------------------------
	
	public void ShowPauseText()
	{
		// Both pause text objects are refreshed together so the two lines stay in step.
		GameObject oPT1=GameObject.Find("PauseTxt1");
		oPT1.GetComponent<FlipControl>().ShowCorrectPauseText();
		GameObject oPT2=GameObject.Find("PauseTxt2");
		oPT2.GetComponent<FlipControl>().ShowCorrectPauseText();
	}
	
//-------------------------------------------------------------------
	//---CONVERSATION---------------------------
	
	public void StartConversation()
	{
		// Unlike the NPC and quest starters, this leaves conversationFly as it is.
		GameObject oCT=GameObject.Find("ConvText");
		oCT.GetComponent<ConvManager>().StartConversationNow();
	}

	public void StartConversationNPC()
	{
		conversationFly=true;
		GameObject oCT=GameObject.Find("ConvText");
		oCT.GetComponent<ConvManager>().StartConversationNPCNow();
	}
	
	public void ActionBetweenConversation()
	{
		// GetComponentInChildren also searches the object's children, so EnemyControl may sit on a
		// child of the boss root. Levels other than these two do nothing here.
		if (currentLevel == "Warehouse2Boss")
		{
			GameObject oTank=GameObject.Find("BossTank");
			oTank.GetComponentInChildren<EnemyControl>().MakeBigger();
			
			GameObject oSci=GameObject.Find("BossScientist");
			oSci.GetComponentInChildren<EnemyControl>().MakeBigger();
		}
		else if (currentLevel == "SkyShipBoss")
		{	
			GameObject oFly=GameObject.Find("FlybotColossus");
			oFly.GetComponentInChildren<EnemyControl>().MakeBigger();
			
			GameObject oSci=GameObject.Find("BossScientist");
			oSci.GetComponentInChildren<EnemyControl>().MakeBigger();
		}

	}
	

	
	public void ContinueConversation()
	{
		// On SkyShipBoss, once the Colossus is defeated, ninjaInvisible is set before the
		// conversation continues.
		if (currentLevel == "SkyShipBoss" && flybotCDefeated)
		{
			ninjaInvisible = true;
		}

		GameObject oCT=GameObject.Find("ConvText");
		oCT.GetComponent<ConvManager>().ContinueConversationNow();
	}
	
	public void NPCLeaves()
	{
		// Sends the scientist NPC away through its NPCControl.
		GameObject oNPC=GameObject.Find("NPCScientist");
		oNPC.GetComponent<NPCControl>().NPCLeavesNow();
	}
	
	public void BossConversation()
	{
		// Each boss level ends the conversation for its own enemies; a level not listed here falls
		// through with no effect.
		if (currentLevel == "Prolog2" || currentLevel == "CaveBoss" || currentLevel == "SkyTowerBoss")
		{
			GameObject oG=GameObject.Find("BossGargoyle");
			oG.GetComponentInChildren<EnemyControl>().EndConversation();
		}
		else if (currentLevel == "CastleBoss")
		{
			GameObject oNinja=GameObject.Find("BossNinja");
			oNinja.GetComponentInChildren<EnemyControl>().EndConversation();
		}
		else if (currentLevel == "LabBoss")
		{
			GameObject ocop=GameObject.Find("BossPolice");
			ocop.GetComponentInChildren<EnemyControl>().EndConversation();
		}
		else if (currentLevel == "SkyShipBoss")
		{	
			// The Colossus takes part only while undefeated and while scientistTypesActivateNumber
			// is zero; the scientist always ends its conversation on this level.
			if (!Instance.flybotCDefeated && scientistTypesActivateNumber == 0 )
			{
				GameObject ofly=GameObject.Find("FlybotColossus");
				ofly.GetComponentInChildren<EnemyControl>().EndConversation();
			}
			
			GameObject ocsci=GameObject.Find("BossScientist");
			ocsci.GetComponentInChildren<EnemyControl>().EndConversation();
		}
		else if (currentLevel == "WaterBoss")
		{
			GameObject oSea=GameObject.Find("BossSeahorse");
			oSea.GetComponentInChildren<EnemyControl>().EndConversation();
			
			GameObject osci=GameObject.Find("BossScientist");
			osci.GetComponentInChildren<EnemyControl>().EndConversation();
		}
		else if (currentLevel == "Warehouse2Boss")
		{
			GameObject oTank=GameObject.Find("BossTank");
			oTank.GetComponentInChildren<EnemyControl>().EndConversation();
			
			GameObject oSci=GameObject.Find("BossScientist");
			oSci.GetComponentInChildren<EnemyControl>().EndConversation();
		}
	}
	
	public void BossConversationBG()
	{
		// Shows the boss text background; BossConversationBGHide reverts it on the same object.
		GameObject ohTB=GameObject.Find("TxtBGBoss");
		ohTB.GetComponent<HUDControl>().SetTxtBoss();
	}

	
	public void BossConversationBGHide()
	{
		GameObject ohTB=GameObject.Find("TxtBGBoss");
		ohTB.GetComponent<HUDControl>().SetTxtBossBack();
	}
//-------------------------------------------------------------------
	//intro: show head of colossus & txt in messageboard
	public void ShowHideHead()
	{
		// The test reduces to "not LabBoss, or police boss not yet defeated", so the block is
		// skipped only on LabBoss after that boss falls. Example: on LabBoss with
		// bossPoliceDefeated true, only HeadCG and then HeadGF are shown.
		if (currentLevel!="LabBoss" || (currentLevel=="LabBoss" && bossPoliceDefeated==false))
		{
			if (currentLevel=="CastleBoss")
			{
				GameObject ohN=GameObject.Find("HeadN");
				ohN.GetComponent<HUDControl>().SetTxtHead();
			}
			else if (currentLevel=="SkyShipBoss" || currentLevel=="WaterBoss" || currentLevel=="Warehouse2Boss")
			{
				GameObject ohS=GameObject.Find("HeadS");
				ohS.GetComponent<HUDControl>().SetTxtHead();
			}
			else if (currentLevel=="Prolog2" || currentLevel=="CaveBoss" || currentLevel=="SkyTowerBoss")
			{
				GameObject ohG=GameObject.Find("HeadG");
				ohG.GetComponent<HUDControl>().SetTxtHead();
			}
			else if (currentLevel=="LabBoss")
			{
				GameObject ohP=GameObject.Find("HeadP");
				ohP.GetComponent<HUDControl>().SetTxtHead();
			}
			else if (currentLevel=="SkyShip" || currentLevel=="Warehouse3" || currentLevel=="Cave")
			{
				// In Cave the head depends on the player's height, and the comparison is strict: y
				// = 12 shows HeadSF, while y = 11 shows HeadQ.
				if (currentLevel!="Cave" || (currentLevel=="Cave" && playerCurrentPosition.y>11f))
				{
					GameObject ohSF=GameObject.Find("HeadSF");
					ohSF.GetComponent<HUDControl>().SetTxtHead();
				}
				else
				{
					GameObject ohQ =GameObject.Find("HeadQ");
					ohQ.GetComponent<HUDControl>().SetTxtHeadQ();
				}
			}
			else if (currentLevel=="Forest")
			{
				GameObject ohGF=GameObject.Find("HeadGF");
				ohGF.GetComponent<HUDControl>().SetTxtHeadGF();
			}
			else if (currentLevel=="Castle")
			{
				GameObject ohQ=GameObject.Find("HeadQ");
				ohQ.GetComponent<HUDControl>().SetTxtHeadQ();
			}
			
		}
		// HeadCG is shown for every level, whatever the branch above did.
		GameObject ohCG=GameObject.Find("HeadCG");
		ohCG.GetComponent<HUDControl>().SetTxtHeadP();
		
		
		//update again after boss defeated
		if (currentLevel=="LabBoss" && bossPoliceDefeated)
		{
			GameObject ohGF=GameObject.Find("HeadGF");
			ohGF.GetComponent<HUDControl>().SetTxtHeadGF();
		}

	}
	
	
	public void DeleteHead()
	{
		// These are the same branches as in ShowHideHead, with the Back methods. The choice is
		// made again from the current state, so in Cave the hidden head depends on the player's
		// height at the time of this call.
		if (currentLevel!="LabBoss" || (currentLevel=="LabBoss" && bossPoliceDefeated==false))
		{
			if (currentLevel=="CastleBoss")
			{
				GameObject ohN=GameObject.Find("HeadN");
				ohN.GetComponent<HUDControl>().SetTxtHeadBack();
			}
			else if (currentLevel=="SkyShipBoss" || currentLevel=="WaterBoss" || currentLevel=="Warehouse2Boss")
			{
				GameObject ohS=GameObject.Find("HeadS");
				ohS.GetComponent<HUDControl>().SetTxtHeadBack();
			}
			else if (currentLevel=="Prolog2" || currentLevel=="CaveBoss" || currentLevel=="SkyTowerBoss")
			{
				GameObject ohG=GameObject.Find("HeadG");
				ohG.GetComponent<HUDControl>().SetTxtHeadBack();
			}
			else if (currentLevel=="LabBoss")
			{
				GameObject ohP=GameObject.Find("HeadP");
				ohP.GetComponent<HUDControl>().SetTxtHeadBack();
			}
			else if (currentLevel=="SkyShip" || currentLevel=="Warehouse3" || currentLevel=="Cave")
			{
				if (currentLevel!="Cave" || (currentLevel=="Cave" && playerCurrentPosition.y>11f))
				{
					GameObject ohSF=GameObject.Find("HeadSF");
					ohSF.GetComponent<HUDControl>().SetTxtHeadBack();
				}
				else
				{
					GameObject ohQ =GameObject.Find("HeadQ");
					ohQ.GetComponent<HUDControl>().SetTxtHeadQBack();
				}
			}
			else if (currentLevel=="Forest")
			{
				GameObject ohGF=GameObject.Find("HeadGF");
				ohGF.GetComponent<HUDControl>().SetTxtHeadGFBack();
			}
			else if (currentLevel=="Castle")
			{
				GameObject ohQ=GameObject.Find("HeadQ");
				ohQ.GetComponent<HUDControl>().SetTxtHeadQBack();
			}
		}
		// Like its counterpart in ShowHideHead, HeadCG is reverted for every level.
		GameObject ohCG=GameObject.Find("HeadCG");
		ohCG.GetComponent<HUDControl>().SetTxtHeadPBack();
		
		
		//update again after boss defeated
		if (currentLevel=="LabBoss" && bossPoliceDefeated)
		{
			GameObject ohGF=GameObject.Find("HeadGF");
			ohGF.GetComponent<HUDControl>().SetTxtHeadGFBack();
		}
	}
	
	public void ShowCancel()
	{
		// ShowCancel and DeleteCancel toggle the cancel button through the same HUDControl.
		GameObject osb=GameObject.Find("CancelButton");
		osb.GetComponent<HUDControl>().SetTxtCancel();
	}
	
	public void DeleteCancel()
	{
		GameObject osb=GameObject.Find("CancelButton");
		osb.GetComponent<HUDControl>().SetTxtCancelBack();
	}
//-------------------------------------------------------------------
	//---GAMEMANAGER---------------------------
	//call by player entering exit trigger e.g. level completed	
	public void StartCompletedLevel()
	{
		// Pause, UI input and player control are all locked at once. gotHit and playerExit stay
		// set until FinishLoadingNextLevel clears them on the normal load path.
		PauseMenu.canPause=false;
		UiDeactivated=true;
		playerExit=true;
		gotHit=true;
		
		GameObject oUI=GameObject.Find("UI-Buttons");
		oUI.GetComponent<ButtonInGameControl>().MoveOutsideScreen();

		GameObject oCG=GameObject.Find("CyberGargoyle");
		oCG.GetComponent<PlayerControl>().NotMoving();
		
		// The buttons are moved off screen and the player is stopped before the music stops, so no
		// input can act during the exit.
		MusicManager.Instance.StopLevelMusic();

	}
	
	public void FinishCompletedLevel()
	{
		// SendMessage calls SetGameText on every component of this GameObject that has it. The
		// text is completedText, a line break, then completedScore, and scoreLevel is then added
		// through UpdateScore.
		SendMessage("SetGameText", completedText + "\n" + completedScore);
		UpdateScore(scoreLevel);
	}
	

	public void FinishCompletedLastLevel()
	{
		// The congratulations text appears 5.5 seconds after this call (2 s plus 3.5 s), and the
		// coroutine ends 1.5 s later.
		StartCoroutine(WaitBeforeFinishingLastLevel());
	}

	IEnumerator WaitBeforeFinishingLastLevel()
	{
		yield return new WaitForSeconds(2f);

		yield return new WaitForSeconds(3.5f);
		SendMessage("SetGameText", congratulationsText);
		yield return new WaitForSeconds(1.5f);

	}

	/// <summary>
	/// After 1.5 s, showButtonsNow lets the buy buttons appear; this is started from the locked Map
	/// branch of FinishLoadingNextLevel.
	/// </summary>
	IEnumerator WaitTillShowBuyText()
	{
		yield return new WaitForSeconds(1.5f);
		showButtonsNow=true;
	}

	/// <summary>
	/// This has the same 1.5 s wait and flag as the buy version, and is started from the
	/// first-Sewer rating branch.
	/// </summary>
	IEnumerator WaitTillShowRateText()
	{
		yield return new WaitForSeconds(1.5f);
		showButtonsNow=true;
	}
	

//-------------------------------------------------------------------
	//---PLAYER-ANIMATION---------------------------

	//when player uses his defense
	public void PlayerDefenseSound()
	{
		// Each defense sound handler forwards to the player method of the matching defense type.
		GameObject oCG=GameObject.Find("CyberGargoyle");
		oCG.GetComponent<PlayerControl>().PlayerDefenseSoundNow();
	}
	
	public void PlayerDefenseLaserSound()
	{
		GameObject oCG=GameObject.Find("CyberGargoyle");
		oCG.GetComponent<PlayerControl>().PlayerDefenseLaserSoundNow();
	}
	
	public void PlayerDefenseClawsSound()
	{
		GameObject oCG=GameObject.Find("CyberGargoyle");
		oCG.GetComponent<PlayerControl>().PlayerDefenseClawsSoundNow();
	}
	
	public void PlayerDefenseWaveSound()
	{
		GameObject oCG=GameObject.Find("CyberGargoyle");
		oCG.GetComponent<PlayerControl>().PlayerDefenseWaveSoundNow();
	}

	/// <summary>
	/// Unlike EnemyHit, this hit leaves pausing enabled.
	/// </summary>
	public void PlayerGotHit()
	{
		GameObject oCP=GameObject.Find("CyberGargoyle");
		oCP.GetComponent<PlayerControl>().Hit();
	}

	/// <summary>
	/// Wall spikes use their own hit method on the player instead of Hit.
	/// </summary>
	public void PlayerGotHitByWallSpikes()
	{
		GameObject oCP=GameObject.Find("CyberGargoyle");
		oCP.GetComponent<PlayerControl>().HitByWallSpikes();
	}


	public void PlayerOnIceSkyWall()
	{
		// Flying fuel is refreshed through UpdateFlyRefuel before the player attaches to the ice
		// wall.
		UpdateFlyRefuel();
		GameObject oCP=GameObject.Find("CyberGargoyle");
		oCP.GetComponent<PlayerControl>().OnIceSkyWall();
	}
	
	public void PlayerFallsFromIceWall()
	{
		GameObject oCP=GameObject.Find("CyberGargoyle");
		oCP.GetComponent<PlayerControl>().FallsFromIceWall();
	}
	
	public void CreateElecDefense()
	{
		// CreateElecDefense and DestroyElecDefense drive the same ElecDefense object, which
		// SetSpecialItem also uses on LabBoss.
		GameObject oEl=GameObject.Find ("ElecDefense");
		oEl.GetComponent<ElecDefenseControl>().CreateElecField();
	}
	
	public void DestroyElecDefense()
	{
		GameObject oEl=GameObject.Find ("ElecDefense");
		oEl.GetComponent<ElecDefenseControl>().DestroyElecField();
	}

	public void EnemyHit()
	{
		// Pausing is switched off before the hit, and nothing in this method turns it back on.
		PauseMenu.canPause=false;
		
		GameObject oCP=GameObject.Find("CyberGargoyle");
		oCP.GetComponent<PlayerControl>().Hit();
	}
	
//-------------------------------------------------------------------
	
	public void SetSpecialItem()
	{
		// Each listed level places one special item through ObjectControl; other levels do
		// nothing.
		if (currentLevel=="Sewer")
		{
			GameObject oSK=GameObject.Find("SewerKey");
			oSK.GetComponent<ObjectControl>().SetSpecialItemPosition();
		}
		else if (currentLevel=="Warehouse2Boss")
		{
			GameObject oM=GameObject.Find("Map");
			oM.GetComponent<ObjectControl>().SetSpecialItemPosition();
		}
		else if (currentLevel=="LabBoss")
		{
			GameObject oED=GameObject.Find("ElecDefense");
			oED.GetComponent<ObjectControl>().SetSpecialItemPosition();
		}
		else if (currentLevel=="Forest")
		{
			GameObject oG=GameObject.Find("Gills");
			oG.GetComponent<ObjectControl>().SetSpecialItemPosition();
		}
		else if (currentLevel=="WaterBoss")
		{
			GameObject oBD=GameObject.Find("BackDefense");
			oBD.GetComponent<ObjectControl>().SetSpecialItemPosition();
		}	
		else if (currentLevel=="SkyTowerBoss")
		{
			GameObject oP=GameObject.Find("PowerOfVolition");
			oP.GetComponent<ObjectControl>().SetSpecialItemPosition();
		}
		else if (currentLevel=="SkyShipBoss")
		{
			GameObject oEG=GameObject.Find("EGenerator");
			oEG.GetComponent<ObjectControl>().SetSpecialItemPosition();
		}
		else if (currentLevel=="Cave")
		{
			GameObject oWK=GameObject.Find("WarehouseKey");
			oWK.GetComponent<ObjectControl>().SetSpecialItemPosition();
		}
		else if (currentLevel=="CastleBoss")
		{
			GameObject oC=GameObject.Find("Chip");
			oC.GetComponent<ObjectControl>().SetSpecialItemPosition();
		}
	
	}
	
	
	
	public void LoadDirectlyNextLevel()
	{
		// The level change starts 1.5 s after this call, inside LoadNextLevel.
		StartCoroutine(LoadNextLevel());
	}
	
	IEnumerator LoadNextLevel()
	{
		yield return new WaitForSeconds(1.5f);
		// After the fade, movement input and flame choice are reset: fire becomes the active
		// flame, and ice and earth are switched off.
		FadeToBlack();
		levelCompleted=false;
		
		// While playerCastleTeleporter is set, horizontal movement carries over into the next
		// level.
		if (!playerCastleTeleporter)
		{
			movingLeft=false;
			movingRight=false;
		}
		
		movingUp=false;
		movingDown=false;
		fireFlameActive=true;
		iceFlameActive=false;
		earthFlameActive=false;
		// The map exit trigger stays disabled until DeleteLevelText sets allowMapExitTrigger
		// again.
		allowMapExitTrigger=false;
		

		SendMessage("SetGameText", string.Empty);
		// LevelManager.NextLevel is stored as callbackDelegate rather than called here.
		callbackDelegate = () => { LevelManager.Instance.NextLevel (); };
		// FinishLoadingNextLevel starts at once, so its own 1.5 s wait ends about 3 s after
		// LoadDirectlyNextLevel was called.
		StartCoroutine(FinishLoadingNextLevel());
	}
	
	IEnumerator FinishLoadingNextLevel()
	{
		//variable set to false in game manager so when loading directly in editor it is sure disabled
		dontFollow=false;
		// These player state flags are cleared before the wait, so they are already reset during
		// the fade.
		grounded=true;
		jumping=false;
		defending=false;
		movedOverEdge=false;
		playerOnTrigger = false;
		cannotFly=false;
		
		yield return new WaitForSeconds(1.5f);
		
		// Pickup counters go back to 0, the score text shows totalScore, and the pre-score text is
		// cleared.
		UpdateECardsST(0);
		UpdateChestECard(0);
		UpdateChestKey(0);
		UpdateDaruma(0);
		UpdateAshtamangala(0);
		GameObject HUDSC=GameObject.Find("ScoreTxt");
		HUDSC.GetComponent<HUDControl>().SetScore(totalScore.ToString());
		GameObject HUDPSC=GameObject.Find("PreScoreTxt");
		HUDPSC.GetComponent<HUDControl>().SetPreScore(string.Empty);
		
		// Only one of three paths runs: a locked Map shows the buy buttons, a first Sewer visit
		// not yet rated shows the rate buttons, and anything else runs the normal level start.
		if (currentLevel=="Map" && gameUnlocked==false)
		{
			playMenuMusic=true;
			StartCoroutine(WaitTillShowBuyText());

		}
		else if (currentLevel=="Sewer" && alreadyAskedForRating==false && ratedYet==false)
		{//first level in the game after prologue
			// Controls are deactivated and the UI buttons moved away so the rating prompt has the
			// screen.
			DeActivateControls();
			GameObject oUIB=GameObject.Find("UI-Buttons");
			oUIB.GetComponent<ButtonInGameControl>().MoveOutsideScreen();
			StartCoroutine(WaitTillShowRateText());

		}
		else
		{

			// Only this normal path resets gameMode, gotHit, playerExit, UiDeactivated and pausing
			// further down.
			StartCoroutine(PlayMusicLevel());
			// When showedPic4 is false the centre title background is shown; on CastleBoss it
			// waits 5 s first.
			if (showedPic4==false)
			{
				if (currentLevel=="CastleBoss") // if showedpic4 false and if loading boss wait 5 secs for text colossus - garg conversation finishes
				{
					yield return new WaitForSeconds(5f);
				}

				GameObject HUDT=GameObject.Find("TxtBGCenter");//txt level name background
				HUDT.GetComponent<HUDControl>().SetTxtCenterBG();
			}
			
			// The title is chosen by level name. A level not listed here keeps the empty text set
			// in LoadNextLevel.
			if (currentLevel=="Sewer")
			{
				SendMessage("SetGameText", "Main Sewerage");
			}
			else if (currentLevel=="JovialinaS")
			{
				SendMessage("SetGameText", "City Jovialina");
			}
			else if (currentLevel=="JovialinaU")
			{
				SendMessage("SetGameText", "Jovialina - Sewerage");
			}
			else if (currentLevel=="StreamantinS")
			{
				SendMessage("SetGameText", "City Streamantin");
			}
			else if (currentLevel=="StreamantinU")
			{
				SendMessage("SetGameText", "Streamantin - Sewerage");
			}
			else if (currentLevel=="PitchonumS")
			{
				SendMessage("SetGameText", "City Pitchonum");
			}
			else if (currentLevel=="PitchonumU")
			{
				SendMessage("SetGameText", "Pitchonum - Sewerage");
			}
			else if (currentLevel=="CongenitarS")
			{
				SendMessage("SetGameText", "City Congenitar");
			}
			else if (currentLevel=="CongenitarU")
			{
				SendMessage("SetGameText", "Congenitar - Sewerage");
			}
			else if (currentLevel=="LoonatosS")
			{
				SendMessage("SetGameText", "City Loonatos");
			}
			else if (currentLevel=="LoonatosU")
			{
				SendMessage("SetGameText", "Loonatos - Sewerage");
			}
			else if (currentLevel=="LoonatosSR")
			{
				SendMessage("SetGameText", "Loonatos - Hidey-hole");
			}
			else if (currentLevel=="Warehouse1")
			{
				SendMessage("SetGameText", "Strozzi Warehouse");
			}
			else if (currentLevel=="Warehouse2")
			{
				SendMessage("SetGameText", "Albizzi Warehouse");
			}
			else if (currentLevel=="Warehouse2Boss")
			{
				SendMessage("SetGameText", "Albizzi Warehouse - Top Security Zone");
			}
			else if (currentLevel=="Warehouse3")
			{
				SendMessage("SetGameText", "Abandoned Warehouse");
			}
			else if (currentLevel=="Cave")
			{
				SendMessage("SetGameText", "Cave Domalas");
			}
			else if (currentLevel=="CaveBoss")
			{
				SendMessage("SetGameText", "Domalas - Lair");
			}
			else if (currentLevel=="Lab")
			{
				SendMessage("SetGameText", "Secret Laboratory");
			}
			else if (currentLevel=="LabBoss")
			{
				SendMessage("SetGameText", "Secret Laboratory - Special Tech-Department");
			}
			else if (currentLevel=="Forest")
			{
				SendMessage("SetGameText", "Soulless Forest");
			}
			else if (currentLevel=="Water")
			{
				SendMessage("SetGameText", "Lake Caviatorum");
			}
			else if (currentLevel=="WaterBoss")
			{
				SendMessage("SetGameText", "Caviatorum - Nest");
			}
			else if (currentLevel=="SkyTower")
			{
				SendMessage("SetGameText", "Skyscraper Medici Building");
			}
			else if (currentLevel=="SkyTowerBoss")
			{
				SendMessage("SetGameText", "Medici Building - Roof");
			}
			else if (currentLevel=="Sky")
			{
				SendMessage("SetGameText", "Sky - No-Fly Zone");
			}
			else if (currentLevel=="SkyShip")
			{
				SendMessage("SetGameText", "Sky Ship Hyte");
			}
			else if (currentLevel=="SkyShipBoss")
			{
				SendMessage("SetGameText", "Hyte - Remote Laboratory");
			}
			else if (currentLevel=="Castle")
			{
				SendMessage("SetGameText", "Japanese Castle Iwamura");
			}
			else if (currentLevel=="CastleBoss")
			{
				// On CastleBoss the title is written only when showedPic4 is false, as the
				// existing note explains.
				if (showedPic4==false) // otherwise text would be deleted instantly
				{
					SendMessage("SetGameText", "Iwamura - Text Library");
				}
			}
			else if (currentLevel=="Prolog")
			{
				SendMessage("SetGameText", "Prologue - Cave Domalas");
			}
			else if (currentLevel=="Prolog2")
			{
				SendMessage("SetGameText", "Prologue - Secret Laboratory");
			}
			
			//add climbing wall animation if levelnumber as in the tower - otherwise will be deactivated (in playercontol)
			if (currentLevel=="SkyTower")
			{
				// Climbing is turned on only for SkyTower; every other level turns it off.
				climbing=true;
			}
			else
			{
				climbing=false;
			}
			
			//reset jet pack
			flyTimeLeft = flyTimeMax;
			
			//set weapon damage point
			if (fireFlameUp2)
			{
				// The stronger upgrade is checked first, so having both fireFlameUp2 and
				// fireFlameUp gives 3, fireFlameUp alone gives 2, and neither gives 1.
				playerDamageToEnemy=3;
			}
			else if (fireFlameUp)
			{
				playerDamageToEnemy=2;
			}
			else
			{
				playerDamageToEnemy=1;
			}
			playerOnTrigger = false;
			atObject = false;
			SendMessage("ShowInGameUI");
			PauseMenu.canPause=true;

			//make sure everything is enables after the trigger where we have disabled it
			gotHit=false;
			gotHitShort=false;
			playerExit=false;
			// Non-boss levels always get the UI back. On a boss level the UI stays off while its
			// boss is undefeated, and Prolog2 keeps it off always.
			if (currentLevel!="Prolog2" && currentLevel!="CaveBoss" && currentLevel!="Warehouse2Boss" && currentLevel!="LabBoss" && currentLevel!="WaterBoss" && currentLevel!="SkyTowerBoss" && currentLevel!="SkyShipBoss" && currentLevel!="CastleBoss")
			{
				UiDeactivated=false;
			}
			else if (currentLevel=="Prolog2" || (currentLevel=="CaveBoss" && bossGargoyle2Defeated==false) || (currentLevel=="SkyTowerBoss" && bossGargoyle3Defeated==false) || (currentLevel=="Warehouse2Boss" && bossTankDefeated==false && bossScientistDefeated==false) || (currentLevel=="LabBoss" && bossPoliceDefeated==false) || (currentLevel=="WaterBoss" && bossSeahorseDefeated==false && bossScientistDefeated==false) || (currentLevel=="SkyShipBoss" && bossScientistDefeated==false) || (currentLevel=="CastleBoss" && bossNinjaDefeated==false))
			{
				UiDeactivated=true;
				// Prolog2 keeps pausing and the buttons; the other boss levels lose both until
				// their conversation logic restores them.
				if (currentLevel!="Prolog2")
				{
					PauseMenu.canPause=false; // bosses disabled pause control because of his special actions
					HideButtonsForConversation();
				}
			}
			else
			{
				UiDeactivated=false;
			}

			// Play resumes here, and DeleteLevelText then clears the title and reopens the map
			// exit.
			gameMode=GameMode.Playing;
			StartCoroutine(DeleteLevelText());
		}
	}
//-------------------------------------------------------------------
	//---MESSAGEBOARDS-----------------------------------
	public void ShowObjects()
	{
		// Only the first set flag is consumed. Example: with both flags true, this clears
		// showObjects1 and shows ChestTxt, and showObjects2 waits for a later call.
		if (showObjects1==true)
		{
			showObjects1=false;
			GameObject oCT=GameObject.Find("ChestTxt");
			oCT.GetComponent<ConvManager>().ShowObjectsTxt();
		}
		else if (showObjects2==true)
		{
			showObjects2=false;
			GameObject oCT=GameObject.Find("ChestTxt2");
			oCT.GetComponent<ConvManager>().ShowObjectsTxt2();
		}
	}
	
	/// <summary>
	/// This mirrors ShowObjects by setting back the first cleared flag and calling the same
	/// ConvManager method for that chest text.
	/// </summary>
	public void ShowObjectsDelete()
	{
		if (showObjects1==false)
		{
			showObjects1=true;
			GameObject oCT=GameObject.Find("ChestTxt");
			oCT.GetComponent<ConvManager>().ShowObjectsTxt();
		}
		else if (showObjects2==false)
		{
			showObjects2=true;
			GameObject oCT=GameObject.Find("ChestTxt2");
			oCT.GetComponent<ConvManager>().ShowObjectsTxt2();
		}
	}
	
	public void ShowHideEmail()
	{
		// The access sound plays each time the email is toggled.
		MusicManager.Instance.StartFX (accessSound);
		GameObject oE=GameObject.Find ("Email");
		oE.GetComponent<FlipControl> ().ShowHideEmailNow();
	}
	
	public void ShowSewerText()
	{
		// Only these three levels get a message, but DeleteKeyPlatesText is started for every
		// level.
		if (currentLevel=="Sewer")
		{
			SendMessage("SetGameText", "You need the Sewer Key to unlock the manhole\ncover. The security guard should have it.");
		}
		else if (currentLevel=="SkyShip")
		{
			SendMessage("SetGameText", "To activate the teleporter\nyou need a power device.");
		}
		else if (currentLevel=="Cave")
		{
			SendMessage("SetGameText", "The passage is blocked on the other side.");
		}
		StartCoroutine(DeleteKeyPlatesText());
	}

	public void ShowIntroBoots()
	{
		// In the editor the PC variant of the boots intro is used, and in builds the other object
		// is used.
		if(Application.isEditor){
			GameObject oIB=GameObject.Find("IntroBootsPC");
			oIB.GetComponent<FlipControl>().ShowIntroBootsNow();
		}else{
			GameObject oIB=GameObject.Find("IntroBoots");
			oIB.GetComponent<FlipControl>().ShowIntroBootsNow();
		}
	}
	
	
	public IEnumerator DeleteLevelText()
	{
		// The title stays 4 s on CastleBoss and 3 s elsewhere before clearing.
		if (currentLevel=="CastleBoss") // delay 1 sec to get text colossus - glass conversation before deleting
		{
			yield return new WaitForSeconds(1.0f);
		}

		yield return new WaitForSeconds(3f);
		GameObject HUDTB=GameObject.Find("TxtBGCenter");
		// The text and background are cleared only when showedPic4 is false, matching the case in
		// which FinishLoadingNextLevel showed them.
		if (showedPic4==false)
		{
			SendMessage("SetGameText", string.Empty);
			HUDTB.GetComponent<HUDControl>().SetTxtCenterBGBack();
		}
		// The map exit is allowed again here in every case, ending the block that LoadNextLevel
		// set.
		allowMapExitTrigger=true;
	}
}
