using LorroMex.GameHelper.Config;
using LorroMex.Helper;
using LorroMex.Helper.IO;
using LorroMex.Helper.Serialisation;
using LorroMex.Sound;

namespace LorroMex.GameHelper.Data
{
	public class FmHighscore
	{
		#region Public Static Methods
		public static void ShowAutoHighscore(FmGameController gameController,
					int variationId,
					CsPlayResultPoints result, 
					Callback callback)
		{
			// The callback runs exactly once: here when no highscore view was opened, otherwise
			// when the view closes.
			bool specialHighscoreShown = ShowAutoHighscoreInternal(gameController, variationId, result, callback);
			if (!specialHighscoreShown && callback != null)
				callback.Invoke();
		}
		#endregion

		#region Private Static Methods
		/// <summary>
		/// Zeigt den Highscore automatisch an, falls dieses gewünscht ist und bietet die Option
		/// einen Kommentar einzugeben
		/// </summary>
		/// <param name="gameController">Der Controller des Spiels</param>
		/// <param name="variationId">Index der Variation</param>
		/// <param name="result">Das vorhergegangene Ergebnis</param>
		/// <param name="callback">Wird nach dem Schließen des Highscores aufgerufen</param>
		private static bool ShowAutoHighscoreInternal(FmGameController gameController, 
					int variationId,
					CsPlayResultPoints result,
					Callback callback)
		{
			 int gameId = gameController.GameDef.Id;

			 if (!IsAutoHighscoreAllowed(result, gameId))
				return false;

			 // Feedback is shown for every allowed result, even one that does not reach the
			 // highscore list.
			 FmGiveFeedbackOnResult.Show(gameController, result, variationId);

			 if (!IsOnHighscoreList(result, gameId, variationId))
				return false;

			 FmAudioPlayer.Play("highscore");

			 // show Highscore
			 FmHighscoreViewController view = new FmHighscoreViewController(
										gameId, 
										FmApplicationConfig.Data, 
										variationId, 
										System.DateTime.MinValue, 
										result);
			 // The close handler wraps the callback so that a null callback is tolerated.
			 gameController.GameView.ShowHighscore(view, delegate { if (callback != null) callback.Invoke();});
			 return true;
		}
		/// <summary>
		/// Ermittelt, ob das gegebene Ergebnis unter den Highscores zu finden ist.
		/// </summary>
		/// <param name="result">Das zu suchende Ergebnis</param>
		/// <returns>True wenn das Ergebnis in der Highscorelist enthalten ist</returns>
		public static bool IsOnHighscoreList(CsPlayDataBase result, int gameId, int variationId)
		{
		   // Daten ermitteln
		   string userId = null;

		   CsGameDefinition gameDef = CsGameDefinitionCollection.Find(gameId);
		   // gameDef is not null-checked here; callers reach this only after
		   // IsAutoHighscoreAllowed has returned true for the same gameId.
		   CsPlayDataCollectionBase dataCollection = FmPlayDataQuery.GetGamePlayResults(gameDef.Id);
			 
		   // With a null userId, CheckUser matches every user, so the list spans all users unless
		   // the config restricts it to the result's own user.
		   if (FmApplicationConfig.Data.ShowHighscoreForCurrentUser == true)
			  userId = result.UserID;

		   if (dataCollection.IsOnHighscoreList(userId, result, variationId, gameDef.UseOnlySuccessfulEntriesForStatistic))
			  return true;
		   else
			  return false;
		}

		/// <summary>
		/// Ermittelt, ob der Highscore zu diesem Ergebnis automatisch angezeigt werden darf.
		/// </summary>
		/// <param name="result">Das zu prüfende Ergebnis</param>
		/// <returns>True wenn der Highscore automatisch angezeigt werden darf</returns>
		public static bool IsAutoHighscoreAllowed(CsPlayDataBase result, int gameId)
		{
		   // Daten ermitteln

		   CsGameDefinition gameDef = CsGameDefinitionCollection.Find(gameId);
		   if (gameDef == null)
		   {
				FmLogging.WriteLine("Fehler: Keine GameDefinition zur ID {0} gefunden", gameId);
				return false;
		   }
			 
		   // A failed result qualifies only if the game counts unsuccessful entries in its
		   // statistics.
		   if (result.Successful || gameDef.UseOnlySuccessfulEntriesForStatistic == false)
			 if (FmApplicationConfig.Data.ShowAutomaticHighscore && gameDef.ShowHighScore)
				{
				   return true;
				}
		   return false;
		}

   
		/// <summary>
		/// Ermittelt die Highscores des übergebenen Spiels
		/// </summary>
		/// <param name="gameId">Id des Spiels für den Zugriff auf die Highscores</param>
		/// <returns>Die sortierte Highscorelist</returns>
		public static CsPlayDataCollectionBase GetHighscoreData(int gameId,
					FmApplicationConfig	config, 
					int variation, 
					System.DateTime startDate)
		{
		   // Daten ermitteln
		   string userId = null;
		   // A null userId means the highscores of all users.
		   if (config.ShowHighscoreForCurrentUser == true)
			  userId = FmGlobalUsers.CurrentUserId;

		   CsPlayDataCollectionBase dataCollection = FmPlayDataQuery.GetGamePlayResults(gameId);
			 
		   return dataCollection.GetHighscores(
								userId, 
								variation, 
								startDate, 
								CsGameDefinitionCollection.Get_UseOnlySuccessfulEntriesForStatistic(gameId));
		}
		#endregion
   }
}
