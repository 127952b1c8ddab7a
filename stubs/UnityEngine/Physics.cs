// Stand-in for UnityEngine physics: Rigidbody integration, sphere/box colliders (MeshCollider as a box) tested in world
// space, and the OnCollision*/OnTrigger* messages (collisions to the Rigidbody's object, triggers to both). No collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2, ContinuousSpeculative = 3 }
	public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }
	[Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true, isKinematic, detectCollisions = true, freezeRotation;
		public float mass = 1, drag, angularDrag = 0.05f;
		public RigidbodyConstraints constraints;
		public CollisionDetectionMode collisionDetectionMode;
		public RigidbodyInterpolation interpolation;
		[NonSerialized] internal Vector3 accel;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
		public void MovePosition(Vector3 position) => transform.position = position;
		public void MoveRotation(Quaternion rot) => transform.rotation = rot;
		public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Force) accel += force / mass;
			else if (mode == ForceMode.Acceleration) accel += force;
			else if (mode == ForceMode.Impulse) velocity += force / mass;
			else velocity += force;
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.TransformDirection(force), mode);
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { }
		public bool IsSleeping() => false;
		public void Sleep() { }
		public void WakeUp() { }
	}

	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get => on; set => on = value; }
		public bool isTrigger;
		public PhysicMaterial material, sharedMaterial;
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
		public Bounds bounds { get { var b = new Physics.Body(this); return new Bounds(b.center, (b.radius > 0 ? Vector3.one * b.radius : b.half) * 2); } }
		public Vector3 ClosestPoint(Vector3 position) => new Physics.Body(this).Closest(position);
	}
	public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
	public class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f, height = 2; public int direction = 1; }
	/// <summary>Tested as a box of <c>size</c> around <c>center</c> (stand-in: no meshes).</summary>
	public class MeshCollider : Collider { public Vector3 center, size = Vector3.one; public Mesh sharedMesh; public bool convex; }
	public class PhysicMaterial : Object { public float bounciness, dynamicFriction, staticFriction; }

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size / 2; }
		public Vector3 size { get => extents * 2; set => extents = value / 2; }
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
		public bool Contains(Vector3 p) => p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider thisCollider, otherCollider;
		public float separation;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider?.gameObject;
		public Transform transform => collider?.transform;
		public Rigidbody rigidbody => collider?.attachedRigidbody;
		public Vector3 relativeVelocity { get; internal set; }
		public Vector3 impulse => Vector3.zero;
		public ContactPoint[] contacts { get; internal set; }
		public int contactCount => contacts.Length;
		public ContactPoint GetContact(int index) => contacts[index];
		public int GetContacts(ContactPoint[] into) { int n = Math.Min(into.Length, contacts.Length); Array.Copy(contacts, into, n); return n; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public static bool autoSimulation = true;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Step(float dt)
		{
			foreach (var rb in PlayerLoop.Live<Rigidbody>())
			{
				if (rb.isKinematic) { rb.accel = Vector3.zero; continue; }
				if (rb.useGravity) rb.velocity += gravity * dt;
				rb.velocity += rb.accel * dt;
				rb.accel = Vector3.zero;
				if (rb.drag > 0) rb.velocity *= 1 / (1 + rb.drag * dt);
				var v = rb.velocity;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
				rb.velocity = v;
				rb.transform.position += v * dt;
			}
			var bodies = new List<Body>();
			foreach (var c in PlayerLoop.Live<Collider>()) if (c.enabled) bodies.Add(new Body(c));
			var now = new HashSet<(Collider, Collider)>();
			var events = new List<(Collider, Collider, string, Vector3, Vector3)>();
			for (int i = 0; i < bodies.Count; i++)
				for (int j = i + 1; j < bodies.Count; j++)
				{
					Body a = bodies[i], b = bodies[j];
					if (a.rb is null && b.rb is null || a.rb is not null && ReferenceEquals(a.rb, b.rb)) continue;
					bool trigger = a.c.isTrigger || b.c.isTrigger;
					if (!trigger && (a.rb is null || a.rb.isKinematic) && (b.rb is null || b.rb.isKinematic)) continue;
					if (!Overlap(a, b, out var point, out var normal)) continue;
					var key = Key(a.c, b.c);
					now.Add(key);
					events.Add((a.c, b.c, (trigger ? "OnTrigger" : "OnCollision") + (touching.Contains(key) ? "Stay" : "Enter"), point, normal));
				}
			foreach (var key in touching)
				if (!now.Contains(key) && Alive(key.Item1) && Alive(key.Item2))
					events.Add((key.Item1, key.Item2, (key.Item1.isTrigger || key.Item2.isTrigger ? "OnTrigger" : "OnCollision") + "Exit", Vector3.zero, Vector3.zero));
			touching = now;
			foreach (var (a, b, msg, point, normal) in events)
			{
				Notify(a, b, msg, point, normal);
				Notify(b, a, msg, point, -normal);
			}
		}
		internal static void Clear() => touching.Clear();
		static bool Alive(Collider c) => c && c.enabled && c.gameObject.activeInHierarchy;
		static (Collider, Collider) Key(Collider a, Collider b) => a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);

		static void Notify(Collider self, Collider other, string msg, Vector3 point, Vector3 normal)
		{
			if (!self || !other) return;
			object arg = other;
			if (msg.StartsWith("OnCollision"))
			{
				Vector3 vs = self.attachedRigidbody?.velocity ?? Vector3.zero, vo = other.attachedRigidbody?.velocity ?? Vector3.zero;
				arg = new Collision { collider = other, relativeVelocity = vo - vs, contacts = new[] { new ContactPoint { point = point, normal = normal, thisCollider = self, otherCollider = other } } };
			}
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
		internal sealed class Body
		{
			public Collider c; public Rigidbody rb; public Vector3 center, half; public Quaternion rot; public float radius, bound;
			public Body(Collider c)
			{
				this.c = c; rb = c.attachedRigidbody;
				var t = c.transform;
				var s = t.lossyScale;
				s = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
				float m = Mathf.Max(s.x, Mathf.Max(s.y, s.z));
				rot = t.rotation;
				switch (c)
				{
					case SphereCollider sc: center = t.TransformPoint(sc.center); radius = sc.radius * m; break;
					case CapsuleCollider cc: center = t.TransformPoint(cc.center); radius = Mathf.Max(cc.radius, cc.height / 2) * m; break;
					case BoxCollider bc: center = t.TransformPoint(bc.center); half = Vector3.Scale(bc.size, s) / 2; break;
					case MeshCollider mc: center = t.TransformPoint(mc.center); half = Vector3.Scale(mc.size, s) / 2; break;
					default: center = t.position; break;
				}
				bound = radius > 0 ? radius : half.magnitude;
			}
			public Vector3 Closest(Vector3 p)
			{
				if (radius > 0) { var d = p - center; return d.magnitude <= radius ? p : center + d.normalized * radius; }
				var l = Quaternion.Inverse(rot) * (p - center);
				l = new Vector3(Mathf.Clamp(l.x, -half.x, half.x), Mathf.Clamp(l.y, -half.y, half.y), Mathf.Clamp(l.z, -half.z, half.z));
				return center + rot * l;
			}
		}

		// normal points from b towards a
		static bool Overlap(Body a, Body b, out Vector3 point, out Vector3 normal)
		{
			var dist = b.center - a.center;
			normal = -dist.normalized;
			point = (a.center + b.center) / 2;
			if (dist.magnitude > a.bound + b.bound) return false;
			if (a.radius > 0 && b.radius > 0) { point = b.center + normal * b.radius; return true; }
			if (a.radius > 0 || b.radius > 0)
			{
				Body sphere = a.radius > 0 ? a : b, box = a.radius > 0 ? b : a;
				point = box.Closest(sphere.center);
				var d = sphere.center - point;
				if (d.sqrMagnitude > 1e-12f) normal = a.radius > 0 ? d.normalized : -d.normalized;
				return d.magnitude <= sphere.radius;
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
