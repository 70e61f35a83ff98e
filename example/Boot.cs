// The scenes' content, as the inspector wires it: the first scene, one persistent object carrying GameManager,
// HUDManager and LevelManager, its UI root (with the in-game toolkit and its pause button), game text, black fader
// and pause menu, and MusicManager on a child with two AudioSources and blank placeholder clips; then what each
// scene loaded later holds (Host.SceneLoaded). Objects
// are named, tagged and layered as the game's code looks them up; inspector fields are wired before Awake.
// Used by the start and by the tests.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Boot
{
	public static GameObject FirstScene()
	{
		var game = new GameObject("GameManager") { active = false };
		var ui = new GameObject("UI");
		ui.transform.parent = game.transform;
		var gameTxt = new GameObject("GameTxt").AddComponent<TextMesh>();
		gameTxt.transform.parent = game.transform;
		var black = new GameObject("Black");
		black.AddComponent<GUITexture>();
		black.transform.parent = game.transform;
		var music = new GameObject("MusicManager");
		music.transform.parent = game.transform;

		var manager = game.AddComponent<GameManager>();
		var hud = game.AddComponent<HUDManager>();
		game.AddComponent<LevelManager>();
		var musicManager = music.AddComponent<MusicManager>();
		manager.black = black;
		manager.hudManager = hud;
		hud.UI = ui;
		hud.gameTxt = gameTxt;
		hud.inGameToolkit = ui.AddComponent<UIToolkit>();
		hud.inGameToolkit.touchableSprites.Add(new UIButton());  // the pause button
		var menu = Make("PauseMenu", "Untagged", default, 0, game.transform);
		foreach (string txt in new[] { "PauseTxt1", "PauseTxt2" }) Make<FlipControl>(txt, null, "Untagged", menu.transform);
		hud.pauseMenu = menu.AddComponent<PauseMenu>();
		hud.pauseMenu.pauseSound = Sound("pauseSound");
		menu.active = true;
		musicManager.channelOne = music.AddComponent<AudioSource>();
		musicManager.channelTwo = music.AddComponent<AudioSource>();
		// Every public AudioClip field of GameManager and MusicManager gets a blank clip named
		// after the field, so a clip field added later needs no line here. Fields that are not
		// public stay null.
		foreach (object owner in new object[] { manager, musicManager })
			foreach (FieldInfo f in owner.GetType().GetFields())
				if (f.FieldType == typeof(AudioClip)) f.SetValue(owner, new AudioClip { name = f.Name });
		game.active = true;
		return game;
	}

	// What each scene holds that the game looks up, named as the code finds it, inspector fields wired.
	public static void Scene(string name)
	{
		switch (name)
		{
			case "Menu":
			case "HighScore":
				break;
			case "Options":
				foreach (string dot in new[] { "dotDiff", "dotMusic", "dotSfx", "dotInfo" }) Make<FlipControl>(dot);
				break;
			case "Booklet":
				foreach (string page in new[] { "Contents", "GetStarted", "GetStarted7" }) Make<BookletManager>(page);
				Make<BookletManager>("Page", b => b.pageText = Text(b));
				break;
			case "Map":
				foreach (string flip in new[] { "Buttons", "Button_Back", "GameOver" }) Make<FlipControl>(flip);
				Make<MapManager>("MapText", m => m.displayText = Text(m));
				var gui = new GameObject("GUI");
				var text = new GameObject("BuyText");
				text.transform.parent = gui.transform;
				Make<PurchaseGUIController>("PurchaseGUI", p =>
				{
					p.guiRoot = gui;
					p.removeAllLevelsBuyButton = Make<BuyControl>("Button_Buy", null, "Untagged", gui.transform).gameObject;
					p.textObj = text;
					p.purchaseInProgressRoot = new GameObject("PurchaseInProgress");
				});
				break;
			case "Intro":
				TextMesh story = On(Make("StoryText").AddComponent<TextMesh>());
				// DisplayText is also tagged "DisplayText". Its displayText is the StoryText mesh
				// on another object, made first so it can be wired in here.
				Make<IntroManager>("DisplayText", m => m.displayText = story, "DisplayText");
				foreach (string part in new[] { "CancelButton", "IntroPart1", "IntroPart1Water" }) Make<IntroManager>(part);
				break;
			case "Credits":
				TextMesh credits = On(Make("CreditsText").AddComponent<TextMesh>());
				Make<CreditsManager>("DisplayText", m => m.displayText = credits, "DisplayText");
				Make<CreditsManager>("Credits");
				Make<CreditsManager>("ScientistFemaleCredits", m => m.transform.position = new Vector3(2f, 0f, 0f));
				break;
			default:
				// Any scene name not listed is a level, and the player starts at (5, 12.35, 0).
				Level(new Vector3(5f, 12.35f, 0f));
				break;
		}
	}

	// The info pad's item icons.
	public static readonly string[] Icons = { "IconBoots", "IconGills", "IconGenerator", "IconEDefense", "IconFire", "IconInf", "IconChip", "IconGlove",
		"IconHack", "IconIce", "IconMap", "IconFist", "IconKeyS", "IconSpeed", "IconBody", "IconKeyW", "IconEarth", "IconBDefense" };

	// A level scene: the camera and the level's LevelControl; the HUD (counters and info texts, each text in every text
	// field as its name or tag picks the one it uses; level title board, health, lives and flame icons, boss health bar,
	// fly meter, chest boards, the talk board with the speakers' heads, its board and skip button); the info pad; the
	// touch buttons; the player "CyberGargoyle" at `at`, whose collider it returns.
	public static Collider Level(Vector3 at)
	{
		Make<Camera>("Main Camera", null, "MainCamera");
		Make<LevelControl>("Level");

		// The chained assignment calls AddComponent once. Each of these 13 objects therefore
		// carries one TextMesh that sits in all thirteen text fields, and the HUDControl reads
		// whichever one its name or tag selects.
		foreach ((string name, string tag) in new[] { ("ScoreTxt", "HUD_Score"), ("PreScoreTxt", "Untagged"), ("eCardSTTxt", "HUD_ECardST"),
			("ChestECardTxt", "HUD_ChestECard"), ("ChestKeyTxt", "HUD_ChestKey"), ("DarumaTxt", "HUD_Daruma"), ("AshtamangalaTxt", "HUD_Ashtamangala"),
			("ObjectiveTxt", "Untagged"), ("CurrentObjTxt", "Untagged"), ("SideObjectiveTxt", "Untagged"), ("CurrentSideObjTxt", "Untagged"),
			("ItemsTxt", "Untagged"), ("FireFlamesTxt", "Untagged") })
			Hud(name, tag, h => h.scoreTxt = h.preScoreTxt = h.eCardSTTxt = h.chestECardTxt = h.chestKeyTxt = h.darumaTxt = h.ashtamangalaTxt
				= h.objTxt = h.currentObjTxt = h.sideObjTxt = h.currentSideObjTxt = h.itemTxt = h.fireFlameTxt = h.gameObject.AddComponent<TextMesh>());
		// Name and tag are the same here: HUDHealth1-5, HUDHealthMax2-5 (Range(2, 4) counts 2, 3,
		// 4, 5), HUDLives1-7 and the five boards, 21 objects in all.
		foreach (string tag in Enumerable.Range(1, 5).Select(i => "HUDHealth" + i)
			.Concat(Enumerable.Range(2, 4).Select(i => "HUDHealthMax" + i))
			.Concat(Enumerable.Range(1, 7).Select(i => "HUDLives" + i))
			.Concat(new[] { "FireFlame", "IceFlame", "EarthFlame", "TxtBGCenter", "TxtBGBoss" }))
			Hud(tag, tag);
		for (int i = 1; i <= 30; i++) Hud("health" + i);
		foreach (string name in new[] { "CancelButton", "HeadCG", "HeadG", "HeadS", "HeadP", "HeadN", "HeadGF", "HeadSF", "HeadQ" }) Hud(name);
		Hud("FlyMeter", "HUD_Fly", h => h.flyProgress = Make<LinearProgressMeter>("FlyProgress", null, "Untagged", h.transform));
		foreach (string name in new[] { "ConvText", "ChestTxt", "ChestTxt2" })
		{
			GameObject board = Make(name);
			board.AddComponent<TextMesh>();
			// ConvManager reads its TextMesh through GetComponent, so the mesh goes on first. On
			// activates the board only after both are present.
			On(board.AddComponent<ConvManager>());
		}

		Make<InfoMenu>("PadBG", m => m.tabletBG = m.gameObject.AddComponent<tk2dSprite>());
		Make<InfoMenu>("ButtonX", m => m.closeButton = m.gameObject.AddComponent<tk2dSprite>());
		foreach (string icon in Icons) Make<InfoMenu>(icon);
		var buttons = Make<ButtonInGameControl>("UI-Buttons");
		foreach (string name in new[] { "Button_Up", "Button_Down" }) Make<ButtonSwitch>(name, null, "Untagged", buttons.transform);

		GameObject player = Make("CyberGargoyle", "Player", at, 10);
		player.AddComponent<tk2dSpriteAnimator>();
		Collider body = player.AddComponent<Collider>();
		PlayerControl control = player.AddComponent<PlayerControl>();
		// The flame's shot shares the player's layer 10.
		control.flame = ShotPrefab<FireballControl>("FireFlame", "Flame", "Untagged", 10);
		control.waterSplash = Host.Prefab("WaterSplash").transform;
		control.hitSound = Sound("hitSound");
		control.attackSound = Sound("attackSound");
		control.defenseSound = Sound("defenseSound");
		control.defenseLaserSound = Sound("defenseLaserSound");
		control.jumpOnIceWallSound = Sound("jumpOnIceWallSound");
		player.active = true;
		return body;
	}

	// A HUD piece: its HUDControl with its sprite in every sprite field (the piece's name or tag picks the one it uses), then `wire`.
	static HUDControl Hud(string name, string tag = "Untagged", Action<HUDControl> wire = null)
	{
		// `wire` runs while the object is still inactive; Make<T> activates it afterwards.
		return Make<HUDControl>(name, h =>
		{
			// One sprite fills all seven sprite fields, in the same way the text fields are filled
			// in Level.
			h.txtBGCenter = h.txtBossBG = h.headCG = h.headBoss = h.headNPC = h.headQ = h.cancelButton = h.gameObject.AddComponent<tk2dSprite>();
			wire?.Invoke(h);
		}, tag);
	}

	// An object of the scene, inactive until its components are added and wired.
	public static GameObject Make(string name, string tag = "Untagged", Vector3 at = default, int layer = 0, Transform parent = null)
	{
		// Inactive first, so components added before On get their Awake only on activation, after
		// `wire`.
		var go = new GameObject(name) { active = false, tag = tag, layer = layer };
		if (parent != null) go.transform.parent = parent;
		// Set after parenting, so `at` is a world position whatever the parent.
		go.transform.position = at;
		return go;
	}

	// An object with one component, wired, then active.
	public static T Make<T>(string name, Action<T> wire = null, string tag = "Untagged", Transform parent = null) where T : Component
	{
		T c = Make(name, tag, default, 0, parent).AddComponent<T>();
		wire?.Invoke(c);
		return On(c);
	}

	/// <summary>
	/// Returns its argument so creation and activation chain in one expression.
	/// </summary>
	public static T On<T>(T component) where T : Component
	{
		component.gameObject.active = true;
		return component;
	}

	public static AudioClip Sound(string name) { return new AudioClip { name = name }; }

	static TextMesh Text(Component c) { return c.gameObject.AddComponent<TextMesh>(); }

	// A patrol point under `owner`.
	public static Transform Point(GameObject owner, string name)
	{
		var point = new GameObject(name);
		point.transform.parent = owner.transform;
		point.AddComponent<Patrolpoint>();
		return point.transform;
	}

	// A shot's prefab: a root holding the shot (its sprite, its trigger, its script) and the shot's two patrol points.
	public static Transform ShotPrefab<T>(string root, string name, string tag, int layer) where T : Component
	{
		GameObject prefab = Host.Prefab(root);
		var shot = new GameObject(name);
		shot.transform.parent = prefab.transform;
		shot.tag = tag;
		shot.layer = layer;
		shot.AddComponent<Collider>();
		// T only picks the branch. Any T other than FireballControl gets a sprite and a
		// StoreyControl, and T itself is never added.
		if (typeof(T) == typeof(FireballControl))
		{
			shot.AddComponent<tk2dSpriteAnimator>();
			FireballControl flame = shot.AddComponent<FireballControl>();
			// Patrol points hang from the prefab root, beside the shot rather than under it.
			flame.patrolPointStart = Point(prefab, "PatrolPointStart");
			flame.patrolPointEnd = Point(prefab, "PatrolPointEnd");
			flame.splashSound = Sound("splashSound");
			flame.iceSound = Sound("iceSound");
		}
		else
		{
			shot.AddComponent<tk2dSprite>();
			StoreyControl storey = shot.AddComponent<StoreyControl>();
			storey.patrolPointStart = Point(prefab, "PatrolPointStart");
			storey.patrolPointEnd = Point(prefab, "PatrolPointEnd");
		}
		return prefab.transform;
	}
}
