// Stand-in for LorroMex.Helper.LocCommon of the maker's helper library, which can't be had.
namespace LorroMex.Helper
{
    /// <summary>
    /// Allgemeine übersetzte Texte.
    /// </summary>
    public class LocCommon
    {
        public static LocCommon Translated = new LocCommon();

        public string Settings { get { return "Einstellungen"; } }

        public string SoundSettingsTitle { get { return "Geräusche"; } }

        public string SoundSettingsDescription { get { return "Geräusche und Soundeffekte abspielen"; } }
    }
}
