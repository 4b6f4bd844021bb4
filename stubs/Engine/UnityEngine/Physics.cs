// Stand-in for the Unity engine (UnityEngine): plain physics. Rigidbodies fall and take forces, box
// colliders act as triggers (OnTriggerEnter on both objects when they start to overlap), and rays hit
// the nearest box.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool isKinematic;
		public bool useGravity = true;
		internal Vector3 force;

		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
		{
			switch (mode)
			{
				case ForceMode.Force: force += f; break;
				case ForceMode.Acceleration: force += f * mass; break;
				case ForceMode.Impulse: velocity += f / mass; break;
				default: velocity += f; break;
			}
		}
		internal override void CopyFrom(Component source)
		{
			Rigidbody r = (Rigidbody)source;
			velocity = r.velocity; mass = r.mass; isKinematic = r.isKinematic; useGravity = r.useGravity;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		/// <summary>
		/// Unity colliders default to isTrigger false; here every collider starts as a trigger.
		/// </summary>
		public bool isTrigger = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
		internal override void CopyFrom(Component source) { Collider c = (Collider)source; enabled = c.enabled; isTrigger = c.isTrigger; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 worldSize = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z));
				return new Bounds(transform.TransformPoint(center), worldSize);
			}
		}
		internal override void CopyFrom(Component source)
		{
			base.CopyFrom(source);
			BoxCollider b = (BoxCollider)source; center = b.center; size = b.size;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); touching.Clear(); }

		static List<Collider> Active()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in EngineHost.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider col && col.enabled && !col.destroyed) list.Add(col);
			return list;
		}

		/// <summary>
		/// Unlike Unity, there is no drag, no collision response and no OnTriggerStay or
		/// OnTriggerExit; only OnTriggerEnter is sent, once per pair when its overlap begins.
		/// </summary>
		internal static void Simulate(float dt)
		{
			foreach (GameObject go in EngineHost.SceneObjects())
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb == null || !go.activeInHierarchy) continue;
				if (!rb.isKinematic)
				{
					rb.velocity += ((rb.useGravity ? gravity : Vector3.zero) + rb.force / rb.mass) * dt;
					go.transform.position += rb.velocity * dt;
				}
				rb.force = Vector3.zero;
			}

			List<Collider> all = Active();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			Dictionary<Collider, Bounds> boxes = all.ToDictionary(c => c, c => c.bounds);
			foreach (Collider a in all.Where(c => c.attachedRigidbody != null))
				foreach (Collider b in all)
				{
					if (a == b) continue;
					if (!Overlap(boxes[a], boxes[b])) continue;
					var pair = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
					if (now.Add(pair) && !touching.Contains(pair)) entered.Add(pair);
				}
			touching = now;
			foreach (var (a, b) in entered)
			{
				if (a.destroyed || b.destroyed) continue;
				a.gameObject.SendMessage("OnTriggerEnter", b);
				if (!b.destroyed && !a.destroyed) b.gameObject.SendMessage("OnTriggerEnter", a);
			}
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, Mathf.Infinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float best = maxDistance;
			foreach (Collider c in Active())
			{
				float? t = Intersect(ray, c.bounds);
				if (t.HasValue && t.Value <= best)
				{
					best = t.Value;
					hit = new RaycastHit { collider = c, distance = t.Value, point = ray.origin + ray.direction * t.Value };
				}
			}
			return hit.collider != null;
		}

		/// <summary>
		/// A ray that starts inside a box hits it at distance 0 here, while Unity's raycasts do not
		/// report colliders that contain the ray's origin.
		/// </summary>
		static float? Intersect(Ray ray, Bounds b)
		{
			double tmin = 0, tmax = double.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9) { if (o[i] < lo[i] || o[i] > hi[i]) return null; continue; }
				double t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
				if (tmin > tmax) return null;
			}
			return (float)tmin;
		}
	}
}
