using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Boot;

// The scene pieces and look-ups the level tests share (`using static LevelScene;`), beside what every scene holds (example/Boot.cs).
// Objects are named, tagged and layered as the game's code looks them up; inspector fields are wired before Awake.
static class LevelScene
{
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
		// Closed and open looks are children at the object's own place; Shown checks which one is
		// active.
		o.closed = Make("Closed", "Untagged", at, 0, go.transform);
		o.open = Make("Open", "Untagged", at, 0, go.transform);
		o.objectSound = Sound("objectSound");
		o.lockedSound = Sound("lockedSound");
		o.laserDoorSound = Sound("laserDoorSound");
		o.domeDefSound = Sound("domeDefSound");
		// The wire callback runs before On, so its fields are set as inspector fields would be.
		wire?.Invoke(o);
		return On(o);
	}

	public static ExitControl Exit(float x, float y)
	{
		GameObject go = Make("Exit", "Untagged", new Vector3(x, y, 0f));
		go.AddComponent<Collider>();
		return On(go.AddComponent<ExitControl>());
	}

	// A platform: PlatformControl with its patrol points, the platform's sprite on a child (theActualPlatform).
	public static PlatformControl Platform(string name, Vector3 at)
	{
		// Platforms use layer 13, the layer the ground triggers use.
		GameObject platform = Make(name, "Platform", at, 13);
		On(Make("Sprite", "Platform", at, 13, platform.transform).AddComponent<tk2dSprite>());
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
		// The unit is named after its tag and stays inactive until its triggers and prefab fields
		// are wired; EnemyControl wakes only when it is set active.
		var unit = new GameObject(tag) { active = false, tag = tag };
		unit.transform.parent = root.transform;
		unit.transform.localPosition = Vector3.zero;
		var sprite = new GameObject("Sprite");
		sprite.transform.parent = unit.transform;
		sprite.transform.localPosition = Vector3.zero;
		sprite.AddComponent<tk2dSpriteAnimator>();
		foreach (string handler in handlers)
		{
			// A trigger is named after its handler, lowered, with Trigger appended ("Body" gives
			// "bodyTrigger"); Trigger looks it up by the same rule.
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
		// Sent after activation, so the enemy is awake when it lands.
		if (handlers.Contains("Ground")) Host.Trigger("Enter", Trigger(enemy, "Ground"), Thing("Ground", "Untagged", 13));
		return enemy;
	}

	public static Collider Trigger(EnemyControl enemy, string handler)
	{
		// The unit's first child is the sprite. First throws if the handler was not passed to
		// Enemy.
		return enemy.transform.Cast<Transform>().First().Cast<Transform>().First(t => t.gameObject.name == handler.ToLower() + "Trigger").GetComponent<Collider>();
	}

	// A touch button pressed while the player stands in the object's trigger.
	public static void PressAt(string button, Component o)
	{
		Collider player = Touching(Find("CyberGargoyle"));
		// The player is reported inside the object both before and after the button message, so
		// the press is seen whichever order the scripts check in.
		Host.Trigger("Stay", Touching(o), player);
		GameManager.Instance.SendMessage(button);
		Host.Trigger("Stay", Touching(o), player);
		Host.Frame();
	}

	// Runs frames until `done` holds, at most `seconds` of game time.
	public static void RunUntil(Func<bool> done, float seconds = 10f)
	{
		// One frame counts as 0.02 s: 10 s allows 500 frames. The cast truncates, so under 0.02 s
		// runs no frame and only checks.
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
	/// <summary>
	/// Null when channel two has played no one-shot.
	/// </summary>
	public static string LastSound() { return MusicManager.Instance.channelTwo.lastOneShot?.name; }
}
