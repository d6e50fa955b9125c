using Newtonsoft.Json;
using ObdeNix.Common.Helpers;
using ObdeNix.Common.Internationalization;
using ObdeNix.TTS.Interface.Api;
using ObdeNix.TTS.Interface.Schedule;
using ObdeNix.TTS.Interface.Settings;
using ObdeNix.TTS.Interface.TTS;
using ObdeNix.TTS.Interface.Utils;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.Base
{
    public static class Global
    {
        public static MainForm MainFrm { get; set; }

        public static string CurrentVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        static AutoUpdater _autoUpdaterApp;
        static readonly Dictionary<Control, Timer> _msgTimers = new Dictionary<Control, Timer>();

        public static AutoUpdater AutoUpdaterApp
        {
            get { return _autoUpdaterApp ?? (_autoUpdaterApp = new AutoUpdater(CurrentVersion)); }
        }

        /// <summary>
        /// Loads the settings, switches to the saved language, writes the default chimes and starts
        /// the script engine. False when a step fails.
        /// </summary>
        public static bool Initialize()
        {
            if (!AppSetting.Instance.Load())
            {
                return false;
            }
            StringResources.SetLanguage(AppSetting.Instance.GeneralSetting.Language);
            try
            {
                WriteDefaultAudio("A_Default.wav", Properties.Resources.audio_type_a);
                WriteDefaultAudio("B_Default.wav", Properties.Resources.audio_type_b);
                WriteDefaultAudio("C_Default.wav", Properties.Resources.audio_type_c);
                WriteDefaultAudio("D_Default.wav", Properties.Resources.audio_type_d);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
            return CSharpScriptExecute.Initialize();
        }

        static void WriteDefaultAudio(string fileName, Stream audio)
        {
            string filePath = TTSService.GetAudioPath(fileName);
            if (File.Exists(filePath))
            {
                return;
            }
            using (FileStream file = new FileStream(filePath, FileMode.Create))
            {
                audio.CopyTo(file);
            }
        }

        public static void InitializeUI()
        {
            TTSService.Start();
            WorkerService.Start();
            ScheduleService.Instance.Init();
        }

        /// <summary>
        /// Starts the HTTP API, or restarts it on the API page's port. Never throws; the result
        /// reaches MainFrm on the UI thread.
        /// </summary>
        public static void StartWebServerSafe()
        {
            bool isError = false;
            try
            {
                WebServer.Instance.Start(AppSetting.Instance.ApiSetting.Port);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                isError = true;
            }
            if (MainFrm != null)
            {
                BeginInvokeSafe(MainFrm, () => MainFrm.UpdateWhenWebServerStart(isError));
            }
        }

        /// <summary>
        /// Posts the message to the webhook URL of the app's .config (DiscordWebhookUrl); without
        /// one it is only logged. Never throws.
        /// </summary>
        public static void SendWarningToDiscord(string msg)
        {
            try
            {
                Logger.Info("Warning: " + msg);
                string url = ConfigurationManager.AppSettings["DiscordWebhookUrl"];
                if (string.IsNullOrWhiteSpace(url))
                {
                    return;
                }
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.UploadString(url, JsonConvert.SerializeObject(new { content = msg }));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        public static string GetLocalIPAddress()
        {
            try
            {
                var address = Dns.GetHostEntry(Dns.GetHostName()).AddressList
                    .FirstOrDefault(x => x.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(x));
                if (address != null)
                {
                    return address.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
            return "127.0.0.1";
        }

        /// <summary>
        /// The radio button that unchecks calls this too, so an unchanged language does nothing.
        /// </summary>
        public static void UpdateLanguage(LANGUAGE_ENUM language)
        {
            if (AppSetting.Instance.GeneralSetting.Language == language)
            {
                return;
            }
            AppSetting.Instance.GeneralSetting.Language = language;
            AppSetting.Instance.SaveGeneralSetting();
            StringResources.SetLanguage(language);
            MainFrm?.UpdateWhenLanguageChanged();
        }

        /// <summary>
        /// Runs the action on the control's UI thread, after delayMs when given. Does nothing for a
        /// disposed control or one without a handle.
        /// </summary>
        public static void BeginInvokeSafe(Control control, Action action, int delayMs = 0)
        {
            if (delayMs > 0)
            {
                Task.Delay(delayMs).ContinueWith((t) => BeginInvokeSafe(control, action));
                return;
            }
            if (control == null || control.IsDisposed || !control.IsHandleCreated)
            {
                return;
            }
            try
            {
                control.BeginInvoke(action);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        /// <summary>
        /// Shows the control, then hides it after ms milliseconds.
        /// </summary>
        public static void ShowMsgControlTimer(Control control, int ms)
        {
            // A later message restarts the hiding, so each one stays its full time.
            if (_msgTimers.TryGetValue(control, out Timer earlier))
            {
                earlier.Stop();
                earlier.Dispose();
            }
            control.Visible = true;
            Timer timer = new Timer() { Interval = ms };
            _msgTimers[control] = timer;
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                timer.Dispose();
                _msgTimers.Remove(control);
                control.Visible = false;
            };
            timer.Start();
        }
    }
}
