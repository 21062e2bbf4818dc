using System;
using LorroMex.GameHelper;
using LorroMex.Helper;

namespace GameHelperExample
{
    /// <summary>
    /// The exercise's window on the console: prints the praise and the highscore rows.
    /// </summary>
    public class ConsoleGameView : IFmGameView
    {
        public void ShowHighscore(FmHighscoreViewController view, Callback onClose)
        {
            Console.WriteLine("Bestenliste:");
            foreach (FmHighscoreEntryViewData row in view.GetData())
                Console.WriteLine("{0}{1}. {2} {3} {4}", row.IsLastResult ? "*" : " ", row.Rank, row.UserName, row.Date, string.Join(", ", row.Values));
            onClose();
        }

        public void ShowTextFeedback(EFmFeedbackType type, string text)
        {
            Console.WriteLine("{0}: {1}", type, text);
        }
    }
}
