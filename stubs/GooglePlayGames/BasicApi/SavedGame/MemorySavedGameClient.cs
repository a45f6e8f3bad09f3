// Stands in for Google Play Games' saved-game client (namespace GooglePlayGames.BasicApi.SavedGame)
// once a test has let the account sign in (PlayGamesPlatform.TestSignIn): each saved game's bytes are kept in
// memory under its file name; the picker UI cannot open.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GooglePlayGames.BasicApi.SavedGame
{
	internal class MemorySavedGameClient : ISavedGameClient
	{
		class Metadata : ISavedGameMetadata
		{
			public string Filename { get; set; }
		}

		readonly Dictionary<string, byte[]> games = new Dictionary<string, byte[]>();

		public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback)
		{
			completedCallback(SavedGameRequestStatus.Success, new Metadata { Filename = filename });
		}

		public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
		{
			byte[] data;
			completedCallback(SavedGameRequestStatus.Success, games.TryGetValue(metadata.Filename, out data) ? data : new byte[0]);
		}

		public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback)
		{
			callback(SelectUIStatus.AuthenticationError, null);
		}

		/// <summary>
		/// This stub ignores the metadata update (description, played time, cover image), whereas
		/// Google Play Games stores it with the save; here only the bytes are kept, replacing the
		/// previous ones.
		/// </summary>
		public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
		{
			games[metadata.Filename] = updatedBinaryData;
			callback(SavedGameRequestStatus.Success, metadata);
		}

		public void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback)
		{
			callback(SavedGameRequestStatus.Success, games.Keys.Select(name => (ISavedGameMetadata)new Metadata { Filename = name }).ToList());
		}

		public void Delete(ISavedGameMetadata metadata)
		{
			games.Remove(metadata.Filename);
		}
	}
}
