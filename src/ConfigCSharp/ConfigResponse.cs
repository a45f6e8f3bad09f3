/*
 * Holds the outcome of a game-config request and keeps the config encrypted on disk.
 * WriteDataIntoText encrypts the JSON with RijndaleEnc and JsonEncryptionKey, replaces
 * ServerData.txt in persistentDataPath, then calls ReadDataFromText. That method decrypts the file
 * and hands the text to ParseGameDataResult, which stores it in Global.gameData and feeds it to
 * each subsystem parser in a fixed order. ServerDataHandler.reachedCounter collects step markers,
 * so its last marker shows how far loading got. OnException records the error and switches to
 * ServerDataHandler's offline game-data load.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using System.IO;
using System.Text;
namespace ConfigCSharp
{
	public class ConfigResponse
	{
		public  static readonly string SaveFile = "ServerData.txt"; //File name to save your JSON file.
		public static readonly string JsonEncryptionKey = "<JSON_ENCRYPTION_KEY>"; // Json Encrytion key.
		private string SecretKey;
		private string filename;

		private string result=string.Empty;


		public bool initFlurryAnalytics = true;
		public ConfigResponse()
		{
		}

		public void OnSuccess(object obj)
		{
			result=obj.ToString ();
		}

		/// <summary>
		/// Writes the data into text.
		/// </summary>
		/// <param name="FileData">File data.</param>
		public void WriteDataIntoText(string fileData){
			filename = Path.Combine(Application.persistentDataPath, SaveFile);
			RijndaleEnc testRijndael = new RijndaleEnc();
			byte[] bytDecryptedMessage;

			bytDecryptedMessage=testRijndael.Encrypt(fileData, JsonEncryptionKey);
			if (File.Exists(filename))
			{
				File.Delete(filename);
			}
			File.WriteAllBytes(filename, bytDecryptedMessage);
			ReadDataFromText ();
		}


		/// <summary>
		/// Reads the data from text.
		/// </summary>
		public void ReadDataFromText(){
			filename = Path.Combine(Application.persistentDataPath, SaveFile);
			RijndaleEnc testRijndael = new RijndaleEnc();
			byte[] dataBytes;
			// Reading and decrypting happen outside the try, so a missing file or a failed decrypt
			// reaches the caller. Only parsing errors are caught below.
			dataBytes=File.ReadAllBytes(filename);
			string JSON_String=testRijndael.Decrypt(dataBytes, JsonEncryptionKey);

			//Load Game Data
			try {
				ServerDataHandler.reachedCounter+="23 " ;
				ServerDataHandler.reachedCounter+="24 " ;
				string fileText=JSON_String;
				ServerDataHandler.reachedCounter+="25 " ;
				ServerDataHandler.reachedCounter+="26 " ;
				Debug.Log ("1");
				ParseGameDataResult (fileText);
				Debug.Log ("2");
				ServerDataHandler.reachedCounter+="27 ";
				// Progress and the Flurry session are set only when every parser returned without
				// throwing.
				ServerDataHandler.progressCounter = 0.1f;
				if(initFlurryAnalytics){
					FlurryClass.StartFlurrySession (Global.flurryID);
				}
			} catch (System.Exception e) {
				// An "EXEC " marker after the last number shows that parsing threw.
				ServerDataHandler.reachedCounter+="EXEC " ;
				Debug.Log ("Error: "+e.Message);
			}
		}

		//Game Config
		public void ParseGameDataResult(string jsonString) {
			// A throw in any parser stops the ones after it. For example, a counter ending in "300
			// " means InAppPurchaseScript.ParseIAPData failed, since "400 " was never appended.
			Global.gameData = jsonString;
			ServerDataHandler.reachedCounter+="100 ";
			UpgradeManager.ParseUpgradeData (Global.gameData);
			ServerDataHandler.reachedCounter+="200 ";
			DailyRewardSystem.ParseDailyRewardData(Global.gameData);
			ServerDataHandler.reachedCounter+="300 ";
			InAppPurchaseScript.ParseIAPData (Global.gameData);
			ServerDataHandler.reachedCounter+="400 ";
			Products.ParseProductDetails (Global.gameData);
			ServerDataHandler.reachedCounter+="500 ";
			Ingredients.ParseIngredientDetails (Global.gameData);
			ServerDataHandler.reachedCounter+="600 ";
			CustomAchievementsManager.ParseAchievementData (Global.gameData);
			ServerDataHandler.reachedCounter+="700 ";
			MissionSystemManager.ParseMissionData (Global.gameData);
			ServerDataHandler.reachedCounter+="800 ";
			FryingPanDetails.ParseDishBurnTime (Global.gameData);
			ServerDataHandler.reachedCounter+="900 ";
			PlayerExperience.ParseRefillCost (Global.gameData);
		}

		public void OnException(Exception e)
		{
			result=e.ToString();
			ServerDataHandler.instance.CallLoadOfflineGameData ();
		}

		public string getResult()
		{
			return result;
		}

		private static string GenerateKey()
		{
			// Creates a random DES key, 8 bytes long, and returns those bytes decoded as ASCII
			// text.
			DESCryptoServiceProvider desCrypto = (DESCryptoServiceProvider) DESCryptoServiceProvider.Create();
			return ASCIIEncoding.ASCII.GetString(desCrypto.Key);
		}
	}

}
