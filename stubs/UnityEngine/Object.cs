// Stand-in for UnityEngine.Object: names, Unity's null rules (a destroyed object equals null), Destroy,
// Instantiate (copies a hierarchy and its components' fields), DontDestroyOnLoad, FindObjectOfType(s).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName = "";

		// A component's name is its GameObject's name.
		public string name {
			// This stub still gives a destroyed object its name, while Unity throws
			// MissingReferenceException.
			get {
				Component c = this as Component;
				return c != null && c.go != null ? c.go.name : objectName;
			}
			set {
				Component c = this as Component;
				if (c != null && c.go != null)
					c.go.name = value;
				else
					objectName = value;
			}
		}

		static bool IsNull(Object o) {
			return (object)o == null || o.destroyed;
		}

		public static implicit operator bool(Object exists) {
			return !IsNull(exists);
		}

		public static bool operator ==(Object x, Object y) {
			bool xNull = IsNull(x), yNull = IsNull(y);
			if (xNull || yNull)
				return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) {
			return !(x == y);
		}

		public override bool Equals(object other) {
			if (other != null && !(other is Object))
				return false;
			return this == (Object)other;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public override string ToString() {
			return destroyed ? "null" : name + " (" + GetType().FullName + ")";
		}

		// Takes effect at the end of the frame, or t seconds of game time later.
		public static void Destroy(Object obj, float t = 0f) {
			if (!IsNull(obj))
				EngineHost.QueueDestroy(obj, t);
		}

		// Keeps the object's root alive across scene loads.
		public static void DontDestroyOnLoad(Object target) {
			// Unity applies this only to root objects and warns otherwise, while this stub marks
			// the root of any object it is given.
			GameObject go = target as GameObject;
			if (go == null && target is Component)
				go = ((Component)target).go;
			if (go != null)
				go.tr.Root().go.keepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type) {
			return FindObjectsOfType(type).FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		}

		// Live objects and components on objects active in the hierarchy, in creation order.
		public static Object[] FindObjectsOfType(Type type) {
			IEnumerable<Object> all = type.IsAssignableFrom(typeof(GameObject)) ? (IEnumerable<Object>)EngineHost.objects : EngineHost.components;
			return all.Where(o => !o.destroyed && type.IsInstanceOfType(o) && (o is GameObject ? (GameObject)o : ((Component)o).go).activeInHierarchy).ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object {
			return (T)Clone(original, null, false, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)Clone(original, null, true, position, rotation);
		}

		static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation) {
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.go;
			if (source == null) {
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(source, map);
			root.name = source.name + "(Clone)";
			foreach (var pair in map.ToArray())
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map, !IsEngineType(pair.Key.GetType()), 0);

			// The copy starts where the original is in the world (or at position), then joins parent.
			Transform t = root.tr, s = source.tr;
			if (parent != null && !worldStays) {
				t.SetParent(parent, false);
			} else {
				t.localPosition = s.position;
				t.localRotation = s.rotation;
				t.SetParent(parent, true);
			}
			if (position != null) {
				t.position = position.Value;
				t.rotation = rotation.Value;
			}
			if (root.activeInHierarchy)
				EngineHost.Propagate(root, true);
			return original is GameObject ? root : (Object)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> map) {
			GameObject copy = new GameObject(source.name, source.tr is RectTransform);
			map[source] = copy;
			map[source.tr] = copy.tr;
			copy.active = source.active;
			copy.tag = source.tag;
			copy.isPlaceholder = source.isPlaceholder;
			copy.tr.CopyLocal(source.tr);
			foreach (Component c in source.components.Skip(1)) {
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				if (c is Behaviour)
					((Behaviour)cc).isEnabled = ((Behaviour)c).isEnabled;
				copy.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.tr.children)
				CopyTree(child.go, map).tr.AttachTo(copy.tr);
			return copy;
		}

		internal static bool IsEngineType(Type t) {
			return t.Assembly == typeof(Object).Assembly;
		}

		// The fields Unity serializes: public or [SerializeField], neither static, readonly nor [NonSerialized].
		internal static bool IsSerialized(FieldInfo f) {
			return !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
				&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
		}

		internal static bool IsSerializableClass(Type t) {
			return t.IsClass && !t.IsAbstract && t != typeof(string) && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System")) && t.IsDefined(typeof(SerializableAttribute), false)
				&& t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		internal static bool IsList(Type t) {
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		static readonly object skip = new object();

		// The game's components get their serialized fields copied as Unity does (lists, arrays and [Serializable]
		// classes as new copies, other fields keep their initial values); the stand-ins' own components get every
		// field. References into the copied hierarchy point to the copies.
		static void CopyFields(object from, object to, Dictionary<object, object> map, bool unityRules, int depth) {
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (unityRules ? !IsSerialized(f) : f.IsInitOnly)
						continue;
					object v = CopyValue(f.GetValue(from), map, unityRules, depth);
					if (v != skip)
						f.SetValue(to, v);
				}
			}
		}

		static object CopyValue(object v, Dictionary<object, object> map, bool unityRules, int depth) {
			if (v == null || v is string || v.GetType().IsValueType)
				return v;
			object mapped;
			if (v is Object)
				return map.TryGetValue(v, out mapped) ? mapped : v;
			Type t = v.GetType();
			if (t.IsArray || IsList(t)) {
				IList from = (IList)v;
				IList to = t.IsArray ? Array.CreateInstance(t.GetElementType(), from.Count) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < from.Count; i++) {
					object e = CopyValue(from[i], map, unityRules, depth);
					e = e == skip ? from[i] : e;
					if (t.IsArray)
						to[i] = e;
					else
						to.Add(e);
				}
				return to;
			}
			if (!unityRules)
				return v;
			if (!IsSerializableClass(t) || depth >= 7)
				return skip;
			object copy = Activator.CreateInstance(t, true);
			CopyFields(v, copy, map, true, depth + 1);
			return copy;
		}
	}
}
