/*
 * Partial GameManager code that runs scripted scene events and fills the in-game info panel. It
 * finds scene objects by name with GameObject.Find and calls methods on their components to drive
 * cutscenes, boss phases and enemy waves. ShowObjectiveText reads progress flags and currentLevel,
 * turns them into objective and side-objective strings, and sends them to the HUD labels and item
 * icons. Timed sequences run as coroutines that use WaitForSeconds to space their steps. Shared
 * GameManager fields such as currentLevel, currentBossHealth and the progress flags decide which
 * objects are triggered and how many. Every named object must be present and active in the scene
 * when its method runs.
 */
using UnityEngine;
using System.Collections;

public partial class GameManager : MonoBehaviour
{
	//--- Shows the Objective Texts in-game ---
	public void ShowObjectiveText()
	{
		// Controls are switched off and the in-game menu buttons are moved off screen before the
		// panel is filled, so the player can't act while the objectives are shown.
		DeActivateControls();
		GameObject menuButtons = GameObject.Find ("UI-Buttons");
		menuButtons.GetComponent<ButtonInGameControl>().MoveOutsideScreen();
		PlayButtonSound();
		
		// The first true test wins, and the tests run from the latest progress flag to the
		// earliest. For example, if both bossScientistDefeated and gloves are true, the text is
		// objectiveCastle. If no flag is set and currentLevel is not "Sewer", "Prolog2" or
		// "Prolog", objectiveText is not assigned and keeps its previous value.
		if(bossNinjaDefeated)
			objectiveText = objectiveFinal;
		else
		if(bossScientistDefeated)
			objectiveText = objectiveCastle;
		else
		if(gloves)
			objectiveText = objectiveSkyShip3;
		else
		if(gamePlayed)
			objectiveText = objectiveWarehouse3;
		else
		if(currentLevel == "Sewer")
			objectiveText = objectiveSewer;
		else
		if(currentLevel == "Prolog2")
			objectiveText = objectiveProlog2;
		else
		if(currentLevel == "Prolog")
			objectiveText = objectiveProlog;
		
		
		// A set backDefense clears the side objective whatever else is set. Otherwise the first
		// true flag in this order picks the text, and with none set the side objective is empty.
		// Unlike the main objective, this field is assigned on every call.
		if(backDefense)
			sideObjectiveText = string.Empty;
		else
		if(artificialGills)
			sideObjectiveText = objectiveSideWater;
		else
		if(elecDefense)
			sideObjectiveText = objectiveSideForest;
		else
		if(handMap)
			sideObjectiveText = objectiveSideWarehouse2Boss;
		else
		if(keyWarehouse)
			sideObjectiveText = objectiveSideWarehouse2;
		else
		if(pressedOnWarehouse2)
			sideObjectiveText = objectiveSideCave;
		else
			sideObjectiveText = string.Empty;
		

		// Each header label gets a fixed caption, and the two value labels get the strings chosen
		// above. Each label is a separately named object with its own HUDControl.
		GameObject objectiveLabel = GameObject.Find ("ObjectiveTxt");
		objectiveLabel.GetComponent<HUDControl>().SetObj("Objective:");
		GameObject currentObjLabel = GameObject.Find ("CurrentObjTxt");
		currentObjLabel.GetComponent<HUDControl>().SetCurObj(objectiveText);
		GameObject sideObjectiveLabel = GameObject.Find ("SideObjectiveTxt");
		sideObjectiveLabel.GetComponent<HUDControl>().SetSideObj("Side-Objective:");
		GameObject currentSideObjLabel = GameObject.Find ("CurrentSideObjTxt");
		currentSideObjLabel.GetComponent<HUDControl>().SetCurSideObj(sideObjectiveText);
		GameObject itemsLabel = GameObject.Find ("ItemsTxt");
		itemsLabel.GetComponent<HUDControl>().SetItem("Items:");
		GameObject fireFlamesLabel = GameObject.Find ("FireFlamesTxt");
		
		
		// These flags are read through Instance, not through the fields of the current object.
		// fireFlameUp2 takes precedence and shows "x3". fireFlameUp alone shows "x2". With neither
		// set, the label is emptied so an older value doesn't stay.
		if(Instance.fireFlameUp2)
			fireFlamesLabel.GetComponent<HUDControl>().SetFireFlame("x3");
		else
		if(Instance.fireFlameUp)
			fireFlamesLabel.GetComponent<HUDControl>().SetFireFlame("x2");
		else
			fireFlamesLabel.GetComponent<HUDControl>().SetFireFlame(string.Empty);
			
		
		// The pad background and pad button are shown first. After that, ShowCurrentItems is
		// called once for each of the eighteen item icons. This method only triggers the icons,
		// and each icon's InfoMenu does its own display.
		GameObject buttonPadPic = GameObject.Find ("PadBG");
		buttonPadPic.GetComponent<InfoMenu>().ShowPadBG();
		GameObject buttonControlPad = GameObject.Find ("ButtonX");
		buttonControlPad.GetComponent<InfoMenu>().ShowPadButton();
		GameObject itemBoots = GameObject.Find ("IconBoots");
		itemBoots.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemGills = GameObject.Find ("IconGills");
		itemGills.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemGenerator = GameObject.Find ("IconGenerator");
		itemGenerator.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemEDefense = GameObject.Find ("IconEDefense");
		itemEDefense.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemFire = GameObject.Find ("IconFire");
		itemFire.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemInf = GameObject.Find ("IconInf");
		itemInf.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemChip = GameObject.Find ("IconChip");
		itemChip.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemGloves = GameObject.Find ("IconGlove");
		itemGloves.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemHacking = GameObject.Find ("IconHack");
		itemHacking.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemIce = GameObject.Find ("IconIce");
		itemIce.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemMap = GameObject.Find ("IconMap");
		itemMap.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemFist = GameObject.Find ("IconFist");
		itemFist.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemKeyS = GameObject.Find ("IconKeyS");
		itemKeyS.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemSpeed = GameObject.Find ("IconSpeed");
		itemSpeed.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemBody = GameObject.Find ("IconBody");
		itemBody.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemKeyW = GameObject.Find ("IconKeyW");
		itemKeyW.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemEarth = GameObject.Find ("IconEarth");
		itemEarth.GetComponent<InfoMenu>().ShowCurrentItems();
		GameObject itemBDefense = GameObject.Find ("IconBDefense");
		itemBDefense.GetComponent<InfoMenu>().ShowCurrentItems();
	}
	
