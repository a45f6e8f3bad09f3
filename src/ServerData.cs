/// <summary>
/// What the storage server's bucket document says about the configuration to use.
/// </summary>
public class ServerData
{
	public class BucketDetail
	{
		public string app_Name;
		public string updated_Date;
		public string collection_Name;
		public string doc_ID;
		public string bucket_ID;
		public string flurry_ID;

		public BucketDetail(string app_Name, string updated_Date, string collection_Name, string doc_ID, string bucket_ID, string flurry_ID)
		{
			this.app_Name = app_Name;
			this.updated_Date = updated_Date;
			this.collection_Name = collection_Name;
			this.doc_ID = doc_ID;
			this.bucket_ID = bucket_ID;
			this.flurry_ID = flurry_ID;
		}
	}
}
