// Stand-in for LorroMex.Helper.Callback of the maker's helper library, which can't be had.
namespace LorroMex.Helper
{
    /// <summary>
    /// Rückruf ohne Parameter.
    /// </summary>
    public delegate void Callback();
}
