// Stand-in for UnityEngine.Transform: the ordered hierarchy (parent, children, sibling order, Find by path) and
// the local position, rotation and scale, with world values composed through the parents.
// A placeholder's transform makes up a missing child asked for by index or by name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPos = Vector3.zero, scale = Vector3.one;
		Quaternion localRot = Quaternion.identity;

		internal Transform() {
		}

		internal void CopyLocal(Transform from) {
			localPos = from.localPos;
			localRot = from.localRot;
			scale = from.scale;
			RectTransform to = this as RectTransform, rect = from as RectTransform;
			if (to != null && rect != null) {
				to.sizeDelta = rect.sizeDelta;
				to.anchorMin = rect.anchorMin;
				to.anchorMax = rect.anchorMax;
			}
		}

		internal Transform Root() {
			Transform t = this;
			while (t.parentT != null)
				t = t.parentT;
			return t;
		}

		// ---- hierarchy ----

		public Transform parent {
			get { return parentT; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p) {
			SetParent(p, true);
		}

		// worldPositionStays keeps the world position, rotation and scale, as in Unity.
		public void SetParent(Transform p, bool worldPositionStays) {
			if (ReferenceEquals(p, parentT))
				return;
			for (Transform t = p; t != null; t = t.parentT) {
				if (ReferenceEquals(t, this)) {
					Debug.LogError("A transform can't be made a child of itself or of its children: " + name);
					return;
				}
			}
			Vector3 pos = position, lossy = lossyScale;
			Quaternion rot = rotation;
			bool wasActive = go.activeInHierarchy;
			if (parentT != null)
				parentT.children.Remove(this);
			parentT = null;
			if (p != null)
				AttachTo(p);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 s = p != null ? p.lossyScale : Vector3.one;
				scale = new Vector3(Divide(lossy.x, s.x), Divide(lossy.y, s.y), Divide(lossy.z, s.z));
			}
			if (wasActive != go.activeInHierarchy)
				EngineHost.Propagate(go, !wasActive);
		}

		internal void AttachTo(Transform p) {
			parentT = p;
			p.children.Add(this);
		}

		static float Divide(float a, float b) {
			return b == 0f ? 0f : a / b;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			while (go.isPlaceholder && index >= children.Count && index >= 0)
				MakeChild("Child " + children.Count);
			// Unity throws a UnityException with this message; this stub throws
			// ArgumentOutOfRangeException instead.
			if (index < 0 || index >= children.Count)
				throw new System.ArgumentOutOfRangeException("index", "Transform child out of bounds");
			return children[index];
		}

		Transform MakeChild(string childName) {
			GameObject child = new GameObject(childName, this is RectTransform) { isPlaceholder = true };
			child.tr.AttachTo(this);
			return child.tr;
		}

		// A direct child by name, or a path "a/b" below this transform (inactive children too).
		public Transform Find(string n) {
			return FindPath(n, go.isPlaceholder);
		}

		public Transform FindChild(string n) {
			return Find(n);
		}

		internal Transform FindPath(string path, bool make) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				Transform next = t.children.Find(c => c.go.name == part);
				if (next == null && make && t.go.isPlaceholder)
					next = t.MakeChild(part);
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public void SetAsFirstSibling() {
			SetSiblingIndex(0);
		}

		public void SetAsLastSibling() {
			SetSiblingIndex(int.MaxValue);
		}

		public void SetSiblingIndex(int index) {
			// Unity also orders root objects within their scene; here a transform with no parent
			// keeps its place.
			if (parentT == null)
				return;
			List<Transform> list = parentT.children;
			list.Remove(this);
			list.Insert(System.Math.Max(0, System.Math.Min(index, list.Count)), this);
		}

		// Reads the children by index as it goes, as Unity's enumerator does.
		public IEnumerator GetEnumerator() {
			for (int i = 0; i < children.Count; i++)
				yield return children[i];
		}

		// ---- position, rotation, scale ----

		public Vector3 localPosition {
			get { return localPos; }
			set { localPos = value; }
		}

		public Quaternion localRotation {
			get { return localRot; }
			set { localRot = value; }
		}

		public Vector3 localScale {
			get { return scale; }
			set { scale = value; }
		}

		public Vector3 localEulerAngles {
			get { return localRot.eulerAngles; }
			set { localRot = Quaternion.Euler(value); }
		}

		public Vector3 position {
			// Unity composes full matrices, which can skew under rotated parents with non-uniform
			// scale; here scale and rotation are applied separately, so such cases can give
			// different results.
			get { return parentT == null ? localPos : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPos); }
			set {
				if (parentT == null) {
					localPos = value;
					return;
				}
				Vector3 d = Quaternion.Inverse(parentT.rotation) * (value - parentT.position), s = parentT.lossyScale;
				localPos = new Vector3(Divide(d.x, s.x), Divide(d.y, s.y), Divide(d.z, s.z));
			}
		}

		public Quaternion rotation {
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale {
			get { return parentT == null ? scale : Vector3.Scale(parentT.lossyScale, scale); }
		}

		public Vector3 up {
			get { return rotation * Vector3.up; }
		}
	}
}
