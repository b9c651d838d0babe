// A stand-in for the Unity engine: the frame loop, the levels a host registers, and the line it prints for
// each thing a player would see or hear happen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Call
		{
			public MonoBehaviour script;
			public string method;
			public double due;
			public float repeatRate;
		}

		public const float frameTime = 0.02f;
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Call> calls = new List<Call>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		public static long frames;
		static bool building;

		// A template outside the scene: only its clones run.
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		public static IEnumerable<GameObject> Live()
		{
			return objects;
		}

		internal static void Log(string what)
		{
			if (!building)
			{
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0,7:0.00}] {1}", Time.time, what));
			}
		}

		internal static void Load(int level)
		{
			objects.ForEach(g => g.destroyed = true);
			objects.Clear();
			calls.Clear();
			doomed.Clear();
			building = true;
			try
			{
				levels[level]();
			}
			finally
			{
				objects.ForEach(g => g.shown = g.activeSelf);
				building = false;
			}
			Log("level " + level + " loaded");
		}

		// Input, such as a click or a collision, comes after the Starts and before the Updates.
		public static void Frame(Action input = null)
		{
			List<MonoBehaviour> scripts = Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started).ToList())
			{
				script.started = true;
				Send(script, "Start");
			}
			if (input != null)
			{
				input();
			}
			foreach (string message in new[] { "Update", "LateUpdate" })
			{
				foreach (MonoBehaviour script in scripts)
				{
					if (!script.Gone && script.gameObject.activeInHierarchy)
					{
						Send(script, message);
					}
				}
			}
			frames++;
			foreach (Call call in calls.Where(c => c.due <= Time.time + 0.001).OrderBy(c => c.due).ToList())
			{
				if (call.repeatRate < 0f)
				{
					calls.Remove(call);
				}
				else
				{
					call.due += call.repeatRate;
				}
				if (!call.script.Gone)
				{
					Send(call.script, call.method);
				}
			}
			Settle();
		}

		internal static void Schedule(MonoBehaviour script, string method, float time, float repeatRate)
		{
			calls.Add(new Call { script = script, method = method, due = Time.time + time, repeatRate = repeatRate });
		}

		// As in Unity, an object destroyed during a frame goes at the frame's end.
		internal static void Destroy(GameObject gameObject)
		{
			doomed.Add(gameObject);
		}

		// The frame's end: removes the destroyed objects and tells what was shown or hidden.
		static void Settle()
		{
			foreach (GameObject gameObject in doomed.Where(g => !g.destroyed))
			{
				gameObject.destroyed = true;
				objects.Remove(gameObject);
				Log("removed " + gameObject.name);
			}
			doomed.Clear();
			calls.RemoveAll(c => c.script.Gone);
			foreach (GameObject gameObject in objects.Where(g => g.shown != g.activeSelf))
			{
				gameObject.shown = gameObject.activeSelf;
				Log((gameObject.shown ? "shown " : "hidden ") + gameObject.name);
			}
		}

		// Finds a message by name, private ones included, as Unity does.
		internal static void Send(MonoBehaviour script, string message, object value = null)
		{
			(Type, string) key = (script.GetType(), message);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = method;
			}
			if (method != null)
			{
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}
	}
}
