using System.Collections.Generic;

namespace LorroMex.GameHelper
{
    /// <summary>
    /// Controller der laufenden Übung.
    /// </summary>
    public class FmAppController : IFmAppDef
    {
        /// <summary>
        /// Controller der laufenden Übung; wird beim Start der Übung gesetzt.
        /// </summary>
        public static FmAppController Instance
        {
            get { return instance; }
            set { instance = value; }
        } private static FmAppController instance;

        private int gameId;

        /// <summary>
        /// Geladene Spielkonfiguration je Benutzer.
        /// </summary>
        private Dictionary<string, FmGameConfig> gameConfigs = new Dictionary<string, FmGameConfig>();

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        /// <param name="gameId">Spiel-ID der Übung.</param>
        public FmAppController(int gameId)
        {
            this.gameId = gameId;
        }

        /// <summary>
        /// Liefert die Spielkonfiguration des Benutzers; sie wird einmal geladen, danach immer
        /// dasselbe Objekt, damit Einstellungsfenster und Steuerelemente dieselbe Konfiguration
        /// bearbeiten und speichern.
        /// </summary>
        public FmGameConfig GetGameConfig(string userId)
        {
            if (!gameConfigs.ContainsKey(userId))
                gameConfigs.Add(userId, FmGameConfig.GetGameConfig(this, gameId, userId));
            return gameConfigs[userId];
        }
    }
}
