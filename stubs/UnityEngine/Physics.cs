// Stand-in of Unity's physics (PhysX is not rebuilt): bodies move on the fixed step, spheres and boxes
// (boxes as axis-aligned) meet and part with a plain bounce, a sphere rolls along what it meets,
// and the collision and trigger messages reach both objects.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1 }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14
	}

	public class Rigidbody : Component
	{
		Vector3 force;
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public float maxAngularVelocity { get; set; } = 7;
		public bool useGravity { get; set; } = true;
		bool kinematic;
		public bool isKinematic { get => kinematic; set { if (value) velocity = angularVelocity = Vector3.zero; kinematic = value; } }
		public RigidbodyConstraints constraints { get; set; }
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

		public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (mode == ForceMode.Impulse) velocity += f / mass;
			else force += f;
		}
		public void AddRelativeForce(Vector3 force) => AddForce(transform.rotation * force, ForceMode.Force);
		/// <summary>The scripts give only an impulse.</summary>
		public void AddTorque(float x, float y, float z, ForceMode mode) => angularVelocity += new Vector3(x, y, z) / mass;
		/// <summary>
		/// Empty, and bodies in this stub have no sleep state, so Integrate moves every body on
		/// each step; Unity's WakeUp rouses a body that has gone to sleep.
		/// </summary>
		public void WakeUp() { }

		/// <summary>Sets the spin, within maxAngularVelocity.</summary>
		internal void Spin(Vector3 w) => angularVelocity = w.magnitude > maxAngularVelocity ? w.normalized * maxAngularVelocity : w;

		internal void Integrate(float dt)
		{
			if (isKinematic) { force = Vector3.zero; return; }
			Vector3 v = velocity + force / mass * dt;
			if (useGravity) v += Physics.gravity * dt;
			v *= 1 / (1 + drag * dt);
			force = Vector3.zero;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			velocity = v;
			position += v * dt;
			Spin(angularVelocity * (1 / (1 + angularDrag * dt)));
			Vector3 w = angularVelocity;
			if (w.sqrMagnitude > 0)
				rotation = Quaternion.Euler(w * (Mathf.Rad2Deg * dt)) * rotation;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t; t = t.parent) if (t.rigidbody) return t.rigidbody; return null; }
		}
		/// <summary>
		/// This is always the transform's position, with no centre offset, unlike Unity's
		/// colliders, whose center property shifts the shape away from the transform.
		/// </summary>
		internal Vector3 WorldCenter => transform.position;
		internal virtual Vector3 HalfExtents => Vector3.zero;
		public Bounds bounds => new Bounds(WorldCenter, HalfExtents * 2);
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
		internal override Vector3 HalfExtents => Vector3.one * WorldRadius;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		/// <summary>
		/// The size is scaled by lossyScale, but the rotation is ignored, so a turned box keeps its
		/// unrotated extents; Unity's bounds instead enclose the rotated box.
		/// </summary>
		internal override Vector3 HalfExtents { get { Vector3 s = Vector3.Scale(size, transform.lossyScale); return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f; } }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => rigidbody ? rigidbody.transform : collider.transform;
		public Vector3 relativeVelocity { get; internal set; }
		/// <summary>
		/// Deliver always fills this with a single point, where Unity can report several contact
		/// points for one collision.
		/// </summary>
		public ContactPoint[] contacts { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform => collider ? collider.transform : null;
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
		/// <summary>How much of the closing speed a plain bounce gives back.</summary>
		const float Bounciness = 0.8f;

		class Contact { public bool trigger; public Vector3 point, normal; }
		static readonly Dictionary<(Collider a, Collider b), Contact> contacts = new Dictionary<(Collider, Collider), Contact>();

		static List<Collider> Colliders() => Engine.Live.SelectMany(go => go.components.OfType<Collider>()).Where(c => !c.destroyed && c.enabled).ToList();

		internal static void ClearContacts() => contacts.Clear();

		internal static void Step(float dt)
		{
			foreach (var rb in Engine.Live.Select(go => go.rigidbody).Where(rb => rb).ToList()) rb.Integrate(dt);
			var all = Colliders();
			var now = new Dictionary<(Collider, Collider), Contact>();
			var events = new List<(string message, Collider a, Collider b, Contact c, Vector3 rel)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (!ra && !rb || ra && ra == rb) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					bool dynamic = ra && !ra.isKinematic || rb && !rb.isKinematic;
					if (!trigger && !dynamic) continue;
					if (!Overlap(a, b, out var normal, out var depth, out var point)) continue;
					var c = new Contact { trigger = trigger, point = point, normal = normal };
					now[(a, b)] = c;
					Vector3 rel = (ra ? ra.velocity : Vector3.zero) - (rb ? rb.velocity : Vector3.zero);
					if (!trigger) Resolve(a, b, ra, rb, normal, depth);
					bool had = contacts.TryGetValue((a, b), out var old) && old.trigger == trigger;
					events.Add((had ? "Stay" : "Enter", a, b, c, rel));
				}
			foreach (var kv in contacts)
				if (!kv.Key.a.destroyed && !kv.Key.b.destroyed && kv.Key.a.enabled && kv.Key.b.enabled
					&& !(now.TryGetValue(kv.Key, out var c) && c.trigger == kv.Value.trigger))
				{
					Rigidbody ra = kv.Key.a.attachedRigidbody, rb = kv.Key.b.attachedRigidbody;
					Vector3 rel = (ra ? ra.velocity : Vector3.zero) - (rb ? rb.velocity : Vector3.zero);
					events.Add(("Exit", kv.Key.a, kv.Key.b, kv.Value, rel));
				}
			contacts.Clear();
			foreach (var kv in now) contacts[kv.Key] = kv.Value;
			foreach (var e in events)
			{
				Deliver(e.message, e.c, e.a, e.b, e.rel);
				Deliver(e.message, e.c, e.b, e.a, -e.rel);
			}
		}

		static void Deliver(string phase, Contact c, Collider self, Collider other, Vector3 rel)
		{
			if (self.destroyed || other.destroyed) return;
			object arg = c.trigger ? (object)other : new Collision
			{
				collider = other, rigidbody = other.attachedRigidbody, relativeVelocity = rel,
				contacts = new[] { new ContactPoint { point = c.point, normal = c.normal } }
			};
			string message = (c.trigger ? "OnTrigger" : "OnCollision") + phase;
			Engine.SendAll(self.gameObject, message, arg, true);
			Rigidbody body = self.attachedRigidbody;
			if (body && body.gameObject != self.gameObject) Engine.SendAll(body.gameObject, message, arg, true);
		}

		static void Resolve(Collider a, Collider b, Rigidbody ra, Rigidbody rb, Vector3 n, float depth)
		{
			float ia = ra && !ra.isKinematic ? 1 / ra.mass : 0, ib = rb && !rb.isKinematic ? 1 / rb.mass : 0;
			if (ia + ib == 0) return;
			if (ia > 0) ra.position += n * (depth * ia / (ia + ib));
			if (ib > 0) rb.position -= n * (depth * ib / (ia + ib));
			Vector3 va = ra ? ra.velocity : Vector3.zero, vb = rb ? rb.velocity : Vector3.zero;
			float closing = Vector3.Dot(va - vb, n);
			// Friction gives a sphere the spin of rolling along the surface: its sliding speed over its radius.
			Vector3 roll = Vector3.Cross(n, va - vb - n * closing);
			void Roll(Rigidbody r, Collider c) { if (c is SphereCollider s) r.Spin(roll / s.WorldRadius); }
			if (ia > 0) Roll(ra, a);
			if (ib > 0) Roll(rb, b);
			if (closing >= 0) return;
			// Every solid contact returns 0.8 of its closing speed, while Unity's default physic
			// material has a bounciness of 0 and does not bounce. For example, two 1 kg bodies
			// closing at 2 m/s give j = 1.8 × 2 / 2 = 1.8, and afterwards they part at 1.6 m/s.
			float j = -(1 + Bounciness) * closing / (ia + ib);
			if (ia > 0) ra.velocity = va + n * (j * ia);
			if (ib > 0) rb.velocity = vb - n * (j * ib);
		}

		/// <summary>Whether the shapes meet; the normal points from b to a.</summary>
		static bool Overlap(Collider a, Collider b, out Vector3 normal, out float depth, out Vector3 point)
		{
			if (a is SphereCollider sa && b is SphereCollider sb)
			{
				Vector3 d = sa.WorldCenter - sb.WorldCenter;
				float dist = d.magnitude, r = sa.WorldRadius + sb.WorldRadius;
				normal = dist > 1e-5f ? d / dist : Vector3.up;
				depth = r - dist;
				point = sb.WorldCenter + normal * sb.WorldRadius;
				return dist < r;
			}
			if (a is SphereCollider && b is BoxCollider) return SphereBox((SphereCollider)a, b, out normal, out depth, out point);
			if (a is BoxCollider && b is SphereCollider)
			{
				bool hit = SphereBox((SphereCollider)b, a, out normal, out depth, out point);
				normal = -normal;
				return hit;
			}
			return BoxBox(a, b, out normal, out depth, out point);
		}

		static bool SphereBox(SphereCollider s, Collider box, out Vector3 normal, out float depth, out Vector3 point)
		{
			Vector3 c = s.WorldCenter, q = Closest(box.bounds, c);
			Vector3 d = c - q;
			float dist = d.magnitude, r = s.WorldRadius;
			point = q;
			if (dist > 1e-5f) { normal = d / dist; depth = r - dist; return dist < r; }
			// The centre is inside the box: push out along the nearest face.
			BoxBox(s, box, out normal, out depth, out _);
			return true;
		}

		static bool BoxBox(Collider a, Collider b, out Vector3 normal, out float depth, out Vector3 point)
		{
			Bounds ba = a.bounds, bb = b.bounds;
			Vector3 d = ba.center - bb.center, e = ba.extents + bb.extents;
			float ox = e.x - Math.Abs(d.x), oy = e.y - Math.Abs(d.y), oz = e.z - Math.Abs(d.z);
			point = new Vector3(Math.Max(ba.min.x, bb.min.x) + Math.Min(ba.max.x, bb.max.x), Math.Max(ba.min.y, bb.min.y) + Math.Min(ba.max.y, bb.max.y), Math.Max(ba.min.z, bb.min.z) + Math.Min(ba.max.z, bb.max.z)) * 0.5f;
			if (ox <= oy && ox <= oz) { normal = new Vector3(d.x < 0 ? -1 : 1, 0, 0); depth = ox; }
			else if (oy <= oz) { normal = new Vector3(0, d.y < 0 ? -1 : 1, 0); depth = oy; }
			else { normal = new Vector3(0, 0, d.z < 0 ? -1 : 1); depth = oz; }
			return ox > 0 && oy > 0 && oz > 0;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) => Colliders().Where(c => c is SphereCollider s
			? (s.WorldCenter - position).magnitude <= radius + s.WorldRadius
			: (Closest(c.bounds, position) - position).magnitude <= radius).ToArray();

		static Vector3 Closest(Bounds b, Vector3 p) => new Vector3(Math.Clamp(p.x, b.min.x, b.max.x), Math.Clamp(p.y, b.min.y, b.max.y), Math.Clamp(p.z, b.min.z, b.max.z));

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default;
			float best = distance;
			foreach (var c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
			{
				float t;
				if (c is SphereCollider s)
				{
					Vector3 oc = ray.origin - s.WorldCenter;
					float bq = Vector3.Dot(oc, ray.direction), cq = oc.sqrMagnitude - s.WorldRadius * s.WorldRadius;
					if (cq <= 0) continue;
					float disc = bq * bq - cq;
					if (disc < 0) continue;
					t = -bq - (float)Math.Sqrt(disc);
				}
				else if (!Slab(ray, c.bounds, out t)) continue;
				if (t >= 0 && t <= best) { best = t; hitInfo = new RaycastHit { collider = c }; }
			}
			return hitInfo.collider;
		}

		static bool Slab(Ray ray, Bounds b, out float t)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
				float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
				float lo = i == 0 ? b.min.x : i == 1 ? b.min.y : b.min.z, hi = i == 0 ? b.max.x : i == 1 ? b.max.y : b.max.z;
				if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) { t = 0; return false; } continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				near = Math.Max(near, Math.Min(t1, t2)); far = Math.Min(far, Math.Max(t1, t2));
			}
			t = near;
			return near <= far && near > 0;
		}
	}
}
