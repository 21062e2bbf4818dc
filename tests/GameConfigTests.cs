/*
 * Tests how a game's configuration is stored and edited: per-user versus shared saving of
 * FmGameConfig, the rule behind the configured level limit, and the settings window flow. In that
 * flow a controller subclass builds the mask from the standard controls, and a fake window only
 * keeps the mask and the OK callback. The test then drives the slider and checkbox through their
 * delegates, invokes OK and reloads the saved settings to check what was written.
 */
using System;
using LorroMex.GameHelper.Data;
using LorroMex.Helper;
using Xunit;

namespace LorroMex.GameHelper.Tests
{
    public class GameConfigTests
    {
        /// <summary>
        /// Builds the mask only from FmAutoMaskGameConfigStandardControls, so the window holds just
        /// the standard controls whose order is asserted below.
        /// </summary>
        private class TestConfigWindowController : FmGameConfigWindowController
        {
            /// <summary>
            /// Static so that the overriding mask builder can reach the levels the test sets up
            /// before requesting the window.
            /// </summary>
            public static FmLevelParameterCollection Levels = new FmLevelParameterCollection();

            protected override FmAutoMaskCollection CreateConfigAutoMask(FmGameConfig config)
            {
                FmAutoMaskCollection mask = new FmAutoMaskCollection();
                FmAutoMaskGameConfigStandardControls.Create(mask, Levels);
                return mask;
            }
        }

        /// <summary>
        /// Shows nothing; it keeps the mask and the OK callback so that the test can operate the
        /// controls and press OK by calling OnOk.
        /// </summary>
        private class TestMaskWindow : IFmShowAutoMaskWindow
        {
            public FmAutoMaskCollection Mask;
            public Callback OnOk;

            public void ShowAutoMaskWindow(bool modal, string title, FmAutoMaskCollection mask, Callback onOk)
            {
                Mask = mask;
                OnOk = onOk;
            }
        }

        private static FmGameConfig Load(string userId)
        {
            return FmGameConfig.GetGameConfig(null, TestEnvironment.PointsGameId, userId);
        }

        [Fact]
        public void GameConfigIsSavedPerUserOrShared()
        {
            // Starts from a reset environment because this test changes the global application
            // config.
            TestEnvironment.Reset();
            FmApplicationConfig.Data.SaveUserSettingsInConfigFile = true;
            FmGameConfig config = Load("perUser1");
            Assert.Equal(typeof(TestGameConfig).FullName, config.GetType().FullName);
            config.VariationNumber = 1;
            config.SaveGameConfig();
            Assert.Equal(1, Load("perUser1").VariationNumber);
            // With per-user saving, the second user still reads the default 0.
            Assert.Equal(0, Load("perUser2").VariationNumber);

            FmApplicationConfig.Data.SaveUserSettingsInConfigFile = false;
            config = Load("perUser1");
            config.VariationNumber = 2;
            config.SaveGameConfig();
            // With shared saving, a value saved from perUser1's config is read back for perUser2.
            Assert.Equal(2, Load("perUser2").VariationNumber);

            // An id with no game definition throws a plain Exception whose message contains the
            // id.
            Assert.Contains("9999", Assert.Throws<Exception>(() => FmGameConfig.GetGameConfig(null, 9999, "perUser1")).Message);
        }

        [Fact]
        public void LevelLimitAppliesOnlyWithAutoAdjustment()
        {
            // The limit applies only when both flags are set; otherwise 9999 is returned, which
            // the window test treats as no limit.
            Assert.Equal(3, new FmLevelConfig(true, true, 3).GetConfiguredLevelLimit());
            Assert.Equal(9999, new FmLevelConfig(false, true, 3).GetConfiguredLevelLimit());
            Assert.Equal(9999, new FmLevelConfig(true, false, 3).GetConfiguredLevelLimit());
        }

        [Fact]
        public void SettingsWindowSavesTheChosenLevelLimit()
        {
            TestEnvironment.Reset();
            FmAppController.Instance = new FmAppController(TestEnvironment.PointsGameId);
            TestConfigWindowController.Levels = new FmLevelParameterCollection();
            // Five levels, 0 to 4, so the slider's top value is 4.
            for (int level = 0; level < 5; level++)
                TestConfigWindowController.Levels.LevelCollection.Add(new FmLevelParameter { Level = level });

            TestMaskWindow window = new TestMaskWindow();
            new TestConfigWindowController().RequestShowConfigWindow(window);
            // Mask order: sound checkbox, highscore filter and level-limit slider, each followed
            // by a separator. The indexes 0 and 4 used below rely on this order.
            Assert.Collection(window.Mask,
                item => Assert.IsType<FmAutoMaskGameConfigSound>(item),
                item => Assert.IsType<FmAutoMaskSeparator>(item),
                item => Assert.IsType<FmAutoMaskGameConfigFilterHighscore>(item),
                item => Assert.IsType<FmAutoMaskSeparator>(item),
                item => Assert.IsType<FmAutoMaskGameConfigLevelLimit>(item),
                item => Assert.IsType<FmAutoMaskSeparator>(item));

            FmAutoMaskSliderData slider = (FmAutoMaskSliderData)window.Mask[4];
            Assert.Equal(4f, slider.Max);
            // With no limit saved yet, the slider starts at the highest level, 4.
            Assert.Equal(4f, slider.ProvideValue());
            // 2.4 is described as Level 2.
            Assert.Equal("Level 2", slider.ProvideValueDescription(2.4f));
            // The slider moves to 2, and on the next line the sound checkbox is cleared, before OK
            // is pressed.
            slider.ValueChanged(2f);
            ((FmAutoMaskCheckboxData)window.Mask[0]).ValueChanged(false);
            window.OnOk();

            string userId = FmGlobalUsers.CurrentUserId;
            // The limit of 2 is read back from a fresh load for the current user.
            Assert.Equal(2, Load(userId).GetLevelConfig().GetConfiguredLevelLimit());
            Assert.Equal(2f, slider.ProvideValue());
            // Reloading the application config from disk shows that OK also wrote the cleared
            // sound setting.
            FmApplicationConfig.Load(FmAppPath.Data);
            Assert.False(FmApplicationConfig.Data.PlaySounds);

            // The highest level clears the limit.
            slider.ValueChanged(9f);
            window.OnOk();
            // 9 lies above the highest level 4, and after OK the saved config reports 9999 again,
            // meaning no limit.
            Assert.Equal(9999, Load(userId).GetLevelConfig().GetConfiguredLevelLimit());
        }
    }
}
