/*
 * Describes one game plugin as a serializable record: display texts, flags for configuration,
 * levels and statistics, the cognitive skills it trains, its result columns and its variations.
 * The same object is written to and read back from a definition file through FmXmlSerializer, with
 * the file path built by FmGamePath from FileSystemBaseName. At runtime, GameControllerType and
 * GameConfigType are resolved lazily. Each first loads the plugin assembly named by AssemblyName
 * from the executable's directory, then looks up the configured class name in it. Both the loaded
 * assembly and the resolved types are cached in fields, so the file is loaded at most once per
 * instance.
 */
using System;
using System.IO;
using System.Collections.Generic;
using LorroMex.Helper.IO;
using LorroMex.Helper.Serialisation;
using System.Reflection;
using System.Xml.Serialization;

namespace LorroMex.GameHelper.Config
{
  [Serializable]
  public class CsGameDefinition
  {
    private int id = 0;
    private string displayName = string.Empty;
    /// <summary>
    /// Null means no separate main-menu title; the DisplayNameMainMenu getter then falls back to
    /// DisplayName.
    /// </summary>
    private string displayNameMainMenu = null;
    private bool hasConfiguration = true;
    private bool hasLevel = true;
    private List<EsKognitiveLeistungen> kognitiveLeistungen = new List<EsKognitiveLeistungen>();
    private List<FmResultDescription> resultsDescriptions = new List<FmResultDescription>();
    private List<FmGameVariation> variations = new List<FmGameVariation>();
    private bool mayAllVariationsBeShownTogether = true;
    private bool computeMaxValue = false;
    private bool showSuccessRate = false;
    private bool showHighScore = false;
    private bool onlyUseSuccessfulEntriesForStatistic = true;
    private bool playLevelChangeFeedback = true;

    private string fileSystemBaseName;
    private string assemblyName;
    private string gameClassName;
    private string configControlClassName;
    private string configClassName;

    /// <summary>
    /// Cache fields filled on first access of the matching properties; they are not part of the
    /// persisted data.
    /// </summary>
    private Type gameControllerType;
    private Type gameConfigType;
    private Assembly gameAssembly;

    public int Id { get { return id; } set { id = value; } }

    public string DisplayName { get { return displayName; } set { displayName = value; } }

    public string DisplayNameMainMenu
    {
      get
      {
        // Null and empty are treated alike, so assigning string.Empty also makes the getter return
        // DisplayName.
        if (displayNameMainMenu == null || displayNameMainMenu == string.Empty)
        {
          return DisplayName;
        }
        return displayNameMainMenu;
      }
      set
      {
        displayNameMainMenu = value;
      }
    }

    public bool HasConfiguration { get { return hasConfiguration; } set { hasConfiguration = value; } }

    public bool HasLevel { get { return hasLevel; } set { hasLevel = value; } }

    public List<EsKognitiveLeistungen> KognitiveLeistungen { get { return kognitiveLeistungen; } set { kognitiveLeistungen = value; } }

    public List<FmResultDescription> ResultsDescriptions { get { return resultsDescriptions; } set { resultsDescriptions = value; } }

    public string KognitiveLeistungenString
    {
      get
      {
        string result = string.Empty;
        // Joins the mapped display names with newlines and no trailing separator; for example,
        // Rechnen and Logik give "Rechnen\nLogisches Denken", and an empty list gives an empty
        // string.
        for (int i = 0; i < KognitiveLeistungen.Count; i++)
        {
          if (i > 0)
          {
            result = result + "\n";
          }
          result = result + CsKognitiveLeistung.MapName(KognitiveLeistungen[i]);
        }
        return result;
      }
    }

    public List<FmGameVariation> Variations { get { return variations; } set { variations = value; } }

    /// <summary>
    /// Checks for null so it can be used even after a deserializer or caller has set Variations to
    /// null.
    /// </summary>
    public bool HasVariations { get { return ((variations != null) && (variations.Count > 0)); } }

    public bool MayAllVariationsBeShownTogether { get { return mayAllVariationsBeShownTogether; } set { mayAllVariationsBeShownTogether = value; } }

