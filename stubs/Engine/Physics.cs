// Plain stand-in for the Unity engine (physics: Rigidbody, box and sphere colliders, contacts, triggers, Raycast), not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get; internal set; }
		public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider?.gameObject;
		public Transform transform => gameObject?.transform;
	}

	public class Rigidbody : Component
	{
		public float mass = 1, drag, angularDrag = 0.05f, maxAngularVelocity = 7;
		public bool useGravity = true, isKinematic;
		public Vector3 velocity, angularVelocity;
		internal Vector3 accel, angAccel;

		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
		{
			if (!isKinematic) Apply(f, mode, ref accel, ref velocity);
		}

		public void AddTorque(Vector3 t, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			Apply(t, mode, ref angAccel, ref angularVelocity);
			angularVelocity = Vector3.ClampMagnitude(angularVelocity, maxAngularVelocity);
		}

		void Apply(Vector3 f, ForceMode mode, ref Vector3 acceleration, ref Vector3 speed)
		{
			switch (mode)
			{
				case ForceMode.Force: acceleration += f / Math.Max(mass, 1e-6f); break;
				case ForceMode.Acceleration: acceleration += f; break;
				case ForceMode.Impulse: speed += f / Math.Max(mass, 1e-6f); break;
				default: speed += f; break;
			}
		}

		/// <summary>
		/// The force acts only through the body's center, so no torque is added. upwardsModifier
		/// tilts the direction upward here, unlike Unity, which lowers the apparent explosion point
		/// by that amount.
		/// </summary>
		public void AddExplosionForce(float force, Vector3 explosionPosition, float radius, float upwardsModifier = 0, ForceMode mode = ForceMode.Force)
		{
			Vector3 d = transform.position - explosionPosition;
			float dist = d.magnitude;
			if (radius > 0 && dist > radius) return;
			float k = radius > 0 ? 1f - dist / radius : 1f;
			Vector3 dir = dist > 1e-5f ? d / dist : Vector3.up;
			if (upwardsModifier != 0) dir = (dir + Vector3.up * upwardsModifier).normalized;
			AddForce(dir * force * k, mode);
		}

		internal override void ResetForClone() { base.ResetForClone(); velocity = angularVelocity = accel = angAccel = Vector3.zero; }
	}

	internal struct Shape
	{
		public bool sphere;
		public Vector3 c, half;
		public float r, reach;
		public Quaternion rot;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody => go?.GetComponentInParent<Rigidbody>();
		internal virtual Shape WorldShape() => default;

		/// <summary>
		/// Only the center is filled in this stub, and the size stays zero, unlike Unity, whose
		/// bounds enclose the whole collider in world space.
		/// </summary>
		public Bounds bounds => new Bounds { center = WorldShape().c };

		internal static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;
		internal override Shape WorldShape()
		{
			Transform t = transform;
			var s = new Shape { c = t.TransformPoint(center), rot = t.rotation, half = Vector3.Scale(size * 0.5f, Abs(t.lossyScale)) };
			s.half = Abs(s.half);
			s.reach = s.half.magnitude;
			return s;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public float radius { get; set; } = 0.5f;
		internal override Shape WorldShape()
		{
			Transform t = transform;
			Vector3 ls = Abs(t.lossyScale);
			float r = Math.Abs(radius) * Math.Max(ls.x, Math.Max(ls.y, ls.z));
			return new Shape { sphere = true, c = t.TransformPoint(center), r = r, reach = r, rot = Quaternion.identity };
		}
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2, DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public static float bounceThreshold = 2f;
		/// <summary>
		/// Every contact uses the same fixed restitution here, unlike Unity, which takes bounciness
		/// from the colliders' physic materials.
		/// </summary>
		internal const float Restitution = 0.4f, MaxMove = 0.05f, Skin = 0.005f;

		sealed class Entry { public Collider c; public Rigidbody body; public Shape s; }
		sealed class Pair { public Collider a, b; public bool trigger; }
		static Dictionary<long, Pair> previous = new Dictionary<long, Pair>();

		internal static void ResetDefaults() { gravity = new Vector3(0, -9.81f, 0); bounceThreshold = 2f; previous.Clear(); }

		static bool Live(Component c) => !c.destroyed && c.go != null && c.go.activeInHierarchy;

		static List<Entry> Colliders()
		{
			var l = new List<Entry>();
			foreach (Component c in Runtime.comps)
				if (c is Collider col && col.enabled && Live(col))
				{
					Rigidbody rb = col.attachedRigidbody;
					l.Add(new Entry { c = col, body = rb != null && Live(rb) ? rb : null, s = col.WorldShape() });
				}
			return l;
		}

		internal static void Step(float dt)
		{
			List<Entry> all = Colliders();
			var now = new Dictionary<long, Pair>();
			var bodies = new List<Rigidbody>();
			foreach (Component c in Runtime.comps) if (c is Rigidbody rb && Live(rb)) bodies.Add(rb);
			foreach (Rigidbody rb in bodies)
			{
				List<Entry> own = all.FindAll(e => e.body == (object)rb);
				if (rb.isKinematic) { Contacts(rb, own, all, now, false); continue; }
				Transform t = rb.transform;
				Vector3 v = rb.velocity + rb.accel * dt;
				if (rb.useGravity) v += gravity * dt;
				v *= Math.Max(0f, 1f - rb.drag * dt);
				rb.accel = Vector3.zero;
				Vector3 w = (rb.angularVelocity + rb.angAccel * dt) * Math.Max(0f, 1f - rb.angularDrag * dt);
				rb.angularVelocity = Vector3.ClampMagnitude(w, rb.maxAngularVelocity);
				rb.angAccel = Vector3.zero;
				if (rb.angularVelocity.sqrMagnitude > 1e-12f)
					t.rotation = Quaternion.AngleAxis(rb.angularVelocity.magnitude * dt * Mathf.Rad2Deg, rb.angularVelocity) * t.rotation;
				rb.velocity = v;
				int n = Math.Max(1, (int)Math.Ceiling(v.magnitude * dt / MaxMove));
				float h = dt / n;
				for (int i = 0; i < n && !rb.destroyed; i++)
				{
					t.position += rb.velocity * h;
					foreach (Entry e in own) e.s = e.c.WorldShape();
					Contacts(rb, own, all, now, true);
				}
			}
			var events = new List<Pair>();
			// Only pairs that were not touching in the previous step produce messages. Lasting or
			// ending contacts send nothing, unlike Unity, which also reports Stay and Exit.
			foreach (var kv in now) if (!previous.ContainsKey(kv.Key)) events.Add(kv.Value);
			previous = now;
			foreach (Pair p in events) Dispatch(p);
		}

		static void Contacts(Rigidbody rb, List<Entry> own, List<Entry> all, Dictionary<long, Pair> now, bool dynamic)
		{
			foreach (Entry a in own)
				foreach (Entry b in all)
				{
					if (b.body == (object)rb || b.c == (object)a.c) continue;
					if ((a.s.c - b.s.c).sqrMagnitude > Sq(a.s.reach + b.s.reach + Skin)) continue;
					bool trigger = a.c.isTrigger || b.c.isTrigger;
					if (!dynamic && !trigger) continue;
					if (!Test(a.s, b.s, out Vector3 nrm, out float pen) || pen < -Skin) continue;
					long key = a.c.id < b.c.id ? ((long)a.c.id << 32) | (uint)b.c.id : ((long)b.c.id << 32) | (uint)a.c.id;
					Vector3 otherVel = b.body != null ? b.body.velocity : Vector3.zero;
					if (!now.ContainsKey(key))
						now[key] = new Pair { a = a.c, b = b.c, trigger = trigger };
					if (trigger || pen <= 0) continue;
					Transform t = rb.transform;
					t.position += nrm * pen;
					foreach (Entry e in own) e.s = e.c.WorldShape();
					Vector3 v = rb.velocity;
					float vn = Vector3.Dot(v - otherVel, nrm);
					if (vn < 0) rb.velocity = v - nrm * (vn * (-vn > bounceThreshold ? 1f + Restitution : 1f));
				}
		}

		static float Sq(float f) => f * f;

		// normal points from b towards a; pen > 0 means overlap
		static bool Test(Shape a, Shape b, out Vector3 n, out float pen)
		{
			if (a.sphere && b.sphere)
			{
				Vector3 d = a.c - b.c;
				float dist = d.magnitude;
				n = dist > 1e-6f ? d / dist : Vector3.up;
				pen = a.r + b.r - dist;
				return true;
			}
			if (a.sphere) return SphereBox(a, b, out n, out pen);
			if (b.sphere) { bool r = SphereBox(b, a, out n, out pen); n = -n; return r; }
			// Two boxes are tested by their world axis-aligned bounds, so rotated boxes overlap
			// more loosely here than with Unity's exact oriented-box test.
			Vector3 amin = a.c - BoxExtents(a), amax = a.c + BoxExtents(a), bmin = b.c - BoxExtents(b), bmax = b.c + BoxExtents(b);
			pen = float.MaxValue; n = Vector3.up;
			for (int i = 0; i < 3; i++)
			{
				float o = Math.Min(amax[i], bmax[i]) - Math.Max(amin[i], bmin[i]);
				if (o < pen) { pen = o; n = Vector3.zero; n[i] = a.c[i] >= b.c[i] ? 1 : -1; }
			}
			return true;
		}

		internal static Vector3 BoxExtents(Shape s)
		{
			Vector3 ax = s.rot * Vector3.right, ay = s.rot * Vector3.up, az = s.rot * Vector3.forward;
			return Collider.Abs(ax) * s.half.x + Collider.Abs(ay) * s.half.y + Collider.Abs(az) * s.half.z;
		}

		static bool SphereBox(Shape s, Shape b, out Vector3 n, out float pen)
		{
			Quaternion inv = Quaternion.Inverse(b.rot);
			Vector3 local = inv * (s.c - b.c);
			Vector3 cl = new Vector3(Mathf.Clamp(local.x, -b.half.x, b.half.x), Mathf.Clamp(local.y, -b.half.y, b.half.y), Mathf.Clamp(local.z, -b.half.z, b.half.z));
			Vector3 d = local - cl;
			float dist = d.magnitude;
			if (dist > 1e-6f) { n = b.rot * (d / dist); pen = s.r - dist; return true; }
			int axis = 0;
			float best = float.MaxValue;
			for (int i = 0; i < 3; i++) { float m = b.half[i] - Math.Abs(local[i]); if (m < best) { best = m; axis = i; } }
			Vector3 ln = Vector3.zero;
			ln[axis] = local[axis] >= 0 ? 1 : -1;
			n = b.rot * ln;
			pen = s.r + best;
			return true;
		}

		static void Dispatch(Pair p)
		{
			if (p.trigger)
			{
				SendBoth(p.a, true, p.b);
				SendBoth(p.b, true, p.a);
				return;
			}
			Rigidbody ra = p.a.attachedRigidbody, rbb = p.b.attachedRigidbody;
			SendBoth(p.a, false, new Collision { collider = p.b, rigidbody = rbb });
			SendBoth(p.b, false, new Collision { collider = p.a, rigidbody = ra });
		}

		static void SendBoth(Collider c, bool trigger, object arg)
		{
			if (c.destroyed) return;
			Runtime.SendPhysics(c.go, trigger, arg);
			Rigidbody rb = c.attachedRigidbody;
			if (rb != null && rb.go != c.go) Runtime.SendPhysics(rb.go, trigger, arg);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default;
			Vector3 dir = ray.direction.normalized;
			if (dir.sqrMagnitude < 1e-12f) return false;
			bool any = false;
			float best = maxDistance;
			foreach (Entry e in Colliders())
			{
				if ((layerMask & (1 << e.c.go.layer)) == 0) continue;
				if (RayShape(ray.origin, dir, e.s, out float t) && t <= best)
				{
					best = t;
					any = true;
					hitInfo = new RaycastHit { collider = e.c };
				}
			}
			return any;
		}

		static bool RayShape(Vector3 o, Vector3 d, Shape s, out float t)
		{
			t = 0;
			if (s.sphere)
			{
				Vector3 m = o - s.c;
				float b = Vector3.Dot(m, d), c = Vector3.Dot(m, m) - s.r * s.r;
				if (c <= 0) return false;
				float disc = b * b - c;
				if (b > 0 || disc < 0) return false;
				t = -b - (float)Math.Sqrt(disc);
				return true;
			}
			Quaternion inv = Quaternion.Inverse(s.rot);
			Vector3 lo = inv * (o - s.c), ld = inv * d;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ld[i]) < 1e-9f) { if (Math.Abs(lo[i]) > s.half[i]) return false; continue; }
				float t1 = (-s.half[i] - lo[i]) / ld[i], t2 = (s.half[i] - lo[i]) / ld[i];
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
				if (t1 > tmin) { tmin = t1; axis = i; }
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (axis < 0 || tmin < 0) return false;
			t = tmin;
			return true;
		}
	}
}
