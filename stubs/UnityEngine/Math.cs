// Stand-in for the Unity engine: vectors, rotations, Mathf and Rect.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 v, float d)
		{
			return new Vector3 (v.x * d, v.y * d, v.z * d);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float) Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 ClampMagnitude (Vector3 vector, float maxLength)
		{
			float length = Distance (vector, new Vector3 ());
			return length > maxLength ? vector * (maxLength / length) : vector;
		}

		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	// a rotation held as its Euler angles in degrees
	public struct Quaternion
	{
		float x, y, z;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { x = x, y = y, z = z };
		}

		// Unity's order: about z, then x, then y
		public static Vector3 operator * (Quaternion rotation, Vector3 v)
		{
			Turn (ref v.x, ref v.y, rotation.z);
			Turn (ref v.y, ref v.z, rotation.x);
			Turn (ref v.z, ref v.x, rotation.y);
			return v;
		}

		// turns the plane (a, b) so that a moves toward b
		static void Turn (ref float a, ref float b, float degrees)
		{
			double r = degrees * Math.PI / 180, cos = Math.Cos (r), sin = Math.Sin (r);
			float turned = (float) (a * cos - b * sin);
			b = (float) (a * sin + b * cos);
			a = turned;
		}
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}

		// the short way round
		public static float LerpAngle (float a, float b, float t)
		{
			// Exactly 180 degrees apart, this gives -180 and turns the negative way, whereas
			// Unity's LerpAngle takes the difference into [0,360), subtracts 360 only above 180,
			// and so turns +180.
			return Lerp (a, a + ((b - a) % 360 + 540) % 360 - 180, t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
