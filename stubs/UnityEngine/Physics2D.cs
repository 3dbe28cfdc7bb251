// Stand-in for Unity's 2D physics: bodies move by velocity, gravity and forces; colliders have
// bounds; trigger and collision enter/exit messages come from bounds starting or stopping to
// overlap (none to or about a collider that an earlier message of the same step disabled or
// deactivated; disabling or deactivating a collider ends its contacts without an exit); queries
// (Raycast, OverlapPoint, OverlapCircle) test collider bounds against layer masks. Solid contact
// in its plainest form: two solid colliders that overlap push a moving body out along the
// shallowest way and take away the part of its velocity that goes into the other (shared when both
// move); boxes by their bounds, circles round. The layer collision matrix filters trigger and
// solid contacts alike.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		[SerializeField] float m_Mass = 1f;
		public float gravityScale = 1f;
		public bool isKinematic;
		public bool fixedAngle;
		internal bool sleeping;
		internal Vector2 before; // the velocity before this step's contacts (Collision2D.relativeVelocity)
		Vector2 force;

		public float mass { get { return m_Mass; } set { m_Mass = Mathf.Max(0.0001f, value); } }
		public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
		public float rotation { get { return transform.eulerAngles.z; } set { Vector3 e = transform.eulerAngles; transform.eulerAngles = new Vector3(e.x, e.y, value); } }

		public void AddForce(Vector2 f) { AddForce(f, ForceMode2D.Force); }
		public void AddForce(Vector2 f, ForceMode2D mode)
		{
			sleeping = false;
			if (mode == ForceMode2D.Force) force += f;
			else velocity += f / mass;
		}
		public void AddRelativeForce(Vector2 f, ForceMode2D mode) { AddForce((Vector2)transform.TransformDirection(f), mode); }
		public void Sleep() { sleeping = true; }

		internal void Integrate(float dt)
		{
			if (sleeping) { force = Vector2.zero; return; }
			if (!isKinematic) velocity += (Physics2D.gravity * gravityScale + force / mass) * dt;
			force = Vector2.zero;
			Vector3 p = transform.position;
			transform.position = new Vector3(p.x + velocity.x * dt, p.y + velocity.y * dt, p.z);
			if (!fixedAngle && angularVelocity != 0) rotation += angularVelocity * dt;
		}
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 center;
		internal Rigidbody2D attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody2D>(); } }
		internal abstract Bounds bounds { get; }
		internal virtual bool Overlaps(Collider2D o) { return bounds.Intersects(o.bounds); }
		internal virtual bool Contains(Vector2 p) { return bounds.Contains(p); }
		internal virtual float DistanceTo(Vector2 p)
		{
			Bounds b = bounds;
			float dx = Mathf.Max(Mathf.Max(b.min.x - p.x, 0), p.x - b.max.x), dy = Mathf.Max(Mathf.Max(b.min.y - p.y, 0), p.y - b.max.y);
			return Mathf.Sqrt(dx * dx + dy * dy);
		}
		internal Bounds BoundsOf(Vector2[] localPoints)
		{
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue), max = new Vector3(float.MinValue, float.MinValue);
			foreach (Vector2 lp in localPoints)
			{
				Vector3 w = transform.TransformPoint(lp + center);
				min = new Vector3(Mathf.Min(min.x, w.x), Mathf.Min(min.y, w.y));
				max = new Vector3(Mathf.Max(max.x, w.x), Mathf.Max(max.y, w.y));
			}
			if (localPoints.Length == 0) min = max = transform.position;
			Bounds b = new Bounds((min + max) * 0.5f, max - min);
			b.center = new Vector3(b.center.x, b.center.y, transform.position.z);
			return b;
		}
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Bounds bounds
		{
			get
			{
				float x = size.x / 2, y = size.y / 2;
				return BoundsOf(new[] { new Vector2(-x, -y), new Vector2(x, -y), new Vector2(x, y), new Vector2(-x, y) });
			}
		}
	}

	public sealed class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		Vector2 Centre { get { return transform.TransformPoint(center); } }
		float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
		internal override Bounds bounds
		{
			get { Vector3 c = Centre; float r = WorldRadius; return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(2 * r, 2 * r, 0)); }
		}
		internal override bool Overlaps(Collider2D o)
		{
			CircleCollider2D c = o as CircleCollider2D;
			if (c != null) return (Centre - c.Centre).magnitude <= WorldRadius + c.WorldRadius;
			return o.DistanceTo(Centre) <= WorldRadius;
		}
		internal override bool Contains(Vector2 p) { return (p - Centre).magnitude <= WorldRadius; }
		internal override float DistanceTo(Vector2 p) { return Mathf.Max(0, (p - Centre).magnitude - WorldRadius); }
	}

	public sealed class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = new Vector2[0];
		internal override Bounds bounds { get { return BoundsOf(points); } }
	}

	public class Collision2D
	{
		internal Collider2D collider;
		public Vector2 relativeVelocity;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance;
		public static implicit operator bool(RaycastHit2D h) { return h.collider != null; }
	}

	public static class Physics2D
	{
		internal static Vector2 gravity = new Vector2(0, -9.81f);

		static readonly HashSet<long> touching = new HashSet<long>();
		static readonly Dictionary<long, KeyValuePair<Collider2D, Collider2D>> pairs = new Dictionary<long, KeyValuePair<Collider2D, Collider2D>>();

		// Unity's default contact offset: solid colliders this near touch, and one pushed out rests
		// half as far off (so that a body on the ground is not in it)
		const float Skin = 0.01f;
		// the layer collision matrix: a layer's bit set in another's entry does not touch it
		static readonly int[] ignored = new int[32];

		internal static void Clear() { touching.Clear(); pairs.Clear(); gravity = new Vector2(0, -9.81f); Array.Clear(ignored, 0, 32); }

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) { ignored[layer1] |= 1 << layer2; ignored[layer2] |= 1 << layer1; }
			else { ignored[layer1] &= ~(1 << layer2); ignored[layer2] &= ~(1 << layer1); }
		}

		// a collider disabled or deactivated leaves its contacts without an exit message, so that
		// enabled again while still overlapping it enters them anew
		internal static void Forget(Collider2D c)
		{
			if (touching.Count == 0) return;
			List<long> gone = new List<long>();
			foreach (long key in touching)
			{
				KeyValuePair<Collider2D, Collider2D> p = pairs[key];
				if (p.Key == (object)c || p.Value == (object)c) gone.Add(key);
			}
			foreach (long key in gone) { touching.Remove(key); pairs.Remove(key); }
		}

		static List<Collider2D> Colliders(int mask)
		{
			List<Collider2D> l = new List<Collider2D>();
			foreach (Collider2D c in Engine.Live<Collider2D>()) if (c.enabled && (mask & (1 << c.gameObject.layer)) != 0) l.Add(c);
			return l;
		}

		static float step;

		internal static void Simulate(float dt)
		{
			step = dt;
			foreach (Rigidbody2D rb in Engine.Live<Rigidbody2D>()) { rb.Integrate(dt); rb.before = rb.velocity; }

			List<Collider2D> all = Colliders(-1);
			all.Sort((a, b) => a.bounds.min.x.CompareTo(b.bounds.min.x));
			Bounds[] bs = all.ConvertAll(Near).ToArray();
			Rigidbody2D[] rbs = all.ConvertAll(c => c.attachedRigidbody).ToArray();
			HashSet<long> now = new HashSet<long>();
			List<KeyValuePair<Collider2D, Collider2D>> entered = new List<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count && bs[j].min.x <= bs[i].max.x; j++)
				{
					if (rbs[i] == null && rbs[j] == null || rbs[i] == (object)rbs[j]) continue;
					Collider2D a = all[i], b = all[j];
					if ((ignored[a.gameObject.layer] & (1 << b.gameObject.layer)) != 0 || !bs[i].Intersects(bs[j])) continue;
					if (a.isTrigger || b.isTrigger ? !a.Overlaps(b) : !Solid(a, b, rbs[i], rbs[j], ref bs[i], ref bs[j])) continue;
					if (a.id > b.id) { Collider2D t = a; a = b; b = t; }
					long key = ((long)a.id << 32) | (uint)b.id;
					now.Add(key);
					if (!touching.Contains(key)) { entered.Add(new KeyValuePair<Collider2D, Collider2D>(a, b)); pairs[key] = new KeyValuePair<Collider2D, Collider2D>(a, b); }
				}
			List<KeyValuePair<Collider2D, Collider2D>> exited = new List<KeyValuePair<Collider2D, Collider2D>>();
			foreach (long key in touching)
				if (!now.Contains(key))
				{
					KeyValuePair<Collider2D, Collider2D> p = pairs[key];
					pairs.Remove(key);
					if (!p.Key.destroyed && !p.Value.destroyed && p.Key.go.Live && p.Value.go.Live && p.Key.enabled && p.Value.enabled) exited.Add(p);
				}
			touching.Clear();
			touching.UnionWith(now);
			foreach (KeyValuePair<Collider2D, Collider2D> p in entered) Contact(p.Key, p.Value, "Enter");
			foreach (KeyValuePair<Collider2D, Collider2D> p in exited) Contact(p.Key, p.Value, "Exit");
		}

		// a collider's bounds and what touches them
		static Bounds Near(Collider2D c) { Bounds b = c.bounds; b.extents += new Vector3(Skin, Skin); return b; }

		// two solid colliders: whether they touch; one that goes into the other is pushed out (and
		// their bounds follow, for the pairs after)
		static bool Solid(Collider2D a, Collider2D b, Rigidbody2D ra, Rigidbody2D rb, ref Bounds ba, ref Bounds bb)
		{
			Vector2 n, va = ra == null ? Vector2.zero : ra.velocity, vb = rb == null ? Vector2.zero : rb.velocity;
			float depth = Depth(a, b, (va - vb) * step, out n);
			bool ma = ra != null && !ra.isKinematic, mb = rb != null && !rb.isKinematic;
			if (depth <= 0 || !ma && !mb) return depth >= -Skin;
			float na = n.x * va.x + n.y * va.y, nb = n.x * vb.x + n.y * vb.y;
			if (na < nb)
			{
				float shared = ma && mb ? (ra.mass * na + rb.mass * nb) / (ra.mass + rb.mass) : ma ? nb : na;
				if (ma) ra.velocity += n * (shared - na);
				if (mb) rb.velocity += n * (shared - nb);
			}
			float push = depth + Skin / 2;
			if (ma) ra.position += n * (mb ? push / 2 : push);
			if (mb) rb.position -= n * (ma ? push / 2 : push);
			ba = Near(a);
			bb = Near(b);
			return true;
		}

		// how far a goes into b (below 0, how far apart they are) and the way out for a: the
		// shallowest, of the ways it came in by this step's move if any, so that a fast body that
		// falls deep into the ground near its end comes out on top
		static float Depth(Collider2D a, Collider2D b, Vector2 moved, out Vector2 n)
		{
			Bounds p = a.bounds, q = b.bounds;
			bool ca = a is CircleCollider2D, cb = b is CircleCollider2D;
			Vector2 ka = ca ? (Vector2)p.center : Nearest(p, q.center), kb = cb ? (Vector2)q.center : Nearest(q, ka), c = ka - kb;
			// a circle beside a box's corner, or two circles: along the line between them
			if ((ca || cb) && c.x != 0 && c.y != 0)
			{
				float m = c.magnitude;
				n = c / m;
				return (ca ? p.extents.x : 0) + (cb ? q.extents.x : 0) - m;
			}
			float[] d = { p.max.x - q.min.x, q.max.x - p.min.x, p.max.y - q.min.y, q.max.y - p.min.y };
			Vector2[] side = { new Vector2(-1, 0), new Vector2(1, 0), new Vector2(0, -1), new Vector2(0, 1) };
			int k = 0;
			for (int i = 1; i < 4; i++) if (d[i] < d[k]) k = i;
			if (d[k] > 0)
				for (int i = 0; i < 4; i++)
					if (CameIn(d[i], side[i], moved) && (!CameIn(d[k], side[k], moved) || d[i] < d[k])) k = i;
			n = side[k];
			return d[k];
		}

		static bool CameIn(float depth, Vector2 n, Vector2 moved) { return depth <= Skin - (n.x * moved.x + n.y * moved.y); }

		static Vector2 Nearest(Bounds b, Vector2 p) { return new Vector2(Mathf.Clamp(p.x, b.min.x, b.max.x), Mathf.Clamp(p.y, b.min.y, b.max.y)); }

		static void Contact(Collider2D a, Collider2D b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			Deliver(a, b, trigger, phase);
			Deliver(b, a, trigger, phase);
		}

		static void Deliver(Collider2D self, Collider2D other, bool trigger, string phase)
		{
			if (self.destroyed || other.destroyed || !self.isActiveAndEnabled || !other.isActiveAndEnabled) return;
			object arg = other;
			if (!trigger)
			{
				Rigidbody2D ra = self.attachedRigidbody, rb = other.attachedRigidbody;
				arg = new Collision2D { collider = other, relativeVelocity = (rb == null ? Vector2.zero : rb.before) - (ra == null ? Vector2.zero : ra.before) };
			}
			string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
			Engine.Send(self.gameObject, message, arg, true, SendMessageOptions.DontRequireReceiver);
			Rigidbody2D body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject) Engine.Send(body.gameObject, message, arg, true, SendMessageOptions.DontRequireReceiver);
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			Vector2 d = direction.normalized;
			RaycastHit2D best = new RaycastHit2D();
			float bestT = float.PositiveInfinity;
			foreach (Collider2D c in Colliders(layerMask))
			{
				float t;
				if (!RayBounds(origin, d, c.bounds, out t) || t > distance || t >= bestT) continue;
				bestT = t;
				best = new RaycastHit2D { collider = c, point = origin + d * t, distance = t };
			}
			return best;
		}

		// slab test against the collider's bounds; a ray starting inside hits at distance 0
		static bool RayBounds(Vector2 o, Vector2 d, Bounds b, out float t)
		{
			float tmin = 0, tmax = float.PositiveInfinity;
			float[] os = { o.x, o.y }, ds = { d.x, d.y }, mins = { b.min.x, b.min.y }, maxs = { b.max.x, b.max.y };
			t = 0;
			for (int i = 0; i < 2; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f) { if (os[i] < mins[i] || os[i] > maxs[i]) return false; continue; }
				float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			t = tmin;
			return true;
		}

		public static Collider2D OverlapPoint(Vector2 point, int layerMask)
		{
			foreach (Collider2D c in Colliders(layerMask)) if (c.Contains(point)) return c;
			return null;
		}
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			Collider2D[] all = OverlapCircleAll(point, radius, layerMask);
			return all.Length > 0 ? all[0] : null;
		}
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
		{
			List<Collider2D> l = new List<Collider2D>();
			foreach (Collider2D c in Colliders(layerMask)) if (c.DistanceTo(point) <= radius) l.Add(c);
			return l.ToArray();
		}
	}
}
