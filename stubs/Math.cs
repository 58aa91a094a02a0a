// Stands in for the Unity engine's math: vectors, quaternions, Rect, Mathf and Random.
using System;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float sqrMagnitude => x * x + y * y + z * z;
		public Vector3 normalized => sqrMagnitude > 1e-10f ? this * (1 / MathF.Sqrt(sqrMagnitude)) : zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
		public override string ToString() => $"({x:0.000}, {y:0.000}, {z:0.000})";
	}

	public struct Quaternion {
		const float Deg = MathF.PI / 180;
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };
		public static implicit operator N.Quaternion(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
		public static implicit operator Quaternion(N.Quaternion q) => new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
		public static Quaternion operator *(Quaternion a, Quaternion b) => N.Quaternion.Multiply(a, b);
		public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);
		public static Quaternion Inverse(Quaternion q) => N.Quaternion.Inverse(q);
		public static Quaternion Euler(float x, float y, float z) => N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg);

		public Vector3 eulerAngles {
			get => new Vector3(Wrap(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))), Wrap(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), Wrap(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			set => this = Euler(value.x, value.y, value.z);
		}

		static float Wrap(float radians) => (radians / Deg % 360 + 360) % 360;

		public static Quaternion FromToRotation(Vector3 from, Vector3 to) {
			N.Vector3 a = N.Vector3.Normalize(from), b = N.Vector3.Normalize(to);
			float dot = N.Vector3.Dot(a, b);
			return dot < -0.9999f ? N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(N.Vector3.Cross(a, MathF.Abs(a.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY)), MathF.PI) : N.Quaternion.Normalize(new N.Quaternion(N.Vector3.Cross(a, b), 1 + dot));
		}

		internal static Quaternion LookRotation(Vector3 forward) {
			N.Vector3 f = N.Vector3.Normalize(forward), r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f)), u = N.Vector3.Cross(f, r);
			return N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1));
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static int RoundToInt(float f) => (int)Math.Round(f);

		public static float SmoothDampAngle(float current, float target, ref float velocity, float smoothTime) {
			float delta = ((target - current) % 360 + 360) % 360;
			return SmoothDamp(current, current + (delta > 180 ? delta - 360 : delta), ref velocity, smoothTime);
		}

		public static float SmoothDamp(float current, float target, ref float velocity, float smoothTime) {
			// Unlike Unity, which raises smoothTime to at least 0.0001 and caps speed by maxSpeed,
			// this takes smoothTime as given, so zero divides by zero.
			float omega = 2 / smoothTime, dt = Time.deltaTime, x = omega * dt;
			float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x), change = current - target;
			float step = (velocity + omega * change) * dt;
			velocity = (velocity - omega * step) * decay;
			float output = target + (change + step) * decay;
			if (target - current > 0 == output > target) {
				output = target;
				velocity = 0;
			}
			return output;
		}
	}

	public static class Random {
		static System.Random source = new System.Random();
		public static float Range(float min, float max) => min + source.Next(16777217) / 16777216f * (max - min);
		public static int Range(int min, int max) => min < max ? source.Next(min, max) : min;
	}
}
