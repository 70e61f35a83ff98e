using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Playing a level (J10 HUD, J11 controls, J12 damage and death, J13 pause, J14 info screen, J24 touch buttons).
public class LevelTests : GameTest
{
	static readonly string[] Icons = { "IconBoots", "IconGills", "IconGenerator", "IconEDefense", "IconFire", "IconInf", "IconChip", "IconGlove",
		"IconHack", "IconIce", "IconMap", "IconFist", "IconKeyS", "IconSpeed", "IconBody", "IconKeyW", "IconEarth", "IconBDefense" };

	GameManager game;
	Vector3 start = new Vector3(5f, 12.35f, 0f);
	Action moreScene = () => { };
	PauseMenu pauseMenu;
	UIButton pauseButton;

	// Boots the game with the pause menu and the in-game toolkit on its persistent object (as its inspector wires
	// HUDManager), runs it into the menu, and enters `level` through the level's own method, as a Map button does.
	void Play(string level, params (string key, int value)[] prefs)
	{
		game = Boot(prefs);
		HUDManager hud = game.hudManager;
		hud.inGameToolkit = hud.UI.AddComponent<UIToolkit>();
		pauseButton = new UIButton();
		hud.inGameToolkit.touchableSprites.Add(pauseButton);
		var menu = new GameObject("PauseMenu") { active = false };
		menu.transform.parent = game.transform;
		Add<FlipControl>("PauseTxt1", menu.transform);
		Add<FlipControl>("PauseTxt2", menu.transform);
		pauseMenu = menu.AddComponent<PauseMenu>();
		pauseMenu.pauseSound = new AudioClip { name = "pauseSound" };
		hud.pauseMenu = pauseMenu;
		menu.active = true;

		Host.SceneLoaded = name => { if (name == level) LevelScene(); };
		Host.Run(3f);
		game.SendMessage(level);
		Host.Run(3.5f);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(GameManager.GameMode.Playing, game.gameMode);
	}

	// The objects of a level scene the code looks up: camera, player, HUD, touch buttons and the info pad.
	void LevelScene()
	{
		Add<Camera>("Main Camera").tag = "MainCamera";
		Add<LevelControl>("Level");

		var player = new GameObject("CyberGargoyle") { active = false, tag = "Player", layer = 10 };
		player.transform.position = start;
		player.AddComponent<tk2dSpriteAnimator>();
		player.AddComponent<Collider>();
		var control = player.AddComponent<PlayerControl>();
		control.flame = Host.Prefab("FireFlame").transform;
		control.waterSplash = Host.Prefab("WaterSplash").transform;
		player.active = true;

		Text("ScoreTxt", "HUD_Score", (h, t) => h.scoreTxt = t);
		Text("PreScoreTxt", "Untagged", (h, t) => h.preScoreTxt = t);
		Text("eCardSTTxt", "HUD_ECardST", (h, t) => h.eCardSTTxt = t);
		Text("ChestECardTxt", "HUD_ChestECard", (h, t) => h.chestECardTxt = t);
		Text("ChestKeyTxt", "HUD_ChestKey", (h, t) => h.chestKeyTxt = t);
		Text("DarumaTxt", "HUD_Daruma", (h, t) => h.darumaTxt = t);
		Text("AshtamangalaTxt", "HUD_Ashtamangala", (h, t) => h.ashtamangalaTxt = t);
		Text("ObjectiveTxt", "Untagged", (h, t) => h.objTxt = t);
		Text("CurrentObjTxt", "Untagged", (h, t) => h.currentObjTxt = t);
		Text("SideObjectiveTxt", "Untagged", (h, t) => h.sideObjTxt = t);
		Text("CurrentSideObjTxt", "Untagged", (h, t) => h.currentSideObjTxt = t);
		Text("ItemsTxt", "Untagged", (h, t) => h.itemTxt = t);
		Text("FireFlamesTxt", "Untagged", (h, t) => h.fireFlameTxt = t);
		foreach (string tag in Enumerable.Range(1, 5).Select(i => "HUDHealth" + i)
			.Concat(Enumerable.Range(2, 4).Select(i => "HUDHealthMax" + i))
			.Concat(Enumerable.Range(1, 7).Select(i => "HUDLives" + i))
			.Concat(new[] { "FireFlame", "IceFlame", "EarthFlame" }))
			Hud(tag, tag, h => { });
		Hud("TxtBGCenter", "TxtBGCenter", h => h.txtBGCenter = h.gameObject.AddComponent<tk2dSprite>());
		Hud("FlyMeter", "HUD_Fly", h => h.flyProgress = Add<LinearProgressMeter>("FlyProgress", h.transform));

		var pad = new GameObject("PadBG") { active = false };
		pad.AddComponent<InfoMenu>().tabletBG = pad.AddComponent<tk2dSprite>();
		pad.active = true;
		var close = new GameObject("ButtonX") { active = false };
		close.AddComponent<InfoMenu>().closeButton = close.AddComponent<tk2dSprite>();
		close.active = true;
		foreach (string icon in Icons) Add<InfoMenu>(icon);

		var buttons = Add<ButtonInGameControl>("UI-Buttons");
		foreach (string name in new[] { "Button_Up", "Button_Down" }) Add<ButtonSwitch>(name, buttons.transform);
		moreScene();
	}

