using System.Collections.Generic;

namespace LorroMex.GameHelper.Data
{
	/// <summary>
	/// Zugriff auf die Resultate und Spielzeiten der Spiele.
	/// </summary>
	public class FmPlayDataQuery
	{
		private static Dictionary<int, CsPlayDataCollectionBase> gamePlayResults = new Dictionary<int, CsPlayDataCollectionBase>();
		private static Dictionary<int, CsPlayDataCollectionBase> gamePlayTimes = new Dictionary<int, CsPlayDataCollectionBase>();

		/// <summary>
		/// Liefert die Resultate des Spiels; die Collection wird beim ersten Zugriff angelegt.
		/// </summary>
		public static CsPlayDataCollectionBase GetGamePlayResults(int gameId)
		{
			return Get(gamePlayResults, gameId);
		}

		/// <summary>
		/// Liefert die Spielzeiten des Spiels; die Collection wird beim ersten Zugriff angelegt.
		/// </summary>
		public static CsPlayDataCollectionBase GetGamePlayTimes(int gameId)
		{
			return Get(gamePlayTimes, gameId);
		}

		private static CsPlayDataCollectionBase Get(Dictionary<int, CsPlayDataCollectionBase> collections, int gameId)
		{
			if (!collections.ContainsKey(gameId))
				collections.Add(gameId, new CsPlayDataCollectionBase());
			return collections[gameId];
		}
	}
}
