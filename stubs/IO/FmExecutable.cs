// Stand-in for LorroMex.Helper.IO.FmExecutable of the maker's helper library, which can't be had.
namespace LorroMex.Helper.IO
{
    /// <summary>
    /// Angaben zum laufenden Programm.
    /// </summary>
    public class FmExecutable
    {
        /// <summary>
        /// Verzeichnis des laufenden Programms.
        /// </summary>
        public static string Directory
        {
            get { return System.AppContext.BaseDirectory; }
        }
    }
}
