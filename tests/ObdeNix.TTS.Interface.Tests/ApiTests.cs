/*
 * Drives the program's inbound announcement paths end to end: a POST to the local /api/speak
 * endpoint, the API page's template or C# script that turns JSON data into spoken text, and the
 * command-line flags of the built executable. xUnit builds a new instance for each test, so the
 * constructor resets the shared static settings and the compiled-script cache, then starts the
 * speaking service and the web server, and every test begins from the same template.
 * SpeakThroughApi posts a body, reads back the queued item's id and waits on the service's update
 * event until that item ends. Private members are reached by reflection, and the program itself
 * runs as a separate mono process.
 */
using ObdeNix.TTS.Interface.Api;
using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.Settings;
using ObdeNix.TTS.Interface.TTS;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

namespace ObdeNix.TTS.Interface.Tests
{
    /// <summary>
    /// Announcements that come in: the HTTP API, data templates and scripts, the command line.
    /// </summary>
    public class ApiTests
    {
        /// <summary>
        /// Loopback port used by the constructor and by Post; the taken-port test moves the server
        /// to PORT + 1.
        /// </summary>
        const int PORT = 18687;

        /// <summary>
        /// Returns the HTTP status and the response body. WebClient throws WebException for an
        /// error status, and the filter catches only the ones that carry a response, so a refused
        /// connection still fails the test.
        /// </summary>
        static HttpStatusCode Post(string body, out string answer, int port = PORT)
        {
            using (WebClient client = new WebClient() { Encoding = Encoding.UTF8 })
            {
                try
                {
                    answer = client.UploadString($"http://127.0.0.1:{port}/api/speak", body);
                    // UploadString returns only for a successful status, so OK is reported without
                    // reading it.
                    return HttpStatusCode.OK;
                }
                catch (WebException ex) when (ex.Response is HttpWebResponse response)
                {
                    // The error body holds the reason text that the 400 tests look for.
                    answer = new StreamReader(response.GetResponseStream()).ReadToEnd();
                    return response.StatusCode;
                }
            }
        }

        static TTSService.SpeakItem SpeakThroughApi(string body)
        {
            // Only final updates (DONE or ERROR) are collected. BlockingCollection lets the
            // handler add from whatever thread raises the event while the test thread waits.
            var ends = new BlockingCollection<TTSService.SpeakItem>();
            EventHandler<TTSService.SpeakItem> handler = (s, e) =>
            {
                if (e.Status == TTSService.STATUS_ENUM.DONE || e.Status == TTSService.STATUS_ENUM.ERROR)
                {
                    ends.Add(e);
                }
            };
            // The handler is attached before the post so that an item that finishes quickly is not
            // missed, and finally detaches it so that later tests get no stale items.
            TTSService.SpeakItemUpdated += handler;
            try
            {
                Assert.Equal(HttpStatusCode.OK, Post(body, out string answer));
                // The success body is JSON carrying the queued item's id, which picks this item
                // out of other items' updates.
                string id = Newtonsoft.Json.Linq.JObject.Parse(answer)["id"].ToString();
                // Each wait allows 20 s for the next final update. Updates for other ids are
                // skipped, and a 20 s gap ends in a TimeoutException naming the body.
                while (ends.TryTake(out var item, 20000))
                {
                    if (item.Id == id)
                    {
                        return item;
                    }
                }
                throw new TimeoutException(body);
            }
            finally
            {
                TTSService.SpeakItemUpdated -= handler;
            }
        }

        public ApiTests()
        {
            SpeechTests.UseEngine(TTS_ENGINE_ENUM.OpenAI);
            AppSetting.Instance.ApiSetting.Port = PORT;
            // Default template: plate 29A with gate "in" fills to "29A vào cổng", and any other
            // gate gives "ra".
            AppSetting.Instance.ApiSetting.SpeakContent = "{data.plate} {data.gate == in ? vào : ra} cổng";
            CSharpScriptExecute.Initialize();
            CSharpScriptExecute.Clear();
            TTSService.Start();
            Global.StartWebServerSafe();
        }

