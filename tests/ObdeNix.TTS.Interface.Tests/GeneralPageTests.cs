/*
 * Drives the General settings page of a freshly opened main window and checks what its controls
 * leave outside the form: a startup entry file, a running supervisor process, the updater's
 * message under its button, the saved API keys and, from a copied program folder, a webhook post
 * when settings are broken at start. Each test except the last opens the page through
 * OpenGeneralPage, changes a control, polls for the effect with TestSupport helpers and closes the
 * form in finally, so a failed assertion still takes the window down.
 */
using ObdeNix.Common.Helpers;
using ObdeNix.TTS.Interface.Settings;
using ObdeNix.TTS.Interface.UserControls;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace ObdeNix.TTS.Interface.Tests
{
    /// <summary>
    /// The General page's outside programs, run from the test's folder as from the program's.
    /// </summary>
    public class GeneralPageTests
    {
        /// <summary>
        /// Opens the main window on reset settings, clicks the General navigation item and returns
        /// the page then shown first in the content panel; the form comes back through out so the
        /// caller can close it.
        /// </summary>
        static GeneralSettingUserControl OpenGeneralPage(out MainForm form)
        {
            form = MainWindowTests.OpenMainWindow();
            TestSupport.Click(TestSupport.Field<CustomControls.NavItemLabel>(form, "generalSettingNavLabel"));
            return (GeneralSettingUserControl)TestSupport.Field<Panel>(form, "contentPanel").Controls[0];
        }

        [Fact]
        public void RunOnStartup_WritesTheStartupEntryAndKeepsTheSetting()
        {
            // The startup entry is checked as a text file in the test folder; deleting it first
            // means the later Exists check only passes for a file written during this test.
            string startup = Path.Combine(TestSupport.BaseDir, "startup.txt");
            TestSupport.DeleteFiles(startup);
            var page = OpenGeneralPage(out MainForm form);
            try
            {
                TestSupport.Field<CheckBox>(page, "autoRunAppCheckBox").Checked = true;
                // Only the presence of ".exe" is checked, not the full path of the entry.
                Assert.True(TestSupport.PumpUntil(() => File.Exists(startup) && File.ReadAllText(startup).Contains(".exe"), 10000));
                Assert.True(TestSupport.SavedSettings().GeneralSetting.RunOnStartup);

                TestSupport.Field<CheckBox>(page, "autoRunAppCheckBox").Checked = false;
                // Unticking is expected to empty the file rather than delete it, so the file is
                // read again instead of being checked for existence.
                Assert.True(TestSupport.PumpUntil(() => File.ReadAllText(startup).Trim().Length == 0, 10000));
                Assert.False(TestSupport.SavedSettings().GeneralSetting.RunOnStartup);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void UseSupervisor_StartsOneSupervisorAndStopsIt()
        {
            string dir = TestSupport.BaseDir;
            var page = OpenGeneralPage(out MainForm form);
            try
            {
                TestSupport.Field<CheckBox>(page, "useSupervisorCheckbox").Checked = true;
                // The supervisor is looked up by its process name together with the test folder.
                Assert.True(TestSupport.PumpUntil(() => ProcessHelper.IsProcessRunning("ObdeNix.Supervisor", dir, true), 10000));
                Assert.True(TestSupport.SavedSettings().GeneralSetting.UseSupervisor);

                TestSupport.Field<CheckBox>(page, "useSupervisorCheckbox").Checked = false;
                Assert.True(TestSupport.PumpUntil(() => !ProcessHelper.IsProcessRunning("ObdeNix.Supervisor", dir, true), 10000));
            }
            finally
            {
                form.Close();
                // Killed again after the form closes, so a supervisor left behind by a failed
                // assertion does not carry over into later tests.
                ProcessHelper.KillProcess("ObdeNix.Supervisor", dir, false);
            }
        }

        [Fact]
        public void CheckUpdate_ShowsTheUpdatersAnswerUnderTheButton()
        {
            File.WriteAllText(Path.Combine(TestSupport.BaseDir, "update-feed.txt"), "9.9.9.9\n");
            var page = OpenGeneralPage(out MainForm form);
            try
            {
                Button button = TestSupport.Field<Button>(page, "checkUpdateButton");
                Label message = TestSupport.Field<Label>(page, "msgLabel");
                TestSupport.Click(button);
                // Checked straight after the click, before any pumping, so the button must already
                // be disabled when the click handler returns.
                Assert.False(button.Enabled);
                // The check counts as finished only when the message is shown and the button is
                // enabled again.
                Assert.True(TestSupport.PumpUntil(() => message.Visible && button.Enabled, 10000));
                Assert.Contains("9.9.9.9", message.Text);
                Assert.Equal(System.Drawing.Color.Blue, message.ForeColor);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void ApiKeys_AreSavedAsTypedAndShownMasked()
        {
            var page = OpenGeneralPage(out MainForm form);
            try
            {
                // No save button is clicked, so setting Text alone must update both the preview
                // label and the stored settings.
                TestSupport.Field<TextBox>(page, "openAIAPIKeyTextBox").Text = "sk-1234567890abcdefXYZ";
                // The spaces around the location are expected to be trimmed on save, while the key
                // is stored exactly as typed.
                TestSupport.Field<TextBox>(page, "azureLocationTextBox").Text = " westeurope ";
                // The preview keeps the first six and last six characters of the 22-character key
                // joined by "...": "sk-123" + "..." + "defXYZ".
                Assert.Equal("sk-123...defXYZ", TestSupport.Field<Label>(page, "previewOpenAIKeyLabel").Text);
                var saved = TestSupport.SavedSettings().GeneralSetting;
                Assert.Equal("sk-1234567890abcdefXYZ", saved.OpenAIAPIKey);
                Assert.Equal("westeurope", saved.AzureLocation);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void BrokenSettingsAtStart_SendTheWarningToTheWebhook()
        {
            // A copy of the program whose .config names a webhook on this machine.
            string dir = Path.Combine(Path.GetTempPath(), "obdenix-webhook-test");
            // Removes a copy left by an earlier run, since File.Copy below throws when the target
            // file already exists.
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
            Directory.CreateDirectory(Path.Combine(dir, "Configurations"));
            // Every DLL plus the program's exe are copied, so the program runs from a folder with
            // its own config and Configurations folder.
            foreach (string file in Directory.GetFiles(TestSupport.BaseDir, "*.dll").Concat(new[] { Path.Combine(TestSupport.BaseDir, "ObdeNix.TTS.Interface.exe") }))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            const string hook = "http://127.0.0.1:18690/webhook/";
            // The copied config differs only in DiscordWebhookUrl, whose empty value is replaced
            // by the listener's prefix; if that exact empty-value text is absent from the source
            // config, Replace changes nothing and no post arrives.
            File.WriteAllText(Path.Combine(dir, "ObdeNix.TTS.Interface.exe.config"),
                File.ReadAllText(Path.Combine(TestSupport.BaseDir, "ObdeNix.TTS.Interface.exe.config"))
                    .Replace("key=\"DiscordWebhookUrl\" value=\"\"", "key=\"DiscordWebhookUrl\" value=\"" + hook + "\""));
            // Invalid JSON in general.cfg makes reading the settings fail when the program starts.
            File.WriteAllText(Path.Combine(dir, "Configurations", "general.cfg"), "{ broken");

            // The listener is started before the program is launched, so the warning cannot be
            // posted before anything listens on the port.
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(hook);
            listener.Start();
            try
            {
                Task<HttpListenerContext> received = listener.GetContextAsync();
                // UseShellExecute false makes WorkingDirectory the copied folder, so the relative
                // exe name handed to mono resolves to the copy with the changed config.
                var info = new ProcessStartInfo("mono", "ObdeNix.TTS.Interface.exe -t hello") { WorkingDirectory = dir, UseShellExecute = false };
                using (Process process = Process.Start(info))
                {
                    // Up to 20 seconds are allowed for the program to start under mono and post.
                    Assert.True(received.Wait(20000), "no warning posted");
                    string body = new StreamReader(received.Result.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    // Closing the response answers the program's request, letting it finish and
                    // exit, which WaitForExit then checks.
                    received.Result.Response.Close();
                    // The body is expected to be JSON whose content field starts with the
                    // settings-read warning text.
                    Assert.Contains("\"content\":\"Đọc cấu hình thất bại", body);
                    Assert.True(process.WaitForExit(20000));
                }
            }
            finally
            {
                // Closed in finally so the port is released even when an assertion fails.
                listener.Close();
            }
        }

    }
}
