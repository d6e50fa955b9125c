/*
 * Writes timestamped lines tagged with their level to the console and to one log file per day,
 * named by the current date. One lock keeps concurrent writers from interleaving lines. When the
 * folder cannot be created or the file cannot be appended, the failure is swallowed after the
 * console line is already out.
 */
using System;
using System.IO;

namespace ObdeNix.TTS.Interface.Base
{
    /// <summary>
    /// Appends to logs/yyyy-MM-dd.log under the base folder and writes the same line to the console.
    /// </summary>
    public static class Logger
    {
        static object _lock = new object();

        public static void Info(string msg)
        {
            Write("INFO", msg);
        }

        public static void Error(Exception ex)
        {
            Write("ERROR", ex.ToString());
        }

        static void Write(string level, string msg)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, msg);
            lock (_lock)
            {
                Console.WriteLine(line);
                try
                {
                    string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs");
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"), line + Environment.NewLine);
                }
                catch
                {
                }
            }
        }
    }
}
