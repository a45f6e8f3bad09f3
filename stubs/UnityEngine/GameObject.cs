// Stand-in for UnityEngine.GameObject: a named, tagged node holding its components (the Transform first),
// with activation (SetActive, activeSelf, activeInHierarchy), Find and SendMessage. A placeholder (standing in
// for missing scene content) answers a request for an engine component it lacks with a blank one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal Transform tr;
		internal bool active = true, keepOnLoad;
		public bool isPlaceholder;
		/// <summary>
		/// Any string can be stored as the tag in this stub, unlike Unity, which throws when the
		/// tag is not defined in the project's tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name, params Type[] components) : this(name, false) {
			foreach (Type t in components)
				AddComponent(t);
		}

		internal GameObject(string name, bool rect) {
			this.name = name;
			EngineHost.objects.Add(this);
			Attach(rect ? new RectTransform() : new Transform());
		}

		internal void Attach(Component c) {
			c.go = this;
			if (c is Transform)
				tr = (Transform)c;
			components.Add(c);
			EngineHost.Register(c);
		}

		public Transform transform {
			get {
				if (destroyed)
					throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
				return tr;
			}
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get {
				for (Transform t = tr; t != null; t = t.parentT)
					if (!t.go.active)
						return false;
				return true;
			}
		}

		public void SetActive(bool value) {
			if (value == active || destroyed)
				return;
			bool before = activeInHierarchy;
			active = value;
			if (before != activeInHierarchy)
				EngineHost.Propagate(this, !before);
		}

		internal Component FindComponent(Type type) {
			return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		public Component GetComponent(Type type) {
			Component c = FindComponent(type);
			// On a placeholder, asking for a missing engine component adds a blank one and returns
			// it, unlike Unity, which returns null when the component is absent.
			if (c == null && isPlaceholder && IsEngineType(type) && CanAdd(type))
				c = AddComponent(type);
			return c;
		}

		public T GetComponent<T>() {
			return (T)(object)GetComponent(typeof(T));
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			var nodes = new List<GameObject>();
			Collect(nodes);
			return nodes.Where(n => includeInactive || n.activeInHierarchy).SelectMany(n => n.components)
				.Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		// Self, then the parents, skipping inactive objects.
		public T GetComponentInParent<T>() {
			for (Transform t = tr; t != null; t = t.parentT) {
				if (!t.go.activeInHierarchy)
					continue;
				Component c = t.go.FindComponent(typeof(T));
				if (c != null)
					return (T)(object)c;
			}
			return default(T);
		}

		// Depth-first, this object first.
		internal void Collect(List<GameObject> nodes) {
			nodes.Add(this);
			foreach (Transform child in tr.children)
				child.go.Collect(nodes);
		}

		internal static bool CanAdd(Type type) {
			return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract
				&& type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType) {
			if (componentType == null || !CanAdd(componentType)) {
				Debug.LogError("AddComponent asking for invalid type " + componentType);
				return null;
			}
			if (typeof(Transform).IsAssignableFrom(componentType)) {
				if (componentType == typeof(RectTransform) && !(tr is RectTransform))
					ReplaceTransform();
				return tr;
			}
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (r.type != null && FindComponent(r.type) == null)
					AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			EngineHost.Enable(c);
			return c;
		}

		// As in Unity, a RectTransform takes the place of the plain Transform.
		void ReplaceTransform() {
			Transform old = tr;
			RectTransform rt = new RectTransform();
			rt.go = this;
			rt.awoken = old.awoken;
			rt.started = old.started;
			rt.CopyLocal(old);
			rt.parentT = old.parentT;
			if (old.parentT != null)
				old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
			rt.children.AddRange(old.children);
			foreach (Transform child in rt.children)
				child.parentT = rt;
			components[0] = tr = rt;
			EngineHost.components[EngineHost.components.IndexOf(old)] = rt;
			old.destroyed = true;
		}

		public static GameObject Find(string name) {
			if (!name.Contains("/"))
				return EngineHost.objects.FirstOrDefault(go => !go.destroyed && go.name == name && go.activeInHierarchy);
			bool fromRoot = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in EngineHost.objects.ToArray()) {
				if (go.destroyed || go.name != parts[0] || (fromRoot && go.tr.parentT != null))
					continue;
				Transform t = parts.Length > 1 ? go.tr.FindPath(parts[1], false) : go.tr;
				if (t != null && t.go.activeInHierarchy)
					return t.go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			// A tag that no object carries gives an empty array in this stub, unlike Unity, which
			// throws when the tag is not defined.
			return EngineHost.objects.Where(go => !go.destroyed && go.tag == tag && go.activeInHierarchy).ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c.destroyed || !(c is MonoBehaviour))
					continue;
				MethodInfo m = EngineHost.FindMethod(c.GetType(), methodName, 1) ?? EngineHost.FindMethod(c.GetType(), methodName, 0);
				if (m == null)
					continue;
				received = true;
				EngineHost.Call(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