    public bool ComputeMaxValue
    {
      get { return computeMaxValue; }
      set
      {
        computeMaxValue = value;
      }
    }

    public bool ShowSuccessRate
    {
      get
      {
        return showSuccessRate;
      }
      set
      {
        showSuccessRate = value;
      }
    }

    public bool ShowHighScore
    {
      get
      {
        return showHighScore;
      }
      set
      {
        showHighScore = value;
      }
    }

    public bool UseOnlySuccessfulEntriesForStatistic
    {
      get
      {
        return onlyUseSuccessfulEntriesForStatistic;
      }
      set
      {
        onlyUseSuccessfulEntriesForStatistic = value;
      }
    }

    public bool PlayLevelChangeFeedback
    {
      get
      {
        return playLevelChangeFeedback;
      }
      set
      {
        playLevelChangeFeedback = value;
      }
    }

    public string FileSystemBaseName
    {
      get
      {
        return fileSystemBaseName;
      }
      set
      {
        fileSystemBaseName = value;
      }
    }

    public string AssemblyName
    {
      get
      {
        return assemblyName;
      }
      set
      {
        assemblyName = value;
      }
    }

    public string GameClassName
    {
      get
      {
        return gameClassName;
      }
      set
      {
        gameClassName = value;
      }
    }

    public string ConfigControlClassName
    {
      get
      {
        return configControlClassName;
      }
      set
      {
        configControlClassName = value;
      }
    }

    public string ConfigClassName
    {
      get
      {
        return configClassName;
      }
      set
      {
        configClassName = value;
      }
    }



    /// <summary>
    /// Always recomputed from the executable directory and the current AssemblyName, so changing
    /// AssemblyName affects later loads but not an assembly already cached in gameAssembly.
    /// </summary>
    public string AssemblyFile { get { return FmPath.Combine(FmExecutable.Directory, AssemblyName); } }

    /// <summary>
    /// XmlIgnore keeps XmlSerializer from trying to persist a System.Type; the value is rebuilt
    /// from GameClassName instead. Assigning null through the setter clears the cache so the next
    /// get resolves the type again.
    /// </summary>
    [XmlIgnore]
    public Type GameControllerType
    {
      get
      {
        if (gameControllerType != null)
        {
          return gameControllerType;
        }
        gameControllerType = ComputeGameControllerType();
        return gameControllerType;
      }
      set
      {
        gameControllerType = value;
      }
    }

    /// <summary>
    /// Same lazy caching as GameControllerType, but resolution throws when HasConfiguration is
    /// false, so callers should check that flag before reading this property.
    /// </summary>
    [XmlIgnore]
    public Type GameConfigType
    {
      get
      {
        if (gameConfigType != null)
        {
          return gameConfigType;
        }
        gameConfigType = ComputeGameConfigType();
        return gameConfigType;
      }
      set
      {
        gameConfigType = value;
      }
    }


    public override string ToString()
    {
      return DisplayName;
    }



    public void Serialize(FmAppPath fmPath)
    {
      // The target file name is FileSystemBaseName plus the ".fmdef" extension, so
      // FileSystemBaseName must be set before saving.
      FmXmlSerializer.Serialize(FmGamePath.GetPluginDefinitionFilePath(this, fmPath), this);
    }

    public static CsGameDefinition Deserialize(string filePath)
    {
      return (CsGameDefinition)FmXmlSerializer.Deserialize(filePath, typeof(CsGameDefinition));
    }


    public List<FmResultDescription> GetResultDescriptionsForHighscorelist()
    {
      List<FmResultDescription> result = new List<FmResultDescription>();
      foreach (FmResultDescription desc in ResultsDescriptions)
      {
        // Index 0 is always included even if it is not flagged for the highscore list.
        if ((desc.ShowInHighscore) || (desc.Index == 0))
        {
          result.Add(desc);
        }
      }
      // Fallback: when no entry is flagged and none has Index 0, the first entry in list order is
      // used. For example, entries with indices 1 and 2, both unflagged, yield just the Index 1
      // entry; an empty ResultsDescriptions yields an empty list.
      if ((result.Count == 0) && (ResultsDescriptions.Count > 0))
      {
        result.Add(ResultsDescriptions[0]);
      }
      return result;
    }

