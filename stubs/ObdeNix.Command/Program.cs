// Stand-in for the maker's command helper (ObdeNix.Command.exe). Type 2 sets the program's start-up
// entry; instead of the Windows start-up registry key Run it keeps "name=path" lines in startup.txt
// beside it.
// Usage: ObdeNix.Command --type 2 -p1 <name> -p2 <path> -p3 1|0   (1 adds the entry, 0 removes it)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ObdeNix.Command
{
    internal static class Program
    {
        private const string USAGE = "Usage: ObdeNix.Command --type 2 -p1 <name> -p2 <path> -p3 1|0";

        private static int Main(string[] args)
        {
            string type = GetArg(args, "--type");
            string name = GetArg(args, "-p1");
            string path = GetArg(args, "-p2");
            string on = GetArg(args, "-p3");
            if (type != "2" || string.IsNullOrEmpty(name) || name.Contains("=") || (on != "1" && on != "0")
                || (on == "1" && string.IsNullOrEmpty(path)))
            {
                Console.Error.WriteLine(USAGE);
                return 1;
            }
            try
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "startup.txt");
                List<string> lines = File.Exists(file) ? File.ReadAllLines(file).ToList() : new List<string>();
                lines.RemoveAll(line => line.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase));
                if (on == "1")
                {
                    lines.Add(name + "=" + path);
                }
                File.WriteAllLines(file, lines);
                Console.WriteLine(on == "1" ? "Start-up entry added: " + name : "Start-up entry removed: " + name);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 2;
            }
        }

        private static string GetArg(string[] args, string key)
        {
            int index = Array.IndexOf(args, key);
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }
    }
}