	//--- Deletes the previously shown (key-) plates texts after 2.5 seconds (if neccessary) ---
	IEnumerator DeleteKeyPlatesText()
	{
		// The delay keeps the plate message on screen for 2.5 seconds before it is cleared.
		yield return new WaitForSeconds(2.5f);
		// The bonus needs an exact match. At 250 the count is raised to 251 and 50000 points are
		// added. At 251 or more the test fails, so within the counter's range the bonus is given
		// once.
		if(totalPlatinPlate == 250)
		{
			totalPlatinPlate++;
			UpdateScore(50000);
		}
		
		// SendMessage calls SetGameText with an empty string on every MonoBehaviour attached to
		// this GameObject that has that method. This clears the text the plate pickup showed.
		SendMessage("SetGameText", string.Empty);
	}
	
	
	//Lab and Conversion Chamber ***
	//--- Destroys the Laboratory Workstations and the Dome Boss-Shield ---
	public void LabWorkstationsDestroyed()
	{
		// Controls and conversation buttons are hidden first. The dome and the six workstations
		// change while the player can't act, and ContinueConversation runs last, so the dialogue
		// resumes only after the scene has changed.
		DeActivateControls();
		HideButtonsForConversation();
		
		GameObject dome = GameObject.Find ("DefenseDome");
		// GetComponentInChildren also checks the found object itself before its children. The
		// dome's ObjectControl is therefore found wherever it sits in the dome's hierarchy.
		dome.GetComponentInChildren<ObjectControl>().DestroyDomeLabNow();
		GameObject station1 = GameObject.Find ("LabWorkstation1");
		station1.GetComponentInChildren<ObjectControl2>().TurnOff();
		GameObject station2 = GameObject.Find ("LabWorkstation2");
		station2.GetComponentInChildren<ObjectControl2>().TurnOff();
		GameObject station3 = GameObject.Find ("LabWorkstation3");
		station3.GetComponentInChildren<ObjectControl2>().TurnOff();
		GameObject station4 = GameObject.Find ("LabWorkstation4");
		station4.GetComponentInChildren<ObjectControl2>().TurnOff();
		GameObject station5 = GameObject.Find ("LabWorkstation5");
		station5.GetComponentInChildren<ObjectControl2>().TurnOff();
		GameObject station6 = GameObject.Find ("LabWorkstation6");
		station6.GetComponentInChildren<ObjectControl2>().TurnOff();
		
		ContinueConversation();
	}
	
	
	//--- Calls the moving platform function of the platform's controller script ---
	public void MovePlatformSwitch1()
	{
		// Each switch method finds its named platform switch and starts that switch's own
		// MovePlatformSwitch. No state is kept here, so calling one twice triggers the switch
		// twice.
		GameObject platformSwitch1 = GameObject.Find ("PlatformSwitch1");
		platformSwitch1.GetComponentInChildren<PlatformControl>().MovePlatformSwitch();
	}