	static void Hud(string name, string tag, Action<HUDControl> wire)
	{
		var go = new GameObject(name) { active = false, tag = tag };
		wire(go.AddComponent<HUDControl>());
		go.active = true;
	}

	static void Text(string name, string tag, Action<HUDControl, TextMesh> wire)
	{
		Hud(name, tag, h => wire(h, h.gameObject.AddComponent<TextMesh>()));
	}

	// A touch button held for `frames` frames sends its message each frame.
	void Hold(string message, int frames)
	{
		for (int i = 0; i < frames; i++) { game.SendMessage(message); Host.Frame(); }
	}

	// Runs frames until `done` holds (at most `seconds` of game time).
	static void Until(Func<bool> done, float seconds = 10f)
	{
		for (int i = 0; i < seconds / 0.02f && !done(); i++) Host.Frame();
		Assert.True(done());
	}

	// An electric trap as the level holds it (ObjectControl2 with its closed and open parts).
	static Collider ElecTrap(Vector3 position)
	{
		var trap = new GameObject("ElecTrap") { active = false, tag = "ElecTrap" };
		trap.transform.position = position;
		var control = trap.AddComponent<ObjectControl2>();
		control.closed = new GameObject("closed");
		control.open = new GameObject("open");
		control.closed.transform.parent = control.open.transform.parent = trap.transform;
		trap.active = true;
		return trap.AddComponent<Collider>();
	}

	static Collider Collider(string name, Vector3 position, int layer = 0, Transform parent = null)
	{
		var c = Add<Collider>(name, parent);
		c.transform.position = position;
		c.gameObject.layer = layer;
		return c;
	}

	static GameObject Find(string name) { return GameObject.Find(name); }
	static float X(string name) { return Find(name).transform.position.x; }
	static float Z(string name) { return Find(name).transform.position.z; }
	static string Txt(string name) { return Find(name).GetComponent<TextMesh>().text; }
	static string Clip { get { return Find("CyberGargoyle").GetComponent<tk2dSpriteAnimator>().CurrentClip.name; } }

