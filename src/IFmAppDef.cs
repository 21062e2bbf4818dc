namespace LorroMex.GameHelper
{
    /// <summary>
    /// Definition der laufenden Anwendung, wird an FmGameConfig.GetGameConfig übergeben.
    /// </summary>
    public interface IFmAppDef
    {
    }
}
