/*
 * Lists the trained skills as an enum whose values count up from 0 in declaration order, 24
 * members in all.
 */
namespace LorroMex.GameHelper
{
  /// <summary>
  /// Trained skills; CsKognitiveLeistung.MapName gives their German display names.
  /// </summary>
  public enum EsKognitiveLeistungen
  {
    /// <summary>
    /// GeteilteAufmerksamkeit is 0 and Verarbeitungsgeschwindigkeit 23; inserting or reordering a
    /// member shifts the number of every later one.
    /// </summary>
    GeteilteAufmerksamkeit,
    SelektiveAufmerksamkeit,
    Planungsaufgaben,
    Arbeitsgedaechtnis,
    Rechnen,
    Impulskonrolle,
    Perspektivenwechsel,
    Daueraufmerksamkeit,
    AkustischeWahrnehmung,
    Reaktionsfaehigkeit,
    Visuomotorik,
    VisuokonstruktiveFaehigkeiten,
    VisuelleRaumoperationen,
    VisuelleWahrnehmung,
    Aufmerksamkeitswechsel,
    Flexibilitaet,
    Gedächtnis,
    GesichtsfeldausfallUndNeglect,
    Logik,
    Wortfindung,
    Sprachverstaendnis,
    Vigilanz,
    KurzzeitGedaechtnis,
    Verarbeitungsgeschwindigkeit
  }
}
