/*
 * Tests the file-backed stores in the data folder: SpeakDatabase's per-day item files,
 * StatisticalDatabase's daily totals in s.dt and QueueStatisticalDatabase's daily queue peaks in
 * q.dt. Each test first writes or deletes the files, then checks through new instances, so every
 * result is read back from disk.
 */
using Newtonsoft.Json;
using ObdeNix.TTS.Interface.Database;
using ObdeNix.TTS.Interface.TTS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace ObdeNix.TTS.Interface.Tests
{
    public class DatabaseTests
    {
        static TTSService.SpeakItem NewItem(DateTime time, string text, TTSService.STATUS_ENUM status)
        {
            return new TTSService.SpeakItem()
            {
                Id = Guid.NewGuid().ToString(),
                Time = time,
                SpeakContent = text,
                Status = status
            };
        }

        [Fact]
        public void SpeakDatabase_SavesUpdatesCountsAndReloads()
        {
            DateTime day = new DateTime(2001, 2, 3, 10, 0, 0);
            // The file name comes from the item's date in dd_MM_yyyy form.
            string file = TestSupport.DataPath("03_02_2001.dt");
            TestSupport.DeleteFiles(file);
            SpeakDatabase db = new SpeakDatabase();

            var first = NewItem(day, "Xin chào", TTSService.STATUS_ENUM.WAITING);
            var second = NewItem(day.AddMinutes(1), "Goodbye", TTSService.STATUS_ENUM.WAITING);
            second.ApiData = "{\"plate\":\"A\"}";
            Assert.True(db.SaveSpeakItem(first));
            Assert.True(db.SaveSpeakItem(second));
            // Each new item is appended as a line at once.
            Assert.Equal(2, File.ReadAllLines(file).Length);

            // An update of a stored item is not new, and reaches the file on AutoSave.
            first.Status = TTSService.STATUS_ENUM.DONE;
            // SaveSpeakItem returns true only for an id it has not stored before.
            Assert.False(db.SaveSpeakItem(first));
            second.Status = TTSService.STATUS_ENUM.SPEAKING;
            second.SetText("A vào cổng");
            Assert.False(db.SaveSpeakItem(second));
            db.AutoSave();

            int speaking = 0, cancel = 0, waiting = 0, error = 0, done = 0;
            // Unfiltered, the day has one SPEAKING and one DONE item. The filter "xin" matches
            // "Xin chào" regardless of case, so only the DONE first item counts.
            db.CountStatus(day, "", ref speaking, ref cancel, ref waiting, ref error, ref done);
            Assert.Equal(new[] { 1, 1 }, new[] { speaking, done });
            speaking = done = 0;
            db.CountStatus(day, "xin", ref speaking, ref cancel, ref waiting, ref error, ref done);
            Assert.Equal(new[] { 0, 1 }, new[] { speaking, done });

            // Reloaded from the file: a speaking item reads back as done, a formatted one without
            // its data. A blank and a cut-off line, as an interrupted write leaves, are skipped.
            File.AppendAllText(file, "\n{\"Id\": \"cut");
            List<TTSService.SpeakItem> items = new SpeakDatabase().GetSpeakItems(day);
            // Only the two whole items survive.
            Assert.Equal(2, items.Count);
            var reloaded = items.Single(x => x.Id == second.Id);
            Assert.Equal(TTSService.STATUS_ENUM.DONE, reloaded.Status);
            Assert.Equal("A vào cổng", reloaded.SpeakContent);
            Assert.Null(reloaded.ApiData);
        }

        static void WriteStatisticals(string fileName, Dictionary<DateTime, int> nums)
        {
            var list = nums.Select(x => new Statistical(x.Key) { Num = x.Value }).ToList();
            File.WriteAllText(TestSupport.DataPath(fileName), JsonConvert.SerializeObject(list));
        }

        [Fact]
        public void StatisticalDatabase_SumsTodayYesterdayWeekAndMonth()
        {
            DateTime today = DateTime.Now.Date;
            var nums = new Dictionary<DateTime, int>();
            for (int i = 0; i < 10; i++)
            {
                // Each day gets its own bit, so any sum shows exactly which days it took: today is
                // 1 and yesterday is 2.
                nums[today.AddDays(-i)] = 1 << i;
            }
            WriteStatisticals("s.dt", nums);

            var values = new StatisticalDatabase().GetSimple();

            // The week runs from Monday: back to the last Sunday, not counting it.
            int daysInWeek = today.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)today.DayOfWeek;
            // On a Wednesday daysInWeek is 3, so Monday, Tuesday and today count: 4 + 2 + 1 = 7.
            // On a Sunday the six days before it count as well.
            int week = nums.Where(x => x.Key > today.AddDays(-daysInWeek)).Sum(x => x.Value);
            // Early in the month, some of the ten days fall in the previous month and are left
            // out.
            int month = nums.Where(x => x.Key.Month == today.Month && x.Key.Year == today.Year).Sum(x => x.Value);
            // GetSimple gives today, yesterday, the week and the month.
            Assert.Equal(Tuple.Create(1, 2, week, month), values);
        }

        [Fact]
        public void StatisticalDatabase_AddCountsTheDayAndWritesIt()
        {
            TestSupport.DeleteFiles(TestSupport.DataPath("s.dt"));
            StatisticalDatabase db = new StatisticalDatabase();
            db.Add(NewItem(DateTime.Now, "a", TTSService.STATUS_ENUM.DONE));
            db.Add(NewItem(DateTime.Now, "b", TTSService.STATUS_ENUM.DONE));

            // A new instance reads s.dt, so each Add must have written it.
            Assert.Equal(2, new StatisticalDatabase().GetSimple().Item1);
        }

        [Fact]
        public void StatisticalDatabases_StartEmptyWhenTheDataFolderCannotBeMade()
        {
            string dataDir = Path.Combine(TestSupport.BaseDir, "data");
            // With the folder moved aside and a file under its name, the folder cannot be made,
            // and both databases must start empty instead of throwing.
            Directory.Move(dataDir, dataDir + ".keep");
            try
            {
                File.WriteAllText(dataDir, "");
                Assert.Equal(Tuple.Create(0, 0, 0, 0), new StatisticalDatabase().GetSimple());
                Assert.Equal(new List<int> { 0, 0, 0, 0, 0, 0, 0 }, new QueueStatisticalDatabase().GetLastSevenDay());
            }
            finally
            {
                // The folder is restored even if an assertion fails.
                File.Delete(dataDir);
                Directory.Move(dataDir + ".keep", dataDir);
            }
        }

        [Fact]
        public void QueueStatisticalDatabase_KeepsPeaksAndGivesTheSevenDaysBeforeToday()
        {
            DateTime today = DateTime.Now.Date;
            var nums = new Dictionary<DateTime, int>();
            for (int i = 0; i <= 8; i++)
            {
                // Day -i holds i + 1, and day -3 is removed to show a gap.
                nums[today.AddDays(-i)] = i + 1;
            }
            nums.Remove(today.AddDays(-3));
            WriteStatisticals("q.dt", nums);
            QueueStatisticalDatabase db = new QueueStatisticalDatabase();

            // Days -7 to -1, oldest first, give 8, 7, 6, 5, then 0 for the missing day, then 3 and
            // 2. Today and day -8 are left out.
            Assert.Equal(new List<int> { 8, 7, 6, 5, 0, 3, 2 }, db.GetLastSevenDay());

            // Today starts at 1; Update raises it to 5, and the lower 3 does not replace it. The
            // file is written at once.
            db.Update(5);
            db.Update(3);
            var saved = JsonConvert.DeserializeObject<List<Statistical>>(File.ReadAllText(TestSupport.DataPath("q.dt")));
            Assert.Equal(5, saved.Single(x => x.Time == today).Num);
        }
    }
}
