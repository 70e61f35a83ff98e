/*
 * Drives every piece of an on-screen HUD from one component: each HUD object carries this script,
 * and its own name or tag decides which branch of each method applies to it. Awake renames tagged
 * objects and parks pieces that start out unused by shifting them in x, y or z, with the spots
 * chosen per level. Start fills in initial text, runs the three player-counter refreshes and
 * destroys boss health pips in levels that no longer use them. Other code then calls the public
 * setters to change text, the ReSet methods to bring icons back in step with GameManager counters,
 * and the SetTxt pairs to bring dialog backgrounds, heads and the cancel button forward or park
 * them again. Parking uses fixed offsets and fixed depths, so the per-instance flag and stored
 * positions must stay in step with every move.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Attached to many HUD objects at once, and every field below is per instance, so each object
/// keeps its own parked state, stored depth and stored pip position.
/// </summary>
public class HUDControl : MonoBehaviour
{
	/// <summary>
	/// Text targets for counters and objective lines. An instance only initializes the one its name
	/// or tag selects in Start, and each public setter writes into whichever reference this
	/// instance holds.
	/// </summary>
	public TextMesh scoreTxt;
	public TextMesh preScoreTxt;
	public TextMesh eCardSTTxt;
	public TextMesh chestECardTxt;
	public TextMesh chestKeyTxt;
	public TextMesh darumaTxt;
	public TextMesh ashtamangalaTxt;
	public TextMesh objTxt;
	public TextMesh currentObjTxt;
	public TextMesh sideObjTxt;
	public TextMesh currentSideObjTxt;
	public TextMesh itemTxt;
	public TextMesh fireFlameTxt;
	/// <summary>
	/// Dialog backgrounds. Awake and the Back methods park them at x = -10, and SetTxtCenterBG or
	/// SetTxtBoss bring them to the player's current x.
	/// </summary>
	public tk2dSprite txtBGCenter;
	public tk2dSprite txtBossBG;
	/// <summary>
	/// Portrait sprites and the cancel button are shown or parked by changing only their z,
	/// measured from posZ or set to a fixed depth.
	/// </summary>
	public tk2dSprite headCG;
	public tk2dSprite headBoss;
	public tk2dSprite headNPC;
	public tk2dSprite headQ;
	public tk2dSprite cancelButton;
	/// <summary>
	/// Flight-time meter; Start initializes it only on the object tagged HUD_Fly.
	/// </summary>
	public ProgressMeter flyProgress;
	
	/// <summary>
	/// True while this object sits 5 units left of its shown x. Every x shift checks it first and
	/// flips it together with the move, so repeated calls never stack: an icon already shifted
	/// stays at a single -5, never -10. Earth and ice flames start with it true because Awake
	/// shifts them; every other object starts false.
	/// </summary>
	bool healthLivesMove;
	/// <summary>
	/// Limits the SkyShipBoss capture of resetHealthPosY at boss health 14 to one capture per
	/// instance; later calls at 14 keep the first value.
	/// </summary>
	bool ignoreAtStart = true;
	/// <summary>
	/// Holds the pip's x in SkyShipBoss and its z in Prolog2, recorded in Awake before the pip is
	/// moved; ReSetHUDEnemyHealth writes it back into the same axis it came from.
	/// </summary>
	float resetHealthPosZ;
	/// <summary>
	/// y captured by ReSetHUDEnemyHealth at boss health 14 in SkyShipBoss; until that capture it
	/// keeps the float default of 0.
	/// </summary>
	float resetHealthPosY;
	/// <summary>
	/// z recorded in Awake by the head or cancel-button object before it is parked; that instance's
	/// SetTxt methods restore it or park at posZ - 20. On any other instance it stays 0.
	/// </summary>
	float posZ;
	
	/// <summary>
	/// Sets each object's starting spot once. Later ReSet and SetTxt calls move relative to what is
	/// done here, so the ±5 shifts, the posZ values and the stored pip positions all assume these
	/// starting moves happened exactly once.
	/// </summary>
	void Awake()
	{
		// SkyShipBoss layout: pips 1–20 store their x before any move, pips 16–20 go to x = 5, and
		// pips 21–30 go to y = 5, the same spot ReSetHUDEnemyHealth uses to park pips above the
		// boss's health.
		if (GameManager.Instance.currentLevel == "SkyShipBoss")
		{
			// Pips are recognized only by the exact names health1 to health30; a pip renamed in
			// the scene drops out of every pip check in this class, including the destroy test in
			// Start.
			if (gameObject.name == "health1" || gameObject.name == "health2" || gameObject.name == "health3" || 
			    gameObject.name == "health4" || gameObject.name == "health5" || gameObject.name == "health6" || 
			    gameObject.name == "health7" || gameObject.name == "health8" || gameObject.name == "health9" || 
			    gameObject.name == "health10" || gameObject.name == "health11" || gameObject.name == "health12" || 
			    gameObject.name == "health13" || gameObject.name == "health14" || gameObject.name == "health15" || 
			    gameObject.name == "health16" || gameObject.name == "health17" || gameObject.name == "health18" || 
			    gameObject.name == "health19" || gameObject.name == "health20")
			{
				// Only pips 1–20 store an x here; pips 21–30 store nothing because they are never
				// restored in this level.
				resetHealthPosZ = transform.position.x;
				if (gameObject.name == "health16" || gameObject.name == "health17" || gameObject.name == "health18" || 
				    gameObject.name == "health19" || gameObject.name == "health20")
				{
					// x is set outright to 5 rather than offset, so the pip can only come back
					// through the stored x. Example: health17 at x = 2.3 stores 2.3, moves to 5,
					// and returns to 2.3 when boss health reaches 20.
					transform.position = new Vector3(5f, transform.position.y, transform.position.z);
				}
				else
				{
					transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
				}
			}
			else if (gameObject.name == "health21" || gameObject.name == "health22" || gameObject.name == "health23" || 
			         gameObject.name == "health24" || gameObject.name == "health25" || gameObject.name == "health26" || 
			         gameObject.name == "health27" || gameObject.name == "health28" || gameObject.name == "health29" || 
			         gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		
		// Prolog2 layout: pips 1–15 store their z and move to z = 2, while 16–30 go to y = 5; at
		// boss health 15 ReSetHUDEnemyHealth puts the stored z back.
		if (GameManager.Instance.currentLevel == "Prolog2")
		{
			if (gameObject.name == "health1" || gameObject.name == "health2" || gameObject.name == "health3" || 
			    gameObject.name == "health4" || gameObject.name == "health5" || gameObject.name == "health6" || 
			    gameObject.name == "health7" || gameObject.name == "health8" || gameObject.name == "health9" || 
			    gameObject.name == "health10" || gameObject.name == "health11" || gameObject.name == "health12" || 
			    gameObject.name == "health13" || gameObject.name == "health14" || gameObject.name == "health15")
			{
				// The z is stored before the next line overwrites it, since resetHealthPosZ is the
				// only copy of the pip's original depth.
				resetHealthPosZ = transform.position.z;
				transform.position = new Vector3(transform.position.x, transform.position.y, 2f);
			}
			else if (gameObject.name == "health16" || gameObject.name == "health17" || gameObject.name == "health18" || 
			         gameObject.name == "health19" || gameObject.name == "health20" || gameObject.name == "health21" || 
			         gameObject.name == "health22" || gameObject.name == "health23" || gameObject.name == "health24" || 
			         gameObject.name == "health25" || gameObject.name == "health26" || gameObject.name == "health27" || 
			         gameObject.name == "health28" || gameObject.name == "health29" || gameObject.name == "health30")
			{
				// Only pips 1–15 keep their scene y in Prolog2; the rest start at the parking y of
				// 5.
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		
		// In these boss levels the boss dialog background and the head portraits are lowered
		// slightly, 0.02 for the background and 0.021 for heads. Nothing in this class undoes
		// these y offsets.
		if (GameManager.Instance.currentLevel == "CastleBoss" || GameManager.Instance.currentLevel == "LabBoss" || 
		    GameManager.Instance.currentLevel == "Warehouse2Boss" || GameManager.Instance.currentLevel == "Prolog2" || 
		    GameManager.Instance.currentLevel == "CaveBoss" || GameManager.Instance.currentLevel == "WaterBoss" || 
		    GameManager.Instance.currentLevel == "SkyTowerBoss" || GameManager.Instance.currentLevel == "SkyShipBoss")
		{
			if (gameObject.tag == "TxtBGBoss")
			{
				// The offset is subtracted from the current y, so it relies on Awake running once
				// per object.
				txtBossBG.transform.position = new Vector3(txtBossBG.transform.position.x, txtBossBG.transform.position.y - 0.02f, txtBossBG.transform.position.z);
			}
			else if (gameObject.name == "CancelButton")
			{
				cancelButton.transform.position = new Vector3(cancelButton.transform.position.x, cancelButton.transform.position.y, cancelButton.transform.position.z);
			}
			else if (gameObject.name == "HeadCG")
			{
				headCG.transform.position = new Vector3(headCG.transform.position.x, headCG.transform.position.y - 0.021f, headCG.transform.position.z);
			}
			else if (gameObject.name == "HeadGF")
			{
				headNPC.transform.position = new Vector3(headNPC.transform.position.x, headNPC.transform.position.y - 0.021f, headNPC.transform.position.z);
			}
			else if (gameObject.name == "HeadG" || gameObject.name == "HeadS" || gameObject.name == "HeadP" || gameObject.name == "HeadN")
			{
				headBoss.transform.position = new Vector3(headBoss.transform.position.x, headBoss.transform.position.y - 0.021f, headBoss.transform.position.z);
			}
		}
		
		// Remapped some Flame references to the new HUDFlame objects.
		if (gameObject.tag == "FireFlame")
		{
			gameObject.name = "HUDFireFlame";
		}
		else if (gameObject.tag == "EarthFlame")
		{
			gameObject.name = "HUDEarthFlame";
			healthLivesMove = true;
			transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
		}
		
		// A new if rather than else-if, so an object tagged FireFlame or EarthFlame also runs this
		// chain; their new names match none of the name tests below, so nothing more happens to
		// them.
		if (gameObject.tag == "IceFlame")
		{
			// Ice-flame icon starts parked in the same way as the earth flame, flag and shift
			// together.
			gameObject.name = "HUDIceFlame";
			healthLivesMove = true;
			transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
		}
		else if (gameObject.tag == "HUDHealth1")
		{
			// Renaming by tag gives each counter icon a fixed name, while the ReSet methods still
			// select objects by tag rather than by name.
			gameObject.name = "HUD_Health1";
		}
		else if (gameObject.tag == "HUDHealth2")
		{
			gameObject.name = "HUD_Health2";
		}
		else if (gameObject.tag == "HUDHealth3")
		{
			gameObject.name = "HUD_Health3";
		}
		else if (gameObject.tag == "HUDHealth4")
		{
			gameObject.name = "HUD_Health4";
		}
		else if (gameObject.tag == "HUDHealth5")
		{
			gameObject.name = "HUD_Health5";
		}
		else if (gameObject.tag == "HUDHealthMax2")
		{
			gameObject.name = "HUD_HealthMax2";
		}
		else if (gameObject.tag == "HUDHealthMax3")
		{
			gameObject.name = "HUD_HealthMax3";
		}
		else if (gameObject.tag == "HUDHealthMax4")
		{
			gameObject.name = "HUD_HealthMax4";
		}
		else if (gameObject.tag == "HUDHealthMax5")
		{
			gameObject.name = "HUD_HealthMax5";
		}
		else if (gameObject.tag == "HUDLives1")
		{
			gameObject.name = "HUD_Lives1";
		}
		else if (gameObject.tag == "HUDLives2")
		{
			gameObject.name = "HUD_Lives2";
		}
		else if (gameObject.tag == "HUDLives3")
		{
			gameObject.name = "HUD_Lives3";
		}
		else if (gameObject.tag == "HUDLives4")
		{
			gameObject.name = "HUD_Lives4";
		}
		else if (gameObject.tag == "HUDLives5")
		{
			gameObject.name = "HUD_Lives5";
		}
		else if (gameObject.tag == "HUDLives6")
		{
			gameObject.name = "HUD_Lives6";
		}
		else if (gameObject.tag == "HUDLives7")
		{
			gameObject.name = "HUD_Lives7";
		}
		else if (gameObject.tag == "TxtBGCenter")
		{
			// Both dialog backgrounds start parked at x = -10, the same x that SetTxtCenterBGBack
			// and SetTxtBossBack return them to; in boss levels the boss background also keeps the
			// y offset applied above.
			gameObject.name = "TxtBGCenter";
			txtBGCenter.transform.position = new Vector3(-10f, txtBGCenter.transform.position.y, txtBGCenter.transform.position.z);
		}
		else if (gameObject.tag == "TxtBGBoss")
		{
			gameObject.name = "TxtBGBoss";
			txtBossBG.transform.position = new Vector3(-10f, txtBossBG.transform.position.y, txtBossBG.transform.position.z);
		}
		else if (gameObject.name == "HeadG" || gameObject.name == "HeadS" || gameObject.name == "HeadP" || 
		         gameObject.name == "HeadN" || gameObject.name == "HeadSF")
		{
			// posZ keeps the portrait's starting depth, and the portrait then waits 20 units
			// further back until SetTxtHead brings it to posZ. HeadSF uses the same headBoss
			// sprite.
			posZ = headBoss.transform.position.z;
			headBoss.transform.position = new Vector3(headBoss.transform.position.x, headBoss.transform.position.y, posZ - 20f);
		}
		else if (gameObject.name == "HeadCG")
		{
			// HeadCG is parked at the fixed depth -19.8 rather than posZ - 20, while posZ still
			// records its original depth for SetTxtHeadP to restore.
			posZ = headCG.transform.position.z;
			headCG.transform.position = new Vector3(headCG.transform.position.x, headCG.transform.position.y, -19.8f);
		}
		else if (gameObject.name == "HeadGF")
		{
			posZ = headNPC.transform.position.z;
			// The NPC portrait parks at posZ - 20 here, but SetTxtHeadGF parks it at -19.8; the
			// toggle reads both as parked as long as posZ is under 3.5.
			headNPC.transform.position = new Vector3(headNPC.transform.position.x, headNPC.transform.position.y, posZ - 20f);
		}
		else if (gameObject.name == "HeadQ")
		{
			posZ = headQ.transform.position.z;
			// headQ follows the same pattern; SetTxtHeadQ later restores the recorded posZ.
			headQ.transform.position = new Vector3(headQ.transform.position.x, headQ.transform.position.y, posZ - 20f);
		}
		else if (gameObject.name == "CancelButton")
		{
			posZ = cancelButton.transform.position.z;
			// The cancel button starts parked too; only SetTxtCancel's delayed check brings it
			// forward.
			cancelButton.transform.position = new Vector3(cancelButton.transform.position.x, cancelButton.transform.position.y, posZ - 20f);
		}
		else if (gameObject.name == "FlyLayer" && GameManager.Instance.numberWings < 4)
		{
			// With fewer than 4 wings the fly layer starts 5 units left; SetFlyLayer adds the 5
			// back.
			transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
		}
	}

	/// <summary>
	/// Each text object clears its own text and passes it through its setter, so the first display
	/// goes through the same path as later updates; SetPreScore also picks its color on this first
	/// call.
	/// </summary>
	void Start ()
	{
		if (gameObject.name == "ObjectiveTxt")
		{
			objTxt.text = string.Empty;
			SetObj(objTxt.text);
		}
		else if (gameObject.name == "CurrentObjTxt")
		{
			currentObjTxt.text = string.Empty;
			SetCurObj(currentObjTxt.text);
		}
		else if (gameObject.name == "SideObjectiveTxt")
		{
			sideObjTxt.text = string.Empty;
			SetSideObj(sideObjTxt.text);
		}
		else if (gameObject.name == "CurrentSideObjTxt")
		{
			currentSideObjTxt.text = string.Empty;
			SetCurSideObj(currentSideObjTxt.text);
		}
		else if (gameObject.name == "ItemsTxt")
		{
			itemTxt.text = string.Empty;
			SetItem(itemTxt.text);
		}
		else if (gameObject.name == "FireFlamesTxt")
		{
			fireFlameTxt.text = string.Empty;
			SetFireFlame(fireFlameTxt.text);
		}
		else if (gameObject.tag == "HUD_Score")
		{
			// The score starts from GameManager's running total instead of an empty string.
			scoreTxt.text = GameManager.Instance.totalScore.ToString();
			SetScore(scoreTxt.text);
		}
		else if (gameObject.name == "PreScoreTxt")
		{
			preScoreTxt.text = string.Empty;
			SetPreScore(preScoreTxt.text);
		}
		else if (gameObject.tag == "HUD_ECardST")
		{
			// Collectible counters start at x0 whatever GameManager holds, and show x0 until a
			// setter is called with another value.
			eCardSTTxt.text = "x0";
			SetECardST(eCardSTTxt.text);
		}
		else if (gameObject.tag == "HUD_ChestECard")
		{
			chestECardTxt.text = "x0";
			SetChestECard(chestECardTxt.text);
		}
		else if (gameObject.tag == "HUD_ChestKey")
		{
			chestKeyTxt.text = "x0";
			SetChestKey(chestKeyTxt.text);
		}
		else if (gameObject.tag == "HUD_Daruma")
		{
			darumaTxt.text = "x0";
			SetDaruma(darumaTxt.text);
		}
		else if (gameObject.tag == "HUD_Ashtamangala")
		{
			ashtamangalaTxt.text = "x0";
			SetAshtamangala(ashtamangalaTxt.text);
		}
		else if (gameObject.tag == "HUD_Fly")
		{
			// The meter is set up with 0 and the maximum flight time twice, then SetFlyTime passes
			// the same maximum, so the flight display starts full.
			flyProgress.Init(0, GameManager.Instance.flyTimeMax, GameManager.Instance.flyTimeMax);
			SetFlyTime(GameManager.Instance.flyTimeMax);
		}

		// Called on every object; each ReSet method acts only on objects with its own tags and
		// does nothing for the rest, so health, max health and lives icons match GameManager right
		// after load.
		ReSetHUDHealth();
		ReSetHUDHealthMax();
		ReSetHUDLives();

		// Boss health pips are destroyed unless this level still needs a boss bar. They stay in
		// Prolog2, CaveBoss and CastleBoss, and in Warehouse2Boss, LabBoss, WaterBoss,
		// SkyTowerBoss and SkyShipBoss only while that level's boss flag is false. Example:
		// LabBoss with bossPoliceDefeated true destroys every pip, and in a level not listed here,
		// such as Forest, they are always destroyed. Non-pip objects never match the name test and
		// are kept.
		if (GameManager.Instance.currentLevel != "Prolog2" && GameManager.Instance.currentLevel != "CaveBoss" && 
		    (GameManager.Instance.currentLevel != "Warehouse2Boss" || (GameManager.Instance.currentLevel == "Warehouse2Boss" && GameManager.Instance.bossTankDefeated)) && 
		    (GameManager.Instance.currentLevel != "LabBoss" || (GameManager.Instance.currentLevel == "LabBoss" && GameManager.Instance.bossPoliceDefeated)) && 
		    (GameManager.Instance.currentLevel != "WaterBoss" || (GameManager.Instance.currentLevel == "WaterBoss" && GameManager.Instance.bossSeahorseDefeated)) && 
		    (GameManager.Instance.currentLevel != "SkyTowerBoss" || (GameManager.Instance.currentLevel == "SkyTowerBoss" && GameManager.Instance.bossGargoyle3Defeated)) && 
		    (GameManager.Instance.currentLevel != "SkyShipBoss" || (GameManager.Instance.currentLevel == "SkyShipBoss" && GameManager.Instance.bossScientistDefeated)) && 
		    GameManager.Instance.currentLevel != "CastleBoss" && 
		    (gameObject.name == "health1" || gameObject.name == "health2" || gameObject.name == "health3" || 
		 	 gameObject.name == "health4" || gameObject.name == "health5" || gameObject.name == "health6" || 
		 	 gameObject.name == "health7" || gameObject.name == "health8" || gameObject.name == "health9" || 
		 	 gameObject.name == "health10" || gameObject.name == "health11" || gameObject.name == "health12" || 
		 	 gameObject.name == "health13" || gameObject.name == "health14" || gameObject.name == "health15" || 
		 	 gameObject.name == "health16" || gameObject.name == "health17" || gameObject.name == "health18" || 
		 	 gameObject.name == "health19" || gameObject.name == "health20" || gameObject.name == "health21" || 
		 	 gameObject.name == "health22" || gameObject.name == "health23" || gameObject.name == "health24" || 
		 	 gameObject.name == "health25" || gameObject.name == "health26" || gameObject.name == "health27" || 
		 	 gameObject.name == "health28" || gameObject.name == "health29" || gameObject.name == "health30"))
		{
			Destroy(gameObject);
		}
	}
	
	void Update ()
	{
	}

	/// <summary>
	/// Places the background at the player's x at the moment of the call; it does not follow the
	/// player afterwards.
	/// </summary>
	public void SetTxtCenterBG()
	{
		txtBGCenter.transform.position = new Vector3(GameManager.Instance.playerCurrentPosition.x, 
			txtBGCenter.transform.position.y, txtBGCenter.transform.position.z);
	}

	/// <summary>
	/// Returns to -10, the parking x also set in Awake.
	/// </summary>
	public void SetTxtCenterBGBack()
	{
		txtBGCenter.transform.position = new Vector3(-10f, txtBGCenter.transform.position.y, txtBGCenter.transform.position.z);
	}

	/// <summary>
	/// Same as SetTxtCenterBG for the boss background; y keeps any boss-level offset from Awake.
	/// </summary>
	public void SetTxtBoss()
	{
		txtBossBG.transform.position = new Vector3(GameManager.Instance.playerCurrentPosition.x, 
			txtBossBG.transform.position.y, txtBossBG.transform.position.z);
	}

	public void SetTxtBossBack()
	{
		txtBossBG.transform.position = new Vector3(-10f, txtBossBG.transform.position.y, txtBossBG.transform.position.z);
	}

	/// <summary>
	/// Toggle: a z below -16.5 counts as parked and is restored to posZ; any other z is parked at
	/// posZ - 20. Example: with posZ 0, a parked -20 becomes 0, and the next call sends it back to
	/// -20. This only alternates while posZ lies between -16.5 and 3.5, so that posZ reads as shown
	/// and posZ - 20 reads as parked.
	/// </summary>
	public void SetTxtHead()
	{
		if (headBoss.transform.position.z < -16.5f)
		{
			headBoss.transform.position = new Vector3(headBoss.transform.position.x, headBoss.transform.position.y, posZ);
		}
		else
		{
			headBoss.transform.position = new Vector3(headBoss.transform.position.x, headBoss.transform.position.y, posZ - 20f);
		}
	}

	/// <summary>
	/// Parks unconditionally, whatever the current z, so it is safe to call when the head is
	/// already parked.
	/// </summary>
	public void SetTxtHeadBack()
	{
		headBoss.transform.position = new Vector3(headBoss.transform.position.x, headBoss.transform.position.y, posZ - 20f);
	}

	/// <summary>
	/// Same toggle as SetTxtHead but on the player's head, with the boundary at -19.9: a z below it
	/// is restored to posZ, any other z becomes posZ - 20.
	/// </summary>
	public void SetTxtHeadP()
	{
		// In LabBoss after the police boss is beaten and before labBossWorkstationsOff, the call
		// leaves the head exactly where it is.
		if ((GameManager.Instance.currentLevel == "LabBoss" && GameManager.Instance.bossPoliceDefeated && !GameManager.Instance.labBossWorkstationsOff))
		{
			return; // In some cases Blob text was going "underground".
		}
		
		if (headCG.transform.position.z < -19.9f)
		{
			headCG.transform.position = new Vector3(headCG.transform.position.x, headCG.transform.position.y, posZ);
		}
		else
		{
			headCG.transform.position = new Vector3(headCG.transform.position.x, headCG.transform.position.y, posZ - 20f);
		}
	}

	/// <summary>
	/// Parks the player's head at the fixed -19.8 in the listed boss cases and at posZ - 20
	/// otherwise.
	/// </summary>
	public void SetTxtHeadPBack()
	{
		if (GameManager.Instance.currentLevel == "SkyShipBoss" && !GameManager.Instance.defenderAttack || 
		    (GameManager.Instance.currentLevel == "LabBoss" && GameManager.Instance.bossPoliceDefeated && !GameManager.Instance.labBossWorkstationsOff) || 
		    GameManager.Instance.currentLevel == "Warehouse2Boss") // ScM1 goes on after the tank grows: the player's head waits for the player's line
		{
			headCG.transform.position = new Vector3(headCG.transform.position.x, headCG.transform.position.y, -19.8f);
		}
		else
		{
			headCG.transform.position = new Vector3(headCG.transform.position.x, headCG.transform.position.y, posZ - 20f);
		}
		
		// Runs after the branch above, so in Cave and Castle the head always ends at -19.8,
		// whichever depth the branch chose.
		if (GameManager.Instance.currentLevel == "Cave" || GameManager.Instance.currentLevel == "Castle")
		{
			headCG.transform.position = new Vector3(headCG.transform.position.x, headCG.transform.position.y, -19.8f);
		}
	}

	/// <summary>
	/// NPC portrait toggle: a z below -16.5 is restored to posZ, otherwise it parks at the fixed
	/// -19.8, which is itself below the boundary, so the next call restores it.
	/// </summary>
	public void SetTxtHeadGF()
	{
		if (headNPC.transform.position.z < -16.5f)
		{
			headNPC.transform.position = new Vector3(headNPC.transform.position.x, headNPC.transform.position.y, posZ);
		}
		else
		{
			headNPC.transform.position = new Vector3(headNPC.transform.position.x, headNPC.transform.position.y, -19.8f);
		}
	}

	/// <summary>
	/// Parks at posZ - 20 rather than the -19.8 used by SetTxtHeadGF; with posZ under 3.5 either
	/// depth is read as parked by the next toggle.
	/// </summary>
	public void SetTxtHeadGFBack()
	{
		headNPC.transform.position = new Vector3(headNPC.transform.position.x, headNPC.transform.position.y, posZ - 20f);
	}

	/// <summary>
	/// Same toggle and -16.5 boundary as SetTxtHead, applied to headQ.
	/// </summary>
	public void SetTxtHeadQ()
	{
		if (headQ.transform.position.z < -16.5f)
		{
			headQ.transform.position = new Vector3(headQ.transform.position.x, headQ.transform.position.y, posZ);
		}
		else
		{
			headQ.transform.position = new Vector3(headQ.transform.position.x, headQ.transform.position.y, posZ - 20f);
		}
	}

	/// <summary>
	/// The fixed -19.8 is below the -16.5 boundary, so the next SetTxtHeadQ restores posZ.
	/// </summary>
	public void SetTxtHeadQBack()
	{
		headQ.transform.position = new Vector3(headQ.transform.position.x, headQ.transform.position.y, -19.8f);
	}

	/// <summary>
	/// Returns at once; the decision is made 2.5 seconds later in the coroutine, from GameManager
	/// state at that later moment rather than at the call.
	/// </summary>
	public void SetTxtCancel()
	{
		StartCoroutine(SetTxtCancelNow());
	}

	/// <summary>
	/// Each call starts its own coroutine, and a SetTxtCancelBack during the wait does not stop it,
	/// so the button's final z is whatever the last running coroutine picks.
	/// </summary>
	IEnumerator SetTxtCancelNow()
	{
		yield return new WaitForSeconds(2.5f);

		// The button comes forward only when the current level's matching alreadyShowed flag is
		// set; in LabBoss which flag is read depends on bossPoliceDefeated. In Cave the player's
		// position chooses the flag: x 5 with y 20 checks alreadyShowedScF1, x 25 checks
		// alreadyShowedScF2, and x 15 matches neither and parks the button.
		if ((GameManager.Instance.currentLevel == "CastleBoss" && GameManager.Instance.alreadyShowedN) || 
		    (GameManager.Instance.currentLevel == "LabBoss" && !GameManager.Instance.bossPoliceDefeated && GameManager.Instance.alreadyShowedP) || 
		    (GameManager.Instance.currentLevel == "LabBoss" && GameManager.Instance.bossPoliceDefeated && GameManager.Instance.alreadyShowedGaF1) || 
		    (GameManager.Instance.currentLevel == "Warehouse2Boss" && GameManager.Instance.alreadyShowedScM1) || 
		    (GameManager.Instance.currentLevel == "Prolog2" && GameManager.Instance.alreadyShowedGaM1) || 
		    (GameManager.Instance.currentLevel == "CaveBoss" && GameManager.Instance.alreadyShowedGaM2) || 
		    (GameManager.Instance.currentLevel == "WaterBoss" && GameManager.Instance.alreadyShowedScM2) || 
		    (GameManager.Instance.currentLevel == "SkyTowerBoss" && GameManager.Instance.alreadyShowedGaM3) || 
		    (GameManager.Instance.currentLevel == "SkyShipBoss" && GameManager.Instance.alreadyShowedScM3) || 
		    (GameManager.Instance.currentLevel == "Cave" && 
		    ((GameManager.Instance.playerCurrentPosition.x < 10f && GameManager.Instance.playerCurrentPosition.y > 15f && GameManager.Instance.alreadyShowedScF1) || 
		    (GameManager.Instance.playerCurrentPosition.x > 20f && GameManager.Instance.alreadyShowedScF2))) || 
		    (GameManager.Instance.currentLevel == "Warehouse3" && GameManager.Instance.alreadyShowedScF3) || 
		    (GameManager.Instance.currentLevel == "SkyShip" && GameManager.Instance.alreadyShowedScF4) || 
		    (GameManager.Instance.currentLevel == "Forest" && GameManager.Instance.alreadyShowedGaF2))
		{
			// useButton is set only on this path; the parking path below leaves it unchanged.
			GameManager.Instance.useButton = true;
			cancelButton.transform.position = new Vector3(cancelButton.transform.position.x, cancelButton.transform.position.y, posZ);
		}
		else
		{
			cancelButton.transform.position = new Vector3(cancelButton.transform.position.x, cancelButton.transform.position.y, posZ - 20f);
		}
	}

	/// <summary>
	/// Parks immediately; useButton keeps whatever value it already has.
	/// </summary>
	public void SetTxtCancelBack()
	{
		cancelButton.transform.position = new Vector3(cancelButton.transform.position.x, cancelButton.transform.position.y, posZ - 20f);
	}

	/// <summary>
	/// The plain setters write the string as given with no formatting, so callers pass the final
	/// text, such as the x0 form used in Start.
	/// </summary>
	public void SetObj(string txt)
	{
		objTxt.text = txt;
	}

	public void SetCurObj(string txt)
	{
		currentObjTxt.text = txt;
	}

	public void SetSideObj(string txt)
	{
		sideObjTxt.text = txt;
	}

	public void SetCurSideObj(string txt)
	{
		currentSideObjTxt.text = txt;
	}

	public void SetItem(string txt)
	{
		itemTxt.text = txt;
	} 
	
	public void SetFireFlame(string txt)
	{
		fireFlameTxt.text = txt;
	}
	
	public void SetScore(string txt)
	{
		scoreTxt.text = txt;
	}

	// Unfortunately we can't change TextMesh font on a fly, so had to go with color two versions of score preview
	public void SetPreScore(string txt)
	{
		// The color is chosen on every call from GameManager.night and the current level name, so
		// a change to either shows on the next call; a level not listed uses black unless night is
		// set.
		if (GameManager.Instance.night || GameManager.Instance.currentLevel == "Prolog" || GameManager.Instance.currentLevel == "Prolog2" || 
		    GameManager.Instance.currentLevel == "Lab" || GameManager.Instance.currentLevel == "Warehouse1" || GameManager.Instance.currentLevel == "Warehouse2" || 
		    GameManager.Instance.currentLevel == "Warehouse3" || GameManager.Instance.currentLevel == "Sewer" || GameManager.Instance.currentLevel == "Cave" || 
		    GameManager.Instance.currentLevel == "Water" || GameManager.Instance.currentLevel == "Castle" || GameManager.Instance.currentLevel == "JovialinaU" || 
		    GameManager.Instance.currentLevel == "StreamantinU" || GameManager.Instance.currentLevel == "PitchonumU" || GameManager.Instance.currentLevel == "CongenitarU" || 
		    GameManager.Instance.currentLevel == "LoonatosU")
		{
			// night levels show yellow text
			preScoreTxt.color = Color.yellow;
		}
		else
		{
			// day levels show black text
			preScoreTxt.color = Color.black;
		}
		
		preScoreTxt.text = txt;
	}
	
	public void SetECardST(string txt)
	{
		eCardSTTxt.text = txt;
	}

	public void SetChestECard(string txt)
	{
		chestECardTxt.text = txt;
	}

	public void SetChestKey(string txt)
	{
		chestKeyTxt.text = txt;
	}

	public void SetDaruma(string txt)
	{
		darumaTxt.text = txt;
	}
	
	public void SetAshtamangala(string txt)
	{
		ashtamangalaTxt.text = txt;
	}
	
	/// <summary>
	/// Hands the value to the meter's LerpProgress with string.Empty and 1f; the meter's range
	/// comes from the Init call in Start.
	/// </summary>
	public void SetFlyTime(float fly)
	{
		flyProgress.LerpProgress(fly, string.Empty, 1f);
	}

	/// <summary>
	/// Undoes the -5 x shift Awake applies to FlyLayer when numberWings is under 4; each call adds
	/// another 5, so it matches one earlier shift.
	/// </summary>
	public void SetFlyLayer()
	{
		transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
	}

	/// <summary>
	/// Health icons 1–5 follow totalHealth: icons numbered up to the value stay at their shown x
	/// and higher ones sit 5 units left. Each object checks only its own tag and moves at most once
	/// per call. Example: totalHealth 3 keeps HUDHealth1–3 and shifts HUDHealth4 and 5 left; when
	/// health rises to 5 those two shift right again. A value of 0 or below parks all five, and 5
	/// or more shows all five.
	/// </summary>
	public void ReSetHUDHealth()
	{
		if (GameManager.Instance.totalHealth <= 0)
		{
			if (gameObject.tag == "HUDHealth1" || gameObject.tag == "HUDHealth2" || gameObject.tag == "HUDHealth3" || 
			    gameObject.tag == "HUDHealth4" || gameObject.tag == "HUDHealth5")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				// The shift and the flag change always go together; updating one without the other
				// would let the next call move the icon twice or skip a needed move.
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalHealth == 1)
		{
			if (gameObject.tag == "HUDHealth1")
			{
				// Already in place, so returning here keeps a repeat call from pushing it 5
				// further right.
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
			else if (gameObject.tag == "HUDHealth2" || gameObject.tag == "HUDHealth3" || gameObject.tag == "HUDHealth4" || 
			         gameObject.tag == "HUDHealth5")
			{
				// Already parked, so returning here keeps the offset at a single -5.
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalHealth == 2)
		{
			if (gameObject.tag == "HUDHealth1" || gameObject.tag == "HUDHealth2")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
			else if (gameObject.tag == "HUDHealth3" || gameObject.tag == "HUDHealth4" || gameObject.tag == "HUDHealth5")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalHealth == 3)
		{
			if (gameObject.tag == "HUDHealth1" || gameObject.tag == "HUDHealth2" || gameObject.tag == "HUDHealth3")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
			else if (gameObject.tag == "HUDHealth4" || gameObject.tag == "HUDHealth5")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalHealth == 4)
		{
			if (gameObject.tag == "HUDHealth1" || gameObject.tag == "HUDHealth2" || gameObject.tag == "HUDHealth3" || 
			    gameObject.tag == "HUDHealth4")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
			else if (gameObject.tag == "HUDHealth5")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalHealth >= 5)
		{
			if (gameObject.tag == "HUDHealth1" || gameObject.tag == "HUDHealth2" || gameObject.tag == "HUDHealth3" || 
			    gameObject.tag == "HUDHealth4" || gameObject.tag == "HUDHealth5")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
		}
	}

	/// <summary>
	/// Same scheme for the max-health frames, which are numbered from 2: totalHealthMax 1 or below
	/// parks all four, 3 keeps HUDHealthMax2 and 3 and parks 4 and 5, and 5 or more shows all four.
	/// </summary>
	public void ReSetHUDHealthMax()
	{
		if (GameManager.Instance.totalHealthMax <= 1)
		{
			if (gameObject.tag == "HUDHealthMax2" || gameObject.tag == "HUDHealthMax3" || gameObject.tag == "HUDHealthMax4" || 
			    gameObject.tag == "HUDHealthMax5")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalHealthMax == 2)
		{
			if (gameObject.tag == "HUDHealthMax2")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
			else if (gameObject.tag == "HUDHealthMax3" || gameObject.tag == "HUDHealthMax4" || gameObject.tag == "HUDHealthMax5")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalHealthMax == 3)
		{
			if (gameObject.tag == "HUDHealthMax2" || gameObject.tag == "HUDHealthMax3")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
			else if (gameObject.tag == "HUDHealthMax4" || gameObject.tag == "HUDHealthMax5")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalHealthMax == 4)
		{
			if (gameObject.tag == "HUDHealthMax2" || gameObject.tag == "HUDHealthMax3" || gameObject.tag == "HUDHealthMax4")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
			else if (gameObject.tag == "HUDHealthMax5")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalHealthMax >= 5)
		{
			if (gameObject.tag == "HUDHealthMax2" || gameObject.tag == "HUDHealthMax3" || gameObject.tag == "HUDHealthMax4" || 
			    gameObject.tag == "HUDHealthMax5")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
		}
	}

	/// <summary>
	/// Same scheme for seven life icons driven by totalLives; 0 or below parks all seven, 7 or more
	/// shows all. Example: totalLives 5 parks only HUDLives6 and HUDLives7.
	/// </summary>
	public void ReSetHUDLives()
	{
		if (GameManager.Instance.totalLives <= 0)
		{
			if (gameObject.tag == "HUDLives1" || gameObject.tag == "HUDLives2" || gameObject.tag == "HUDLives3" || 
			    gameObject.tag == "HUDLives4" || gameObject.tag == "HUDLives5" || gameObject.tag == "HUDLives6" || 
			    gameObject.tag == "HUDLives7")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalLives == 1)
		{
			if (gameObject.tag == "HUDLives1")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
			else if (gameObject.tag == "HUDLives2" || gameObject.tag == "HUDLives3" || gameObject.tag == "HUDLives4" || 
			         gameObject.tag == "HUDLives5" || gameObject.tag == "HUDLives6" || gameObject.tag == "HUDLives7")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalLives == 2)
		{
			if (gameObject.tag == "HUDLives1" || gameObject.tag == "HUDLives2")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
			else if (gameObject.tag == "HUDLives3" || gameObject.tag == "HUDLives4" || gameObject.tag == "HUDLives5" || 
			         gameObject.tag == "HUDLives6" || gameObject.tag == "HUDLives7")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalLives == 3)
		{
			if (gameObject.tag == "HUDLives1" || gameObject.tag == "HUDLives2" || gameObject.tag == "HUDLives3")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
			else if (gameObject.tag == "HUDLives4" || gameObject.tag == "HUDLives5" || gameObject.tag == "HUDLives6" || 
			         gameObject.tag == "HUDLives7")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalLives == 4)
		{
			if (gameObject.tag == "HUDLives1" || gameObject.tag == "HUDLives2" || gameObject.tag == "HUDLives3" || 
			    gameObject.tag == "HUDLives4")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
			else if (gameObject.tag == "HUDLives5" || gameObject.tag == "HUDLives6" || gameObject.tag == "HUDLives7")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalLives == 5)
		{
			if (gameObject.tag == "HUDLives1" || gameObject.tag == "HUDLives2" || gameObject.tag == "HUDLives3" || 
			    gameObject.tag == "HUDLives4" || gameObject.tag == "HUDLives5")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
			else if (gameObject.tag == "HUDLives6" || gameObject.tag == "HUDLives7")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalLives == 6)
		{
			if (gameObject.tag == "HUDLives1" || gameObject.tag == "HUDLives2" || gameObject.tag == "HUDLives3" || 
			    gameObject.tag == "HUDLives4" || gameObject.tag == "HUDLives5" || gameObject.tag == "HUDLives6")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}
			else if (gameObject.tag == "HUDLives7")
			{
				if (healthLivesMove)
					return;

				healthLivesMove = true;
				transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.totalLives >= 7)
		{
			if (gameObject.tag == "HUDLives1" || gameObject.tag == "HUDLives2" || gameObject.tag == "HUDLives3" || 
			    gameObject.tag == "HUDLives4" || gameObject.tag == "HUDLives5" || gameObject.tag == "HUDLives6" || 
			    gameObject.tag == "HUDLives7")
			{
				if (!healthLivesMove)
					return;

				healthLivesMove = false;
				transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
			}	
		}
	}

	/// <summary>
	/// Unlike the counters, this has no tag check and moves whatever object it is called on.
	/// fireFlameActive true brings it back to its shown x and false parks it 5 left. The fire icon
	/// starts unparked, so the first call with the flame inactive is the one that moves it.
	/// </summary>
	public void ReSetHUDFireFlame()
	{
		if (GameManager.Instance.fireFlameActive)
		{
			if (!healthLivesMove)
				return;

			healthLivesMove = false;
			// Adding 5 exactly undoes the earlier -5, returning the icon to its Awake x.
			transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
		}
		else
		{
			if (healthLivesMove)
				return;

			healthLivesMove = true;
			transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
		}
	}

	/// <summary>
	/// The icon is shown only when earthFlameActive and earthFlame are both true. When earthFlame
	/// is false the method returns before parking, so the icon keeps its current x; because Awake
	/// parks it, it stays parked until earthFlame becomes true.
	/// </summary>
	public void ReSetHUDEarthFlame()
	{
		if (GameManager.Instance.earthFlameActive && GameManager.Instance.earthFlame)
		{
			if (!healthLivesMove)
				return;

			healthLivesMove = false;
			transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
		}
		else
		{
			if (!GameManager.Instance.earthFlame)
				return;

			if (healthLivesMove)
				return;

			healthLivesMove = true;
			transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
		}
	}
	
	/// <summary>
	/// Same logic as the earth flame, using iceFlameActive and iceFlame.
	/// </summary>
	public void ReSetHUDIceFlame()
	{
		if (GameManager.Instance.iceFlameActive && GameManager.Instance.iceFlame)
		{
			if (!healthLivesMove)
				return;

			healthLivesMove = false;
			transform.position = new Vector3(transform.position.x + 5f, transform.position.y, transform.position.z);
		}
		else
		{
			if (!GameManager.Instance.iceFlame)
				return;

			if (healthLivesMove)
				return;

			healthLivesMove = true;
			transform.position = new Vector3(transform.position.x - 5f, transform.position.y, transform.position.z);
		}
	}

	/// <summary>
	/// Boss bar: for boss health N, pips named health(N+1) to health30 go to y = 5 and pips at or
	/// below N are left where they are. The moves are absolute rather than flagged, so repeat calls
	/// change nothing further, but a pip sent to y = 5 only comes back through the SkyShipBoss and
	/// Prolog2 restores below. Values below 0 or above 29 match no branch and move nothing.
	/// </summary>
	public void ReSetHUDEnemyHealth()
	{
		// Example: at 0 all thirty pips go to y = 5.
		if (GameManager.Instance.currentBossHealth == 0)
		{
			if (gameObject.name == "health1" || gameObject.name == "health2" || gameObject.name == "health3" || 
			    gameObject.name == "health4" || gameObject.name == "health5" || gameObject.name == "health6" || 
			    gameObject.name == "health7" || gameObject.name == "health8" || gameObject.name == "health9" || 
			    gameObject.name == "health10" || gameObject.name == "health11" || gameObject.name == "health12" || 
			    gameObject.name == "health13" || gameObject.name == "health14" || gameObject.name == "health15" || 
			    gameObject.name == "health16" || gameObject.name == "health17" || gameObject.name == "health18" || 
			    gameObject.name == "health19" || gameObject.name == "health20" || gameObject.name == "health21" || 
			    gameObject.name == "health22" || gameObject.name == "health23" || gameObject.name == "health24" || 
			    gameObject.name == "health25" || gameObject.name == "health26" || gameObject.name == "health27" || 
			    gameObject.name == "health28" || gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 1)
		{
			if (gameObject.name == "health2" || gameObject.name == "health3" || gameObject.name == "health4" || 
			    gameObject.name == "health5" || gameObject.name == "health6" || gameObject.name == "health7" || 
			    gameObject.name == "health8" || gameObject.name == "health9" || gameObject.name == "health10" || 
			    gameObject.name == "health11" || gameObject.name == "health12" || gameObject.name == "health13" || 
			    gameObject.name == "health14" || gameObject.name == "health15" || gameObject.name == "health16" || 
			    gameObject.name == "health17" || gameObject.name == "health18" || gameObject.name == "health19" || 
			    gameObject.name == "health20" || gameObject.name == "health21" || gameObject.name == "health22" || 
			    gameObject.name == "health23" || gameObject.name == "health24" || gameObject.name == "health25" || 
			    gameObject.name == "health26" || gameObject.name == "health27" || gameObject.name == "health28" || 
			    gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 2)
		{
			if (gameObject.name == "health3" || gameObject.name == "health4" || gameObject.name == "health5" || 
			    gameObject.name == "health6" || gameObject.name == "health7" || gameObject.name == "health8" || 
			    gameObject.name == "health9" || gameObject.name == "health10" || gameObject.name == "health11" || 
			    gameObject.name == "health12" || gameObject.name == "health13" || gameObject.name == "health14" || 
			    gameObject.name == "health15" || gameObject.name == "health16" || gameObject.name == "health17" || 
			    gameObject.name == "health18" || gameObject.name == "health19" || gameObject.name == "health20" || 
			    gameObject.name == "health21" || gameObject.name == "health22" || gameObject.name == "health23" || 
			    gameObject.name == "health24" || gameObject.name == "health25" || gameObject.name == "health26" || 
			    gameObject.name == "health27" || gameObject.name == "health28" || gameObject.name == "health29" || 
			    gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 3)
		{
			// Example: at 3, health4 to health30 move to y = 5 and health1–3 stay.
			if (gameObject.name == "health4" || gameObject.name == "health5" || gameObject.name == "health6" || 
			    gameObject.name == "health7" || gameObject.name == "health8" || gameObject.name == "health9" || 
			    gameObject.name == "health10" || gameObject.name == "health11" || gameObject.name == "health12" || 
			    gameObject.name == "health13" || gameObject.name == "health14" || gameObject.name == "health15" || 
			    gameObject.name == "health16" || gameObject.name == "health17" || gameObject.name == "health18" || 
			    gameObject.name == "health19" || gameObject.name == "health20" || gameObject.name == "health21" || 
			    gameObject.name == "health22" || gameObject.name == "health23" || gameObject.name == "health24" || 
			    gameObject.name == "health25" || gameObject.name == "health26" || gameObject.name == "health27" || 
			    gameObject.name == "health28" || gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 4)
		{
			if (gameObject.name == "health5" || gameObject.name == "health6" || gameObject.name == "health7" || 
			    gameObject.name == "health8" || gameObject.name == "health9" || gameObject.name == "health10" || 
			    gameObject.name == "health11" || gameObject.name == "health12" || gameObject.name == "health13" || 
			    gameObject.name == "health14" || gameObject.name == "health15" || gameObject.name == "health16" || 
			    gameObject.name == "health17" || gameObject.name == "health18" || gameObject.name == "health19" || 
			    gameObject.name == "health20" || gameObject.name == "health21" || gameObject.name == "health22" || 
			    gameObject.name == "health23" || gameObject.name == "health24" || gameObject.name == "health25" || 
			    gameObject.name == "health26" || gameObject.name == "health27" || gameObject.name == "health28" || 
			    gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 5)
		{
			if (gameObject.name == "health6" || gameObject.name == "health7" || gameObject.name == "health8" || 
			    gameObject.name == "health9" || gameObject.name == "health10" || gameObject.name == "health11" || 
			    gameObject.name == "health12" || gameObject.name == "health13" || gameObject.name == "health14" || 
			    gameObject.name == "health15" || gameObject.name == "health16" || gameObject.name == "health17" || 
			    gameObject.name == "health18" || gameObject.name == "health19" || gameObject.name == "health20" || 
			    gameObject.name == "health21" || gameObject.name == "health22" || gameObject.name == "health23" || 
			    gameObject.name == "health24" || gameObject.name == "health25" || gameObject.name == "health26" || 
			    gameObject.name == "health27" || gameObject.name == "health28" || gameObject.name == "health29" || 
			    gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 6)
		{
			if (gameObject.name == "health7" || gameObject.name == "health8" || gameObject.name == "health9" || 
			    gameObject.name == "health10" || gameObject.name == "health11" || gameObject.name == "health12" || 
			    gameObject.name == "health13" || gameObject.name == "health14" || gameObject.name == "health15" || 
			    gameObject.name == "health16" || gameObject.name == "health17" || gameObject.name == "health18" || 
			    gameObject.name == "health19" || gameObject.name == "health20" || gameObject.name == "health21" || 
			    gameObject.name == "health22" || gameObject.name == "health23" || gameObject.name == "health24" || 
			    gameObject.name == "health25" || gameObject.name == "health26" || gameObject.name == "health27" || 
			    gameObject.name == "health28" || gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 7)
		{
			if (gameObject.name == "health8" || gameObject.name == "health9" || gameObject.name == "health10" || 
			    gameObject.name == "health11" || gameObject.name == "health12" || gameObject.name == "health13" || 
			    gameObject.name == "health14" || gameObject.name == "health15" || gameObject.name == "health16" || 
			    gameObject.name == "health17" || gameObject.name == "health18" || gameObject.name == "health19" || 
			    gameObject.name == "health20" || gameObject.name == "health21" || gameObject.name == "health22" || 
			    gameObject.name == "health23" || gameObject.name == "health24" || gameObject.name == "health25" || 
			    gameObject.name == "health26" || gameObject.name == "health27" || gameObject.name == "health28" || 
			    gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 8)
		{
			if (gameObject.name == "health9" || gameObject.name == "health10" || gameObject.name == "health11" || 
			    gameObject.name == "health12" || gameObject.name == "health13" || gameObject.name == "health14" || 
			    gameObject.name == "health15" || gameObject.name == "health16" || gameObject.name == "health17" || 
			    gameObject.name == "health18" || gameObject.name == "health19" || gameObject.name == "health20" || 
			    gameObject.name == "health21" || gameObject.name == "health22" || gameObject.name == "health23" || 
			    gameObject.name == "health24" || gameObject.name == "health25" || gameObject.name == "health26" || 
			    gameObject.name == "health27" || gameObject.name == "health28" || gameObject.name == "health29" || 
			    gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 9)
		{
			if (gameObject.name == "health10" || gameObject.name == "health11" || gameObject.name == "health12" || 
			    gameObject.name == "health13" || gameObject.name == "health14" || gameObject.name == "health15" || 
			    gameObject.name == "health16" || gameObject.name == "health17" || gameObject.name == "health18" || 
			    gameObject.name == "health19" || gameObject.name == "health20" || gameObject.name == "health21" || 
			    gameObject.name == "health22" || gameObject.name == "health23" || gameObject.name == "health24" || 
			    gameObject.name == "health25" || gameObject.name == "health26" || gameObject.name == "health27" || 
			    gameObject.name == "health28" || gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 10)
		{
			if (gameObject.name == "health11" || gameObject.name == "health12" || gameObject.name == "health13" || 
			    gameObject.name == "health14" || gameObject.name == "health15" || gameObject.name == "health16" || 
			    gameObject.name == "health17" || gameObject.name == "health18" || gameObject.name == "health19" || 
			    gameObject.name == "health20" || gameObject.name == "health21" || gameObject.name == "health22" || 
			    gameObject.name == "health23" || gameObject.name == "health24" || gameObject.name == "health25" || 
			    gameObject.name == "health26" || gameObject.name == "health27" || gameObject.name == "health28" || 
			    gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
			else if (GameManager.Instance.currentLevel == "SkyShipBoss" && GameManager.Instance.flybotCDefeated)
			{
				// In SkyShipBoss after flybotCDefeated, objects outside health11–30, pips 1–10
				// among them, return to the x stored in Awake and the y captured at boss health
				// 14.
				transform.position = new Vector3(resetHealthPosZ, resetHealthPosY, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 11)
		{
			if (gameObject.name == "health12" || gameObject.name == "health13" || gameObject.name == "health14" || 
			    gameObject.name == "health15" || gameObject.name == "health16" || gameObject.name == "health17" || 
			    gameObject.name == "health18" || gameObject.name == "health19" || gameObject.name == "health20" || 
			    gameObject.name == "health21" || gameObject.name == "health22" || gameObject.name == "health23" || 
			    gameObject.name == "health24" || gameObject.name == "health25" || gameObject.name == "health26" || 
			    gameObject.name == "health27" || gameObject.name == "health28" || gameObject.name == "health29" || 
			    gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 12)
		{
			if (gameObject.name == "health13" || gameObject.name == "health14" || gameObject.name == "health15" || 
			    gameObject.name == "health16" || gameObject.name == "health17" || gameObject.name == "health18" || 
			    gameObject.name == "health19" || gameObject.name == "health20" || gameObject.name == "health21" || 
			    gameObject.name == "health22" || gameObject.name == "health23" || gameObject.name == "health24" || 
			    gameObject.name == "health25" || gameObject.name == "health26" || gameObject.name == "health27" || 
			    gameObject.name == "health28" || gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 13)
		{
			if (gameObject.name == "health14" || gameObject.name == "health15" || gameObject.name == "health16" || 
			    gameObject.name == "health17" || gameObject.name == "health18" || gameObject.name == "health19" || 
			    gameObject.name == "health20" || gameObject.name == "health21" || gameObject.name == "health22" || 
			    gameObject.name == "health23" || gameObject.name == "health24" || gameObject.name == "health25" || 
			    gameObject.name == "health26" || gameObject.name == "health27" || gameObject.name == "health28" || 
			    gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 14)
		{
			// The capture happens before the line below may move this pip to y = 5, so the stored
			// y is where the pip sat on the first call at 14.
			if (GameManager.Instance.currentLevel == "SkyShipBoss" && ignoreAtStart)
			{
				ignoreAtStart = false;
				resetHealthPosY = transform.position.y;
			}

			if (gameObject.name == "health15" || gameObject.name == "health16" || gameObject.name == "health17" || 
			    gameObject.name == "health18" || gameObject.name == "health19" || gameObject.name == "health20" || 
			    gameObject.name == "health21" || gameObject.name == "health22" || gameObject.name == "health23" || 
			    gameObject.name == "health24" || gameObject.name == "health25" || gameObject.name == "health26" || 
			    gameObject.name == "health27" || gameObject.name == "health28" || gameObject.name == "health29" || 
			    gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 15)
		{
			if (gameObject.name == "health16" || gameObject.name == "health17" || gameObject.name == "health18" || 
			    gameObject.name == "health19" || gameObject.name == "health20" || gameObject.name == "health21" || 
			    gameObject.name == "health22" || gameObject.name == "health23" || gameObject.name == "health24" || 
			    gameObject.name == "health25" || gameObject.name == "health26" || gameObject.name == "health27" || 
			    gameObject.name == "health28" || gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
			else if (GameManager.Instance.currentLevel == "Prolog2")
			{
				// In Prolog2, objects outside health16–30, pips 1–15 among them, get back the z
				// that Awake stored before pushing them to 2.
				transform.position = new Vector3(transform.position.x, transform.position.y, resetHealthPosZ);
			}
			else if (GameManager.Instance.currentLevel == "SkyShipBoss" && GameManager.Instance.flybotCDefeated)
			{
				// In SkyShipBoss after flybotCDefeated only x is restored here; y stays where it
				// is.
				transform.position = new Vector3(resetHealthPosZ, transform.position.y, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 16)
		{
			if (gameObject.name == "health17" || gameObject.name == "health18" || gameObject.name == "health19" || 
			    gameObject.name == "health20" || gameObject.name == "health21" || gameObject.name == "health22" || 
			    gameObject.name == "health23" || gameObject.name == "health24" || gameObject.name == "health25" || 
			    gameObject.name == "health26" || gameObject.name == "health27" || gameObject.name == "health28" || 
			    gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 17)
		{
			if (gameObject.name == "health18" || gameObject.name == "health19" || gameObject.name == "health20" || 
			    gameObject.name == "health21" || gameObject.name == "health22" || gameObject.name == "health23" || 
			    gameObject.name == "health24" || gameObject.name == "health25" || gameObject.name == "health26" || 
			    gameObject.name == "health27" || gameObject.name == "health28" || gameObject.name == "health29" || 
			    gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 18)
		{
			if (gameObject.name == "health19" || gameObject.name == "health20" || gameObject.name == "health21" || 
			    gameObject.name == "health22" || gameObject.name == "health23" || gameObject.name == "health24" || 
			    gameObject.name == "health25" || gameObject.name == "health26" || gameObject.name == "health27" || 
			    gameObject.name == "health28" || gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 19)
		{
			if (gameObject.name == "health20" || gameObject.name == "health21" || gameObject.name == "health22" || 
			    gameObject.name == "health23" || gameObject.name == "health24" || gameObject.name == "health25" || 
			    gameObject.name == "health26" || gameObject.name == "health27" || gameObject.name == "health28" || 
			    gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 20)
		{
			if (gameObject.name == "health21" || gameObject.name == "health22" || gameObject.name == "health23" || 
			    gameObject.name == "health24" || gameObject.name == "health25" || gameObject.name == "health26" || 
			    gameObject.name == "health27" || gameObject.name == "health28" || gameObject.name == "health29" || 
			    gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
			else if (GameManager.Instance.currentLevel == "SkyShipBoss")
			{
				// At 20 in SkyShipBoss, objects outside health21–30 get both the stored x and y
				// back; this is how health16–20, moved to x = 5 in Awake, return to their places.
				transform.position = new Vector3(resetHealthPosZ, resetHealthPosY, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 21)
		{
			if (gameObject.name == "health22" || gameObject.name == "health23" || gameObject.name == "health24" || 
			    gameObject.name == "health25" || gameObject.name == "health26" || gameObject.name == "health27" || 
			    gameObject.name == "health28" || gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 22)
		{
			if (gameObject.name == "health23" || gameObject.name == "health24" || gameObject.name == "health25" || 
			    gameObject.name == "health26" || gameObject.name == "health27" || gameObject.name == "health28" || 
			    gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 23)
		{
			if (gameObject.name == "health24" || gameObject.name == "health25" || gameObject.name == "health26" || 
			    gameObject.name == "health27" || gameObject.name == "health28" || gameObject.name == "health29" || 
			    gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 24)
		{
			if (gameObject.name == "health25" || gameObject.name == "health26" || gameObject.name == "health27" || 
			    gameObject.name == "health28" || gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 25)
		{
			if (gameObject.name == "health26" || gameObject.name == "health27" || gameObject.name == "health28" || 
			    gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 26)
		{
			if (gameObject.name == "health27" || gameObject.name == "health28" || gameObject.name == "health29" || 
			    gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 27)
		{
			if (gameObject.name == "health28" || gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 28)
		{
			if (gameObject.name == "health29" || gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
		else if (GameManager.Instance.currentBossHealth == 29)
		{
			// At 29 only health30 is parked; at 30 or more no branch matches and nothing moves.
			if (gameObject.name == "health30")
			{
				transform.position = new Vector3(transform.position.x, 5f, transform.position.z);
			}
		}
	}
}
