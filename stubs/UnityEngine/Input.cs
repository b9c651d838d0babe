// A stand-in for the Unity engine, written from what the game's scripts call: input, the camera and colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		// Set by the host: the keys held and the touches of this frame.
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static bool GetKey(KeyCode key)
		{
			return keysHeld.Contains(key);
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	// A plain orthographic camera over the whole screen.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return new Vector3(transform.position.x + (position.x * 2f / Screen.width - 1f) * halfWidth,
				transform.position.y + (position.y * 2f / Screen.height - 1f) * orthographicSize, transform.position.z + position.z);
		}
	}

	public class Collider : Component
	{
	}

	public class Collider2D : Behaviour
	{
	}

	public static class Physics2D
	{
		// A collider covers a box of its object's scale around its position.
		public static Collider2D OverlapPoint(Vector2 point)
		{
			return Engine.Live().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider2D>()).FirstOrDefault(c => c != null
				&& Math.Abs(point.x - c.transform.position.x) <= c.transform.localScale.x / 2f
				&& Math.Abs(point.y - c.transform.position.y) <= c.transform.localScale.y / 2f);
		}
	}
}
