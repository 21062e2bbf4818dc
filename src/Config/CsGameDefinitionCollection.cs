/*
 * Holds all game definitions in one process-wide static dictionary keyed by CsGameDefinition.Id.
 * ReadAllDefinitions deserializes every ".fmdef" file in the system game-definition folder and
 * only then adds them, so a file that fails to deserialize aborts the read before anything is
 * added. Except for AddGameDefinition, every public read goes through GamesList, which throws
 * while the dictionary is empty; definitions must therefore be read or added first. The Get_
 * helpers look up a game by id and return a neutral default (false or an empty string) for unknown
 * ids.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LorroMex.Helper.IO;
using LorroMex.Helper.Serialisation;
using LorroMex.Helper;

namespace LorroMex.GameHelper.Config
{
  public class CsGameDefinitionCollection
  {
    private static Dictionary<int, CsGameDefinition> gamesList = new Dictionary<int, CsGameDefinition>();

    private static Dictionary<int, CsGameDefinition> GamesList
    {
      get
      {
        // Also throws when reading found no definition files, because an empty dictionary cannot
        // be told apart from one that was never filled.
        if (gamesList.Count == 0)
        {
          throw new Exception("Verwendung der GameDefinitionCollection, ohne sie vorher einzulesen!");
        }
        return gamesList;
      }
    }

    public static void ReadAllDefinitions(FmAppPath fmPath)
    {
      List<CsGameDefinition> gameDefinitions = GetAllPluginDefinitions(fmPath);

      foreach (CsGameDefinition def in gameDefinitions)
      {
        AddGameDefinition(def);
      }
    }

    public static ICollection<CsGameDefinition> GameDefinitions { get { return GamesList.Values; } }

    public static int Count { get { return GamesList.Count; } }

    public static void AddGameDefinition(CsGameDefinition def)
    {
      // Uses the field directly, so adding works before the collection is filled. Dictionary.Add
      // throws on a duplicate Id, so calling ReadAllDefinitions twice, or having two files with
      // the same Id, fails at the second occurrence.
      gamesList.Add(def.Id, def);
    }

    public static CsGameDefinition GetRandom()
    {
      if (GamesList.Count == 0)
      {
        return null;
      }
      int idx = FmRandom.Next(0, GamesList.Count);
      return GetByIndex(idx);
    }

    private static CsGameDefinition GetByIndex(int idx)
    {
      // Out-of-range indexes return null instead of throwing.
      if ((idx < 0) || (idx >= GamesList.Count))
      {
        return null;
      }

      int curIdx = -1;
      // A Dictionary has no positional access, so the method walks Values in the dictionary's
      // enumeration order, counting until it reaches idx.
      foreach (CsGameDefinition gameDef in GamesList.Values)
      {
        curIdx++;
        if (curIdx == idx)
        {
          return gameDef;
        }
      }

      return null;
    }

    public static bool Get_ComputeMaxValue(int gameId)
    {
      CsGameDefinition def = Find(gameId);
      if (def == null)
      {
        return false;
      }

      return def.ComputeMaxValue;
    }

    public static bool Get_UseOnlySuccessfulEntriesForStatistic(int gameId)
    {
      CsGameDefinition def = Find(gameId);
      if (def == null)
      {
        return false;
      }
      return def.UseOnlySuccessfulEntriesForStatistic;
    }

    public static bool Get_ShowSuccess(int gameId)
    {
      CsGameDefinition def = Find(gameId);
      if (def == null)
      {
        return false;
      }

      return def.ShowSuccessRate;
    }

    public static bool Get_ShowHighscore(int gameId)
    {
      CsGameDefinition def = Find(gameId);
      if (def == null)
      {
        return false;
      }

      return def.ShowHighScore;
    }

    public static string Get_GameTitle(int gameId)
    {
      CsGameDefinition def = Find(gameId);
      if (def == null)
      {
        return string.Empty;
      }

      return def.DisplayName;
    }

    public static CsGameDefinition Find(int gameId)
    {
      if (GamesList.ContainsKey(gameId))
      {
        return GamesList[gameId];
      }
      return null;
    }

    public static List<EsKognitiveLeistungen> GetAllKognitiveLeistungen()
    {
      List<EsKognitiveLeistungen> result = new List<EsKognitiveLeistungen>();
      // Builds the union of all games' skills without duplicates, in order of first appearance
      // across the games as enumerated.
      foreach (CsGameDefinition gameDef in GamesList.Values)
      {
        foreach (EsKognitiveLeistungen leistung in gameDef.KognitiveLeistungen)
        {
          if (!result.Contains(leistung))
          {
            result.Add(leistung);
          }
        }
      }
      return result;
    }

    private static string[] GetAllPluginFiles(FmAppPath fmPath)
    {
      // Directory.GetFiles without a SearchOption searches only the top folder, so definitions in
      // subfolders are not found.
      return Directory.GetFiles(fmPath.SystemGameDefinitionPath, "*" + FmGamePath.GameDefFileExtension);
    }

    private static List<CsGameDefinition> GetAllPluginDefinitions(FmAppPath fmPath)
    {
      List<CsGameDefinition> result = new List<CsGameDefinition>();
      string[] files = GetAllPluginFiles(fmPath);
      foreach (string file in files)
      {
        result.Add(CsGameDefinition.Deserialize(file));
      }
      return result;
    }
  }
}