	public void MovePlatformSwitch2()
	{
		GameObject platformSwitch2 = GameObject.Find ("PlatformSwitch2");
		platformSwitch2.GetComponentInChildren<PlatformControl>().MovePlatformSwitch();
	}

	public void MovePlatformSwitch3()
	{
		GameObject platformSwitch3 = GameObject.Find ("PlatformSwitch3");
		platformSwitch3.GetComponentInChildren<PlatformControl>().MovePlatformSwitch();
	}

	public void MovePlatformSwitch4()
	{
		GameObject platformSwitch4 = GameObject.Find ("PlatformSwitch4");
		platformSwitch4.GetComponentInChildren<PlatformControl>().MovePlatformSwitch();
	}

	public void MovePlatformSwitch5till7()
	{
		// Switches 5, 6 and 7 are triggered in the same frame, in that order, so the three
		// platforms start moving together.
		GameObject platformSwitch5 = GameObject.Find ("PlatformSwitch5");
		platformSwitch5.GetComponentInChildren<PlatformControl>().MovePlatformSwitch();
		
		GameObject platformSwitch6 = GameObject.Find ("PlatformSwitch6");
		platformSwitch6.GetComponentInChildren<PlatformControl>().MovePlatformSwitch();
		
		GameObject platformSwitch7 = GameObject.Find ("PlatformSwitch7");
		platformSwitch7.GetComponentInChildren<PlatformControl>().MovePlatformSwitch();
	}


	//--- Makes the LightBeam-Tiles of the cave visible ---
	public void CaveBossLightBeam()
	{
		// All five cave light beams are made visible in the same call. Each beam's ObjectControl
		// handles its own change in visibility.
		GameObject lightBeam1 = GameObject.Find ("CaveLightBeam1");
		lightBeam1.GetComponentInChildren<ObjectControl>().CaveLightBeamVisible();
		GameObject lightBeam2 = GameObject.Find ("CaveLightBeam2");
		lightBeam2.GetComponentInChildren<ObjectControl>().CaveLightBeamVisible();
		GameObject lightBeam3 = GameObject.Find ("CaveLightBeam3");
		lightBeam3.GetComponentInChildren<ObjectControl>().CaveLightBeamVisible();
		GameObject lightBeam4 = GameObject.Find ("CaveLightBeam4");
		lightBeam4.GetComponentInChildren<ObjectControl>().CaveLightBeamVisible();
		GameObject lightBeam5 = GameObject.Find ("CaveLightBeam5");
		lightBeam5.GetComponentInChildren<ObjectControl>().CaveLightBeamVisible();
	}
	
	
	//--- Shows or hides the Colossus spawning emitter ---
	public void ColossusSpawnShowHide()
	{
		// Both Colossus methods look up "RaptorSpawnAnim" and use GetComponent on that object
		// itself, not on its children. One toggles the emitter, and the other calls the long-show
		// variant.
		GameObject spawnColossus = GameObject.Find ("RaptorSpawnAnim");
		spawnColossus.GetComponent<FlipControl>().ColossusSpawnShowHideNow();
	}
	public void ColossusSpawnShowLong()
	{
		GameObject spawnColossus1 = GameObject.Find ("RaptorSpawnAnim");
		spawnColossus1.GetComponent<FlipControl>().ColossusSpawnShowLongNow();
	}
	
	//--- Moves the scientist to the other side and sends a Flybot with the Colossus into the scene ---
	public void MoveScientistColossus()
	{
		// ninjaInvisible is set and controls and buttons are hidden before the scientist moves.
		// The player is therefore hidden and unable to act while the scientist moves and the
		// Flybot spawns.
		ninjaInvisible = true;
		DeActivateControls();
		HideButtonsForConversation();
		
		GameObject scientist = GameObject.Find ("BossScientist");
		// The scientist picks a side before the Colossus Flybot is spawned. Both calls happen in
		// the same frame.
		scientist.GetComponentInChildren<EnemyControl>().ChooseSide();
		GameObject colossus = GameObject.Find ("FlybotColossus");
		colossus.GetComponentInChildren<EnemyControl>().SpawnFlybotColossus();
	}
	
