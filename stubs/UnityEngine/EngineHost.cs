// Stand-in for the Unity player loop (not a Unity API): the start program and the tests register scenes, run
// frames and feed application events here. It keeps every live object, calls the messages by name
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy...), steps coroutines and Invoke
// calls, destroys objects, loads scenes and gives missing scene references blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class EngineHost {
		// Exceptions thrown by messages, coroutines and Invoke calls: logged as Unity does and kept here.
		public static List<Exception> exceptions = new List<Exception>();
		// True while a scene builder runs: AddComponent then leaves Awake/OnEnable to the end of the load.
		public static bool loading { get; private set; }

		internal static bool inFrame;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static Scene activeScene = new Scene("", -1);
		static bool busy;
		static int pendingScene = -1;
		static readonly List<Component> deferred = new List<Component>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		sealed class Invocation {
			internal MonoBehaviour owner;
			internal string name;
			internal MethodInfo method;
			internal double due;
			internal float rate;
			internal bool cancelled;
		}

		// Destroys every object without messages and starts the clock again; registered scenes are kept.
		public static void Reset() {
			foreach (Component c in components)
				c.destroyed = true;
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear();
			components.Clear();
			deferred.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			Coroutine.running.Clear();
			activeScene = new Scene("", -1);
			pendingScene = -1;
			loading = inFrame = busy = false;
			Time.Reset();
			Input.Reset();
			exceptions.Clear();
		}

		// The build index is the registration order.
		public static void RegisterScene(string name, Action build) {
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		internal static int SceneIndex(string name) {
			return scenes.FindIndex(s => s.Key == name);
		}

		internal static void RequestLoad(int index, string name) {
			if (index < 0 || index >= scenes.Count) {
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return;
			}
			if (inFrame || busy)
				pendingScene = index;
			else
				Load(index);
		}

		// Unloads every object not kept by DontDestroyOnLoad, builds the scene, fills its missing references,
		// then wakes what the builder made, in creation order.
		static void Load(int index) {
			busy = true;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.tr.parentT == null && !go.keepOnLoad)
					DestroyNow(go);
			Compact();
			activeScene = new Scene(scenes[index].Key, index);
			int first = objects.Count;
			loading = true;
			try {
				scenes[index].Value();
				foreach (GameObject root in objects.Skip(first).Where(go => !go.destroyed && go.tr.parentT == null).ToList())
					FillPlaceholders(root);
			} catch (Exception e) {
				Report(e);
			}
			loading = false;
			List<Component> created = deferred.ToList();
			deferred.Clear();
			foreach (Component c in created)
				c.deferred = false;
			foreach (Component c in created)
				if (!c.awoken)
					Enable(c);
			busy = false;
		}

		public static void Frame(float deltaTime) {
			inFrame = true;
			try {
				Time.Advance(Math.Max(0f, deltaTime));
				foreach (Component c in components.ToArray()) {
					if (!c.started && Ready(c)) {
						c.started = true;
						Send(c, "Start");
					}
				}
				while (Time.fixedDeltaTime > 0f && Time.fixedNow + Time.fixedDeltaTime <= Time.now + 1e-6) {
					Time.fixedNow += Time.fixedDeltaTime;
					float delta = Time.delta;
					Time.delta = Time.fixedDeltaTime;
					Each("FixedUpdate");
					Time.delta = delta;
				}
				Each("Update");
				Coroutine.Step(false);
				RunInvokes();
				Each("LateUpdate");
				Coroutine.Step(true);
				Predicate<KeyValuePair<Object, double>> isDue = d => d.Value <= Time.now + 1e-6;
				var due = destroyQueue.FindAll(isDue);
				destroyQueue.RemoveAll(isDue);
				foreach (var d in due)
					DestroyNow(d.Key);
				Compact();
			} finally {
				inFrame = false;
			}
			if (pendingScene >= 0) {
				int index = pendingScene;
				pendingScene = -1;
				Load(index);
			}
			PlayerPrefs.SaveIfDirty();
			Input.NextFrame();
		}

		// Frames of `step` seconds until `seconds` of unscaled time have passed.
		public static void Run(float seconds, float step = 0.02f) {
			int frames = (int)Math.Ceiling(seconds / step - 1e-4);
			for (int i = 0; i < frames; i++)
				Frame(step);
		}

		public static void ApplicationPause(bool paused) {
			Broadcast("OnApplicationPause", paused);
		}

		public static void ApplicationQuit() {
			Broadcast("OnApplicationQuit", null);
			PlayerPrefs.Save();
		}

		static void Broadcast(string message, object arg) {
			foreach (Component c in components.ToArray()) {
				if (!(c is MonoBehaviour) || c.destroyed || !c.awoken || !c.go.activeInHierarchy)
					continue;
				MethodInfo m = FindMethod(c.GetType(), message, arg == null ? 0 : 1);
				if (m != null)
					Call(c, m, arg == null ? null : new[] { arg });
			}
		}

		// ---- messages ----

		internal static MethodInfo FindMethod(Type type, string name, int parameters) {
			var key = (type, name, parameters);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; m == null && t != null && t != typeof(Object); t = t.BaseType)
					m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
				methods[key] = m;
			}
			return m;
		}

		internal static void Send(Component c, string message) {
			MethodInfo m = FindMethod(c.GetType(), message, 0);
			if (m != null)
				Call(c, m, null);
		}

		// A message that returns IEnumerator runs as a coroutine, as in Unity.
		internal static void Call(Component c, MethodInfo m, object[] args) {
			try {
				IEnumerator routine = m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
				if (routine != null && c is MonoBehaviour)
					((MonoBehaviour)c).StartCoroutine(routine);
			} catch (Exception e) {
				Report(e);
			}
		}

		internal static void Report(Exception e) {
			exceptions.Add(e);
			Debug.LogException(e);
		}

		static bool Enabled(Component c) {
			return !(c is Behaviour) || ((Behaviour)c).isEnabled;
		}

		static bool Ready(Component c) {
			return !c.destroyed && c.awoken && Enabled(c) && c.go.activeInHierarchy;
		}

		static void Each(string message) {
			foreach (Component c in components.ToArray())
				if (c.started && Ready(c))
					Send(c, message);
		}

		internal static void Register(Component c) {
			components.Add(c);
			if (loading) {
				c.deferred = true;
				deferred.Add(c);
			}
		}

		// The component's object has become active in the hierarchy, or the component was added to an active one.
		internal static void Enable(Component c) {
			if (c.destroyed || c.deferred || !c.go.activeInHierarchy)
				return;
			if (!c.awoken) {
				c.awoken = true;
				Send(c, "Awake");
				if (c.destroyed || !c.go.activeInHierarchy)
					return;
			}
			if (Enabled(c))
				Send(c, "OnEnable");
		}

		// The component's object stops being active in the hierarchy (or goes away): its coroutines stop.
		static void Disable(Component c) {
			if (!c.destroyed && c.awoken && Enabled(c))
				Send(c, "OnDisable");
			if (c is MonoBehaviour)
				Coroutine.StopAll((MonoBehaviour)c);
		}

		// The object and those below it that are active themselves changed activity.
		internal static void Propagate(GameObject go, bool nowActive) {
			foreach (Component c in go.components.ToArray()) {
				if (nowActive)
					Enable(c);
				else
					Disable(c);
			}
			foreach (Transform child in go.tr.children.ToArray())
				if (child.go.active)
					Propagate(child.go, nowActive);
		}

		// ---- destroying ----

		internal static void QueueDestroy(Object obj, float t) {
			destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}

		static void DestroyNow(Object obj) {
			if (obj.destroyed)
				return;
			if (obj is Transform) {
				Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
				return;
			}
			GameObject go = obj as GameObject;
			Component single = obj as Component;
			if (go == null && single == null) {
				obj.destroyed = true;
				return;
			}
			var nodes = new List<GameObject>();
			if (go != null)
				go.Collect(nodes);
			List<Component> doomed = go != null ? nodes.SelectMany(n => n.components).ToList() : new List<Component> { single };
			foreach (Component c in doomed)
				if (c.go.activeInHierarchy)
					Disable(c);
			foreach (Component c in doomed)
				if (c.awoken && !c.destroyed)
					Send(c, "OnDestroy");
			if (go != null && go.tr.parentT != null) {
				go.tr.parentT.children.Remove(go.tr);
				go.tr.parentT = null;
			}
			if (single != null)
				single.go.components.Remove(single);
			foreach (GameObject n in nodes)
				n.destroyed = true;
			foreach (Component c in doomed) {
				c.destroyed = true;
				if (c is MonoBehaviour) {
					Coroutine.StopAll((MonoBehaviour)c);
					CancelInvokes((MonoBehaviour)c, null);
				}
			}
		}

		static void Compact() {
			objects.RemoveAll(o => o.destroyed);
			components.RemoveAll(c => c.destroyed);
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate) {
			MethodInfo m = FindMethod(owner.GetType(), name, 0);
			if (m == null) {
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + name + " couldn't be called.");
				return;
			}
			invokes.Add(new Invocation { owner = owner, name = name, method = m, due = Time.now + time, rate = rate });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string name) {
			foreach (Invocation i in invokes)
				if (ReferenceEquals(i.owner, owner) && (name == null || i.name == name))
					i.cancelled = true;
		}

		// Invoke calls run by game time whether or not their behaviour is enabled or active, as in Unity.
		static void RunInvokes() {
			foreach (Invocation i in invokes.ToArray()) {
				for (int n = 0; n < 1000 && !i.cancelled && i.due <= Time.now + 1e-6; n++) {
					if (i.rate > 0f)
						i.due += i.rate;
					else
						i.cancelled = true;
					if (i.owner.destroyed)
						i.cancelled = true;
					else
						Call(i.owner, i.method, null);
				}
			}
			invokes.RemoveAll(i => i.cancelled);
		}

		// ---- placeholders ----

		// Gives every still-unassigned serialized reference of the game's components in root's hierarchy
		// (inactive ones too) a blank placeholder, as missing scene content.
		public static void FillPlaceholders(GameObject root) {
			var nodes = new List<GameObject>();
			root.Collect(nodes);
			foreach (GameObject n in nodes)
				foreach (Component c in n.components.ToArray())
					if (!Object.IsEngineType(c.GetType()))
						Fill(c, 0);
		}

		static void Fill(object target, int depth) {
			for (Type t = target.GetType(); t != null && !Object.IsEngineType(t); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (!Object.IsSerialized(f))
						continue;
					Type ft = f.FieldType;
					object v = f.GetValue(target);
					if (ft == typeof(string)) {
						if (v == null)
							f.SetValue(target, "");
					} else if (ft.IsArray || Object.IsList(ft)) {
						Type et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
						IList list = (IList)v;
						if (list != null && list.Count > 0) {
							if (Object.IsSerializableClass(et) && depth < 4)
								foreach (object e in list)
									if (e != null)
										Fill(e, depth + 1);
							continue;
						}
						int count = CanBlank(et, depth) ? 10 : 0;
						list = ft.IsArray ? Array.CreateInstance(et, count) : (IList)Activator.CreateInstance(ft);
						for (int i = 0; i < count; i++) {
							if (ft.IsArray)
								list[i] = Blank(et, f.Name, depth);
							else
								list.Add(Blank(et, f.Name, depth));
						}
						f.SetValue(target, list);
					} else if (v == null) {
						if (CanBlank(ft, depth))
							f.SetValue(target, Blank(ft, f.Name, depth));
					} else if (Object.IsSerializableClass(ft) && depth < 4) {
						Fill(v, depth + 1);
					}
				}
			}
		}

		static bool CanBlank(Type t, int depth) {
			if (t == typeof(GameObject))
				return true;
			if (typeof(Component).IsAssignableFrom(t))
				return Object.IsEngineType(t) && GameObject.CanAdd(t);
			if (typeof(Object).IsAssignableFrom(t))
				return Object.IsEngineType(t) && !t.IsAbstract && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
			return Object.IsSerializableClass(t) && depth < 4;
		}

		static object Blank(Type t, string name, int depth) {
			if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) {
				GameObject go = new GameObject(name) { isPlaceholder = true };
				// A popup, overlay or screen starts hidden, as a scene holds it, until the game opens it.
				if (t == typeof(GameObject) && Regex.IsMatch(name, "popup|overlay|screen", RegexOptions.IgnoreCase))
					go.SetActive(false);
				return t == typeof(GameObject) ? go : (object)go.AddComponent(t);
			}
			object blank = Activator.CreateInstance(t, true);
			if (!(blank is Object))
				Fill(blank, depth + 1);
			return blank;
		}
	}
}
