/*
 * Tests the automatic highscore feedback and the highscore list for the points game. xUnit builds
 * a new instance for each test, so the constructor's reset, the fresh fake view and controller,
 * and the zero callback count apply to every test. Play inserts a result for a named user a given
 * number of days back. ShowAutoHighscore clears what the view recorded, asks FmHighscore for
 * feedback on one result and counts each call of the completion callback. The tests then read the
 * feedback types and texts the view received and the rows of the highscore list it was given.
 */
using System;
using System.Collections.Generic;
using LorroMex.GameHelper.Config;
using LorroMex.GameHelper.Data;
using Xunit;

namespace LorroMex.GameHelper.Tests
{
    public class HighscoreTests
    {
        private TestGameView view = new TestGameView();
        private TestGameController controller = new TestGameController();
        /// <summary>
        /// Counts calls of the callback passed to ShowAutoHighscore, so tests can check when it
        /// runs.
        /// </summary>
        private int callbacks;

        public HighscoreTests()
        {
            TestEnvironment.Reset();
            controller.GameDef = CsGameDefinitionCollection.Find(TestEnvironment.PointsGameId);
            controller.GameView = view;
        }

        private CsPlayResultPoints Play(string name, float points, int daysAgo = 0, bool successful = true)
        {
            CsPlayResultPoints result = TestEnvironment.Points(TestEnvironment.UserId(name), points, daysAgo, 0, successful);
            FmPlayDataInsert.InsertEntry(result.UserID, result, TestEnvironment.PointsGameId, true);
            return result;
        }

        private void ShowAutoHighscore(CsPlayResultPoints result)
        {
            // Cleared first so that the asserts see only what this call produced.
            view.Highscore = null;
            view.FeedbackTypes.Clear();
            view.FeedbackTexts.Clear();
            FmHighscore.ShowAutoHighscore(controller, -1, result, delegate { callbacks++; });
        }

        private static List<string> Texts(params string[] texts)
        {
            return new List<string>(texts);
        }

        [Fact]
        public void AbsoluteRecordIsPraisedAndShownInTheHighscoreList()
        {
            Play("Bert", 10, 3);
            Play("Bert", 30, 2);
            Play("Anna", 20, 1);
            CsPlayResultPoints record = Play("Anna", 50);
            ShowAutoHighscore(record);

            // 50 beats every earlier result of any user, so the feedback is AbsoluteRecord. Its
            // text may be any of four variants, and all four are accepted.
            Assert.Equal(new[] { EFmFeedbackType.AbsoluteRecord }, view.FeedbackTypes);
            LocCommonGame texts = LocCommonGame.Translated;
            Assert.Contains(view.FeedbackTexts[0], Texts(texts.SuccessAbsoluteRecord1, texts.SuccessAbsoluteRecord2, texts.SuccessAbsoluteRecord3, texts.SuccessAbsoluteRecord4));
            FmHighscoreEntryViewData first = view.Highscore.GetData()[0];
            Assert.True(first.IsLastResult);
            Assert.Equal(1, first.Rank);
            Assert.Equal("Anna", first.UserName);
            // The time was never set, so it shows as 0.0 in its "0.0" format.
            Assert.Equal(Texts("Punkte: 50", "Zeit: 0.0"), first.Values);
            // The callback waits until the highscore view is closed.
            Assert.Equal(0, callbacks);
            view.OnClose();
            Assert.Equal(1, callbacks);

            // A failed result opens nothing when only successful results count.
            ShowAutoHighscore(Play("Anna", 60, successful: false));
            Assert.Null(view.Highscore);
            Assert.Empty(view.FeedbackTypes);
            Assert.Equal(2, callbacks);
        }

        [Fact]
        public void PersonalRecordBelowTheAbsoluteOneIsPraised()
        {
            Play("Bert", 100, 3);
            Play("Anna", 10, 2);
            Play("Anna", 20, 1);
            // 30 beats Anna's 10 and 20 but not Bert's 100, which gives a personal rather than an
            // absolute record.
            ShowAutoHighscore(Play("Anna", 30));
            Assert.Equal(new[] { EFmFeedbackType.PersonalAbsoluteRecord }, view.FeedbackTypes);
        }

