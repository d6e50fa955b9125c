/*
 * Exercises the main window's dashboard page against files written straight into the data folder:
 * day files named dd_MM_yyyy.dt holding one JSON SpeakItem per line, and the s.dt and q.dt
 * statistics lists. Each test opens the window, drives the date pickers, search box, labels and
 * buttons or queues speech, then reads the grid and labels through private fields. Between them
 * they cover newest-first ordering, fifteen rows a page, case-insensitive search with status
 * filters, storage of an item's final status, and the today, yesterday and seven-day queue
 * figures.
 */
using Newtonsoft.Json;
using ObdeNix.TTS.Interface.CustomControls;
using ObdeNix.TTS.Interface.Database;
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
    public class DashboardTests
    {
        /// <summary>
        /// A fixed day far from the current date keeps this file apart from today's.
        /// </summary>
        static readonly DateTime Day = new DateTime(2002, 3, 4);

        static void WriteDay(DateTime day, IEnumerable<TTSService.SpeakItem> items)
        {
            // For Day this writes 04_03_2002.dt, one serialized item per line.
            File.WriteAllLines(TestSupport.DataPath(day.ToString("dd_MM_yyyy") + ".dt"), items.Select(x => JsonConvert.SerializeObject(x)));
        }

        static List<TTSService.SpeakItem> TwentyItems()
        {
            // Status cycles by i % 4: DONE, ERROR, CANCEL, DONE. Items 0, 5, 10 and 15 say "Xin
            // chào", so the search finds two DONE, one ERROR and one CANCEL (dash-10).
            var statuses = new[] { TTSService.STATUS_ENUM.DONE, TTSService.STATUS_ENUM.ERROR, TTSService.STATUS_ENUM.CANCEL, TTSService.STATUS_ENUM.DONE };
            return Enumerable.Range(0, 20).Select(i => new TTSService.SpeakItem()
            {
                Id = "dash-" + i,
                Time = Day.AddMinutes(i),
                SpeakContent = i % 5 == 0 ? "Xin chào " + i : "Item " + i,
                Status = statuses[i % 4]
            }).ToList();
        }

        static DataGridView Grid(DashboardUserControl dashboard)
        {
            return TestSupport.Field<DataGridView>(dashboard, "_dataGridView");
        }

        static List<string> Ids(DashboardUserControl dashboard)
        {
            // Each row is bound to its SpeakItem, so the ids give the displayed order.
            return Grid(dashboard).Rows.Cast<DataGridViewRow>().Select(x => ((TTSService.SpeakItem)x.DataBoundItem).Id).ToList();
        }

        [Fact]
        public void Dashboard_ListsTheStoredDaysNewestFirstFifteenAPageAndFilters()
        {
            WriteDay(Day, TwentyItems());
            WriteDay(Day.AddDays(1), Enumerable.Range(0, 3).Select(i => new TTSService.SpeakItem()
            {
                Id = "next-" + i,
                Time = Day.AddDays(1).AddMinutes(i),
                SpeakContent = "Item " + i,
                Status = TTSService.STATUS_ENUM.DONE
            }));
            MainForm form = MainWindowTests.OpenMainWindow();
            try
            {
                var dashboard = (DashboardUserControl)TestSupport.Field<Panel>(form, "contentPanel").Controls[0];
                TestSupport.Field<DateTimePicker>(dashboard, "startDateTimePicker").Value = Day;
                TestSupport.Field<DateTimePicker>(dashboard, "endDateTimePicker").Value = Day.AddDays(1);
                // Setting the pickers reloads the list, and pumping lets the queued UI work run.
                TestSupport.Pump(100);

                // The later day comes first.
                Assert.Equal(new[] { "next-2", "next-1", "next-0" }.Concat(Enumerable.Range(8, 12).Reverse().Select(i => "dash-" + i)), Ids(dashboard));
                // There are 23 items at 15 a page, so two pages: the three next-day items, then
                // dash-19 down to dash-8; page two holds dash-7 to dash-0.
                Assert.Equal("1/2", TestSupport.Field<Label>(dashboard, "label9").Text);
                // The first row is a DONE item, shown with its status text and a replay action.
                Assert.Equal("Đã đọc", Grid(dashboard).Rows[0].Cells[2].FormattedValue);
                Assert.Equal("Đọc lại", Grid(dashboard).Rows[0].Cells[3].FormattedValue);

                TestSupport.Click(TestSupport.Field<Button>(dashboard, "nextPageButton"));
                Assert.Equal(Enumerable.Range(0, 8).Reverse().Select(i => "dash-" + i), Ids(dashboard));
                // Page two is the last, so Next is disabled.
                Assert.False(TestSupport.Field<Button>(dashboard, "nextPageButton").Enabled);

                // The search is case-insensitive, in the list as in the counts.
                TextBox search = TestSupport.Field<TextBox>(dashboard, "speakContentTextBox");
                search.Text = "XIN";
                TestSupport.PressKey(search, Keys.Enter);
                // The four matches fit on one page, newest first, and the status counts use the
                // same filter.
                Assert.Equal(new[] { "dash-15", "dash-10", "dash-5", "dash-0" }, Ids(dashboard));
                Assert.Equal(4, TestSupport.Field<SpeakStatusLabel>(dashboard, "allStatusLabel").Num);
                Assert.Equal(2, TestSupport.Field<SpeakStatusLabel>(dashboard, "doneStatusLabel").Num);

                // The cancel label narrows the matches to CANCEL only and takes the selection from
                // the "all" label.
                TestSupport.Click(TestSupport.Field<SpeakStatusLabel>(dashboard, "cancelStatusLabel"));
                Assert.Equal(new[] { "dash-10" }, Ids(dashboard));
                Assert.True(TestSupport.Field<SpeakStatusLabel>(dashboard, "cancelStatusLabel").IsSelected);
                Assert.False(TestSupport.Field<SpeakStatusLabel>(dashboard, "allStatusLabel").IsSelected);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Dashboard_StoresTheFinalStatusOfWhatTheWorkerSpeaks()
        {
            MainForm form = MainWindowTests.OpenMainWindow();
            try
            {
                // No key is set, so the item ends in ERROR.
                var item = TTSService.CreateSpeakItem("Không có khóa", null);
                // Speak queues the item. Pumping the UI loop for up to 20 s lets the window's
                // worker run it, and the in-memory database copy must reach ERROR.
                TTSService.Speak(item);
                Assert.True(TestSupport.PumpUntil(() => SpeakDatabase.Instance.FindSpeakItemById(item.Time, item.Id)?.Status == TTSService.STATUS_ENUM.ERROR, 20000), "not ended");

                // AutoSave writes pending updates, and a new SpeakDatabase reads the file, which
                // shows the final status and not only the first save was stored.
                SpeakDatabase.Instance.AutoSave();
                var stored = new SpeakDatabase().GetSpeakItems(item.Time).Single(x => x.Id == item.Id);
                Assert.Equal(TTSService.STATUS_ENUM.ERROR, stored.Status);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Dashboard_ShowsTheStatisticsAndQueuePeaksOfTheDataFiles()
        {
            DateTime today = DateTime.Now.Date;
            // Today counts 7 and yesterday 4, and the queue peak is 9 two days ago.
            var stats = new List<Statistical> { new Statistical(today) { Num = 7 }, new Statistical(today.AddDays(-1)) { Num = 4 } };
            File.WriteAllText(TestSupport.DataPath("s.dt"), JsonConvert.SerializeObject(stats));
            var peaks = new List<Statistical> { new Statistical(today.AddDays(-2)) { Num = 9 } };
            File.WriteAllText(TestSupport.DataPath("q.dt"), JsonConvert.SerializeObject(peaks));
            // The databases read their files once, on first use.
            typeof(StatisticalDatabase).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(QueueStatisticalDatabase).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

            MainForm form = MainWindowTests.OpenMainWindow();
            try
            {
                var dashboard = (DashboardUserControl)TestSupport.Field<Panel>(form, "contentPanel").Controls[0];
                Assert.Equal("7", TestSupport.Field<Label>(dashboard, "toDayLabel").Text);
                Assert.Equal("4", TestSupport.Field<Label>(dashboard, "yesterDayLabel").Text);
                var bars = TestSupport.Field<FlowLayoutPanel>(dashboard, "flowLayoutPanel1").Controls.Cast<QueueStaticicalItem>().ToList();
                // The seven bars run oldest first from seven days ago to yesterday, so the day two
                // days back is the sixth bar.
                Assert.Equal(new[] { 0, 0, 0, 0, 0, 9, 0 }, bars.Select(x => TestSupport.Field<int>(x, "_num")));
            }
            finally
            {
                form.Close();
            }
        }
    }
}
