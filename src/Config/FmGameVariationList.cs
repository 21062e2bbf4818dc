using System.Collections.Generic;

namespace LorroMex.GameHelper.Config
{

    /// <summary>
    /// Bietett Methoden für die Bearbeitung von Spielvarianten.
    /// </summary>
    public class FmGameVariationList
    {
        /// <summary>
        /// Liste mit den Spielvarianten.
        /// </summary>
        private List<FmGameVariation> variations;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="gameDef">Spieldefinition</param>
        /// <param name="showAllVariationsEntryIfPossible">Eintrag für "alle Variationen" ggf. hinzufügen.</param>
        public FmGameVariationList(CsGameDefinition gameDef, bool showAllVariationsEntryIfPossible)
        {

            // Die spielespezifischen Variationen in die allgemeine Liste kopieren. (weil manchmal nicht alle Variationen }
            // angezeigt werden sollen aber die spiele auf die gesamte Liste zugreifen.
            variations = new List<FmGameVariation>(gameDef.Variations);

            // da diese Funktion ein auswaahnmenue hinzufüngt flag duch aufruf überprüfen
            if (showAllVariationsEntryIfPossible && (gameDef.MayAllVariationsBeShownTogether))
            {
                // The "all variations" entry goes first, so positions in this list no longer match
                // those in gameDef.Variations; look entries up by id or name instead.
                variations.Insert(0, FmGameVariation.AllVariationEntry);
            }
        }
        /// <summary>
        /// Liefert die Namen der Spielvariationen.
        /// </summary>
        /// <returns>Liste mit den Namen der Spielvariationen.</returns>
        public List<string> GetNames()
        {
            List<string> names = new List<string>();

            foreach (FmGameVariation v in variations)
            {
                // Names come from ToString, so GetVariationFromName matches against Name, which
                // may differ from the displayed text.
                names.Add(v.ToString());
            }
            return names;
        }

        /// <summary>
        /// Liest anhand der ID ein Spielvariation aus der entsprechenden Variationen
        /// des Spieldefinition.
        /// </summary>
        /// <param name="id">Variation-ID</param>
        /// <returns>FmGameVariation</returns>
        public FmGameVariation GetVariationFromId(int id)
        {
            if ((variations == null) || (variations.Count == 0)) return null;

            foreach (FmGameVariation variation in variations)
            {
                if (variation.Id == id) return variation;
            }
            return null;
        }

        /// <summary>
        /// Liest anhand des Namens ein Spielvariation aus den entsprechenden Variationen
        /// des Spieldefinition.
        /// </summary>
        /// <param name="name">Variation-Name</param>
        /// <returns>FmGameVariation</returns>
        public FmGameVariation GetVariationFromName(string name)
        {
            if ((variations == null) || (variations.Count == 0)) return null;

            foreach (FmGameVariation variation in variations)
            {
                // The name comparison is exact and case-sensitive, unlike the user lookup by name.
                if (variation.Name == name) return variation;
            }
            return null;
        }
    }
}
