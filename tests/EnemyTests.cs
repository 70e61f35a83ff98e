using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Boot;
using static LevelScene;

public class EnemyTests : GameTest
{
	// From the menu into `level` by the message its button sends: Campaign (a new game's Prolog),
	// ContinueGame (the Sewer, without the sewer key), or a map button's level name (with the sewer key,
	// ContinueGame first opens the Map); `content` builds the level's own objects.
	internal static GameManager Enter(string level, string message, Vector3 player, Action content, params (string, int)[] prefs)
	{
		// Any message other than these two is a map button's level name, so the game boots with
		// the sewer key and goes through the Map first.
		bool map = message != "Campaign" && message != "ContinueGame";
		// The sewer key is appended after the caller's prefs, and Boot sets them in order, so it
		// overrides any KeySewer the caller passed.
		GameManager game = Boot(map ? prefs.Append(("KeySewer", 1)).ToArray() : prefs);
		Host.Run(3f);
		if (map)
		{
			game.SendMessage("ContinueGame");
			Host.Run(3f);
			Assert.Equal("Map", Application.loadedLevelName);
		}
		// Here the level message is sent from the Map (or the menu), and the scene hook built in
		// Load places the player and the level's objects.
		return Load(game, level, () => game.SendMessage(message), player, content);
	}

	internal static GameManager Load(GameManager game, string level, Action go, Vector3 player, Action content)
	{
		// The hook is set before `go` runs, so it is in place when the scene loads. It stays on
		// Host until replaced; a later Load, as the CastleBoss rerun does, sets its own.
		Host.SceneLoaded = name =>
		{
			if (name == level) { Level(player); content(); }
			else if (name == "Intro") Scene(name);
		};
		go();
		// Loaded, its HUD showing the score, and Playing.
		RunUntil(() => Application.loadedLevelName == level && Txt("ScoreTxt") != "" && game.gameMode == GameManager.GameMode.Playing);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(GameManager.GameMode.Playing, game.gameMode);
		return game;
	}

	// A new game's Prolog, left through its exit (the player at the exit presses Up) into the Prolog2.
	internal static GameManager Prolog2(Action content, params (string, int)[] prefs)
	{
		GameManager game = Enter("Prolog", "Campaign", new Vector3(40f, 10f, 0f), () => Exit(0f, 0f), prefs);
		RunUntil(() => game.allowMapExitTrigger);  // the exits answer once the level's title has gone
		return Load(game, "Prolog2", () =>
		{
			game.SendMessage("UpActivated");
			// Up is sent before the Stay, so the exit sees the player inside it with Up already
			// pressed.
			Host.Trigger("Stay", Touching(Find("Exit")), Touching(Find("CyberGargoyle")));
		}, new Vector3(23.2f, 20f, 0f), content);
	}

	// The player's flame of a kind (FireFlame, IceFlame, EarthFlame), as it reaches an enemy's body (or the dome).
	static Collider Shot(string flame) { return Touching(Find(flame) ?? Thing(flame, flame, 10).gameObject); }
	/// <summary>
	/// The flame enters the enemy's body trigger, as a flame hitting it would.
	/// </summary>
	static void Burn(EnemyControl enemy, string flame) { Host.Trigger("Enter", Trigger(enemy, "Body"), Shot(flame)); }

	internal static string Clip(EnemyControl enemy) { return Anim(enemy.theActualEnemy); }

