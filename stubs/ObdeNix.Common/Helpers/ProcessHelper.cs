// Stand-in for the maker's shared library (ObdeNix.Common): start, find and end the helper programs
// that ship beside the client (name + ".exe" in a folder).
// Windows: Process.Start runs the .exe and Process.GetProcessesByName finds it. Mono on Linux runs a
// managed .exe given to Process.Start as "mono-sgen /dir/name.exe args" by itself, but names such a
// process "mono-sgen" and cannot wait for one that is not its child: there the copies are found by
// their command lines in /proc, and waited for by polling.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace ObdeNix.Common.Helpers
{
    public static class ProcessHelper
    {
        /// <summary>
        /// How long a copy that is on its way out (it has just been asked to exit or been killed) is
        /// given before it counts as running.
        /// </summary>
        private const int EXIT_GRACE_MS = 1000;

        private static readonly bool HasProcFileSystem =
            Environment.OSVersion.Platform == PlatformID.Unix && Directory.Exists("/proc");

        /// <summary>
        /// Starts dir\name.exe with args. Does nothing when a copy of that file runs already.
        /// waitForExit: block until the started program ends. hideWindow: start it without a window.
        /// </summary>
        public static void RunApplication(string name, string dir, string args, bool waitForExit, bool hideWindow)
        {
            // A copy that was just told to exit may still be alive for a moment: give it the grace
            // period, so that "stop, then start" starts a fresh copy instead of nothing.
            foreach (Process running in FindProcesses(name, dir, true))
            {
                using (running)
                {
                    if (!WaitForExit(running, EXIT_GRACE_MS))
                    {
                        return;
                    }
                }
            }

            var startInfo = new ProcessStartInfo(GetFileName(name, dir), args ?? "")
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                CreateNoWindow = hideWindow,
                WindowStyle = hideWindow ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal
            };
            using (Process process = Process.Start(startInfo))
            {
                if (waitForExit && process != null)
                {
                    process.WaitForExit();
                }
            }
        }

        /// <summary>
        /// True when a process named name runs. matchDirectory: count only copies of dir\name.exe
        /// (false: any process of that name, wherever its file is).
        /// </summary>
        public static bool IsProcessRunning(string name, string dir, bool matchDirectory)
        {
            List<Process> processes = FindProcesses(name, dir, matchDirectory);
            processes.ForEach(p => p.Dispose());
            return processes.Count > 0;
        }

        /// <summary>
        /// Kills the copies of dir\name.exe and waits (briefly) until they are gone.
        /// killAll: kill every process named name, wherever its file is.
        /// </summary>
        public static void KillProcess(string name, string dir, bool killAll)
        {
            foreach (Process process in FindProcesses(name, dir, !killAll))
            {
                using (process)
                {
                    try
                    {
                        process.Kill();
                        WaitForExit(process, EXIT_GRACE_MS);
                    }
                    catch (InvalidOperationException)
                    {
                        // It has exited already.
                    }
                }
            }
        }

        private static string GetFileName(string name, string dir)
        {
            return Path.GetFullPath(Path.Combine(dir ?? AppDomain.CurrentDomain.BaseDirectory, name + ".exe"));
        }

        private static bool WaitForExit(Process process, int timeoutMs)
        {
            // Polled: Mono's WaitForExit and HasExited only follow its own child processes.
            Stopwatch clock = Stopwatch.StartNew();
            while (!HasExited(process))
            {
                if (clock.ElapsedMilliseconds >= timeoutMs)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }

        private static bool HasExited(Process process)
        {
            try
            {
                if (process.HasExited)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                // Not ours to ask (access denied).
            }
            // A process that has ended (or is a zombie) has no command line left.
            return HasProcFileSystem && ReadCommandLine(process.Id).Length == 0;
        }

        private static List<Process> FindProcesses(string name, string dir, bool matchDirectory)
        {
            string fileName = GetFileName(name, dir);
            var found = new List<Process>();
            foreach (Process process in GetProcessesByName(name))
            {
                string processFile = matchDirectory ? GetProcessFile(process) : null;
                // A copy whose file cannot be told counts as a match: better no second copy.
                if (processFile == null || string.Equals(processFile, fileName, StringComparison.OrdinalIgnoreCase))
                {
                    found.Add(process);
                }
                else
                {
                    process.Dispose();
                }
            }
            return found;
        }

        private static List<Process> GetProcessesByName(string name)
        {
            List<Process> processes = Process.GetProcessesByName(name).ToList();
            if (HasProcFileSystem)
            {
                // Mono on Linux names a managed program it runs after itself ("mono-sgen"), not
                // after the assembly: look for name.exe on the command lines instead.
                foreach (string procDir in Directory.GetDirectories("/proc"))
                {
                    if (!int.TryParse(Path.GetFileName(procDir), out int id) || processes.Any(p => p.Id == id))
                    {
                        continue;
                    }
                    string program = GetProgramArg(id);
                    if (program != null && string.Equals(Path.GetFileName(program), name + ".exe", StringComparison.OrdinalIgnoreCase))
                    {
                        try
                        {
                            processes.Add(Process.GetProcessById(id));
                        }
                        catch (ArgumentException)
                        {
                            // It has exited meanwhile.
                        }
                    }
                }
            }
            return processes;
        }

        /// <summary>
        /// The first ".exe" on the command line of a process ("mono /dir/name.exe args"), or null.
        /// </summary>
        private static string GetProgramArg(int id)
        {
            return ReadCommandLine(id).Split('\0')
                .FirstOrDefault(arg => arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase));
        }

        private static string ReadCommandLine(int id)
        {
            try
            {
                return File.ReadAllText("/proc/" + id + "/cmdline");
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// The full path of the program a process runs, or null when it cannot be told.
        /// </summary>
        private static string GetProcessFile(Process process)
        {
            try
            {
                // Under Mono the main module is mono itself: the program is on the command line
                // (a full path when it was started through Process.Start).
                string program = HasProcFileSystem ? GetProgramArg(process.Id) : null;
                if (program != null)
                {
                    return Path.IsPathRooted(program) ? Path.GetFullPath(program) : null;
                }
                return Path.GetFullPath(process.MainModule.FileName);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
