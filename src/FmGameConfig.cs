/*
 * Adds level settings and a variation number to the base FmConfig for each game, and handles
 * creating, loading and saving that configuration. GetGameConfig finds the game definition,
 * creates its game-specific config type by reflection, then loads from user or common settings.
 * That choice depends on FmApplicationConfig's SaveUserSettingsInConfigFile flag, and
 * SaveGameConfig makes the same choice, so saves and loads go to the same store while the flag
 * stays unchanged. FmLevelConfig is a separate copy of the three level values that turns them into
 * one effective level limit.
 */
using System;
using LorroMex.Helper.Config;
using LorroMex.Helper;
using LorroMex.Helper.IO;
using LorroMex.GameHelper.Config;

namespace LorroMex.GameHelper
{
  public class FmGameConfig : FmConfig
  {
    private const bool debug = false;

    private bool useAutoLevelAdjustment = true;
    public bool UseAutoLevelAdjustment { get { return useAutoLevelAdjustment; } set { useAutoLevelAdjustment = value; } }

    private bool isMaxLevelLimited = false;
    public bool IsMaxLevelLimited { get { return isMaxLevelLimited; } set { isMaxLevelLimited = value; } }

    private int maxLevel = 0;
    public int MaxLevel { get { return maxLevel; } set { maxLevel = value; } }

    private int variationNumber = 0;
    public int VariationNumber { get { return variationNumber; } set { variationNumber = value; } }

    public FmGameConfig() : base() { }

    public FmGameConfig(string configName, string userId, string commonDirectory, string userDirectory)
      : base(configName, commonDirectory, userDirectory)
    {
    }

    public FmGameConfig(string configName, string commonDirectory)
      : base(configName, commonDirectory, null)
    {
    }

    /// <summary>
    /// configType must have a public constructor that accepts three arguments in this order:
    /// userId, commonDirectory and userDirectory. Otherwise Activator.CreateInstance throws, and
    /// the cast throws if the created object is not an FmGameConfig.
    /// </summary>
    public static FmGameConfig CreateGameConfigObject(Type configType, string userId, string commonDirectory, string userDirectory)
    {
      if (userId == null)
      {
        // A missing user id is only logged; creation still goes ahead with null.
        FmDebug.LogMethod(true, "Die UserId ist nicht gesetzt!");
      }
      return (FmGameConfig)Activator.CreateInstance(configType, new object[] { userId, commonDirectory, userDirectory });
    }               

    public FmLevelConfig GetLevelConfig()
    {
      // Returns a new object holding the current values; later changes to this config do not
      // affect the returned object, and changes to it do not affect this config.
      return new FmLevelConfig(useAutoLevelAdjustment, isMaxLevelLimited, maxLevel);
    }

    public void SaveGameConfig()
    {
      if (FmApplicationConfig.Data.SaveUserSettingsInConfigFile)
      {
        SaveAsUserSettings();
      }
      else
      {
        SaveAsCommonSettings();
      }
    }

    public static FmGameConfig GetGameConfig(IFmAppDef appDefs, int gameId, string userId)
    {
      // Find itself throws if no definitions have been read yet; an unknown id gets its own
      // exception below.
      CsGameDefinition def = CsGameDefinitionCollection.Find(gameId);
      if (def == null)
      {
        throw new Exception(string.Format("Zur GameId '{0}' wurde kein GameDefinition gefunden",gameId));
      }
      // Reading GameConfigType may load the plugin assembly and throws if the game has no
      // configuration or the type is not found.
      FmGameConfig result = CreateGameConfigObject(def.GameConfigType, userId, FmAppPath.Data.UserApplicationDataPath, FmAppPath.Data.GetUserConfigPath(userId));

      if (FmApplicationConfig.Data.SaveUserSettingsInConfigFile)
      {
        result.LoadUserSettings();
      }
      else
      {
        result.LoadCommonSettings();
      }

      return result;
    }
  }

  public class FmLevelConfig
  {
    private bool useAutoLevelAdjustment = true;

    private bool isMaxLevelLimited = false;

    private int maxLevel = 0;

    public FmLevelConfig(bool useAutoLevelAdjustment, bool isMaxLevelLimited, int maxLevel)
    {
      this.maxLevel = maxLevel;
      this.useAutoLevelAdjustment = useAutoLevelAdjustment;
      this.isMaxLevelLimited = isMaxLevelLimited;
    }

    public bool UseAutoLevelAdjustment { get { return useAutoLevelAdjustment; } set { useAutoLevelAdjustment = value; } }

    public bool IsMaxLevelLimited { get { return isMaxLevelLimited; } set { isMaxLevelLimited = value; } }

    public int MaxLevel { get { return maxLevel; } set { maxLevel = value; } }

    /// <summary>
    /// The stored limit applies only when automatic adjustment and the limit are both on. For
    /// example, auto=true, limited=true, maxLevel=5 returns 5, while auto=false, limited=true
    /// returns 9999.
    /// </summary>
    public int GetConfiguredLevelLimit()
    {
      if (useAutoLevelAdjustment && isMaxLevelLimited)
      {
        return maxLevel;
      }
      return 9999;
    }
  }
}
