using System.Xml.Serialization;

namespace LorroMex.GameHelper.Data
{
	/// <summary>
	/// Die gespeicherten Daten der Anwendung.
	/// </summary>
	// The users sit in an ArrayList, so the serializer must be told about CsUser.
	[XmlInclude(typeof(CsUser))]
	public class CsApplicationData
	{
		/// <summary>Die geladenen Daten der Anwendung</summary>
		public static CsApplicationData Data
		{
			get { return data; }
			set { data = value; }
		} private static CsApplicationData data;

		/// <summary>Die Anwender</summary>
		public CsUserCollection Users
		{
			get { return users; }
			set { users = value; }
		} private CsUserCollection users = new CsUserCollection();

		/// <summary>Wurden die Daten schon einmal gespeichert?</summary>
		public bool IsEverSaved
		{
			get { return isEverSaved; }
			set { isEverSaved = value; }
		} private bool isEverSaved;

		/// <summary>Anzahl der Programmstarts</summary>
		public int AppCounter
		{
			get { return appCounter; }
			set { appCounter = value; }
		} private int appCounter;

		/// <summary>
		/// Erhöht die Anzahl der Programmstarts.
		/// </summary>
		public void UpdateAppCounter()
		{
			appCounter++;
		}

		/// <summary>
		/// Liefert neue Daten mit leerer Anwenderliste.
		/// </summary>
		public static CsApplicationData CreateInitializedApplicationData()
		{
			return new CsApplicationData();
		}
	}
}
