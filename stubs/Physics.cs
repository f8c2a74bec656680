// Engine stand-in (not Unity): plain physics for the scripts. A non-kinematic Rigidbody moves by its
// velocity; colliders are the boxes of their objects' bounds (primitives are 1 unit, scaled).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezeRotationZ = 64 }

	public class Rigidbody : Component
	{
		internal Vector3 vecForce;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float drag;
		public RigidbodyConstraints constraints;
		/// <summary>
		/// AddForce only adds to vecForce. Step applies it for one step with no mass and then
		/// clears it. Unity's default ForceMode.Force divides the force by the body's mass.
		/// </summary>
		public void AddForce(Vector3 force) => vecForce += force;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		internal Vector3 min => transform.position - Half;
		internal Vector3 max => transform.position + Half;
		Vector3 Half => new Vector3(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y), Math.Abs(transform.localScale.z)) / 2;

		// Clamps the point into the box.
		public Vector3 ClosestPointOnBounds(Vector3 point) => new Vector3(
			Math.Clamp(point.x, min.x, max.x), Math.Clamp(point.y, min.y, max.y), Math.Clamp(point.z, min.z, max.z));
	}

	public class SphereCollider : Collider { }

	public class CharacterController : Collider
	{
		/// <summary>
		/// Move only shifts the position. Unity's CharacterController stops and slides against
		/// colliders in its way.
		/// </summary>
		public void Move(Vector3 motion) => transform.position += motion;
	}

	public class Terrain : Component { }

	/// <summary>
	/// Collision carries only the other object here. Unity's Collision also gives contact points
	/// and relative velocity.
	/// </summary>
	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		static HashSet<(GameObject, GameObject)> Touching = new HashSet<(GameObject, GameObject)>();
		static HashSet<GameObject> Seen = new HashSet<GameObject>();

		// One enabled collider an active object.
		static List<Collider> Colliders() => Engine.ActiveObjects
			.Select(g => (Collider)g.components.FirstOrDefault(c => c is Collider k && k.enabled && !c.destroyed)).Where(c => c != null).ToList();

		internal static void Reset() { Touching.Clear(); Seen.Clear(); }

		internal static void Step()
		{
			float dt = Time.deltaTime;
			foreach (Rigidbody rb in Engine.ActiveObjects.Select(g => g.rigidbody).Where(r => r != null).ToList())
			{
				if (!rb.isKinematic)
				{
					if (rb.useGravity) rb.velocity.y -= 9.81f * dt;
					rb.velocity = (rb.velocity + rb.vecForce * dt) * Math.Max(0, 1 - rb.drag * dt);
					rb.transform.position += rb.velocity * dt;
				}
				rb.vecForce = Vector3.zero;
			}

			// Objects that start to overlap, neither the other's parent, one with a Rigidbody, each get
			// OnCollisionEnter; an object that appears inside another has not started to overlap it.
			List<Collider> cols = Colliders();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					GameObject a = cols[i].gameObject, b = cols[j].gameObject;
					if (Related(a, b) || (a.rigidbody == null && b.rigidbody == null)) continue;
					bool booTouch = Overlap(cols[i], cols[j]);
					if (!booTouch) Touching.Remove((a, b));
					else if (Touching.Add((a, b)) && Seen.Contains(a) && Seen.Contains(b))
					{
						Collide(a, b);
						Collide(b, a);
					}
				}
			Seen = new HashSet<GameObject>(cols.Select(c => c.gameObject));
		}

		static void Collide(GameObject gob, GameObject other)
		{
			if (!gob.dead) gob.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
		}

		static bool Related(GameObject a, GameObject b)
		{
			for (Transform t = a.transform.parent; t != null; t = t.parent) if (t.gameObject == b) return true;
			for (Transform t = b.transform.parent; t != null; t = t.parent) if (t.gameObject == a) return true;
			return false;
		}

		static bool Overlap(Collider a, Collider b) =>
			a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z;

		public static Collider[] OverlapSphere(Vector3 position, float radius) =>
			Colliders().Where(c => Vector3.Distance(c.ClosestPointOnBounds(position), position) <= radius).ToArray();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Raycast(origin, direction, out hitInfo, float.PositiveInfinity);

		// The nearest collider that the ray enters within the distance, passing layer 2 and the one it starts in.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			float fltBest = distance;
			bool booHit = false;
			foreach (Collider c in Colliders())
			{
				if (c.gameObject.layer == 2) continue;
				Vector3 vecMin = c.min, vecMax = c.max;
				float t0 = 0, t1 = float.PositiveInfinity;
				bool booInside = true;
				for (int k = 0; k < 3 && t0 <= t1; k++)
				{
					float o = origin[k], v = d[k], lo = vecMin[k], hi = vecMax[k];
					if (o < lo || o > hi) booInside = false;
					if (v == 0) { if (o < lo || o > hi) t0 = float.PositiveInfinity; continue; }
					float ta = (lo - o) / v, tb = (hi - o) / v;
					t0 = Math.Max(t0, Math.Min(ta, tb));
					t1 = Math.Min(t1, Math.Max(ta, tb));
				}
				if (booInside || t0 > t1 || t0 > fltBest) continue;
				fltBest = t0;
				hitInfo = new RaycastHit { distance = t0, collider = c };
				booHit = true;
			}
			return booHit;
		}
	}
}
