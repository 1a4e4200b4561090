// Plain stand-in for the Unity engine (Transform hierarchy and RectTransform), not Unity's code.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTr;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 lpos = Vector3.zero, lscale = Vector3.one;
		internal Quaternion lrot = Quaternion.identity;

		internal Transform() { }

		internal void CopyFrom(Transform o)
		{
			lpos = o.lpos; lrot = o.lrot; lscale = o.lscale;
			parentTr = o.parentTr;
			if (parentTr != null) parentTr.children[parentTr.children.IndexOf(o)] = this;
			children.AddRange(o.children);
			foreach (Transform c in children) c.parentTr = this;
		}

		public Vector3 localPosition { get => lpos; set => lpos = value; }
		public Quaternion localRotation { get => lrot; set => lrot = Quaternion.Normalize(value); }
		public Vector3 localScale { get => lscale; set => lscale = value; }
		public Vector3 localEulerAngles { get => lrot.eulerAngles; set => lrot = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => parentTr == null ? lpos : parentTr.TransformPoint(lpos);
			set => lpos = parentTr == null ? value : parentTr.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentTr == null ? lrot : parentTr.rotation * lrot;
			set => localRotation = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parentTr == null ? lscale : Vector3.Scale(parentTr.lossyScale, lscale);
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = lpos + lrot * Vector3.Scale(lscale, p);
			return parentTr == null ? v : parentTr.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = parentTr == null ? p : parentTr.InverseTransformPoint(p);
			v = Quaternion.Inverse(lrot) * (v - lpos);
			return new Vector3(Div(v.x, lscale.x), Div(v.y, lscale.y), Div(v.z, lscale.z));
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public Transform parent { get => parentTr; set => SetParent(value, true); }
		public Transform GetChild(int i) => children[i];
		public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentTr) if (t == p) return true; return false; }
		public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();

		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if ((object)p == parentTr) return;
			for (Transform t = p; t != null; t = t.parentTr) if (t == this) return;
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			GameObject oldRoot = go.Root;
			if (parentTr != null) parentTr.children.Remove(this);
			parentTr = p;
			if (p != null) p.children.Add(this);
			else { go.sceneData = oldRoot.sceneData; go.isPrefab = oldRoot.isPrefab; }
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				if (p != null) { Vector3 ps = p.lossyScale; lscale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z)); }
				else lscale = ws;
			}
			Runtime.Refresh(go);
		}

		public Transform Find(string path)
		{
			Transform cur = this;
			foreach (string seg in path.Split('/'))
			{
				if (seg.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in cur.children) if (c.go.name == seg) { next = c; break; }
				if (next == null) return null;
				cur = next;
			}
			return cur;
		}
		public void Rotate(float x, float y, float z, Space space = Space.Self)
		{
			Quaternion q = Quaternion.Euler(x, y, z);
			if (space == Space.Self) localRotation = lrot * q;
			else rotation = q * rotation;
		}
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d);
		}
	}

	/// <summary>
	/// RectTransform adds nothing to Transform here, while Unity's RectTransform carries anchors,
	/// pivot and size.
	/// </summary>
	public sealed class RectTransform : Transform
	{
	}
}
