using LorroMex.Helper.IO;

namespace LorroMex.GameHelper
{
    /// <summary>
    /// Verzeichnisse der Anwendung: ein gemeinsames Systemverzeichnis und ein Benutzerverzeichnis.
    /// </summary>
    public class FmAppPath
    {
        /// <summary>
        /// Die Verzeichnisse der laufenden Anwendung; wird vom Programmstart gesetzt.
        /// </summary>
        public static FmAppPath Data
        {
            get { return data; }
            set { data = value; }
        } private static FmAppPath data;

        private string systemDirectory;
        private string userDirectory;

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        /// <param name="systemDirectory">Gemeinsames Systemverzeichnis.</param>
        /// <param name="userDirectory">Verzeichnis der Anwendungsdaten des Benutzers.</param>
        public FmAppPath(string systemDirectory, string userDirectory)
        {
            this.systemDirectory = systemDirectory;
            this.userDirectory = userDirectory;
        }

        /// <summary>
        /// Verzeichnis der Übungsdefinitionen.
        /// </summary>
        public string SystemGameDefinitionPath
        {
            get { return FmPath.Combine(systemDirectory, "GameDefinitions"); }
        }

        /// <summary>
        /// Basisverzeichnis der Übungsdaten.
        /// </summary>
        public string SystemGameDataBasePath
        {
            get { return FmPath.Combine(systemDirectory, "GameData"); }
        }

        /// <summary>
        /// Verzeichnis der Anwendungsdaten.
        /// </summary>
        public string UserApplicationDataPath
        {
            get { return userDirectory; }
        }

        /// <summary>
        /// Verzeichnis der Spielstände eines Anwenders.
        /// </summary>
        public string GetUserStatePath(string userId)
        {
            return FmPath.Combine(FmPath.Combine(userDirectory, userId), "State");
        }

        /// <summary>
        /// Verzeichnis der Spieleinstellungen eines Anwenders.
        /// </summary>
        public string GetUserConfigPath(string userId)
        {
            return FmPath.Combine(FmPath.Combine(userDirectory, userId), "Config");
        }
    }
}
