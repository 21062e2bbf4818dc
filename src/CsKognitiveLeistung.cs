/*
 * Converts cognitive-skill enum values into German display names, and lists every defined value of
 * that enum. CsGameDefinition.KognitiveLeistungenString uses MapName to build its multi-line text.
 */
using System;
using System.Collections.Generic;

namespace LorroMex.GameHelper
{
  public class CsKognitiveLeistung
  {
    public static string MapName(EsKognitiveLeistungen leistung)
    {
      switch (leistung)
      {
        case EsKognitiveLeistungen.GeteilteAufmerksamkeit:
          return "Geteilte Aufmerksamkeit";
        case EsKognitiveLeistungen.SelektiveAufmerksamkeit:
          return "Selektive Aufmerksamkeit";
        case EsKognitiveLeistungen.Planungsaufgaben:
          // The returned label does not repeat the enum member name; callers get the label shown
          // here.
          return "Exekutiv Funktionen";
        case EsKognitiveLeistungen.Arbeitsgedaechtnis:
          return "Arbeitsgedächtnis";
        case EsKognitiveLeistungen.Rechnen:
          return "Rechnen";
        case EsKognitiveLeistungen.Impulskonrolle:
          return "Impulskontrolle";
        case EsKognitiveLeistungen.Perspektivenwechsel:
          return "Perspektivenwechsel";
        case EsKognitiveLeistungen.Daueraufmerksamkeit:
          return "Daueraufmerksamkeit";
        case EsKognitiveLeistungen.AkustischeWahrnehmung:
          return "Akustische Wahrnehmung";
        case EsKognitiveLeistungen.Reaktionsfaehigkeit:
          return "Reaktionsfähigkeit";
        case EsKognitiveLeistungen.Visuomotorik:
          return "Visuomotorik";  
        case EsKognitiveLeistungen.VisuokonstruktiveFaehigkeiten:
            return "Visuokonstruktive Fähigkeiten";   
        case EsKognitiveLeistungen.VisuelleRaumoperationen:
            return "Raumoperationen";   
        case EsKognitiveLeistungen.VisuelleWahrnehmung:
            return "Visuelle Wahrnehmung";
        case EsKognitiveLeistungen.Aufmerksamkeitswechsel:
            return "Aufmerksamkeitswechsel";
        case EsKognitiveLeistungen.Flexibilitaet:
            return "Flexibilität";
        case EsKognitiveLeistungen.Gedächtnis:
            return "Gedächtnis";
        case EsKognitiveLeistungen.GesichtsfeldausfallUndNeglect:
            return "Neglect-/Gesichtsfeldausfall";
        case EsKognitiveLeistungen.Logik:
            return "Logisches Denken";
        case EsKognitiveLeistungen.Wortfindung:
            return "Wortfindung";
        case EsKognitiveLeistungen.Sprachverstaendnis:
            return "Sprachverständnis";
        case EsKognitiveLeistungen.Vigilanz:
            return "Vigilanz";
        case EsKognitiveLeistungen.KurzzeitGedaechtnis:
            return "Kurzzeitgedächtnis";
        case EsKognitiveLeistungen.Verarbeitungsgeschwindigkeit:
            return "Verarbeitungsgeschwindigkeit";   
        // Values without a case here, including any later added to the enum, are shown as
        // "unbekannt".
        default:
          return "unbekannt";
      }
    }

    public static List<EsKognitiveLeistungen> GetAll()
    {
      List<EsKognitiveLeistungen> result = new List<EsKognitiveLeistungen>();
      // Enum.GetValues returns the values sorted by their underlying number, so the list follows
      // numeric order, not the order of the switch above.
      Array allLeistungen = Enum.GetValues(typeof(EsKognitiveLeistungen));
      foreach (EsKognitiveLeistungen leistung in allLeistungen)
      {
        result.Add(leistung);
      }
      return result;
    }
  }
}
