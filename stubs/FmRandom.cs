// Stand-in for LorroMex.Helper.FmRandom of the maker's helper library, which can't be had.
namespace LorroMex.Helper
{
    /// <summary>
    /// Zufallszahlen für die ganze Anwendung.
    /// </summary>
    public class FmRandom
    {
        private static System.Random random = new System.Random();

        /// <summary>
        /// Zufallszahl von min bis ausschließlich max.
        /// </summary>
        public static int Next(int min, int max)
        {
            return random.Next(min, max);
        }

        /// <summary>
        /// Eine der Auswahlen per Zufall.
        /// </summary>
        public static T GetRandom<T>(params T[] choices)
        {
            return choices[Next(0, choices.Length)];
        }
    }
}
