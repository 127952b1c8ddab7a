// Stand-in for UnityEngine.Transform and RectTransform: a real hierarchy with local/world position, rotation, scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Multiplies the scales axis by axis up the chain and leaves rotation out, whereas Unity
	/// derives lossyScale from the whole world matrix, so the two differ under a rotated parent
	/// with unequal axis scales.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;
		internal Transform p;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get => p; set => SetParent(value, true); }
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public Vector3 localPosition { get => lp; set => lp = value; }
		public Quaternion localRotation { get => lr; set => lr = value.normalized; }
		public Vector3 localScale { get => ls; set => ls = value; }
		public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
		public Vector3 position
		{
			get => p is null ? lp : p.TransformPoint(lp);
			set => lp = p is null ? value : p.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => p is null ? lr : p.rotation * lr;
			set => lr = (p is null ? value : Quaternion.Inverse(p.rotation) * value).normalized;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 lossyScale => p is null ? ls : Vector3.Scale(p.lossyScale, ls);
		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformPoint(Vector3 v)
		{
			var q = lp + lr * Vector3.Scale(ls, v);
			return p is null ? q : p.TransformPoint(q);
		}
		public Vector3 InverseTransformPoint(Vector3 v)
		{
			var q = p is null ? v : p.InverseTransformPoint(v);
			return Vector3.Scale(Quaternion.Inverse(lr) * (q - lp), Inv(ls));
		}
		static Vector3 Inv(Vector3 s) => new Vector3(s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z);

		/// <summary>Turns about the local axes, Euler angles in degrees.</summary>
		public void Rotate(float x, float y, float z) => localRotation = lr * Quaternion.Euler(x, y, z);

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (ReferenceEquals(parent, p)) return;
			Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
			Link(parent);
			if (worldPositionStays)
			{
				position = wp; rotation = wr;
				var s = p is null ? Vector3.one : p.lossyScale;
				ls = new Vector3(s.x == 0 ? ws.x : ws.x / s.x, s.y == 0 ? ws.y : ws.y / s.y, s.z == 0 ? ws.z : ws.z / s.z);
			}
			if (go is not null) PlayerLoop.Sync(go);
		}
		internal void Link(Transform parent)
		{
			p?.children.Remove(this);
			p = parent;
			p?.children.Add(this);
		}
		public Transform Find(string n)
		{
			var t = this;
			foreach (var part in n.Split('/'))
			{
				if (part.Length == 0) continue;
				var next = part == ".." ? t.p : t.children.Find(c => c.go.objName == part);
				if (next is null) return null;
				t = next;
			}
			return t;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
	}
}
