// Stand-in for LorroMex.Helper.IO.FmPath of the maker's helper library, which can't be had.
using System.IO;

namespace LorroMex.Helper.IO
{
    /// <summary>
    /// Pfad-Hilfsfunktionen.
    /// </summary>
    public class FmPath
    {
        /// <summary>
        /// Verbindet zwei Pfadteile; Backslashes werden zum Trennzeichen dieser Plattform.
        /// </summary>
        public static string Combine(string first, string second)
        {
            return Path.Combine(ToPlatform(first), ToPlatform(second));
        }

        private static string ToPlatform(string part)
        {
            return part.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
