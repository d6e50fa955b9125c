/*
 * Holds the application's five settings groups, each loaded from and saved to its own JSON file in
 * a "Configurations" folder beside the application. Load must run before the Save methods, because
 * it sets the file paths they write to. The schedule methods edit ScheduleSetting.ScheduleItems
 * under _lockSchedule and rewrite schedule.cfg. ScheduleService takes the same lock when it reads
 * that list and reports recomputed speak times back through the ScheduleNextSpeakTimeChanged
 * event. One shared object is reached through Instance.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdeNix.TTS.Interface.Base;
using System;
using System.Collections.Generic;
using System.IO;

namespace ObdeNix.TTS.Interface.Settings
{
    public class AppSetting
    {
        string _generalConfigPath;
        string _apiConfigPath;
        string _ttsConfigPath;
        string _proxyConfigPath;
        string _scheduleConfigPath;

        static AppSetting _instance;
        public GeneralSettingData GeneralSetting { get; set; }
        public ApiSettingData ApiSetting { get; set; }
        public TTSSettingData TTSSetting { get; set; }
        public ProxySettingData ProxySetting { get; set; }
        public ScheduleSettingData ScheduleSetting { get; set; }

        /// <summary>
        /// Public lock object shared with ScheduleService. Code that reads or edits ScheduleItems
        /// takes it.
        /// </summary>
        public object _lockSchedule = new object();
        /// <summary>
        /// Raised by OnScheduleNextSpeakTimeChanged, with ScheduleSetting as the sender.
        /// </summary>
        public event EventHandler<ScheduleNextSpeakTimeChangedArg> ScheduleNextSpeakTimeChanged;

        /// <summary>
        /// A missing or blank file gives that group's default object rather than a failure. A read
        /// or parse error stops the sequence and returns false, so the groups after it keep their
        /// earlier values, which are null on a first load.
        /// </summary>
        public bool Load()
        {
            try
            {
                string configDir = GetConfigurationPath();
                _generalConfigPath = Path.Combine(configDir, "general.cfg");
                _apiConfigPath = Path.Combine(configDir, "api.cfg");
                _ttsConfigPath = Path.Combine(configDir, "tts_v2.cfg");
                _proxyConfigPath = Path.Combine(configDir, "proxy.cfg");
                _scheduleConfigPath = Path.Combine(configDir, "schedule.cfg");

                GeneralSetting = ReadConfig(_generalConfigPath, new GeneralSettingData());
                ApiSetting = ReadConfig(_apiConfigPath, new ApiSettingData());
                TTSSetting = ReadConfig(_ttsConfigPath, new TTSSettingData());
                ProxySetting = ReadConfig(_proxyConfigPath, new ProxySettingData());
                ScheduleSetting = ReadConfig(_scheduleConfigPath, new ScheduleSettingData());
                return true;
            }
            catch (Exception ex)
            {
                // When an inner exception is present, its message is the one sent in the Discord
                // warning.
                string msg = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                Global.SendWarningToDiscord($"Đọc cấu hình thất bại: {msg}");
                Logger.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Before Load has set GeneralSetting, the local IP address serves as the id. Afterwards a
        /// GUID is generated once and reused.
        /// </summary>
        public string GetAppId()
        {
            if(GeneralSetting == null)
            {
                return Global.GetLocalIPAddress();
            }
            else
            {
                if (string.IsNullOrEmpty(GeneralSetting.AppId))
                {
                    GeneralSetting.AppId = Guid.NewGuid().ToString();
                    // Saved at once so the same id is read back on the next Load.
                    SaveGeneralSetting();
                }
                return GeneralSetting.AppId;
            }
        }
        public void OnScheduleNextSpeakTimeChanged(Guid id, DateTime? nextSpeakTime)
        {
            // Copying the delegate to a local means the null check and the call see the same
            // handlers, even if one unsubscribes in between.
            var handler = ScheduleNextSpeakTimeChanged;
            if (handler != null)
            {
                handler(ScheduleSetting, new ScheduleNextSpeakTimeChangedArg(id, nextSpeakTime));
            }
        }
        string GetConfigurationPath()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configurations");
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            return path;
        }
        /// <summary>
        /// Returns def for a missing file or whitespace-only content; otherwise it returns whatever
        /// Json.NET deserializes. Open and parse errors propagate to Load's catch.
        /// </summary>
        T ReadConfig<T>(string filePath, T def)
        {
            if (!File.Exists(filePath))
                return def;

            string content = null;
            using (FileStream stream = new FileStream(filePath, FileMode.Open))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    content = reader.ReadToEnd();
                }
            }
            if (string.IsNullOrWhiteSpace(content))
                return def;

            return JsonConvert.DeserializeObject<T>(content);
        }
        /// <summary>
        /// Every Save method follows this pattern: FileMode.Create truncates the file, the whole
        /// group is written as JSON, and errors are logged and rethrown.
        /// </summary>
        public void SaveAPISetting()
        {
            try
            {
                using (FileStream stream = new FileStream(_apiConfigPath, FileMode.Create))
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        writer.Write(JsonConvert.SerializeObject(ApiSetting));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                throw ex;
            }
        }
        public void SaveGeneralSetting()
        {
            try
            {
                using (FileStream stream = new FileStream(_generalConfigPath, FileMode.Create))
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        writer.Write(JsonConvert.SerializeObject(GeneralSetting));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                throw ex;
            }
        }
        public void SaveTTSSetting()
        {
            try
            {
                using (FileStream stream = new FileStream(_ttsConfigPath, FileMode.Create))
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        writer.Write(JsonConvert.SerializeObject(TTSSetting));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                throw ex;
            }
        }
        public void SaveProxySetting()
        {
            try
            {
                using (FileStream stream = new FileStream(_proxyConfigPath, FileMode.Create))
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        writer.Write(JsonConvert.SerializeObject(ProxySetting));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Called by the schedule methods below and by ScheduleService while _lockSchedule is held.
        /// </summary>
        public void SaveScheduleSetting()
        {
            try
            {
                using (FileStream stream = new FileStream(_scheduleConfigPath, FileMode.Create))
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        writer.Write(JsonConvert.SerializeObject(ScheduleSetting));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Appends without checking for an existing Id, then rewrites schedule.cfg while still
        /// holding the lock.
        /// </summary>
        public void AddSchedule(ScheduleItem scheduleItem)
        {
            lock (_lockSchedule)
            {
                ScheduleSetting.ScheduleItems.Add(scheduleItem);
                SaveScheduleSetting();
            }
        }
        /// <summary>
        /// Only an existing item that IsChanged reports as different is copied over and saved.
        /// Unknown Ids are ignored, and updateSchedule is passed through to CopyFrom.
        /// </summary>
        public void UpdateSchedule(ScheduleItem newScheduleItem, bool updateSchedule)
        {
            lock (_lockSchedule)
            {
                var oldItem = ScheduleSetting.ScheduleItems.Find(x => x.Id == newScheduleItem.Id);
                if (oldItem != null && oldItem.IsChanged(newScheduleItem))
                {
                    oldItem.CopyFrom(newScheduleItem, updateSchedule);
                    SaveScheduleSetting();
                }
            }
        }
        /// <summary>
        /// Same rule as UpdateSchedule, applied only to the item's ScheduleCfg.
        /// </summary>
        public void UpdateScheduleConfig(Guid id, ScheduleConfig scheduleConfig)
        {
            lock (_lockSchedule)
            {
                var oldItem = ScheduleSetting.ScheduleItems.Find(x => x.Id == id);
                if (oldItem != null && oldItem.ScheduleCfg.IsChanged(scheduleConfig))
                {
                    oldItem.ScheduleCfg.CopyFrom(scheduleConfig);
                    SaveScheduleSetting();
                }
            }
        }
        public void DeleteSchedule(string id)
        {
            lock (_lockSchedule)
            {
                // Guid.Parse throws on a malformed id, and the lock is released as the exception
                // leaves. An unknown id changes nothing.
                Guid gId = Guid.Parse(id);
                var oldItem = ScheduleSetting.ScheduleItems.Find(x => x.Id == gId);
                if (oldItem != null)
                {
                    ScheduleSetting.ScheduleItems.Remove(oldItem);
                    SaveScheduleSetting();
                }
            }
        }
        public static AppSetting Instance
        {
            get
            {
                // Created lazily on first access.
                return _instance ?? (_instance = new AppSetting());
            }
        }
    }
    /// <summary>
    /// Event payload: the schedule's Id and its new next speak time, which is null when none is
    /// set.
    /// </summary>
    public class ScheduleNextSpeakTimeChangedArg
    {
        public Guid Id { get; set; }
        public DateTime? NextSpeakTime { get; set; }
        public ScheduleNextSpeakTimeChangedArg(Guid id, DateTime? nextSpeakTime)
        {
            Id = id;
            NextSpeakTime = nextSpeakTime;
        }
    }
}
