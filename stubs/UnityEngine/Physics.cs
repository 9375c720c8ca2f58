// Stand-in for Unity's physics, kept plain: rigidbodies fall under gravity and keep their velocity, colliders
// are axis-aligned boxes, a body stops on the top of a solid box (OnCollisionEnter with the contact point),
// a kinematic body moved forward by MovePosition pushes the bodies in its way (and they the next ones), overlaps with trigger boxes send
// OnTriggerEnter / OnTriggerExit, and Physics.Raycast hits boxes on a layer mask.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal HashSet<Collider> touching = new HashSet<Collider>();
		/// <summary>
		/// Only a Rigidbody on this same object is found here; Unity's attachedRigidbody also takes
		/// one from a parent.
		/// </summary>
		public Rigidbody attachedRigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		protected virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		protected virtual Vector3 LocalSize { get { return Vector3.one; } }
		public Bounds bounds { get { return new Bounds(transform.TransformPoint(LocalCenter), Abs(Vector3.Scale(transform.lossyScale, LocalSize))); } }
		public Vector3 ClosestPointOnBounds(Vector3 p) { return bounds.ClosestPoint(p); }
		static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		protected override Vector3 LocalCenter { get { return center; } }
		protected override Vector3 LocalSize { get { return size; } }
	}
	/// <summary>
	/// A MeshCollider here is a unit box scaled by its transform, whatever mesh the object has.
	/// </summary>
	public class MeshCollider : Collider { }
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		protected override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1f;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		/// <summary>
		/// The force changes velocity at once by force / mass, as an impulse would in Unity, whose
		/// default mode applies it over one physics step; e.g. a force of (0,10,0) on mass 2 adds
		/// (0,5,0) to velocity here.
		/// </summary>
		public void AddForce(Vector3 force) { if (!isKinematic) velocity += force / mass; }
		/// <summary>
		/// The point is ignored here, so no turning results, unlike Unity.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 at) { AddForce(force); }
		/// <summary>Moves a kinematic body; moving forward it pushes the bodies in its way, and those push the
		/// bodies in theirs. Moving back it slides from under what lies on it.</summary>
		public void MovePosition(Vector3 target)
		{
			Vector3 delta = target - transform.position;
			// The body moves at once here; Unity carries out MovePosition in the next physics
			// step.
			transform.position = target;
			Collider own = gameObject.GetComponent<Collider>();
			if (own == null || !own.enabled || own.isTrigger || delta.z <= 0f) return;
			List<Rigidbody> bodies = Physics.Bodies().Where(b => b != this && !b.isKinematic && Physics.Solid(b) != null).ToList();
			Queue<Collider> pushers = new Queue<Collider>();
			HashSet<Rigidbody> moved = new HashSet<Rigidbody>();
			pushers.Enqueue(own);
			while (pushers.Count > 0)
			{
				Collider pusher = pushers.Dequeue();
				foreach (Rigidbody other in bodies)
				{
					Collider oc = Physics.Solid(other);
					if (moved.Contains(other) || !pusher.bounds.Intersects(oc.bounds)) continue;
					other.transform.position += new Vector3(0f, 0f, delta.z);
					moved.Add(other);
					pushers.Enqueue(oc);
				}
			}
		}
	}

	public struct ContactPoint { public Vector3 point; }
	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
		public ContactPoint[] contacts;
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float d) { return origin + direction * d; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		internal static IEnumerable<Rigidbody> Bodies()
		{
			return Engine.AllObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Rigidbody>()).Where(b => !b.destroyed).ToList();
		}
		internal static Collider Solid(Rigidbody b)
		{
			Collider c = b.gameObject.GetComponent<Collider>();
			return c != null && c.enabled && !c.isTrigger ? c : null;
		}

		static List<Collider> Colliders()
		{
			return Engine.AllObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
		}

		/// <summary>One physics step, run by the frame loop after FixedUpdate.</summary>
		internal static void Simulate(float dt)
		{
			List<Collider> colliders = Colliders();
			foreach (Rigidbody body in Bodies())
			{
				if (body.isKinematic) continue;
				if (body.useGravity) body.velocity += gravity * dt;
				float fall = body.velocity.y * dt;
				body.transform.position += body.velocity * dt;
				Collider own = body.gameObject.GetComponent<Collider>();
				if (own == null || !own.enabled || own.isTrigger) continue;
				foreach (Collider other in colliders)
				{
					if (other.gameObject == body.gameObject || other.isTrigger || other.destroyed) continue;
					Bounds a = own.bounds, b = other.bounds;
					// it lands where it overlaps the top now, or passed the top within this step
					bool over = a.min.x < b.max.x && a.max.x > b.min.x && a.min.z < b.max.z && a.max.z > b.min.z;
					bool landing = a.Intersects(b) && a.center.y >= b.max.y || a.min.y < b.max.y && a.min.y - fall >= b.max.y;
					if (!over || body.velocity.y > 0f || !landing) continue;
					body.transform.position += new Vector3(0f, b.max.y - a.min.y, 0f);
					body.velocity = new Vector3(body.velocity.x * 0.9f, 0f, body.velocity.z * 0.9f);
					if (own.touching.Add(other))
					{
						Vector3 point = new Vector3(a.center.x, b.max.y, a.center.z);
						Collision hit = new Collision { gameObject = other.gameObject, collider = other, contacts = new[] { new ContactPoint { point = point } } };
						body.gameObject.SendMessage("OnCollisionEnter", hit, SendMessageOptions.DontRequireReceiver);
						if (own.destroyed) break;
						other.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = body.gameObject, collider = own, contacts = hit.contacts }, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			foreach (Collider trigger in colliders.Where(c => c.isTrigger))
				foreach (Collider other in colliders)
				{
					if (other == trigger || other.destroyed || trigger.destroyed || other.attachedRigidbody == null && trigger.attachedRigidbody == null) continue;
					bool inside = trigger.bounds.Intersects(other.bounds);
					if (inside && trigger.touching.Add(other))
					{
						trigger.gameObject.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
						if (!other.destroyed) other.gameObject.SendMessage("OnTriggerEnter", trigger, SendMessageOptions.DontRequireReceiver);
					}
					else if (!inside && trigger.touching.Remove(other))
					{
						trigger.gameObject.SendMessage("OnTriggerExit", other, SendMessageOptions.DontRequireReceiver);
						other.gameObject.SendMessage("OnTriggerExit", trigger, SendMessageOptions.DontRequireReceiver);
					}
				}
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (Slab(ray, c.bounds, out float d) && d <= distance && d < hit.distance)
					hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
			}
			return hit.collider != null;
		}
		/// <summary>
		/// A mask of -1 also hits the Ignore Raycast layer here; Unity's default mask leaves that
		/// layer out.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.MaxValue, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit, distance, -1); }

		static bool Slab(Ray ray, Bounds b, out float distance)
		{
			float tmin = 0f, tmax = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-6f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				tmin = Mathf.Max(tmin, t1); tmax = Mathf.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			// A ray that starts inside a box hits it at distance 0 here; Unity's Raycast does not
			// report a collider that holds the ray's origin.
			distance = tmin;
			return true;
		}
	}
}
