/*
 * Checks that AppSetting.Load falls back to defaults for missing or blank config files, reads back
 * values the Save methods wrote, and returns false when a file's content does not parse. The tests
 * work on the real files under the config path and delete what they write, so the other tests see
 * the defaults.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.TTS.Interface.Settings;
using System.IO;
using Xunit;

namespace ObdeNix.TTS.Interface.Tests
{
    public class AppSettingTests
    {
        /// <summary>
        /// These are the files Load reads, and deleting all of them gives a clean start.
        /// </summary>
        static readonly string[] Files = { "general.cfg", "api.cfg", "tts_v2.cfg", "proxy.cfg", "schedule.cfg" };

        [Fact]
        public void Load_MissingOrBlankFilesGiveTheDefaults()
        {
            foreach (string file in Files)
            {
                TestSupport.DeleteFiles(TestSupport.ConfigPath(file));
            }
            // A whitespace-only file must load as defaults, not fail as broken.
            File.WriteAllText(TestSupport.ConfigPath("proxy.cfg"), "  \n");
            AppSetting setting = new AppSetting();

            Assert.True(setting.Load());
            Assert.Equal(LANGUAGE_ENUM.Vietnamese, setting.GeneralSetting.Language);
            Assert.Equal("", setting.GeneralSetting.OpenAIAPIKey);
            Assert.Equal(10, setting.TTSSetting.Volume);
            Assert.False(setting.ProxySetting.IsEnable);
            Assert.Empty(setting.ScheduleSetting.ScheduleItems);
            TestSupport.DeleteFiles(TestSupport.ConfigPath("proxy.cfg"));
        }

        [Fact]
        public void Load_BrokenFileFailsAndSavedValuesReadBack()
        {
            AppSetting setting = new AppSetting();
            Assert.True(setting.Load());
            setting.GeneralSetting.Language = LANGUAGE_ENUM.Japanese;
            setting.SaveGeneralSetting();
            setting.TTSSetting.Volume = 4;
            setting.SaveTTSSetting();

            // A fresh instance proves the values came from disk and not from memory.
            AppSetting reloaded = new AppSetting();
            Assert.True(reloaded.Load());
            Assert.Equal(LANGUAGE_ENUM.Japanese, reloaded.GeneralSetting.Language);
            Assert.Equal(4, reloaded.TTSSetting.Volume);

            File.WriteAllText(TestSupport.ConfigPath("tts_v2.cfg"), "{ broken");
            // One unparsable file is enough for the whole Load to return false.
            Assert.False(new AppSetting().Load());

            TestSupport.DeleteFiles(TestSupport.ConfigPath("general.cfg"), TestSupport.ConfigPath("tts_v2.cfg"));
        }
    }
}
