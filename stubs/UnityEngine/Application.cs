// Stand-in for UnityEngine.Application: device facts the game reads; the host may set each (offline Android phone in English by default).
using System.IO;

namespace UnityEngine {
	public class Application {
		static string dataFolder;

		// PlayerPrefs and the game's own files live here; the folder is made on first use.
		public static string persistentDataPath {
			get {
				if (dataFolder == null)
					dataFolder = Path.Combine(Path.GetTempPath(), "unity-persistent-data");
				Directory.CreateDirectory(dataFolder);
				return dataFolder;
			}
			set { dataFolder = value; }
		}

		public static string installerName { get; set; } = "";
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static bool runInBackground { get; set; }

		// Printed even when the game turns its log off: the page or mail app it opens is what the user sees.
		public static void OpenURL(string url) {
			System.Console.Out.WriteLine("Application.OpenURL: " + url);
		}
	}
}
