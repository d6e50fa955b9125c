using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program keeps its state in singletons and in files under the base folder, so tests run one
// at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObdeNix.TTS.Interface.Tests
{
    static class TestSupport
    {
        public static string BaseDir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static string DataPath(string fileName)
        {
            Directory.CreateDirectory(Path.Combine(BaseDir, "data"));
            return Path.Combine(BaseDir, "data", fileName);
        }

        public static string ConfigPath(string fileName)
        {
            Directory.CreateDirectory(Path.Combine(BaseDir, "Configurations"));
            return Path.Combine(BaseDir, "Configurations", fileName);
        }

        /// <summary>
        /// Runs the UI's message loop for ms milliseconds.
        /// </summary>
        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (DateTime.Now < end);
        }

        /// <summary>
        /// Runs the UI's message loop until the condition holds, for at most ms milliseconds.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Clicks a control the way the user does: through its Click event and its handlers.
        /// </summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { EventArgs.Empty });
        }

        public static void PressKey(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>
        /// The settings as the files hold them now.
        /// </summary>
        public static Settings.AppSetting SavedSettings()
        {
            var setting = new Settings.AppSetting();
            setting.Load();
            return setting;
        }

        public static void DeleteFiles(params string[] paths)
        {
            foreach (string path in paths)
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }
        }
    }
}
