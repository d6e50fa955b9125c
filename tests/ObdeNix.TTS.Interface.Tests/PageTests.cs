/*
 * Fills in the TTS, Proxy and Schedule pages through their private controls and checks what
 * AppSetting saves or what the page shows. OpenPage clicks a navigation label and casts the page
 * the content panel then shows first. The schedule test adds a weekly item due tomorrow, so the
 * running schedule service does not speak it, drives the grid through a next-time event and a cell
 * click, then deletes the item and updates the service so later tests start without it.
 */
using ObdeNix.TTS.Interface.Settings;
using ObdeNix.TTS.Interface.UserControls;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ObdeNix.TTS.Interface.Tests
{
    /// <summary>
    /// The TTS, Proxy and Schedule pages, opened from the main window's navigation.
    /// </summary>
    public class PageTests
    {
        /// <summary>
        /// The cast throws InvalidCastException if the label opens a page of another type.
        /// </summary>
        static T OpenPage<T>(MainForm form, string navLabel) where T : Control
        {
            TestSupport.Click(TestSupport.Field<CustomControls.NavItemLabel>(form, navLabel));
            return (T)TestSupport.Field<Panel>(form, "contentPanel").Controls[0];
        }

        [Fact]
        public void TtsAndProxyPages_SaveWhatIsEntered()
        {
            MainForm form = MainWindowTests.OpenMainWindow();
            try
            {
                var tts = OpenPage<TTSSettingUserControl>(form, "ttsSettingNavLabel");
                // The enum value is used as the combo index, so the combo's item order must follow
                // the enum's order.
                TestSupport.Field<ComboBox>(tts, "engineComboBox").SelectedIndex = (int)TTS_ENGINE_ENUM.Azure;
                TestSupport.Field<ComboBox>(tts, "voiceComboBox").Text = "vi-VN-NamMinhNeural";
                // The Azure URL points at the SpeechTests server.
                TestSupport.Field<TextBox>(tts, "urlTextBox").Text = SpeechTests.SERVER + "/cognitiveservices/v1";
                TestSupport.Click(TestSupport.Field<Button>(tts, "saveButton"));

                var proxy = OpenPage<ProxySettingUserControl>(form, "proxySettingNavLabel");
                TestSupport.Field<CheckBox>(proxy, "useProxyCheckBox").Checked = true;
                TestSupport.Field<TextBox>(proxy, "hostTextBox").Text = "proxy.local";
                TestSupport.Field<NumericUpDown>(proxy, "portNumericUpDown").Value = 3128;
                TestSupport.Click(TestSupport.Field<Button>(proxy, "saveButton"));

                AppSetting saved = TestSupport.SavedSettings();
                Assert.Equal(TTS_ENGINE_ENUM.Azure, saved.TTSSetting.Engine);
                Assert.Equal("vi-VN-NamMinhNeural", saved.TTSSetting.Voice);
                Assert.Equal(SpeechTests.SERVER + "/cognitiveservices/v1", saved.TTSSetting.AzureUrl);
                // Only the Azure URL is entered, so the OpenAI URL is expected to stay at its
                // default.
                Assert.Equal(TTSSettingData.DefaultOpenAIUrl, saved.TTSSetting.OpenAIUrl);
                Assert.True(saved.ProxySetting.IsEnable);
                // Host and port are joined so one comparison checks both.
                Assert.Equal("proxy.local:3128", saved.ProxySetting.Host + ":" + saved.ProxySetting.Port);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void SchedulePage_ListsTheSchedules_FollowsTheirNextTime_AndSwitchesThemOff()
        {
            MainForm form = MainWindowTests.OpenMainWindow();
            // Due tomorrow, so nothing is spoken.
            int tomorrow = 1 << (((int)DateTime.Now.AddDays(1).DayOfWeek + 6) % 7);
            // FirstSound 2 is expected to show as "B" in the grid's third column.
            var item = new ScheduleItem() { Id = Guid.NewGuid(), Title = "Morning", SpeakText = "Good morning", FirstSound = 2 };
            item.ScheduleCfg.FrequencyType = ScheduleConfig.FREQUENCY_TYPE_WEEKLY;
            // tomorrow sets one bit per weekday with Monday as bit 0: DayOfWeek counts Sunday as
            // 0, so (day + 6) % 7 maps Monday to 0 and Sunday to 6; with tomorrow a Wednesday (3)
            // this gives 1 << 2 = 4.
            item.ScheduleCfg.FrequencyWeekly = tomorrow;
            AppSetting.Instance.AddSchedule(item);
            try
            {
                var page = OpenPage<ScheduleSettingUserControl>(form, "scheduleSettingNavLabel");
                DataGridView grid = TestSupport.Field<DataGridView>(page, "scheduleDataGridView");
                // Single holds because the settings were reset, leaving this item as the only
                // schedule.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(new object[] { "Morning", "Good morning", "B" }, row.Cells.Cast<DataGridViewCell>().Take(3).Select(x => x.FormattedValue));

                DateTime next = DateTime.Today.AddDays(1).AddHours(8);
                // Raising the next-time change for this id is expected to update the grid's fifth
                // column to the same text GetNextSpeakTimeFormat makes for that time.
                AppSetting.Instance.OnScheduleNextSpeakTimeChanged(item.Id, next);
                string expected = new ScheduleItem() { NextSpeakTime = next }.GetNextSpeakTimeFormat();
                Assert.True(TestSupport.PumpUntil(() => (string)row.Cells[4].FormattedValue == expected, 2000));

                // OnCellContentClick is not public, so it is invoked through reflection; column 3
                // of row 0 is the cell that switches the schedule off and saves that.
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(3, 0) });
                Assert.False(TestSupport.SavedSettings().ScheduleSetting.ScheduleItems.Single().ScheduleCfg.IsEnable);
            }
            finally
            {
                // Removes the test item from the settings and from the running service.
                AppSetting.Instance.DeleteSchedule(item.Id.ToString());
                Schedule.ScheduleService.Instance.Update();
                form.Close();
            }
        }
    }
}
