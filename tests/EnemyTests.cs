using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	// From the menu into `level` by the message its button sends: Campaign (a new game's Prolog),
	// ContinueGame (the Sewer, without the sewer key), or a map button's level name (with the sewer key,
	// ContinueGame first opens the Map); `content` builds the level's own objects.
	internal static GameManager Enter(string level, string message, Vector3 player, Action content, params (string, int)[] prefs)
	{
		bool map = message != "Campaign" && message != "ContinueGame";
		GameManager game = Boot(map ? prefs.Append(("KeySewer", 1)).ToArray() : prefs);
		Host.Run(3f);
		if (map)
		{
			game.SendMessage("ContinueGame");
			Host.Run(3f);
			Assert.Equal("Map", Application.loadedLevelName);
		}
		return Load(game, level, () => game.SendMessage(message), player, content);
	}

	internal static GameManager Load(GameManager game, string level, Action go, Vector3 player, Action content)
	{
		Host.SceneLoaded = name =>
		{
			if (name == level) { LevelScene(player); content(); }
			else if (name == "Intro") IntroScene();
		};
		go();
		// Loaded, and started by FinishLoadingNextLevel (it writes the score on the HUD and sets Playing).
		Assert.True(RunUntil(() => Application.loadedLevelName == level && GameObject.Find("ScoreTxt").GetComponent<TextMesh>().text != ""
			&& game.gameMode == GameManager.GameMode.Playing, 10f));
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(GameManager.GameMode.Playing, game.gameMode);
		return game;
	}

	// A new game's Prolog, left through its exit (the player at the exit presses Up) into the Prolog2.
	internal static GameManager Prolog2(Action content, params (string, int)[] prefs)
	{
		GameManager game = Enter("Prolog", "Campaign", new Vector3(40f, 10f, 0f), () => Thing("Exit", "Untagged", 0).gameObject.AddComponent<ExitControl>(), prefs);
		Host.Run(3f);
		return Load(game, "Prolog2", () =>
		{
			game.SendMessage("UpActivated");
			Host.Trigger("Stay", GameObject.Find("Exit").GetComponent<Collider>(), GameObject.Find("CyberGargoyle").GetComponent<Collider>());
		}, new Vector3(23.2f, 20f, 0f), content);
	}

	// The story picture's text, which the boss levels show between the parts of a talk.
	static void IntroScene()
	{
		var text = new GameObject("DisplayText") { active = false, tag = "DisplayText" };
		text.AddComponent<IntroManager>().displayText = text.AddComponent<TextMesh>();
		text.active = true;
	}

	// What every level scene holds: the HUD (counters, level title board, health icons, boss health bar,
	// chest boards, the talk board with its speaker heads and skip button), the touch buttons, the
	// level's LevelControl and the player "CyberGargoyle".
	static void LevelScene(Vector3 at)
	{
		foreach (string name in new[] { "ScoreTxt", "PreScoreTxt", "eCardSTTxt", "ChestECardTxt", "ChestKeyTxt", "DarumaTxt", "AshtamangalaTxt" })
			Hud(name, "Untagged", h => h.scoreTxt = h.preScoreTxt = h.eCardSTTxt = h.chestECardTxt = h.chestKeyTxt = h.darumaTxt = h.ashtamangalaTxt = h.gameObject.AddComponent<TextMesh>());
		Hud("TxtBGCenter", "TxtBGCenter", h => { });
		for (int i = 1; i <= 5; i++) Hud("Health" + i, "HUDHealth" + i, h => { });
		for (int i = 1; i <= 30; i++) Hud("health" + i, "Untagged", h => { });
		foreach (string name in new[] { "ConvText", "ChestTxt", "ChestTxt2" })
		{
			var board = new GameObject(name);
			board.AddComponent<TextMesh>();
			board.AddComponent<ConvManager>();
		}
		Hud("TxtBGBoss", "TxtBGBoss", h => { });
		foreach (string name in new[] { "CancelButton", "HeadCG", "HeadG", "HeadS", "HeadP", "HeadN", "HeadGF", "HeadSF", "HeadQ" })
			Hud(name, "Untagged", h => { });
		var buttons = Add<ButtonInGameControl>("UI-Buttons");
		Add<ButtonSwitch>("Button_Up", buttons.transform);
		Add<ButtonSwitch>("Button_Down", buttons.transform);
		Add<LevelControl>("Level");
		var player = new GameObject("CyberGargoyle") { active = false, tag = "Player", layer = 10 };
		player.transform.position = at;
		player.AddComponent<tk2dSpriteAnimator>();
		player.AddComponent<Collider>();
		player.AddComponent<PlayerControl>();
		player.active = true;
	}

	// A HUD piece with its sprite wired to the HUDControl field its name uses.
	static HUDControl Hud(string name, string tag, Action<HUDControl> wire)
	{
		var go = new GameObject(name) { active = false, tag = tag };
		var hud = go.AddComponent<HUDControl>();
		hud.txtBGCenter = hud.txtBossBG = hud.headCG = hud.headBoss = hud.headNPC = hud.headQ = hud.cancelButton = go.AddComponent<tk2dSprite>();
		wire(hud);
		go.active = true;
		return hud;
	}

	// An enemy as its prefab holds it, placed at `at`: a root, the tagged object with EnemyControl, the
	// animated sprite child (theActualEnemy), and under the sprite one trigger collider per handler it
	// serves; its ground trigger stands on the ground from the start.
	internal static EnemyControl Enemy(string name, string tag, Vector3 at, params string[] handlers)
	{
		var root = new GameObject(name);
		root.transform.position = at;
		var unit = new GameObject(tag) { active = false, tag = tag };
		unit.transform.parent = root.transform;
		unit.transform.localPosition = Vector3.zero;
		var sprite = new GameObject("Sprite");
		sprite.transform.parent = unit.transform;
		sprite.transform.localPosition = Vector3.zero;
		sprite.AddComponent<tk2dSpriteAnimator>();
		foreach (string handler in handlers)
		{
			var trigger = new GameObject(handler.ToLower() + "Trigger") { tag = tag, layer = 11 };
			trigger.transform.parent = sprite.transform;
			trigger.transform.localPosition = Vector3.zero;
			trigger.AddComponent<Collider>();
			trigger.AddComponent<EnemyTrigger>().handler = handler;
		}
		var enemy = unit.AddComponent<EnemyControl>();
		enemy.platinPiece = Host.Prefab("PlatinPiece").transform;
		enemy.platinPlate = Host.Prefab("PlatinPlate").transform;
		enemy.screwer = Host.Prefab("Screwer").transform;
		enemy.bullet = Host.Prefab("Bullet").transform;
		enemy.bulletBig = Host.Prefab("BulletBig").transform;
		enemy.laserBeam = Host.Prefab("LaserBeam").transform;
		enemy.soundWave = Host.Prefab("SoundWave").transform;
		enemy.ninjaStar = Host.Prefab("NinjaStar").transform;
		enemy.fireFlame = Host.Prefab("FireFlame").transform;
		unit.active = true;
		if (handlers.Contains("Ground")) Host.Trigger("Enter", Trigger(enemy, "Ground"), Thing("Ground", "Untagged", 13));
		return enemy;
	}

	internal static Collider Trigger(EnemyControl enemy, string handler)
	{
		return enemy.transform.Cast<Transform>().First().Cast<Transform>().First(t => t.gameObject.name == handler.ToLower() + "Trigger").GetComponent<Collider>();
	}

	// The player's flame of a kind (FireFlame, IceFlame, EarthFlame), as it reaches an enemy's body.
	internal static void Burn(EnemyControl enemy, string flame)
	{
		GameObject shot = GameObject.Find(flame) ?? Thing(flame, flame, 10).gameObject;
		Host.Trigger("Enter", Trigger(enemy, "Body"), shot.GetComponent<Collider>());
	}

	internal static Collider Thing(string name, string tag, int layer)
	{
		var go = new GameObject(name) { tag = tag, layer = layer };
		return go.AddComponent<Collider>();
	}

	internal static bool RunUntil(Func<bool> done, float seconds)
	{
		for (int i = (int)(seconds / 0.02f); i > 0 && !done(); i--) Host.Frame();
		return done();
	}

	internal static string Clip(EnemyControl enemy) { return enemy.theActualEnemy.GetComponent<tk2dSpriteAnimator>().CurrentClip.name; }

	[Fact]
	public void J15_ARoudyPatrolsTurnsAtTheEdgeAndAttacksATankShootsFireKillsTheFifthRoudyForItsPlatinPiece()
	{
		EnemyControl tank = null;
		var roudies = new EnemyControl[5];
		GameManager game = Enter("Prolog", "Campaign", new Vector3(0.6f, 10f, 0f), () =>
		{
			for (int i = 0; i < 5; i++) roudies[i] = Enemy("Roudy" + i, "Roudy", new Vector3(1.2f + 4f * i, 10f, 0f), "Body", "Attack", "WallEdge");
			tank = Enemy("Tank1", "Tank", new Vector3(30f, 10f, 0f), "Range", "Ground");
		});
		Collider player = GameObject.Find("CyberGargoyle").GetComponent<Collider>();
		Transform roudy = roudies[0].theActualEnemy;

		// Patrol: it walks to its left end, and the move's oncomplete sends it back.
		Assert.Equal(roudies[0].leftFlip, roudy.eulerAngles);
		Assert.True(RunUntil(() => roudy.position.x <= 0f, 8f));
		Host.Run(1f);
		Assert.True(roudy.position.x > 0.2f);
		Assert.Equal(roudies[0].rightFlip, roudy.eulerAngles);
		Assert.Equal("walkAnim", roudy.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);

		// A wall edge turns it round.
		float x = roudy.position.x;
		Host.Trigger("Enter", Trigger(roudies[0], "WallEdge"), Thing("Edge", "Untagged", 13));
		Host.Run(0.5f);
		Assert.Equal(roudies[0].leftFlip, roudy.eulerAngles);
		Assert.True(roudy.position.x < x);

		// The tank fires a bullet at the player in its range.
		Host.Trigger("Enter", Trigger(tank, "Range"), player);
		Host.Run(0.6f);
		Assert.NotNull(GameObject.Find("Bullet(Clone)"));

		// The player in its attack range is hit and pushed back.
		float playerX = game.playerCurrentPosition.x;
		Host.Trigger("Enter", Trigger(roudies[0], "Attack"), player);
		Host.Run(1f);
		Assert.Equal(4, game.totalHealth);
		Assert.NotEqual(playerX, game.playerCurrentPosition.x);

		// Fire: two flames each; the first hurts, the second kills; the fifth Roudy of the Prolog leaves a platin piece.
		Vector3 last = Vector3.zero;
		foreach (EnemyControl enemy in roudies)
		{
			Host.Run(0.6f);
			Burn(enemy, "FireFlame");
			Host.Run(0.2f);
			Assert.Equal("hitAnim", enemy.theActualEnemy.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
			Host.Run(0.4f);
			Burn(enemy, "FireFlame");
			Host.Run(0.3f);
			Assert.Equal("deathAnim", enemy.theActualEnemy.GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
			last = enemy.theActualEnemy.position;
			Host.Run(0.5f);
			Assert.True(enemy == null);
		}
		Vector3 piece = GameObject.Find("PlatinPiece(Clone)").transform.position;
		Assert.InRange(piece.x, last.x - 0.2f, last.x + 0.2f);
		Assert.Equal(last.y, piece.y);
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(Transform)), t => t.name == "PlatinPiece(Clone)");
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J15_UpgradedFireKillsAtOnceIceFreezesEarthPushesBackOrShattersTheFrozenTheSewerGuardDropsTheKey()
	{
		EnemyControl burnt = null, frozen = null, shattered = null, pushed = null, guard = null;
		GameObject key = null;
		GameManager game = Enter("Sewer", "ContinueGame", new Vector3(25f, 11.2f, 0f), () =>
		{
			burnt = Enemy("Roudy1", "Roudy", new Vector3(10f, 11.2f, 0f), "Body", "Ground");
			frozen = Enemy("Roudy2", "Roudy", new Vector3(14f, 11.2f, 0f), "Body", "Ground");
			shattered = Enemy("Roudy3", "Roudy", new Vector3(18f, 11.2f, 0f), "Body", "Ground");
			pushed = Enemy("Roudy4", "Roudy", new Vector3(22f, 11.2f, 0f), "Body", "Ground");
			guard = Enemy("Security1", "Security", new Vector3(30f, 11.2f, 0f), "Body");
			key = Add<ObjectControl>("SewerKey").gameObject;
		}, ("FireFlameUp", 1));
		Action<EnemyControl, string> flame = Burn;

		flame(burnt, "FireFlame");
		flame(frozen, "IceFlame");
		flame(shattered, "IceFlame");
		float x = pushed.theActualEnemy.position.x;
		flame(pushed, "EarthFlame");
		Host.Run(0.4f);
		Assert.Equal("deathAnim", Clip(burnt));
		Assert.Equal("icyAnim", Clip(frozen));
		Assert.InRange(pushed.theActualEnemy.position.x, x - 0.5f, x - 0.45f);
		flame(frozen, "FireFlame");
		flame(shattered, "EarthFlame");
		Host.Run(0.6f);
		Assert.True(burnt == null);
		Assert.True(shattered == null);
		Assert.Equal("icyAnim", Clip(frozen));
		Host.Run(5f);
		Assert.NotEqual("icyAnim", Clip(frozen));
		Assert.True(pushed != null && frozen != null);

		flame(guard, "FireFlame");
		Host.Run(0.6f);
		Vector3 fell = guard.theActualEnemy.position;
		flame(guard, "FireFlame");
		Host.Run(1f);
		Assert.True(guard == null);
		Assert.InRange(key.transform.position.x, fell.x - 0.2f, fell.x + 0.2f);
		Assert.Equal(fell.y, key.transform.position.y);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J16_SiloRocketsFlyInTwoWaves()
	{
		var rockets = new Transform[9];
		GameManager game = Enter("WaterBoss", "WaterBoss", new Vector3(24f, 20f, 0f), () =>
		{
			for (int i = 1; i <= 8; i++)
			{
				var silo = new GameObject("Silo" + i);
				silo.AddComponent<tk2dSpriteAnimator>();
				silo.AddComponent<ObjectControlAnim>();
				var rocket = new GameObject("Rocket" + i) { active = false, tag = "Rocket" };
				rocket.AddComponent<tk2dSpriteAnimator>();
				var flight = rocket.AddComponent<StoreyControl2>();
				flight.patrolPointStart = new GameObject("RocketStart" + i).transform;
				flight.patrolPointStart.position = new Vector3(22f + 0.5f * i, 19.6f, 0f);
				flight.patrolPointEnd = new GameObject("RocketEnd" + i).transform;
				flight.patrolPointEnd.position = new Vector3(22f + 0.5f * i, 23.6f, 0f);
				rocket.transform.position = flight.patrolPointStart.position;
				rocket.active = true;
				rockets[i] = rocket.transform;
			}
		});
		game.currentBossHealth = 2;  // the seahorse's health when it calls the silos
		game.Silo();
		Host.Run(0.5f);
		Func<int, bool> flying = i => rockets[i].position.y > 19.7f;
		Assert.All(new[] { 1, 3, 5, 7 }, i => Assert.True(flying(i)));
		Assert.All(new[] { 2, 4, 6, 8 }, i => Assert.False(flying(i)));
		Host.Run(2f);
		Assert.All(new[] { 2, 4, 6, 8 }, i => Assert.True(flying(i)));
		Assert.All(new[] { 1, 3, 5, 7 }, i => Assert.Equal(19.6f, rockets[i].position.y));  // back at the start for the next launch
		Assert.Equal("walkRocketAnim", rockets[2].GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Assert.Equal("openAnim", GameObject.Find("Silo2").GetComponent<tk2dSpriteAnimator>().CurrentClip.name);
		Assert.Empty(Host.Errors);
	}

	// Each boss level as the scene holds it: the boss (and its helpers) and the special item it leaves.
	// The player starts on the arena floor, in the castle below it on the rising platform.
	static readonly Dictionary<string, Action> bossScenes = new Dictionary<string, Action>
	{
		["CaveBoss"] = () =>
		{
			Enemy("BossGargoyle", "BossGargoyle", new Vector3(24.9f, 20f, 0f), "Body");
			for (int i = 1; i <= 5; i++) Add<ObjectControl>("CaveLightBeam" + i);
			var wall = new GameObject("DestroyWall") { tag = "DestroyWall" };
			wall.AddComponent<tk2dSpriteAnimator>();
			wall.AddComponent<ObjectControlAnim>();
		},
		["Warehouse2Boss"] = () =>
		{
			Enemy("BossTank", "BossTank", new Vector3(25.4f, 20f, 0f), "Body");
			Enemy("BossScientist", "BossScientist", new Vector3(24.6f, 20f, 0f), "Body");
			for (int i = 1; i <= 5; i++) Enemy("FlybotRaptor" + i, "FlybotR", new Vector3(27f, 20f + 0.2f * i, 0f), "Body");
			Add<ObjectControl>("Map");
			Dome();
		},
		["LabBoss"] = () =>
		{
			Enemy("BossPolice", "BossPolice", new Vector3(24.5f, 19.98f, 0f), "Body");
			for (int i = 1; i <= 3; i++) Add<FlipControl>("PoliceDef" + i);
			for (int i = 1; i <= 9; i++) Enemy("Dog" + i, "Dog", new Vector3(21.5f, 19.98f, 0f), "Body");
			for (int i = 1; i <= 12; i++) Enemy("FlybotTransporter" + i, "FlybotT", new Vector3(28f + 0.3f * i, 21f, 0f), "Body");
			for (int i = 1; i <= 12; i++) Enemy("Tank" + i, "Tank2", new Vector3(28f + 0.3f * i, 20.9f, 0f), "Body");
			Add<ObjectControl>("ElecDefense");
		},
		["WaterBoss"] = () =>
		{
			Enemy("BossSeahorse", "BossSeahorse", new Vector3(25.8f, 20.5f, 0f), "Body");
			Enemy("BossScientist", "BossScientist", new Vector3(22.8f, 20f, 0f), "Body");
			Add<ObjectControl>("BackDefense");
		},
		["CastleBoss"] = () =>
		{
			Enemy("BossNinja", "BossNinja", new Vector3(24.9f, 19.98f, 0f), "Body");
			Enemy("BossBat", "BossBat", new Vector3(15f, 20.4f, 0f), "Body");
			for (int i = 1; i <= 15; i++) Enemy("Bat" + i, "Bat", new Vector3(15f, 20f, 0f), "Body");
			for (int i = 1; i <= 10; i++) Switchable<ObjectControl2>("FireHoleBoss" + i, new Vector3(22.4f + 0.4f * i, 19.6f, 0f), (o, closed, open) => { o.closed = closed; o.open = open; o.groundFlame = Host.Prefab("GroundFlame").transform; });
			foreach (string name in new[] { "PlatformVertical", "PlatformVertical2" })
			{
				var platform = new GameObject(name) { active = false };
				platform.transform.position = new Vector3(name == "PlatformVertical" ? 23.6f : 24.8f, 18f, 0f);
				platform.AddComponent<tk2dSprite>();
				var control = platform.AddComponent<PlatformControl>();
				control.patrolPointStart = Add<Patrolpoint>(name + "Start").transform;
				control.patrolPointEnd = Add<Patrolpoint>(name + "End").transform;
				platform.active = true;
			}
			Add<ObjectControl>("Chip");
		},
		["SkyShipBoss"] = () =>
		{
			Enemy("BossScientist", "BossScientist", new Vector3(24.2f, 20f, 0f), "Body");
			Enemy("FlybotColossus", "FlybotC", new Vector3(15f, 20.3f, 0f), "Body");
			for (int i = 1; i <= 9; i++) Enemy("FlybotRaptor" + i, "FlybotR", new Vector3(28f, 20f + 0.1f * i, 0f), "Body");
			for (int i = 1; i <= 5; i++) Enemy("FlybotDef" + i, "FlybotR", new Vector3(15f, 21f, 0f), "Body");
			foreach (string side in new[] { "L", "R" })
				for (int i = 1; i <= 4; i++)
				{
					var laser = new GameObject("LaserBeam" + side + i) { active = false, tag = "LaserBeam2" };
					laser.transform.position = new Vector3(side == "L" ? 20f : 28f, 19.8f + 0.4f * i, 0f);
					laser.AddComponent<tk2dSprite>();
					var shot = laser.AddComponent<StoreyControl>();
					shot.patrolPointStart = Add<Patrolpoint>("LaserStart" + side + i).transform;
					shot.patrolPointEnd = Add<Patrolpoint>("LaserEnd" + side + i).transform;
					shot.patrolPointEnd.position = new Vector3(side == "L" ? 28f : 20f, 19.8f + 0.4f * i, 0f);
					laser.active = true;
				}
			Add<FlipControl>("RaptorSpawnAnim");
			Add<FlipControl>("LabPlatform");
			Dome().gameObject.AddComponent<Collider>();
			Add<ObjectControl>("EGenerator");
		},
		["SkyTowerBoss"] = () =>
		{
			Enemy("BossGargoyle", "BossGargoyle", new Vector3(24.9f, 20.04f, 0f), "Body");
			Add<ObjectControl>("PowerOfVolition");
		},
	};

	static ObjectControl2 Dome()
	{
		return Switchable<ObjectControl2>("DefenseDome", new Vector3(24.2f, 20f, 0f), (o, closed, open) => { o.closed = closed; o.open = open; });
	}

	// A scene object whose component shows one of two children, "closed" and "open".
	static T Switchable<T>(string name, Vector3 at, Action<T, GameObject, GameObject> wire) where T : Component
	{
		var go = new GameObject(name) { active = false };
		go.transform.position = at;
		var control = go.AddComponent<T>();
		var closed = new GameObject(name + "Closed");
		closed.transform.parent = go.transform;
		var open = new GameObject(name + "Open");
		open.transform.parent = go.transform;
		wire(control, closed, open);
		go.active = true;
		return control;
	}

	// The player's weapon for each foe: the scientist's rainbow shield lets only ice through and earth
	// then breaks the ice (on the sky ship once its defense dome is broken by earth); earth for the
	// colossus; fire for the rest.
	static string Flame(EnemyControl foe)
	{
		if (foe.tag == "BossScientist")
		{
			if (GameManager.Instance.currentLevel == "SkyShipBoss" && GameObject.Find("DefenseDome")) return null;
			return Clip(foe) == "icyAnim" ? "EarthFlame" : "IceFlame";
		}
		return foe.tag == "FlybotC" ? "EarthFlame" : "FireFlame";
	}

	static float X(string name) { return GameObject.Find(name).GetComponentInChildren<Transform>().position.x; }
	static float SpriteX(string name) { return GameObject.Find(name).GetComponentInChildren<EnemyControl>().theActualEnemy.position.x; }

	// What each fight's GameManager scripts are seen to do on the way.
	static readonly Dictionary<string, (string name, Func<bool> seen)[]> bossScripts = new Dictionary<string, (string, Func<bool>)[]>
	{
		["LabBoss"] = new (string, Func<bool>)[]
		{
			("police shield up (PoliceShield)", () => X("PoliceDef3") > 20f),
			("dogs run in (PoliceSupport)", () => Clip(GameObject.Find("Dog1").GetComponentInChildren<EnemyControl>()) == "walkAnim"),
			("tanks fly in (PoliceSupport)", () => SpriteX("Tank1") < 28f),
			("police shield down (PoliceSupportEnd)", () => X("PoliceDef1") == 13f),
		},
		["SkyShipBoss"] = new (string, Func<bool>)[]
		{
			("the defense dome breaks (MoveScientistColossus)", () => GameObject.Find("DefenseDome") == null),
			("the colossus falls", () => GameManager.Instance.flybotCDefeated),
		},
		["CastleBoss"] = new (string, Func<bool>)[]
		{
			("fire holes burn (FireHoleStart)", () => GameObject.Find("GroundFlame(Clone)") != null),
			("the boss bat calls bats (SpawnBats)", () => SpriteX("Bat7") > 20f),
			("the boss bat divides (DivideBossBat)", () => GameManager.Instance.dividedBats && SpriteX("Bat15") > 20f),
		},
	};

	[Theory]
	[InlineData("CaveBoss", "GaM2", "BossGargoyle", "bossGargoyle2Defeated", true, 25000, null)]
	[InlineData("SkyTowerBoss", "GaM3", "BossGargoyle", "bossGargoyle3Defeated", true, 40000, "PowerOfVolition")]
	[InlineData("LabBoss", "P", "BossPolice", "bossPoliceDefeated", true, 35000, "ElecDefense")]
	[InlineData("WaterBoss", "ScM2", "BossSeahorse", "bossSeahorseDefeated", true, 37000, "BackDefense")]
	[InlineData("CastleBoss", "N", "BossNinja", "bossNinjaDefeated", false, 50000, "Chip")]
	[InlineData("SkyShipBoss", "ScM3", "BossScientist", "bossScientistDefeated", true, 45000, "EGenerator")]
	[InlineData("Warehouse2Boss", "ScM1", "BossTank", "bossTankDefeated", true, 30000, "Map")]
	public void J16_EachBossFightsAfterItsTalkAndBeatenSavesItsFlagAndScoreAndLeavesItsItem(string level, string talkName, string boss, string flag, bool saved, int score, string item)
	{
		GameManager game = Enter(level, level, new Vector3(23.2f, level == "CastleBoss" ? 17.6f : 20f, 0f), bossScenes[level]);
		int before = game.totalScore;
		Func<bool> playerActs = () => game.gameMode == GameManager.GameMode.Playing && !game.UiDeactivated;
		Assert.True(RunUntil(() => GameObject.Find("ConvText").GetComponent<TextMesh>().text != "", 10f));
		Assert.StartsWith("idle", Clip(GameObject.Find(boss).GetComponentInChildren<EnemyControl>()));
		Assert.True(RunUntil(playerActs, 150f));
		EnemyControl enemy = GameObject.Find(boss).GetComponentInChildren<EnemyControl>();
		Vector3 fell = enemy.theActualEnemy.position;
		Host.Run(0.5f);
		Assert.NotEqual(fell, enemy.theActualEnemy.position);

		// The player fires at every foe (and the defense dome) whenever the game lets them act.
		Func<bool> defeated = () => (bool)typeof(GameManager).GetField(flag).GetValue(game);
		var scripts = bossScripts.GetValueOrDefault(level, new (string, Func<bool>)[0]);
		var seen = new HashSet<string>();
		for (int i = 0; i < 1500 && !defeated(); i++)
		{
			foreach ((string name, Func<bool> happened) in scripts) if (happened()) seen.Add(name);
			if (playerActs())
			{
				foreach (EnemyControl foe in UnityEngine.Object.FindObjectsOfType(typeof(EnemyControl)).Cast<EnemyControl>())
					if (foe.theActualEnemy.Cast<Transform>().Any(t => t.name == "bodyTrigger") && Flame(foe) != null) Burn(foe, Flame(foe));
				// The dome takes earth, between the scientist's typing (see the report: a hit while he starts
				// or ends typing leaves him typing for good, and he can no longer be hit).
				GameObject dome = GameObject.Find("DefenseDome");
				if (level == "SkyShipBoss" && dome && !Clip(enemy).StartsWith("special"))
					Host.Trigger("Enter", dome.GetComponent<Collider>(), (GameObject.Find("EarthFlame") ?? Thing("EarthFlame", "EarthFlame", 10).gameObject).GetComponent<Collider>());
			}
			for (int frame = 0; frame < 15; frame++)
			{
				if (enemy != null && !defeated()) fell = enemy.theActualEnemy.position;
				Host.Frame();
			}
		}
		Host.Run(1.5f);
		Assert.True(defeated());
		Assert.Equal(scripts.Select(script => script.Item1).OrderBy(name => name), seen.OrderBy(name => name));
		Assert.Equal(saved ? 1 : 0, PlayerPrefs.GetInt(char.ToUpper(flag[0]) + flag.Substring(1)));
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyShowed" + talkName));
		Assert.Equal(score, game.totalScore - before);
		if (item != null) Assert.InRange((GameObject.Find(item).transform.position - new Vector3(fell.x, fell.y, 0f)).magnitude, 0f, 0.5f);
		Assert.Empty(Host.Errors);
	}
}
