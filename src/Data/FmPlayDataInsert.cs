/*
 * Appends a play result or a new play-time record to the per-game collections from
 * FmPlayDataQuery, without saving them.
 */
using System;
using LorroMex.GameHelper.Config;
using LorroMex.Helper;

namespace LorroMex.GameHelper.Data
{
	public class FmPlayDataInsert
	{
		public static void InsertEntry(string userId, CsPlayDataBase result, int gameID, bool onlySuccess)
		{
			// Appending at the end keeps newest-last lookups such as GetNewestSavedPlayData
			// correct.
			CsPlayDataCollectionBase resultEntries = FmPlayDataQuery.GetGamePlayResults(gameID);
			// Entry auf Hinten schieben
			resultEntries.Add(result);
		}
		public static void AddPlayTime(int gameId, string userId, TimeSpan duration)
		{
			CsPlayTime playTime = new CsPlayTime(userId);
			playTime.Duration = duration;
			FmPlayDataQuery.GetGamePlayTimes(gameId).Add(playTime);
		}
	}
}
