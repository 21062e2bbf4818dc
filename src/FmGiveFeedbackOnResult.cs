/*
 * Picks one piece of praise for a finished game. Show tests the result against the game's stored
 * play results in a fixed order (overall record, personal record, monthly best, weekly best, daily
 * best, good first run). Only the first test that passes plays the voice cue and shows a randomly
 * picked text. Each test reloads the results with FmPlayDataQuery.GetGamePlayResults and keeps no
 * state, so the order of tests alone decides which feedback wins.
 */
using LorroMex.GameHelper;
using LorroMex.GameHelper.Data;
using LorroMex.Helper;
using LorroMex.Sound;

namespace LorroMex.GameHelper
{
    class FmGiveFeedbackOnResult
    {

        /// <summary>
        /// Passes null as the user to GetHighscoreIndex, where the personal test below passes the
        /// player's id; index 0 means the result ranks first for this variation.
        /// </summary>
        static private bool IsNewAbsoluteHighscore(CsPlayDataBase result,int gameID, int variationId)
        {
            CsPlayDataCollectionBase results = FmPlayDataQuery.GetGamePlayResults(gameID);

            return results.GetHighscoreIndex(null, result, variationId, true) == 0;
        }

        static private bool IsNewPersonalHighscore(string userId, CsPlayDataBase result, int gameID , int variationId)
        {
            CsPlayDataCollectionBase results = FmPlayDataQuery.GetGamePlayResults(gameID);

            return results.GetHighscoreIndex(userId, result, variationId, true) == 0;
        }

        /// <summary>
        /// A daily best counts only once the user has at least three entries today, so the first
        /// games of a day get no daily praise.
        /// </summary>
        static private bool IsNewDailyHighscore(string userId, CsPlayDataBase result,int gameID, int variationId)
        {

            CsPlayDataCollectionBase results = FmPlayDataQuery.GetGamePlayResults(gameID);

            int numEntries = results.GetNumEntries(userId, System.DateTime.Now.Date);
            if (numEntries < 3) return false;

            CsPlayDataBase maxResult = results.GetMaxValue(System.DateTime.Now.Date, userId, variationId, true);

            if (maxResult == null) return false;
                                                                   
            // Compares only the first value, so a result that ties today's maximum also counts as
            // a daily best.
            return maxResult.Values[0] == result.Values[0];
        }

        /// <summary>
        /// Runs last, as a fallback, for a player who has played this game only once so far.
        /// </summary>
        static private bool IsGoodResultForFirstRun(string userId, CsPlayDataBase result, int gameId, int variationId, FmGameController gameController)
        {

            CsPlayDataCollectionBase results = FmPlayDataQuery.GetGamePlayResults(gameId);
            // The current result is already stored, so a count of 1 means this is the first run;
            // from the second game on, the count is 2 or more and the test fails.
            if (results.GetNumEntries(userId, CsStatConst.SinceEver) > 1) return false;  //bewusst 2, weil der letzte ja schon angelegt ist
            // What counts as good is left to the game controller for the given variation.
            return gameController.IsGoodResultForFirstRun(result, variationId);
        }

        static private bool IsNewWeeklyHighscore(string userId, CsPlayDataBase result, int gameID, int variationId)
        {
            // Looks back 7 days grouped by day; at least 2 day groups are needed. For example,
            // games on only one day of the week give no weekly praise.
            return IsBestResult(userId, result, gameID, variationId, System.DateTime.Now.Date.AddDays(-7), EFmResultCollectMode.Days, 2);
        }

        static private bool IsNewMonthlyHighscore(string userId, CsPlayDataBase result, int gameID, int variationId)
        {
            // Looks back 30 days grouped by week; at least 2 week groups are needed before a
            // monthly best is reported.
            return IsBestResult(userId, result, gameID, variationId, System.DateTime.Now.Date.AddDays(-30), EFmResultCollectMode.Weeks, 2);
        }

        /// <summary>
        /// Shared by the weekly and monthly tests: it demands enough grouped maxima in the period,
        /// then checks whether the result matches the period's maximum.
        /// </summary>
        static private bool IsBestResult(string userId, CsPlayDataBase result,int gameID, int variationId, System.DateTime since, EFmResultCollectMode grouping, int minNumEvents)
        {
            CsPlayDataCollectionBase groupedResults;

            CsPlayDataCollectionBase results = FmPlayDataQuery.GetGamePlayResults(gameID);
            if (results == null) return false;


            // versuche erst von der zeit abhängigee höchstwerte zu finden
            groupedResults = results.GetMaxValues(variationId, userId, since, grouping, true);
            if (groupedResults == null) return false;

            // Too little history in the period would make almost any result a best, so fewer
            // groups than minNumEvents give false.
            if (groupedResults.GetNumEntries() < minNumEvents) return false;

            // prüfen ob der Wert der diese Prüfung begründet hat immer noch vorhanden ist (weil es ja vielleicht auch einer der älteren Sätze ist)
            CsPlayDataBase maxResult = results.GetMaxValueInPeriod(since,userId, variationId, true);

            // No maximum in the period gives false and a debug log line.
            if (maxResult == null)
            {
                FmDebug.Log("MaxResult = 0");
                return false;
            }

            // Only the first value is compared, so a tie with the period's maximum counts as a
            // best.
            return maxResult.Values[0] == result.Values[0];
        }

