// Stand-in for LorroMex.Sound.FmAudioPlayer, the maker's sound device player, which can't be had:
// it writes the sound it would play to standard output.
namespace LorroMex.Sound
{
    /// <summary>
    /// Spielt Töne ab.
    /// </summary>
    public class FmAudioPlayer
    {
        public static void Play(string sound)
        {
            System.Console.WriteLine("[sound] {0}", sound);
        }

        public static void Play(EFmAudioChannel channel, string sound)
        {
            System.Console.WriteLine("[sound {0}] {1}", channel, sound);
        }
    }
}
