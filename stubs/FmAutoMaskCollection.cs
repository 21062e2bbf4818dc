// Stand-in for LorroMex.Helper.FmAutoMaskCollection of the maker's helper library, which can't be had.
using System.Collections.Generic;

namespace LorroMex.Helper
{
    /// <summary>
    /// Die Steuerelemente einer Einstellungsmaske in der Reihenfolge, in der sie hinzugefügt wurden.
    /// </summary>
    public class FmAutoMaskCollection : List<object>
    {
    }
}
