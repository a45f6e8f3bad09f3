// Test set-up: every test starts the game as a fresh process would (the game's statics back to
// their starting values, an empty save folder, the engine reset) and boots the player's scenes.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public static unsafe class GameSession
{
	// Puts every static field of the game's classes back to its starting value.
	public static void ResetStatics ()
	{
		foreach (Type type in typeof (MenuSystem).Assembly.GetTypes ()) {
			if (type.IsGenericTypeDefinition)
				continue;
			foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
			// The static constructor runs again, as in a new process (reflection would skip it).
			if (type.TypeInitializer != null)
				((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer ()) ();
		}
	}

	// A fresh game on a new save folder, booted to the city map; returns the folder.
	public static string Start (string folder = null)
	{
		folder = folder ?? Path.Combine (Path.GetTempPath (), "game-tests", Guid.NewGuid ().ToString ("N"));
		ResetStatics ();
		Program.Boot (folder, false);
		Run ("wait 12");
		return folder;
	}

	// Runs player commands, one a line.
	public static void Run (string commands)
	{
		foreach (string line in commands.Split ('\n'))
			Commands.Execute (line);
	}
}
