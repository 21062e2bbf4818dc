/*
 * Process-wide license flag; the home version is simply the negation of the pro flag, so it is the
 * default.
 */
namespace LorroMex.GameHelper.Config
{
  public class FmLicenseMode
  {
    private static bool isProVersion = false;
    public static bool IsProVersion { get { return isProVersion; } set { isProVersion = value; } }

    public static bool IsHomeVersion { get { return !isProVersion; } }
  }
}
