// Stand-in for the Unity engine (UnityEngine.Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): a plain scene of objects run by Host's frames. Not Unity; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && !this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object o) { Host.Destroy(o); }
		public static void DestroyImmediate(Object o) { Host.DestroyNow(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.transform.Root().gameObject.keptOnLoad = true;
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Clone(original, position, rotation);
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Host.Scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, keptOnLoad, inScene = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.Scene.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && inScene && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		// Old API: sets this object only.
		public bool active
		{
			get { return activeSelf; }
			set { activeSelf = value; Host.Activated(this); }
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in transform.Tree()) t.gameObject.activeSelf = state;
			Host.Activated(this);
		}

		public Collider collider { get { return GetComponent<Collider>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Host.Wake(c);
			return c;
		}

		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>()
		{
			foreach (Transform t in transform.Tree())
				if (t.gameObject.activeInHierarchy)
				{
					T c = t.gameObject.GetComponent<T>();
					if (c != null) return c;
				}
			return default(T);
		}

		public void SendMessage(string methodName) { Host.Send(this, methodName, null, false, true); }
		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value, true, true); }

		public static GameObject Find(string name)
		{
			// Only exact names are compared here; Unity's GameObject.Find also reads a name
			// holding '/' as a path through the hierarchy, which this stub matches only against an
			// object literally named so.
			return Host.Scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		/// <summary>
		/// Any string works as a tag in this stub, so a tag that was never defined gives null here
		/// and an empty array from FindGameObjectsWithTag, where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.Scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.Scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 localPos;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			// World position here is only the parent's position plus the local offset, ignoring
			// the parent's rotation and scale, which Unity applies; eulerAngles is a plain field
			// that takes nothing from the parent either.
			get { return parentTransform == null ? localPos : parentTransform.position + localPos; }
			set { localPos = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
				if (value != null && !value.gameObject.inScene) foreach (Transform t in Tree()) t.gameObject.inScene = false;
				Host.Activated(gameObject);
			}
		}

		// Relative to the object's own rotation (Space.Self), as Unity's Translate(Vector3): Euler angles applied z, x, then y.
		public void Translate(Vector3 translation)
		{
			Vector3 v = translation, r = eulerAngles * Mathf.Deg2Rad;
			v = new Vector3(v.x * Mathf.Cos(r.z) - v.y * Mathf.Sin(r.z), v.x * Mathf.Sin(r.z) + v.y * Mathf.Cos(r.z), v.z);
			v = new Vector3(v.x, v.y * Mathf.Cos(r.x) - v.z * Mathf.Sin(r.x), v.y * Mathf.Sin(r.x) + v.z * Mathf.Cos(r.x));
			v = new Vector3(v.x * Mathf.Cos(r.y) + v.z * Mathf.Sin(r.y), v.y, v.z * Mathf.Cos(r.y) - v.x * Mathf.Sin(r.y));
			position += v;
		}

		internal Transform Root() { return parentTransform == null ? this : parentTransform.Root(); }
		internal IEnumerable<Transform> Tree()
		{
			yield return this;
			foreach (Transform c in children.ToList())
				foreach (Transform t in c.Tree()) yield return t;
		}
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<Host.Invocation> invocations = new List<Host.Invocation>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine(this, routine) { born = Host.Now };
			coroutines.Add(co);
			co.Step();
			return co;
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invocations.Add(new Host.Invocation { method = methodName, next = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) { invocations.RemoveAll(i => i.method == methodName); }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A running coroutine: a stack of iterators, resumed by Host's frames.
	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		double waitUntil;
		Coroutine waitingFor;
		internal bool done;
		internal double born;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

		internal void Step()
		{
			while (!done)
			{
				if (Host.Now + 1e-6 < waitUntil || (waitingFor != null && !waitingFor.done)) return;
				waitingFor = null;
				IEnumerator top = stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { done = true; Host.Fail(owner, e); return; }
				if (!moved)
				{
					stack.Pop();
					done = stack.Count == 0;
					continue;
				}
				object current = top.Current;
				if (current is WaitForSeconds wait) { waitUntil = Host.Now + wait.seconds; return; }
				if (current is IEnumerator nested) { stack.Push(nested); continue; }
				if (current is Coroutine other) { waitingFor = other; continue; }
				return;
			}
		}
	}
}
