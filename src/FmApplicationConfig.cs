using System.IO;
using LorroMex.Helper.IO;
using LorroMex.Helper.Serialisation;

namespace LorroMex.GameHelper
{
    /// <summary>
    /// Einstellungen der Anwendung.
    /// </summary>
    public class FmApplicationConfig
    {
        /// <summary>
        /// Die Einstellungen der laufenden Anwendung; Vorgabewerte, bis sie geladen oder gesetzt werden.
        /// </summary>
        public static FmApplicationConfig Data
        {
            get { return data; }
            set { data = value; }
        } private static FmApplicationConfig data = new FmApplicationConfig();

        /// <summary>
        /// Spieleinstellungen je Benutzer statt gemeinsam speichern.
        /// </summary>
        public bool SaveUserSettingsInConfigFile
        {
            get { return saveUserSettingsInConfigFile; }
            set { saveUserSettingsInConfigFile = value; }
        } private bool saveUserSettingsInConfigFile;

        /// <summary>
        /// Anzahl der Einträge der Bestenliste.
        /// </summary>
        public int HighscoreListSize
        {
            get { return highscoreListSize; }
            set { highscoreListSize = value; }
        } private int highscoreListSize = 10;

        /// <summary>
        /// Anzahl der Übungen, bevor eine Bestenliste gezeigt wird.
        /// </summary>
        public int NumGamesBeforeHighscore
        {
            get { return numGamesBeforeHighscore; }
            set { numGamesBeforeHighscore = value; }
        } private int numGamesBeforeHighscore = 3;

        /// <summary>
        /// Namen anderer Benutzer verbergen.
        /// </summary>
        public bool HideOtherUsers
        {
            get { return hideOtherUsers; }
            set { hideOtherUsers = value; }
        } private bool hideOtherUsers;

        /// <summary>
        /// Bestenliste nur für den aktuellen Benutzer.
        /// </summary>
        public bool ShowHighscoreForCurrentUser
        {
            get { return showHighscoreForCurrentUser; }
            set { showHighscoreForCurrentUser = value; }
        } private bool showHighscoreForCurrentUser;

        /// <summary>
        /// Bestenliste nach einem Ergebnis automatisch zeigen.
        /// </summary>
        public bool ShowAutomaticHighscore
        {
            get { return showAutomaticHighscore; }
            set { showAutomaticHighscore = value; }
        } private bool showAutomaticHighscore = true;

        /// <summary>
        /// Geräusche abspielen.
        /// </summary>
        public bool PlaySounds
        {
            get { return playSounds; }
            set { playSounds = value; }
        } private bool playSounds = true;

        /// <summary>
        /// Speichert die Einstellungen im Anwendungsdatenverzeichnis.
        /// </summary>
        public void Save(FmAppPath fmPath)
        {
            FmXmlSerializer.Serialize(GetPath(fmPath), this);
        }

        /// <summary>
        /// Lädt die Einstellungen nach Data; ohne Datei gelten die Vorgabewerte.
        /// </summary>
        public static void Load(FmAppPath fmPath)
        {
            string path = GetPath(fmPath);
            if (File.Exists(path))
                Data = (FmApplicationConfig)FmXmlSerializer.Deserialize(path, typeof(FmApplicationConfig));
            else
                Data = new FmApplicationConfig();
        }

        private static string GetPath(FmAppPath fmPath)
        {
            return FmPath.Combine(fmPath.UserApplicationDataPath, "ApplicationConfig.xml");
        }
    }
}
