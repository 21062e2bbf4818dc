/*
 * Checks the game-definition registry and what hangs off a definition: registry queries, plugin
 * type loading and its error messages, the paths derived for a game, skill names, variation lists
 * and how result descriptions format a points result. The tests read the two games held under
 * TestEnvironment's ids, the points game and a second one, through CsGameDefinitionCollection.
 * EmptyRegistryThrows is the exception: it loads a separate copy of the library so that it sees a
 * registry that has never been filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using LorroMex.GameHelper.Config;
using LorroMex.GameHelper.Data;
using Xunit;

namespace LorroMex.GameHelper.Tests
{
    public class DefinitionTests
    {
        private static CsGameDefinition PointsGame
        {
            get { return CsGameDefinitionCollection.Find(TestEnvironment.PointsGame.Id); }
        }

        [Fact]
        public void DefinitionsAreWrittenReadAndQueried()
        {
            // The points game's definition file is expected on disk at the path FmGamePath
            // derives, System/GameDefinitions/PointsGame.fmdef, as GamePathsLieBelowTheAppPaths
            // spells out.
            Assert.True(File.Exists(FmGamePath.GetPluginDefinitionFilePath(TestEnvironment.PointsGame, FmAppPath.Data)));
            Assert.Equal(2, CsGameDefinitionCollection.Count);
            Assert.Equal(2, CsGameDefinitionCollection.GameDefinitions.Count);
            Assert.Equal("Punktespiel", CsGameDefinitionCollection.Get_GameTitle(TestEnvironment.PointsGameId));
            // Id 1 belongs to neither game, and the title lookup is expected to give an empty
            // string instead of throwing.
            Assert.Equal(string.Empty, CsGameDefinitionCollection.Get_GameTitle(1));
            Assert.True(CsGameDefinitionCollection.Get_ShowHighscore(TestEnvironment.PointsGameId));
            Assert.False(CsGameDefinitionCollection.Get_ShowHighscore(TestEnvironment.SecondGameId));
            Assert.True(CsGameDefinitionCollection.Get_ShowSuccess(TestEnvironment.SecondGameId));
            Assert.False(CsGameDefinitionCollection.Get_ComputeMaxValue(TestEnvironment.PointsGameId));
            Assert.True(CsGameDefinitionCollection.Get_UseOnlySuccessfulEntriesForStatistic(TestEnvironment.PointsGameId));
            Assert.Equal("Schwer", PointsGame.Variations[1].Name);
            // Result index 2, the time, carries the format "0.0", which later yields "Zeit: 12.5"
            // and "Zeit: 0.0".
            Assert.Equal("0.0", PointsGame.GetResultDescription(2).Format);
            // GetRandom may pick either game, so both ids are accepted.
            Assert.Contains(CsGameDefinitionCollection.GetRandom().Id, new[] { TestEnvironment.PointsGameId, TestEnvironment.SecondGameId });

            List<EsKognitiveLeistungen> all = CsGameDefinitionCollection.GetAllKognitiveLeistungen();
            // There are three distinct skills over both games. The points game names two, Rechnen
            // and Logik, and does not support Vigilanz, so Vigilanz comes from the second game.
            Assert.Equal(3, all.Count);
            Assert.Contains(EsKognitiveLeistungen.Vigilanz, all);
        }

        [Fact]
        public void EmptyRegistryThrows()
        {
            // A fresh copy of the library has its own, still empty registry.
            AssemblyLoadContext context = new AssemblyLoadContext("fresh", true);
            // The library is loaded again by path into a collectible context, which gives it
            // separate static state with an unread registry.
            Assembly fresh = context.LoadFromAssemblyPath(typeof(CsGameDefinitionCollection).Assembly.Location);
            // The type is fetched by name from the new copy, because typeof would give the already
            // loaded copy with its filled registry.
            PropertyInfo count = fresh.GetType(typeof(CsGameDefinitionCollection).FullName).GetProperty("Count");
            // Reflection wraps the exception thrown by the getter in TargetInvocationException, so
            // the message is checked on InnerException.
            TargetInvocationException ex = Assert.Throws<TargetInvocationException>(() => count.GetValue(null));
            Assert.Contains("ohne sie vorher einzulesen", ex.InnerException.Message);
            // Unload is allowed only because the context was created as collectible.
            context.Unload();
        }

        [Fact]
        public void PluginTypesAreLoadedFromTheAssemblyNextToTheProgram()
        {
            // FullName is compared rather than Type, so the check holds even when the plugin
            // assembly next to the program is loaded apart from the test's own copy of these
            // types.
            Assert.Equal(typeof(TestGameController).FullName, PointsGame.GameControllerType.FullName);
            Assert.Equal(typeof(TestGameConfig).FullName, PointsGame.GameConfigType.FullName);

            // xUnit's Assert.Throws matches the exact type, so each of these failures has to be a
            // plain Exception, not a subclass.
            Assert.Contains("existiert nicht", Assert.Throws<Exception>(() =>
                new CsGameDefinition { AssemblyName = "Missing.dll", GameClassName = "A.B" }.GameControllerType).Message);
            // Missing.dll is named here too, yet the class-name message is expected, so the class
            // name is checked before the assembly file.
            Assert.Contains("Kein Klassenname", Assert.Throws<Exception>(() =>
                new CsGameDefinition { AssemblyName = "Missing.dll" }.GameControllerType).Message);
            // A config class name is not enough while HasConfiguration is false, and the message
            // names that flag.
            Assert.Contains("HasConfiguration", Assert.Throws<Exception>(() =>
                new CsGameDefinition { HasConfiguration = false, ConfigClassName = "A.B" }.GameConfigType).Message);
            // With the real plugin assembly the file check passes, and only the unknown type name
            // fails.
            Assert.Contains("nicht gefunden", Assert.Throws<Exception>(() =>
                new CsGameDefinition { AssemblyName = PointsGame.AssemblyName, GameClassName = "No.Such.Type" }.GameControllerType).Message);
        }

        [Fact]
        public void GamePathsLieBelowTheAppPaths()
        {
            string data = Path.Combine(TestEnvironment.Root, "System", "GameData", "PointsGame");
            Assert.Equal(Path.Combine(data, "Doku", "Doku.htm"), FmGamePath.GetDokuFile(PointsGame, FmAppPath.Data));
            Assert.Equal(Path.Combine(data, "Speech", "SpeechCol.sclx3"), FmGamePath.SpeechCollectionFile(PointsGame, FmAppPath.Data));
            Assert.Equal(Path.Combine(TestEnvironment.Root, "System", "GameDefinitions", "PointsGame.fmdef"),
                FmGamePath.GetPluginDefinitionFilePath(PointsGame, FmAppPath.Data));
            // User state for a game is a per-game subfolder of the user's state path, and the next
            // line shows that this path differs between users.
            Assert.Equal(Path.Combine(FmAppPath.Data.GetUserStatePath("u1"), "PointsGame"),
                FmGamePath.GetUserStateDirectory(PointsGame, FmAppPath.Data, "u1"));
            Assert.NotEqual(FmAppPath.Data.GetUserStatePath("u1"), FmAppPath.Data.GetUserStatePath("u2"));
        }

        [Fact]
        public void SkillsAreNamedAndChecked()
        {
            // A skill can map to a broader name: Planungsaufgaben gives "Exekutiv Funktionen".
            Assert.Equal("Exekutiv Funktionen", CsKognitiveLeistung.MapName(EsKognitiveLeistungen.Planungsaufgaben));
            // A value outside the enum gives "unbekannt" instead of an exception.
            Assert.Equal("unbekannt", CsKognitiveLeistung.MapName((EsKognitiveLeistungen)99));
            Assert.Equal(24, CsKognitiveLeistung.GetAll().Count);
            // The skill names are joined with a newline and no trailing one.
            Assert.Equal("Rechnen\nLogisches Denken", PointsGame.KognitiveLeistungenString);
            Assert.True(PointsGame.SupportsAllKognitiveLeistungen(new List<EsKognitiveLeistungen> { EsKognitiveLeistungen.Logik }));
            // Support means every listed skill is supported: the subset passes, and adding the
            // unsupported Vigilanz fails.
            Assert.False(PointsGame.SupportsAllKognitiveLeistungen(new List<EsKognitiveLeistungen> { EsKognitiveLeistungen.Logik, EsKognitiveLeistungen.Vigilanz }));
        }

        [Fact]
        public void VariationsAreListedAndFound()
        {
            CsGameDefinition second = CsGameDefinitionCollection.Find(TestEnvironment.SecondGameId);
            // With all variations allowed, the second game's list puts "Alle Varianten" before its
            // own variation; without that only "Bunt" remains.
            Assert.Equal(new List<string> { "Alle Varianten", "Bunt" }, new FmGameVariationList(second, true).GetNames());
            Assert.Equal(new List<string> { "Bunt" }, new FmGameVariationList(second, false).GetNames());
            // The points game does not allow all variations together.
            FmGameVariationList list = new FmGameVariationList(PointsGame, true);
            // Asking for the all-variations entry has no effect for a game that does not allow it.
            Assert.Equal(new List<string> { "Leicht", "Schwer" }, list.GetNames());
            Assert.Equal("Schwer", list.GetVariationFromId(1).Name);
            Assert.Equal(0, list.GetVariationFromName("Leicht").Id);
            // Name lookup is case-sensitive, so "leicht" finds nothing.
            Assert.Null(list.GetVariationFromName("leicht"));

            Assert.Equal("Schwer", PointsGame.GetVariation(1).Name);
            // An unknown variation id gives null.
            Assert.Null(PointsGame.GetVariation(7));
            Assert.True(second.HasVariations);
            Assert.Equal(1, PointsGame.GetVariationIdForHighscore(1));
            // The points game keeps the given variation id for the highscore, while the second
            // game maps even id 3 to AllVariationsId.
            Assert.Equal(FmGameVariation.AllVariationsId, second.GetVariationIdForHighscore(3));
        }

        [Fact]
        public void ResultDescriptionsFormatResults()
        {
            // For the points game only indexes 0 and 2, the points and the time, are flagged for
            // the highscore list.
            Assert.Equal(new[] { 0, 2 }, PointsGame.GetResultDescriptionsForHighscorelist().ConvertAll(d => d.Index));
            CsGameDefinition noneFlagged = new CsGameDefinition();
            noneFlagged.ResultsDescriptions.Add(new FmResultDescription { Index = 4 });
            noneFlagged.ResultsDescriptions.Add(new FmResultDescription { Index = 3 });
            // With nothing flagged, exactly one description is expected back, the one with index
            // 4. GetMaxResultIndex gives 4, the larger of 4 and 3.
            Assert.Equal(4, Assert.Single(noneFlagged.GetResultDescriptionsForHighscorelist()).Index);
            Assert.Equal(4, noneFlagged.GetMaxResultIndex());

            // Variation 1 is Schwer, which appears as its own line below the values.
            CsPlayResultPoints result = TestEnvironment.Points("u", 120, variation: 1);
            result[2] = 12.5f;
            result.Remarks = "gut";
            // The first line is the date header, expected to end in "Uhr (+)"; the remaining lines
            // are the values, the variation name and the remark.
            string[] lines = result.ToString(PointsGame, false).Split('\n');
            Assert.EndsWith("Uhr (+)", lines[0]);
            // The zero error count is hidden.
            Assert.Equal(new[] { "Punkte: 120", "Zeit: 12.5", "Schwer", "gut" }, lines[1..]);

            result[1] = 2;
            result.Counter = 3;
            // In the summary form the counter line "3 Übungen" leads, and the header, variation
            // and remark are dropped. Index 1 stays out even at 2, leaving only indexes 0 and 2.
            Assert.Equal("3 Übungen\nPunkte: 120\nZeit: 12.5", result.ToString(PointsGame, true));
            // ToString(int) formats one result value alone, without its label.
            Assert.Equal("2", result.ToString(1));

            result.FloatLevel = 2.36f;
            // FloatLevel 2.36 is shown with one decimal, as 2.4.
            Assert.Equal("2.4", result.GetLevelPercentText());
            result.LevelPercent = 87.6f;
            // Once LevelPercent is set the text becomes a rounded percentage, 87.6 giving 88%,
            // even though FloatLevel is still 2.36.
            Assert.Equal("88%", result.GetLevelPercentText());
            result.Date = new DateTime(2026, 12, 10, 15, 0, 0);
            result.Mode = EFmResultCollectMode.Hours;
            // In hour mode the label is the hour of the day followed by Uhr.
            Assert.Equal("15 Uhr", result.GetXAxisLabel());
            result.Mode = EFmResultCollectMode.Weeks;
            // In week mode the label is the short date of the Sunday on or before the result's
            // day. The day set here is a Thursday, so the label is the Sunday four days earlier.
            Assert.Equal(new DateTime(2026, 12, 6).ToShortDateString(), result.GetXAxisLabel());
        }
    }
}
