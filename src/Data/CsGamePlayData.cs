namespace LorroMex.GameHelper.Data
{
	/// <summary>
	/// Die gespeicherten Resultate und Spielzeiten eines Spiels.
	/// </summary>
	public class CsGamePlayData
	{
		/// <summary>Kennung des Spiels</summary>
		public int GameId
		{
			get { return gameId; }
			set { gameId = value; }
		} private int gameId;

		/// <summary>Die Resultate des Spiels</summary>
		public CsPlayDataCollectionBase Results
		{
			get { return results; }
			set { results = value; }
		} private CsPlayDataCollectionBase results = new CsPlayDataCollectionBase();

		/// <summary>Die Spielzeiten des Spiels</summary>
		public CsPlayDataCollectionBase PlayTimes
		{
			get { return playTimes; }
			set { playTimes = value; }
		} private CsPlayDataCollectionBase playTimes = new CsPlayDataCollectionBase();
	}
}
