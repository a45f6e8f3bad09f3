// Stand-in for UnityEngine.SceneManagement.SceneManager: loads a scene registered with EngineHost.RegisterScene.
namespace UnityEngine.SceneManagement {
	public class SceneManager {
		public static Scene GetActiveScene() {
			return EngineHost.activeScene;
		}

		public static void LoadScene(string sceneName) {
			EngineHost.RequestLoad(EngineHost.SceneIndex(sceneName), sceneName);
		}

		public static void LoadScene(int sceneBuildIndex) {
			EngineHost.RequestLoad(sceneBuildIndex, "#" + sceneBuildIndex);
		}
	}
}
