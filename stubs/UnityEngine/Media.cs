// A stand-in for the Unity engine, written from what the game's scripts call: texts, sounds, saved values and
// the application.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			if (!AudioListener.pause)
			{
				Engine.Log("plays " + clip.name + (loop ? " (looping)" : ""));
			}
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	// Saved values, kept as key=value lines in a plain text file.
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			int old;
			if (!Values.TryGetValue(key, out old) || old != value)
			{
				values[key] = value;
				// The file is rewritten at once on every change, whereas Unity keeps PlayerPrefs
				// changes in memory until they are saved or the application quits.
				File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
				Engine.Log("saved " + key + " = " + value);
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; private set; }

		public static bool hasQuit { get; private set; }

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Engine.Load(index);
		}

		public static void Quit()
		{
			hasQuit = true;
			Engine.Log("application quits");
		}
	}
}
