// Stand-in for LorroMex.Helper.FmAutoMaskSeparator of the maker's helper library, which can't be had.
namespace LorroMex.Helper
{
    /// <summary>
    /// Trennlinie in einer Einstellungsmaske.
    /// </summary>
    public class FmAutoMaskSeparator
    {
    }
}