	//--- Moves the scientist up and, on the SkyShip, sends the defender Flybots ---
	public void MoveScientist()
	{
		// These two checks are independent. The scientist moves up only while defenderAttack is
		// false. On "SkyShipBoss" the five defenders spawn whether or not he moved.
		if(!defenderAttack)
		{
			GameObject scientist = GameObject.Find ("BossScientist");
			scientist.GetComponentInChildren<EnemyControl>().MoveScientistUp();
		}
		if(currentLevel == "SkyShipBoss")
		{
			GameObject flybotDef1 = GameObject.Find ("FlybotDef1");
			flybotDef1.GetComponentInChildren<EnemyControl>().SpawnFlybotDefender1();
			GameObject flybotDef2 = GameObject.Find ("FlybotDef2");
			flybotDef2.GetComponentInChildren<EnemyControl>().SpawnFlybotDefender2();
			GameObject flybotDef3 = GameObject.Find ("FlybotDef3");
			flybotDef3.GetComponentInChildren<EnemyControl>().SpawnFlybotDefender3();
			GameObject flybotDef4 = GameObject.Find ("FlybotDef4");
			flybotDef4.GetComponentInChildren<EnemyControl>().SpawnFlybotDefender4();
			GameObject flybotDef5 = GameObject.Find ("FlybotDef5");
			flybotDef5.GetComponentInChildren<EnemyControl>().SpawnFlybotDefender5();
		}
	}
	
	//--- The first Flybotcircle hits the earth ---
	public void ScientistFliesHitEarth()
	{
		// This only forwards the event to the scientist's EnemyControl, which carries out the
		// effect.
		GameObject scientist = GameObject.Find ("BossScientist");
		scientist.GetComponentInChildren<EnemyControl>().ScientistFliesHitEarth();
	}
	

	//--- Lets the scientist type and sends the Raptor Flybots into the scene ---
	public void ScientistTypes()
	{
		// The scientist starts typing and five Raptor Flybots spawn in every level. On
		// "SkyShipBoss" four more are added, for nine in total.
		GameObject scientist = GameObject.Find ("BossScientist");
		scientist.GetComponentInChildren<EnemyControl>().ScientistTypesNow();
		GameObject raptorsFlybot1 = GameObject.Find ("FlybotRaptor1");
		raptorsFlybot1.GetComponentInChildren<EnemyControl>().SpawnFlybotRaptor();
		GameObject raptorsFlybot2 = GameObject.Find ("FlybotRaptor2");
		raptorsFlybot2.GetComponentInChildren<EnemyControl>().SpawnFlybotRaptor();
		GameObject raptorsFlybot3 = GameObject.Find ("FlybotRaptor3");
		raptorsFlybot3.GetComponentInChildren<EnemyControl>().SpawnFlybotRaptor();
		GameObject raptorsFlybot4 = GameObject.Find ("FlybotRaptor4");
		raptorsFlybot4.GetComponentInChildren<EnemyControl>().SpawnFlybotRaptor();
		GameObject raptorsFlybot5 = GameObject.Find ("FlybotRaptor5");
		raptorsFlybot5.GetComponentInChildren<EnemyControl>().SpawnFlybotRaptor();
		
		if(currentLevel == "SkyShipBoss")
		{
			GameObject raptorsFlybot6 = GameObject.Find ("FlybotRaptor6");
			raptorsFlybot6.GetComponentInChildren<EnemyControl>().SpawnFlybotRaptor();
			GameObject raptorsFlybot7 = GameObject.Find ("FlybotRaptor7");
			raptorsFlybot7.GetComponentInChildren<EnemyControl>().SpawnFlybotRaptor();
			GameObject raptorsFlybot8 = GameObject.Find ("FlybotRaptor8");
			raptorsFlybot8.GetComponentInChildren<EnemyControl>().SpawnFlybotRaptor();
			GameObject raptorsFlybot9 = GameObject.Find ("FlybotRaptor9");
			raptorsFlybot9.GetComponentInChildren<EnemyControl>().SpawnFlybotRaptor();
		}
	}
	
	//--- Freezes and reactivates the Dome ---
	public void FreezeDefDome()
	{
		// Freeze and unfreeze use GetComponent on DefenseDome itself, which differs from
		// LabWorkstationsDestroyed. That method reaches the dome's ObjectControl through
		// GetComponentInChildren.
		GameObject dome = GameObject.Find ("DefenseDome");
		dome.GetComponent<ObjectControl2>().FreezeDefDomeNow();
	}

