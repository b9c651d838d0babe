// A stand-in for the Unity engine, written from what the game's scripts call: objects, components and scripts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		internal virtual bool Gone { get { return destroyed; } }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity clones any Object, and a GameObject with its whole hierarchy; here anything
			// other than a GameObject throws InvalidCastException, and children are not cloned.
			return ((GameObject)original).Clone(position);
		}

		public static void Destroy(Object obj)
		{
			// Unity can destroy a single component; here only a GameObject can be destroyed, and
			// anything else throws InvalidCastException.
			Engine.Destroy((GameObject)obj);
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.Gone;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		internal override bool Gone { get { return gameObject.Gone; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.components.OfType<T>().ToArray();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.Schedule(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Schedule(this, methodName, time, repeatRate);
		}
	}

	public sealed class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent;

		public void Translate(Vector3 translation)
		{
			position += translation;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool shown = true;

		public string tag = "Untagged";

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			AddComponent<Transform>();
			if (inScene)
			{
				Engine.objects.Add(this);
			}
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Unity also sends OnEnable or OnDisable here; this stub only sets the flag.
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				Engine.Send(script, methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.Live().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.Live().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}

		internal GameObject Clone(Vector3 position)
		{
			GameObject clone = new GameObject(name, true) { tag = tag, activeSelf = activeSelf, shown = activeSelf };
			clone.components.Clear();
			clone.components.AddRange(components.Select(c => c.CopyTo(clone)));
			clone.transform.position = position;
			Engine.Log("made " + name + " at " + position);
			return clone;
		}
	}
}
