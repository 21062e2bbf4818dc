/*
 * Runs the library end to end from the console. It sets up the data directories and loads settings
 * and stored data, then selects or creates the user and writes and rereads an exercise definition.
 * It then records four point results with a highscore after each, changes settings through the
 * console window and saves the data.
 */
using System;
using System.IO;
using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;
using LorroMex.GameHelper.Data;

namespace GameHelperExample
{
    /// <summary>
    /// Plays the caller's part: usage: GameHelperExample [directory] [user name].
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // Without an argument the directory is a new random temp folder, so nothing from an
            // earlier run is found.
            string directory = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string userName = args.Length > 1 ? args[1] : "Anna";
            // FmAppPath.Data must be set first, because the next two loads read their paths from
            // it.
            FmAppPath.Data = new FmAppPath(Path.Combine(directory, "System"), Path.Combine(directory, "User"));
            FmApplicationConfig.Load(FmAppPath.Data);
            FmApplicationDataIO.LoadIntoStaticDataMember(FmAppPath.Data);
            // When the name is not matched (false), a new user is created and made current, so
            // CurrentUser is set on both paths.
            if (!FmGlobalUsers.SetCurrentUserFromUsername(userName))
                FmGlobalUsers.CurrentUser = FmGlobalUsers.CreateNewUser(userName);
            Console.WriteLine("Verzeichnis {0}, Benutzer {1}, Start Nr. {2}", directory, FmGlobalUsers.CurrentUser.Name, CsApplicationData.Data.AppCounter);

            // The exercise's definition names this program's own assembly as its plug-in.
            CsGameDefinition definition = new CsGameDefinition
            {
                Id = 1, DisplayName = "Beispielübung", FileSystemBaseName = "Example", ShowHighScore = true,
                AssemblyName = "GameHelperExample.dll",
                GameClassName = typeof(ExampleGameController).FullName, ConfigClassName = typeof(ExampleGameConfig).FullName
            };
            definition.ResultsDescriptions.Add(new FmResultDescription { Index = 0, Name = "Punkte" });
            definition.Serialize(FmAppPath.Data);
            // The definition is written and then read back, so gameDef comes from the definition
            // files the way a real caller would find it.
            CsGameDefinitionCollection.ReadAllDefinitions(FmAppPath.Data);
            CsGameDefinition gameDef = CsGameDefinitionCollection.Find(1);

            FmAppController.Instance = new FmAppController(gameDef.Id);
            // The controller is created from the definition's type rather than with new; the cast
            // holds because ExampleGameController derives from FmGameController.
            FmGameController game = (FmGameController)Activator.CreateInstance(gameDef.GameControllerType);
            game.GameDef = gameDef;
            game.GameView = new ConsoleGameView();

            foreach (int points in new int[] { 40, 70, 55, 90 })
            {
                CsPlayResultPoints result = new CsPlayResultPoints(FmGlobalUsers.CurrentUserId);
                result[0] = points;
                FmPlayDataInsert.InsertEntry(result.UserID, result, gameDef.Id, true);
                Console.WriteLine("Ergebnis: {0} Punkte", points);
                FmHighscore.ShowAutoHighscore(game, -1, result, delegate { Console.WriteLine("(weiter)"); });
            }

            new ExampleConfigWindowController().RequestShowConfigWindow(new ConsoleMaskWindow());
            // This reads the config through FmGameConfig.GetGameConfig directly, bypassing the
            // per-user cache in FmAppController.GetGameConfig.
            FmGameConfig config = FmGameConfig.GetGameConfig(FmAppController.Instance, gameDef.Id, FmGlobalUsers.CurrentUserId);
            Console.WriteLine("Gespeichertes Level-Limit: {0}", config.GetLevelConfig().GetConfiguredLevelLimit());
            FmApplicationDataIO.Save(CsApplicationData.Data, FmAppPath.Data);
        }
    }
}