	[Fact]
	public void J15_ARoudyPatrolsTurnsAtTheEdgeAndAttacksATankShootsFireKillsTheFifthRoudyForItsPlatinPiece()
	{
		EnemyControl tank = null;
		var roudies = new EnemyControl[5];
		GameManager game = Enter("Prolog", "Campaign", new Vector3(0.6f, 10f, 0f), () =>
		{
			// The Roudies stand 4 units apart from x 1.2, so Roudy0 starts next to the player at
			// 0.6.
			for (int i = 0; i < 5; i++) roudies[i] = Enemy("Roudy" + i, "Roudy", new Vector3(1.2f + 4f * i, 10f, 0f), "Body", "Attack", "WallEdge");
			tank = Enemy("Tank1", "Tank", new Vector3(30f, 10f, 0f), "Range", "Ground");
		});
		Collider player = Touching(Find("CyberGargoyle"));
		Transform roudy = roudies[0].theActualEnemy;

		// Patrol: it walks to its left end, and the move's oncomplete sends it back.
		Assert.Equal(roudies[0].leftFlip, roudy.eulerAngles);
		// Walking left, it must reach x 0 within 8 s; one second later it has turned and is back
		// past 0.2.
		RunUntil(() => roudy.position.x <= 0f, 8f);
		Host.Run(1f);
		Assert.True(roudy.position.x > 0.2f);
		Assert.Equal(roudies[0].rightFlip, roudy.eulerAngles);
		Assert.Equal("walkAnim", Anim(roudy));

		// A wall edge turns it round.
		float x = roudy.position.x;
		// Layer 13 is the layer the ground triggers use too (LevelScene.Enemy).
		Host.Trigger("Enter", Trigger(roudies[0], "WallEdge"), Thing("Edge", "Untagged", 13));
		Host.Run(0.5f);
		Assert.Equal(roudies[0].leftFlip, roudy.eulerAngles);
		Assert.True(roudy.position.x < x);

		// A pause holds it where it is; it walks on after.
		game.SendMessage("PauseActivated");
		Host.Frame();
		Assert.Equal(GameManager.GameMode.Paused, game.gameMode);
		x = roudy.position.x;
		Host.Run(0.5f);
		// Exact equality holds because no paused frame moves it at all.
		Assert.Equal(x, roudy.position.x);
		game.hudManager.pauseMenu.SendMessage("No");
		RunUntil(() => roudy.position.x != x, 4f);

		// The tank fires a bullet at the player in its range.
		Host.Trigger("Enter", Trigger(tank, "Range"), player);
		Host.Run(0.6f);
		Assert.NotNull(Find("Bullet(Clone)"));

		// A swing misses the player who left its attack range before it ended; it lands on one who stayed, and pushes back.
		Host.Trigger("Enter", Trigger(roudies[1], "Attack"), player);
		Host.Run(0.2f);
		Host.Trigger("Exit", Trigger(roudies[1], "Attack"), player);
		Host.Run(1f);
		Assert.Equal(5, game.totalHealth);
		float playerX = game.playerCurrentPosition.x;
		Host.Trigger("Enter", Trigger(roudies[0], "Attack"), player);
		Host.Run(1f);
		Assert.Equal(4, game.totalHealth);
		Assert.NotEqual(playerX, game.playerCurrentPosition.x);

		// Fire: two flames each; the first hurts, the second kills; the fifth Roudy of the Prolog leaves a platin piece.
		Vector3 last = Vector3.zero;
		// Each Roudy waits 0.6 s, takes a flame, is in its hit clip 0.2 s later, and takes the
		// second 0.4 s after that.
		foreach (EnemyControl enemy in roudies)
		{
			Host.Run(0.6f);
			Burn(enemy, "FireFlame");
			Host.Run(0.2f);
			Assert.Equal("hitAnim", Clip(enemy));
			Host.Run(0.4f);
			Burn(enemy, "FireFlame");
			Host.Run(0.3f);
			Assert.Equal("deathAnim", Clip(enemy));
			// Only the last pass's position survives the loop, so the piece is checked against the
			// fifth Roudy.
			last = enemy.theActualEnemy.position;
			Host.Run(0.5f);
			// Unity's == treats a destroyed component as null, so this holds once the enemy is
			// gone.
			Assert.True(enemy == null);
		}
		Vector3 piece = Find("PlatinPiece(Clone)").transform.position;
		Assert.InRange(piece.x, last.x - 0.2f, last.x + 0.2f);
		Assert.Equal(last.y, piece.y);
		// Exactly one piece among all five kills.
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
		// Earth pushes it left by 0.45 to 0.5 units within 0.4 s.
		Assert.InRange(pushed.theActualEnemy.position.x, x - 0.5f, x - 0.45f);
		// Fire on a frozen Roudy neither kills nor thaws it, while earth shatters one.
		flame(frozen, "FireFlame");
		flame(shattered, "EarthFlame");
		Host.Run(0.6f);
		Assert.True(burnt == null);
		Assert.True(shattered == null);
		Assert.Equal("icyAnim", Clip(frozen));
		// The ice wears off within 5 s more, and neither the pushed nor the thawed Roudy has died.
		Host.Run(5f);
		Assert.NotEqual("icyAnim", Clip(frozen));
		Assert.True(pushed != null && frozen != null);

		flame(guard, "FireFlame");
		Host.Run(0.6f);
		// Taken 0.6 s after the first flame, where the key is expected to appear.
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
		// Nine slots so the indices match the names Silo1 to Silo8; slot 0 stays empty.
		var rockets = new Transform[9];
		GameManager game = Enter("WaterBoss", "WaterBoss", new Vector3(24f, 20f, 0f), () =>
		{
			for (int i = 1; i <= 8; i++)
			{
				var silo = new GameObject("Silo" + i);
				silo.AddComponent<tk2dSpriteAnimator>();
				silo.AddComponent<ObjectControlAnim>();
				// The rocket stays inactive until its patrol points are wired, so its components
				// only wake once the points are set.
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
		// Flying means more than 0.1 above the start height of 19.6.
		Func<int, bool> flying = i => rockets[i].position.y > 19.7f;
		// Odd rockets make the first wave and even ones follow within 2 more seconds.
		Assert.All(new[] { 1, 3, 5, 7 }, i => Assert.True(flying(i)));
		Assert.All(new[] { 2, 4, 6, 8 }, i => Assert.False(flying(i)));
		Host.Run(2f);
		Assert.All(new[] { 2, 4, 6, 8 }, i => Assert.True(flying(i)));
		Assert.All(new[] { 1, 3, 5, 7 }, i => Assert.Equal(19.6f, rockets[i].position.y));  // back at the start for the next launch
		Assert.Equal("walkRocketAnim", Anim(rockets[2]));
		Assert.Equal("openAnim", Anim(Find("Silo2")));
		Assert.Empty(Host.Errors);
	}

	// Each boss level as the scene holds it: the boss (and its helpers) and the special item it leaves.
	// The player starts on the arena floor, in the castle below it on the rising platform.
	internal static readonly Dictionary<string, Action> bossScenes = new Dictionary<string, Action>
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
			for (int i = 1; i <= 10; i++) Object2("FireHoleBoss" + i, "Untagged", new Vector3(22.4f + 0.4f * i, 19.6f, 0f), o => o.groundFlame = Host.Prefab("GroundFlame").transform);
			Platform("PlatformVertical", new Vector3(23.6f, 18f, 0f));
			Platform("PlatformVertical2", new Vector3(24.8f, 18f, 0f));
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
					// Inactive with the LaserBeam2 tag until its start and end points are wired.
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
			Dome();
			Add<ObjectControl>("EGenerator");
		},
		["SkyTowerBoss"] = () =>
		{
			Enemy("BossGargoyle", "BossGargoyle", new Vector3(24.9f, 20.04f, 0f), "Body");
			Add<ObjectControl>("PowerOfVolition");
		},
	};

	static ObjectControl2 Dome() { return Object2("DefenseDome", "Untagged", new Vector3(24.2f, 20f, 0f)); }

	// The player's weapon for each foe: the scientist's rainbow shield lets only ice through and earth
	// then breaks the ice (on the sky ship once its defense dome is broken by earth); earth for the
	// colossus; fire for the rest.
	static string Flame(EnemyControl foe)
	{
		if (foe.tag == "BossScientist")
		{
			// While the dome stands on the sky ship, the scientist gets no flame at all; null
			// makes the loop skip him.
			if (GameManager.Instance.currentLevel == "SkyShipBoss" && Find("DefenseDome")) return null;
			return Clip(foe) == "icyAnim" ? "EarthFlame" : "IceFlame";
		}
		return foe.tag == "FlybotC" ? "EarthFlame" : "FireFlame";
	}

	/// <summary>
	/// The x of the enemy sprite under the named root, not of the root itself.
	/// </summary>
	static float SpriteX(string name) { return Find(name).GetComponentInChildren<EnemyControl>().theActualEnemy.position.x; }

	// What each fight's GameManager scripts are seen to do on the way.
	static readonly Dictionary<string, (string name, Func<bool> seen)[]> bossScripts = new Dictionary<string, (string, Func<bool>)[]>
	{
		// The names feed a set that is compared against this list, so they must be distinct within
		// a level.
		["LabBoss"] = new (string, Func<bool>)[]
		{
			("police shield up (PoliceShield)", () => X("PoliceDef3") > 20f),
			("dogs run in (PoliceSupport)", () => Clip(Find("Dog1").GetComponentInChildren<EnemyControl>()) == "walkAnim"),
			("tanks fly in (PoliceSupport)", () => SpriteX("Tank1") < 28f),
			("police shield down (PoliceSupportEnd)", () => X("PoliceDef1") == 13f),
		},
		["SkyShipBoss"] = new (string, Func<bool>)[]
		{
			("the defense dome breaks (MoveScientistColossus)", () => Find("DefenseDome") == null),
			("the colossus falls", () => GameManager.Instance.flybotCDefeated),
		},
		["CastleBoss"] = new (string, Func<bool>)[]
		{
			("fire holes burn (FireHoleStart)", () => Find("GroundFlame(Clone)") != null),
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
		// CastleBoss starts the player lower, on the rising platform in the castle.
		GameManager game = Enter(level, level, new Vector3(23.2f, level == "CastleBoss" ? 17.6f : 20f, 0f), bossScenes[level]);
		int before = game.totalScore;
		Func<bool> playerActs = () => game.gameMode == GameManager.GameMode.Playing && !game.UiDeactivated;
		RunUntil(() => Txt("ConvText") != "");
		// During the talk the boss plays an idle clip; the fight begins when the player can act
		// again, at most 150 s later.
		Assert.StartsWith("idle", Clip(Find(boss).GetComponentInChildren<EnemyControl>()));
		RunUntil(playerActs, 150f);
		EnemyControl enemy = Find(boss).GetComponentInChildren<EnemyControl>();
		Vector3 fell = enemy.theActualEnemy.position;
		Host.Run(0.5f);
		// A boss that has moved within 0.5 s of the talk ending shows the fight has started.
		Assert.NotEqual(fell, enemy.theActualEnemy.position);

		// The player fires at every foe (and the defense dome) whenever the game lets them act.
		Func<bool> defeated = () => (bool)typeof(GameManager).GetField(flag).GetValue(game);
		var scripts = bossScripts.GetValueOrDefault(level, new (string, Func<bool>)[0]);
		var seen = new HashSet<string>();
		// At most 1500 rounds of 15 frames: 22500 frames, 450 s of game time at 0.02 s a frame.
		for (int i = 0; i < 1500 && !defeated(); i++)
		{
			foreach ((string name, Func<bool> happened) in scripts) if (happened()) seen.Add(name);
			if (playerActs())
			{
				foreach (EnemyControl foe in UnityEngine.Object.FindObjectsOfType(typeof(EnemyControl)).Cast<EnemyControl>())
					if (foe.theActualEnemy.Cast<Transform>().Any(t => t.name == "bodyTrigger") && Flame(foe) != null) Burn(foe, Flame(foe));
				// The dome takes earth, between the scientist's typing (see the report: a hit while he starts
				// or ends typing leaves him typing for good, and he can no longer be hit).
				GameObject dome = Find("DefenseDome");
				if (level == "SkyShipBoss" && dome && !Clip(enemy).StartsWith("special"))
					Host.Trigger("Enter", Touching(dome), Shot("EarthFlame"));
			}
			for (int frame = 0; frame < 15; frame++)
			{
				// The position is tracked until the boss is destroyed or the flag is set, so
				// `fell` keeps the last place it stood.
				if (enemy != null && !defeated()) fell = enemy.theActualEnemy.position;
				Host.Frame();
			}
		}
		// 1.5 s is allowed for the item, the score and the saved flag after the flag turns true.
		Host.Run(1.5f);
		Assert.True(defeated());
		Assert.Equal(scripts.Select(script => script.Item1).OrderBy(name => name), seen.OrderBy(name => name));
		// The saved key is the field name with its first letter raised: bossTankDefeated becomes
		// BossTankDefeated. CastleBoss must leave it at 0.
		Assert.Equal(saved ? 1 : 0, PlayerPrefs.GetInt(char.ToUpper(flag[0]) + flag.Substring(1)));
		// For example AlreadyShowedGaM2 for the CaveBoss talk.
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyShowed" + talkName));
		Assert.Equal(score, game.totalScore - before);
		// Only x and y are compared; the item must lie within 0.5 of where the boss fell.
		if (item != null) Assert.InRange((Find(item).transform.position - new Vector3(fell.x, fell.y, 0f)).magnitude, 0f, 0.5f);
		Assert.Empty(Host.Errors);
		if (level != "CastleBoss") return;

		// Back in CastleBoss after the fight, the ninja's talk ends as the other boss talks do, not in the ending.
		game.SendMessage("Map");
		Host.Run(3f);
		// The level is entered again by its own message, with the same scene objects rebuilt.
		Load(game, level, () => game.SendMessage(level), new Vector3(23.2f, 17.6f, 0f), bossScenes[level]);
		RunUntil(() => Txt("ConvText") != "");
		RunUntil(() => Txt("ConvText") == "");
		Host.Run(3f);
		Assert.NotEqual(5, game.showTxtPic);
		Assert.Equal((level, false), (Application.loadedLevelName, game.UiDeactivated));
		Assert.Empty(Host.Errors);
	}
}
