using LorroMex.GameHelper.Config;
using LorroMex.GameHelper.Data;

namespace LorroMex.GameHelper
{
    /// <summary>
    /// Basisklasse des Controllers einer Übung; die GameClassName der Definition nennt die Unterklasse.
    /// </summary>
    public abstract class FmGameController
    {
        /// <summary>
        /// Definition der Übung.
        /// </summary>
        public CsGameDefinition GameDef
        {
            get { return gameDef; }
            set { gameDef = value; }
        } private CsGameDefinition gameDef;

        /// <summary>
        /// Fenster der Übung.
        /// </summary>
        public IFmGameView GameView
        {
            get { return gameView; }
            set { gameView = value; }
        } private IFmGameView gameView;

        /// <summary>
        /// Nur die Übung weiß, was ein gutes erstes Ergebnis ist.
        /// </summary>
        public abstract bool IsGoodResultForFirstRun(CsPlayDataBase result, int variationId);

        /// <summary>
        /// Zeigt eine Rückmeldung als Text im Fenster der Übung.
        /// </summary>
        public void ShowTextFeedback(EFmFeedbackType type, string text)
        {
            GameView.ShowTextFeedback(type, text);
        }
    }
}