	public void UnfreezeDefDome()
	{
		GameObject dome = GameObject.Find ("DefenseDome");
		dome.GetComponent<ObjectControl2>().UnfreezeDefDomeNow();
	}
	
	
	//--- Defrozes the Tank and moves it up out of the ice ---
	public void ScientistDefrozeTankUp()
	{
		// This only forwards the event to the tank's EnemyControl, which lifts the tank out of the
		// ice.
		GameObject tank = GameObject.Find ("BossTank");
		tank.GetComponentInChildren<EnemyControl>().ScientistDefrozeTankUpNow();
	}
	
	
	//--- Lets the scientist type and fires the laser beams after 2.5 seconds ---
	public void ScientistTypes2()
	{
		// Typing starts at once. The lasers fire from the coroutine, so this method returns
		// straight away and doesn't wait the 2.5 seconds.
		GameObject scientist = GameObject.Find ("BossScientist");
		scientist.GetComponentInChildren<EnemyControl>().ScientistTypesNow();
		
		StartCoroutine(ScientistShootsLasers());
	}
	IEnumerator ScientistShootsLasers()
	{
		// After the delay, all eight beams are fired in the same frame, four on the left (L1 to
		// L4) and four on the right (R1 to R4).
		yield return new WaitForSeconds(2.5f);
		GameObject laserTriggerL1 = GameObject.Find ("LaserBeamL1");
		laserTriggerL1.GetComponentInChildren<StoreyControl>().ScientistShotLaser();
		GameObject laserTriggerL2 = GameObject.Find ("LaserBeamL2");
		laserTriggerL2.GetComponentInChildren<StoreyControl>().ScientistShotLaser();
		GameObject laserTriggerL3 = GameObject.Find ("LaserBeamL3");
		laserTriggerL3.GetComponentInChildren<StoreyControl>().ScientistShotLaser();
		GameObject laserTriggerL4 = GameObject.Find ("LaserBeamL4");
		laserTriggerL4.GetComponentInChildren<StoreyControl>().ScientistShotLaser();
		
		GameObject laserTriggerR1 = GameObject.Find ("LaserBeamR1");
		laserTriggerR1.GetComponentInChildren<StoreyControl>().ScientistShotLaser();
		GameObject laserTriggerR2 = GameObject.Find ("LaserBeamR2");
		laserTriggerR2.GetComponentInChildren<StoreyControl>().ScientistShotLaser();
		GameObject laserTriggerR3 = GameObject.Find ("LaserBeamR3");
		laserTriggerR3.GetComponentInChildren<StoreyControl>().ScientistShotLaser();
		GameObject laserTriggerR4 = GameObject.Find ("LaserBeamR4");
		laserTriggerR4.GetComponentInChildren<StoreyControl>().ScientistShotLaser();
	}
	
	//--- Starts the spawning of the Seahorses ---
	public void SeahorseDividing()
	{
		// batsOnScreen is set to 5 before the spawns, matching the five seahorses started below.
		batsOnScreen = 5;
		GameObject sea1 = GameObject.Find ("Seahorse1");
		sea1.GetComponentInChildren<EnemyControl>().SpawnSeahorse();
		GameObject sea2 = GameObject.Find ("Seahorse2");
		sea2.GetComponentInChildren<EnemyControl>().SpawnSeahorse();
		GameObject sea3 = GameObject.Find ("Seahorse3");
		sea3.GetComponentInChildren<EnemyControl>().SpawnSeahorse();
		GameObject sea4 = GameObject.Find ("Seahorse4");
		sea4.GetComponentInChildren<EnemyControl>().SpawnSeahorse();
		GameObject sea5 = GameObject.Find ("Seahorse5");
		sea5.GetComponentInChildren<EnemyControl>().SpawnSeahorse();
	}
	
	//--- Moves the Seahorses to the left side of the scene ---
	public void SeahorseLeft()
	{
		// All five seahorses found here are the ones SeahorseDividing spawned, and each one's
		// EnemyControl moves it left.
		GameObject sea1 = GameObject.Find ("Seahorse1");
		sea1.GetComponentInChildren<EnemyControl>().LeftSeahorse();
		GameObject sea2 = GameObject.Find ("Seahorse2");
		sea2.GetComponentInChildren<EnemyControl>().LeftSeahorse();
		GameObject sea3 = GameObject.Find ("Seahorse3");
		sea3.GetComponentInChildren<EnemyControl>().LeftSeahorse();
		GameObject sea4 = GameObject.Find ("Seahorse4");
		sea4.GetComponentInChildren<EnemyControl>().LeftSeahorse();
		GameObject sea5 = GameObject.Find ("Seahorse5");
		sea5.GetComponentInChildren<EnemyControl>().LeftSeahorse();
	}
	
