/*
 * Keeps a per-day record of speak items, one JSON object per line, in a file named after the day
 * in the data folder beside the executable. Each day's set is loaded into a shared cache the first
 * time any method needs it, and all cache access goes through one lock. SaveSpeakItem is the write
 * entry point. A new item is appended to the day file at once and counted in StatisticalDatabase.
 * A changed item is only updated in memory and its day is marked, so AutoSave must run before that
 * edit reaches disk, when the whole day file is rewritten.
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
    public class SpeakDatabase
    {
        private const string DATA_DIR = "data";
        private static SpeakDatabase _instance;

        public static SpeakDatabase Instance
        {
            get
            {
                // Created on first access. The public constructor can also make instances, and
                // each instance holds its own cache.
                return _instance ?? (_instance = new SpeakDatabase());
            }
        }

        /// <summary>
        /// Guards _dayDatas and dayChanged, and every method that reads or writes them takes it.
        /// </summary>
        private object _lock = new object();

        /// <summary>
        /// Cache keyed by the day string, so all items of one calendar day share a set. Once a key
        /// is added, it stays for the life of the instance.
        /// </summary>
        private Dictionary<string, HashSet<TTSService.SpeakItem>> _dayDatas = new Dictionary<string, HashSet<TTSService.SpeakItem>>();
        /// <summary>
        /// Days edited through UpdateSpeakItem that are waiting for AutoSave to rewrite their file.
        /// </summary>
        private SortedSet<string> dayChanged = new SortedSet<string>();
        private string _rootDir = "";
        public SpeakDatabase()
        {
            try
            {
                // Failures here are swallowed, so the instance is still created and any file
                // errors appear later, in the methods that touch the folder.
                _rootDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DATA_DIR);
                if (!Directory.Exists(_rootDir))
                {
                    Directory.CreateDirectory(_rootDir);
                }
            }
            catch
            {

            }
        }

        public List<TTSService.SpeakItem> GetSpeakItems(DateTime time)
        {
            lock (_lock)
            {
                // The day-month-year key with underscores also names the day's file. Each method
                // repeats this format string, so all copies must stay identical.
                string key = time.ToString("dd_MM_yyyy");
                if (!_dayDatas.ContainsKey(key))
                {
                    _dayDatas.Add(key, LoadSpeakItem(key));
                }
                List<TTSService.SpeakItem> results = new List<TTSService.SpeakItem>();
                foreach (TTSService.SpeakItem item in _dayDatas[key])
                {
                    // Clones are returned so callers can edit the results without changing the
                    // cached items.
                    results.Add(item.Clone());
                }
                return results;
            }
        }

        /// <summary>
        /// Adds to the caller's counters and does not reset them first.
        /// </summary>
        public void CountStatus(DateTime time, string speakContent,
            ref int speaking, ref int cancel, ref int waiting, ref int error, ref int done)
        {
            lock (_lock)
            {
                string key = time.ToString("dd_MM_yyyy");
                if (!_dayDatas.ContainsKey(key))
                {
                    _dayDatas.Add(key, LoadSpeakItem(key));
                }
                foreach (TTSService.SpeakItem item in _dayDatas[key])
                {
                    // An empty speakContent counts every item of the day. A null one throws at
                    // Length.
                    if (speakContent.Length > 0)
                    {
                        if (!item.ContainsSpeakContent(speakContent))
                        {
                            continue;
                        }
                    }
                    // Items whose status is none of these five are not counted.
                    if (item.Status == TTSService.STATUS_ENUM.SPEAKING)
                    {
                        speaking++;
                    }
                    else if (item.Status == TTSService.STATUS_ENUM.CANCEL)
                    {
                        cancel++;
                    }
                    else if (item.Status == TTSService.STATUS_ENUM.WAITING)
                    {
                        waiting++;
                    }
                    else if (item.Status == TTSService.STATUS_ENUM.ERROR)
                    {
                        error++;
                    }
                    else if (item.Status == TTSService.STATUS_ENUM.DONE)
                    {
                        done++;
                    }
                }
            }
        }

        public TTSService.SpeakItem FindSpeakItemById(DateTime time, string id)
        {
            lock (_lock)
            {
                string key = time.ToString("dd_MM_yyyy");
                if (!_dayDatas.ContainsKey(key))
                {
                    _dayDatas.Add(key, LoadSpeakItem(key));
                }
                // Returns the cached instance itself, not a clone, so SaveSpeakItem can pass it to
                // UpdateSpeakItem as the object to refresh. Returns null when the id is not found
                // for that day.
                return _dayDatas[key].FirstOrDefault(x => x.Id == id);
            }
        }

        private HashSet<TTSService.SpeakItem> LoadSpeakItem(string key)
        {
            // Called only with _lock held. A missing file gives an empty set, and the caller
            // caches it, so the disk is not checked again for that day.
            string filePath = Path.Combine(_rootDir, key + ".dt");
            if (!File.Exists(filePath))
            {
                return new HashSet<TTSService.SpeakItem>();
            }
            HashSet<TTSService.SpeakItem> datas = new HashSet<TTSService.SpeakItem>();

            string[] lines = File.ReadAllLines(filePath);
            foreach (string line in lines)
            {
                TTSService.SpeakItem item = null;
                try
                {
                    item = JsonConvert.DeserializeObject<TTSService.SpeakItem>(line);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
                // A blank or cut-off line, such as an interrupted write leaves, is skipped.
                if (item == null)
                {
                    continue;
                }
                // Items that were speaking or waiting are shown as done after a reload. The change
                // is in memory only until the day file is rewritten.
                if (item.Status == TTSService.STATUS_ENUM.SPEAKING || item.Status == TTSService.STATUS_ENUM.WAITING)
                {
                    item.Status = TTSService.STATUS_ENUM.DONE;
                }
                datas.Add(item);
            }
            return datas;
        }

        private void AddSpeakItem(TTSService.SpeakItem speakItem)
        {
            string key = speakItem.Time.ToString("dd_MM_yyyy");

            lock (_lock)
            {
                if (!_dayDatas.ContainsKey(key))
                {
                    _dayDatas.Add(key, LoadSpeakItem(key));
                }
                _dayDatas[key].Add(speakItem);

                // Written under the lock, so AutoSave cannot rewrite the file meanwhile. A failed
                // append is only logged, and the item stays in the cache and is still counted in
                // the statistics.
                try
                {
                    using (StreamWriter writer = new StreamWriter(Path.Combine(_rootDir, key + ".dt"), true))
                    {
                        writer.WriteLine(JsonConvert.SerializeObject(speakItem));
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }
            // Called after the lock is released, and StatisticalDatabase uses its own lock. An
            // exception it rethrows reaches the caller of SaveSpeakItem.
            StatisticalDatabase.Instance.Add(speakItem);
        }

        private void UpdateSpeakItem(TTSService.SpeakItem speakItem, TTSService.SpeakItem oldItem)
        {
            string key = speakItem.Time.ToString("dd_MM_yyyy");

            lock (_lock)
            {
                if (!_dayDatas.ContainsKey(key))
                {
                    _dayDatas.Add(key, LoadSpeakItem(key));
                }
                TTSService.SpeakItem item = _dayDatas[key].FirstOrDefault(x => x.Id == speakItem.Id);
                if (item != null)
                {
                    // When nothing differs, it returns before the day is marked, so an unchanged
                    // save causes no rewrite.
                    if (!item.IsChanged(speakItem))
                    {
                        return;
                    }
                    item.CopyFrom(speakItem);
                }
                else
                {
                    // An id not in the cache is added here and written by the next AutoSave. It is
                    // not appended at once as AddSpeakItem does.
                    _dayDatas[key].Add(speakItem);
                }
                // oldItem comes from FindSpeakItemById and is the cached instance, so this keeps
                // that object in step with the saved values.
                oldItem.CopyFrom(speakItem);
                dayChanged.Add(key);
            }
        }

        public bool SaveSpeakItem(TTSService.SpeakItem speakItem)
        {
            // Works on a copy so the caller's item keeps its ApiData and ErrMsg. Once
            // FormattedText exists, those two fields are left out of what is stored.
            TTSService.SpeakItem saveStatusItem = speakItem.Clone();
            if (saveStatusItem.FormattedText != null)
            {
                saveStatusItem.ApiData = null;
                saveStatusItem.ErrMsg = null;
            }
            // Returns true for a new item, which is appended to the file and counted once in the
            // statistics. Returns false for an existing id, even when nothing changed. The lookup
            // and the following add or update each take the lock separately.
            TTSService.SpeakItem oldItem = FindSpeakItemById(speakItem.Time, speakItem.Id);
            if (oldItem == null)
            {
                AddSpeakItem(saveStatusItem);
                return true;
            }
            UpdateSpeakItem(saveStatusItem, oldItem);
            return false;
        }

        public void AutoSave()
        {
            lock (_lock)
            {
                if (dayChanged.Count == 0)
                {
                    return;
                }
                foreach (string key in dayChanged)
                {
                    if (_dayDatas.ContainsKey(key))
                    {
                        try
                        {
                            // With append set to false, the file is truncated and replaced by
                            // every cached item of the day. That includes items appended earlier
                            // and statuses reset on load.
                            using (StreamWriter writer = new StreamWriter(Path.Combine(_rootDir, key + ".dt"), false))
                            {
                                foreach (TTSService.SpeakItem item in _dayDatas[key])
                                {
                                    writer.WriteLine(JsonConvert.SerializeObject(item));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Error(ex);
                            // A failed day is logged and skipped. The Clear below still removes
                            // its key, so that day is rewritten only after a later change marks it
                            // again.
                            continue;
                        }
                    }
                }
                dayChanged.Clear();
            }
        }
    }
}
