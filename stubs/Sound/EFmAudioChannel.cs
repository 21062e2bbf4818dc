// Stand-in for LorroMex.Sound.EFmAudioChannel of the maker's sound library, which can't be had.
namespace LorroMex.Sound
{
    /// <summary>
    /// Kanal der Tonausgabe.
    /// </summary>
    public enum EFmAudioChannel
    {
        VoiceOnly
    }
}
