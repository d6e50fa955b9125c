/*
 * Tests how ScheduleItem works out its next speak time, how AppSetting stores schedules in its
 * file, and how ScheduleService keeps its running set in step with the settings, ending with a
 * live run through TTSService. xUnit builds a new instance per test, so the constructor deletes
 * schedule.cfg and picks the OpenAI engine before each one. Item gives every schedule the same
 * times of day, 8:00 for the once time and 9:00 to 17:00 every 15 minutes for the interval, so
 * expected results can be read straight off; tests with Oc 0 check the once time, those with Oc 1
 * the interval.
 */
using ObdeNix.TTS.Interface.Schedule;
using ObdeNix.TTS.Interface.Settings;
using ObdeNix.TTS.Interface.TTS;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

namespace ObdeNix.TTS.Interface.Tests
{
    public class ScheduleTests
    {
        public ScheduleTests()
        {
            TestSupport.DeleteFiles(TestSupport.ConfigPath("schedule.cfg"));
            SpeechTests.UseEngine(TTS_ENGINE_ENUM.OpenAI);
        }

        /// <summary>
        /// Only the time of day of these fixed dates appears in the expected results; setup runs
        /// last so a test can override any of them.
        /// </summary>
        static ScheduleItem Item(int oc, int frequencyType, Action<ScheduleConfig> setup = null)
        {
            var item = new ScheduleItem() { Id = Guid.NewGuid(), Title = "t", SpeakText = "Schedule test" };
            item.ScheduleCfg.Oc = oc;
            item.ScheduleCfg.FrequencyType = frequencyType;
            item.ScheduleCfg.OcTime = new DateTime(2000, 1, 1, 8, 0, 0);
            item.ScheduleCfg.StartTime = new DateTime(2000, 1, 1, 9, 0, 0);
            item.ScheduleCfg.EndTime = new DateTime(2000, 1, 1, 17, 0, 0);
            item.ScheduleCfg.OcMinute = 15;
            setup?.Invoke(item.ScheduleCfg);
            return item;
        }

        /// <summary>
        /// A Monday at 10:00, after the 8:00 once time and inside the 9:00 to 17:00 window.
        /// </summary>
        static readonly DateTime Monday = new DateTime(2026, 12, 14, 10, 0, 0);

        [Fact]
        public void CalcNextProcessTime_Once_DailyWeeklyMonthly()
        {
            var daily = Item(0, ScheduleConfig.FREQUENCY_TYPE_DAILY, c => c.EveryDay = 2);
            // First call from Monday 10:00 gives Monday 8:00, earlier than the reference, since no
            // time was set before; the second call moves EveryDay = 2 days on, to Wednesday 8:00.
            daily.CalcNextProcessTime(Monday);
            Assert.Equal(new DateTime(2026, 12, 14, 8, 0, 0), daily.NextSpeakTime);
            daily.CalcNextProcessTime(Monday);
            Assert.Equal(new DateTime(2026, 12, 16, 8, 0, 0), daily.NextSpeakTime);

            var weekly = Item(0, ScheduleConfig.FREQUENCY_TYPE_WEEKLY,
                c => c.FrequencyWeekly = (int)(FrequencyWeeklyEnum.Wednesday | FrequencyWeeklyEnum.Friday));
            // From Monday, Wednesday and Friday selected: Wednesday 8:00 comes first, and
            // computing again from that time gives Friday 8:00.
            weekly.CalcNextProcessTime(Monday);
            Assert.Equal(new DateTime(2026, 12, 16, 8, 0, 0), weekly.NextSpeakTime);
            weekly.CalcNextProcessTime(weekly.NextSpeakTime.Value);
            Assert.Equal(new DateTime(2026, 12, 18, 8, 0, 0), weekly.NextSpeakTime);

            var monthly = Item(0, ScheduleConfig.FREQUENCY_TYPE_MONTHLY, c => c.FrequencyMonthly = (int)FrequencyMonthlyEnum.March);
            // With only March selected, the result keeps the reference's day of month (the 14th)
            // in the next March at 8:00.
            monthly.CalcNextProcessTime(Monday);
            Assert.Equal(new DateTime(2027, 3, 14, 8, 0, 0), monthly.NextSpeakTime);
        }

