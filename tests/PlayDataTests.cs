/*
 * Checks the play-data collection with small hand-built result lists. Each test builds entries
 * through TestEnvironment.Points, whose user, points, age in days, variation and success flag feed
 * the filters. It then compares what the queries return, usually as the ordered list of first
 * values. The first test uses the insert and query entry points on the global CsApplicationData,
 * with a save and load round trip; the others call collection and entry methods directly, and only
 * the highscore test changes the global config.
 */
using System;
using System.Collections.Generic;
using LorroMex.GameHelper.Data;
using Xunit;
using static LorroMex.GameHelper.Tests.TestEnvironment;

namespace LorroMex.GameHelper.Tests
{
    public class PlayDataTests
    {
        /// <summary>
        /// Keeps the given order; later assertions index into the collection and compare ordered
        /// lists.
        /// </summary>
        private static CsPlayDataCollectionBase Collection(params CsPlayDataBase[] entries)
        {
            CsPlayDataCollectionBase collection = new CsPlayDataCollectionBase();
            collection.AddRange(entries);
            return collection;
        }

        /// <summary>
        /// Reads value 0, the points set by Points, in enumeration order, so a list assertion
        /// checks both which entries came back and their order.
        /// </summary>
        private static List<float> FirstValues(CsPlayDataCollectionBase collection)
        {
            List<float> values = new List<float>();
            foreach (CsPlayDataBase entry in collection)
                values.Add(entry[0]);
            return values;
        }

        [Fact]
        public void ResultsAndPlayTimesAreRecordedPerGameAndSaved()
        {
            // Fresh application data lets the Single assertions see only the entries inserted
            // here.
            CsApplicationData.Data = CsApplicationData.CreateInitializedApplicationData();
            CsPlayResultPoints result = Points("u", 5, 1);
            FmPlayDataInsert.InsertEntry("u", result, 9101, true);
            FmPlayDataInsert.InsertEntry("v", Points("v", 7, successful: false), 9102, true);
            FmPlayDataInsert.AddPlayTime(9101, "u", TimeSpan.FromMinutes(4));
            // Before saving, the query hands back the inserted instance itself.
            Assert.Same(result, Assert.Single(FmPlayDataQuery.GetGamePlayResults(9101)));

            FmAppPath appPath = NewAppPath();
            // Saving to a new random folder and loading from the main and backup paths replaces
            // the global data, so the checks below run on what was read back.
            Assert.True(FmApplicationDataIO.Save(CsApplicationData.Data, appPath));
            CsApplicationData.Data = FmApplicationDataIO.Load(FmApplicationDataIO.GetPath(appPath), FmApplicationDataIO.GetBackupPath(appPath));

            CsPlayResultPoints first = Assert.IsType<CsPlayResultPoints>(Assert.Single(FmPlayDataQuery.GetGamePlayResults(9101)));
            // Only index 0 was set, so exactly one value survives the round trip.
            Assert.Equal(new List<float> { 5 }, first.Values);
            Assert.Equal("u", first.UserID);
            Assert.Equal(result.Date, first.Date);
            CsPlayResultPoints second = Assert.IsType<CsPlayResultPoints>(Assert.Single(FmPlayDataQuery.GetGamePlayResults(9102)));
            Assert.Equal(7, second[0]);
            Assert.False(second.Successful);
            CsPlayTime time = Assert.IsType<CsPlayTime>(Assert.Single(FmPlayDataQuery.GetGamePlayTimes(9101)));
            Assert.Equal(TimeSpan.FromMinutes(4), time.Duration);
            Assert.Equal("u", time.UserID);
            Assert.Empty(FmPlayDataQuery.GetGamePlayTimes(9102));
        }

