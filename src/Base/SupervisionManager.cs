/*
 * Launches and stops a companion supervisor process that sits in the application's base directory.
 * The launch passes this application's name, a display name and a pipe id on the command line.
 * Shutdown first sends an "EXIT" request over a named pipe using that same pipe id. If that does
 * not get an "ok" reply, it falls back to killing the process by name. Callers use the lazily
 * created Instance, and Start, Stop and Update run their work on the thread pool without waiting.
 */
using ObdeNix.Common.Helpers;
using System;
using System.Threading.Tasks;

namespace ObdeNix.TTS.Interface.Base
{
    public class SupervisionManager
    {
        #region Fields
        /// <summary>
        /// Supervisor uygulamasının dosya ismi.
        /// </summary>
        private const string PROCESS_NAME = "ObdeNix.Supervisor";

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static SupervisionManager _instance;

        /// <summary>
        /// Supervisor named pipe server ID.
        /// </summary>
        private string _supervisorNamedPipeServerId = "nextitttsclientpipe";

        #endregion Fields

        #region Public Constructors

        public SupervisionManager()
        {
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Supervisor uygulamasını başlatır.
        /// </summary>
        public void Start()
        {
            // Any running supervisor is asked to exit or killed before the new one is launched, in
            // that order, and the caller does not wait for either step.
            Task.Run(() =>
            {
                KillProcess();
                Run();
            });
        }

        /// <summary>
        /// Supervisor uygulamasını durdurur.
        /// </summary>
        public void Stop()
        {
            Task.Run(() =>
            {
                KillProcess();
            });
        }

        /// <summary>
        /// Supervisor uygulamasını durdurur.
        /// </summary>
        public void StopSync()
        {
            // Unlike Stop, this blocks the caller until the exit request or kill attempt has
            // finished.
            KillProcess();
        }

        /// <summary>
        /// Supervisor uygulamasını aktif/deaktif eder.
        /// </summary>
        /// <param name="isStart"></param>
        public void Update(bool isStart)
        {
            if (isStart)
                Start();
            else
                Stop();
        }

        public void StartSupervisor()
        {
            // When the setting is off nothing happens, and an already running supervisor is left
            // as it is.
            if (Settings.AppSetting.Instance.GeneralSetting.UseSupervisor)
                Start();
        }

        #endregion Public Methods

        public void Run()
        {
            try
            {
                string exe = AppDomain.CurrentDomain.FriendlyName;
                // With the fixed values this yields --pname "<exe>" --name "OBDENIX TTS Client"
                // --pipe "nextitttsclientpipe", where <exe> is the current app domain's friendly
                // name.
                string arguments = string.Format(@"--pname ""{0}"" --name ""{1}"" --pipe ""{2}""",
                    exe,
                    "OBDENIX TTS Client",
                    _supervisorNamedPipeServerId);
                ProcessHelper.RunApplication(PROCESS_NAME, AppDomain.CurrentDomain.BaseDirectory, arguments, false, true);
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so a caller going through Start never sees
                // a launch failure.
                Logger.Error(ex);
            }
        }

        #region Private Methods

        /// <summary>
        /// Çalışan supervisor uygulaması mevcut ise process'i sonlandırır.
        /// </summary>
        private void KillProcess()
        {
            try
            {
                using (NamedPipeClientHelper client = new NamedPipeClientHelper(_supervisorNamedPipeServerId, 500))
                {
                    // Only the exact reply "ok" ends the method here; any other reply, a timeout
                    // or an exception falls through to the kill below.
                    if (client.SendRequest("EXIT") == "ok")
                        return;
                }
            }
            catch
            {

            }

            try
            {
                // Failures in the check or the kill are swallowed, so this method never throws.
                if (ProcessHelper.IsProcessRunning(PROCESS_NAME, AppDomain.CurrentDomain.BaseDirectory, false))
                {
                    ProcessHelper.KillProcess(PROCESS_NAME, AppDomain.CurrentDomain.BaseDirectory, true);
                }
            }
            catch
            {
            }
        }

        #endregion Private Methods

        #region Public Properties

        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static SupervisionManager Instance
        {
            get
            {
                // Created on first access and reused after that.
                if (_instance == null)
                {
                    _instance = new SupervisionManager();
                }
                return _instance;
            }
        }

        #endregion Public Properties
    }
}