        [Fact]
        public void CalcNextProcessTime_Interval_DailyWeeklyMonthly()
        {
            var daily = Item(1, ScheduleConfig.FREQUENCY_TYPE_DAILY);
            // Interval steps: at 8:00 the next is the 9:00 start; at 12:00 it is 12:15; at 16:50
            // the next step would pass 17:00, so it rolls to 9:00 the next day.
            daily.CalcNextProcessTime(Monday.Date.AddHours(8));
            Assert.Equal(Monday.Date.AddHours(9), daily.NextSpeakTime);
            daily.CalcNextProcessTime(Monday.Date.AddHours(12));
            Assert.Equal(Monday.Date.AddHours(12).AddMinutes(15), daily.NextSpeakTime);
            daily.CalcNextProcessTime(Monday.Date.AddHours(16).AddMinutes(50));
            Assert.Equal(Monday.Date.AddDays(1).AddHours(9), daily.NextSpeakTime);

            var weekly = Item(1, ScheduleConfig.FREQUENCY_TYPE_WEEKLY, c => c.FrequencyWeekly = (int)FrequencyWeeklyEnum.Monday);
            // With only Monday selected, a Tuesday reference rolls to the following Monday at
            // 9:00.
            weekly.CalcNextProcessTime(Monday.AddDays(1));
            Assert.Equal(Monday.Date.AddDays(7).AddHours(9), weekly.NextSpeakTime);
            // Past EndTime on a selected day, the next selected day is taken.
            weekly.NextSpeakTime = null;
            // NextSpeakTime is cleared first so the computation starts fresh from the given time
            // rather than from the earlier result.
            weekly.CalcNextProcessTime(Monday.Date.AddHours(18));
            Assert.Equal(Monday.Date.AddDays(7).AddHours(9), weekly.NextSpeakTime);

            var monthly = Item(1, ScheduleConfig.FREQUENCY_TYPE_MONTHLY, c => c.FrequencyMonthly = (int)FrequencyMonthlyEnum.December);
            // Inside the window in a selected month, the first call gives the reference time
            // itself, 10:00, and the second moves on by 15 minutes.
            monthly.CalcNextProcessTime(Monday);
            Assert.Equal(Monday, monthly.NextSpeakTime);
            monthly.CalcNextProcessTime(Monday);
            Assert.Equal(Monday.AddMinutes(15), monthly.NextSpeakTime);
            monthly.NextSpeakTime = null;
            // On the last day of the selected month after 17:00, the next result is the first day
            // of that month a year on at 9:00, unlike the once case above, which kept the day of
            // month.
            monthly.CalcNextProcessTime(new DateTime(2026, 12, 31, 18, 0, 0));
            Assert.Equal(new DateTime(2027, 12, 1, 9, 0, 0), monthly.NextSpeakTime);
        }

        [Fact]
        public void CalcToDayNextProcessTime_SkipsWhatIsPast()
        {
            DateTime now = DateTime.Now;
            // Once time five minutes ago and NextSpeakTime three days ago: the result must skip
            // today's passed time, so the assert accepts anything after now and within a day.
            var item = Item(0, ScheduleConfig.FREQUENCY_TYPE_DAILY, c => c.OcTime = now.AddMinutes(-5));
            item.NextSpeakTime = now.Date.AddDays(-3);
            item.CalcToDayNextProcessTime();
            Assert.True(item.NextSpeakTime > now && item.NextSpeakTime <= now.AddDays(1), item.NextSpeakTime.ToString());
        }

        [Fact]
        public void GetFirstSound_GivesTheSlotsFile()
        {
            // TypeBAudio is set on the shared settings; slot 1 gives the built-in A_Default.wav,
            // slot 2 the configured file, and an unset FirstSound gives "NONE".
            AppSetting.Instance.ScheduleSetting.TypeBAudio = "bell.wav";
            Assert.Equal("A_Default.wav", Item(0, 0).With(x => x.FirstSound = 1).GetFirstSound());
            Assert.Equal("bell.wav", Item(0, 0).With(x => x.FirstSound = 2).GetFirstSound());
            Assert.Equal("NONE", Item(0, 0).GetFirstSound());
        }

