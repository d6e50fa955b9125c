/*
 * Runs the enabled schedule items from AppSetting on a background loop that wakes every second.
 * When an item matches, the loop speaks its text through TTSService and writes its next speak time
 * back to the settings. It works on clones of the settings items, keyed by Id, and resyncs them
 * with the settings list under AppSetting's _lockSchedule. Init loads the enabled items and starts
 * the loop. Update asks a running loop to resync on its next pass, or resyncs and starts a loop
 * itself when none is running. _lock guards _isRunning and _checkUpdate, the flags shared between
 * callers and the loop thread.
 */
using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.Settings;
using ObdeNix.TTS.Interface.TTS;
using System;
using System.Collections.Generic;
using System.Threading;

namespace ObdeNix.TTS.Interface.Schedule
{
    public class ScheduleService
    {
        object _lock = new object();
        bool _isRunning;
        bool _checkUpdate;
        /// <summary>
        /// Clones keyed by item Id. The loop changes these copies (NextSpeakTime and the flags)
        /// rather than the settings objects.
        /// </summary>
        Dictionary<Guid, ScheduleItem> _runningSchedules = new Dictionary<Guid, ScheduleItem>();
        static ScheduleService instance;

        public ScheduleService()
        {

        }

        /// <summary>
        /// Disabled items are skipped. An item already held is replaced only when IsChanged reports
        /// a difference. New and replaced items are flagged so the loop raises a NextSpeakTime
        /// event for them on its first pass.
        /// </summary>
        public void Init()
        {
            lock (AppSetting.Instance._lockSchedule)
            {
                foreach (var item in AppSetting.Instance.ScheduleSetting.ScheduleItems)
                {
                    if (item.ScheduleCfg.IsEnable)
                    {
                        if (_runningSchedules.ContainsKey(item.Id))
                        {
                            if (_runningSchedules[item.Id].IsChanged(item))
                            {
                                _runningSchedules[item.Id] = item.Clone();
                                _runningSchedules[item.Id].IsNeedTriggerChangeNextSpeakTime = true;
                            }
                        }
                        else
                        {
                            _runningSchedules.Add(item.Id, item.Clone());
                            _runningSchedules[item.Id].IsNeedTriggerChangeNextSpeakTime = true;
                        }
                    }
                }
            }
            // true marks the first pass, on which matching items compute their next time but are
            // not spoken.
            Run(true);
        }
        void Run(bool isFirstRunOnOpenApp)
        {
            lock (_lock)
            {
                // With nothing to run, no thread starts and _isRunning stays false, so a later
                // Update takes the CheckUpdate(false) path.
                if (_runningSchedules.Count == 0)
                {
                    _isRunning = false;
                    return;
                }
                else
                {
                    _isRunning = true;
                }
            }
            // Each call starts a new background thread, which loops until _isRunning becomes
            // false.
            Thread thread = new Thread(() =>
            {
                RunThread(isFirstRunOnOpenApp);
            });
            thread.IsBackground = true;
            thread.Start();
        }
        void RunThread(bool isFirstRunOnOpenApp)
        {
            while (_isRunning)
            {
                bool checkUpdate = false;
                lock (_lock)
                {
                    // The flag is read and cleared under the lock, so an Update that arrives
                    // during the resync sets it again and is handled on the next pass.
                    checkUpdate = _checkUpdate;
                    _checkUpdate = false;
                }
                if (checkUpdate)
                {
                    // true tells CheckUpdate not to start another thread, because this one keeps
                    // running.
                    CheckUpdate(true);
                    lock (_lock)
                    {
                        // With no items left and no Update made meanwhile, the thread ends. A
                        // later Update starts a new one through CheckUpdate(false).
                        if (_runningSchedules.Count == 0 && !_checkUpdate)
                        {
                            _isRunning = false;
                            break;
                        }
                    }
                }
                foreach (var item in _runningSchedules)
                {
                    Handle(item.Value, isFirstRunOnOpenApp);
                }
                // Only the first pass after startup suppresses speaking.
                isFirstRunOnOpenApp = false;
                Thread.Sleep(1000);
            }
        }
        /// <summary>
        /// A match computes today's next time, speaks unless this is the first pass, and marks the
        /// item for saving. Saving copies NextSpeakTime into the settings item, rewrites
        /// schedule.cfg and raises the event. Without a save, only a pending event is raised.
        /// </summary>
        void Handle(ScheduleItem schedule, bool isFirstRunOnOpenApp)
        {
            if (schedule.IsNeedUpdate)
            {
                // IsNeedUpdate set by a config change drops the stored next time before IsMatch is
                // checked.
                schedule.NextSpeakTime = null;
            }
            if (schedule.IsMatch())
            {
                schedule.CalcToDayNextProcessTime();
                // On the first pass after startup, a match only advances the next time.
                if (!isFirstRunOnOpenApp)
                {
                    Console.WriteLine("Run schedule: " + schedule.SpeakText);
                    TTSService.Speak(schedule);
                }
                schedule.IsNeedUpdate = true;
            }
            if (schedule.IsNeedUpdate)
            {
                lock (AppSetting.Instance._lockSchedule)
                {
                    // The item may have been deleted from the settings meanwhile. In that case
                    // nothing is saved, but the event below still fires.
                    var oldItem = AppSetting.Instance.ScheduleSetting.ScheduleItems.Find(x => x.Id == schedule.Id);
                    if (oldItem != null)
                    {
                        oldItem.NextSpeakTime = schedule.NextSpeakTime;
                        AppSetting.Instance.SaveScheduleSetting();
                    }
                }
                // The event is raised after _lockSchedule is released.
                AppSetting.Instance.OnScheduleNextSpeakTimeChanged(schedule.Id, schedule.NextSpeakTime);
                schedule.IsNeedUpdate = false;
                schedule.IsNeedTriggerChangeNextSpeakTime = false;
            }
            else if (schedule.IsNeedTriggerChangeNextSpeakTime)
            {
                AppSetting.Instance.OnScheduleNextSpeakTimeChanged(schedule.Id, schedule.NextSpeakTime);
                schedule.IsNeedTriggerChangeNextSpeakTime = false;
            }
        }
        public void Update()
        {
            lock (_lock)
            {
                // While the loop runs, only a flag is set, and the loop performs the resync on its
                // own thread.
                if (_isRunning)
                {
                    _checkUpdate = true;
                    return;
                }
            }
            CheckUpdate(false);
        }
        /// <summary>
        /// Adds enabled items that are new, replaces changed ones, and drops those that are gone
        /// from the settings or disabled. isRunning is true when called from the loop thread.
        /// </summary>
        void CheckUpdate(bool isRunning)
        {
            bool isChanged = false;
            lock (AppSetting.Instance._lockSchedule)
            {
                //remove schedule in _scheduleItems not in ScheduleSetting.ScheduleItems
                //update schedule in _scheduleItems if changed
                foreach (var item in AppSetting.Instance.ScheduleSetting.ScheduleItems)
                {
                    if (_runningSchedules.ContainsKey(item.Id))
                    {
                        if (_runningSchedules[item.Id].IsChanged(item))
                        {
                            bool isNeedUpdateNextSpeakTime = false;
                            // Only a ScheduleCfg change forces the next speak time to be
                            // recomputed. Other changes replace the clone and just re-raise the
                            // event.
                            if (_runningSchedules[item.Id].ScheduleCfg.IsChanged(item.ScheduleCfg))
                            {
                                isNeedUpdateNextSpeakTime = true;
                            }
                            _runningSchedules[item.Id] = item.Clone();
                            _runningSchedules[item.Id].IsNeedUpdate = isNeedUpdateNextSpeakTime;
                            _runningSchedules[item.Id].IsNeedTriggerChangeNextSpeakTime = true;
                            isChanged = true;
                        }
                    }
                    else
                    {
                        if (item.ScheduleCfg.IsEnable)
                        {
                            _runningSchedules.Add(item.Id, item.Clone());
                            _runningSchedules[item.Id].IsNeedTriggerChangeNextSpeakTime = true;
                            _runningSchedules[item.Id].IsNeedUpdate = true;
                            isChanged = true;
                        }
                    }
                }
                var removeIds = new List<Guid>();
                foreach (var item in _runningSchedules)
                {
                    // An item missing from the settings is dropped. For one whose clone is
                    // disabled, the settings copy's NextSpeakTime is cleared first.
                    if (AppSetting.Instance.ScheduleSetting.ScheduleItems.Find(x => x.Id == item.Key) == null)
                    {
                        removeIds.Add(item.Key);
                    }
                    else if (!item.Value.ScheduleCfg.IsEnable)
                    {
                        AppSetting.Instance.ScheduleSetting.ScheduleItems.Find(x => x.Id == item.Key).NextSpeakTime = null;
                        removeIds.Add(item.Key);
                    }
                }
                // Removal happens after the enumeration, because a Dictionary can't be modified
                // while it is being enumerated.
                foreach (var id in removeIds)
                {
                    _runningSchedules.Remove(id);
                    isChanged = true;
                }
            }
            // The loop is started here only when something changed, so an unchanged, stopped
            // service stays stopped.
            if (isChanged && !isRunning)
            {
                Run(false);
            }
        }
        public static ScheduleService Instance
        {
            get
            {
                // Created lazily on first access.
                if (instance == null)
                {
                    instance = new ScheduleService();
                }
                return instance;
            }
        }
    }
}
