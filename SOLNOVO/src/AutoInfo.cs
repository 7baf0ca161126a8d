namespace SOLNOVO
{
	/// <summary>
	/// The company and car the log book shows, handed to its dialogs (usual routes, bulk fuel
	/// purchase, bulk insert of trips); shaped like KontaktInfo.
	/// </summary>
	public class AutoInfo
	{
		string firma;
		int firmaID;
		string auto;
		int autoID;
		int typ;

		public AutoInfo(string firma, int firmaID, string auto, int autoID, int typ)
		{
			this.firma = firma;
			this.firmaID = firmaID;
			this.auto = auto;
			this.autoID = autoID;
			this.typ = typ;
		}
		public int FirmaID
		{
			get { return firmaID; }
		}
		public int AutoID
		{
			get { return autoID; }
		}
	}
}