        [Fact]
        public void DailyRecordIsPraisedFromTheThirdRunOfTheDay()
        {
            // An older personal best outside the month blocks the personal record.
            Play("Anna", 100, 40);
            // Anna's 100 from forty days ago keeps 20 from being a personal record, and with only
            // two runs that day no daily record is given either.
            Play("Anna", 10);
            ShowAutoHighscore(Play("Anna", 20));
            Assert.Empty(view.FeedbackTypes);

            // A better failed run of the day does not count.
            Play("Anna", 90, successful: false);
            // The failed 90 is passed over, so 30 is the day's best successful run and earns
            // PersonalRelativeRekord.
            ShowAutoHighscore(Play("Anna", 30));
            Assert.Equal(new[] { EFmFeedbackType.PersonalRelativeRekord }, view.FeedbackTypes);
            LocCommonGame texts = LocCommonGame.Translated;
            Assert.Contains(view.FeedbackTexts[0], Texts(texts.SuccessPersonalDailyRecord1, texts.SuccessPersonalDailyRecord2, texts.SuccessPersonalDailyRecord3, texts.SuccessPersonalDailyRecord4));
        }

        [Fact]
        public void GoodFirstRunIsAskedOfTheControllerOnlyOnce()
        {
            Play("Bert", 100, 3);
            controller.GoodFirstRun = true;
            // Anna's first run of 5 is far below Bert's 100, yet with GoodFirstRun set the
            // controller is asked and the feedback is Encouragement.
            ShowAutoHighscore(Play("Anna", 5));
            Assert.Equal(new[] { EFmFeedbackType.Encouragement }, view.FeedbackTypes);
            Assert.Equal(1, controller.FirstRunAsked);

            // Anna's second run does not count as a first run: no feedback is given and the
            // controller is not asked again.
            ShowAutoHighscore(Play("Anna", 6));
            Assert.Empty(view.FeedbackTypes);
            Assert.Equal(1, controller.FirstRunAsked);
        }

        [Fact]
        public void HighscoreListIsBuiltForAllUsersOrTheCurrentOne()
        {
            Play("Anna", 30, 3);
            Play("Bert", 50, 2);
            // Uses 1 in the slot that Play fills with 0, and this result alone is found later
            // under variation Schwer, id 1.
            CsPlayResultPoints last = TestEnvironment.Points(TestEnvironment.UserId("Anna"), 40, 1, 1);
            FmPlayDataInsert.InsertEntry(last.UserID, last, TestEnvironment.PointsGameId, true);

            FmHighscoreViewController highscore = new FmHighscoreViewController(TestEnvironment.PointsGameId, FmApplicationConfig.Data, -1, DateTime.MinValue, last);
            List<FmHighscoreEntryViewData> rows = highscore.GetData();
            // All users and variations are ranked by points (50, 40, 30), and only the passed
            // result is flagged as last.
            Assert.Equal(new[] { "Bert", "Anna", "Anna" }, rows.ConvertAll(r => r.UserName));
            Assert.Equal(new[] { 1, 2, 3 }, rows.ConvertAll(r => r.Rank));
            Assert.Equal(new[] { false, true, false }, rows.ConvertAll(r => r.IsLastResult));
            Assert.Equal(Texts("Punkte: 40", "Zeit: 0.0"), rows[1].Values);

            FmGameVariation schwer = CsGameDefinitionCollection.Find(TestEnvironment.PointsGameId).GetVariation(1);
            // Restricted to Schwer, only the last result remains.
            Assert.True(Assert.Single(highscore.GetData(schwer)).IsLastResult);

            FmApplicationConfig.Data.HideOtherUsers = true;
            // Hiding other users replaces their names with "-", and Bert's row leads the list.
            Assert.Equal("-", highscore.GetData()[0].UserName);
            FmApplicationConfig.Data.ShowHighscoreForCurrentUser = true;
            // Showing only the current user's results leaves Anna's 40 and 30, best first.
            Assert.Equal(Texts("Punkte: 40", "Punkte: 30"), highscore.GetData().ConvertAll(r => r.Values[0]));
        }
    }
}
