// Stand-in for the Unity engine: the Mathf helpers and the Random number source.
using System;

namespace UnityEngine {
	public struct Mathf {
		public const float PI = 3.14159274f;
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = PI * 2f / 360f;
		public const float Rad2Deg = 1f / Deg2Rad;

		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }

		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Abs(float f) { return Math.Abs(f); }

		// The shortest signed turn from current to target, in -180..180 degrees.
		public static float DeltaAngle(float current, float target) {
			// A difference that reduces to exactly -180 (such as -180 or -540) comes back as -180
			// here, because C#'s % keeps the sign, while Unity gives 180.
			float delta = (float)((target - current) % 360.0);
			if (delta > 180f) delta -= 360f;
			if (delta < -180f) delta += 360f;
			return delta;
		}
		public static float Round(float f) { return (float)Math.Round(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }

		public static float Clamp(float value, float min, float max) {
			if (value < min) return min;
			return value > max ? max : value;
		}

		public static int Clamp(int value, int min, int max) {
			if (value < min) return min;
			return value > max ? max : value;
		}

		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float LerpUnclamped(float a, float b, float t) { return a + (b - a) * t; }

		public static float InverseLerp(float a, float b, float value) {
			return a != b ? Clamp01((value - a) / (b - a)) : 0f;
		}

		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime) {
			return SmoothDamp(current, target, ref currentVelocity, smoothTime, Infinity, Time.deltaTime);
		}

		// Critically damped spring, integrated with the usual polynomial approximation of exp(-omega*dt).
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime,
				float maxSpeed, float deltaTime) {
			smoothTime = Max(0.0001f, smoothTime);
			float omega = 2f / smoothTime;
			float x = omega * deltaTime;
			float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float goal = target;
			float maxChange = maxSpeed * smoothTime;
			change = Clamp(change, -maxChange, maxChange);
			target = current - change;
			float temp = (currentVelocity + omega * change) * deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * exp;
			float output = target + (change + temp) * exp;
			if (goal - current > 0f == output > goal) {
				// Overshot: stop exactly on the goal.
				output = goal;
				currentVelocity = 0f;
			}
			return output;
		}

		// 2D gradient noise on a lattice, mapped to 0..1 (0.5 on lattice points).
		public static float PerlinNoise(float x, float y) {
			int xi = (int)Math.Floor(x), yi = (int)Math.Floor(y);
			float fx = x - xi, fy = y - yi;
			int ix = xi & 255, iy = yi & 255;
			float n00 = Grad(Perm[Perm[ix] + iy], fx, fy);
			float n10 = Grad(Perm[Perm[ix + 1] + iy], fx - 1f, fy);
			float n01 = Grad(Perm[Perm[ix] + iy + 1], fx, fy - 1f);
			float n11 = Grad(Perm[Perm[ix + 1] + iy + 1], fx - 1f, fy - 1f);
			float u = Fade(fx), v = Fade(fy);
			float n = LerpUnclamped(LerpUnclamped(n00, n10, u), LerpUnclamped(n01, n11, u), v);
			// The result is clamped to 0..1 here, whereas Unity's noise may come out slightly
			// below 0 or above 1.
			return Clamp01(0.5f + n * 0.5f);
		}

		static float Fade(float t) { return t * t * t * (t * (t * 6f - 15f) + 10f); }

		static float Grad(int h, float x, float y) {
			switch (h & 7) {
				case 0: return x + y;
				case 1: return -x + y;
				case 2: return x - y;
				case 3: return -x - y;
				case 4: return x * 1.4142f;
				case 5: return -x * 1.4142f;
				case 6: return y * 1.4142f;
				default: return -y * 1.4142f;
			}
		}

		// A fixed shuffle of 0..255 (seeded xorshift), repeated so lookups need no wrap.
		static readonly int[] Perm = BuildPerm();

		static int[] BuildPerm() {
			int[] p = new int[512];
			for (int i = 0; i < 256; i++) p[i] = i;
			uint s = 0x9E3779B9u;
			for (int i = 255; i > 0; i--) {
				s ^= s << 13; s ^= s >> 17; s ^= s << 5;
				int j = (int)(s % (uint)(i + 1));
				int t = p[i]; p[i] = p[j]; p[j] = t;
			}
			for (int i = 0; i < 256; i++) p[256 + i] = p[i];
			return p;
		}
	}

	public static class Random {
		/// <summary>
		/// The fixed seed gives the same sequence on every run, unlike Unity, whose generator
		/// starts from a seed that varies between runs unless InitState sets one.
		/// </summary>
		static System.Random rng = new System.Random(12345);

		// Uniform in 0..1, both ends included.
		public static float value { get { return (float)(rng.Next() / (double)(int.MaxValue - 1)); } }

		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static int Range(int min, int max) { return min < max ? rng.Next(min, max) : min; }
	}
}