	//--- Makes the boss Seahorse bigger ---
	public void SeahorseMakeBigger()
	{
		// Only the boss seahorse is looked up here. The five smaller seahorses are not touched.
		GameObject sea = GameObject.Find ("BossSeahorse");
		sea.GetComponentInChildren<EnemyControl>().SeahorseBigger();
	}
	
	
	//--- Opens the silos and starts the rockets in two waves ---
	public void Silo()
	{
		// Silo runs as a coroutine so that the two waves can be 2 seconds apart without blocking
		// the caller.
		StartCoroutine(SiloOpen());
	}
	IEnumerator SiloOpen()
	{
		// The pattern depends on currentBossHealth. At 2, silos 1, 3, 5 and 7 fire, then 2, 4, 6
		// and 8. At 7, silos 2, 3, 5, 6 and 8 fire, then 1, 4 and 7. At any other value, silos 2
		// to 7 fire, then 1 and 8. In each case all eight silos open, and each rocket starts just
		// after its own silo opens.
		if(currentBossHealth == 2)
		{
			GameObject silo1 = GameObject.Find ("Silo1");
			silo1.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket1();
			GameObject silo3 = GameObject.Find ("Silo3");
			silo3.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket3();
			GameObject silo5 = GameObject.Find ("Silo5");
			silo5.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket5();
			GameObject silo7 = GameObject.Find ("Silo7");
			silo7.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket7();
			// Each branch has one 2-second pause, and that pause separates its first wave from its
			// second.
			yield return new WaitForSeconds(2.0f);
			
			GameObject silo2 = GameObject.Find ("Silo2");
			silo2.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket2();
			GameObject silo4 = GameObject.Find ("Silo4");
			silo4.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket4();
			GameObject silo6 = GameObject.Find ("Silo6");
			silo6.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket6();
			GameObject silo8 = GameObject.Find ("Silo8");
			silo8.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket8();
		}
		else
		if(currentBossHealth == 7)
		{
			GameObject silo2 = GameObject.Find ("Silo2");
			silo2.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket2();
			GameObject silo3 = GameObject.Find ("Silo3");
			silo3.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket3();
			GameObject silo5 = GameObject.Find ("Silo5");
			silo5.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket5();
			GameObject silo6 = GameObject.Find ("Silo6");
			silo6.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket6();
			GameObject silo8 = GameObject.Find ("Silo8");
			silo8.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket8();
			yield return new WaitForSeconds(2.0f);
			
			GameObject silo1 = GameObject.Find ("Silo1");
			silo1.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket1();
			GameObject silo4 = GameObject.Find ("Silo4");
			silo4.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket4();
			GameObject silo7 = GameObject.Find ("Silo7");
			silo7.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket7();
		}
		else
		{
			GameObject silo2 = GameObject.Find ("Silo2");
			silo2.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket2();
			GameObject silo3 = GameObject.Find ("Silo3");
			silo3.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket3();
			GameObject silo4 = GameObject.Find ("Silo4");
			silo4.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket4();
			GameObject silo5 = GameObject.Find ("Silo5");
			silo5.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket5();
			GameObject silo6 = GameObject.Find ("Silo6");
			silo6.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket6();
			GameObject silo7 = GameObject.Find ("Silo7");
			silo7.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket7();
			yield return new WaitForSeconds(2.0f);
			
			GameObject silo1 = GameObject.Find ("Silo1");
			silo1.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket1();
			GameObject silo8 = GameObject.Find ("Silo8");
			silo8.GetComponentInChildren<ObjectControlAnim>().OpenSilo();
			Rocket8();
		}
	}
	
