// A stand-in for the Unity engine with just what the game calls; it renders nothing, it records
// what each GUI pass draws so the player and the tests can read and click it.
// This file: vectors, rectangles, Mathf and Random.
using System;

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

		public static Vector2 zero
		{
			get { return new Vector2(0f, 0f); }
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

		// t is clamped to 0..1.
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			if (t < 0f)
				t = 0f;
			if (t > 1f)
				t = 1f;
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		// Turns the direction of a toward b by t of the angle between them, and moves the length
		// from a's to b's by t. t is clamped to 0..1; at 1 the result is b.
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			if (t <= 0f)
				return a;
			if (t >= 1f)
				return b;
			double la = Math.Sqrt((double)a.x * a.x + (double)a.y * a.y + (double)a.z * a.z);
			double lb = Math.Sqrt((double)b.x * b.x + (double)b.y * b.y + (double)b.z * b.z);
			if (la < 1e-6 || lb < 1e-6)
				return Lerp(a, b, t);

			double ax = a.x / la, ay = a.y / la, az = a.z / la;
			double bx = b.x / lb, by = b.y / lb, bz = b.z / lb;
			double dot = ax * bx + ay * by + az * bz;
			if (dot > 1.0)
				dot = 1.0;
			if (dot < -1.0)
				dot = -1.0;
			double angle = Math.Acos(dot);
			double s = Math.Sin(angle);
			double dx, dy, dz;
			if (angle < 1e-6)
			{
				// Same direction: only the length changes.
				dx = ax;
				dy = ay;
				dz = az;
			}
			else if (s < 1e-6)
			{
				// Opposite directions: turn about an axis square to a.
				double px = 0, py = 0, pz = 0;
				if (Math.Abs(ax) < 0.9)
				{
					// a x (1,0,0)
					py = az;
					pz = -ay;
				}
				else
				{
					// a x (0,1,0)
					px = -az;
					pz = ax;
				}
				double lp = Math.Sqrt(px * px + py * py + pz * pz);
				px /= lp;
				py /= lp;
				pz /= lp;
				double c = Math.Cos(angle * t), sn = Math.Sin(angle * t);
				dx = ax * c + px * sn;
				dy = ay * c + py * sn;
				dz = az * c + pz * sn;
			}
			else
			{
				double wa = Math.Sin((1.0 - t) * angle) / s;
				double wb = Math.Sin(t * angle) / s;
				dx = wa * ax + wb * bx;
				dy = wa * ay + wb * by;
				dz = wa * az + wb * bz;
			}
			double len = la + (lb - la) * t;
			return new Vector3((float)(dx * len), (float)(dy * len), (float)(dz * len));
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			double dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static int Min(int a, int b)
		{
			return a < b ? a : b;
		}

		public static float Min(float a, float b)
		{
			return a < b ? a : b;
		}

		public static int Max(int a, int b)
		{
			return a > b ? a : b;
		}

		public static float Max(float a, float b)
		{
			return a > b ? a : b;
		}

		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		// Natural logarithm.
		public static float Log(float f)
		{
			return (float)Math.Log(f);
		}
	}

	// One generator for the whole game; tests seed it with InitState.
	public static class Random
	{
		static System.Random rng = new System.Random();

		public static void InitState(int seed)
		{
			rng = new System.Random(seed);
		}

		// min..max, both ends included.
		public static float Range(float min, float max)
		{
			float t = rng.Next(0, 16777217) / 16777216f;
			return min + (max - min) * t;
		}

		// min..max-1; min when max is not above min.
		public static int Range(int min, int max)
		{
			if (max <= min)
				return min;
			return rng.Next(min, max);
		}
	}
}
