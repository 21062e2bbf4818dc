/*
 * Builds file and folder paths for one game from its FileSystemBaseName and the application's
 * folder roots held by FmAppPath. The same ".fmdef" extension is used both here to name a
 * definition file for saving and by CsGameDefinitionCollection to find definition files, so the
 * two must stay in step.
 */
using LorroMex.Helper.IO;
using LorroMex.Helper;

namespace LorroMex.GameHelper.Config
{
  public class FmGamePath
  {
    public const string GameDefFileExtension = ".fmdef";

    public static string GetPluginDefinitionFilePath(CsGameDefinition gameDef, FmAppPath fmPath)
    {
      return FmPath.Combine(fmPath.SystemGameDefinitionPath, gameDef.FileSystemBaseName + GameDefFileExtension);
    }

    public static string GetDokuFile(CsGameDefinition gameDef, FmAppPath fmPath)
    {
      // The documentation and speech files sit in fixed subfolders below the game's data folder,
      // named by the game's FileSystemBaseName.
      return FmPath.Combine(GetSystemGameDataPath(gameDef, fmPath), @"Doku\Doku.htm");
    }

    public static string GetSystemGameDataPath(CsGameDefinition gameDef, FmAppPath fmPath)
    {
      return FmPath.Combine(fmPath.SystemGameDataBasePath, gameDef.FileSystemBaseName);
    }

    public static string SpeechCollectionFile(CsGameDefinition gameDef, FmAppPath fmPath)
    {
      return FmPath.Combine(GetSystemGameDataPath(gameDef, fmPath), @"Speech\SpeechCol.sclx3");
    }

    private static string GetCommonGameConfigFile(CsGameDefinition gameDef, FmAppPath fmPath)
    {
      // A per-game ".valcol" file placed directly in the user application data folder.
      return FmPath.Combine(fmPath.UserApplicationDataPath, gameDef.FileSystemBaseName + ".valcol");
    }

    public static string GetUserStateDirectory(CsGameDefinition gameDef, FmAppPath fmPath, string userId)
    {
      // Each user's state is kept in its own folder per game, below the state path that FmAppPath
      // gives for that user id.
      return FmPath.Combine(fmPath.GetUserStatePath(userId), gameDef.FileSystemBaseName);
    }
  }
}
