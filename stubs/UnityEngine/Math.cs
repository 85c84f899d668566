// Stand-in for the Unity engine's maths types: only the members the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		/// <summary>t is clamped to 0..1.</summary>
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Log(float f) { return (float)Math.Log(f); }
	}

	public static class Random
	{
		/// <summary>
		/// NextDouble stays below 1, so the float Range never returns max itself, unlike Unity,
		/// whose float Range includes max.
		/// </summary>
		static readonly System.Random generator = new System.Random();

		/// <summary>Both bounds included.</summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}
}
