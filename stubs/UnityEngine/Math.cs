// A stand-in for the Unity engine, written from what the game's scripts call: vectors, time, randomness and the screen.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0f);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 step = new Vector3(target.x - current.x, target.y - current.y, target.z - current.z);
			float distance = (float)Math.Sqrt(step.x * step.x + step.y * step.y + step.z * step.z);
			return distance <= maxDistanceDelta ? target : current + step * (maxDistanceDelta / distance);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The upper bound is left out.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// Unlike Unity's float Range, which can return max, this never reaches max, because
			// NextDouble stays below 1.
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		public static float time { get { return (float)(Engine.frames * (double)Engine.frameTime); } }

		/// <summary>
		/// This is always 0.02 here, while Unity's deltaTime varies from frame to frame.
		/// </summary>
		public static float deltaTime { get { return Engine.frameTime; } }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 1136;
	}
}
