// Stand-in for LorroMex.Helper.IFmShowAutoMaskWindow of the maker's helper library, which can't be had.
namespace LorroMex.Helper
{
    /// <summary>
    /// Fenster, das eine Einstellungsmaske anzeigt; vom Aufrufer implementiert.
    /// </summary>
    public interface IFmShowAutoMaskWindow
    {
        /// <summary>
        /// Zeigt die Maske; onOk wird nach Bestätigung mit OK gerufen.
        /// </summary>
        void ShowAutoMaskWindow(bool modal, string title, FmAutoMaskCollection mask, Callback onOk);
    }
}
