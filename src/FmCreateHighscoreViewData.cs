using System;
using System.Collections.Generic;
using LorroMex.GameHelper.Config;
using LorroMex.GameHelper.Data;

namespace LorroMex.GameHelper
{
    /// <summary>
    /// Erstellt die Zeilen der Bestenliste.
    /// </summary>
    public class FmCreateHighscoreViewData
    {
        /// <summary>
        /// Liefert die Zeilen von FmHighscore.GetHighscoreData in der Reihenfolge der Plätze.
        /// </summary>
        /// <param name="lastResult">Das gerade gespielte Ergebnis; seine Zeile wird markiert.</param>
        public static List<FmHighscoreEntryViewData> Run(int gameId, FmApplicationConfig config, int variation, DateTime startDate, CsPlayResultPoints lastResult)
        {
            List<FmResultDescription> descriptions = CsGameDefinitionCollection.Find(gameId).GetResultDescriptionsForHighscorelist();
            List<FmHighscoreEntryViewData> rows = new List<FmHighscoreEntryViewData>();
            foreach (CsPlayDataBase entry in FmHighscore.GetHighscoreData(gameId, config, variation, startDate))
            {
                FmHighscoreEntryViewData row = new FmHighscoreEntryViewData();
                row.Rank = rows.Count + 1;
                // GetUser hides the names of other users when HideOtherUsers is set.
                row.UserName = FmGlobalUsers.GetUser(entry.UserID);
                row.Date = entry.Date;
                foreach (FmResultDescription description in descriptions)
                {
                    row.Values.Add(description.GetFormattedValue(entry.GetStatisticValue(description.Index)));
                }
                row.IsLastResult = (entry == lastResult);
                rows.Add(row);
            }
            return rows;
        }
    }
}