        [Fact]
        public void AppSetting_AddsUpdatesAndDeletesSchedulesInTheFile()
        {
            var item = Item(0, 0);
            AppSetting.Instance.AddSchedule(item);

            var edit = item.Clone();
            edit.SpeakText = "Edited";
            edit.ScheduleCfg.OcMinute = 30;
            // The saved result shows SpeakText changed but OcMinute still 15, so with false the
            // stored config is kept; the config changes only through UpdateScheduleConfig.
            AppSetting.Instance.UpdateSchedule(edit, false);
            var cfg = item.ScheduleCfg.Clone();
            cfg.IsEnable = false;
            AppSetting.Instance.UpdateScheduleConfig(item.Id, cfg);

            // A separate AppSetting loaded from disk makes the assertions check what was written
            // to the file, not what the singleton holds in memory.
            var saved = new AppSetting();
            saved.Load();
            var stored = saved.ScheduleSetting.ScheduleItems.Single();
            Assert.Equal("Edited", stored.SpeakText);
            Assert.Equal(15, stored.ScheduleCfg.OcMinute);
            Assert.False(stored.ScheduleCfg.IsEnable);

            AppSetting.Instance.DeleteSchedule(item.Id.ToString());
            saved.Load();
            Assert.Empty(saved.ScheduleSetting.ScheduleItems);
        }

        static Dictionary<Guid, ScheduleItem> Running(ScheduleService service)
        {
            // Reads the service's private running set by its field name.
            return TestSupport.Field<Dictionary<Guid, ScheduleItem>>(service, "_runningSchedules");
        }

        static bool WaitFor(Func<bool> condition)
        {
            // Polls up to 300 times with 10 ms sleeps, about 3 seconds, on the test thread without
            // pumping messages, and returns false if the condition never holds.
            for (int i = 0; i < 300; i++)
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(10);
            }
            return false;
        }

        [Fact]
        public void ScheduleService_Update_AddsChangesAndRemovesItems()
        {
            // Due tomorrow, so nothing is spoken.
            int tomorrow = 1 << (((int)DateTime.Now.AddDays(1).DayOfWeek + 6) % 7);
            var first = Item(0, ScheduleConfig.FREQUENCY_TYPE_WEEKLY, c => c.FrequencyWeekly = tomorrow);
            var second = Item(0, ScheduleConfig.FREQUENCY_TYPE_WEEKLY, c => c.FrequencyWeekly = tomorrow);
            // Disabled and with no weekday set, this item is expected never to enter the running
            // set.
            var off = Item(0, ScheduleConfig.FREQUENCY_TYPE_WEEKLY, c => c.IsEnable = false);
            AppSetting.Instance.AddSchedule(first);
            AppSetting.Instance.AddSchedule(second);
            AppSetting.Instance.AddSchedule(off);
            // A new service rather than the shared Instance, so its running set starts empty and
            // holds only what this test's Update calls add.
            var service = new ScheduleService();

            service.Update();
            // Only the two enabled items are expected, each with a computed NextSpeakTime.
            Assert.True(WaitFor(() => Running(service).Count == 2 && Running(service).Values.All(x => x.NextSpeakTime != null)));

            var edit = first.Clone();
            edit.SpeakText = "Changed";
            // After UpdateSchedule with true and a new Update, the running copy is expected to
            // carry the changed text.
            AppSetting.Instance.UpdateSchedule(edit, true);
            service.Update();
            Assert.True(WaitFor(() => Running(service)[first.Id].SpeakText == "Changed"));

            var cfg = second.ScheduleCfg.Clone();
            cfg.IsEnable = false;
            AppSetting.Instance.UpdateScheduleConfig(second.Id, cfg);
            AppSetting.Instance.DeleteSchedule(first.Id.ToString());
            service.Update();
            // Disabling one item and deleting the other must empty the running set after Update.
            Assert.True(WaitFor(() => Running(service).Count == 0));
            // The disabled item's stored NextSpeakTime is expected to be cleared to null.
            Assert.Null(AppSetting.Instance.ScheduleSetting.ScheduleItems.Single(x => x.Id == second.Id).NextSpeakTime);
        }

