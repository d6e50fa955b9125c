/*
 * Opens the main window as the program does and checks its navigation, language switching, tray
 * behaviour and the delayed saving of the volume. OpenMainWindow is shared with the other test
 * classes: it deletes the saved settings files, rewrites api.cfg with a fixed port, builds and
 * shows MainForm and pumps briefly so loading finishes before tests reach into private fields
 * through TestSupport.Field. Tests close the form in finally; the language test also puts the
 * global language back, because it lives outside any one form.
 */
using Newtonsoft.Json;
using ObdeNix.TTS.Interface.CustomControls;
using ObdeNix.TTS.Interface.Database;
using ObdeNix.TTS.Interface.Settings;
using ObdeNix.TTS.Interface.TTS;
using ObdeNix.TTS.Interface.UserControls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ObdeNix.TTS.Interface.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Written into api.cfg as its Port each time the settings are reset, so every test window
        /// gets the same value.
        /// </summary>
        public const int API_PORT = 18686;

        /// <summary>
        /// Starts the main window as Program.Main does, on a fresh set of settings.
        /// </summary>
        public static MainForm OpenMainWindow(bool resetSettings = true)
        {
            // With resetSettings false the existing files are kept, so a window can be reopened on
            // what an earlier one saved.
            if (resetSettings)
            {
                // These four files are deleted so their defaults apply; api.cfg is rewritten
                // instead of deleted so the port stays fixed.
                foreach (string file in new[] { "general.cfg", "tts_v2.cfg", "proxy.cfg", "schedule.cfg" })
                {
                    TestSupport.DeleteFiles(TestSupport.ConfigPath(file));
                }
                File.WriteAllText(TestSupport.ConfigPath("api.cfg"), "{\"Port\":" + API_PORT + "}");
            }
            MainForm form = new MainForm();
            form.Show();
            // Pumping after Show lets messages queued while the form loads run before the test
            // inspects it.
            TestSupport.Pump(300);
            return form;
        }

        static NavItemLabel Nav(MainForm form, string name)
        {
            return TestSupport.Field<NavItemLabel>(form, name);
        }

        /// <summary>
        /// Controls[0] is taken as the page currently shown in the content panel.
        /// </summary>
        static Control FrontPage(MainForm form)
        {
            return TestSupport.Field<Panel>(form, "contentPanel").Controls[0];
        }

        [Fact]
        public void MainWindow_OpensOnTheDashboardInVietnamese()
        {
            MainForm form = OpenMainWindow();
            try
            {
                // The title joins the fixed name with the current version in brackets.
                Assert.Equal("OBDENIX TTS CLIENT (" + Base.Global.CurrentVersion + ")", form.Text);
                Assert.IsType<DashboardUserControl>(FrontPage(form));
                Assert.Equal("Bảng điều khiển", Nav(form, "dashboardLabel").Text);
                Assert.Equal("TTS", Nav(form, "ttsSettingNavLabel").IconText);
                Assert.True(Nav(form, "dashboardLabel").IsActived);
                Assert.Equal("Thống kê", TestSupport.Field<GroupBox>(FrontPage(form), "groupBox1").Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void NavItems_SwitchPagesAndMarkTheActiveOne()
        {
            MainForm form = OpenMainWindow();
            try
            {
                var pages = new Dictionary<string, Type>
                {
                    { "ttsSettingNavLabel", typeof(TTSSettingUserControl) },
                    { "apiSettingNavLabel", typeof(APISettingUserControl) },
                    { "proxySettingNavLabel", typeof(ProxySettingUserControl) },
                    { "scheduleSettingNavLabel", typeof(ScheduleSettingUserControl) },
                    { "generalSettingNavLabel", typeof(GeneralSettingUserControl) },
                    { "dashboardLabel", typeof(DashboardUserControl) }
                };
                // Each navigation item is clicked in turn; after each click the inner loop
                // requires the clicked label, and only it, to be marked active.
                foreach (var page in pages)
                {
                    TestSupport.Click(Nav(form, page.Key));
                    TestSupport.Pump(50);
                    Assert.IsType(page.Value, FrontPage(form));
                    foreach (string name in pages.Keys)
                    {
                        Assert.Equal(name == page.Key, Nav(form, name).IsActived);
                    }
                }
                // A page opened again is the same instance.
                Assert.Equal(6, TestSupport.Field<Panel>(form, "contentPanel").Controls.Count);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Language_ChangesEveryTextAtOnceAndIsKept()
        {
            MainForm form = OpenMainWindow();
            try
            {
                TestSupport.Click(Nav(form, "generalSettingNavLabel"));
                // Setting Checked in code, without a click, is expected to be enough to switch the
                // language.
                TestSupport.Field<RadioButton>(FrontPage(form), "enLangRadio").Checked = true;
                TestSupport.Pump(50);

                Assert.Equal("Dashboard", Nav(form, "dashboardLabel").Text);
                Assert.Equal("Language", TestSupport.Field<Label>(FrontPage(form), "label2").Text);
                NotifyIcon tray = TestSupport.Field<NotifyIcon>(form, "notifyIcon1");
                // The tray menu's two items are expected in this order, Open then Exit, which the
                // tray test relies on when it uses Items[0] and Items[1].
                Assert.Equal(new[] { "Open", "Exit" }, tray.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(x => x.Text));
                // The dashboard page was created before the switch, so this shows an existing
                // page's texts are changed too, not only newly built ones.
                TestSupport.Click(Nav(form, "dashboardLabel"));
                Assert.Equal("Statistics", TestSupport.Field<GroupBox>(FrontPage(form), "groupBox1").Text);

                Assert.Equal(Common.Internationalization.LANGUAGE_ENUM.English, TestSupport.SavedSettings().GeneralSetting.Language);
            }
            finally
            {
                form.Close();
                // Put back because the language is global; later tests that expect Vietnamese
                // texts would fail otherwise.
                Base.Global.UpdateLanguage(Common.Internationalization.LANGUAGE_ENUM.Vietnamese);
            }
        }

        [Fact]
        public void Tray_MinimizeHidesTheWindow_OpenBringsItBack_ExitSavesTheStore()
        {
            // No try/finally here: the test ends by exiting through the tray menu, which disposes
            // the form.
            MainForm form = OpenMainWindow();
            TestSupport.Click(Nav(form, "generalSettingNavLabel"));
            // With this option on, the test expects minimizing to hide the window and show the
            // tray icon instead.
            TestSupport.Field<CheckBox>(FrontPage(form), "showInTaskBarCheckbox").Checked = true;
            NotifyIcon tray = TestSupport.Field<NotifyIcon>(form, "notifyIcon1");

            form.WindowState = FormWindowState.Minimized;
            TestSupport.Pump(100);
            Assert.False(form.Visible);
            Assert.True(tray.Visible, "tray visible");

            tray.ContextMenuStrip.Items[0].PerformClick();
            TestSupport.Pump(100);
            Assert.True(form.Visible, "form visible");
            Assert.False(tray.Visible);

            // A change that only AutoSave writes.
            DateTime day = new DateTime(2003, 4, 5, 6, 7, 8);
            // The data file for the item's fixed day is deleted first so it ends up holding only
            // this item.
            TestSupport.DeleteFiles(TestSupport.DataPath("05_04_2003.dt"));
            var item = new TTSService.SpeakItem() { Id = "exit-test", Time = day, SpeakContent = "x", Status = TTSService.STATUS_ENUM.WAITING };
            // Saved twice under the same Id, first WAITING then CANCEL; the file is later read
            // expecting exactly one line, and that line must hold the later status.
            SpeakDatabase.Instance.SaveSpeakItem(item);
            item.Status = TTSService.STATUS_ENUM.CANCEL;
            SpeakDatabase.Instance.SaveSpeakItem(item);

            // Exit is expected to close and dispose the form and write the store to disk.
            tray.ContextMenuStrip.Items[1].PerformClick();
            TestSupport.Pump(100);
            Assert.True(form.IsDisposed, "disposed");
            // Each line of the data file is one JSON item; Single throws if the file has no line
            // or more than one.
            var stored = JsonConvert.DeserializeObject<TTSService.SpeakItem>(File.ReadAllLines(TestSupport.DataPath("05_04_2003.dt")).Single());
            Assert.Equal(TTSService.STATUS_ENUM.CANCEL, stored.Status);
        }

        [Fact]
        public void Volume_IsSavedASecondAfterTheSliderMoves()
        {
            MainForm form = OpenMainWindow();
            try
            {
                TrackBar volume = TestSupport.Field<TrackBar>(FrontPage(form), "volumeTrackBar");
                // Two quick moves: after 300 ms the saved volume is still 10, and within 3 seconds
                // it becomes 5, so only the last value is saved after the delay.
                volume.Value = 3;
                volume.Value = 5;
                TestSupport.Pump(300);
                Assert.Equal(10, TestSupport.SavedSettings().TTSSetting.Volume);
                Assert.True(TestSupport.PumpUntil(() => TestSupport.SavedSettings().TTSSetting.Volume == 5, 3000));
            }
            finally
            {
                form.Close();
            }
        }

    }
}
