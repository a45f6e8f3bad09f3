namespace AssemblyCSharp
{
	public class Constant
	{
		//	New Constant Changes
		public string gameName = "FoodTruckChef";
		public string apiKey="<API_KEY>";//Provide API Key here
		public string secretKey="<SECRET_KEY>";//Provide Secret Key here;
		public string collectionName="ConfigData";//Must provide the name in the format "ConfigData"
		public string dbName="GAMEBALANCESHEETS";//Must provide the name in the format "GAMEBALANCESHEETS"
		public string configDocId="57e90e97e4b051425ea7ddd7";
		/// <summary>
		/// Picks the ad config document by device country; both two- and three-letter codes of the
		/// listed countries match. The comparison is case-sensitive, and each read makes a new JNI
		/// call.
		/// </summary>
		public string adConfigDocId {
			get {
				string countryCode = GetCountryCode ();
				if (countryCode == "bd" || countryCode == "bgd" || 
					countryCode == "bt" || countryCode == "btn" || 
					countryCode == "in" || countryCode == "ind" || 
					countryCode == "mv" || countryCode == "mdv" || 
					countryCode == "pk" || countryCode == "pak" || 
					countryCode == "np" || countryCode == "npl" || 
					countryCode == "lk" || countryCode == "lka") {
					return "578e21bae4b00ec723e0c91d";
				}

				return "57b58b90e4b03ef8099040b4";
			}
		}

		/// <summary>
		/// Android only; the country code comes from the Java plugin.
		/// </summary>
		private static string GetCountryCode(){
			UnityEngine.AndroidJavaClass unityPlayer = new UnityEngine.AndroidJavaClass ("com.solvalor.android.AndroidNative");
			return unityPlayer.CallStatic<string> ("getCountryCode");	
		}
	}
}
