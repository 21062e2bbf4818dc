// Stand-in for LorroMex.Helper.FmLogging of the maker's helper library, which can't be had.
namespace LorroMex.Helper
{
    /// <summary>
    /// Protokoll auf die Standardfehlerausgabe.
    /// </summary>
    public class FmLogging
    {
        public static void Write(string text)
        {
            System.Console.Error.WriteLine(text);
        }

        public static void WriteLine(string format, params object[] args)
        {
            System.Console.Error.WriteLine(format, args);
        }
    }
}