	[Fact]
	public void J10_HudShowsScoreHealthLivesFlyMeterAndPaysThePlateBonusOnce()
	{
		Play("Sewer", ("KeySewer", 1), ("CurrentScore", 1000), ("CurrentHealthMax", 5), ("CurrentHealth", 5), ("CurrentLives", 3), ("NumberWings", 3));
		var meter = Find("FlyProgress").transform;
		Assert.Equal(1f, meter.localScale.x, 3);
		Assert.Equal("1000", Txt("ScoreTxt"));

		game.UpdateScore(500);
		Host.Frame();
		Assert.Equal("500", Txt("PreScoreTxt"));
		Assert.Equal("1000", Txt("ScoreTxt"));
		Host.Run(1f);
		Assert.Equal("", Txt("PreScoreTxt"));
		Assert.Equal("1500", Txt("ScoreTxt"));

		float shown = X("HUD_Health3");
		game.UpdateHealth(-3);
		Assert.Equal(shown, X("HUD_Health2"));
		Assert.Equal(shown - 5f, X("HUD_Health3"));
		float life = X("HUD_Lives1");
		game.UpdateLives(1);
		Assert.Equal(life, X("HUD_Lives4"));
		Assert.Equal(life - 5f, X("HUD_Lives5"));

		Find("FlyMeter").GetComponent<HUDControl>().SetFlyTime(15);
		Host.Run(1f);
		Assert.Equal(0.5f, meter.localScale.x, 3);

		for (int plate = 0; plate < 250; plate++) game.UpdatePlatinPlate(1);
		Assert.Equal("All platin plates collected\nBonus: +50000", game.hudManager.gameTxt.text);
		Host.Run(5f);
		game.UpdatePlatinPlate(1);
		Host.Run(5f);
		Assert.Equal("51500", Txt("ScoreTxt"));
		Assert.Equal("", game.hudManager.gameTxt.text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J11_TouchButtonsWalkJumpFlyDiveShieldShootAndSwitchFlames()
	{
		Play("Sewer", ("KeySewer", 1), ("Boots", 1), ("IceFlame", 1), ("EarthFlame", 1));
		Transform p = Find("CyberGargoyle").transform;
		float x = p.position.x;
		Hold("LeftActivated", 25);
		Assert.Equal("walkAnim", Clip);
		Assert.Equal(180f, p.eulerAngles.y);
		Assert.True(p.position.x < x - 0.3f);
		Hold("RightActivated", 25);
		Assert.Equal(0f, p.eulerAngles.y);
		Assert.True(p.position.x > x - 0.05f);
		Host.Frame();
		Assert.Equal("idleAnim", Clip);

		game.SendMessage("DownActivated");
		Host.Run(0.6f);
		Assert.True(game.defending);
		Assert.Equal("defenseHoldAnim", Clip);
		game.SendMessage("UpActivated");
		Host.Run(0.6f);
		Assert.False(game.defending);
		Assert.Equal("idleAnim", Clip);

		game.SendMessage("AttackActivated");
		Host.Frame();
		Assert.Equal("rangeAnim", Clip);
		Assert.Null(Find("FireFlame(Clone)"));
		Host.Run(0.6f);
		Assert.NotNull(Find("FireFlame(Clone)"));
		Host.Run(0.5f);

		string[] flames = { "HUDFireFlame", "HUDIceFlame", "HUDEarthFlame" };
		float[] hiddenAt = { X("HUDFireFlame") - 5f, X("HUDIceFlame"), X("HUDEarthFlame") };
		foreach (int active in new[] { 1, 2, 0 })
		{
			game.SendMessage("FlameActivated");
			Host.Frame();
			Assert.Equal(flames.Select((f, i) => i == active), flames.Select((f, i) => X(f) > hiddenAt[i]));
			Host.Run(0.4f);
		}

		game.SendMessage("JumpActivated");
		Until(() => p.position.y > start.y + 0.3f);
		game.SendMessage("JumpActivated");
		Host.Run(1f);
		Assert.Equal("flyAnim", Clip);
		Assert.True(p.position.y > start.y + 0.8f);
		Transform meter = Find("FlyProgress").transform;
		Assert.True(meter.localScale.x < 1f);
		float flying = p.position.y;
		game.SendMessage("DownActivated");
		Host.Run(0.5f);
		Assert.Equal(flying - 0.4f, p.position.y, 1);
		Until(() => game.cannotFly);
		Host.Run(0.1f);
		Assert.Equal("fallAnim", Clip);
		Until(() => p.position.y <= start.y);
		Host.Trigger("Enter", Collider("Ground", new Vector3(start.x, start.y - 0.45f, 0f), 13), p.GetComponent<Collider>());
		Host.Run(1.5f);
		Assert.True(game.grounded);
		Assert.Equal("idleAnim", Clip);
		Assert.Equal(1f, meter.localScale.x, 3);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J12_HitsCostHealthThenTheFistChanceThenALifeAndAnEdgeFallPutsThePlayerBack()
	{
		Play("Sewer", ("KeySewer", 1), ("Fist", 1), ("CurrentHealthMax", 5), ("CurrentHealth", 2), ("CurrentLives", 2));
		Transform p = Find("CyberGargoyle").transform;
		var body = p.GetComponent<Collider>();
		Collider trap = ElecTrap(p.position);
		float pip = X("HUD_Health1");
		Host.Trigger("Enter", trap, body);
		Host.Run(1f);
		Assert.Equal((1, 2), (game.totalHealth, game.totalLives));
		Assert.Equal(pip - 5f, X("HUD_Health2"));
		Host.Trigger("Enter", trap, body);
		Host.Run(1f);
		Assert.Equal((1, 2, true), (game.totalHealth, game.totalLives, game.sameLife));
		Host.Trigger("Enter", trap, body);
		Host.Run(1f);
		Assert.Equal((5, 1), (game.totalHealth, game.totalLives));
		Assert.Equal(pip, X("HUD_Health5"));

		Transform ground = new GameObject("Ground").transform;
		ground.position = new Vector3(p.position.x - 0.7f, start.y - 0.4f, 0f);
		Collider edge = Collider("EdgeFall", ground.position, 0, ground);
		edge.gameObject.AddComponent<EdgeFallControl>();
		for (int i = 0; i < 100 && p.position.x > ground.position.x; i++) Hold("LeftActivated", 1);
		Host.Trigger("Enter", edge, body);
		Host.Run(0.3f);
		Assert.Equal("fallAnim", Clip);
		Until(() => p.position.y < 11.6f);
		Host.Trigger("Enter", Collider("Water", new Vector3(p.position.x, 11.5f, 0f), 14), body);
		Host.Run(1f);
		Assert.Equal((5, 0), (game.totalHealth, game.totalLives));
		Assert.Equal(ground.position.x, p.position.x);
		Assert.NotNull(Find("WaterSplash(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData(0, "HighScore")]
	[InlineData(1, "Map")]
	public void J12_DeathGoesToTheHighScoreBeforeTheSewerKeyAndToGameOverAfterIt(int keySewer, string next)
	{
		Play("Sewer", ("KeySewer", keySewer), ("CurrentHealthMax", 1), ("CurrentHealth", 1), ("CurrentLives", 0));
		Host.Run(3f);
		Host.Trigger("Enter", ElecTrap(start), Find("CyberGargoyle").GetComponent<Collider>());
		Host.Run(0.3f);
		Assert.Equal("deathAnim", Clip);
		Host.Run(3f);
		Assert.Equal(next, Application.loadedLevelName);
		Assert.Equal(keySewer, PlayerPrefs.GetInt("GameOver"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J13_PauseStopsThePlayNoResumesYesQuitsToTheMap()
	{
		Play("Sewer", ("KeySewer", 1));
		Host.Run(3f);
		AudioSource music = MusicManager.Instance.channelOne;
		Assert.True(music.isPlaying && !music.paused);
		float x = Find("CyberGargoyle").transform.position.x;

		game.SendMessage("PauseActivated");
		Host.Frame();
		Assert.Equal(GameManager.GameMode.Paused, game.gameMode);
		Assert.True(pauseMenu.gameObject.activeInHierarchy);
		Assert.True(pauseButton.hidden);
		Assert.True(music.paused);
		Assert.Equal("pauseSound", MusicManager.Instance.channelTwo.lastOneShot.name);
		Assert.Equal((-1.05f, 0f), (Z("PauseTxt1"), Z("PauseTxt2")));
		Assert.Equal(-20.31f, Z("UI-Buttons"), 3);
		Hold("RightActivated", 10);
		Assert.Equal(x, Find("CyberGargoyle").transform.position.x);

		pauseMenu.SendMessage("No");
		Host.Frame();
		Assert.Equal(GameManager.GameMode.Playing, game.gameMode);
		Assert.False(pauseMenu.gameObject.activeInHierarchy);
		Assert.False(pauseButton.hidden);
		Assert.True(music.isPlaying && !music.paused);
		Assert.Equal(-0.31f, Z("UI-Buttons"), 3);

		game.SendMessage("PauseActivated");
		Host.Frame();
		pauseMenu.SendMessage("Yes");
		Host.Run(3f);
		Assert.Equal("Map", Application.loadedLevelName);
		Assert.Equal("defaultBgMusicMainMenu", music.clip.name);
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData("CaveBoss", "BossGargoyle2Defeated", 1)]
	[InlineData("Warehouse3", "CurrentECardST", 5)]
	public void J13_PauseIsRefusedInTheBossLevels(string level, string pref, int value)
	{
		start = new Vector3(23f, 19.95f, 0f);
		Play(level, (pref, value));
		game.SendMessage("PauseActivated");
		Host.Frame();
		Assert.Equal(GameManager.GameMode.Playing, game.gameMode);
		Assert.Equal("buttonFailedSound", MusicManager.Instance.channelTwo.lastOneShot.name);
		Assert.False(pauseButton.hidden);
		Assert.Equal(-0.31f, Z("UI-Buttons"), 3);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J14_InfoShowsObjectivesAndOwnedItemsHoldingTheControlsAndHideInfoTextClearsIt()
	{
		Play("Sewer", ("KeySewer", 1), ("Boots", 1), ("HandMap", 1), ("FireFlameUp", 1));
		Transform p = Find("CyberGargoyle").transform;
		float x = p.position.x;

		game.SendMessage("InfoActivated");
		Host.Frame();
		Assert.Equal(("Objective:", "Leave the sewerage."), (Txt("ObjectiveTxt"), Txt("CurrentObjTxt")));
		Assert.Equal(("Side-Objective:", "Find the special weapon in the secret lab."), (Txt("SideObjectiveTxt"), Txt("CurrentSideObjTxt")));
		Assert.Equal(("Items:", "x2"), (Txt("ItemsTxt"), Txt("FireFlamesTxt")));
		Assert.Equal((0f, 0f), (Z("PadBG"), Z("ButtonX")));
		Assert.Equal(new[] { "IconBoots", "IconFire", "IconMap", "IconKeyS" }, Icons.Where(icon => Z(icon) == 0f));
		Assert.Equal(-20.31f, Z("UI-Buttons"), 3);
		Hold("RightActivated", 10);
		Assert.Equal(x, p.position.x);

		game.SendMessage("HideInfoText");
		Assert.All(new[] { "ObjectiveTxt", "CurrentObjTxt", "SideObjectiveTxt", "CurrentSideObjTxt", "ItemsTxt", "FireFlamesTxt" }, t => Assert.Equal("", Txt(t)));
		Assert.All(Icons.Concat(new[] { "PadBG", "ButtonX" }), icon => Assert.Equal(-20f, Z(icon)));
		Assert.Equal(-0.31f, Z("UI-Buttons"), 3);
		Hold("RightActivated", 10);
		Assert.True(p.position.x > x);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J24_TouchButtonsLeaveTheScreenForATalkAndUpAndDownSwapWithTheShield()
	{
		start = new Vector3(23f, 19.95f, 0f);
		moreScene = () =>
		{
			Add<NPCControl>("NPCScientist").gameObject.AddComponent<Collider>();
			Add<ConvManager>("ConvText").gameObject.AddComponent<TextMesh>();
			Hud("HeadSF", "Untagged", h => h.headBoss = h.gameObject.AddComponent<tk2dSprite>());
			Hud("HeadCG", "Untagged", h => h.headCG = h.gameObject.AddComponent<tk2dSprite>());
			Hud("TxtBGBoss", "TxtBGBoss", h => h.txtBossBG = h.gameObject.AddComponent<tk2dSprite>());
			Hud("CancelButton", "Untagged", h => h.cancelButton = h.gameObject.AddComponent<tk2dSprite>());
		};
		Play("Warehouse3", ("CurrentECardST", 5));
		Transform p = Find("CyberGargoyle").transform;
		const float shown = -0.31f, hidden = -20.31f;
		Assert.Equal((shown, hidden, shown), (Z("UI-Buttons"), Z("Button_Up"), Z("Button_Down")));
		game.SendMessage("DownActivated");
		Host.Run(0.6f);
		Assert.Equal((shown, hidden), (Z("Button_Up"), Z("Button_Down")));
		game.SendMessage("UpActivated");
		Host.Run(0.6f);
		Assert.Equal((hidden, shown), (Z("Button_Up"), Z("Button_Down")));

		Host.Trigger("Enter", Find("NPCScientist").GetComponent<Collider>(), p.GetComponent<Collider>());
		Assert.Equal(hidden, Z("UI-Buttons"), 3);
		Assert.Equal("Scientist: You made it this far.", Txt("ConvText"));
		float x = p.position.x;
		Hold("RightActivated", 10);
		Assert.Equal(x, p.position.x);
		Host.Run(8f);
		Assert.Equal("", Txt("ConvText"));
		Assert.Equal(shown, Z("UI-Buttons"), 3);
		Hold("RightActivated", 10);
		Assert.True(p.position.x > x);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J11_UpClimbsInTheTowerWhereTheUpButtonShows()
	{
		start = new Vector3(25f, 20f, 0f);
		Play("SkyTower", ("Gloves", 1));
		Assert.Equal((-0.31f, -20.31f), (Z("Button_Up"), Z("Button_Down")));
		Transform p = Find("CyberGargoyle").transform;
		Hold("UpActivated", 25);
		Assert.Equal("climbAnim", Clip);
		Assert.True(p.position.y > start.y + 0.2f);
		Host.Frame();
		Assert.Equal("climbIdleAnim", Clip);
		Assert.Empty(Host.Errors);
	}
}