        [Fact]
        public void HighscoresAreRankedByPointsAndFiltered()
        {
            // The config is process-wide; a list size of 3 caps every highscore list below at
            // three entries.
            FmApplicationConfig.Data = new FmApplicationConfig { HighscoreListSize = 3 };
            CsPlayResultPoints best = Points("a", 90, 5);
            // Entries: a 10 (6 days ago), a 90 (5), b 50 (4), a 99 unsuccessful (3), b 70 in
            // variation 1 (2), a 30 (1); the others are variation 0.
            CsPlayDataCollectionBase results = Collection(Points("a", 10, 6), best, Points("b", 50, 4),
                Points("a", 99, 3, successful: false), Points("b", 70, 2, variation: 1), Points("a", 30, 1));

            // Allowing unsuccessful entries puts 99 first; true drops it, variation 0 drops the
            // 70, and user a keeps 90, 30, 10.
            Assert.Equal(new List<float> { 99, 90, 70 }, FirstValues(results.GetHighscores(null, -1, false)));
            Assert.Equal(new List<float> { 90, 70, 50 }, FirstValues(results.GetHighscores(null, -1, true)));
            Assert.Equal(new List<float> { 90, 50, 30 }, FirstValues(results.GetHighscores(null, 0, true)));
            Assert.Equal(new List<float> { 90, 30, 10 }, FirstValues(results.GetHighscores("a", -1, true)));
            // From two days ago on only 70 and 30 remain; the 70 counts although its timestamp was
            // taken before the cutoff's.
            Assert.Equal(new List<float> { 70, 30 }, FirstValues(results.GetHighscores(null, -1, DateTime.Now.AddDays(-2), true)));
            Assert.Equal(0, results.GetHighscoreIndex(null, best, -1, true));
            Assert.True(results.IsOnHighscoreList("a", best, -1, true));
            // A result not in the collection gets -1, though its 95 points would top the list.
            Assert.Equal(-1, results.GetHighscoreIndex(null, Points("a", 95), -1, true));
            Assert.Same(best, results.GetBiggestPlayData("a", true));
            Assert.Equal(10, results.GetSmallestPlayData(null, true)[0]);

            // Too few entries for a highscore list yet.
            FmApplicationConfig.Data.NumGamesBeforeHighscore = 4;
            // a has three successful entries (10, 90, 30) and four in all; with four games
            // required, even the top entry gets no index.
            Assert.Equal(-1, results.GetHighscoreIndex("a", best, -1, true));
            // Restores default config so later tests don't inherit the list size or threshold.
            FmApplicationConfig.Data = new FmApplicationConfig();
        }

        [Fact]
        public void MiddleAndMaxValuesAreGroupedByPeriod()
        {
            CsPlayDataCollectionBase results = Collection(Points("a", 6, 2), Points("a", 12, 2), Points("b", 100, 2),
                Points("a", 40, 1, successful: false), Points("a", 9, 1));

            CsPlayDataCollectionBase middle = results.GetMiddleValues(-1, "a", DateTime.MinValue, EFmResultCollectMode.Days, true);
            // Two days ago (6 + 12) / 2 = 9; one day ago only the successful 9 remains; oldest
            // period first, and b's 100 is filtered out.
            Assert.Equal(new List<float> { 9, 9 }, FirstValues(middle));
            Assert.Equal(2, ((CsPlayDataBase)middle[0]).Counter);
            Assert.Equal(DateTime.Now.AddDays(-2).ToShortDateString(), ((CsPlayDataBase)middle[0]).GetXAxisLabel());

            // A period with one entry gives that entry, and a period's first entry can be its maximum.
            Assert.Equal(new List<float> { 12, 9 }, FirstValues(results.GetMaxValues(-1, "a", DateTime.MinValue, EFmResultCollectMode.Days, true)));
            Assert.Equal(new List<float> { 100 }, FirstValues(Collection(Points("a", 100), Points("a", 5)).GetMaxValues(-1, null, DateTime.MinValue, EFmResultCollectMode.Months, true)));

            // From one day ago on, a's successful maximum is 9 and with failures allowed 40; the
            // two-day-old 6 and 12 are not counted.
            Assert.Equal(9, results.GetMaxValue(DateTime.Now.AddDays(-1), "a", true)[0]);
            Assert.Equal(40, results.GetMaxValue(DateTime.Now.AddDays(-1), "a", false)[0]);
            // From two days ago, 12 leads among successful entries, while the failed 40 from one
            // day ago still counts when allowed.
            Assert.Equal(12, results.GetMaxValueInPeriod(DateTime.Now.AddDays(-2), "a", -1, true)[0]);
            Assert.Equal(40, results.GetMaxValueInPeriod(DateTime.Now.AddDays(-2), "a", -1, false)[0]);
            // 9 either way: (6 + 12) / 2 and (6 + 12 + 9) / 3 are both 9.
            Assert.Equal(9, results.GetMiddleValue(DateTime.Now.AddDays(-2), "a", true)[0]);
            Assert.Equal(0, results.GetMiddleValue(DateTime.Now.AddDays(-5), "a", true).FloatLevel);
        }

