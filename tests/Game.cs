// Test helper: starts the host on a scene with fresh script statics and a PlayerPrefs file of its own.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	public static Host Start(int scene)
	{
		foreach (Type type in typeof(moveairplane).Assembly.GetTypes())
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (type.TypeInitializer != null)
				type.TypeInitializer.Invoke(null, null);
		}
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

	public static bool Drawn(string text)
	{
		return GUI.Drawn.Any(i => i.text == text);
	}
}
