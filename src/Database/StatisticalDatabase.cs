/*
 * Keeps a running count of added speak items per calendar day in one JSON file, s.dt, in the data
 * folder. It summarises the counts as today, yesterday, this week and this month. The list is
 * loaded once in the constructor and then rewritten whole on every Add, all under one lock. Only
 * days present in the list are counted, and at most 31 entries are kept, so older days drop out of
 * the summaries.
 */
using Newtonsoft.Json;
using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.TTS;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ObdeNix.TTS.Interface.Database
{
    public class StatisticalDatabase
    {
        private const string DATA_DIR = "data";
        private static StatisticalDatabase _instance;

        public static StatisticalDatabase Instance
        {
            get
            {
                // Created on first access, and that first access reads the file, because the
                // constructor calls Load.
                return _instance ?? (_instance = new StatisticalDatabase());
            }
        }

        /// <summary>
        /// Never null after the constructor, because Load's finally block replaces null. Entries
        /// are in order of first appearance, oldest first.
        /// </summary>
        private List<Statistical> _datas = null;
        private object _lock = new object();

        private string _rootDir = "";

        public StatisticalDatabase()
        {
            try
            {
                _rootDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DATA_DIR);
                if (!Directory.Exists(_rootDir))
                {
                    Directory.CreateDirectory(_rootDir);
                }
            }
            catch
            {

            }
            Load();
        }
        private void Load()
        {
            try
            {
                string filePath = Path.Combine(_rootDir, "s.dt");
                if (!File.Exists(filePath))
                {
                    return;
                }
                // Newtonsoft.Json builds each Statistical through its single constructor, matching
                // the time parameter by name, and then sets Num from the file.
                _datas = JsonConvert.DeserializeObject<List<Statistical>>(File.ReadAllText(filePath));
                return;
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
                return;
            }
            finally
            {
                // Runs alike on a missing file, a read or parse error, or a file holding null, so
                // Add and GetSimple can assume a list exists.
                if (_datas == null)
                {
                    _datas = new List<Statistical>();
                }
            }
        }

        public void Add(TTSService.SpeakItem speakItem)
        {
            lock (_lock)
            {
                // Counts by date only, so all times on one day share an entry, and a new day
                // starts at 1.
                DateTime dateTime = speakItem.Time.Date;
                Statistical statistical = _datas.FirstOrDefault(x => x.Time == dateTime);
                if (statistical == null)
                {
                    _datas.Add(new Statistical(dateTime));
                }
                else
                {
                    statistical.Num++;
                }
                try
                {
                    // Trims from the front, where the oldest-added days sit, keeping at most 31
                    // entries. This happens before the write, so the file never holds more.
                    while (_datas.Count > 31)
                    {
                        _datas.RemoveAt(0);
                    }
                    // FileMode.Create truncates the file, so it always holds exactly the current
                    // list.
                    using (FileStream fileStream = new FileStream(Path.Combine(_rootDir, "s.dt"), FileMode.Create))
                    {
                        using (StreamWriter streamWriter = new StreamWriter(fileStream))
                        {
                            streamWriter.Write(JsonConvert.SerializeObject(_datas));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    // The error is logged and rethrown, so a failed write reaches the caller after
                    // the in-memory count has already changed.
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Hôm nay, hôm qua, trong tuần, trong tháng
        /// </summary>
        public Tuple<int, int, int, int> GetSimple()
        {
            DateTime now = DateTime.Now.Date;
            int today = 0;
            int yesterday = 0;
            int thisWeek = 0;
            int thisMonth = 0;
            lock (_lock)
            {
                Statistical statistical = _datas.FirstOrDefault(x => x.Time == now);
                if (statistical != null)
                {
                    today = statistical.Num;
                }
                statistical = _datas.FirstOrDefault(x => x.Time == now.AddDays(-1));
                if (statistical != null)
                {
                    yesterday = statistical.Num;
                }
                // Walks back from today and stops once the next day to visit is a Sunday, so the
                // week runs from Monday through today. On a Wednesday it adds Wednesday, Tuesday
                // and Monday. On a Monday it adds only Monday. On a Sunday it adds all seven days,
                // Sunday back to Monday.
                DateTime start = now;
                do
                {
                    statistical = _datas.FirstOrDefault(x => x.Time == start);
                    if (statistical != null)
                    {
                        thisWeek += statistical.Num;
                    }
                    start = start.AddDays(-1);
                }
                while (start.DayOfWeek != DayOfWeek.Sunday);
                foreach (var item in _datas)
                {
                    // Matches both year and month, so on the first day of a month only that day
                    // counts.
                    if (item.Time.Year == now.Year)
                    {
                        if (item.Time.Month == now.Month)
                        {
                            thisMonth += item.Num;
                        }
                    }
                }
            }
            return new Tuple<int, int, int, int>(today, yesterday, thisWeek, thisMonth);
        }
    }

    /// <summary>
    /// One day's tally. Time holds a date at midnight, and a new entry starts at one because it is
    /// created for the first item of that day.
    /// </summary>
    public class Statistical
    {
        public DateTime Time { get; set; }
        public int Num { get; set; }
        public Statistical(DateTime time)
        {
            Time = time;
            Num = 1;
        }
    }
}
