// Test helper: starts the host on a scene with fresh script statics and a PlayerPrefs file of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	static Dictionary<FieldInfo, object> initialStatics;

	/// <summary>Puts every script static back to its initial value, lets setup set some, then loads the scene.</summary>
	public static Host Start(int scene, Action setup = null)
	{
		if (initialStatics == null)
		{
			initialStatics = new Dictionary<FieldInfo, object>();
			foreach (Type type in typeof(moveairplane).Assembly.GetTypes())
			{
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly)
						initialStatics[f] = f.GetValue(null);
			}
		}
		foreach (KeyValuePair<FieldInfo, object> initial in initialStatics)
			initial.Key.SetValue(null, initial.Value is Array ? ((Array)initial.Value).Clone() : initial.Value);
		if (setup != null)
			setup();
		return new Host(Path.Combine(Path.GetTempPath(), "test-" + Guid.NewGuid().ToString("N") + ".prefs"), scene);
	}

	/// <summary>A component of the active object with that name.</summary>
	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static bool Shown(Host host, string text)
	{
		return host.Lines.Any(l => l.Contains(text));
	}

	public static GameObject Player
	{
		get { return Host.Controlled; }
	}

	public static bool Drawn(string text)
	{
		return GUI.Drawn.Any(i => i.text == text);
	}
}
