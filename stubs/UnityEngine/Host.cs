// Stand-in for the Unity engine's player loop: plays the engine's part for the start and the tests
// (frames, messages by name, destroys, level loads, input). Not Unity; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation { public string method; public double next; public float rate; }

		internal static readonly List<GameObject> Scene = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<string> levels = new List<string>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static string levelToLoad;
		internal static double Now;

		// Builds the objects of a scene when it loads (the scene's content is the host's part).
		public static Action<string> SceneLoaded;
		// Errors and exceptions logged, as Unity's console would show them.
		public static readonly List<string> Errors = new List<string>();
		public static bool QuitRequested { get; private set; }

		// Forgets every object, preference, input and time: a fresh player.
		public static void Reset()
		{
			Scene.Clear();
			toDestroy.Clear();
			Errors.Clear();
			levelToLoad = null;
			SceneLoaded = null;
			QuitRequested = false;
			Now = 0;
			Time.deltaTime = 0;
			Application.loadedLevelName = "";
			Application.openedURL = null;
			Input.Clear();
			PlayerPrefs.values.Clear();
			Random.seed = new System.Random(1);
		}

		// A prefab: an object outside the scene, copied by Instantiate.
		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name);
			go.inScene = false;
			Scene.Remove(go);
			return go;
		}

		// Runs `seconds` of game time in frames of `step`.
		public static void Run(float seconds, float step = 0.02f)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0 && !QuitRequested; i--) Frame(step);
		}

		public static void Frame(float step = 0.02f)
		{
			Time.deltaTime = step;
			Now += step;
			Input.NextFrame();
			foreach (Component c in Live()) if (!c.started && c.awoken) { c.started = true; Call(c, "Start", null); }
			// Here FixedUpdate runs exactly once per frame, whatever the step; Unity runs it on
			// its own fixed timestep, zero or more times per frame.
			Each("FixedUpdate");
			Each("Update");
			foreach (MonoBehaviour m in Live().OfType<MonoBehaviour>())
			{
				// one started in this frame has run to its first yield and resumes in the next
				foreach (Coroutine co in m.coroutines.ToList()) if (Alive(m) && co.born < Now) co.Step();
				m.coroutines.RemoveAll(co => co.done);
				foreach (Invocation i in m.invocations.ToList())
					if (Alive(m) && Now + 1e-6 >= i.next) { i.next += i.rate; Call(m, i.method, null); }
			}
			Each("LateUpdate");
			Each("OnGUI");
			foreach (Object o in toDestroy.ToList()) DestroyNow(o);
			toDestroy.Clear();
			if (levelToLoad != null) LoadNow();
		}

		// Sends OnTriggerEnter/Stay/Exit (kind) to both colliders' objects where they meet.
		public static void Trigger(string kind, Collider a, Collider b)
		{
			Send(a.gameObject, "OnTrigger" + kind, b, true, false);
			Send(b.gameObject, "OnTrigger" + kind, a, true, false);
		}

		static IEnumerable<Component> Live() { return Scene.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList()).Where(c => c.awoken); }
		static bool Alive(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy; }
		static void Each(string message) { foreach (Component c in Live()) if (Alive(c) && c.started) Call(c, message, null); }

		internal static void Wake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			Call(c, "Awake", null);
		}

		internal static void Activated(GameObject go)
		{
			foreach (Transform t in go.transform.Tree())
				if (t.gameObject.activeInHierarchy)
					foreach (Component c in t.gameObject.components.ToList()) Wake(c);
				else
					foreach (MonoBehaviour m in t.gameObject.components.OfType<MonoBehaviour>()) m.coroutines.Clear();
		}

		static MethodInfo Find(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
			return methods[(type, name, args)] = found;
		}

		// Calls a message method on one component; one returning IEnumerator runs as a coroutine.
		static bool Call(Component c, string name, object[] args)
		{
			MethodInfo m = Find(c.GetType(), name, args == null ? 0 : args.Length);
			if (m == null && args != null) m = Find(c.GetType(), name, 0);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Fail(c, e.InnerException); }
			return true;
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue, bool requireReceiver)
		{
			bool received = false;
			foreach (Component c in go.components.ToList())
				if (!c.destroyed) received |= Call(c, name, hasValue ? new[] { value } : null);
			if (!received && requireReceiver) Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
		}

		internal static void Fail(Object where, Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + where?.name + ")\n" + e.StackTrace);
		}

		internal static void Destroy(Object o) { if (o && !toDestroy.Contains(o)) toDestroy.Add(o); }

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is Component c && !(o is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.transform.parent?.children.Remove(go.transform);
			foreach (Transform t in go.transform.Tree().ToList())
			{
				t.gameObject.destroyed = true;
				foreach (Component part in t.gameObject.components) part.destroyed = true;
				Scene.Remove(t.gameObject);
			}
		}

		internal static void LoadLevel(string name) { levelToLoad = name; }

		static void LoadNow()
		{
			string name = levelToLoad;
			levelToLoad = null;
			foreach (GameObject go in Scene.ToList()) if (go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
			if (!levels.Contains(name)) levels.Add(name);
			Application.loadedLevelName = name;
			SceneLoaded?.Invoke(name);
			// The index passed is the order in which this host first loaded the level, not the
			// build-settings index that Unity passes.
			foreach (GameObject go in Scene.ToList()) if (go.activeInHierarchy) Send(go, "OnLevelWasLoaded", levels.IndexOf(name), true, false);
		}

		internal static void Quit()
		{
			if (QuitRequested) return;
			QuitRequested = true;
			foreach (GameObject go in Scene.ToList()) if (go.activeInHierarchy) Send(go, "OnApplicationQuit", null, false, false);
		}

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			foreach (Transform t in source.transform.Tree())
			{
				var copy = new GameObject(t == source.transform ? source.name + "(Clone)" : t.gameObject.name);
				copy.tag = t.gameObject.tag;
				copy.layer = t.gameObject.layer;
				copy.activeSelf = t.gameObject.activeSelf;
				copy.transform.eulerAngles = t.eulerAngles;
				copy.transform.localScale = t.localScale;
				if (t != source.transform) copy.transform.parent = (Transform)map[t.parent];
				copy.transform.localPosition = t.localPosition;
				map[t.gameObject] = copy;
				map[t] = copy.transform;
				foreach (Component c in t.gameObject.components.Where(c => !(c is Transform)))
				{
					// MemberwiseClone copies every field, private and non-serialized ones
					// included; Unity's Instantiate copies only serialized fields and leaves the
					// others as a new instance has them.
					var part = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
					part.gameObject = copy;
					part.awoken = part.started = false;
					foreach (FieldInfo f in typeof(MonoBehaviour).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
						if (part is MonoBehaviour) f.SetValue(part, Activator.CreateInstance(f.FieldType));
					copy.components.Add(part);
					map[c] = part;
				}
			}
			foreach (Component part in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				for (Type t = part.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(part) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(part, mapped);
			var root = (GameObject)map[source];
			root.transform.position = position;
			root.transform.eulerAngles = rotation.eulerAngles;
			Activated(root);
			return map[original];
		}
	}
}
