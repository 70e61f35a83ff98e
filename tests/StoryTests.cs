/*
 * Drives the game through its story scenes, music, camera, screen fitting and menus, and checks
 * what each one shows, plays or moves as time passes. Most tests boot to the menu with saved
 * values and then set GameManager fields by hand instead of entering a level. They then advance
 * the game clock with Host.Run, Host.Frame or RunUntil. StoryScenes must be installed before the
 * Intro or Credits scene loads, because the fields it fills are read later by the assertions of
 * the same test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Boot;
using static LevelScene;

// J25 story pictures and ending, J26 music and sound, J27 camera, J28 menu pages and level select.
public class StoryTests : GameTest
{
	/// <summary>
	/// Null until the matching scene loads under the StoryScenes hook; a test that reads them
	/// without that hook gets a null reference.
	/// </summary>
	TextMesh story, credits;
	GameObject scientist;

	// The Intro and Credits scenes as Boot.Scene holds them: the texts their DisplayText objects show, the scientist of the credits.
	void StoryScenes()
	{
		// Replaces any earlier scene hook, so it must be called before anything that loads a
		// scene.
		Host.SceneLoaded = level =>
		{
			// Builds the scene first, so the DisplayText and ScientistFemaleCredits lookups below
			// find objects.
			Scene(level);
			if (level == "Intro") story = Find("DisplayText").GetComponent<IntroManager>().displayText;
			else if (level == "Credits")
			{
				credits = Find("DisplayText").GetComponent<CreditsManager>().displayText;
				scientist = Find("ScientistFemaleCredits");
			}
		};
	}

	// The menu reached from boot, the player then in `level` (set as the level's entry would).
	static GameManager InLevel(string level, params (string key, int value)[] prefs)
	{
		// Host.Run(3f) gives the boot time to reach the menu; only then is currentLevel set, and
		// no level scene is loaded.
		GameManager game = Boot(prefs);
		Host.Run(3f);
		game.currentLevel = level;
		return game;
	}

	[Fact]
	public void J25_Prolog2LossShowsPicture1WithItsTimedTextsThenGoesToTheSewer()
	{
		StoryScenes();
		GameManager game = InLevel("Prolog2");
		AudioSource music = MusicManager.Instance.channelOne;

		// A death in Prolog2 is what sends the game to the Intro with story picture 1.
		game.PlayerDead();
		RunUntil(() => Application.loadedLevelName == "Intro", 1f);
		Assert.Equal(1, game.showTxtPic);
		Host.Frame();
		Assert.True(story.gameObject.active);
		// X is 10, not 0, which is where a seen picture puts it in
		// J25_CancelIntroSkipsOnlyAPictureAlreadySeen.
		Assert.Equal(10f, X("CancelButton")); // not seen yet: no skipping

		// The waits add up along the picture's timeline: its first text by about 7.1 s, the water
		// layer in place and the intro sound playing by about 32 s, and the last line by about 34
		// s.
		Host.Run(7.1f);
		Assert.StartsWith("You hear drops", story.text);
		Host.Run(25f);
		Assert.Equal(-1.145f, X("IntroPart1Water"), 3);
		Assert.Equal(0f, X("IntroPart1"));
		Assert.Equal("defaultFXSoundIntro1", music.clip.name);
		Assert.True(music.isPlaying);
		Host.Run(2f);
		Assert.Equal("Confused you think:\n'What am I doing in the sewer?'", story.text);

		// Reaching the Sewer is also when the picture counts as seen and is saved, and the intro
		// sound has stopped by then.
		RunUntil(() => Application.loadedLevelName == "Sewer", 40f);
		Assert.True(game.alreadyShowedPic1);
		Assert.Equal(1, PlayerPrefs.GetInt("AlreadyShowedPic1"));
		Assert.False(music.isPlaying);
		Assert.Equal("Sewer", game.currentLevel);
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void J25_CancelIntroSkipsOnlyAPictureAlreadySeen(bool seen)
	{
		StoryScenes();
		// The saved flag alone decides whether the skip is offered; with 0 the test ends after
		// checking that it is not.
		GameManager game = InLevel("Prolog2", ("AlreadyShowedPic1", seen ? 1 : 0));
		game.PlayerDead();
		RunUntil(() => Application.loadedLevelName == "Intro", 1f);
		Host.Run(1f);

		Assert.Equal(seen, game.useButton);
		// Offered means the button sits at x 0; otherwise it stays off-screen at 10 and
		// game.useButton stays false.
		Assert.Equal(seen ? 0f : 10f, X("CancelButton"));
		if (!seen) return;
		game.SendMessage("CancelIntro");
		RunUntil(() => Application.loadedLevelName == "Sewer", 2f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J25_EndingTurnsLivesIntoScoreThenRunsCreditsToTheHighScore()
	{
		StoryScenes();
		// With the ninja defeated, game.Intro() starts the ending from CastleBoss instead of a
		// plain story picture.
		GameManager game = InLevel("CastleBoss", ("CurrentLives", 2), ("CurrentScore", 1000));
		game.bossNinjaDefeated = true;
		// The HUD objects tagged HUDLives1 to HUDLives7 and HUD_Score are made here because the
		// life-to-score count updates them and the asserted score text is read from them.
		for (int i = 1; i <= 7; i++)
		{
			var lives = new GameObject("Lives" + i) { tag = "HUDLives" + i };
			lives.AddComponent<HUDControl>();
		}
		var score = new GameObject("ScoreTxt") { tag = "HUD_Score" }.AddComponent<HUDControl>();
		score.scoreTxt = score.gameObject.AddComponent<TextMesh>();
		var preScore = Add<HUDControl>("PreScoreTxt");
		preScore.preScoreTxt = preScore.gameObject.AddComponent<TextMesh>();
		AudioSource music = MusicManager.Instance.channelOne;

		game.Intro();
		Host.Run(2f);
		Assert.Equal(0, game.totalLives);
		// The expected 21000 is the starting 1000 plus 20000 for the two lives, and the life count
		// ends at 0.
		Assert.Equal(21000, game.TotalScore);
		Assert.Equal("21000", score.scoreTxt.text);
		Assert.Equal("bonusLifeSound", LastSound());

		RunUntil(() => Application.loadedLevelName == "Intro", 4f);
		Assert.Equal(5, game.showTxtPic);
		Host.Run(8f);
		Assert.StartsWith("Absent-mindedly", story.text);

		// The ending's timeline: picture 5 in the Intro, then the Credits scene. About 17 s into
		// the Credits their music and text are up, and about 95 s later the Credits object has
		// moved to x -20.
		RunUntil(() => Application.loadedLevelName == "Credits", 40f);
		Host.Run(17f);
		Assert.True(game.showedCredits);
		Assert.Equal("defaultBgMusicCredits", music.clip.name);
		Assert.StartsWith("Cyber Gargoyle", credits.text);
		Host.Run(95f);
		Assert.Equal(-20f, X("Credits"));

		RunUntil(() => Application.loadedLevelName == "HighScore", 12f);
		// The credits scientist has reached x -4 by the time the HighScore scene loads, and the
		// menu music is playing again.
		Assert.Equal(-4f, scientist.transform.position.x, 3);
		Assert.Equal("defaultBgMusicMainMenu", music.clip.name);
		Assert.True(music.isPlaying);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J26_MenuMusicFadesInOnChannelOneAndFadesOutWhenTheMapOpens()
	{
		GameManager game = Boot(("KeySewer", 1));
		AudioSource music = MusicManager.Instance.channelOne;
		RunUntil(() => music.isPlaying, 2f);
		Assert.Equal("defaultBgMusicMainMenu", music.clip.name);
		var volumes = new List<float> { music.volume };
		// Sixty frames of samples; each must be at least the one before, so the fade-in never dips
		// before it reaches BgMusicVolume.
		for (int i = 0; i < 60; i++) { Host.Frame(); volumes.Add(music.volume); }
		Assert.True(volumes[0] < 0.1f);
		for (int i = 1; i < volumes.Count; i++) Assert.True(volumes[i] >= volumes[i - 1]);
		Assert.Equal(MusicManager.Instance.BgMusicVolume, music.volume);

		// ContinueGame starts the fade-out at once: a frame later the volume is already below full
		// while the music still plays, and after 1.1 s it is 0 and stopped.
		game.SendMessage("ContinueGame");
		Host.Frame();
		Assert.True(music.volume < MusicManager.Instance.BgMusicVolume);
		Assert.True(music.isPlaying);
		Host.Run(1.1f);
		Assert.Equal(0f, music.volume);
		Assert.False(music.isPlaying);
		RunUntil(() => Application.loadedLevelName == "Map", 2f);
		Assert.Empty(Host.Errors);
	}

	[Theory]
	[InlineData("Sewer", false, "defaultBgMusicForSewer")]
	[InlineData("LoonatosS", false, "defaultBgMusicForCity")]
	[InlineData("Prolog", false, "defaultBgMusicForCave")]
	[InlineData("Water", false, "defaultBgMusicForWater")]
	[InlineData("Forest", false, "defaultBgMusicForSky")]
	[InlineData("SkyShip", false, "defaultBgMusicForShip")]
	[InlineData("Castle", false, "defaultBgMusicForCastle")]
	[InlineData("LabBoss", false, "defaultBgMusicForBoss")]
	[InlineData("LabBoss", true, "defaultBgMusicForCity")]
	[InlineData("SkyTowerBoss", true, "defaultBgMusicForSky")]
	public void J26_LevelMusicFollowsTheAreaAndTheBoss(string level, bool bossDefeated, string clip)
	{
		GameManager game = InLevel(level);
		// Both boss flags take the row's value, so whichever boss the level belongs to, it is seen
		// as defeated or not; a defeated boss level plays its area's music instead of the boss
		// music.
		game.bossPoliceDefeated = game.bossGargoyle3Defeated = bossDefeated;
		MusicManager.Instance.PlayLevelMusic();
		Assert.Equal(clip, MusicManager.Instance.channelOne.clip.name);
		Assert.True(MusicManager.Instance.channelOne.isPlaying);
	}

	[Fact]
	public void J26_NoMusicAndNoSfxKeepChannelsSilent()
	{
		// With both saved switches set, no call below may start channel one or give channel two a
		// one-shot.
		GameManager game = Boot(("NoMusic", 1), ("NoSfx", 1));
		Host.Run(3f);
		AudioSource music = MusicManager.Instance.channelOne;
		Assert.False(music.isPlaying);
		game.SendMessage("PlayButtonSound");
		Assert.Null(MusicManager.Instance.channelTwo.lastOneShot);
		game.currentLevel = "Sewer";
		MusicManager.Instance.PlayLevelMusic();
		MusicManager.Instance.PlayCreditsMusic();
		MusicManager.Instance.PlayClassicMusic();
		Host.Run(2f);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void J26_UpAtTheHideyHoleRadioPlaysTheClassicMusic()
	{
		// Only the parts this check needs are built by hand: Playing mode, the map-exit flag, the
		// Up and Down buttons under UI-Buttons, the exit and a Player collider on layer 10.
		GameManager game = InLevel("LoonatosSR");
		game.gameMode = GameManager.GameMode.Playing;
		game.allowMapExitTrigger = true;
		var buttons = new GameObject("UI-Buttons");
		Add<ButtonSwitch>("Button_Up", buttons.transform);
		Add<ButtonSwitch>("Button_Down", buttons.transform);
		var exit = Touching(Exit(24f, 10f));
		var player = new GameObject("Player") { tag = "Player", layer = 10 }.AddComponent<Collider>();
		AudioSource music = MusicManager.Instance.channelOne;
		Host.Frame();

		// the physics step that sees the key comes a frame after the press
		Input.PressKey(KeyCode.UpArrow);
		Host.Frame();
		Host.Frame();
		Host.Trigger("Stay", exit, player);
		// Two stages: by about 1.2 s the level music has faded and stopped, and by about 2.7 s the
		// classic piece plays at full volume.
		Host.Run(1.2f);
		Assert.False(music.isPlaying); // the level's music faded out and stopped
		Host.Run(1.5f);
		Assert.Equal("defaultBgMusicClassic", music.clip.name);
		Assert.True(music.isPlaying);
		Assert.Equal(MusicManager.Instance.BgMusicVolume, music.volume);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J27_CameraFollowsThePlayerWithinTheLevelAndTheParallaxLayerFollowsAtItsSpeed()
	{
		InLevel("Sewer");
		var player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(10f, 15f, 0f);
		var cam = Add<Camera>("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(5f, 15f, -10f);
		cam.gameObject.AddComponent<CameraControl>();
		var layer = Add<CameraParallax>("Background");
		layer.upperYpos = 12f;

		// After 4 s the camera is centred on the player at x 10, sits at y 15.52 and keeps z -10.
		// The parallax layer sits at 0.3 times the camera's x, with its y fixed at upperYpos.
		Host.Run(4f);
		Assert.Equal(10f, cam.transform.position.x, 1);
		Assert.Equal(15.52f, cam.transform.position.y, 1);
		Assert.Equal(-10f, cam.transform.position.z, 3);
		Assert.Equal(new Vector3(cam.transform.position.x * 0.3f, 12f, -10f), layer.transform.position);

		player.transform.position = new Vector3(60f, 15f, 0f);
		Host.Run(4f);
		// The player at 60 and then at -5 lies outside the range the camera reaches in the Sewer,
		// so it stops at 49.08 and 1.72.
		Assert.Equal(49.08f, cam.transform.position.x, 1);
		player.transform.position = new Vector3(-5f, 15f, 0f);
		Host.Run(4f);
		Assert.Equal(1.72f, cam.transform.position.x, 1);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J27_ScreenFitting_AspectOrientationAndGuiScale()
	{
		var cam = Add<Camera>("Main Camera");
		cam.gameObject.AddComponent<NormalizeAspect>();
		Add<DeviceManager>("DeviceManager");
		var menu = Add<AbstractMenuBase>("Menu");
		menu.skin = new GUISkin();
		Host.Frame();
		// Against a 4:3 screen of 1024x768, the orthographic size is 5 × (16/9) / (4/3), about
		// 6.667.
		Assert.Equal(5f * (16f / 9f) / (4f / 3f), cam.orthographicSize, 4); // 1024x768 is 4:3
		Assert.Equal(1600f, menu.ScaledScreenWidth);
		// 0.64 is 1024 / 1600, the host width over the menu's scaled width.
		Assert.Equal(new Vector3(0.64f, 0.64f, 1f), GUI.matrix.scale);
		Assert.Same(menu.skin, GUI.skin);

		Input.deviceOrientation = DeviceOrientation.LandscapeRight;
		Host.Frame();
		// Each landscape device orientation is taken over by the screen; Portrait is ignored and
		// leaves the last landscape orientation in place.
		Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
		Input.deviceOrientation = DeviceOrientation.Portrait;
		Host.Frame();
		Assert.Equal(ScreenOrientation.LandscapeRight, Screen.orientation);
		Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
		Host.Frame();
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
	}

	/// <summary>
	/// A menu page open at the origin or parked at `closed`, named by uiSetName so
	/// MenuManager.ShowPage can find it by that name.
	/// </summary>
	static MenuControl Page(string name, Vector3 closed, bool open)
	{
		MenuControl page = Add<MenuControl>(name);
		page.uiSetName = name;
		page.openPosition = Vector3.zero;
		page.closePosition = closed;
		page.transform.position = open ? page.openPosition : closed;
		return page;
	}

	[Fact]
	public void J28_ShowPageSlidesTheCurrentPageOutAndTheChosenOneIn()
	{
		var manager = Add<MenuManager>("MenuManager");
		MenuControl main = Page("Main", new Vector3(-20f, 0f, 0f), true);
		MenuControl options = Page("Options", new Vector3(20f, 0f, 0f), false);
		Host.Frame();

		// Each ShowPage slides the open page to its close position and the named page to the
		// origin, within 1.1 s.
		manager.SendMessage("ShowPage", "Options");
		Host.Run(1.1f);
		Assert.Equal(Vector3.zero, options.transform.position);
		Assert.Equal(main.closePosition, main.transform.position);

		manager.SendMessage("ShowPage", "Main");
		Host.Run(1.1f);
		Assert.Equal(Vector3.zero, main.transform.position);
		Assert.Equal(options.closePosition, options.transform.position);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void J28_ThumbnailAndHitZoneAnswerOnlyTouchesInsideTheirFrame()
	{
		var cam = Add<Camera>("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 0f, -10f);
		var thumb = new GameObject("Level3") { tag = "Select" };
		thumb.AddComponent<Collider>();
		var sound = thumb.AddComponent<AudioSource>();
		var control = thumb.AddComponent<LevelSelectControl>();
		control.levelPic = thumb.AddComponent<tk2dSprite>();
		control.selectSnd = new AudioClip { name = "select" };
		var touched = new List<(GameObject, int)>();
		control.Touched += (go, id) => touched.Add((go, id));
		Touch At(float x, float y) => new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) };

		// 512,384 is the centre of the 1024x768 screen, where the camera at the origin sees the
		// thumbnail. A touch there is ignored until SetupSprite gives the thumbnail its sprite and
		// level number.
		Input.AddTouch(At(512f, 384f));
		Host.Frame();
		Assert.Empty(touched); // not set up yet
		control.SetupSprite("level3", 3);
		Assert.Equal(control.levelPic.GetSpriteIdByName("level3"), control.levelPic.spriteId);
		Input.AddTouch(At(10f, 10f));
		Host.Frame();
		Assert.Empty(touched);
		Input.AddTouch(At(512f, 384f));
		Host.Frame();
		// Only the third touch, inside the frame after setup, raises Touched, with level number 3,
		// and plays the select clip.
		Assert.Equal(new[] { (thumb, 3) }, touched);
		Assert.Equal("select", sound.clip.name);
		Assert.True(sound.isPlaying);

		// The frame spans x 10 to 110 and y 10 to 60, so 50,30 is inside and 5,30 lies left of it.
		// After Hide, even a point inside the frame no longer hits.
		var zone = new HitZone(new Rect(10f, 10f, 100f, 50f));
		int ended = 0;
		zone.onTouchEnd = () => ended++;
		Assert.True(zone.hitTest(new Vector2(50f, 30f)));
		Assert.False(zone.hitTest(new Vector2(5f, 30f)));
		zone.onTouchEnded(new Touch(), new Vector2(50f, 30f), true);
		Assert.Equal(1, ended);
		zone.Hide();
		Assert.False(zone.hitTest(new Vector2(50f, 30f)));
	}
}