        /// <summary>
        ///  Gibt feedback wenn ein Spielresultat besonders gut ist.
        /// </summary>
        /// <param name="gameController">Aktuelle GameController.</param>
        /// <param name="result">Spielresultat.</param>
        /// <param name="variationId">Aktuelle Variation des Spiels</param>
        public static void Show(FmGameController gameController, CsPlayDataBase result, int variationId)
        {

            int gameId = gameController.GameDef.Id;

            // The tests run from strongest to weakest; a stronger record hides every weaker one
            // for the same result.
            if (IsNewAbsoluteHighscore(result, gameId, variationId))
            {
                // Kompliment! Du bist die Beste
                string feedback = FmRandom.GetRandom<string>(LocCommonGame.Translated.SuccessAbsoluteRecord1, LocCommonGame.Translated.SuccessAbsoluteRecord2,
                    LocCommonGame.Translated.SuccessAbsoluteRecord3, LocCommonGame.Translated.SuccessAbsoluteRecord4);
                // The same "feedback" sound is played on the voice channel in every branch; only
                // the text and the feedback type differ.
                FmAudioPlayer.Play(EFmAudioChannel.VoiceOnly, "feedback");
                gameController.ShowTextFeedback(EFmFeedbackType.AbsoluteRecord, feedback);
            }
            else if (IsNewPersonalHighscore(result.UserID, result, gameId, variationId))
            {
                string feedback = FmRandom.GetRandom<string>(LocCommonGame.Translated.SuccessPersonalRecord1, LocCommonGame.Translated.SuccessPersonalRecord2,
                    LocCommonGame.Translated.SuccessPersonalRecord3, LocCommonGame.Translated.SuccessPersonalRecord4);

                FmAudioPlayer.Play(EFmAudioChannel.VoiceOnly, "feedback");
                gameController.ShowTextFeedback(EFmFeedbackType.PersonalAbsoluteRecord, feedback);
            }
            else if (IsNewMonthlyHighscore(result.UserID, result, gameController.GameDef.Id, variationId))
            {
                string feedback = FmRandom.GetRandom<string>(LocCommonGame.Translated.SuccessPersonalMonthlyRecord1, LocCommonGame.Translated.SuccessPersonalMonthlyRecord2,
                    LocCommonGame.Translated.SuccessPersonalMonthlyRecord3, LocCommonGame.Translated.SuccessPersonalMonthlyRecord4);

                FmAudioPlayer.Play(EFmAudioChannel.VoiceOnly, "feedback");
                // The monthly, weekly and daily branches all use the same feedback type,
                // PersonalRelativeRekord.
                gameController.ShowTextFeedback(EFmFeedbackType.PersonalRelativeRekord, feedback);
            }
            else if (IsNewWeeklyHighscore(result.UserID, result, gameController.GameDef.Id, variationId))
            {

                string feedback = FmRandom.GetRandom(LocCommonGame.Translated.SuccessPersonalWeeklyRecord1, LocCommonGame.Translated.SuccessPersonalWeeklyRecord2,
                    LocCommonGame.Translated.SuccessPersonalWeeklyRecord3, LocCommonGame.Translated.SuccessPersonalWeeklyRecord4);

                FmAudioPlayer.Play(EFmAudioChannel.VoiceOnly, "feedback");
                gameController.ShowTextFeedback(EFmFeedbackType.PersonalRelativeRekord, feedback);

            }
            else if (IsNewDailyHighscore(result.UserID, result, gameController.GameDef.Id, variationId))
            {
                string feedback = FmRandom.GetRandom(LocCommonGame.Translated.SuccessPersonalDailyRecord1, LocCommonGame.Translated.SuccessPersonalDailyRecord2,
                    LocCommonGame.Translated.SuccessPersonalDailyRecord3, LocCommonGame.Translated.SuccessPersonalDailyRecord4);

                FmAudioPlayer.Play(EFmAudioChannel.VoiceOnly, "feedback");
                gameController.ShowTextFeedback(EFmFeedbackType.PersonalRelativeRekord, feedback);
            }
            else if (IsGoodResultForFirstRun(result.UserID, result, gameId,variationId, gameController))
            {
                string feedback = FmRandom.GetRandom(LocCommonGame.Translated.SuccessGoodStart1, LocCommonGame.Translated.SuccessGoodStart2,
                    LocCommonGame.Translated.SuccessGoodStart3, LocCommonGame.Translated.SuccessGoodStart4);

                FmAudioPlayer.Play(EFmAudioChannel.VoiceOnly, "feedback");
                // If no test passes, Show plays nothing and shows no text.
                gameController.ShowTextFeedback(EFmFeedbackType.Encouragement, feedback);
            }
        }
    }
}
