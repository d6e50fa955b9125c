using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.Database;
using System;
using System.Threading;

namespace ObdeNix.TTS.Interface.Utils
{
    /// <summary>
    /// Background chores: NewDayComing once when the date changes, and a periodic save of the
    /// speech store.
    /// </summary>
    public static class WorkerService
    {
        const int CHECK_INTERVAL_MS = 5000;
        const int AUTO_SAVE_INTERVAL_MS = 60000;

        static Timer _timer;
        static DateTime _today;
        static DateTime _lastSave;

        public static event EventHandler NewDayComing;

        public static void Start()
        {
            if (_timer != null)
            {
                return;
            }
            _today = DateTime.Now.Date;
            _lastSave = DateTime.Now;
            // System.Threading.Timer calls back on a thread-pool thread, so NewDayComing handlers
            // and AutoSave never run on the UI thread.
            _timer = new Timer((state) => Check(DateTime.Now), null, CHECK_INTERVAL_MS, CHECK_INTERVAL_MS);
        }

        static void Check(DateTime now)
        {
            try
            {
                if (now.Date != _today)
                {
                    _today = now.Date;
                    NewDayComing?.Invoke(null, EventArgs.Empty);
                }
                // Saves are checked every 5000 ms against a 60000 ms gap, so they come 60 to 65
                // seconds apart.
                if ((now - _lastSave).TotalMilliseconds >= AUTO_SAVE_INTERVAL_MS)
                {
                    // This is set before saving, so a failed save is retried a full interval
                    // later, not on every tick.
                    _lastSave = now;
                    SpeakDatabase.Instance.AutoSave();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
    }
}
