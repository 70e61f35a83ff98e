using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Boot;
using static LevelScene;

// J18-J23: objects, items and scenery, exits, NPC and quests, projectiles, in-level e-mail. Each level is
// entered as the game does (from the Map, the level's button message to GameManager); the loaded scene holds
// the HUD, the touch buttons, the player "CyberGargoyle" and what the test puts in it.
public class ObjectTests : GameTest
{
	GameManager game;
	Collider player;
	/// <summary>
	/// Maps a level name to the builder run each time that level loads. A test fills it before
	/// Play, and a rebuilt level gets new objects, so the test's captured references then point at
	/// the new ones.
	/// </summary>
	readonly Dictionary<string, Action> content = new Dictionary<string, Action>();

	// Boots on the given saved game and goes to the Map; every level loaded after gets its scene.
	void Play(params (string key, int value)[] prefs)
	{
		game = Boot(prefs);
		Host.Run(3f);
		// Set only after the boot run, so the scenes before the Map are left as they come.
		Host.SceneLoaded = level =>
		{
			if (level == "Map" || level == "Menu") return;
			// The player collider is replaced on every level load, so player always belongs to the
			// current level.
			player = Level(new Vector3(5f, 20f, 0f));
			// A level without an entry gets only the player.
			if (content.TryGetValue(level, out Action build)) build();
		};
		game.SendMessage("Map");
		Host.Run(3f);
	}

	// The Map's level button, then the time the level takes to start and hand over the controls.
	void Enter(string level)
	{
		game.SendMessage(level);
		// Every test waits this long after a level button before it drives the player.
		Host.Run(6.5f);
	}

	// The player's shot with the flame now active (the attack button, then the attack animations).
	Collider Shoot()
	{
		game.SendMessage("AttackActivated");
		Host.Run(1.1f);
		// Touching gives the collider that a trigger call takes; the shot is the object named
		// Flame.
		return Touching(Find("Flame"));
	}

	// A security guard with EnemyControl on its animated sprite itself (not on a parent of it, as LevelScene.Enemy
	// builds it): a unit holding the guard and its body trigger.
	static GameObject Guard(Vector3 position)
	{
		GameObject unit = Make("SecurityUnit", "Untagged", position);
		// EnemyControl goes on the object that has the animator, with the unit as its parent.
		GameObject enemy = Make("Security", "Security", position, 11, unit.transform);
		enemy.AddComponent<tk2dSpriteAnimator>();
		EnemyControl control = enemy.AddComponent<EnemyControl>();
		control.hitSound = Sound("enemyHitSound");
		control.deathSound = Sound("deathSound");
		GameObject body = Make("bodyTrigger", "Security", position, 11, enemy.transform);
		body.AddComponent<Collider>();
		body.AddComponent<EnemyTrigger>().handler = "Body";
		// All three are activated last, once their components are in place.
		body.active = enemy.active = unit.active = true;
		return enemy;
	}

	/// <summary>
	/// The EnemyTrigger with handler Body is where player shots are sent.
	/// </summary>
	static Collider Body(GameObject enemy) { return Touching(enemy.GetComponentInChildren<EnemyTrigger>()); }