    public int GetVariationIdForHighscore(int variationId)
    {
      // When variations may be pooled, every variation maps to the shared id -1
      // (FmGameVariation.AllVariationsId), so all of them share one highscore bucket.
      if (MayAllVariationsBeShownTogether)
      {
        return FmGameVariation.AllVariationsId;
      }
      return variationId;
    }

    public FmGameVariation GetVariation(int variationId)
    {
      // Linear search that returns the first variation with a matching Id, or null if there is
      // none.
      foreach (FmGameVariation variation in Variations)
      {
        if (variation.Id == variationId)
        {
          return variation;
        }
      }
      return null;
    }

    /// <summary>
    /// An empty leistungenToCheck returns true; the check reads the field directly, not the
    /// property.
    /// </summary>
    public bool SupportsAllKognitiveLeistungen(List<EsKognitiveLeistungen> leistungenToCheck)
    {
      foreach (EsKognitiveLeistungen leistung in leistungenToCheck)
      {
        if (!kognitiveLeistungen.Contains(leistung))
        {
          return false;
        }
      }
      return true;
    }

    public int GetMaxResultIndex()
    {
      // Starts at 0, so an empty list, or a list with only negative indices, returns 0.
      int index = 0;
      foreach (FmResultDescription result in ResultsDescriptions)
      {
        if (result.Index > index)
        {
          index = result.Index;
        }
      }
      return index;
    }

    public FmResultDescription GetResultDescription(int idx)
    {
      foreach (FmResultDescription desc in ResultsDescriptions)
      {
        if (desc.Index == idx)
        {
          return desc;
        }
      }
      return null;
    }


    private Assembly LoadGameAssembly()
    {
      // The file-existence check runs only when nothing is cached; after the first successful
      // load, the cached assembly is returned even if the file is later removed.
      if (gameAssembly == null)
      {
        if (!File.Exists(AssemblyFile))
        {
          throw new Exception(string.Format("Die Übungsdatei {0} existiert nicht!", AssemblyFile));
        }
        gameAssembly = Assembly.LoadFile(AssemblyFile);
      }

      return gameAssembly;
    }

    private Type ComputeGameControllerType()
    {
      if (gameControllerType != null)
      {
        return gameControllerType;
      }

      if (string.IsNullOrEmpty(GameClassName))
      {
        throw new Exception(string.Format("Kein Klassenname für die Übung '{0}' definiert", DisplayName));
      }

      Assembly gameAssemblyLocal = LoadGameAssembly();

      // Assembly.GetType(string) returns null rather than throwing when the name is not found. The
      // name must therefore be the namespace-qualified type name as defined in the plugin
      // assembly.
      Type type = gameAssemblyLocal.GetType(GameClassName);
      if (type == null)
      {
        throw new Exception(string.Format("Typ '{0}' in Assembly '{1}' nicht gefunden", GameClassName, AssemblyName));
      }

      return type;
    }

    private Type ComputeGameConfigType()
    {
      if (gameConfigType != null)
      {
        return gameConfigType;
      }

      // Checked before the class name, so a game without configuration fails here even when
      // ConfigClassName is filled in.
      if (!HasConfiguration)
      {
        throw new Exception(string.Format("Die Übung '{0}' hat keine Config (HasConfiguration = false)", DisplayName));
      }

      if (string.IsNullOrEmpty(ConfigClassName))
      {
        throw new Exception(string.Format("Kein Config-Klassenname für die Übung '{0}' definiert", DisplayName));
      }

      Assembly gameAssemblyLocal = LoadGameAssembly();

      Type type = gameAssemblyLocal.GetType(ConfigClassName);
      if (type == null)
      {
        throw new Exception(string.Format("Typ '{0}' in Assembly '{1}' nicht gefunden", ConfigClassName, AssemblyName));
      }

      return type;
    }
  }
}
