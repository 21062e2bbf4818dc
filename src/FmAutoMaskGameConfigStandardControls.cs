using LorroMex.Helper;
using LorroMex.GameHelper.Data;
namespace LorroMex.GameHelper
{
    /// <summary>
    /// Automask-Data-Klassen für Die Standard-Steuerelemente die in jedem Spiel angezeigt werden.
    /// </summary>
    public class FmAutoMaskGameConfigStandardControls
    {
        /// <summary>
        /// Erzeugt eine Liste der Standard-Steuerelemente: Sound, Level-Limit und Bestenliste filtern.
        /// </summary>
        /// <param name="mask">Automask in die die Steuerlemente eingefügt werden sollen.</param>
        /// <param name="levelCollection">Level-Parameter des Spiels.</param>
        public static void Create(FmAutoMaskCollection mask, FmLevelParameterCollection levelCollection)
        {
            // Shorthand for the full overload with the sound checkbox and the leaderboard filter
            // both shown.
            Create(mask, levelCollection, true);
        }

        /// <summary>
        /// Erzeugt eine Liste der Standard-Steuerelemente: Sound, falls soundSettings = true und 
        /// Level-Limit und Bestenliste filtern.
        /// </summary>
        /// <param name="mask">Automask in die die Steuerlemente eingefügt werden sollen.</param>
        /// <param name="levelCollection">Level-Parameter des Spiels.</param>
        /// <param name="soundSettings">Sound-Einstellung anzeigen.</param>
        public static void Create(FmAutoMaskCollection mask, FmLevelParameterCollection levelCollection
          , bool soundSettings)
        {
            // Leaderboard filter shown by default; only the sound checkbox can be left out through
            // this overload.
            Create(mask, levelCollection, soundSettings, true);
        }

        /// <summary>
        /// Erzeugt eine Liste der Standard-Steuerelemente. Die Einstellungen der Musik und der Soundeffekte sowie die 
        /// Bestenlistenfilter können mit entsprechenden Flags unterdrückt werden.
        /// </summary>
        /// <param name="mask">Automask in die die Steuerlemente eingefügt werden sollen.</param>
        /// <param name="levelCollection">Level-Parameter des Spiels.</param>
        /// <param name="soundSettings">Sound-Settings für Musik und Soundeffekte.</param>
        /// <param name="highscoreSettings">Bestenlistenfilter für aktuellen Nutzer.</param>
        public static void Create(FmAutoMaskCollection mask, FmLevelParameterCollection levelCollection
            , bool soundSettings, bool highscoreSettings)
        {
            // Blocks are added in a fixed order (sound, leaderboard filter, level limit), each
            // followed by its own separator, so the settings window always lists them in that
            // order.
            if (soundSettings)
            {
                mask.Add(new FmAutoMaskGameConfigSound());
                // Separator hinter den Block mit der Sound-Einstellung einfügen
                mask.Add(new FmAutoMaskSeparator());
            }
            if (highscoreSettings)
            {
                mask.Add(new FmAutoMaskGameConfigFilterHighscore());
                // Separator hinter den Block mit dem Bestenlistenfilter einfügen
                mask.Add(new FmAutoMaskSeparator());
            }
            // With no collection or zero levels the slider would have no range (Max would be -1),
            // so the level-limit block is left out altogether.
            if (levelCollection != null && levelCollection.NumLevel > 0)
            {
                mask.Add(new FmAutoMaskGameConfigLevelLimit(levelCollection));
                // Separator hinter den Block mit dem Level-Limit einfügen
                mask.Add(new FmAutoMaskSeparator());
            }
        }
    }
    /// <summary>
    /// Automask-Data-Klasse für die Filter-Setting highscore-eigene spele. (Bestenliste einschränken).
    /// </summary>
    public class FmAutoMaskGameConfigFilterHighscore : FmAutoMaskCheckboxData
    {
        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public FmAutoMaskGameConfigFilterHighscore()
            : base(LocCommonGame.Translated.HighscoreUserFilterTitle,
            LocCommonGame.Translated.HighscoreUserFilterDescription, null, null)
        {
            // The checkbox reads and writes the application-wide config directly; nothing is
            // stored in this object.
            ProvideValue = delegate()
            {
                return FmApplicationConfig.Data.ShowHighscoreForCurrentUser;
            };
            ValueChanged = delegate(bool value)
            {
                FmApplicationConfig.Data.ShowHighscoreForCurrentUser = value;
            };
        }
    }
    /// <summary>
    /// Automask-Data-Klasse für die Sound-Setting-Checkbox (Geräusche an).
    /// </summary>
    public class FmAutoMaskGameConfigSound : FmAutoMaskCheckboxData
    {
        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public FmAutoMaskGameConfigSound()
            : base(LocCommon.Translated.SoundSettingsTitle, LocCommon.Translated.SoundSettingsDescription, null, null)
        {
            // Same pattern as the leaderboard filter: the value lives only in the application
            // config.
            ProvideValue = delegate()
            {
                return FmApplicationConfig.Data.PlaySounds;
            };
            ValueChanged = delegate(bool value)
            {
                FmApplicationConfig.Data.PlaySounds = value;
            };
        }
    }
    /// <summary>
    /// Automask-Data-Klasse für die Level-Limit-Slider.
    /// </summary>
    public class FmAutoMaskGameConfigLevelLimit : FmAutoMaskSliderData
    {
        /// <summary>
        /// Game config of the user who was current when the slider was built; a later user switch
        /// does not update it.
        /// </summary>
        private FmGameConfig config;
        private FmLevelParameterCollection levelCollection;

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        /// <param name="levelCollection">Leveldefinition des Spiels.</param>
        public FmAutoMaskGameConfigLevelLimit(FmLevelParameterCollection levelCollection)
            : base(LocCommonGame.Translated.SettingsLimitLevel)
        {
            // With a null collection the slider is left without range or delegates.
            if (levelCollection == null) return;
            
            config = FmAppController.Instance.GetGameConfig(FmGlobalUsers.CurrentUserId);
            this.levelCollection = levelCollection;

            // Slider positions are level indices, e.g. 5 levels give Min 0, Max 4 and 5 steps.
            Min = 0;
            Max = levelCollection.NumLevel - 1; //ganz umsetzen für Selbsterklärung

            NumSteps = levelCollection.NumLevel;

            ProvideValue = delegate()
            {
                return LevelLimitProvideValue();
            };

            ValueChanged = delegate(float value)
            {
                LevelLimitValueChanged(value);
            };

            ProvideValueDescription = delegate(float value)
            {
                return LevelLimitProvideValueDescription(value);
            };
        }

