using System;
using System.Collections.Generic;
using LorroMex.GameHelper;
using LorroMex.GameHelper.Config;
using LorroMex.GameHelper.Data;


namespace LorroMex.GameHelper
{

    /// <summary>
    /// Verwaltet die Bestenliste s.
    /// </summary>
    public class FmHighscoreViewController
    {
        /// <summary>
        /// Spiel-ID
        /// </summary>
        private int gameId;

        /// <summary>
        /// Anwendungskonfiguration.
        /// </summary>
        private FmApplicationConfig config;

        /// <summary>
        /// aktuelle Variation des Spiels.
        /// </summary>
        private int variation;

        /// <summary>
        /// Zeitpunkt des letzten Neustarts des Spiels.
        /// </summary>
        private DateTime startDate;

        /// <summary>
        /// letzte spiel-Resultat.
        /// </summary>
        private CsPlayResultPoints lastResult;

        /// <summary>
        /// Spiel-ID
        /// </summary>
        public int GameId
        {
            get { return gameId; }
            set { gameId = value; }
        }

        /// <summary>
        /// Anwendungskonfiguration.
        /// </summary>
        public FmApplicationConfig Config
        {
            get { return config; }
            set { config = value; }
        }

        /// <summary>
        /// aktuelle Variation des Spiels.
        /// </summary>
        public int Variation
        {
            get { return variation; }
            set { variation = value; }
        }

        /// <summary>
        /// Zeitpunkt des letzten Neustarts des Spiels.
        /// </summary>
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        /// <summary>
        /// letzte spiel-Resultat.
        /// </summary>
        public CsPlayResultPoints LastResult
        {
            get { return lastResult; }
            set { lastResult = value; }
        }

        /// <summary>
        /// statardkonstruktor.
        /// </summary>
        /// <param name="gameId">Spiel-ID</param>
        /// <param name="config">anwendungskonfiguratuon,</param>
        /// <param name="variation">aktuelle Variation des Spiels.</param>
        /// <param name="startDate">Zeitpunkt des letzten Neustarts des Spiels.</param>
        /// <param name="lastResult">letzte spiel-Resultat.</param>
        public FmHighscoreViewController(int gameId, FmApplicationConfig config, int variation, DateTime startDate, CsPlayResultPoints lastResult)
        {
            this.gameId = gameId;
            this.config = config;
            this.variation = variation;
            this.startDate = startDate;
            this.lastResult = lastResult;
        }
        /// <summary>
        /// ermittelt die daten für die Bestenliste.
        /// </summary>
        /// <returns>daten für die Bestenliste.</returns>
        public List<FmHighscoreEntryViewData> GetData()
        {
           // Uses the stored variation; the overload below takes one chosen by the caller instead.
           return FmCreateHighscoreViewData.Run(gameId, config, variation, startDate, lastResult);
        }

        /// <summary>
        /// ermittelt die daten für die Bestenliste.
        /// </summary>
        /// <param name="variation">variation für die die Bestenliste erstellt werden soll.</param>
        /// <returns>daten für die Bestenliste.</returns>
        public List<FmHighscoreEntryViewData> GetData(FmGameVariation variation)
        {
            // Only the Id of the variation is passed on; the stored variation field is left
            // unchanged.
            return FmCreateHighscoreViewData.Run(gameId, config, variation.Id, startDate, lastResult);
        }
    }
}