        [Fact]
        public void SuccessRatesAndLastLevelRunsAreCounted()
        {
            // Indexes 0 to 3 are a's entries from 3, 2, 1 and 0 days ago, index 1 failed; index 4
            // is b's failed entry today.
            CsPlayDataCollectionBase results = Collection(Points("a", 1, 3), Points("a", 1, 2, successful: false), Points("a", 1, 1), Points("a", 1, 0), Points("b", 1, 0, successful: false));
            // Three of a's four entries succeeded, giving 75; a user without entries gets 0.
            Assert.Equal(75f, results.GetPercentSuccessfulEntries("a"));
            Assert.Equal(0f, results.GetPercentSuccessfulEntries("c"));
            Assert.Equal(5, results.GetNumEntries());
            Assert.Equal(2, results.GetNumEntries(null, TimeSpan.FromDays(0)));
            // a's successful entries from three to one days ago are indexes 0 and 2, so the entry
            // exactly three days old is counted.
            Assert.Equal(2, results.GetNumEntries("a", DateTime.Now.AddDays(-3), DateTime.Now.AddDays(-1), true, -1));
            int successPercent;
            // The percent reported is 100, not the 75 of all a's entries.
            Assert.Same(results[3], results.GetValueForLevelComputing("a", out successPercent));
            Assert.Equal(100, successPercent);

            // Levels, newest first: 3, 2, 2 (one failed), 1, 2.
            CsPlayDataCollectionBase levels = new CsPlayDataCollectionBase();
            foreach (float level in new float[] { 2, 1, 2, 2, 3 })
                levels.Add(new CsPlayResultPoints("a") { FloatLevel = level, Successful = level != 1 });
            ((CsPlayDataBase)levels[2]).Successful = false;
            Assert.Equal(1, levels.GetNumberOfLastLevelResults("a", 2, true));
            Assert.Equal(1, levels.GetNumberOfLastLevelResults(null, 2, false));
            Assert.Equal(0, levels.GetNumberOfLastLevelResults("b", 2, true));
        }

        [Fact]
        public void EntriesAreFoundPerUserAndUsersChanged()
        {
            CsPlayDataBase first = Points("a", 5, 3);
            CsPlayDataBase newest = Points("a", 1, 1);
            // a has 5 (3 days ago), the failed 9 (2) and 1 (1); b has 7 from two days ago.
            CsPlayDataCollectionBase results = Collection(first, Points("b", 7, 2), Points("a", 9, 2, successful: false), newest);
            Assert.Same(newest, results.GetNewestSavedPlayData("a"));
            Assert.Same(first, results.GetFirstSavedPlayData("a"));
            Assert.Same(first, results.GetFirstSuccessfulSavedPlayData("a"));
            Assert.Same(newest, results.GetNewestSuccessfulSavedPlayData(null));
            Assert.Null(results.GetNewestSavedPlayData("c"));
            // A user without entries reports zero; b last played two days ago, and the upper bound
            // leaves room for the test's own run time.
            Assert.Equal(TimeSpan.Zero, results.GetNotPlayedDuration("c"));
            Assert.InRange(results.GetNotPlayedDuration("b"), TimeSpan.FromDays(2), TimeSpan.FromDays(2.1));
            Assert.Equal(9, results.GetBiggestPlayData("a", false)[0]);
            Assert.Equal(1, results.GetSmallestPlayData("a", true)[0]);
            Assert.Null(results.GetBiggestPlayData("c", true));
            Assert.Equal(3, results.GetUserDataCollection("a").Count);

            // Moves b's only entry to c; deleting a afterwards leaves just that entry.
            results.ChangeUserId("b", "c");
            Assert.Single(results.GetUserDataCollection("c"));
            results.DeleteUser("a");
            Assert.Equal("c", ((CsPlayDataBase)Assert.Single(results)).UserID);
        }

        [Fact]
        public void ResultsAreCheckedAddedDividedAndCloned()
        {
            CsPlayDataBase result = Points("a", 6, 1, variation: 2);
            result.FloatLevel = 2.5f;
            Assert.Equal(2, result.Level);
            // Matches level 2, user a, success, variation 2 and a window whose bounds are both one
            // day ago; -1 and null match anything.
            Assert.True(result.Check(2, "a", true, 2, DateTime.Now.AddDays(-1), DateTime.Now.AddDays(-1)));
            Assert.True(result.Check(-1, null, false, -1));
            // Each of these differs in one criterion: level, user, variation, or a start date
            // after the entry's.
            Assert.False(result.Check(1, "a", true, -1));
            Assert.False(result.Check(2, "b", true, -1));
            Assert.False(result.Check(2, "a", true, 3));
            Assert.False(result.Check(2, "a", true, -1, DateTime.Now));
            result.Successful = false;
            Assert.False(result.Check(2, "a", true, -1));

            CsPlayDataBase clone = result.Clone();
            CsPlayDataBase other = new CsPlayDataBase();
            other[2] = 4;
            // other holds 0, 0, 4, so adding extends the clone to 6, 0, 4 and dividing by 2 gives
            // 3, 0, 2; the original keeps its single 6.
            clone.Add(other);
            clone.Div(2);
            Assert.Equal(new List<float> { 3, 0, 2 }, clone.Values);
            Assert.Equal(new List<float> { 6 }, result.Values);
            Assert.Equal(1, Points("a", 2).CompareTo(Points("a", 1, 1)));
            Assert.True(new CsPlayDataBase().CompareTo(Points("a", 1, 1)) > 0);
        }
    }
}
