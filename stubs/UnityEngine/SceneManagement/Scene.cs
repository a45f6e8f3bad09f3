// Stand-in for UnityEngine.SceneManagement.Scene: the name and build index of a scene registered with EngineHost.
namespace UnityEngine.SceneManagement {
	public struct Scene {
		readonly string sceneName;
		readonly int index;

		internal Scene(string name, int buildIndex) {
			sceneName = name;
			index = buildIndex;
		}

		public string name { get { return sceneName ?? ""; } }
		public int buildIndex { get { return index; } }
	}
}
