// Stand-in for Unity's math, random numbers, orthographic camera and raycasts: only the members that the game's scripts call.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}

		/// <summary>
		/// Moves at most the given distance, landing exactly on the target when it is that close.
		/// </summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float _r, float _g, float _b, float _a)
		{
			r = _r;
			g = _g;
			b = _b;
			a = _a;
		}

		public static Color operator +(Color c, Color d) { return new Color(c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		static readonly System.Random ms_Random = new System.Random();

		/// <summary>
		/// From min to max, max excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return ms_Random.Next(min, max);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public BoxCollider collider;
	}

	/// <summary>
	/// The orthographic main camera at z = -10, looking along z, showing five world units above and below the centre.
	/// </summary>
	public class Camera
	{
		public static readonly Camera main = new Camera();
		public float orthographicSize = 5;

		float f_UnitsPerPixel() { return 2 * orthographicSize / Screen.height; }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x - Screen.width / 2f) * f_UnitsPerPixel(), (p.y - Screen.height / 2f) * f_UnitsPerPixel(), p.z - 10);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3(p.x / f_UnitsPerPixel() + Screen.width / 2f, p.y / f_UnitsPerPixel() + Screen.height / 2f, p.z + 10);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray { origin = ScreenToWorldPoint(p) };
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the enabled box nearest the camera, on an object active in the hierarchy, that holds the ray's point.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit
			{
				collider = Engine.ml_Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.ml_Components.OfType<BoxCollider>())
					.Where(c => c.enabled && f_Holds(c, ray.origin) && c.transform.position.z - ray.origin.z <= maxDistance)
					.OrderBy(c => c.transform.position.z).FirstOrDefault()
			};
			return hitInfo.collider != null;
		}

		static bool f_Holds(BoxCollider c, Vector3 p)
		{
			Vector3 d = c.transform.position - p;
			return Math.Abs(d.x) <= c.size.x / 2 && Math.Abs(d.y) <= c.size.y / 2;
		}
	}
}
