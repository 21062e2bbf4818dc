using LorroMex.Helper;

namespace LorroMex.GameHelper
{
    /// <summary>
    /// Fenster der Übung; vom Aufrufer implementiert.
    /// </summary>
    public interface IFmGameView
    {
        /// <summary>
        /// Zeigt die Bestenliste; onClose wird beim Schließen gerufen.
        /// </summary>
        void ShowHighscore(FmHighscoreViewController view, Callback onClose);

        /// <summary>
        /// Zeigt eine Rückmeldung als Text.
        /// </summary>
        void ShowTextFeedback(EFmFeedbackType type, string text);
    }
}