	[Fact]
	public void J18_ChestOpensWithTheUpButtonAndAnECard()
	{
		// other is a second chest, for when the only e-card is already spent.
		ObjectControl2 chest = null, other = null;
		content["JovialinaS"] = () =>
		{
			chest = Object2("Chest", "ChestCity", new Vector3(9.2f, 21.6f, 0f));
			other = Object2("Chest", "ChestCity", new Vector3(16.4f, 22.4f, 0f));
		};
		Play(("CurrentChestECard", 1), ("CurrentScore", 1000));
		Enter("JovialinaS");
		Assert.False(Shown(chest));

		PressAt("UpActivated", chest);
		Assert.True(Shown(chest));
		Assert.Equal("objectSound", LastSound());
		Assert.Equal(0, game.totalChestECard);
		Assert.Equal("x0", Txt("ChestECardTxt"));
		// The first chest of JovialinaS is saved as City1SChest1.
		Assert.Equal(1, PlayerPrefs.GetInt("City1SChest1"));
		string board = Txt("ChestTxt");
		// The loot is random: pieces, pieces and plates, or plates alone. A piece is worth 50 and
		// a plate 500, so +3 pieces and 1 plate on 1000 gives 1000 + 150 + 500 = 1650.
		var loot = System.Text.RegularExpressions.Regex.Match(board, @"^\+(\d+) platin pieces?(\nand (\d+) platin plates?)?$|^\+(\d+) platin plates?$");
		Assert.True(loot.Success, board);
		// The loot board clears after 1.6 s.
		Host.Run(1.6f);
		Assert.Equal("", Txt("ChestTxt"));
		int pieces = loot.Groups[1].Success ? int.Parse(loot.Groups[1].Value) : 0;
		int plates = loot.Groups[3].Success ? int.Parse(loot.Groups[3].Value) : loot.Groups[4].Success ? int.Parse(loot.Groups[4].Value) : 0;
		Assert.Equal(1000 + 50 * pieces + 500 * plates, game.TotalScore);

		// no e-card left: the next chest stays shut with the locked sound, for the up key too, seen by the physics step a frame after the press
		Host.Trigger("Exit", Touching(chest), player);
		PressAt("UpActivated", other);
		Assert.False(Shown(other));
		Assert.Equal("lockedSound", LastSound());
		// Cleared so that the key press has to play lockedSound again.
		MusicManager.Instance.channelTwo.lastOneShot = null;
		Input.PressKey(KeyCode.UpArrow);
		Host.Frame();
		Host.Frame();
		Host.Trigger("Stay", Touching(other), player);
		Assert.Equal("lockedSound", LastSound());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J18_SwitchMovesItsPlatformAndTheHackDeviceOpensTheLaserDoor()
	{
		ObjectControl2 sw = null, sw2 = null, workstation = null, door = null;
		PlatformControl platform = null, platform2 = null, horizontal = null;
		content["Castle"] = () =>
		{
			sw = Object2("Switch", "Switch", new Vector3(40.8f, 17.6f, 0.01f));
			platform = Platform("Platform", new Vector3(43.2f, 18f, 0f));
			sw2 = Object2("Switch", "Switch", new Vector3(0.4f, 24.4f, 0.01f));
			platform2 = Platform("Platform", new Vector3(5.2f, 25.2f, 0f));
			horizontal = Platform("Platform", new Vector3(32.8f, 18.4f, 0f));
			horizontal.patrolPointEnd.position = new Vector3(36f, 18.4f, 0f);
			Object2("FireHole", "FireHole", new Vector3(6f, 20f, 0f), o => o.groundFlame = ShotPrefab<FireballControl>("GroundFlame", "GroundFire", "GroundFire", 11));
		};
		content["SkyShip"] = () =>
		{
			workstation = Object2("Workstation", "Workstation", new Vector3(35.6f, 28.8f, 0f));
			door = Object2("LaserDoor", "LaserDoor", new Vector3(44f, 20f, 0f));
		};
		Play(("EGenerator", 1), ("SkyShipActivated", 1), ("CurrentScore", 1000));
		Enter("Castle");

		// Names follow spawn order: Switch1 moves PlatformSwitch1.
		Assert.Equal("Switch1", sw.name);
		Assert.Equal("PlatformSwitch1", platform.name);
		PressAt("UpActivated", sw);
		Assert.True(Shown(sw));
		Assert.Equal("objectSound", LastSound());
		Host.Run(2.1f);
		// 2.1 s lets the platform finish its move.
		Assert.Equal(17.61f, platform.theActualPlatform.position.y, 3);
		// A platform whose offset height is compared as 25.21 is named and moved by its switch too.
		Assert.Equal("PlatformSwitch2", platform2.name);
		Host.Trigger("Exit", Touching(sw), player);
		PressAt("UpActivated", sw2);
		Host.Run(2.1f);
		Assert.Equal(24.81f, platform2.theActualPlatform.position.y, 3);

		// a pause holds the horizontal platform still, and it goes on after; the fire hole's ground fire burns out where it stands
		Assert.Equal("PlatformHorizontal", horizontal.name);
		Transform moving = horizontal.theActualPlatform;
		// The ground fire has to be burning before the pause, so its x can be checked against the
		// pause.
		RunUntil(() => Find("GroundFire")?.GetComponent<tk2dSpriteAnimator>().CurrentClip?.name == "startAnim");
		Transform fire = Find("GroundFire").transform;
		float fireX = fire.position.x;
		game.SendMessage("PauseActivated");
		Host.Frame();
		Assert.Equal(GameManager.GameMode.Paused, game.gameMode);
		float x = moving.position.x;
		Host.Run(1f);
		// While paused, a whole second passes with no move.
		Assert.Equal(x, moving.position.x);
		game.hudManager.pauseMenu.SendMessage("No");
		Host.Run(1f);
		Assert.True(moving.position.x > x);
		Assert.True(fire);
		Assert.Equal(fireX, fire.position.x);
		RunUntil(() => !fire, 3f);

		game.SendMessage("Map");
		Host.Run(3f);
		Enter("SkyShip");
		Assert.Equal("LaserDoor1", door.name);
		Assert.False(Shown(door));
		// without the hack device the workstation is locked, once a tap
		PressAt("UpActivated", workstation);
		Assert.Equal("lockedSound", LastSound());
		// The locked tap leaves upButton off, so the second press counts as a new tap.
		Assert.False(game.upButton);
		game.hackDevice = true;  // the hack device picked up
		PressAt("UpActivated", workstation);
		Assert.True(Shown(workstation));
		Assert.True(Shown(door));
		Host.Run(1f);
		// The 1000 saved plus 250 for the hacked workstation.
		Assert.Equal(1250, game.TotalScore);
		Assert.Equal(1, PlayerPrefs.GetInt("SkyShipWorkstation1"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J18_HackingTheLabWorkstationsTakesTheDefenseDomeDown()
	{
		var stations = new List<ObjectControl2>();
		GameObject dome = null;
		content["LabBoss"] = () =>
		{
			// Six workstations; pressing only the third one switches them all.
			foreach (float x in new[] { 23.6f, 24f, 24.4f, 24.8f, 25.6f, 26f }) stations.Add(Object2("Workstation", "Workstation", new Vector3(x, 20f, 0f)));
			dome = On(Make("DefenseDome", "Untagged", new Vector3(24.2f, 20.4f, 0f)).AddComponent<ObjectControl>()).gameObject;
		};
		Play(("BossPoliceDefeated", 1), ("CurrentScore", 1000));
		Enter("LabBoss");
		Assert.Equal("LabWorkstation3", stations[2].name);

		PressAt("UpActivated", stations[2]);
		// The dome is gone in the same frame as the press.
		Assert.False(dome);
		Assert.All(stations, s => Assert.True(Shown(s)));
		Assert.Equal(1, PlayerPrefs.GetInt("LabBossWorkstationsOff"));
		Assert.Equal("objectSound", LastSound());
		Assert.Equal("Cecilia: It is off. Meet me in the forest.", Txt("ConvText"));
		Assert.True(game.UiDeactivated);
		// 8.1 s covers the talk, after which the controls come back.
		Host.Run(8.1f);
		Assert.Equal(1250, game.TotalScore);
		Assert.False(game.UiDeactivated);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J18_SpikesHurtIcedSpikesHoldAndTheTurretShoots()
	{
		ObjectControl2 spikes = null, iced = null, turret = null;
		content["Warehouse1"] = () =>
		{
			spikes = Object2("Spikes", "Spikes", new Vector3(4f, 20f, 0.01f));
			iced = Object2("Spikes", "Spikes", new Vector3(8f, 20.4f, 0.011f));
			turret = Object2("Turret", "Turret", new Vector3(12f, 20.077f, 0.02f), t => t.laserBeam = ShotPrefab<StoreyControl>("LaserBeamPrefab", "LaserBeam", "LaserBeam", 11));
		};
		// IceFlame is owned, so FlameActivated can switch to it.
		Play(("CurrentHealth", 3), ("CurrentHealthMax", 3), ("IceFlame", 1));
		Enter("Warehouse1");

		// the turret facing the near player shoots a laser beam at him, every 3.5 seconds
		GameObject laser = Find("LaserBeam");
		Assert.NotNull(laser);
		// The turret fires as the level starts, so the beam is already between the turret and the
		// player.
		Assert.InRange(laser.transform.position.x, 5.5f, 11.83f);
		float x = laser.transform.position.x;
		Host.Run(0.5f);
		Assert.True(laser.transform.position.x < x);

		// iced by the player's ice flame, spikes hold the player who jumps at them, unhurt
		game.SendMessage("FlameActivated");
		// One frame for FlameActivated to take effect.
		Host.Frame();
		Assert.True(game.iceFlameActive);
		Collider flame = Shoot();
		Assert.Equal("IceFlame", flame.tag);
		Host.Trigger("Enter", flame, Touching(iced));
		Assert.True(Shown(iced));
		game.SendMessage("RightActivated");
		Host.Frame();
		game.SendMessage("JumpActivated");
		Host.Frame();
		Host.Trigger("Enter", Touching(iced), player);
		Host.Frame();
		// Held at the same point on the iced spikes, and still there four seconds later.
		Assert.Equal(new Vector3(8.065f, 20.38f, 0f), player.transform.position);
		Assert.Equal(3, game.totalHealth);
		Host.Run(4f);
		Assert.Equal(new Vector3(8.065f, 20.38f, 0f), player.transform.position);

		// thawed after five seconds, they let him fall
		Host.Run(1f);
		Assert.False(Shown(iced));
		Assert.Equal("fallAnim", Anim(player));

		// plain spikes hurt
		Host.Trigger("Enter", Touching(spikes), player);
		Host.Run(1f);
		// Health goes from 3 to 2 a second after the plain spikes are touched.
		Assert.Equal(2, game.totalHealth);

		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J18_EarthFlameBreaksTheWallForGood()
	{
		GameObject wall = null;
		content["Sewer"] = () =>
		{
			wall = Make("DestroyWall", "DestroyWall", new Vector3(2.8f, 14f, 0f), 13);
			wall.AddComponent<tk2dSpriteAnimator>();
			wall.AddComponent<Collider>();
			wall.AddComponent<ObjectControlAnim>().destroySound = Sound("destroySound");
			wall.active = true;
		};
		Play(("KeySewer", 1), ("EarthFlame", 1));
		Enter("Sewer");

		game.SendMessage("FlameActivated");
		Host.Frame();
		Collider flame = Shoot();
		Assert.Equal("EarthFlame", flame.tag);
		Host.Trigger("Enter", flame, Touching(wall));
		Assert.Equal("destroySound", LastSound());
		Assert.Equal("destroySewerAnim", Anim(wall));
		// 0.6 s for the destroy animation; then both the wall and the flame are gone.
		Host.Run(0.6f);
		Assert.False(wall);
		Assert.False(flame);
		Assert.Equal(1, PlayerPrefs.GetInt("SewerWall1"));

		game.SendMessage("Map");
		Host.Run(3f);
		Enter("Sewer");
		// The builder made a new wall on this load and wall refers to it; since it is gone, the
		// saved SewerWall1 removed it.
		Assert.False(wall);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J19_CloudsWrapAshtamangalaIsCollectedForGoodAndTheMoonComesWithTheNight()
	{
		ObjectControl cloud = null, ashtamangala = null, moon = null;
		content["JovialinaS"] = () =>
		{
			GameObject c = Make("Cloud1", "Cloud", new Vector3(51.9f, 24f, 0.5f));
			cloud = c.AddComponent<ObjectControl>();
			// The cloud wraps back to a height near cloudStartPosY.
			cloud.cloudStartPosY = 24f;
			cloud.cloudVelocity = 0.05f;
			On(cloud);
			GameObject a = Make("Ashtamangala", "Ashtamangala", new Vector3(8.4f, 22.4f, 0f));
			a.AddComponent<Collider>();
			ashtamangala = a.AddComponent<ObjectControl>();
			ashtamangala.objectSound = Sound("ashtamangalaSound");
			ashtamangala.scoreAshtamangala = 2000;
			On(ashtamangala);
			moon = On(Make("Moon", "Untagged", new Vector3(10f, 25f, 0.8f)).AddComponent<ObjectControl>());
			On(Make("NightLayer", "Untagged", new Vector3(25f, 22f, 0.9f)).AddComponent<ObjectControl>());
		};
		Play(("CurrentScore", 1000));
		Enter("JovialinaS");

		// the cloud drifts right and comes back at the left at a new height
		Assert.InRange(cloud.transform.position.x, -1f, 20f);
		// Its new height stays within 0.31 above the start.
		Assert.InRange(cloud.transform.position.y, 24f, 24.31f);

		// the Ashtamangala: the Up button while standing at it
		PressAt("UpActivated", ashtamangala);
		Host.Run(1.5f);
		Assert.False(ashtamangala);
		Assert.Equal(1, game.totalAshtamangala);
		Assert.Equal("x1", Txt("AshtamangalaTxt"));
		Assert.Equal("ashtamangalaSound", LastSound());
		Assert.Equal(3000, game.TotalScore);
		Assert.Equal(1, PlayerPrefs.GetInt("City1SAshtamangala1"));

		// day: the moon is out of view; DayNight brings it with the night, and takes it away again
		Assert.Equal(2f, moon.transform.position.z);
		game.SendMessage("DayNight");
		Host.Run(0.1f);
		Assert.Equal(0.8f, moon.transform.position.z);
		Assert.Equal(0.9f, Z("NightLayer"));
		game.SendMessage("DayNight");
		// The second DayNight acts at once, with no run.
		Assert.Equal(2f, moon.transform.position.z);
		Assert.Equal(2f, Z("NightLayer"));

		// the next time the level loads, the collected one is gone
		game.SendMessage("Map");
		Host.Run(3f);
		Enter("JovialinaS");
		// The new Ashtamangala built on this load has already removed itself.
		Assert.False(ashtamangala);
		Assert.Null(Find("Ashtamangala"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J19_TheSewerKeyAppearsWhereTheGuardFellAndTheBossItemsArePickedUp()
	{
		GameObject guard = null, key = null, dome = null, elecDefense = null, beam = null;
		content["Sewer"] = () =>
		{
			guard = Guard(new Vector3(20f, 11.2f, 0f));
			// The key starts far off at (1, 1); the guard's fall decides where it goes.
			key = Make("SewerKey", "Untagged", new Vector3(1f, 1f, 0.01f));
			key.AddComponent<Collider>();
			On(key.AddComponent<ObjectControl>()).objectSound = Sound("keySound");
		};
		content["LabBoss"] = () =>
		{
			foreach (float x in new[] { 23.6f, 24f, 24.4f, 24.8f, 25.6f, 26f }) Object2("Workstation", "Workstation", new Vector3(x, 20f, 0f));
			dome = On(Make("DefenseDome", "Untagged", new Vector3(24.2f, 20.4f, 0f)).AddComponent<ObjectControl>()).gameObject;
			elecDefense = Make("ElecDefense", "Untagged", new Vector3(22f, 20f, 0.01f));
			elecDefense.AddComponent<Collider>();
			On(elecDefense.AddComponent<ObjectControl>());
		};
		content["CaveBoss"] = () => beam = On(Make("CaveLightBeam1", "Untagged", new Vector3(20f, 22f, 0.5f)).AddComponent<ObjectControl>()).gameObject;
		Play(("BossPoliceDefeated", 1), ("BossGargoyle2Defeated", 1));
		Enter("Sewer");

		// three fire flames: the third fells him
		Vector3 fell = Vector3.zero;
		for (int hit = 0; hit < 3; hit++)
		{
			Host.Trigger("Enter", Shoot(), Body(guard));
			fell = guard.transform.position;
			Host.Run(1f);
		}
		Assert.False(guard);
		// The key takes the guard's x and y but keeps its own z of 0.01.
		Assert.Equal(new Vector3(fell.x, fell.y, 0.01f), key.transform.position);
		// fell.x differs from the spawn x, which shows the key follows where the guard was, not
		// where it was built.
		Assert.NotEqual(20f, fell.x);

		// Up while jumping takes nothing; standing at the key, Up takes it: the Map is open to ContinueGame
		game.SendMessage("JumpActivated");
		Host.Frame();
		PressAt("UpActivated", key.GetComponent<ObjectControl>());
		Assert.True(key);
		Assert.False(game.keySewer);
		float start = player.transform.position.y;
		RunUntil(() => player.transform.position.y < start);
		// Ground placed 0.45 below the jump's start so the player lands, then 1.5 s to settle.
		Host.Trigger("Enter", Thing("Ground", "Untagged", 13, new Vector3(player.transform.position.x, start - 0.45f, 0f)), player);
		Host.Run(1.5f);
		PressAt("UpActivated", key.GetComponent<ObjectControl>());
		Assert.False(key);
		Assert.True(game.keySewer);
		Assert.Equal(1, PlayerPrefs.GetInt("KeySewer"));
		Assert.Equal("keySound", LastSound());
		game.SendMessage("ContinueGame");
		Host.Run(3f);
		Assert.Equal("Map", Application.loadedLevelName);

		// the Lab: the hacked workstations take the dome down, the electric defense is taken, and the dome stays gone
		Enter("LabBoss");
		// The LabBoss workstations are not kept by the builder here, so this one is looked up by
		// its given name.
		PressAt("UpActivated", Find("LabWorkstation3").GetComponent<ObjectControl2>());
		Host.Run(8.1f);
		PressAt("UpActivated", elecDefense.GetComponent<ObjectControl>());
		Assert.False(elecDefense);
		Assert.True(game.elecDefense);
		Assert.Equal(1, PlayerPrefs.GetInt("ElecDefense"));
		game.SendMessage("Map");
		Host.Run(3f);
		Enter("LabBoss");
		// dome now refers to the dome rebuilt on this load, which is gone as well.
		Assert.False(dome);

		// the defeated cave boss's light beams stay in view
		game.SendMessage("Map");
		Host.Run(3f);
		Enter("CaveBoss");
		Assert.Equal(0.5f, beam.transform.position.z);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J20_ManholesLeadOnAndTheMapExitSavesAndCompletesTheLevel()
	{
		ExitControl sewerManhole = null, manhole = null, back = null, mapExit = null;
		content["Sewer"] = () => sewerManhole = Exit(45f, 12f);
		content["JovialinaS"] = () => { manhole = Exit(20f, 20f); mapExit = Exit(0.4f, 20f); };
		content["JovialinaU"] = () => back = Exit(30f, 9.2f);
		Play(("KeySewer", 1), ("CurrentScore", 1000));

		// the Sewer manhole, with the Sewer key: Up completes the level (+25000) and leads out to the Map
		Enter("Sewer");
		PressAt("UpActivated", sewerManhole);
		Assert.True(game.playerExit);
		// The touch buttons are pushed to z -20.31 while the player exits.
		Assert.Equal(-20.31f, Z("UI-Buttons"), 3);
		game.SendMessage("FinishCompletedLevel");
		Assert.Equal("Level completed!\n+25000", Txt("GameTxt"));
		Host.Run(3f);
		// The 1000 saved plus the 25000 for completing the level.
		Assert.Equal(26000, game.TotalScore);
		Assert.Equal("Map", Application.loadedLevelName);

		// a city manhole: Down leads to the city's sewerage, its manhole Up back to the city where the player went down
		Enter("JovialinaS");
		PressAt("DownActivated", manhole);
		Host.Run(6.5f);
		Assert.Equal("JovialinaU", Application.loadedLevelName);
		Assert.Equal(20f, player.transform.position.x);
		PressAt("UpActivated", back);
		Host.Run(6.5f);
		Assert.Equal("JovialinaS", Application.loadedLevelName);
		Assert.Equal(30f, player.transform.position.x);

		// walking into the Map exit saves the progress and goes to the Map
		Host.Trigger("Enter", Touching(mapExit), player);
		Assert.True(game.playerExit);
		// The score is saved when the trigger fires, before the Map loads.
		Assert.Equal(26000, PlayerPrefs.GetInt("CurrentScore"));
		Host.Run(3f);
		Assert.Equal("Map", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J20_WithoutTheSewerKeyTheManholeShowsTheKeyHint()
	{
		ExitControl manhole = null;
		content["Sewer"] = () => manhole = Exit(45f, 12f);
		Play();
		Enter("Sewer");
		PressAt("UpActivated", manhole);
		Assert.False(game.playerExit);
		Assert.Equal("You need the Sewer Key to unlock the manhole\ncover. The security guard should have it.", Txt("GameTxt"));
		// The hint clears after three seconds and the level stays loaded.
		Host.Run(3f);
		Assert.Equal("Sewer", Application.loadedLevelName);
		Assert.Equal("", Txt("GameTxt"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J21_NPCTalksOnceQuestTalksSolveTheQuests()
	{
		GameObject npc = null, questTrigger = null, wings = null;
		var walls = new List<GameObject>();
		Func<float, GameObject> trigger = x =>
		{
			GameObject go = Make("QuestTextTrigger", "Untagged", new Vector3(x, 20f, 0f));
			go.AddComponent<Collider>();
			go.AddComponent<QuestControl>();
			go.active = true;
			return go;
		};
		Action scientist = () =>
		{
			npc = Make("NPCScientist", "Untagged", new Vector3(8f, 20f, 0f));
			npc.AddComponent<Collider>();
			npc.AddComponent<NPCControl>();
			npc.active = true;
		};
		// One builder serves four levels; npc always refers to the last one built.
		content["Warehouse3"] = content["SkyShip"] = content["Forest"] = scientist;
		content["Cave"] = () =>
		{
			questTrigger = trigger(3f);
			wings = On(Make("SpeedWings", "Untagged", new Vector3(2f, 23f, 0f)).AddComponent<ObjectControl>()).gameObject;
			scientist();
		};
		content["Castle"] = () =>
		{
			questTrigger = trigger(30f);
			// Nine quest walls and a collider, all at one spot; every one of them has to go.
			for (int i = 1; i <= 9; i++) walls.Add(On(Make("QuestWall" + i, "Untagged", new Vector3(36.4f, 36.35f, 0f)).AddComponent<FlipControl>()).gameObject);
			walls.Add(On(Make("QuestCollider", "Untagged", new Vector3(36.4f, 36.35f, 0f)).AddComponent<FlipControl>()).gameObject);
		};
		// The five e-cards and the generator open Warehouse3 and the Castle on the Map.
		Play(("CurrentECardST", 5), ("EGenerator", 1), ("SkyShipActivated", 1));
		// from the Map into `level`, where the player meets `who` (a GameObject then in the scene): the talk starts
		// with `line`, and its end saves `key`
		void Meet(string level, Func<GameObject> who, string line, string key)
		{
			game.SendMessage("Map");
			Host.Run(3f);
			Enter(level);
			Host.Trigger("Enter", Touching(who()), player);
			Assert.Equal(line, Txt("ConvText"));
			// 8.1 s lets the talk run to its end, when its key is saved.
			Host.Run(8.1f);
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		}

		// the NPC talks when the player comes, the controls wait for the talk's end; only once
		Enter("Warehouse3");
		Host.Trigger("Enter", Touching(npc), player);
		Assert.Equal("Scientist: You made it this far.", Txt("ConvText"));
		Assert.True(game.UiDeactivated);
		Host.Run(8.1f);
		Assert.Equal("", Txt("ConvText"));
		Assert.False(game.UiDeactivated);
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyShowedScF3"));
		// A second meeting brings no talk.
		Host.Trigger("Enter", Touching(npc), player);
		Assert.Equal("", Txt("ConvText"));

		// the SkyShip scientist leaves after her talk, saved
		Meet("SkyShip", () => npc, "Scientist: The teleporter needs power.", "FemaleUsedTeleport");
		Assert.False(npc);

		// the Cave scientist's first talk, saved
		Meet("Cave", () => npc, "Scientist: You are awake at last.", "FemaleChatCave");

		// the Cave quest: its talk, then the quest solved and the speed wings come down to the player
		Host.Trigger("Enter", Touching(questTrigger), player);
		Assert.Equal("Stranger: Help me, and these wings are yours.", Txt("ConvText"));
		Host.Run(8.1f);
		Assert.Equal("questSound", LastSound());
		Assert.True(game.questCaveSolved);
		Assert.Equal(1, PlayerPrefs.GetInt("QuestCaveSolved"));
		Assert.False(questTrigger);
		Host.Run(6.5f);
		// The wings stop at the player's height.
		Assert.Equal(player.transform.position.y, wings.transform.position.y);

		// on the next Cave visit the scientist waits at her second place, with her second talk
		Meet("Cave", () =>
		{
			Assert.Equal(new Vector3(46.5f, 14.34f, 0.01f), npc.transform.position);
			// The player is moved onto her, and one frame passes before the trigger.
			player.transform.position = npc.transform.position;
			Host.Frame();
			return npc;
		}, "Scientist: The passage is further on.", "FemaleChatCave2");

		// the Castle quest: its talk, then the quest walls go
		game.SendMessage("Map");
		Host.Run(3f);
		Enter("Castle");
		Host.Trigger("Enter", Touching(questTrigger), player);
		Assert.Equal("Stranger: Help me, and the walls will open.", Txt("ConvText"));
		Host.Run(8.1f);
		Assert.True(game.questCastleSolved);
		Assert.False(questTrigger);
		// questSound2 and the removal of the walls come 1.5 s after the quest is solved.
		Host.Run(1.5f);
		Assert.Equal("questSound2", LastSound());
		Assert.All(walls, w => Assert.False(w));

		// the Forest talk at night, saved, then story picture 2
		game.night = game.bossPoliceDefeated = true;
		Meet("Forest", () => npc, "Cecilia: You came.", "GargoyleFChatForest");
		// The talk ends in the Intro scene, showing story picture 2.
		RunUntil(() => Application.loadedLevelName == "Intro");
		Assert.Equal(2, game.showTxtPic);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J22_FlamesFlyAndSplashShotsHurtOrHitTheShieldAndTheElecFieldComesAndGoes()
	{
		ObjectControl2 turret = null;
		GameObject wall = null, guard = null, field = null;
		content["Warehouse1"] = () =>
		{
			turret = Object2("Turret", "Turret", new Vector3(12f, 20.077f, 0.02f), t => t.laserBeam = ShotPrefab<StoreyControl>("LaserBeamPrefab", "LaserBeam", "LaserBeam", 11));
			GameObject walls = Make("Walls", "Untagged", Vector3.zero);
			wall = Make("Wall", "Untagged", new Vector3(9f, 20f, 0f), 13, walls.transform);
			wall.AddComponent<Collider>();
			wall.active = walls.active = true;
			guard = Guard(new Vector3(30f, 20f, 0f));
			// The elec field waits out of view at x -5 until the shield is up.
			field = Make("ElecDefense", "Untagged", new Vector3(-5f, 0f, -0.001f), 10);
			field.AddComponent<tk2dSpriteAnimator>();
			field.AddComponent<Collider>();
			field.AddComponent<ElecDefenseControl>();
			field.active = true;
		};
		Play(("CurrentHealth", 3), ("CurrentHealthMax", 3), ("ElecDefense", 1));
		Enter("Warehouse1");

		// an enemy shot hurts the player
		Host.Trigger("Enter", Touching(Find("LaserBeam")), player);
		Host.Run(1f);
		// Health goes from 3 to 2.
		Assert.Equal(2, game.totalHealth);
		Assert.Equal("hitSound", LastSound());
		Assert.Null(Find("LaserBeam"));
		Host.Run(3f);

		// the player's flame flies its four units, then is gone
		Collider flame = Shoot();
		// The flame starts 0.1 to the right of the player.
		float start = player.transform.position.x + 0.1f;
		Host.Run(1.6f);
		// By 1.6 s it has flown between 3.5 and 4 units.
		Assert.InRange(flame.transform.position.x, start + 3.5f, start + 4f);
		Host.Run(0.2f);
		Assert.False(flame);

		// it splashes on a wall, and on an enemy
		flame = Shoot();
		Host.Trigger("Enter", flame, Touching(wall));
		Assert.Equal("splashSound", LastSound());
		Assert.Equal("splashFireAnim", Anim(flame));
		Host.Run(0.6f);
		Assert.False(flame);
		flame = Shoot();
		Host.Trigger("Enter", flame, Body(guard));
		Assert.Equal("splashFireAnim", Anim(flame));
		Assert.Equal("enemyHitSound", LastSound());

		// the shield up (facing the turret) brings the elec field; a shot hits the shield with its sound
		game.SendMessage("RightActivated");
		Host.Frame();
		// Two frames to turn right toward the turret before the shield goes up.
		Host.Frame();
		game.SendMessage("DownActivated");
		Host.Run(0.6f);
		Assert.True(game.defending);
		// The field sits 0.08 ahead of the player.
		Assert.Equal(player.transform.position.x + 0.08f, field.transform.position.x, 3);
		Assert.Equal("walkEDefAnim", Anim(field));
		// 3.5 s for the turret's next beam.
		Host.Run(3.5f);
		Host.Trigger("Enter", Touching(Find("LaserBeam")), player);
		Assert.Equal("defenseLaserSound", LastSound());
		Host.Run(0.1f);
		Assert.Null(Find("LaserBeam"));
		// The shielded hit costs nothing: health is still 2.
		Assert.Equal(2, game.totalHealth);

		// the shield down takes the field away
		game.SendMessage("UpActivated");
		Host.Frame();
		Assert.Equal(-5f, field.transform.position.x);
		Assert.Equal("idleEDefAnim", Anim(field));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J23_TheEmailOpensTurnsItsThreePagesAndLogsOut()
	{
		ExitControl workstation = null;
		GameObject email = null;
		var parts = new Dictionary<string, GameObject>();
		content["CastleBoss"] = () =>
		{
			foreach ((string name, float x) in new[] { ("PlatformVertical", 23.6f), ("PlatformVertical2", 25.2f) }) Platform(name, new Vector3(x, 19f, 0f));
			workstation = Exit(22.6f, 20f);
			email = Make("Email", "Untagged", new Vector3(24f, 21f, -1f));
			email.AddComponent<FlipControl>();
			TextMesh page = null;
			// Every part shares one TextMesh: the first one made, on Page, is kept by `page ??`
			// for all the rest.
			foreach (string name in new[] { "Page", "Part1", "Part2", "Part3", "PreviousButton", "NextButton", "LogOutButton" })
			{
				GameObject part = Make(name, "Untagged", new Vector3(24f, 21f, -1.1f), 0, email.transform);
				page = page ?? part.AddComponent<TextMesh>();
				part.AddComponent<EmailControl>().pageText = page;
				part.active = true;
				parts[name] = part;
			}
			email.active = true;
		};
		Play();
		// the state the ninja fight leaves: the ninja defeated, the chip found, story picture 4 shown
		game.bossNinjaDefeated = game.chip = true;
		game.showedPic4 = true;
		Enter("CastleBoss");
		Host.Run(1f); // the boss level's title stays a second longer before the exits answer
		// y is 0 while the e-mail is closed and 21 while it is open.
		Assert.Equal(0f, email.transform.position.y);

		// at the library's workstation, Up with the chip: the e-mail, page 1 of 3
		PressAt("UpActivated", workstation);
		Assert.Equal(21f, email.transform.position.y);
		Assert.Equal("accessSound", LastSound());
		Assert.True(game.UiDeactivated);
		Host.Run(0.3f);
		Assert.Equal("1/3", parts["Page"].GetComponent<TextMesh>().text);
		Assert.Equal(24f, parts["Part1"].transform.position.x);
		// Pages not shown wait at x -10.
		Assert.Equal(-10f, parts["Part2"].transform.position.x);

		// NextButton turns the pages; on the last one it is gone
		game.SendMessage("NextButton");
		Host.Run(0.3f);
		Assert.Equal("2/3", parts["Page"].GetComponent<TextMesh>().text);
		Assert.Equal(24f, parts["Part2"].transform.position.x);
		Assert.Equal(-10f, parts["Part1"].transform.position.x);
		game.SendMessage("NextButton");
		Host.Run(0.3f);
		Assert.Equal("3/3", parts["Page"].GetComponent<TextMesh>().text);
		Assert.Equal(24f, parts["Part3"].transform.position.x);
		// On the last page NextButton is moved out to -10.
		Assert.Equal(-10f, parts["NextButton"].transform.position.x);

		// LogOutButton closes it and gives the controls back
		game.SendMessage("LogOutButton");
		Assert.Equal(0f, email.transform.position.y);
		Assert.False(game.UiDeactivated);
		Assert.True(game.readWorkstation);
		Assert.Empty(Host.Errors);
	}
}
