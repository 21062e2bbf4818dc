/*
 * Builds the shared fixture the tests use: a temporary folder tree under Root, two game
 * definitions written there and read into the global definition registry, and helpers for users,
 * save paths and point results. The static constructor does the file and registry work once, the
 * first time any TestEnvironment member is used. Reset then gives a test fresh config, data and
 * users. The controller, config and view classes let the game definition and other tests hook into
 * the library and record what it asks of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LorroMex.GameHelper.Config;
using LorroMex.GameHelper.Data;
using LorroMex.Helper;
using Xunit;

// The library keeps process-wide state (registry, application data, config).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorroMex.GameHelper.Tests
{
    /// <summary>
    /// Points FmAppPath at a temporary folder, writes the test exercises' definitions there and
    /// reads them into the process-wide registry once.
    /// </summary>
    public static class TestEnvironment
    {
        public const int PointsGameId = 9001;
        public const int SecondGameId = 9002;

        /// <summary>
        /// A GUID per run keeps separate runs from sharing or overwriting each other's files.
        /// </summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "GameHelperTests_" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The class names come from typeof(...).FullName, so they follow the test classes below;
        /// two variations, ids 0 and 1, and result descriptions with indexes 0 to 2.
        /// </summary>
        public static readonly CsGameDefinition PointsGame = new CsGameDefinition
        {
            Id = PointsGameId, DisplayName = "Punktespiel", FileSystemBaseName = "PointsGame", ShowHighScore = true,
            MayAllVariationsBeShownTogether = false,
            AssemblyName = "LorroMex.GameHelper.Tests.dll",
            GameClassName = typeof(TestGameController).FullName, ConfigClassName = typeof(TestGameConfig).FullName,
            KognitiveLeistungen = new List<EsKognitiveLeistungen> { EsKognitiveLeistungen.Rechnen, EsKognitiveLeistungen.Logik },
            Variations = new List<FmGameVariation> { new FmGameVariation { Id = 0, Name = "Leicht" }, new FmGameVariation { Id = 1, Name = "Schwer" } },
            ResultsDescriptions = new List<FmResultDescription>
            {
                new FmResultDescription { Index = 0, Name = "Punkte" },
                new FmResultDescription { Index = 1, Name = "Fehler", ShowInAggregation = false },
                new FmResultDescription { Index = 2, Name = "Zeit", Format = "0.0", ShowInHighscore = true }
            }
        };

        /// <summary>
        /// One variation, id 3, and ShowSuccessRate set instead of ShowHighScore.
        /// </summary>
        public static readonly CsGameDefinition SecondGame = new CsGameDefinition
        {
            Id = SecondGameId, DisplayName = "Zweitspiel", FileSystemBaseName = "SecondGame", ShowSuccessRate = true,
            KognitiveLeistungen = new List<EsKognitiveLeistungen> { EsKognitiveLeistungen.Logik, EsKognitiveLeistungen.Vigilanz },
            Variations = new List<FmGameVariation> { new FmGameVariation { Id = 3, Name = "Bunt" } }
        };

        /// <summary>
        /// Field initialisers, Root included, run before this body; FmAppPath.Data must be set
        /// first because both Serialize calls write under it and ReadAllDefinitions reads back from
        /// there.
        /// </summary>
        static TestEnvironment()
        {
            FmAppPath.Data = new FmAppPath(Path.Combine(Root, "System"), Path.Combine(Root, "User"));
            PointsGame.Serialize(FmAppPath.Data);
            SecondGame.Serialize(FmAppPath.Data);
            CsGameDefinitionCollection.ReadAllDefinitions(FmAppPath.Data);
        }

        /// <summary>
        /// Fresh settings and application data: two users (current: "Anna") and no results.
        /// </summary>
        public static void Reset()
        {
            // Users are created inside the fresh application data, and Anna can only become
            // current by name once she exists.
            FmApplicationConfig.Data = new FmApplicationConfig();
            CsApplicationData.Data = CsApplicationData.CreateInitializedApplicationData();
            FmGlobalUsers.CreateNewUser("Anna");
            FmGlobalUsers.CreateNewUser("Bert");
            FmGlobalUsers.SetCurrentUserFromUsername("Anna");
        }

        public static FmAppPath NewAppPath()
        {
            // Each call picks a new random folder under Root, so saves from different tests never
            // meet.
            string root = Path.Combine(Root, Path.GetRandomFileName());
            return new FmAppPath(Path.Combine(root, "System"), Path.Combine(root, "User"));
        }

        public static string UserId(string name)
        {
            return FmGlobalUsers.GetUserObjectFromName(name).Id;
        }

        public static CsPlayResultPoints Points(string userId, float points, int daysAgo = 0, int variation = 0, bool successful = true)
        {
            // Sets only value 0; Date is now minus daysAgo days, so entries built in one test are
            // ordered by age.
            CsPlayResultPoints result = new CsPlayResultPoints(userId);
            result[0] = points;
            result.Date = DateTime.Now.AddDays(-daysAgo);
            result.Variation = variation;
            result.Successful = successful;
            return result;
        }
    }

    public class TestGameController : FmGameController
    {
        /// <summary>
        /// GoodFirstRun is the answer IsGoodResultForFirstRun gives; FirstRunAsked counts its calls
        /// so a test can check whether it was asked.
        /// </summary>
        public bool GoodFirstRun;
        public int FirstRunAsked;

        public override bool IsGoodResultForFirstRun(CsPlayDataBase result, int variationId)
        {
            FirstRunAsked++;
            return GoodFirstRun;
        }
    }

    public class TestGameConfig : FmGameConfig
    {
        /// <summary>
        /// Passes the fixed name PointsGame, the same as PointsGame's FileSystemBaseName.
        /// </summary>
        public TestGameConfig(string userId, string commonDirectory, string userDirectory)
            : base("PointsGame", userId, commonDirectory, userDirectory)
        {
        }
    }

    public class TestGameView : IFmGameView
    {
        /// <summary>
        /// Both lists grow together, so one index gives one call's type and text.
        /// </summary>
        public List<EFmFeedbackType> FeedbackTypes = new List<EFmFeedbackType>();
        public List<string> FeedbackTexts = new List<string>();
        public FmHighscoreViewController Highscore;
        public Callback OnClose;

        /// <summary>
        /// Stores the view and callback without calling it; a test invokes OnClose itself to close
        /// the highscore view.
        /// </summary>
        public void ShowHighscore(FmHighscoreViewController view, Callback onClose)
        {
            Highscore = view;
            OnClose = onClose;
        }

        public void ShowTextFeedback(EFmFeedbackType type, string text)
        {
            FeedbackTypes.Add(type);
            FeedbackTexts.Add(text);
        }
    }
}
