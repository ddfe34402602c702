// The start: does the engine's part. It loads the menu scene, sends Start and Update, and passes
// button clicks and the Escape key, one command a line from standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
	static string[] panels = { "Menu", "Setting", "Escape", "LevelS", "LoadingSplash" };
	static string[] levels = Enumerable.Range(1, 9).SelectMany(i => i == 1 ? new[] { "L1" } : new[] { "L" + i, "Lock" + i }).ToArray();

	static void Main()
	{
		PlayerPrefs.Load("prefs.txt");
		MenuManager menu = Load();
		Console.WriteLine(Open(menu));
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			Console.WriteLine(Click(menu, line.Trim()));
		}
	}

	// Builds the menu scene as the editor leaves it: every panel, level button and lock active.
	public static MenuManager Load()
	{
		GameObject.scene.Clear();
		foreach (string name in panels.Concat(levels)) {
			new GameObject(name);
		}
		new GameObject("GoogleAnalytics").AddComponent<GoogleAnalytics>();
		GameObject manager = new GameObject("MenuManager");
		manager.AddComponent<AudioSource>();
		MenuManager menu = manager.AddComponent<MenuManager>();
		menu.LoadingSplash = GameObject.Find("LoadingSplash");
		menu.SoundsLabel = new GameObject("SoundsLabel").AddComponent<UILabel>();
		menu.MusicLabel = new GameObject("MusicLabel").AddComponent<UILabel>();
		return menu;
	}

	public static string Open(MenuManager menu)
	{
		Send(menu, "Start");
		return Frame(menu);
	}

	// A button handler's name clicks it; "Escape" holds the Escape key for one frame.
	public static string Click(MenuManager menu, string command)
	{
		MethodInfo handler = typeof(MenuManager).GetMethod(command, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		if (command == "Escape") {
			Input.held = KeyCode.Escape;
		} else if (handler != null) {
			handler.Invoke(menu, null);
		} else {
			return "No handler " + command;
		}
		return Frame(menu);
	}

	static string Frame(MenuManager menu)
	{
		Send(menu, "Update");
		Input.held = null;
		string[] shown = panels.Where(name => GameObject.Find(name)).ToArray();
		if (GameObject.Find("LevelS")) {
			shown = shown.Concat(levels.Where(name => GameObject.Find(name))).ToArray();
		}
		return string.Join(" ", shown) + " | " + Show(menu.SoundsLabel) + " | " + Show(menu.MusicLabel) + " | music " + (menu.gameObject.GetComponent<AudioSource>().mute ? "muted" : "playing");
	}

	static string Show(UILabel label)
	{
		return label.text + ", " + (label.color.Equals(Color.green) ? "green" : "black");
	}

	// The engine sends Start and Update by name.
	static void Send(MenuManager menu, string message)
	{
		typeof(MenuManager).GetMethod(message, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, null);
	}
}
