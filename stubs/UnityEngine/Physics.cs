// Stand-in for UnityEngine physics: Rigidbody integration, sphere colliders and MeshColliders (tested as boxes) in world
// space, and the OnCollision*/OnTrigger* messages (collisions to the Rigidbody's object, triggers to both). No collision response.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true, isKinematic;
	}

	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get => on; set => on = value; }
		public bool isTrigger;
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
	}
	public class SphereCollider : Collider { public float radius = 0.5f; }
	/// <summary>Tested as a box of <c>size</c> around <c>center</c> (stand-in: no meshes).</summary>
	public class MeshCollider : Collider { public Vector3 center, size = Vector3.one; }

	/// <summary>
	/// Holds only the other collider. Unity's Collision also gives contact points and relative
	/// velocity, which do not exist here.
	/// </summary>
	public class Collision
	{
		internal Collider collider;
		public GameObject gameObject => collider?.gameObject;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>
		/// Called once per frame with that frame's delta time. Unity instead steps physics at a
		/// fixed timestep, which may run zero or several times in one frame. A 0.1 s frame here is
		/// exactly one 0.1 s step of gravity, motion and overlap tests.
		/// </summary>
		internal static void Step(float dt)
		{
			foreach (var rb in PlayerLoop.Live<Rigidbody>())
			{
				if (rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				rb.transform.position += rb.velocity * dt;
			}
			var bodies = new List<Body>();
			foreach (var c in PlayerLoop.Live<Collider>()) if (c.enabled) bodies.Add(new Body(c));
			var now = new HashSet<(Collider, Collider)>();
			var events = new List<(Collider, Collider, string)>();
			for (int i = 0; i < bodies.Count; i++)
				for (int j = i + 1; j < bodies.Count; j++)
				{
					Body a = bodies[i], b = bodies[j];
					if (a.rb is null && b.rb is null || a.rb is not null && ReferenceEquals(a.rb, b.rb)) continue;
					bool trigger = a.c.isTrigger || b.c.isTrigger;
					if (!trigger && (a.rb is null || a.rb.isKinematic) && (b.rb is null || b.rb.isKinematic)) continue;
					if (!Overlap(a, b)) continue;
					var key = Key(a.c, b.c);
					now.Add(key);
					events.Add((a.c, b.c, (trigger ? "OnTrigger" : "OnCollision") + (touching.Contains(key) ? "Stay" : "Enter")));
				}
			foreach (var key in touching)
				if (!now.Contains(key) && Alive(key.Item1) && Alive(key.Item2))
					events.Add((key.Item1, key.Item2, (key.Item1.isTrigger || key.Item2.isTrigger ? "OnTrigger" : "OnCollision") + "Exit"));
			touching = now;
			foreach (var (a, b, msg) in events)
			{
				Notify(a, b, msg);
				Notify(b, a, msg);
			}
		}
		internal static void Clear() => touching.Clear();
		static bool Alive(Collider c) => c && c.enabled && c.gameObject.activeInHierarchy;
		static (Collider, Collider) Key(Collider a, Collider b) => a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);

		static void Notify(Collider self, Collider other, string msg)
		{
			if (!self || !other) return;
			object arg = msg.StartsWith("OnCollision") ? new Collision { collider = other } : other;
			// As in Unity, collision messages of a collider under a Rigidbody go to the Rigidbody's object only
			// (a compound collider); trigger messages go to both.
			var targets = new List<GameObject>();
			var rb = self.attachedRigidbody;
			if (rb is null || arg is Collider || ReferenceEquals(rb.gameObject, self.gameObject)) targets.Add(self.gameObject);
			if (rb is not null && !ReferenceEquals(rb.gameObject, self.gameObject)) targets.Add(rb.gameObject);
			foreach (var g in targets)
				foreach (var c in g.comps.ToArray())
					if (c is MonoBehaviour m && m.awoken && !m.destroyed) PlayerLoop.Send(m, msg, arg);
		}

		// world shape: a sphere (radius > 0) or an oriented box (rotation, half extents)
		sealed class Body
		{
			public Collider c; public Rigidbody rb; public Vector3 center, half; public Quaternion rot; public float radius, bound;
			public Body(Collider c)
			{
				this.c = c; rb = c.attachedRigidbody;
				var t = c.transform;
				var s = t.lossyScale;
				s = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
				center = t.position;
				rot = t.rotation;
				if (c is SphereCollider sc) radius = sc.radius * Mathf.Max(s.x, Mathf.Max(s.y, s.z));
				else if (c is MeshCollider mc) { center = t.TransformPoint(mc.center); half = Vector3.Scale(mc.size, s) / 2; }
				bound = radius > 0 ? radius : half.magnitude;
			}
			public Vector3 Closest(Vector3 p)
			{
				var l = Quaternion.Inverse(rot) * (p - center);
				l = new Vector3(Mathf.Clamp(l.x, -half.x, half.x), Mathf.Clamp(l.y, -half.y, half.y), Mathf.Clamp(l.z, -half.z, half.z));
				return center + rot * l;
			}
		}

		static bool Overlap(Body a, Body b)
		{
			var dist = b.center - a.center;
			if (dist.magnitude > a.bound + b.bound) return false;
			if (a.radius > 0 && b.radius > 0) return true;
			if (a.radius > 0 || b.radius > 0)
			{
				Body sphere = a.radius > 0 ? a : b, box = a.radius > 0 ? b : a;
				return (sphere.center - box.Closest(sphere.center)).magnitude <= sphere.radius;
			}
			// box against box: separating axis test
			var ax = new[] { a.rot * Vector3.right, a.rot * Vector3.up, a.rot * Vector3.forward };
			var bx = new[] { b.rot * Vector3.right, b.rot * Vector3.up, b.rot * Vector3.forward };
			var axes = new List<Vector3>(ax); axes.AddRange(bx);
			foreach (var u in ax) foreach (var v in bx) { var n = Vector3.Cross(u, v); if (n.sqrMagnitude > 1e-6f) axes.Add(n.normalized); }
			foreach (var l in axes)
			{
				float pa = Mathf.Abs(Vector3.Dot(ax[0], l)) * a.half.x + Mathf.Abs(Vector3.Dot(ax[1], l)) * a.half.y + Mathf.Abs(Vector3.Dot(ax[2], l)) * a.half.z;
				float pb = Mathf.Abs(Vector3.Dot(bx[0], l)) * b.half.x + Mathf.Abs(Vector3.Dot(bx[1], l)) * b.half.y + Mathf.Abs(Vector3.Dot(bx[2], l)) * b.half.z;
				if (Mathf.Abs(Vector3.Dot(dist, l)) > pa + pb) return false;
			}
			return true;
		}
	}
}
