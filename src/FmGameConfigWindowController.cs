using LorroMex.Helper;
using LorroMex.GameHelper.Data;

namespace LorroMex.GameHelper
{
    /// <summary>
    /// Verwartet das Spielkonfigurationsfenster.
    /// </summary>
    public abstract class FmGameConfigWindowController
    {
        /// <summary>
        /// Überschreiben, um die Data für die Autoamsk zur anzeige zu liefern.
        /// </summary>
        /// <param name="config">Konguration des spiels.</param>
        /// <returns>Datenblock für AutoMask</returns>
        protected abstract FmAutoMaskCollection CreateConfigAutoMask(FmGameConfig config);

        /// <summary>
        /// Fetched once at construction for the user current at that time.
        /// </summary>
        private FmGameConfig config;

        /// <summary>
        /// Statardkonstruktor.
        /// </summary>
        public FmGameConfigWindowController()
        {
            config = FmAppController.Instance.GetGameConfig(FmGlobalUsers.CurrentUserId);
        }
        /// <summary>
        /// Zeigt dem Nutzer die Einstellungen für das Spiel.
        /// </summary>
        /// <param name="view">Aktuelle View.</param>
        public void RequestShowConfigWindow(IFmShowAutoMaskWindow view)
        {
            // The mask is rebuilt on every request, so controls always show the current config
            // values.
            FmAutoMaskCollection automask = CreateConfigAutoMask(config);

            view.ShowAutoMaskWindow(true, LocCommon.Translated.Settings, automask, delegate() { SaveConfig(); });
        }
        /// <summary>
        /// Speichert und Anwendet die Konfiguration des Spiels nach einer Änderung durch den Nutzer.
        /// </summary>
        private void SaveConfig()
        {
            // Both the application-wide settings and the per-game config are saved, because the
            // standard controls write to both.
            FmApplicationConfig.Data.Save(FmAppPath.Data);
            config.SaveGameConfig();
        }
    }
}
