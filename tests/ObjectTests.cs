using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// J18-J23: objects, items and scenery, exits, NPC and quests, projectiles, in-level e-mail. Each level is
// entered as the game does (from the Map, the level's button message to GameManager); the loaded scene holds
// the HUD, the touch buttons, the player "CyberGargoyle" and what the test puts in it.
public class ObjectTests : GameTest
{
	GameManager game;
	Collider player;
	readonly Dictionary<string, Action> content = new Dictionary<string, Action>();

	// Boots on the given saved game and goes to the Map; every level loaded after gets its scene.
	void Play(params (string key, int value)[] prefs)
	{
		game = Boot(prefs);
		Host.Run(3f);
		Host.SceneLoaded = level =>
		{
			if (level == "Map" || level == "Menu") return;
			Hud();
			player = Player();
			if (content.TryGetValue(level, out Action build)) build();
		};
		game.SendMessage("Map");
		Host.Run(3f);
	}

	// The Map's level button, then the time the level takes to start and hand over the controls.
	void Enter(string level)
	{
		game.SendMessage(level);
		Host.Run(6.5f);
	}

	static GameObject Make(string name, string tag, Vector3 position, int layer = 0, Transform parent = null)
	{
		var go = new GameObject(name) { active = false };
		go.tag = tag;
		go.layer = layer;
		if (parent != null) go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	static T On<T>(T component) where T : Component
	{
		component.gameObject.active = true;
		return component;
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static Transform Point(GameObject owner, string name)
	{
		var point = new GameObject(name);
		point.transform.parent = owner.transform;
		point.AddComponent<Patrolpoint>();
		return point.transform;
	}

	// A shot's prefab: a root holding the shot (its sprite, its trigger, its script) and the shot's two patrol points.
	static Transform ShotPrefab<T>(string name, string tag, int layer) where T : Component
	{
		GameObject root = Host.Prefab(name + "Prefab");
		var shot = new GameObject(name);
		shot.transform.parent = root.transform;
		shot.tag = tag;
		shot.layer = layer;
		shot.AddComponent<Collider>();
		if (typeof(T) == typeof(FireballControl))
		{
			shot.AddComponent<tk2dSpriteAnimator>();
			FireballControl flame = shot.AddComponent<FireballControl>();
			flame.patrolPointStart = Point(root, "PatrolPointStart");
			flame.patrolPointEnd = Point(root, "PatrolPointEnd");
			flame.splashSound = Clip("splashSound");
			flame.iceSound = Clip("iceSound");
		}
		else
		{
			shot.AddComponent<tk2dSprite>();
			StoreyControl storey = shot.AddComponent<StoreyControl>();
			storey.patrolPointStart = Point(root, "PatrolPointStart");
			storey.patrolPointEnd = Point(root, "PatrolPointEnd");
		}
		return root.transform;
	}

	static Collider Player()
	{
		GameObject go = Make("CyberGargoyle", "Player", new Vector3(5f, 20f, 0f), 10);
		go.AddComponent<tk2dSpriteAnimator>();
		Collider body = go.AddComponent<Collider>();
		PlayerControl control = go.AddComponent<PlayerControl>();
		control.flame = ShotPrefab<FireballControl>("Flame", "Untagged", 10);
		control.hitSound = Clip("hitSound");
		control.attackSound = Clip("attackSound");
		control.defenseSound = Clip("defenseSound");
		control.defenseLaserSound = Clip("defenseLaserSound");
		control.jumpOnIceWallSound = Clip("jumpOnIceWallSound");
		go.active = true;
		return body;
	}

	// The player's shot with the flame now active (the attack button, then the attack animations).
	Collider Shoot()
	{
		game.SendMessage("AttackActivated");
		Host.Run(1.1f);
		return GameObject.Find("Flame").GetComponent<Collider>();
	}

	// The in-game HUD and touch buttons the game looks up by name or tag.
	static void Hud()
	{
		var texts = new (string name, string tag, Action<HUDControl, TextMesh> wire)[]
		{
			("ScoreTxt", "HUD_Score", (h, t) => h.scoreTxt = t),
			("PreScoreTxt", "Untagged", (h, t) => h.preScoreTxt = t),
			("eCardSTTxt", "HUD_ECardST", (h, t) => h.eCardSTTxt = t),
			("ChestECardTxt", "HUD_ChestECard", (h, t) => h.chestECardTxt = t),
			("ChestKeyTxt", "HUD_ChestKey", (h, t) => h.chestKeyTxt = t),
			("DarumaTxt", "HUD_Daruma", (h, t) => h.darumaTxt = t),
			("AshtamangalaTxt", "HUD_Ashtamangala", (h, t) => h.ashtamangalaTxt = t),
		};
		foreach ((string name, string tag, Action<HUDControl, TextMesh> wire) in texts)
		{
			GameObject go = Make(name, tag, Vector3.zero);
			TextMesh text = go.AddComponent<TextMesh>();
			wire(go.AddComponent<HUDControl>(), text);
			go.active = true;
		}
		GameObject center = Make("TxtBGCenter", "TxtBGCenter", Vector3.zero);
		center.AddComponent<HUDControl>().txtBGCenter = center.AddComponent<tk2dSprite>();
		center.active = true;
		var icons = new List<string>();
		for (int i = 1; i <= 5; i++) icons.Add("HUDHealth" + i);
		for (int i = 2; i <= 5; i++) icons.Add("HUDHealthMax" + i);
		for (int i = 1; i <= 7; i++) icons.Add("HUDLives" + i);
		icons.AddRange(new[] { "FireFlame", "EarthFlame", "IceFlame" });
		foreach (string tag in icons) On(Make(tag, tag, Vector3.zero).AddComponent<HUDControl>());
		GameObject fly = Make("FlyMeter", "HUD_Fly", Vector3.zero);
		fly.AddComponent<HUDControl>().flyProgress = fly.AddComponent<LinearProgressMeter>();
		fly.active = true;
		GameObject buttons = Make("UI-Buttons", "Untagged", Vector3.zero);
		buttons.AddComponent<ButtonInGameControl>();
		foreach (string name in new[] { "Button_Up", "Button_Down" }) On(Make(name, "Untagged", Vector3.zero, 0, buttons.transform).AddComponent<ButtonSwitch>());
		buttons.active = true;
		foreach (string name in new[] { "ChestTxt", "ChestTxt2" })
		{
			GameObject board = Make(name, "Untagged", Vector3.zero);
			board.AddComponent<TextMesh>();
			board.AddComponent<ConvManager>();
			board.active = true;
		}
	}

	static Collider Touching(Component c) { return c.GetComponent<Collider>(); }

	// An object with ObjectControl2 as the scenes hold them: a trigger collider, its closed and open looks, its sounds.
	static ObjectControl2 Object2(string name, string tag, Vector3 position)
	{
		GameObject go = Make(name, tag, position);
		go.AddComponent<Collider>();
		ObjectControl2 o = go.AddComponent<ObjectControl2>();
		o.closed = Make("Closed", "Untagged", position, 0, go.transform);
		o.open = Make("Open", "Untagged", position, 0, go.transform);
		o.objectSound = Clip("objectSound");
		o.lockedSound = Clip("lockedSound");
		o.laserDoorSound = Clip("laserDoorSound");
		o.domeDefSound = Clip("domeDefSound");
		return o;
	}

	// The Up button pressed while the player stands in the object's trigger.
	void PressUpAt(Component o)
	{
		Host.Trigger("Stay", Touching(o), player);
		game.SendMessage("UpActivated");
		Host.Trigger("Stay", Touching(o), player);
		Host.Frame();
	}

	static ExitControl Exit(float x, float y)
	{
		GameObject go = Make("Exit", "Untagged", new Vector3(x, y, 0f));
		go.AddComponent<Collider>();
		return On(go.AddComponent<ExitControl>());
	}

	// The Down button pressed while the player stands in the trigger.
	void PressDownAt(Component o)
	{
		Host.Trigger("Stay", Touching(o), player);
		game.SendMessage("DownActivated");
		Host.Trigger("Stay", Touching(o), player);
		Host.Frame();
	}

	// A ground enemy as the scenes hold them: a unit holding the enemy (its sprite, its script) and its body trigger.
	static GameObject Enemy(string tag, Vector3 position)
	{
		GameObject unit = Make(tag + "Unit", "Untagged", position);
		GameObject enemy = Make(tag, tag, position, 11, unit.transform);
		enemy.AddComponent<tk2dSpriteAnimator>();
		EnemyControl control = enemy.AddComponent<EnemyControl>();
		control.hitSound = Clip("enemyHitSound");
		control.deathSound = Clip("deathSound");
		GameObject body = Make("bodyTrigger", tag, position, 11, enemy.transform);
		body.AddComponent<Collider>();
		body.AddComponent<EnemyTrigger>().handler = "Body";
		body.active = enemy.active = unit.active = true;
		return enemy;
	}

	static Collider Body(GameObject enemy) { return enemy.GetComponentInChildren<EnemyTrigger>().GetComponent<Collider>(); }

	static string GameText() { return GameObject.Find("GameTxt").GetComponent<TextMesh>().text; }

	// What a talk needs on screen: the talk text, the speakers' heads, the board behind them, the skip button.
	static void TalkBoard()
	{
		GameObject text = Make("ConvText", "Untagged", Vector3.zero);
		text.AddComponent<TextMesh>();
		text.AddComponent<ConvManager>();
		text.active = true;
		foreach (string name in new[] { "HeadSF", "HeadQ", "HeadGF", "HeadCG", "CancelButton", "TxtBGBoss" })
		{
			GameObject head = Make(name, name == "TxtBGBoss" ? "TxtBGBoss" : "Untagged", new Vector3(0f, 0f, -1f));
			HUDControl hud = head.AddComponent<HUDControl>();
			hud.headBoss = hud.headQ = hud.headNPC = hud.headCG = hud.cancelButton = hud.txtBossBG = head.AddComponent<tk2dSprite>();
			head.active = true;
		}
	}

	static string TalkText() { return GameObject.Find("ConvText").GetComponent<TextMesh>().text; }

	static bool Shown(ObjectControl2 o) { return o.open.activeInHierarchy && !o.closed.activeInHierarchy; }

	static string LastSound() { return MusicManager.Instance.channelTwo.lastOneShot?.name; }

	[Fact]
	public void J18_ChestOpensWithTheUpButtonAndAnECard()
	{
		ObjectControl2 chest = null, other = null;
		content["JovialinaS"] = () =>
		{
			chest = On(Object2("Chest", "ChestCity", new Vector3(9.2f, 21.6f, 0f)));
			other = On(Object2("Chest", "ChestCity", new Vector3(16.4f, 22.4f, 0f)));
		};
		Play(("CurrentChestECard", 1), ("CurrentScore", 1000));
		Enter("JovialinaS");
		Assert.False(Shown(chest));

		PressUpAt(chest);
		Assert.True(Shown(chest));
		Assert.Equal("objectSound", LastSound());
		Assert.Equal(0, game.totalChestECard);
		Assert.Equal("x0", GameObject.Find("ChestECardTxt").GetComponent<TextMesh>().text);
		Assert.Equal(1, PlayerPrefs.GetInt("City1SChest1"));
		string board = GameObject.Find("ChestTxt").GetComponent<TextMesh>().text;
		var loot = System.Text.RegularExpressions.Regex.Match(board, @"^\+(\d+) platin pieces?(\nand (\d+) platin plates?)?$|^\+(\d+) platin plates?$");
		Assert.True(loot.Success, board);
		Host.Run(1.6f);
		Assert.Equal("", GameObject.Find("ChestTxt").GetComponent<TextMesh>().text);
		int pieces = loot.Groups[1].Success ? int.Parse(loot.Groups[1].Value) : 0;
		int plates = loot.Groups[3].Success ? int.Parse(loot.Groups[3].Value) : loot.Groups[4].Success ? int.Parse(loot.Groups[4].Value) : 0;
		Assert.Equal(1000 + 50 * pieces + 500 * plates, game.TotalScore);

		// no e-card left: the next chest stays shut with the locked sound
		Host.Trigger("Exit", Touching(chest), player);
		PressUpAt(other);
		Assert.False(Shown(other));
		Assert.Equal("lockedSound", LastSound());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J18_SwitchMovesItsPlatformAndTheHackDeviceOpensTheLaserDoor()
	{
		ObjectControl2 sw = null, workstation = null, door = null;
		GameObject platform = null;
		content["Castle"] = () =>
		{
			sw = On(Object2("Switch", "Switch", new Vector3(40.8f, 17.6f, 0.01f)));
			platform = Make("Platform", "Platform", new Vector3(43.2f, 18f, 0f), 13);
			platform.AddComponent<tk2dSprite>();
			PlatformControl control = platform.AddComponent<PlatformControl>();
			control.patrolPointStart = Point(platform, "PatrolPointStart");
			control.patrolPointEnd = Point(platform, "PatrolPointEnd");
			platform.active = true;
		};
		content["SkyShip"] = () =>
		{
			workstation = On(Object2("Workstation", "Workstation", new Vector3(35.6f, 28.8f, 0f)));
			door = On(Object2("LaserDoor", "LaserDoor", new Vector3(44f, 20f, 0f)));
		};
		Play(("EGenerator", 1), ("SkyShipActivated", 1), ("HackDevice", 1), ("CurrentScore", 1000));
		Enter("Castle");

		Assert.Equal("Switch1", sw.name);
		Assert.Equal("PlatformSwitch1", platform.name);
		PressUpAt(sw);
		Assert.True(Shown(sw));
		Assert.Equal("objectSound", LastSound());
		Host.Run(2.1f);
		Assert.Equal(17.61f, platform.transform.position.y, 3);

		game.SendMessage("Map");
		Host.Run(3f);
		Enter("SkyShip");
		Assert.Equal("LaserDoor1", door.name);
		Assert.False(Shown(door));
		PressUpAt(workstation);
		Assert.True(Shown(workstation));
		Assert.True(Shown(door));
		Host.Run(1f);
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
			TalkBoard();
			foreach (float x in new[] { 23.6f, 24f, 24.4f, 24.8f, 25.6f, 26f }) stations.Add(On(Object2("Workstation", "Workstation", new Vector3(x, 20f, 0f))));
			dome = On(Make("DefenseDome", "Untagged", new Vector3(24.2f, 20.4f, 0f)).AddComponent<ObjectControl>()).gameObject;
		};
		Play(("BossPoliceDefeated", 1), ("CurrentScore", 1000));
		Enter("LabBoss");
		Assert.Equal("LabWorkstation3", stations[2].name);

		PressUpAt(stations[2]);
		Assert.False(dome);
		Assert.All(stations, s => Assert.True(Shown(s)));
		Assert.Equal(1, PlayerPrefs.GetInt("LabBossWorkstationsOff"));
		Assert.Equal("objectSound", LastSound());
		Assert.Equal("Cecilia: It is off. Meet me in the forest.", TalkText());
		Assert.True(game.UiDeactivated);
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
			spikes = On(Object2("Spikes", "Spikes", new Vector3(4f, 20f, 0.01f)));
			iced = On(Object2("Spikes", "Spikes", new Vector3(8f, 20.4f, 0.011f)));
			turret = Object2("Turret", "Turret", new Vector3(12f, 20.077f, 0.02f));
			turret.laserBeam = ShotPrefab<StoreyControl>("LaserBeam", "LaserBeam", 11);
			On(turret);
		};
		Play(("CurrentHealth", 3), ("CurrentHealthMax", 3), ("IceFlame", 1));
		Enter("Warehouse1");

		// the turret facing the near player shoots a laser beam at him, every 3.5 seconds
		GameObject laser = GameObject.Find("LaserBeam");
		Assert.NotNull(laser);
		Assert.InRange(laser.transform.position.x, 5.5f, 11.83f);
		float x = laser.transform.position.x;
		Host.Run(0.5f);
		Assert.True(laser.transform.position.x < x);

		// iced by the player's ice flame, spikes hold the player who jumps at them, unhurt
		game.SendMessage("FlameActivated");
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
		Assert.Equal(new Vector3(8.065f, 20.38f, 0f), player.transform.position);
		Assert.Equal(3, game.totalHealth);
		Host.Run(4f);
		Assert.Equal(new Vector3(8.065f, 20.38f, 0f), player.transform.position);

		// thawed after five seconds, they let him fall
		Host.Run(1f);
		Assert.False(Shown(iced));
		Assert.Equal("fallAnim", player.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);

		// plain spikes hurt
		Host.Trigger("Enter", Touching(spikes), player);
		Host.Run(1f);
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
			wall.AddComponent<ObjectControlAnim>().destroySound = Clip("destroySound");
			wall.active = true;
		};
		Play(("KeySewer", 1), ("EarthFlame", 1));
		Enter("Sewer");

		game.SendMessage("FlameActivated");
		Host.Frame();
		Collider flame = Shoot();
		Assert.Equal("EarthFlame", flame.tag);
		Host.Trigger("Enter", flame, wall.GetComponent<Collider>());
		Assert.Equal("destroySound", LastSound());
		Assert.Equal("destroySewerAnim", wall.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Host.Run(0.6f);
		Assert.False(wall);
		Assert.False(flame);
		Assert.Equal(1, PlayerPrefs.GetInt("SewerWall1"));

		game.SendMessage("Map");
		Host.Run(3f);
		Enter("Sewer");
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
			cloud.cloudStartPosY = 24f;
			cloud.cloudVelocity = 0.05f;
			On(cloud);
			GameObject a = Make("Ashtamangala", "Ashtamangala", new Vector3(8.4f, 22.4f, 0f));
			a.AddComponent<Collider>();
			ashtamangala = a.AddComponent<ObjectControl>();
			ashtamangala.objectSound = Clip("ashtamangalaSound");
			ashtamangala.scoreAshtamangala = 2000;
			On(ashtamangala);
			moon = On(Make("Moon", "Untagged", new Vector3(10f, 25f, 0.8f)).AddComponent<ObjectControl>());
			On(Make("NightLayer", "Untagged", new Vector3(25f, 22f, 0.9f)).AddComponent<ObjectControl>());
		};
		Play(("CurrentScore", 1000));
		Enter("JovialinaS");

		// the cloud drifts right and comes back at the left at a new height
		Assert.InRange(cloud.transform.position.x, -1f, 20f);
		Assert.InRange(cloud.transform.position.y, 24f, 24.31f);

		// the Ashtamangala: the Up button while standing at it
		PressUpAt(ashtamangala);
		Host.Run(1.5f);
		Assert.False(ashtamangala);
		Assert.Equal(1, game.totalAshtamangala);
		Assert.Equal("x1", GameObject.Find("AshtamangalaTxt").GetComponent<TextMesh>().text);
		Assert.Equal("ashtamangalaSound", LastSound());
		Assert.Equal(3000, game.TotalScore);
		Assert.Equal(1, PlayerPrefs.GetInt("City1SAshtamangala1"));

		// day: the moon is out of view; DayNight brings it with the night, and takes it away again
		Assert.Equal(2f, moon.transform.position.z);
		game.SendMessage("DayNight");
		Host.Run(0.1f);
		Assert.Equal(0.8f, moon.transform.position.z);
		Assert.Equal(0.9f, GameObject.Find("NightLayer").transform.position.z);
		game.SendMessage("DayNight");
		Assert.Equal(2f, moon.transform.position.z);
		Assert.Equal(2f, GameObject.Find("NightLayer").transform.position.z);

		// the next time the level loads, the collected one is gone
		game.SendMessage("Map");
		Host.Run(3f);
		Enter("JovialinaS");
		Assert.False(ashtamangala);
		Assert.Null(GameObject.Find("Ashtamangala"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J19_TheSewerKeyAppearsWhereTheGuardFell()
	{
		GameObject guard = null, key = null;
		content["Sewer"] = () =>
		{
			guard = Enemy("Security", new Vector3(20f, 11.2f, 0f));
			key = On(Make("SewerKey", "Untagged", new Vector3(1f, 1f, 0.01f)).AddComponent<ObjectControl>()).gameObject;
		};
		Play();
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
		Assert.Equal(new Vector3(fell.x, fell.y, 0.01f), key.transform.position);
		Assert.NotEqual(20f, fell.x);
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
		PressUpAt(sewerManhole);
		Assert.True(game.playerExit);
		Assert.Equal(-20.31f, GameObject.Find("UI-Buttons").transform.position.z, 3);
		game.SendMessage("FinishCompletedLevel");
		Assert.Equal("Level completed!\n+25000", GameText());
		Host.Run(3f);
		Assert.Equal(26000, game.TotalScore);
		Assert.Equal("Map", Application.loadedLevelName);

		// a city manhole: Down leads to the city's sewerage, its manhole Up back to the city where the player went down
		Enter("JovialinaS");
		PressDownAt(manhole);
		Host.Run(6.5f);
		Assert.Equal("JovialinaU", Application.loadedLevelName);
		Assert.Equal(20f, player.transform.position.x);
		PressUpAt(back);
		Host.Run(6.5f);
		Assert.Equal("JovialinaS", Application.loadedLevelName);
		Assert.Equal(30f, player.transform.position.x);

		// walking into the Map exit saves the progress and goes to the Map
		Host.Trigger("Enter", Touching(mapExit), player);
		Assert.True(game.playerExit);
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
		PressUpAt(manhole);
		Assert.False(game.playerExit);
		Assert.Equal("You need the Sewer Key to unlock the manhole\ncover. The security guard should have it.", GameText());
		Host.Run(3f);
		Assert.Equal("Sewer", Application.loadedLevelName);
		Assert.Equal("", GameText());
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
		content["Warehouse3"] = () =>
		{
			TalkBoard();
			npc = Make("NPCScientist", "Untagged", new Vector3(8f, 20f, 0f));
			npc.AddComponent<Collider>();
			npc.AddComponent<NPCControl>();
			npc.active = true;
		};
		content["Cave"] = () =>
		{
			TalkBoard();
			questTrigger = trigger(3f);
			wings = On(Make("SpeedWings", "Untagged", new Vector3(2f, 23f, 0f)).AddComponent<ObjectControl>()).gameObject;
		};
		content["Castle"] = () =>
		{
			TalkBoard();
			questTrigger = trigger(30f);
			for (int i = 1; i <= 9; i++) walls.Add(On(Make("QuestWall" + i, "Untagged", new Vector3(36.4f, 36.35f, 0f)).AddComponent<FlipControl>()).gameObject);
			walls.Add(On(Make("QuestCollider", "Untagged", new Vector3(36.4f, 36.35f, 0f)).AddComponent<FlipControl>()).gameObject);
		};
		Play(("CurrentECardST", 5), ("EGenerator", 1));

		// the NPC talks when the player comes, the controls wait for the talk's end; only once
		Enter("Warehouse3");
		Host.Trigger("Enter", npc.GetComponent<Collider>(), player);
		Assert.Equal("Scientist: You made it this far.", TalkText());
		Assert.True(game.UiDeactivated);
		Host.Run(8.1f);
		Assert.Equal("", TalkText());
		Assert.False(game.UiDeactivated);
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyShowedScF3"));
		Host.Trigger("Enter", npc.GetComponent<Collider>(), player);
		Assert.Equal("", TalkText());

		// the Cave quest: its talk, then the quest solved and the speed wings come down to the player
		game.SendMessage("Map");
		Host.Run(3f);
		Enter("Cave");
		Host.Trigger("Enter", questTrigger.GetComponent<Collider>(), player);
		Assert.Equal("Stranger: Help me, and these wings are yours.", TalkText());
		Host.Run(8.1f);
		Assert.Equal("questSound", LastSound());
		Assert.True(game.questCaveSolved);
		Assert.Equal(1, PlayerPrefs.GetInt("QuestCaveSolved"));
		Assert.False(questTrigger);
		Host.Run(6.5f);
		Assert.Equal(player.transform.position.y, wings.transform.position.y);

		// the Castle quest: its talk, then the quest walls go
		game.SendMessage("Map");
		Host.Run(3f);
		Enter("Castle");
		Host.Trigger("Enter", questTrigger.GetComponent<Collider>(), player);
		Assert.Equal("Stranger: Help me, and the walls will open.", TalkText());
		Host.Run(8.1f);
		Assert.True(game.questCastleSolved);
		Assert.False(questTrigger);
		Host.Run(1.5f);
		Assert.Equal("questSound2", LastSound());
		Assert.All(walls, w => Assert.False(w));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J22_FlamesFlyAndSplashShotsHurtOrHitTheShieldAndTheElecFieldComesAndGoes()
	{
		ObjectControl2 turret = null;
		GameObject wall = null, guard = null, field = null;
		content["Warehouse1"] = () =>
		{
			turret = Object2("Turret", "Turret", new Vector3(12f, 20.077f, 0.02f));
			turret.laserBeam = ShotPrefab<StoreyControl>("LaserBeam", "LaserBeam", 11);
			On(turret);
			GameObject walls = Make("Walls", "Untagged", Vector3.zero);
			wall = Make("Wall", "Untagged", new Vector3(9f, 20f, 0f), 13, walls.transform);
			wall.AddComponent<Collider>();
			wall.active = walls.active = true;
			guard = Enemy("Security", new Vector3(30f, 20f, 0f));
			field = Make("ElecDefense", "Untagged", new Vector3(-5f, 0f, -0.001f), 10);
			field.AddComponent<tk2dSpriteAnimator>();
			field.AddComponent<Collider>();
			field.AddComponent<ElecDefenseControl>();
			field.active = true;
		};
		Play(("CurrentHealth", 3), ("CurrentHealthMax", 3), ("ElecDefense", 1));
		Enter("Warehouse1");

		// an enemy shot hurts the player
		Host.Trigger("Enter", GameObject.Find("LaserBeam").GetComponent<Collider>(), player);
		Host.Run(1f);
		Assert.Equal(2, game.totalHealth);
		Assert.Equal("hitSound", LastSound());
		Assert.Null(GameObject.Find("LaserBeam"));
		Host.Run(3f);

		// the player's flame flies its four units, then is gone
		Collider flame = Shoot();
		float start = player.transform.position.x + 0.1f;
		Host.Run(1.6f);
		Assert.InRange(flame.transform.position.x, start + 3.5f, start + 4f);
		Host.Run(0.2f);
		Assert.False(flame);

		// it splashes on a wall, and on an enemy
		flame = Shoot();
		Host.Trigger("Enter", flame, wall.GetComponent<Collider>());
		Assert.Equal("splashSound", LastSound());
		Assert.Equal("splashFireAnim", flame.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Host.Run(0.6f);
		Assert.False(flame);
		flame = Shoot();
		Host.Trigger("Enter", flame, Body(guard));
		Assert.Equal("splashFireAnim", flame.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Assert.Equal("enemyHitSound", LastSound());

		// the shield up (facing the turret) brings the elec field; a shot hits the shield with its sound
		game.SendMessage("RightActivated");
		Host.Frame();
		Host.Frame();
		game.SendMessage("DownActivated");
		Host.Run(0.6f);
		Assert.True(game.defending);
		Assert.Equal(player.transform.position.x + 0.08f, field.transform.position.x, 3);
		Assert.Equal("walkEDefAnim", field.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Host.Run(3.5f);
		Host.Trigger("Enter", GameObject.Find("LaserBeam").GetComponent<Collider>(), player);
		Assert.Equal("defenseLaserSound", LastSound());
		Host.Run(0.1f);
		Assert.Null(GameObject.Find("LaserBeam"));
		Assert.Equal(2, game.totalHealth);

		// the shield down takes the field away
		game.SendMessage("UpActivated");
		Host.Frame();
		Assert.Equal(-5f, field.transform.position.x);
		Assert.Equal("idleEDefAnim", field.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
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
			foreach ((string name, float x) in new[] { ("PlatformVertical", 23.6f), ("PlatformVertical2", 25.2f) })
			{
				GameObject platform = Make(name, "Platform", new Vector3(x, 19f, 0f), 13);
				platform.AddComponent<tk2dSprite>();
				PlatformControl control = platform.AddComponent<PlatformControl>();
				control.patrolPointStart = Point(platform, "PatrolPointStart");
				control.patrolPointEnd = Point(platform, "PatrolPointEnd");
				platform.active = true;
			}
			workstation = Exit(22.6f, 20f);
			email = Make("Email", "Untagged", new Vector3(24f, 21f, -1f));
			email.AddComponent<FlipControl>();
			TextMesh page = null;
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
		Assert.Equal(0f, email.transform.position.y);

		// at the library's workstation, Up with the chip: the e-mail, page 1 of 3
		PressUpAt(workstation);
		Assert.Equal(21f, email.transform.position.y);
		Assert.Equal("accessSound", LastSound());
		Assert.True(game.UiDeactivated);
		Host.Run(0.3f);
		Assert.Equal("1/3", parts["Page"].GetComponent<TextMesh>().text);
		Assert.Equal(24f, parts["Part1"].transform.position.x);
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
		Assert.Equal(-10f, parts["NextButton"].transform.position.x);

		// LogOutButton closes it and gives the controls back
		game.SendMessage("LogOutButton");
		Assert.Equal(0f, email.transform.position.y);
		Assert.False(game.UiDeactivated);
		Assert.True(game.readWorkstation);
		Assert.Empty(Host.Errors);
	}
}