	/// <summary>
	/// Each Rocket helper finds its numbered rocket and calls StartRocket on its StoreyControl2.
	/// SiloOpen calls these helpers right after opening the matching silo.
	/// </summary>
	void Rocket1()
	{
		GameObject rocket1 = GameObject.Find ("Rocket1");
		rocket1.GetComponentInChildren<StoreyControl2>().StartRocket();
	}
	void Rocket2()
	{
		GameObject rocket2 = GameObject.Find ("Rocket2");
		rocket2.GetComponentInChildren<StoreyControl2>().StartRocket();
	}
	void Rocket3()
	{
		GameObject rocket3 = GameObject.Find ("Rocket3");
		rocket3.GetComponentInChildren<StoreyControl2>().StartRocket();
	}
	void Rocket4()
	{
		GameObject rocket4 = GameObject.Find ("Rocket4");
		rocket4.GetComponentInChildren<StoreyControl2>().StartRocket();
	}
	void Rocket5()
	{
		GameObject rocket5 = GameObject.Find ("Rocket5");
		rocket5.GetComponentInChildren<StoreyControl2>().StartRocket();
	}
	void Rocket6()
	{
		GameObject rocket6 = GameObject.Find ("Rocket6");
		rocket6.GetComponentInChildren<StoreyControl2>().StartRocket();
	}
	void Rocket7()
	{
		GameObject rocket7 = GameObject.Find ("Rocket7");
		rocket7.GetComponentInChildren<StoreyControl2>().StartRocket();
	}
	void Rocket8()
	{
		GameObject rocket8 = GameObject.Find ("Rocket8");
		rocket8.GetComponentInChildren<StoreyControl2>().StartRocket();
	}
	
	
	//--- Activates the police shield in sequence ---
	public void PoliceShield()
	{
		// The shield sequence runs as a coroutine so the three activations can be spaced out over
		// time.
		StartCoroutine(PoliceShieldNow());
	}
	IEnumerator PoliceShieldNow()
	{
		// Shields 1 to 3 are activated 0.25 seconds apart, so the third comes 0.5 seconds after
		// the first.
		GameObject policeShield1 = GameObject.Find ("PoliceDef1");
		policeShield1.GetComponentInChildren<FlipControl>().ActivatePoliceShield();
		yield return new WaitForSeconds(0.25f);
		GameObject policeShield2 = GameObject.Find ("PoliceDef2");
		policeShield2.GetComponentInChildren<FlipControl>().ActivatePoliceShield();
		yield return new WaitForSeconds(0.25f);
		GameObject policeShield3 = GameObject.Find ("PoliceDef3");
		policeShield3.GetComponentInChildren<FlipControl>().ActivatePoliceShield();
	}
	
