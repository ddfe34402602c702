// Stand-in for the Unity engine: only the members MenuManager calls, and the least the start needs
// to set the scene up. Nothing is rendered or played; what the app is asked to do is printed and kept.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Object
	{
		public static implicit operator bool(Object o)
		{
			return o != null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
	}

	public class AudioSource : Component
	{
		public bool mute;
	}

	public class GameObject : Object
	{
		// The loaded scene.
		public static List<GameObject> scene = new List<GameObject>();
		public string name;
		public bool activeSelf = true;
		private List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		// Like the engine's, finds active objects only.
		public static GameObject Find(string name)
		{
			return scene.Find(o => o.activeSelf && o.name == name);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}
	}

	// Kept in a plain text file, one key=value a line.
	public static class PlayerPrefs
	{
		private static string path;
		private static Dictionary<string, string> values = new Dictionary<string, string>();

		public static void Load(string file)
		{
			path = file;
			values.Clear();
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					int i = line.IndexOf('=');
					if (i > 0) {
						values[line.Substring(0, i)] = line.Substring(i + 1);
					}
				}
			}
		}

		public static string GetString(string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static int GetInt(string key)
		{
			int value;
			return int.TryParse(GetString(key), out value) ? value : 0;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) {
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(path, lines);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		// The key held down this frame, if any.
		public static KeyCode? held;

		public static bool GetKey(KeyCode key)
		{
			return held == key;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green {
			get { return new Color(0f, 1f, 0f, 1f); }
		}

		public static Color black {
			get { return new Color(0f, 0f, 0f, 1f); }
		}
	}

	public static class Application
	{
		public static string url;
		public static bool quit;
		public static int level;

		public static void OpenURL(string url)
		{
			Console.WriteLine("Open " + url);
			Application.url = url;
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
			quit = true;
		}

		public static void LoadLevelAsync(int index)
		{
			Console.WriteLine("Load scene " + index);
			level = index;
		}
	}
}
