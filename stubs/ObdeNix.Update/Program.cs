// Stand-in for the maker's updater (ObdeNix.Update.exe) and its update server: the latest version
// is the first line of update-feed.txt beside it. It only reports; it installs nothing.
// Usage: ObdeNix.Update <current version>
using System;
using System.IO;
using System.Linq;

namespace ObdeNix.Update
{
    internal static class Program
    {
        private const string FEED_FILE = "update-feed.txt";

        private static int Main(string[] args)
        {
            if (args.Length != 1 || !Version.TryParse(args[0].Trim(), out Version current))
            {
                Console.Error.WriteLine("Usage: ObdeNix.Update <current version>");
                return 1;
            }
            string feed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FEED_FILE);
            if (!File.Exists(feed))
            {
                Console.Error.WriteLine("Cannot check for updates: " + FEED_FILE + " not found");
                return 1;
            }
            string first = File.ReadLines(feed).FirstOrDefault();
            if (!Version.TryParse((first ?? "").Trim(), out Version latest))
            {
                Console.Error.WriteLine("Cannot check for updates: no version in " + FEED_FILE);
                return 1;
            }
            if (latest > current)
            {
                Console.WriteLine("New version " + latest + " available (current " + current + ").");
            }
            else
            {
                Console.WriteLine("You are up to date (version " + current + ").");
            }
            return 0;
        }
    }
}
