// Stand-in for the Unity engine, not Unity itself: values, assets and services that the game's
// scripts call, written from their callers. PlayerPrefs live in memory, with a load from and a
// save to a file for the start; Resources are files in Resources/ beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString()
		{
			return "#" + r.ToString("x2") + g.ToString("x2") + b.ToString("x2") + a.ToString("x2");
		}
	}

	public class Sprite : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height)
		{
		}
	}

	public enum KeyCode { A, J, Q, W }

	public class Canvas : Behaviour
	{
		public static void ForceUpdateCanvases()
		{
		}
	}

	public static class Resources
	{
		static string file(string path, string ending)
		{
			return Path.Combine(AppContext.BaseDirectory, "Resources", path + ending);
		}

		public static Object Load(string path, Type type)
		{
			// The type argument is ignored and only a .xml file is looked for, unlike Unity, which
			// loads an asset of the asked type from any supported file.
			return File.Exists(file(path, ".xml")) ? new TextAsset { name = path, text = File.ReadAllText(file(path, ".xml")) } : null;
		}

		public static T Load<T>(string path) where T : Object
		{
			// Gives a Sprite whenever a .png exists, whatever T is, unlike Unity, which returns an
			// asset of type T.
			return File.Exists(file(path, ".png")) ? (T)(Object)new Sprite { name = path } : null;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Load(string path)
		{
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] pair = line.Split('=');
				values[pair[0]] = int.Parse(pair[1]);
			}
		}

		public static void Save(string path)
		{
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Input
	{
		internal static string held;

		public static bool GetKey(string name)
		{
			return held == name;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return held == key.ToString().ToLower();
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 720 in this stub, unlike Unity, which gives the current screen width in pixels.
		/// </summary>
		public static int width { get { return 720; } }
		public static bool fullScreen { get; set; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		public static float Min(float a, float b)
		{
			return Math.Min(a, b);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}
}