        [Fact]
        public void Api_SpeaksTextAndDataThroughThePagesTemplateOrScript()
        {
            // These cover plain text, data through the page template, and a text that is itself a
            // template filled from the data.
            Assert.Equal(TTSService.STATUS_ENUM.DONE, SpeakThroughApi("{\"text\": \"Xin chào\"}").Status);
            Assert.Equal("29A vào cổng", SpeakThroughApi("{\"data\": {\"plate\": \"29A\", \"gate\": \"in\"}}").SpeakContent);
            Assert.Equal("Xe 29A", SpeakThroughApi("{\"text\": \"Xe {data.plate}\", \"data\": {\"plate\": \"29A\"}}").SpeakContent);

            // With scripts on, the page content is C# whose returned string is spoken, and data is
            // the posted object.
            AppSetting.Instance.ApiSetting.UseCSharpScript = true;
            AppSetting.Instance.ApiSetting.SpeakContent = "return data.plate + \" ra cổng\";";
            Assert.Equal("30B ra cổng", SpeakThroughApi("{\"data\": {\"plate\": \"30B\"}}").SpeakContent);

            // A script that does not compile ends the item in error, with the script's line.
            CSharpScriptExecute.Clear();
            // The \n puts the undeclared y on the second line, which is the line the error message
            // must name.
            AppSetting.Instance.ApiSetting.SpeakContent = "var x = 1;\nreturn y;";
            var failed = SpeakThroughApi("{\"data\": {\"plate\": \"30B\"}}");
            Assert.Equal(TTSService.STATUS_ENUM.ERROR, failed.Status);
            Assert.Contains("line 2", failed.ErrMsg);
            CSharpScriptExecute.Clear();
        }

        [Fact]
        public void Api_AnswersBadRequestsWith400AndTheReason()
        {
            // There are three refusals: malformed JSON, a body with neither text nor data, and
            // data with a blank page template.
            Assert.Equal(HttpStatusCode.BadRequest, Post("{not json", out string answer));
            Assert.Contains("Invalid JSON", answer);
            Assert.Equal(HttpStatusCode.BadRequest, Post("{}", out answer));
            Assert.Contains("Nothing to speak", answer);
            AppSetting.Instance.ApiSetting.SpeakContent = "";
            Assert.Equal(HttpStatusCode.BadRequest, Post("{\"data\": {\"plate\": \"1\"}}", out answer));
            Assert.Contains("speak content", answer);
        }

        [Fact]
        public void Api_ATakenPortTurnsTheApiItemRed_AndThePageMovesTheServer()
        {
            // The port is occupied before the window opens, so the window's server cannot bind it.
            // IPAddress.Any also covers loopback.
            TcpListener taken = new TcpListener(IPAddress.Any, MainWindowTests.API_PORT);
            taken.Start();
            MainForm form = MainWindowTests.OpenMainWindow();
            try
            {
                var apiNav = TestSupport.Field<CustomControls.NavItemLabel>(form, "apiSettingNavLabel");
                // The message loop is pumped for up to 2 s until the nav item shows its error
                // state.
                Assert.True(TestSupport.PumpUntil(() => apiNav.IsError, 2000));

                // Saving the API page with another port moves the server there.
                TestSupport.Click(apiNav);
                // Clicking the nav item puts the API page in the content panel as its first
                // control.
                var page = (UserControls.APISettingUserControl)TestSupport.Field<System.Windows.Forms.Panel>(form, "contentPanel").Controls[0];
                TestSupport.Field<System.Windows.Forms.NumericUpDown>(page, "portNumericUpDown").Value = PORT + 1;
                TestSupport.Click(TestSupport.Field<System.Windows.Forms.Button>(page, "saveButton"));
                // After saving, the server rebinds on PORT + 1: the red state clears, a request
                // there succeeds and the port is written to the saved settings.
                Assert.True(TestSupport.PumpUntil(() => !apiNav.IsError, 2000));
                Assert.Equal(HttpStatusCode.OK, Post("{\"text\": \"port\"}", out string answer, PORT + 1));
                Assert.Equal(PORT + 1, TestSupport.SavedSettings().ApiSetting.Port);
            }
            finally
            {
                // The port is freed and the window closed even when an assertion fails.
                taken.Stop();
                form.Close();
            }
        }

        /// <summary>
        /// Rows are template, data and expected text. Comparisons take bare, single- or
        /// double-quoted words and ===/!== as well as ==/!=. An empty string equals null, 1 equals
        /// true, and a bare value acts as a truth test. A null value fills as nothing and drops the
        /// trailing space, conditions nest, and dotted paths reach nested objects.
        /// </summary>
        [Theory]
        [InlineData("{data.gate == in ? vào : ra}", "{\"gate\": \"in\"}", "vào")]
        [InlineData("{data.gate != in ? ra : vào}", "{\"gate\": \"out\"}", "ra")]
        [InlineData("{data.name == null ? khách : có tên}", "{\"name\": \"\"}", "khách")]
        [InlineData("{data.vip == true ? VIP : thường}", "{\"vip\": 1}", "VIP")]
        [InlineData("{data.paid == false ? chưa trả : đã trả}", "{\"paid\": false}", "chưa trả")]
        [InlineData("{data.paid != false ? đã trả : chưa trả}", "{\"paid\": false}", "chưa trả")]
        [InlineData("{data.gate === 'in' ? 'vào' : 'ra'}", "{\"gate\": \"in\"}", "vào")]
        [InlineData("{data.gate !== \"in\" ? \"ra\" : \"vào\"}", "{\"gate\": \"in\"}", "vào")]
        [InlineData("Ghi chú {data.note}", "{\"note\": null}", "Ghi chú")]
        [InlineData("{data.car.plate} {data.in ? {data.gate == A ? cổng A : cổng B} : ra}", "{\"car\": {\"plate\": \"29A\"}, \"in\": true, \"gate\": \"A\"}", "29A cổng A")]
        public void FormatMyScript_FillsValuesAndConditions(string template, string data, string expected)
        {
            // FormatMyScript takes the data as a JSON string rather than as an object.
            Assert.Equal(expected, CSharpScriptExecute.FormatMyScript(template, data));
        }

