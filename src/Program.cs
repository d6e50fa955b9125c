/*
 * Entry point with two modes. With no arguments, or with "--skey" first, it opens the window as a
 * single instance guarded by a named mutex. A second instance restores the first one's window and
 * exits. With any other arguments it initializes Global without a window, parses the flags into
 * text and data, and hands them to TTSService.SpeakCmd. Only the first argument is checked for
 * "--skey", so "--skey -t hi" still opens the window.
 */
using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.TTS;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface
{
    static class Program
    {
        /// <summary>
        /// Show command that restores a minimized window to its normal size and position.
        /// </summary>
        const int SW_RESTORE = 9;
        const string USAGE = "Usage: ObdeNix.TTS.Interface.exe [--skey] | -t, --text <text> | -d, --data <json> | -h, --help\n"
            + "  (no arguments) or --skey  open the window\n"
            + "  -t, --text <text>          speak the text, then end\n"
            + "  -d, --data <json>          speak the data through the API page's speak content\n"
            + "                             (the text, when given, is the template)\n"
            + "  -h, --help                 show this help";

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, Int32 nCmdShow);

        /// <summary>
        /// Main
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args == null || args.Length == 0 || args[0] == "--skey")
            {
                // app is already running! Exiting the application  
                // createdNew is false when another process already holds this name. That process
                // is restored and brought forward, and this one exits.
                Mutex mutex = new Mutex(true, "NextITTSClient", out bool createdNew);
                // The mutex is disposed only after Application.Run returns, so the name stays
                // taken while the window is open.
                try
                {
                    if (!createdNew)
                    {
                        var process = System.Diagnostics.Process.GetCurrentProcess();
                        // Matches other processes by executable name. The first match besides this
                        // process is restored and focused.
                        var processes = System.Diagnostics.Process.GetProcessesByName(process.ProcessName);

                        foreach (var p in processes)
                        {
                            if (p.Id != process.Id)
                            {
                                ShowWindow(p.MainWindowHandle, SW_RESTORE);
                                SetForegroundWindow(p.MainWindowHandle);
                                break;
                            }
                        }

                        // This instance ends without creating its own form.
                        return;
                    }

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new MainForm());
                }
                finally
                {
                    if (mutex != null)
                        mutex.Dispose();
                }
            }
            else
            {
                HandleCmd(args);
            }
        }

        private static void HandleCmd(string[] args)
        {
            // On failed initialization, command mode ends without output.
            var isOk = Global.Initialize();
            if (!isOk)
            {
                return;
            }

            try
            {
                var argParts = ParseArgs(args);
                if (argParts == null)
                {
                    return;
                }
                // Item1 is the text and Item2 the data. Either may be null, but ParseArgs never
                // returns both empty.
                TTSService.SpeakCmd(argParts.Item1, argParts.Item2);
            }
            catch (Exception e)
            {
                Logger.Error(e);
                // Waits for a key so the logged error can be read before the console closes.
                Console.ReadKey();
            }
        }

        /// <summary>
        /// Each flag takes the next argument, trimmed. A repeated flag keeps the last value, and
        /// unknown arguments are skipped. For "-t hello -d x" the result is ("hello", "x"). "-h" or
        /// "--help" prints the usage and gives null.
        /// </summary>
        private static Tuple<string, string> ParseArgs(String[] args)
        {
            string text = null;
            string data = null;
            // A flag's value is taken as-is even if it looks like a flag, so "-t -h" speaks "-h"
            // rather than showing help.
            for (var i = 0; i < args.Length; ++i)
            {
                if (args[i] == "-t" || args[i] == "--text")
                {
                    // A trailing flag without a value throws; HandleCmd catches and logs it.
                    if (i + 1 == args.Length)
                    {
                        throw new Exception("Text is empty");
                    }
                    text = args[i + 1].Trim();
                    i = i + 1;
                }
                else if (args[i] == "-h" || args[i] == "--help")
                {
                    Console.WriteLine(USAGE);
                    return null;
                }
                else if (args[i] == "-d" || args[i] == "--data")
                {
                    if (i + 1 == args.Length)
                    {
                        throw new Exception("Data is empty");
                    }
                    data = args[i + 1].Trim();
                    i = i + 1;
                }
            }
            // A value that trims to empty counts as missing. For example, "-t ' '" alone throws
            // here.
            if (String.IsNullOrEmpty(text) && String.IsNullOrEmpty(data))
            {
                throw new Exception("Please enter -h, --help for instructions");
            }

            return new Tuple<string, string>(text, data);
        }
    }
}
