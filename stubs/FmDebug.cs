// Stand-in for LorroMex.Helper.FmDebug of the maker's helper library, which can't be had.
namespace LorroMex.Helper
{
    /// <summary>
    /// Debug-Ausgaben auf die Standardfehlerausgabe.
    /// </summary>
    public class FmDebug
    {
        public static void LogMethod(bool condition, string text)
        {
            if (condition)
                Log(text);
        }

        public static void Log(string text)
        {
            System.Console.Error.WriteLine(text);
        }
    }
}
