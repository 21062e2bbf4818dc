/*
 * Supplies the settings window's controls: it builds five levels numbered 0 to 4 and lets the
 * library's standard game-config controls fill a fresh mask from them.
 */
using LorroMex.GameHelper;
using LorroMex.Helper;

namespace GameHelperExample
{
    /// <summary>
    /// The example exercise's settings window: the standard controls for five levels.
    /// </summary>
    public class ExampleConfigWindowController : FmGameConfigWindowController
    {
        protected override FmAutoMaskCollection CreateConfigAutoMask(FmGameConfig config)
        {
            FmLevelParameterCollection levels = new FmLevelParameterCollection();
            // Level is set to the loop index, so each entry's Level equals its list position, as
            // LevelCollection expects, and NumLevel becomes 5.
            for (int level = 0; level < 5; level++)
                levels.LevelCollection.Add(new FmLevelParameter { Level = level });
            FmAutoMaskCollection mask = new FmAutoMaskCollection();
            FmAutoMaskGameConfigStandardControls.Create(mask, levels);
            return mask;
        }
    }
}
