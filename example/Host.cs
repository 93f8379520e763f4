// The host: does the engine's part for the game scripts. It loads the scenes built in Scenes.cs,
// runs the frame loop, feeds timed input and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public sealed class Host
{
	/// <summary>Everything printed, one line each, prefixed with the run time in seconds.</summary>
	public readonly List<string> Lines = new List<string>();
	public bool Echo;
	private HashSet<string> shownGui = new HashSet<string>();
	private HashSet<GUITexture> onScreen = new HashSet<GUITexture>();
	private readonly HashSet<string> shownExceptions = new HashSet<string>();
	private HashSet<string> soundsLastFrame = new HashSet<string>(), soundsThisFrame = new HashSet<string>();
	private int lastStatusSecond;

	public Host(string prefsPath, int scene = 0)
	{
		EngineHost.Reset();
		EngineHost.Scenes = Scenes.BuildOrder;
		EngineHost.BuildScene = Scenes.Build;
		EngineHost.Output = Print;
		EngineHost.FrameDrawn = ReportScreen;
		Input.LoadButtons(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "InputManager.txt"));
		PlayerPrefs.Path = prefsPath;
		EngineHost.LoadLevel(scene);
	}

	private void Print(string line)
	{
		if (line.StartsWith("load "))
		{
			shownExceptions.Clear();
			shownGui.Clear();
		}
		if (line.StartsWith("exception ") && !shownExceptions.Add(line))
			return;
		// A sound started again on every frame is shown once.
		if (line.StartsWith("sound ") && (!soundsThisFrame.Add(line) || soundsLastFrame.Contains(line)))
			return;
		line = EngineHost.RunTime.ToString("0.00", CultureInfo.InvariantCulture) + " " + line;
		Lines.Add(line);
		if (Echo)
			Console.WriteLine(line);
	}

	/// <summary>The character the player controls, while a stage has one.</summary>
	public static GameObject Controlled
	{
		get { GameObject go = SelectCharacter.currentPlayer as GameObject; return go ? go : null; }
	}

	/// <summary>
	/// Runs for the given seconds of run time. Events, at seconds from now: key@T:NAME (pressed for
	/// one frame), hold@T1-T2:NAME, type@T:TEXT (\b erases), click@T:CAPTION, hit@T:TAG:left|right
	/// (a collision on the controlled character), enter@T:OBJECT, exit@T:OBJECT (a trigger on a
	/// named object), set@T:Class.field=value and show@T:OBJECT (prints its state).
	/// </summary>
	public void Run(float seconds, params string[] events)
	{
		float start = EngineHost.RunTime;
		var pending = new List<string>(events);
		while (EngineHost.RunTime - start < seconds - 1e-4f && !EngineHost.QuitRequested)
		{
			float now = EngineHost.RunTime + EngineHost.FrameStep - start + 1e-4f;
			var keys = new List<string>();
			foreach (string e in pending.ToArray())
			{
				int at = e.IndexOf('@'), colon = e.IndexOf(':');
				string kind = e.Substring(0, at), arg = e.Substring(colon + 1);
				string[] span = e.Substring(at + 1, colon - at - 1).Split('-');
				float from = Seconds(span[0]);
				if (kind == "hold")
				{
					if (now >= from && now < Seconds(span[1]))
						keys.Add(arg);
					continue;
				}
				if (now < from)
					continue;
				pending.Remove(e);
				Apply(kind, arg, keys);
			}
			Input.SetKeys(keys);
			EngineHost.Frame();
		}
	}

	private static float Seconds(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	private void Apply(string kind, string arg, List<string> keys)
	{
		switch (kind)
		{
			case "key": keys.Add(arg); break;
			case "type": Input.inputString = arg.Replace("\\b", "\b"); break;
			case "click": GUI.HostClick = arg; break;
			case "hit": Hit(arg.Split(':')[0], arg.EndsWith(":left")); break;
			case "enter": EngineHost.Send(Named(arg), "OnTriggerEnter", null); break;
			case "exit": EngineHost.Send(Named(arg), "OnTriggerExit", null); break;
			case "set": Set(arg); break;
			case "show": Show(arg); break;
			default: throw new ArgumentException("unknown event " + kind);
		}
	}

	/// <summary>A collision on the controlled character from a new object with the tag, on its left or right.</summary>
	private static void Hit(string tag, bool left)
	{
		Transform player = Controlled.transform;
		var other = new GameObject("hit_" + tag);
		other.tag = tag;
		Vector3 point = player.position + player.right * (left ? -2f : 2f);
		other.transform.position = point;
		EngineHost.Send(Controlled, "OnCollisionEnter", new Collision(other, point));
		UnityEngine.Object.Destroy(other);
	}

	/// <summary>A part of the controlled character by name, else any object of the scene by name, active or not.</summary>
	private static GameObject Named(string name)
	{
		Transform part = Controlled ? Controlled.transform.Find(name) : null;
		return part ? part.gameObject : Array.Find(EngineHost.AllObjects, go => go.name == name);
	}

	/// <summary>Prints an object's state: active, pose, playing animation states, light, renderer, text.</summary>
	private void Show(string name)
	{
		GameObject go = Named(name);
		if (!go)
		{
			Print("show " + name + " missing");
			return;
		}
		string line = "show " + go.name + (go.active ? " active" : " inactive") + " pos " + go.transform.position + " rot " + go.transform.eulerAngles;
		if (go.animation)
			foreach (AnimationState state in go.animation)
				if (state.enabled)
					line += " anim " + state.name;
		if (go.light)
			line += go.light.enabled ? " light on" : " light off";
		if (go.renderer)
			line += go.renderer.enabled ? " renderer on" : " renderer off";
		if (go.GetComponent<TextMesh>())
			line += " text " + go.GetComponent<TextMesh>().text;
		Print(line);
	}

	/// <summary>Sets a script's static field, standing in for scripts that are not part of this code.</summary>
	public static void Set(string assignment)
	{
		int dot = assignment.IndexOf('.'), eq = assignment.IndexOf('=');
		Type type = typeof(moveairplane).Assembly.GetType(assignment.Substring(0, dot), true);
		FieldInfo field = type.GetField(assignment.Substring(dot + 1, eq - dot - 1), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
		string text = assignment.Substring(eq + 1);
		int whole;
		object value = int.TryParse(text, out whole) ? (object)whole : text;
		field.SetValue(null, field.FieldType == typeof(object) ? value : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
	}

	/// <summary>Prints GUI items that appear, GUITextures that come on or go off screen, and the stage status.</summary>
	private void ReportScreen()
	{
		soundsLastFrame = soundsThisFrame;
		soundsThisFrame = new HashSet<string>();
		var gui = new HashSet<string>();
		foreach (GUIItem item in GUI.Drawn)
		{
			string line = "gui " + item + (item.color == Color.white ? "" : " " + item.color);
			if (gui.Add(line) && !shownGui.Contains(line))
				Print(line);
		}
		shownGui = gui;
		var visible = new HashSet<GUITexture>();
		foreach (GameObject go in EngineHost.AllObjects)
		{
			GUITexture t = go.guiTexture;
			if (t != null && t.OnScreen())
				visible.Add(t);
		}
		foreach (GUITexture t in visible)
			if (!onScreen.Contains(t))
				Print("on screen " + t.name);
		foreach (GUITexture t in onScreen)
			if (!visible.Contains(t) && t)
				Print("off screen " + t.name);
		onScreen = visible;
		int second = (int)EngineHost.RunTime;
		if (second != lastStatusSecond && Controlled && Application.loadedLevel >= 3 && Application.loadedLevel <= 5)
		{
			Transform p = Controlled.transform;
			Print("status " + Controlled.name + " pos " + p.position + " rot " + p.eulerAngles
				+ " speed " + moveairplane.speed.ToString("0", CultureInfo.InvariantCulture)
				+ " hp " + ((CharacterDamage)Controlled.GetComponent(typeof(CharacterDamage))).hitPoints
				+ " attack " + moveairplane.attackMode + " time " + TimeLeft.timeLeft
				+ " boss " + TimeLeft.bossTimer.ToString("0.0", CultureInfo.InvariantCulture));
		}
		lastStatusSecond = second;
	}

	/// <summary>host [--scene N|name] [--seconds S] [--prefs FILE] [events...]</summary>
	public static int Main(string[] args)
	{
		int scene = 0;
		float seconds = 10;
		string prefs = "game.prefs";
		var events = new List<string>();
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--scene")
			{
				string s = args[++i];
				scene = int.TryParse(s, out scene) ? scene : Array.FindIndex(Scenes.BuildOrder, n => string.Equals(n, s, StringComparison.OrdinalIgnoreCase));
			}
			else if (args[i] == "--seconds")
				seconds = Seconds(args[++i]);
			else if (args[i] == "--prefs")
				prefs = args[++i];
			else
				events.Add(args[i]);
		}
		var host = new Host(prefs, scene) { Echo = true };
		foreach (string line in host.Lines)
			Console.WriteLine(line);
		host.Run(seconds, events.ToArray());
		return 0;
	}
}
