// Stand-in for the maker's watchdog (ObdeNix.Supervisor.exe). It does not watch or restart
// anything: it notes what it would supervise in supervisor.log beside it, listens on the named pipe
// and ends when asked with EXIT (answer "ok"). Any other request is answered "unknown".
// Usage: ObdeNix.Supervisor --pname <process file> --name <display name> --pipe <pipe name>
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

namespace ObdeNix.Supervisor
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string processName = GetArg(args, "--pname");
            string name = GetArg(args, "--name");
            string pipeName = GetArg(args, "--pipe");
            if (string.IsNullOrEmpty(pipeName))
            {
                Console.Error.WriteLine("Usage: ObdeNix.Supervisor --pname <process file> --name <display name> --pipe <pipe name>");
                return 1;
            }
            Log(string.Format("start: supervising {0} ({1}), pipe {2}", processName, name, pipeName));

            var encoding = new UTF8Encoding(false);
            // One server instance, disconnected after each client: a client that connects while
            // another is being answered waits for its turn instead of being turned away.
            using (var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1))
            {
                while (true)
                {
                    server.WaitForConnection();
                    bool exit = false;
                    try
                    {
                        var reader = new StreamReader(server, encoding, false, 1024, true);
                        var writer = new StreamWriter(server, encoding, 1024, true) { AutoFlush = true };
                        // Answer every line until the client hangs up: by then it has read the
                        // replies, which Disconnect (or exiting) could otherwise throw away on Windows.
                        string request;
                        while ((request = reader.ReadLine()) != null)
                        {
                            exit |= request.Trim() == "EXIT";
                            writer.WriteLine(request.Trim() == "EXIT" ? "ok" : "unknown");
                        }
                    }
                    catch (IOException)
                    {
                        // The client went away.
                    }
                    if (exit)
                    {
                        Log("exit: asked through the pipe");
                        return 0;
                    }
                    server.Disconnect();
                }
            }
        }

        private static string GetArg(string[] args, string key)
        {
            int index = Array.IndexOf(args, key);
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }

        private static void Log(string text)
        {
            try
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "supervisor.log");
                File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }
    }
}
