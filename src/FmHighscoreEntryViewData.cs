using System;
using System.Collections.Generic;

namespace LorroMex.GameHelper
{
    /// <summary>
    /// Eine Zeile der Bestenliste.
    /// </summary>
    public class FmHighscoreEntryViewData
    {
        /// <summary>
        /// Platz in der Bestenliste, 1 für den besten.
        /// </summary>
        public int Rank
        {
            get { return rank; }
            set { rank = value; }
        } private int rank;

        /// <summary>
        /// Anzeigename des Benutzers.
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        } private string userName;

        /// <summary>
        /// Datum des Ergebnisses.
        /// </summary>
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        } private DateTime date;

        /// <summary>
        /// Die Werte des Ergebnisses als Anzeigezeilen.
        /// </summary>
        public List<string> Values
        {
            get { return values; }
            set { values = value; }
        } private List<string> values = new List<string>();

        /// <summary>
        /// Gibt an, ob dies das gerade gespielte Ergebnis ist.
        /// </summary>
        public bool IsLastResult
        {
            get { return isLastResult; }
            set { isLastResult = value; }
        } private bool isLastResult;
    }
}
