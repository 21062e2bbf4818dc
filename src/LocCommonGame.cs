/*
 * Holds the exercises' display texts as properties that each return a fixed German string, reached
 * through one shared static instance. Feedback messages come in groups of four numbered variants
 * per kind of success.
 */
namespace LorroMex.GameHelper
{
    /// <summary>
    /// Übersetzte Texte der Übungen.
    /// </summary>
    public class LocCommonGame
    {
        /// <summary>
        /// Callers reach the texts through this one field; assigning another instance changes what
        /// every later reader gets.
        /// </summary>
        public static LocCommonGame Translated = new LocCommonGame();

        /// <summary>
        /// Texts for the highscore user filter checkbox and the level-limit setting.
        /// </summary>
        public string HighscoreUserFilterTitle { get { return "Bestenliste einschränken"; } }
        public string HighscoreUserFilterDescription { get { return "In der Bestenliste nur die eigenen Ergebnisse zeigen"; } }
        public string SettingsLimitLevel { get { return "Höchstes Level"; } }

        /// <summary>
        /// Variants for a result better than any stored for all users.
        /// </summary>
        public string SuccessAbsoluteRecord1 { get { return "Kompliment! Das ist das beste Ergebnis aller Zeiten!"; } }
        public string SuccessAbsoluteRecord2 { get { return "Spitze! Niemand war bisher besser!"; } }
        public string SuccessAbsoluteRecord3 { get { return "Ein neuer Rekord für alle!"; } }
        public string SuccessAbsoluteRecord4 { get { return "Großartig! Platz eins der Bestenliste!"; } }

        /// <summary>
        /// Where these address the user, they use the formal Sie form; nothing here reads
        /// CsUser.AnredeMitDu.
        /// </summary>
        public string SuccessPersonalRecord1 { get { return "Das ist Ihr bestes Ergebnis!"; } }
        public string SuccessPersonalRecord2 { get { return "Ein neuer persönlicher Rekord!"; } }
        public string SuccessPersonalRecord3 { get { return "So gut waren Sie noch nie!"; } }
        public string SuccessPersonalRecord4 { get { return "Persönliche Bestleistung!"; } }

        /// <summary>
        /// Same message kind as the personal record, limited to the current month.
        /// </summary>
        public string SuccessPersonalMonthlyRecord1 { get { return "Ihr bestes Ergebnis in diesem Monat!"; } }
        public string SuccessPersonalMonthlyRecord2 { get { return "Ein neuer Monatsrekord!"; } }
        public string SuccessPersonalMonthlyRecord3 { get { return "So gut waren Sie den ganzen Monat nicht!"; } }
        public string SuccessPersonalMonthlyRecord4 { get { return "Bestleistung des Monats!"; } }

        /// <summary>
        /// Weekly variant of the personal record messages.
        /// </summary>
        public string SuccessPersonalWeeklyRecord1 { get { return "Ihr bestes Ergebnis in dieser Woche!"; } }
        public string SuccessPersonalWeeklyRecord2 { get { return "Ein neuer Wochenrekord!"; } }
        public string SuccessPersonalWeeklyRecord3 { get { return "So gut waren Sie die ganze Woche nicht!"; } }
        public string SuccessPersonalWeeklyRecord4 { get { return "Bestleistung der Woche!"; } }

        /// <summary>
        /// Daily variant; each period group keeps the same four-variant numbering, so they line up
        /// by suffix.
        /// </summary>
        public string SuccessPersonalDailyRecord1 { get { return "Ihr bestes Ergebnis heute!"; } }
        public string SuccessPersonalDailyRecord2 { get { return "Ein neuer Tagesrekord!"; } }
        public string SuccessPersonalDailyRecord3 { get { return "So gut waren Sie heute noch nicht!"; } }
        public string SuccessPersonalDailyRecord4 { get { return "Bestleistung des Tages!"; } }

        /// <summary>
        /// Praise for a good first run, the kind of result judged by IsGoodResultForFirstRun.
        /// </summary>
        public string SuccessGoodStart1 { get { return "Ein guter Anfang!"; } }
        public string SuccessGoodStart2 { get { return "Gut gemacht für den ersten Durchgang!"; } }
        public string SuccessGoodStart3 { get { return "Ein gelungener Start!"; } }
        public string SuccessGoodStart4 { get { return "Schon beim ersten Mal gut!"; } }
    }
}
