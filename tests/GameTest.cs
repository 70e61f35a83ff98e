using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh player: the engine stand-in emptied and the game's statics as at load.
public abstract class GameTest
{
	/// <summary>
	/// Taken once, on first use of GameTest, after every class constructor has run, so the values
	/// are those at load.
	/// </summary>
	static readonly List<(FieldInfo field, object value)> statics = Snapshot();

	static List<(FieldInfo, object)> Snapshot()
	{
		var all = new List<(FieldInfo, object)>();
		// Open generic types are skipped; their statics cannot be read without type arguments.
		foreach (Type t in typeof(GameManager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) all.Add((f, f.GetValue(null)));
		}
		return all;
	}

	protected GameTest()
	{
		// Statics are restored before Host is reset, so nothing in the fresh start sees the
		// previous test's values.
		foreach ((FieldInfo field, object value) in statics) field.SetValue(null, value);
		Host.Reset();
	}

	// The first scene as the start creates it, on the given saved preferences.
	protected static GameManager Boot(params (string key, int value)[] prefs)
	{
		// The prefs are set before the first scene is built, so the game reads them as it starts;
		// a later entry for the same key wins.
		foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
		return global::Boot.FirstScene().GetComponent<GameManager>();
	}

	protected static T Add<T>(string name, Transform parent = null) where T : Component
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go.AddComponent<T>();
	}
}
