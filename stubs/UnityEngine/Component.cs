// Stand-in for UnityEngine.Component: a part of a GameObject; forwards GetComponent* and SendMessage to it.
namespace UnityEngine {
	public class Component : Object {
		internal GameObject go;
		/// <summary>
		/// Not in Unity: EngineHost sets awoken and started once Awake and Start are sent, and
		/// deferred while a scene load holds back Awake.
		/// </summary>
		internal bool awoken, started, deferred;

		public GameObject gameObject {
			get {
				if (destroyed)
					throw Missing();
				return go;
			}
		}

		public Transform transform {
			get {
				if (destroyed)
					throw Missing();
				return go == null ? null : go.tr;
			}
		}

		MissingReferenceException Missing() {
			return new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() {
			return gameObject.GetComponentInParent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
			return gameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			gameObject.SendMessage(methodName, value, options);
		}
	}
}
