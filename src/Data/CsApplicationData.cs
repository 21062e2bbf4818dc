using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorroMex.GameHelper.Data
{
	/// <summary>
	/// Die gespeicherten Daten der Anwendung.
	/// </summary>
	// The users and results sit in ArrayLists, so the serializer must be told about their types.
	[XmlInclude(typeof(CsUser))]
	[XmlInclude(typeof(CsPlayResultPoints))]
	[XmlInclude(typeof(CsPlayTime))]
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

		/// <summary>Die Resultate und Spielzeiten je Spiel</summary>
		public List<CsGamePlayData> GamePlayData
		{
			get { return gamePlayData; }
			set { gamePlayData = value; }
		} private List<CsGamePlayData> gamePlayData = new List<CsGamePlayData>();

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
