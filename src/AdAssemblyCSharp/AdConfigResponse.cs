/*
 * Caches the ad configuration as a text file in Application.persistentDataPath and records the
 * outcome of an ad-config request. OnSuccess and OnException store the response or error text for
 * getResult, and OnException also starts ServerDataHandler's offline ad-config load.
 * WriteAdDataIntoText replaces the cached file and then reads it back through ReadDataFromText.
 * That method seeds a missing cache from a bundled Resources text asset, then reads the file and
 * passes its text to ParseAdConfigData.
 */
using System.Collections.Generic;
using System;


namespace AdAssemblyCSharp
{
	public class AdConfigResponse
	{
		private string result = string.Empty;

		public AdConfigResponse() { }

		public void OnSuccess(object obj)
		{
			result=obj.ToString ();
		}
            

		/// <summary>
		/// Writes the data into text.
		/// </summary>
		/// <param name="fileData">File data.</param>
		public void WriteAdDataIntoText(string fileData){
			System.IO.StreamWriter writer = new System.IO.StreamWriter(UnityEngine.Application.persistentDataPath+"/ServerDataForAd.txt");
			writer.WriteLine (fileData);
			writer.Close ();
			// Reading back right after writing means the parser sees the text as stored, including
			// the newline that WriteLine appends.
			ReadDataFromText ();
		}
		/// <summary>
		/// Reads the data from text.
		/// </summary>
		public void ReadDataFromText(){
			// On first run the Resources asset of the same name seeds the cache, so the read below
			// has a file to open.
			if (!ServerDataHandler.instance.IsFileExists ("ServerDataForAd")) {
				UnityEngine.TextAsset myFile = UnityEngine.Resources.Load ("ServerDataForAd") as UnityEngine.TextAsset;
				if (myFile == null) {
					myFile = UnityEngine.Resources.Load ("ServerDataForAd") as UnityEngine.TextAsset;
				}
				System.IO.StreamWriter writer = new System.IO.StreamWriter (UnityEngine.Application.persistentDataPath + "/ServerDataForAd.txt");
				writer.WriteLine (myFile.text);
				writer.Close ();
			}
			// Only the read and parse are guarded: errors here are logged, while a failure in the
			// seeding step above reaches the caller.
			try {
				System.IO.StreamReader theReader = new System.IO.StreamReader(UnityEngine.Application.persistentDataPath+"/ServerDataForAd.txt");

				string fileText=theReader.ReadToEnd();
				theReader.Close();
				ParseAdConfigData (fileText);
			} catch (System.Exception e) {
				UnityEngine.Debug.Log("Error: "+e);
			}
		}

		/// <summary>
		/// Parses the ad config data.
		/// </summary>
		/// <param name="jsonString">Json string.</param>
		public void ParseAdConfigData(string jsonString) {
			Dictionary<string, object> adConfigDict = MiniJSON.Json.Deserialize(jsonString) as Dictionary<string, object>;
		}

		public void OnException(Exception e)
		{
			result=e.ToString();
			ServerDataHandler.instance.CallLoadOfflineAdConfig ();
		}

		public string getResult()
		{
			return result;
		}
	}
}