	//--- Spawns the additional helping enemies ---
	public void PoliceSupport()
	{
		// Five robot dogs always spawn. A currentBossHealth below 7 adds dogs 6 and 7, and below 4
		// also adds dogs 8 and 9. For example, health 5 gives seven dogs and health 3 gives nine.
		GameObject robotDog1 = GameObject.Find ("Dog1");
		robotDog1.GetComponentInChildren<EnemyControl>().SpawnDog();
		GameObject robotDog2 = GameObject.Find ("Dog2");
		robotDog2.GetComponentInChildren<EnemyControl>().SpawnDog();
		GameObject robotDog3 = GameObject.Find ("Dog3");
		robotDog3.GetComponentInChildren<EnemyControl>().SpawnDog();
		GameObject robotDog4 = GameObject.Find ("Dog4");
		robotDog4.GetComponentInChildren<EnemyControl>().SpawnDog();
		GameObject robotDog5 = GameObject.Find ("Dog5");
		robotDog5.GetComponentInChildren<EnemyControl>().SpawnDog();
		if(currentBossHealth < 7)
		{
			GameObject robotDog6 = GameObject.Find ("Dog6");
			robotDog6.GetComponentInChildren<EnemyControl>().SpawnDog();
			GameObject robotDog7 = GameObject.Find ("Dog7");
			robotDog7.GetComponentInChildren<EnemyControl>().SpawnDog();
			if(currentBossHealth < 4)
			{
				GameObject robotDog8 = GameObject.Find ("Dog8");
				robotDog8.GetComponentInChildren<EnemyControl>().SpawnDog();
				GameObject robotDog9 = GameObject.Find ("Dog9");
				robotDog9.GetComponentInChildren<EnemyControl>().SpawnDog();
			}
		}
		
		// Once bossPoliceDefeated is set, only the dogs are spawned. The transporters and tanks
		// below are skipped.
		if(bossPoliceDefeated)
			return;
		
		// Six transporters spawn, and twelve if currentBossHealth is below 4. The tanks below
		// follow the same six-or-twelve rule.
		GameObject flyTransporter1 = GameObject.Find ("FlybotTransporter1");
		flyTransporter1.GetComponentInChildren<EnemyControl>().SpawnFlybotTransporter();
		GameObject flyTransporter2 = GameObject.Find ("FlybotTransporter2");
		flyTransporter2.GetComponentInChildren<EnemyControl>().SpawnFlybotTransporter();
		GameObject flyTransporter3 = GameObject.Find ("FlybotTransporter3");
		flyTransporter3.GetComponentInChildren<EnemyControl>().SpawnFlybotTransporter();
		GameObject flyTransporter4 = GameObject.Find ("FlybotTransporter4");
		flyTransporter4.GetComponentInChildren<EnemyControl>().SpawnFlybotTransporter();
		GameObject flyTransporter5 = GameObject.Find ("FlybotTransporter5");
		flyTransporter5.GetComponentInChildren<EnemyControl>().SpawnFlybotTransporter();
		GameObject flyTransporter6 = GameObject.Find ("FlybotTransporter6");
		flyTransporter6.GetComponentInChildren<EnemyControl>().SpawnFlybotTransporter();
		if(currentBossHealth < 4)
		{
			GameObject flyTransporter7 = GameObject.Find ("FlybotTransporter7");
			flyTransporter7.GetComponentInChildren<EnemyControl>().SpawnFlybotTransporter();
			GameObject flyTransporter8 = GameObject.Find ("FlybotTransporter8");
			flyTransporter8.GetComponentInChildren<EnemyControl>().SpawnFlybotTransporter();
			GameObject flyTransporter9 = GameObject.Find ("FlybotTransporter9");
			flyTransporter9.GetComponentInChildren<EnemyControl>().SpawnFlybotTransporter();
			GameObject flyTransporter10 = GameObject.Find ("FlybotTransporter10");
			flyTransporter10.GetComponentInChildren<EnemyControl>().SpawnFlybotTransporter();
			GameObject flyTransporter11 = GameObject.Find ("FlybotTransporter11");
			flyTransporter11.GetComponentInChildren<EnemyControl>().SpawnFlybotTransporter();
			GameObject flyTransporter12 = GameObject.Find ("FlybotTransporter12");
			flyTransporter12.GetComponentInChildren<EnemyControl>().SpawnFlybotTransporter();
		}
		
		// The tanks use the same threshold as the transporters. Tanks 7 to 12 are added only when
		// currentBossHealth is below 4.
		GameObject tank1 = GameObject.Find ("Tank1");
		tank1.GetComponentInChildren<EnemyControl>().SpawnTank();
		GameObject tank2 = GameObject.Find ("Tank2");
		tank2.GetComponentInChildren<EnemyControl>().SpawnTank();
		GameObject tank3 = GameObject.Find ("Tank3");
		tank3.GetComponentInChildren<EnemyControl>().SpawnTank();
		GameObject tank4 = GameObject.Find ("Tank4");
		tank4.GetComponentInChildren<EnemyControl>().SpawnTank();
		GameObject tank5 = GameObject.Find ("Tank5");
		tank5.GetComponentInChildren<EnemyControl>().SpawnTank();
		GameObject tank6 = GameObject.Find ("Tank6");
		tank6.GetComponentInChildren<EnemyControl>().SpawnTank();
		if(currentBossHealth < 4)
		{
			GameObject tank7 = GameObject.Find ("Tank7");
			tank7.GetComponentInChildren<EnemyControl>().SpawnTank();
			GameObject tank8 = GameObject.Find ("Tank8");
			tank8.GetComponentInChildren<EnemyControl>().SpawnTank();
			GameObject tank9 = GameObject.Find ("Tank9");
			tank9.GetComponentInChildren<EnemyControl>().SpawnTank();
			GameObject tank10 = GameObject.Find ("Tank10");
			tank10.GetComponentInChildren<EnemyControl>().SpawnTank();
			GameObject tank11 = GameObject.Find ("Tank11");
			tank11.GetComponentInChildren<EnemyControl>().SpawnTank();
			GameObject tank12 = GameObject.Find ("Tank12");
			tank12.GetComponentInChildren<EnemyControl>().SpawnTank();
		}
	}
	
	//--- Deactivates the police support ---
	public void PoliceSupportEnd()
	{
		// The end of the police support runs in the PoliceSupportEndNow coroutine on this
		// component. Like the other coroutines here, Unity stops it if this GameObject is
		// deactivated or this component is destroyed.
		StartCoroutine(PoliceSupportEndNow());
	}
}
