// The start: plays Unity's part. It registers the scenes, points the time server setting at a
// local stand-in, loads "Splash", runs frames at a fixed step and reads commands from standard
// input, one a line, until end of input.
//   dotnet run --project player [-- --data FOLDER]
// The saved game (PlayerPrefs) lives in FOLDER, else in $PLAYER_DATA, else in ./playerdata.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args)
	{
		string data = Environment.GetEnvironmentVariable ("PLAYER_DATA") ?? "playerdata";
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--data")
				data = args[i + 1];
		Boot (Path.GetFullPath (data), true);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Commands.Execute (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
		EngineHost.ApplicationQuit ();
		return 0;
	}

	// Sets up a fresh engine on the given save folder and loads Splash; the tests start here too.
	public static void Boot (string dataFolder, bool online)
	{
		Directory.CreateDirectory (dataFolder);
		EngineHost.Reset ();
		Application.persistentDataPath = dataFolder;
		PlayerPrefs.Reload ();
		if (online) {
			SessionHandler.timeServerURL = TimeServer.Start ();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
		Scenes.Register ();
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Splash");
		EngineHost.Frame (Commands.step);
	}
}
