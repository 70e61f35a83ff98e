/*
 * Plays whole levels through the game's own entry points. Each test boots on chosen saved
 * preferences, lets the menu run, and sends the level's message as a Map button would. It then
 * drives play with touch-button messages and with trigger enters fired on the host, stepping
 * frames so timers, fades and loads can finish. Play builds the level in the SceneLoaded hook with
 * the player at `start`, so a test that needs another spot or extra objects sets `start` or
 * `moreScene` first. Results are read from HUD positions and texts, GameManager fields and clip
 * names, and each test ends with no logged errors.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Boot;
using static LevelScene;

// Playing a level (J10 HUD, J11 controls, J12 damage and death, J13 pause, J14 info screen, J24 touch buttons).
public class LevelTests : GameTest
{
	/// <summary>
	/// Set by Play; every test sends its messages and reads its state through this instance.
	/// </summary>
	GameManager game;
	/// <summary>
	/// The hook reads this when the level loads, not when Play is called, so tests in other levels
	/// must change it before calling Play.
	/// </summary>
	Vector3 start = new Vector3(5f, 12.35f, 0f);
	/// <summary>
	/// Runs inside the same hook right after the level is built, so anything it adds exists before
	/// the first frame of play; it does nothing by default.
	/// </summary>
	Action moreScene = () => { };
	PauseMenu pauseMenu;
	UIButton pauseButton;

	// Boots the game (its persistent object holds the pause menu and the in-game toolkit with the pause button),
	// runs it into the menu, and enters `level` through the level's own method, as a Map button does.
	void Play(string level, params (string key, int value)[] prefs)
	{
		game = Boot(prefs);
		pauseMenu = game.hudManager.pauseMenu;
		// The cast relies on the pause button being the toolkit's first touchable sprite; if the
		// order changes, the cast throws or picks up another button.
		pauseButton = (UIButton)game.hudManager.inGameToolkit.touchableSprites[0];

		// Every other scene name is ignored, so the menu loaded on the way gets nothing from this
		// hook.
		Host.SceneLoaded = name => { if (name == level) { Level(start); moreScene(); } };
		Host.Run(3f);
		// Three seconds bring the boot into the menu, and 3.5 more cover the level load; the level
		// name and the Playing mode then show the level was really entered and not refused.
		game.SendMessage(level);
		Host.Run(3.5f);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(GameManager.GameMode.Playing, game.gameMode);
	}

	// A touch button held for `frames` frames sends its message each frame.
	void Hold(string message, int frames)
	{
		// Sending before each frame makes the message count equal the frame count; at the 0.02 s
		// frame that RunUntil counts, 25 frames are half a second of holding.
		for (int i = 0; i < frames; i++) { game.SendMessage(message); Host.Frame(); }
	}

	/// <summary>
	/// Builds a trap tagged ElecTrap at `position` and returns its collider, which tests pair with
	/// the player's body in an Enter to score one hit.
	/// </summary>
	static Collider ElecTrap(Vector3 position) { return Touching(Object2("ElecTrap", "ElecTrap", position)); }
	static string Clip { get { return Anim(Find("CyberGargoyle")); } }

	[Fact]
	public void J10_HudShowsScoreHealthLivesFlyMeterAndPaysThePlateBonusOnce()
	{
		// Full health, three wings and the sewer key, so the fly meter starts full at scale 1 and
		// every health and life icon begins shown.
		Play("Sewer", ("KeySewer", 1), ("CurrentScore", 1000), ("CurrentHealthMax", 5), ("CurrentHealth", 5), ("CurrentLives", 3), ("NumberWings", 3));
		var meter = Find("FlyProgress").transform;
		Assert.Equal(1f, meter.localScale.x, 3);
		Assert.Equal("1000", Txt("ScoreTxt"));

		// A gain first appears in PreScoreTxt while ScoreTxt keeps the old value; after a second
		// it is folded in, 1000 + 500 = 1500, and the pre-score text empties.
		game.UpdateScore(500);
		Host.Frame();
		Assert.Equal("500", Txt("PreScoreTxt"));
		Assert.Equal("1000", Txt("ScoreTxt"));
		Host.Run(1f);
		Assert.Equal("", Txt("PreScoreTxt"));
		Assert.Equal("1500", Txt("ScoreTxt"));
		// Two gains inside one window add up to 1500 + 600 + 40 = 2140.
		game.UpdateScore(600);
		game.UpdateScore(40);
		Host.Run(1.1f);
		Assert.Equal("2140", Txt("ScoreTxt"));

		// Icons are read by x: a shown one sits at the reference x and a hidden one 5 left of it.
		// Health 5 − 3 leaves 2, and lives 3 + 1 make 4.
		float shown = X("HUD_Health3");
		game.UpdateHealth(-3);
		Assert.Equal(shown, X("HUD_Health2"));
		Assert.Equal(shown - 5f, X("HUD_Health3"));
		float life = X("HUD_Lives1");
		game.UpdateLives(1);
		Assert.Equal(life, X("HUD_Lives4"));
		Assert.Equal(life - 5f, X("HUD_Lives5"));

		// A fly time of 15 gives half the meter; a negative time gives an empty meter, not a
		// negative scale.
		Find("FlyMeter").GetComponent<HUDControl>().SetFlyTime(15);
		Host.Run(1f);
		Assert.Equal(0.5f, meter.localScale.x, 3);
		Find("FlyMeter").GetComponent<HUDControl>().SetFlyTime(-3);
		Host.Run(1f);
		Assert.Equal(0f, meter.localScale.x, 3);

		// The 250th plate pays the bonus text; a further plate pays nothing more, so the score
		// ends at 2140 + 50000 = 52140 and the text clears within five seconds.
		for (int plate = 0; plate < 250; plate++) game.UpdatePlatinPlate(1);
		Assert.Equal("All platin plates collected\nBonus: +50000", game.hudManager.gameTxt.text);
		Host.Run(5f);
		game.UpdatePlatinPlate(1);
		Host.Run(5f);
		Assert.Equal("52140", Txt("ScoreTxt"));
		Assert.Equal("", game.hudManager.gameTxt.text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J11_TouchButtonsWalkJumpFlyDiveShieldShootAndSwitchFlames()
	{
		Play("Sewer", ("KeySewer", 1), ("Boots", 1), ("IceFlame", 1), ("EarthFlame", 1));
		Transform p = Find("CyberGargoyle").transform;
		float x = p.position.x;
		// Walking left turns the player to 180 degrees yaw and moves it more than 0.3 left. The
		// same time walking right brings it back to within 0.05 of the start.
		Hold("LeftActivated", 25);
		Assert.Equal("walkAnim", Clip);
		Assert.Equal(180f, p.eulerAngles.y);
		Assert.True(p.position.x < x - 0.3f);
		Hold("RightActivated", 25);
		Assert.Equal(0f, p.eulerAngles.y);
		Assert.True(p.position.x > x - 0.05f);
		// A frame with no movement message returns the player to idle.
		Host.Frame();
		Assert.Equal("idleAnim", Clip);

		// Down raises the shield and Up lowers it, each settling within 0.6 s.
		game.SendMessage("DownActivated");
		Host.Run(0.6f);
		Assert.True(game.defending);
		Assert.Equal("defenseHoldAnim", Clip);
		game.SendMessage("UpActivated");
		Host.Run(0.6f);
		Assert.False(game.defending);
		Assert.Equal("idleAnim", Clip);

		// The ranged clip starts at once, but the flame clone only appears within 0.6 s; the next
		// half second lets the attack finish before flames are switched.
		game.SendMessage("AttackActivated");
		Host.Frame();
		Assert.Equal("rangeAnim", Clip);
		Assert.Null(Find("FireFlame(Clone)"));
		Host.Run(0.6f);
		Assert.NotNull(Find("FireFlame(Clone)"));
		Host.Run(0.5f);

		string[] flames = { "HUDFireFlame", "HUDIceFlame", "HUDEarthFlame" };
		// Fire is active here, so its hidden x is 5 left of where it stands, while the other two
		// already stand hidden. Pressing three times shows ice, then earth, then fire again.
		float[] hiddenAt = { X("HUDFireFlame") - 5f, X("HUDIceFlame"), X("HUDEarthFlame") };
		foreach (int active in new[] { 1, 2, 0 })
		{
			game.SendMessage("FlameActivated");
			Host.Frame();
			Assert.Equal(flames.Select((f, i) => i == active), flames.Select((f, i) => X(f) > hiddenAt[i]));
			Host.Run(0.4f);
		}

		// A first jump leaves the ground, and a second in the air turns into flight, which starts
		// draining the meter.
		game.SendMessage("JumpActivated");
		RunUntil(() => p.position.y > start.y + 0.3f);
		game.SendMessage("JumpActivated");
		Host.Run(1f);
		Assert.Equal("flyAnim", Clip);
		Assert.True(p.position.y > start.y + 0.8f);
		Transform meter = Find("FlyProgress").transform;
		Assert.True(meter.localScale.x < 1f);
		float flying = p.position.y;
		game.SendMessage("DownActivated");
		Host.Run(0.5f);
		// Down while flying sinks about 0.4 in half a second, checked to one decimal.
		Assert.Equal(flying - 0.4f, p.position.y, 1);
		RunUntil(() => game.cannotFly);
		Host.Run(0.1f);
		Assert.Equal("fallAnim", Clip);
		RunUntil(() => p.position.y <= start.y);
		// Landing needs an Enter on a layer 13 ground collider, fired here by hand. Once grounded,
		// the idle clip returns and the meter refills to 1 within 1.5 s.
		Host.Trigger("Enter", Thing("Ground", "Untagged", 13, new Vector3(start.x, start.y - 0.45f, 0f)), Touching(p));
		Host.Run(1.5f);
		Assert.True(game.grounded);
		Assert.Equal("idleAnim", Clip);
		Assert.Equal(1f, meter.localScale.x, 3);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J12_HitsCostHealthThenTheFistChanceThenALifeAndAnEdgeFallPutsThePlayerBack()
	{
		// Health 2 of 5, two lives and the Fist, which gives one second chance before a life is
		// taken.
		Play("Sewer", ("KeySewer", 1), ("Fist", 1), ("CurrentHealthMax", 5), ("CurrentHealth", 2), ("CurrentLives", 2));
		Transform p = Find("CyberGargoyle").transform;
		var body = Touching(p);
		Collider trap = ElecTrap(p.position);
		float pip = X("HUD_Health1");
		Host.Trigger("Enter", trap, body);
		Host.Run(1f);
		// Hit one: health 2 becomes 1 and pip 2 hides. Hit two at 1 health uses the Fist: health
		// stays 1 and sameLife is set. Hit three costs a life (2 becomes 1) and refills health to
		// 5.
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
		Collider edge = Thing("EdgeFall", "Untagged", 0, ground.position, ground);
		edge.gameObject.AddComponent<EdgeFallControl>();
		// The EdgeFall trigger sits under a ground object 0.7 left of the player. The player walks
		// left for at most 100 frames until it passes that x.
		for (int i = 0; i < 100 && p.position.x > ground.position.x; i++) Hold("LeftActivated", 1);
		Host.Trigger("Enter", edge, body);
		Host.Run(0.3f);
		Assert.Equal("fallAnim", Clip);
		RunUntil(() => p.position.y < 11.6f);
		// Water below the fall costs a life (1 becomes 0), keeps health at 5, puts the player back
		// at the ground object's x and spawns a splash.
		Host.Trigger("Enter", Thing("Water", "Untagged", 14, new Vector3(p.position.x, 11.5f, 0f)), body);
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
		// Last life and a single health point, so one trap hit kills. GameOver is then stored
		// equal to keySewer, and the next scene depends on it.
		Play("Sewer", ("KeySewer", keySewer), ("CurrentHealthMax", 1), ("CurrentHealth", 1), ("CurrentLives", 0));
		Host.Run(3f);
		Host.Trigger("Enter", ElecTrap(start), Touching(Find("CyberGargoyle")));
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
		float x = X("CyberGargoyle");

		game.SendMessage("PauseActivated");
		Host.Frame();
		Assert.Equal(GameManager.GameMode.Paused, game.gameMode);
		Assert.True(pauseMenu.gameObject.activeInHierarchy);
		Assert.True(pauseButton.hidden);
		Assert.True(music.paused);
		Assert.Equal("pauseSound", LastSound());
		Assert.Equal((-1.05f, 0f), (Z("PauseTxt1"), Z("PauseTxt2")));
		// The touch buttons move from their shown z of −0.31 to 20 further back while paused, and
		// held Right moves nothing.
		Assert.Equal(-20.31f, Z("UI-Buttons"), 3);
		Hold("RightActivated", 10);
		Assert.Equal(x, X("CyberGargoyle"));

		// No resumes play: the menu hides, the pause button and music return, and the buttons come
		// forward again.
		pauseMenu.SendMessage("No");
		Host.Frame();
		Assert.Equal(GameManager.GameMode.Playing, game.gameMode);
		Assert.False(pauseMenu.gameObject.activeInHierarchy);
		Assert.False(pauseButton.hidden);
		Assert.True(music.isPlaying && !music.paused);
		Assert.Equal(-0.31f, Z("UI-Buttons"), 3);

		game.SendMessage("PauseActivated");
		Host.Frame();
		// Yes loads the Map and switches the first channel to the menu music.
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
		// Each boss level is entered only with its gate preference set, which the InlineData
		// supplies.
		Play(level, (pref, value));
		game.SendMessage("PauseActivated");
		Host.Frame();
		Assert.Equal(GameManager.GameMode.Playing, game.gameMode);
		// A refused pause keeps the mode at Playing, plays the failed sound and leaves the buttons
		// shown.
		Assert.Equal("buttonFailedSound", LastSound());
		Assert.False(pauseButton.hidden);
		Assert.Equal(-0.31f, Z("UI-Buttons"), 3);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J14_InfoShowsObjectivesAndOwnedItemsHoldingTheControlsAndHideInfoTextClearsIt()
	{
		// Boots, the hand map, FireFlameUp and the sewer key are owned, which gives four shown
		// icons and "x2" beside the fire flames.
		Play("Sewer", ("KeySewer", 1), ("Boots", 1), ("HandMap", 1), ("FireFlameUp", 1));
		Transform p = Find("CyberGargoyle").transform;
		float x = p.position.x;

		game.SendMessage("InfoActivated");
		Host.Frame();
		Assert.Equal(("Objective:", "Leave the sewerage."), (Txt("ObjectiveTxt"), Txt("CurrentObjTxt")));
		Assert.Equal(("Side-Objective:", "Find the special weapon in the secret lab."), (Txt("SideObjectiveTxt"), Txt("CurrentSideObjTxt")));
		Assert.Equal(("Items:", "x2"), (Txt("ItemsTxt"), Txt("FireFlamesTxt")));
		Assert.Equal((0f, 0f), (Z("PadBG"), Z("ButtonX")));
		// Icons brought to z 0 count as shown; the expected list follows the order of Icons.
		Assert.Equal(new[] { "IconBoots", "IconFire", "IconMap", "IconKeyS" }, Icons.Where(icon => Z(icon) == 0f));
		Assert.Equal(-20.31f, Z("UI-Buttons"), 3);
		Hold("RightActivated", 10);
		Assert.Equal(x, p.position.x);

		// HideInfoText empties every info text, sends the icons, pad and X button back to −20, and
		// gives the controls back.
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
		// The scientist gets a collider so the player can touch it and start the talk.
		moreScene = () => Add<NPCControl>("NPCScientist").gameObject.AddComponent<Collider>();
		Play("Warehouse3", ("CurrentECardST", 5));
		Transform p = Find("CyberGargoyle").transform;
		const float shown = -0.31f, hidden = -20.31f;
		// The tower-less warehouse starts with Up hidden and Down shown; raising the shield swaps
		// the two, and lowering it swaps them back.
		Assert.Equal((shown, hidden, shown), (Z("UI-Buttons"), Z("Button_Up"), Z("Button_Down")));
		game.SendMessage("DownActivated");
		Host.Run(0.6f);
		Assert.Equal((shown, hidden), (Z("Button_Up"), Z("Button_Down")));
		game.SendMessage("UpActivated");
		Host.Run(0.6f);
		Assert.Equal((hidden, shown), (Z("Button_Up"), Z("Button_Down")));

		// Touching the scientist starts a talk that hides the buttons and blocks movement. After 8
		// s the text is empty, the buttons are back, and walking works again.
		Host.Trigger("Enter", Touching(Find("NPCScientist")), Touching(p));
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
		// In the tower with the gloves, Up is shown and Down hidden. Holding Up climbs more than
		// 0.2, and one frame without it gives the climb-idle clip.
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
