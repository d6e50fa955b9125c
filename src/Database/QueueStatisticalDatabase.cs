/*
 * Keeps a per-day record of the highest number reported each day, stored as JSON in "q.dt" in a
 * "data" folder beside the application. The constructor creates the folder and loads the file
 * once. Update then raises today's entry and rewrites the whole file, and GetLastSevenDay reads
 * the in-memory list back as seven daily values. Both public methods take the same lock on the
 * shared list, and one shared object is reached through Instance.
 */
using Newtonsoft.Json;
using ObdeNix.TTS.Interface.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ObdeNix.TTS.Interface.Database
{
    public class QueueStatisticalDatabase
    {
        const string DATA_DIR = "data";
        /// <summary>
        /// Daily entries in the order they were appended, so the oldest day is first. After Load
        /// this list is never null.
        /// </summary>
        List<Statistical> _datas;
        object _lock = new object();
        static QueueStatisticalDatabase _instance;
        string _rootDir = "";
        public QueueStatisticalDatabase()
        {
            try
            {
                // Errors while creating the folder are swallowed, so Load still runs and falls
                // back to an empty list if the file can't be read.
                _rootDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DATA_DIR);
                if (!Directory.Exists(_rootDir))
                    Directory.CreateDirectory(_rootDir);
            }
            catch { }
            Load();
        }
        void Load()
        {
            try
            {
                string dbPath = Path.Combine(_rootDir, "q.dt");
                if (!File.Exists(dbPath))
                    return;
                string content = File.ReadAllText(dbPath);
                // A missing file, a read or parse failure, or a null result all end with an empty
                // list through the finally block.
                _datas = JsonConvert.DeserializeObject<List<Statistical>>(content);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            finally
            {
                // The finally block also runs on the early return for a missing file.
                if (_datas == null)
                    _datas = new List<Statistical>();
            }
        }
        public void Update(int num)
        {
            lock (_lock)
            {
                DateTime date = DateTime.Now.Date;
                // Entries are matched by local calendar date, so local midnight starts a new
                // entry.
                Statistical statistical = _datas.FirstOrDefault(x => x.Time == date);
                if (statistical == null)
                {
                    statistical = new Statistical(date);
                    _datas.Add(statistical);
                }
                else
                {
                    // Only a larger value replaces an existing one. If today holds 5, Update(3)
                    // changes nothing and writes nothing, while Update(8) stores 8. A new day's
                    // entry takes num as given.
                    if (num <= statistical.Num)
                        return;
                }
                statistical.Num = num;
                try
                {
                    // Keeps the newest 31 days by removing from the front, which relies on entries
                    // being appended in date order.
                    while (_datas.Count > 31)
                    {
                        _datas.RemoveAt(0);
                    }
                    // FileMode.Create truncates the file, so the whole list is rewritten on every
                    // change.
                    using (FileStream stream = new FileStream(Path.Combine(_rootDir, "q.dt"), FileMode.Create))
                    {
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            string content = JsonConvert.SerializeObject(_datas);
                            writer.Write(content);
                        }
                    }
                }
                catch (Exception exc)
                {
                    Logger.Error(exc);
                    // The in-memory value has already changed by the time a write failure is
                    // logged and rethrown to the caller.
                    throw exc;
                }
            }
        }
        public List<int> GetLastSevenDay()
        {
            List<int> result = new List<int>();
            DateTime now = DateTime.Now;
            now = now.Date;
            // The loop covers today minus 7 through yesterday and excludes today. On the 10th it
            // yields the days 3 to 9, with 0 for any day that has no entry, so there are always
            // seven values.
            DateTime begin = now.AddDays(-7);
            lock (_lock)
            {
                for (int i = 7; i > 0; i--)
                {
                    Statistical s = _datas.FirstOrDefault(x => x.Time == begin);
                    if (s != null)
                    {
                        result.Add(s.Num);
                    }
                    else
                    {
                        result.Add(0);
                    }
                    begin = begin.AddDays(1);
                }
            }
            return result;
        }
        public static QueueStatisticalDatabase Instance
        {
            get
            {
                // Created lazily on first access.
                return _instance ?? (_instance = new QueueStatisticalDatabase());
            }
        }
    }
}
