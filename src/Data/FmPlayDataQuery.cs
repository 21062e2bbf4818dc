namespace LorroMex.GameHelper.Data
{
	/// <summary>
	/// Zugriff auf die Resultate und Spielzeiten der Spiele in den Daten der Anwendung.
	/// </summary>
	public class FmPlayDataQuery
	{
		/// <summary>
		/// Liefert die Resultate des Spiels; die Collection wird beim ersten Zugriff angelegt.
		/// </summary>
		public static CsPlayDataCollectionBase GetGamePlayResults(int gameId)
		{
			return Get(gameId).Results;
		}

		/// <summary>
		/// Liefert die Spielzeiten des Spiels; die Collection wird beim ersten Zugriff angelegt.
		/// </summary>
		public static CsPlayDataCollectionBase GetGamePlayTimes(int gameId)
		{
			return Get(gameId).PlayTimes;
		}

		private static CsGamePlayData Get(int gameId)
		{
			CsGamePlayData game = CsApplicationData.Data.GamePlayData.Find(entry => entry.GameId == gameId);
			if (game == null)
			{
				game = new CsGamePlayData();
				game.GameId = gameId;
				CsApplicationData.Data.GamePlayData.Add(game);
			}
			return game;
		}
	}
}
