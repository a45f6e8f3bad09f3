/*
 * Handles a remote config reply. ParseConfigData reads the app name and a list of bucket entries,
 * picks one bucket at random, and publishes that bucket's IDs to Global.flurryID and
 * ServerDataHandler.bucketDetail. OnSuccess and OnException store the outcome for getResult. An
 * exception also makes ServerDataHandler load offline game data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class StorageResponse {
		private string result = string.Empty;
		private string random_ID = string.Empty;
		private string bucket_ID = string.Empty;
		private string doc_ID = string.Empty;
		private string flurry_ID = string.Empty;
		private string app_Name = string.Empty;
		private string collection_Name = string.Empty;
		private string updated_Date = string.Empty;

		public ServerDataHandler storagetest;
		private Dictionary<string, object> bucketDictionaryForA;
		private Dictionary<string, object> bucketDictionaryForB;
		public static float[] Speer_Speed;
		public static float[] Bomb_Speed;
		public static float[] FireBall_Speed;
		public static int[] Enemy;

		public void OnSuccess(object obj){
			result = obj.ToString ();
		}

		public void ParseConfigData(string jsonString)
		{
			// Expects a JSON object with App_Name and a Config_Data array whose items hold Bucket,
			// Doc_ID and Flurry_ID values.
			Dictionary<string, object> dict = MiniJSON.Json.Deserialize(jsonString) as Dictionary<string, object>;
			app_Name = (string)dict["App_Name"];
			List<object> config_Data_List = dict["Config_Data"] as List<object>;
			string[] Bucket_Values = new string[config_Data_List.Count];
			int temp = 0;
			foreach(object temp_config_data_list in config_Data_List)
			{
				Dictionary<string, object> temp_dict = temp_config_data_list as Dictionary<string, object>;
				Bucket_Values[temp] = temp_dict["Bucket"].ToString();
				temp++;
			}

			// Random.Range with ints excludes the upper bound. With 3 buckets it returns 0, 1 or
			// 2, and each of these is a valid index into Bucket_Values.
			int randomValue = UnityEngine.Random.Range(0, config_Data_List.Count);
			int absolute_Val = Mathf.Abs(randomValue);
			random_ID = Bucket_Values[absolute_Val];

			// Every entry whose Bucket equals the chosen value is copied, so when bucket values
			// repeat, the last matching entry wins.
			foreach(object temp_list in config_Data_List)
			{
				Dictionary<string, object> temp_dict = temp_list as Dictionary<string, object>;
				if(temp_dict["Bucket"].ToString().Equals(random_ID))
				{
					bucket_ID = (string)temp_dict["Bucket"];
					doc_ID = (string)temp_dict["Doc_ID"];
					flurry_ID = (string)temp_dict["Flurry_ID"];
					Global.flurryID = flurry_ID;
				}
			}
			ServerDataHandler.bucketDetail = new ServerData.BucketDetail (app_Name, updated_Date, collection_Name, doc_ID, bucket_ID, flurry_ID);
		}
			
		public void OnException(Exception e)
		{
			// Falls back to offline data before recording the error text, so getResult then
			// returns the exception description.
			ServerDataHandler.instance.CallLoadOfflineGameData ();
			result = e.ToString ();
		}

		public string getResult()
		{
			return result;
		}
	}
}