        /// <summary>
        /// Choosing the highest level clears the limit, so "all levels" and "limited to the last
        /// level" are stored the same way.
        /// </summary>
        private void LevelLimitValueChanged(float value)
        {
            var level = GetLevel(value);

            if (level == null) return;
            
            config.IsMaxLevelLimited = !IsHighestLevel(level);
            config.MaxLevel = level.Level;
        }

        private string LevelLimitProvideValueDescription(float value)
        {
            string valueDescription = string.Empty;
            FmLevelParameter level = GetLevel(value);
            if (level != null)
            {
                valueDescription = level.ToString();
            }
            return valueDescription;
        }

        private float LevelLimitProvideValue()
        {
            // Default is the highest index, so an unlimited config shows the slider at its right
            // end.
            var maxValue = levelCollection.NumLevel - 1;
            if (config.IsMaxLevelLimited)
            {
                // MaxLevel is used as an index into the collection here, which holds only while
                // Level equals its position in the list.
                FmLevelParameter param = GetLevel(config.MaxLevel);
                if (param != null)
                {
                    maxValue = param.Level;
                }
            }
            return maxValue;
        }

        private bool IsHighestLevel(FmLevelParameter level)
        {
            // Compares Level with the last index, so this too assumes Level matches the list
            // position.
            return level.Level == levelCollection.NumLevel - 1;
        }


        private FmLevelParameter GetLevel(float value)
        {
            if (levelCollection == null || levelCollection.NumLevel == 0) return null;

            // Rounds the slider value to the nearest index, e.g. 2.6 gives 3; values above the
            // range are clamped to the last level, while negative values are not clamped.
            int index = (int) System.Math.Round(value);
            if (index >= levelCollection.NumLevel) index = levelCollection.NumLevel - 1;
            return levelCollection.LevelCollection[index];
        }
    }
}
