/*
 * Each test points the shared AppSetting at a local server through UseEngine, starts TTSService,
 * and records every SpeakItemUpdated event in _updates. WaitForEnd polls that record until an
 * item's latest status is no longer WAITING or SPEAKING, and StatusesOf reads back an item's whole
 * status sequence. The sound checks read the newest file written for the sound device and measure
 * its peak sample. Wav and Samples build and read 44-byte-header PCM data so ScaleVolume can be
 * tested directly. TTSService and AppSetting are shared, so Dispose undoes the subscription and
 * the volume change.
 */
using ObdeNix.TTS.Interface.Settings;
using ObdeNix.TTS.Interface.TTS;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace ObdeNix.TTS.Interface.Tests
{
    /// <summary>
    /// Speech through the worker, the speech server's stand-in on port 5005 (tests/run starts it)
    /// and the sound device's stand-in, which writes what is played to $SOUND_FILE.
    /// </summary>
    public class SpeechTests : IDisposable
    {
        /// <summary>
        /// Base address of the local server; both engine URLs use it, and the proxy test points the
        /// proxy at its port 5005.
        /// </summary>
        public const string SERVER = "http://127.0.0.1:5005";

        /// <summary>
        /// Events arrive from the worker while the test thread reads, so a concurrent queue is
        /// used; its enqueue order is the order the events were raised.
        /// </summary>
        readonly ConcurrentQueue<TTSService.SpeakItem> _updates = new ConcurrentQueue<TTSService.SpeakItem>();
        /// <summary>
        /// Kept so Dispose removes the same delegate instance it added.
        /// </summary>
        readonly EventHandler<TTSService.SpeakItem> _handler;

        public SpeechTests()
        {
            // xUnit builds a new instance for each test, so every test starts from the OpenAI
            // settings whatever the previous test changed.
            UseEngine(TTS_ENGINE_ENUM.OpenAI);
            _handler = (s, e) => _updates.Enqueue(e);
            TTSService.SpeakItemUpdated += _handler;
            // Started after subscribing, so the handler is already in place for the first status
            // update.
            TTSService.Start();
        }

        public void Dispose()
        {
            TTSService.SpeakItemUpdated -= _handler;
            // Puts the shared volume back to 10, the level at which ScaleVolume returns the sound
            // unchanged; the first test lowers it to 5.
            TTSService.UpdateVolume(10);
        }

        public static void UseEngine(TTS_ENGINE_ENUM engine)
        {
            AppSetting setting = AppSetting.Instance;
            // Load rereads the saved files, and the lines below overwrite only these fields, so
            // any other field keeps its saved value.
            setting.Load();
            setting.GeneralSetting.OpenAIAPIKey = "test-openai-key";
            setting.GeneralSetting.AzureAPIKey = "test-azure-key";
            setting.GeneralSetting.AzureLocation = "westeurope";
            setting.TTSSetting.Engine = engine;
            setting.TTSSetting.Voice = engine == TTS_ENGINE_ENUM.Azure ? "en-US-JennyNeural" : "alloy";
            setting.TTSSetting.OpenAIUrl = SERVER + "/v1/audio/speech";
            setting.TTSSetting.AzureUrl = SERVER + "/cognitiveservices/v1";
            // The proxy is off so requests go straight to the URLs above; the proxy test turns it
            // on for itself.
            setting.ProxySetting.IsEnable = false;
            setting.ApiSetting.UseCSharpScript = false;
        }

        /// <summary>
        /// The sound device's stand-in writes each play to a file of its own: $SOUND_FILE, then
        /// $SOUND_FILE.0001 and on. This is the newest.
        /// </summary>
        public static string LatestSoundFile()
        {
            string soundFile = Environment.GetEnvironmentVariable("SOUND_FILE");
            // Files are matched by name prefix and ordered by write time, with ties broken by
            // ordinal name so $SOUND_FILE.0002 beats $SOUND_FILE.0001; null when no file matches.
            return Directory.GetFiles(Path.GetDirectoryName(soundFile), Path.GetFileName(soundFile) + "*")
                .OrderBy(x => File.GetLastWriteTimeUtc(x)).ThenBy(x => x, StringComparer.Ordinal).LastOrDefault();
        }

        /// <summary>
        /// The highest sample of the newest play (its header's length is not set until the device
        /// closes, so the samples run to the end of the file).
        /// </summary>
        public static int MaxAmplitude()
        {
            byte[] wav = File.ReadAllBytes(LatestSoundFile());
            int max = 0;
            // Starts after the 44-byte header and reads 16-bit little-endian pairs; i + 1 < Length
            // skips a trailing odd byte.
            for (int i = 44; i + 1 < wav.Length; i += 2)
            {
                // Widening to int before Math.Abs keeps -32768 from overflowing.
                max = Math.Max(max, Math.Abs((int)BitConverter.ToInt16(wav, i)));
            }
            return max;
        }

        TTSService.STATUS_ENUM[] StatusesOf(string id)
        {
            // A snapshot, in event order, of every status reported for this id.
            return _updates.Where(x => x.Id == id).Select(x => x.Status).ToArray();
        }

        TTSService.SpeakItem WaitForEnd(TTSService.SpeakItem item, int ms = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                var last = _updates.LastOrDefault(x => x.Id == item.Id);
                // Any status other than WAITING or SPEAKING counts as the end: DONE, ERROR or
                // CANCEL.
                if (last != null && last.Status != TTSService.STATUS_ENUM.WAITING && last.Status != TTSService.STATUS_ENUM.SPEAKING)
                {
                    return last;
                }
                // Polls every 20 ms until the deadline; the default waits up to 20 s.
                Thread.Sleep(20);
            }
            throw new TimeoutException("not spoken: " + item.SpeakContent);
        }

        [Theory]
        [InlineData(TTS_ENGINE_ENUM.OpenAI)]
        [InlineData(TTS_ENGINE_ENUM.Azure)]
        public void Speak_GoesWaitingSpeakingDone_AndTheSoundIsScaledByTheVolume(TTS_ENGINE_ENUM engine)
        {
            UseEngine(engine);
            var loud = TTSService.CreateSpeakItem("Hello from the test", null);
            TTSService.Speak(loud);
            Assert.Equal(TTSService.STATUS_ENUM.DONE, WaitForEnd(loud).Status);
            // The exact sequence, so a repeated or skipped status fails the test.
            Assert.Equal(new[] { TTSService.STATUS_ENUM.WAITING, TTSService.STATUS_ENUM.SPEAKING, TTSService.STATUS_ENUM.DONE }, StatusesOf(loud.Id));
            int full = MaxAmplitude();
            Assert.True(full > 1000, "no sound reached the device");

            TTSService.UpdateVolume(5);
            var half = TTSService.CreateSpeakItem("Hello from the test", null);
            TTSService.Speak(half);
            WaitForEnd(half);
            // Volume 5 should halve the peak; with full = 20000 the range is 9998 to 10002, the ±2
            // allowing for rounding in the scaled samples.
            Assert.InRange(MaxAmplitude(), full / 2 - 2, full / 2 + 2);
        }

        [Fact]
        public void Speak_EndsInErrorWithTheReason()
        {
            AppSetting.Instance.GeneralSetting.OpenAIAPIKey = "";
            var noKey = TTSService.CreateSpeakItem("No key", null);
            TTSService.Speak(noKey);
            // The reason is read from ErrMsg on the item's final update.
            Assert.Equal("OpenAI API key is empty", WaitForEnd(noKey).ErrMsg);

            UseEngine(TTS_ENGINE_ENUM.Azure);
            // Uses the default Azure URL, not the local one, with the region cleared; the expected
            // error names the missing region.
            AppSetting.Instance.TTSSetting.AzureUrl = TTSSettingData.DefaultAzureUrl;
            AppSetting.Instance.GeneralSetting.AzureLocation = "";
            var noRegion = TTSService.CreateSpeakItem("No region", null);
            TTSService.Speak(noRegion);
            Assert.Equal("Azure location/region is empty", WaitForEnd(noRegion).ErrMsg);

            // The local server has no such path, so the item ends in ERROR with a message starting
            // with the 404 status.
            AppSetting.Instance.TTSSetting.AzureUrl = SERVER + "/wrong/path";
            var refused = TTSService.CreateSpeakItem("Refused", null);
            TTSService.Speak(refused);
            var result = WaitForEnd(refused);
            Assert.Equal(TTSService.STATUS_ENUM.ERROR, result.Status);
            Assert.StartsWith("TTS server: 404", result.ErrMsg);
        }

        [Fact]
        public void Speak_GoesThroughTheProxyWhenItIsOn()
        {
            // The URL's host does not resolve, so only the proxy can answer.
            AppSetting.Instance.TTSSetting.OpenAIUrl = "http://tts.invalid/v1/audio/speech";
            // The proxy is the local server itself, so the request reaches port 5005 only by going
            // through it.
            AppSetting.Instance.ProxySetting.IsEnable = true;
            AppSetting.Instance.ProxySetting.Host = "127.0.0.1";
            AppSetting.Instance.ProxySetting.Port = 5005;
            var item = TTSService.CreateSpeakItem("Through the proxy", null);
            TTSService.Speak(item);
            Assert.Equal(TTSService.STATUS_ENUM.DONE, WaitForEnd(item).Status);
        }

        [Fact]
        public void Queue_SpeaksInOrder_SkipsACancelledWaitingItem_AndStopsTheSpeakingOne()
        {
            var first = TTSService.CreateSpeakItem("One", null);
            var second = TTSService.CreateSpeakItem("Two", null);
            var third = TTSService.CreateSpeakItem("Three", null);
            var stopped = TTSService.CreateSpeakItem("Stopped while speaking", null);
            int queueSize = 0;
            // Counts up when an item is added and down when it is removed; zero at the end means
            // nothing was left queued.
            EventHandler<bool> queueHandler = (s, added) => Interlocked.Add(ref queueSize, added ? 1 : -1);
            EventHandler<TTSService.SpeakItem> cancelHandler = (s, e) =>
            {
                if (e.Id == first.Id && e.Status == TTSService.STATUS_ENUM.SPEAKING)
                {
                    // The dashboard's cancel of a waiting item.
                    TTSService.Speak(second);
                    // The cancel is sent on a clone carrying the same id, the way a status change
                    // arrives from outside the worker.
                    var cancel = second.Clone();
                    cancel.Status = TTSService.STATUS_ENUM.CANCEL;
                    TTSService.UpdateSpeakItemStatus(cancel);
                }
                if (e.Id == stopped.Id && e.Status == TTSService.STATUS_ENUM.SPEAKING)
                {
                    // Cancels the item that is playing; its final status is CANCEL.
                    TTSService.CancelSpeak();
                }
            };
            TTSService.QueueSizeUpdated += queueHandler;
            TTSService.SpeakItemUpdated += cancelHandler;
            try
            {
                foreach (var item in new[] { first, third, stopped })
                {
                    TTSService.Speak(item);
                }
                Assert.Equal(TTSService.STATUS_ENUM.CANCEL, WaitForEnd(stopped).Status);

                var ends = _updates.Where(x => x.Status != TTSService.STATUS_ENUM.WAITING && x.Status != TTSService.STATUS_ENUM.SPEAKING).Select(x => x.Id).ToList();
                // second is absent because a cancelled waiting item is skipped and reports no
                // final status.
                Assert.Equal(new[] { first.Id, third.Id, stopped.Id }, ends);
                // second's only reported status is the WAITING it got when queued.
                Assert.Equal(new[] { TTSService.STATUS_ENUM.WAITING }, StatusesOf(second.Id));
                Assert.Equal(0, queueSize);
            }
            finally
            {
                TTSService.QueueSizeUpdated -= queueHandler;
                TTSService.SpeakItemUpdated -= cancelHandler;
            }
        }

        [Fact]
        public void ScaleVolume_ScalesOnlySixteenBitSamples()
        {
            byte[] wav = Wav(16, new short[] { 1000, -2000, 32767 });
            byte[] half = TTSEngine.ScaleVolume(wav, 5);
            // Each sample becomes sample * 5 / 10, truncated: 32767 gives 16383, -2000 gives
            // -1000.
            Assert.Equal(new short[] { 500, -1000, 16383 }, Samples(half));
            Assert.Equal(new short[] { 0, 0, 0 }, Samples(TTSEngine.ScaleVolume(wav, 0)));
            // At volume 10 the bytes come back identical.
            Assert.Equal(wav, TTSEngine.ScaleVolume(wav, 10));

            byte[] eightBit = Wav(8, new short[] { 1000 });
            // Only the header's bits field differs from the 16-bit case, so only the 16-bit case
            // is scaled.
            Assert.Equal(eightBit, TTSEngine.ScaleVolume(eightBit, 5));
        }

        static byte[] Wav(short bits, short[] samples)
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write("RIFF".ToCharArray());
                // RIFF chunk size: the 44-byte header minus its first 8 bytes is 36, plus the data
                // length.
                writer.Write(36 + samples.Length * 2);
                writer.Write("WAVEfmt ".ToCharArray());
                writer.Write(16);
                // Format 1 (PCM), then 1 channel.
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(8000);
                // Byte rate: 8000 Hz times bytes per sample, e.g. 16000 for 16 bits.
                writer.Write(8000 * bits / 8);
                writer.Write((short)(bits / 8));
                writer.Write(bits);
                writer.Write("data".ToCharArray());
                // The data length is always two bytes per sample, since samples are written as
                // shorts even when bits is 8.
                writer.Write(samples.Length * 2);
                foreach (short sample in samples)
                {
                    writer.Write(sample);
                }
                return stream.ToArray();
            }
        }

        static short[] Samples(byte[] wav)
        {
            // Reads (length - 44) / 2 shorts starting at offset 44, the first byte after the
            // header.
            return Enumerable.Range(0, (wav.Length - 44) / 2).Select(i => BitConverter.ToInt16(wav, 44 + i * 2)).ToArray();
        }
    }
}
