using System;
using System.Linq;
using UnityEngine;
using Xunit;

// What every level scene holds, and the scene pieces and look-ups the level tests share (`using static LevelScene;`).
// Objects are named, tagged and layered as the game's code looks them up; inspector fields are wired before Awake.
static class LevelScene
{
	// The info pad's item icons.
	public static readonly string[] Icons = { "IconBoots", "IconGills", "IconGenerator", "IconEDefense", "IconFire", "IconInf", "IconChip", "IconGlove",
		"IconHack", "IconIce", "IconMap", "IconFist", "IconKeyS", "IconSpeed", "IconBody", "IconKeyW", "IconEarth", "IconBDefense" };

	// A level scene: the camera and the level's LevelControl; the HUD (counters and info texts, each text in every text
	// field as its name or tag picks the one it uses; level title board, health, lives and flame icons, boss health bar,
	// fly meter, chest boards, the talk board with the speakers' heads, its board and skip button); the info pad; the
	// touch buttons; the player "CyberGargoyle" at `at`, whose collider it returns.
	public static Collider Build(Vector3 at)
	{
		Make<Camera>("Main Camera", null, "MainCamera");
		Make<LevelControl>("Level");

		foreach ((string name, string tag) in new[] { ("ScoreTxt", "HUD_Score"), ("PreScoreTxt", "Untagged"), ("eCardSTTxt", "HUD_ECardST"),
			("ChestECardTxt", "HUD_ChestECard"), ("ChestKeyTxt", "HUD_ChestKey"), ("DarumaTxt", "HUD_Daruma"), ("AshtamangalaTxt", "HUD_Ashtamangala"),
			("ObjectiveTxt", "Untagged"), ("CurrentObjTxt", "Untagged"), ("SideObjectiveTxt", "Untagged"), ("CurrentSideObjTxt", "Untagged"),
			("ItemsTxt", "Untagged"), ("FireFlamesTxt", "Untagged") })
			Hud(name, tag, h => h.scoreTxt = h.preScoreTxt = h.eCardSTTxt = h.chestECardTxt = h.chestKeyTxt = h.darumaTxt = h.ashtamangalaTxt
				= h.objTxt = h.currentObjTxt = h.sideObjTxt = h.currentSideObjTxt = h.itemTxt = h.fireFlameTxt = h.gameObject.AddComponent<TextMesh>());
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
		return Make<HUDControl>(name, h =>
		{
			h.txtBGCenter = h.txtBossBG = h.headCG = h.headBoss = h.headNPC = h.headQ = h.cancelButton = h.gameObject.AddComponent<tk2dSprite>();
			wire?.Invoke(h);
		}, tag);
	}

	// The Intro scene: the story text shown by the object tagged DisplayText, the cancel button and picture 1's layers.
	public static TextMesh Intro()
	{
		TextMesh story = Make("StoryText").AddComponent<TextMesh>();
		Make<IntroManager>("DisplayText", m => m.displayText = story, "DisplayText");
		foreach (string name in new[] { "CancelButton", "IntroPart1", "IntroPart1Water" }) Make<IntroManager>(name);
		return story;
	}

	// An object of the scene, inactive until its components are added and wired.
	public static GameObject Make(string name, string tag = "Untagged", Vector3 at = default, int layer = 0, Transform parent = null)
	{
		var go = new GameObject(name) { active = false, tag = tag, layer = layer };
		if (parent != null) go.transform.parent = parent;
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

	public static T On<T>(T component) where T : Component
	{
		component.gameObject.active = true;
		return component;
	}

	public static AudioClip Sound(string name) { return new AudioClip { name = name }; }

	static Transform Point(GameObject owner, string name)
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
		if (typeof(T) == typeof(FireballControl))
		{
			shot.AddComponent<tk2dSpriteAnimator>();
			FireballControl flame = shot.AddComponent<FireballControl>();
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

	// A plain trigger collider.
	public static Collider Thing(string name, string tag = "Untagged", int layer = 0, Vector3 at = default, Transform parent = null)
	{
		return On(Make(name, tag, at, layer, parent).AddComponent<Collider>());
	}

	// An object with ObjectControl2 as the scenes hold them: a trigger collider, its closed and open looks, its sounds.
	public static ObjectControl2 Object2(string name, string tag, Vector3 at, Action<ObjectControl2> wire = null)
	{
		GameObject go = Make(name, tag, at);
		go.AddComponent<Collider>();
		ObjectControl2 o = go.AddComponent<ObjectControl2>();
		o.closed = Make("Closed", "Untagged", at, 0, go.transform);
		o.open = Make("Open", "Untagged", at, 0, go.transform);
		o.objectSound = Sound("objectSound");
		o.lockedSound = Sound("lockedSound");
		o.laserDoorSound = Sound("laserDoorSound");
		o.domeDefSound = Sound("domeDefSound");
		wire?.Invoke(o);
		return On(o);
	}

	public static ExitControl Exit(float x, float y)
	{
		GameObject go = Make("Exit", "Untagged", new Vector3(x, y, 0f));
		go.AddComponent<Collider>();
		return On(go.AddComponent<ExitControl>());
	}

	public static PlatformControl Platform(string name, Vector3 at)
	{
		GameObject platform = Make(name, "Platform", at, 13);
		platform.AddComponent<tk2dSprite>();
		PlatformControl control = platform.AddComponent<PlatformControl>();
		control.patrolPointStart = Point(platform, "PatrolPointStart");
		control.patrolPointEnd = Point(platform, "PatrolPointEnd");
		return On(control);
	}

	// An enemy as its prefab holds it, placed at `at`: a root, the tagged object with EnemyControl, the
	// animated sprite child (theActualEnemy), and under the sprite one trigger collider per handler it
	// serves; its ground trigger stands on the ground from the start.
	public static EnemyControl Enemy(string name, string tag, Vector3 at, params string[] handlers)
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

	public static Collider Trigger(EnemyControl enemy, string handler)
	{
		return enemy.transform.Cast<Transform>().First().Cast<Transform>().First(t => t.gameObject.name == handler.ToLower() + "Trigger").GetComponent<Collider>();
	}

	// A touch button pressed while the player stands in the object's trigger.
	public static void PressAt(string button, Component o)
	{
		Collider player = Touching(Find("CyberGargoyle"));
		Host.Trigger("Stay", Touching(o), player);
		GameManager.Instance.SendMessage(button);
		Host.Trigger("Stay", Touching(o), player);
		Host.Frame();
	}

	// Runs frames until `done` holds, at most `seconds` of game time.
	public static void RunUntil(Func<bool> done, float seconds = 10f)
	{
		for (int i = (int)(seconds / 0.02f); i > 0 && !done(); i--) Host.Frame();
		Assert.True(done(), "still waiting after " + seconds + " s");
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
	public static float X(string name) { return Find(name).transform.position.x; }
	public static float Z(string name) { return Find(name).transform.position.z; }
	public static string Txt(string name) { return Find(name).GetComponent<TextMesh>().text; }
	public static string Anim(Component c) { return Anim(c.gameObject); }
	public static string Anim(GameObject go) { return go.GetComponent<tk2dSpriteAnimator>().CurrentClip.name; }
	public static Collider Touching(Component c) { return c.GetComponent<Collider>(); }
	public static Collider Touching(GameObject go) { return go.GetComponent<Collider>(); }
	public static bool Shown(ObjectControl2 o) { return o.open.activeInHierarchy && !o.closed.activeInHierarchy; }
	public static string LastSound() { return MusicManager.Instance.channelTwo.lastOneShot?.name; }
}
