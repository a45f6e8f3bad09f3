// Stand-in for UnityEngine.Behaviour: a component that can be enabled; OnEnable/OnDisable follow `enabled`.
namespace UnityEngine {
	public class Behaviour : Component {
		internal bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (value == isEnabled)
					return;
				isEnabled = value;
				if (awoken && !destroyed && go != null && go.activeInHierarchy)
					EngineHost.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
