using Newtonsoft.Json;
using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.Settings;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Media;
using System.Threading;

namespace ObdeNix.TTS.Interface.TTS
{
    /// <summary>
    /// Queues announcements and speaks them one at a time on one worker thread: the chime first
    /// when there is one, then the text through the TTS page's engine.
    /// </summary>
    public static partial class TTSService
    {
        const string AUDIO_DIR = "Audios";

        static readonly List<SpeakItem> _queue = new List<SpeakItem>();
        static readonly object _playLock = new object();
        static Thread _worker;
        static SoundPlayer _player;
        static SpeakItem _current;
        static int _volume = -1;

        /// <summary>
        /// Raised on every status change, from the worker thread too.
        /// </summary>
        public static event EventHandler<SpeakItem> SpeakItemUpdated;
        /// <summary>
        /// True when an item is queued, false when one leaves the queue.
        /// </summary>
        public static event EventHandler<bool> QueueSizeUpdated;

        public static void Start()
        {
            lock (_queue)
            {
                if (_worker != null)
                {
                    return;
                }
                _worker = new Thread(RunWorker) { IsBackground = true, Name = "TTSService" };
                _worker.Start();
            }
        }

        public static string GetAudioPath(string fileName)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AUDIO_DIR);
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, fileName);
        }

        /// <summary>
        /// A new item for the text, or for the data through the API page's template when there is
        /// no text.
        /// </summary>
        public static SpeakItem CreateSpeakItem(string text, string data)
        {
            return new SpeakItem()
            {
                Id = Guid.NewGuid().ToString(),
                Time = DateTime.Now,
                Status = STATUS_ENUM.WAITING,
                SpeakContent = string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(data) ? AppSetting.Instance.ApiSetting.SpeakContent : text,
                ApiData = string.IsNullOrEmpty(data) ? null : data
            };
        }

        /// <summary>
        /// Queues the item; a stored item is spoken again under its own Id.
        /// </summary>
        public static void Speak(SpeakItem speakItem)
        {
            SpeakItem item = speakItem.Clone();
            item.Status = STATUS_ENUM.WAITING;
            item.ErrMsg = null;
            // Raised before the worker can take the item, so WAITING comes first.
            QueueSizeUpdated?.Invoke(null, true);
            OnSpeakItemUpdated(item);
            lock (_queue)
            {
                _queue.Add(item);
                Monitor.PulseAll(_queue);
            }
        }

        /// <summary>
        /// Queues a schedule: its chime from the Audios folder, then its text.
        /// </summary>
        public static void Speak(ScheduleItem scheduleItem)
        {
            SpeakItem item = CreateSpeakItem(scheduleItem.SpeakText, null);
            string firstSound = scheduleItem.GetFirstSound();
            if (firstSound != "NONE")
            {
                item.FirstSound = GetAudioPath(firstSound);
            }
            Speak(item);
        }

        /// <summary>
        /// Takes the status the dashboard set on a queued item: a cancelled one is skipped.
        /// </summary>
        public static void UpdateSpeakItemStatus(SpeakItem speakItem)
        {
            lock (_queue)
            {
                foreach (SpeakItem item in _queue.Where(x => x.Id == speakItem.Id))
                {
                    item.Status = speakItem.Status;
                }
            }
        }

        /// <summary>
        /// Stops what is speaking; it ends as CANCEL.
        /// </summary>
        public static void CancelSpeak()
        {
            lock (_playLock)
            {
                if (_current != null)
                {
                    _current.Status = STATUS_ENUM.CANCEL;
                }
                _player?.Stop();
            }
        }

        /// <summary>
        /// 0 is silent, 10 the engine's own level.
        /// </summary>
        public static void UpdateVolume(int volume)
        {
            _volume = Math.Max(0, Math.Min(10, volume));
        }

        static int GetVolume()
        {
            return _volume >= 0 ? _volume : AppSetting.Instance.TTSSetting.Volume;
        }

        /// <summary>
        /// The command line: the same formatting and speech, synchronously.
        /// </summary>
        public static void SpeakCmd(string text, string data)
        {
            SpeakItem item = CreateSpeakItem(text, data);
            string speakText = GetSpeakText(item);
            if (string.IsNullOrWhiteSpace(speakText))
            {
                throw new Exception("Nothing to speak");
            }
            Play(TTSEngine.Synthesize(speakText));
        }

        /// <summary>
        /// The text to speak: the formatted text once there is one, else the item's data through
        /// the API page's C# script when it is on, or through the item's text as a template.
        /// </summary>
        static string GetSpeakText(SpeakItem item)
        {
            if (item.FormattedText != null)
            {
                return item.FormattedText;
            }
            if (string.IsNullOrEmpty(item.ApiData))
            {
                return item.SpeakContent;
            }
            if (AppSetting.Instance.ApiSetting.UseCSharpScript)
            {
                ExpandoObject data = JsonConvert.DeserializeObject<ExpandoObject>(item.ApiData);
                return CSharpScriptExecute.SpeakContentConvert(AppSetting.Instance.ApiSetting.SpeakContent, data)?.ToString();
            }
            return CSharpScriptExecute.FormatMyScript(item.SpeakContent ?? string.Empty, item.ApiData);
        }

        static void RunWorker()
        {
            while (true)
            {
                SpeakItem item;
                lock (_queue)
                {
                    while (_queue.Count == 0)
                    {
                        Monitor.Wait(_queue);
                    }
                    item = _queue[0];
                    _queue.RemoveAt(0);
                }
                QueueSizeUpdated?.Invoke(null, false);
                if (item.Status == STATUS_ENUM.CANCEL)
                {
                    continue;
                }
                SpeakQueued(item);
            }
        }

        static void SpeakQueued(SpeakItem item)
        {
            lock (_playLock)
            {
                _current = item;
                item.Status = STATUS_ENUM.SPEAKING;
            }
            try
            {
                string text = GetSpeakText(item);
                if (item.ApiData != null && item.FormattedText == null)
                {
                    item.SetText(text);
                }
                OnSpeakItemUpdated(item);
                if (string.IsNullOrWhiteSpace(text) && string.IsNullOrEmpty(item.FirstSound))
                {
                    throw new Exception("Nothing to speak");
                }
                if (!string.IsNullOrEmpty(item.FirstSound) && item.Status == STATUS_ENUM.SPEAKING)
                {
                    Play(File.ReadAllBytes(item.FirstSound));
                }
                if (!string.IsNullOrWhiteSpace(text) && item.Status == STATUS_ENUM.SPEAKING)
                {
                    byte[] wav = TTSEngine.Synthesize(text);
                    if (item.Status == STATUS_ENUM.SPEAKING)
                    {
                        Play(wav);
                    }
                }
                lock (_playLock)
                {
                    if (item.Status == STATUS_ENUM.SPEAKING)
                    {
                        item.Status = STATUS_ENUM.DONE;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                item.Status = STATUS_ENUM.ERROR;
                item.ErrMsg = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
            }
            finally
            {
                lock (_playLock)
                {
                    _current = null;
                }
            }
            OnSpeakItemUpdated(item);
        }

        /// <summary>
        /// Plays the WAV at the current volume and returns when it ends or is stopped.
        /// </summary>
        static void Play(byte[] wav)
        {
            using (MemoryStream stream = new MemoryStream(TTSEngine.ScaleVolume(wav, GetVolume())))
            {
                SoundPlayer player = new SoundPlayer(stream);
                player.Load();
                lock (_playLock)
                {
                    _player = player;
                }
                try
                {
                    player.PlaySync();
                }
                finally
                {
                    lock (_playLock)
                    {
                        _player = null;
                    }
                    player.Dispose();
                }
            }
        }

        static void OnSpeakItemUpdated(SpeakItem item)
        {
            SpeakItemUpdated?.Invoke(null, item.CloneAll());
        }
    }
}