        [Fact]
        public void Schedule_EveryMinute_IsSpokenWithItsChimeAndMovesOn()
        {
            // Blocking collections let the handlers add from any thread while the test waits with
            // TryTake and a timeout.
            var spoken = new BlockingCollection<TTSService.SpeakItem>();
            var nextTimes = new BlockingCollection<DateTime?>();
            EventHandler<TTSService.SpeakItem> onSpeak = (s, e) =>
            {
                // Only finished items with this test's text are counted, so other speech cannot
                // satisfy the wait.
                if (e.SpeakContent == "Every minute" && e.Status == TTSService.STATUS_ENUM.DONE)
                {
                    spoken.Add(e);
                }
            };
            EventHandler<ScheduleNextSpeakTimeChangedArg> onNext = (s, e) => nextTimes.Add(e.NextSpeakTime);
            // The chimes are written at start, as the window does before its services start.
            Assert.True(Base.Global.Initialize());
            SpeechTests.UseEngine(TTS_ENGINE_ENUM.OpenAI);
            TTSService.SpeakItemUpdated += onSpeak;
            AppSetting.Instance.ScheduleNextSpeakTimeChanged += onNext;
            // The speech service must be running for the scheduled item to be spoken.
            TTSService.Start();
            DateTime now = DateTime.Now;
            // Every minute within a window that began a minute ago and ends in an hour, so the
            // first speak time is due at once.
            var item = Item(1, ScheduleConfig.FREQUENCY_TYPE_DAILY, c =>
            {
                c.OcMinute = 1;
                c.StartTime = now.AddMinutes(-1);
                c.EndTime = now.AddHours(1);
            });
            item.SpeakText = "Every minute";
            item.FirstSound = 1;
            try
            {
                AppSetting.Instance.AddSchedule(item);
                ScheduleService.Instance.Update();

                Assert.True(spoken.TryTake(out var done, 20000), "not spoken");
                // FirstSound 1 is expected to resolve to the full path of A_Default.wav, and that
                // file must exist on disk.
                Assert.Equal(TTSService.GetAudioPath("A_Default.wav"), done.FirstSound);
                Assert.True(File.Exists(done.FirstSound));
                DateTime? next = null;
                // Earlier next times are taken and dropped until one lies at least 50 seconds
                // after the start, showing the schedule moved on by its one-minute step after
                // speaking.
                Assert.True(WaitFor(() => nextTimes.TryTake(out next) && next > now.AddSeconds(50)));
            }
            finally
            {
                // Deletes the item and updates the shared service, then unhooks the handlers so
                // later tests' speech and schedules do not reach these collections.
                AppSetting.Instance.DeleteSchedule(item.Id.ToString());
                ScheduleService.Instance.Update();
                TTSService.SpeakItemUpdated -= onSpeak;
                AppSetting.Instance.ScheduleNextSpeakTimeChanged -= onNext;
            }
        }
    }

    static class ScheduleItemExtensions
    {
        /// <summary>
        /// Runs the change on the item and returns that same item, so an item can be set up inside
        /// an expression.
        /// </summary>
        public static ScheduleItem With(this ScheduleItem item, Action<ScheduleItem> change)
        {
            change(item);
            return item;
        }

        /// <summary>
        /// Builds a new ScheduleConfig filled through CopyFrom, so a test can change IsEnable on
        /// the copy and hand it to UpdateScheduleConfig.
        /// </summary>
        public static ScheduleConfig Clone(this ScheduleConfig config)
        {
            var copy = new ScheduleConfig();
            copy.CopyFrom(config);
            return copy;
        }
    }
}