        [Fact]
        public void SpeakContentConvert_KeepsTheCompiledScriptUntilClear()
        {
            // ExpandoObject lets the script read data.plate as a member resolved at run time.
            object data = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Dynamic.ExpandoObject>("{\"plate\": \"51C\"}");
            Assert.Equal("51C vào", CSharpScriptExecute.SpeakContentConvert("return data.plate + \" vào\";", data));
            // ExecuteFormatString does not replace the kept script: the call after it still runs
            // the first script's code, and only Clear makes the new text compile.
            CSharpScriptExecute.ExecuteFormatString("string.Format(\"{0}\", 1);");
            Assert.Equal("51C vào", CSharpScriptExecute.SpeakContentConvert("return \"other\";", data));
            CSharpScriptExecute.Clear();
            Assert.Equal("other", CSharpScriptExecute.SpeakContentConvert("return \"other\";", data));
            CSharpScriptExecute.Clear();
        }

        /// <summary>
        /// Program.ParseArgs is private. Invoke wraps anything it throws in
        /// TargetInvocationException, so the inner exception is rethrown for Assert.Throws to match
        /// its type and message. The result is text and data, or null for help.
        /// </summary>
        static Tuple<string, string> ParseArgs(params string[] args)
        {
            try
            {
                return (Tuple<string, string>)typeof(MainForm).Assembly.GetType("ObdeNix.TTS.Interface.Program")
                    .GetMethod("ParseArgs", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        [Fact]
        public void ParseArgs_TakesTheFlagsAndRefusesWhatCannotBeSpoken()
        {
            // Values are trimmed, and short and long flags are both accepted. A flag with nothing
            // after it, or an unknown flag, throws; -h returns null.
            Assert.Equal(Tuple.Create("hello", "{}"), ParseArgs("-t", " hello ", "--data", "{}"));
            Assert.Equal("Text is empty", Assert.Throws<Exception>(() => ParseArgs("-t")).Message);
            Assert.Equal("Data is empty", Assert.Throws<Exception>(() => ParseArgs("--text", "a", "-d")).Message);
            Assert.Equal("Please enter -h, --help for instructions", Assert.Throws<Exception>(() => ParseArgs("--skey")).Message);
            Assert.Null(ParseArgs("-h"));
        }

        [Fact]
        public void CommandLine_SpeaksTextAndData_AndPrintsTheUsage()
        {
            // The command line runs in its own process, which reads the saved config files, so the
            // in-memory settings are written first.
            AppSetting.Instance.SaveGeneralSetting();
            AppSetting.Instance.SaveTTSSetting();
            AppSetting.Instance.SaveAPISetting();
            string before = SpeechTests.LatestSoundFile();

            // A new sound file and samples louder than 1000 show that audio was really produced;
            // the process output is the failure message.
            Assert.Equal(0, RunProgram(out string output, "-t", "Hello command line"));
            Assert.NotEqual(before, SpeechTests.LatestSoundFile());
            Assert.True(SpeechTests.MaxAmplitude() > 1000, output);
            before = SpeechTests.LatestSoundFile();
            // With only -d, the saved page template formats the data, and the process logs the
            // result.
            Assert.Equal(0, RunProgram(out output, "-d", "{\"plate\": \"29A\", \"gate\": \"in\"}"));
            Assert.Contains("FormatMyScript end: 29A vào cổng", output);
            Assert.NotEqual(before, SpeechTests.LatestSoundFile());

            // Only the usage text is checked here, not the exit code.
            RunProgram(out output, "--help");
            Assert.Contains("-t, --text", output);
        }

        static int RunProgram(out string output, params string[] args)
        {
            // Each argument is wrapped in quotes with inner quotes escaped, so {"a":1} is passed
            // as "{\"a\":1}" and arrives as one argument.
            var info = new ProcessStartInfo("mono", "ObdeNix.TTS.Interface.exe " + string.Join(" ", args.Select(x => "\"" + x.Replace("\"", "\\\"") + "\"")))
            {
                WorkingDirectory = TestSupport.BaseDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true
            };
            using (Process process = Process.Start(info))
            {
                // All of stdout is read before WaitForExit so that a full pipe buffer cannot stall
                // the child.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
