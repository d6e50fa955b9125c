/*
 * Sends one HTTP POST per call to the speech service chosen in the TTS settings and returns the
 * response body as WAV bytes. Keys, URL and voice are read afresh on each call. Both branches
 * build their request through CreateRequest, which sets the method, timeout and proxy, and then
 * share the body write, the response read and the error handling. ScaleVolume stands apart from
 * the request path: TTSService passes every WAV through it before playback, so bytes it cannot
 * parse come back unchanged.
 */
using Newtonsoft.Json;
using ObdeNix.TTS.Interface.Settings;
using System;
using System.IO;
using System.Net;
using System.Security;
using System.Text;

namespace ObdeNix.TTS.Interface.TTS
{
    /// <summary>
    /// Turns text into a WAV through the TTS page's engine: OpenAI (bearer key, wav output) or
    /// Azure (subscription key and region, SSML, RIFF PCM output), keys from the General page,
    /// through the Proxy page's proxy when it is on.
    /// </summary>
    public static class TTSEngine
    {
        const string OPENAI_MODEL = "tts-1";
        const string AZURE_OUTPUT_FORMAT = "riff-24khz-16bit-mono-pcm";

        /// <summary>
        /// Throws before any network traffic when the chosen engine's key is blank. Otherwise it
        /// blocks the calling thread for the whole round trip, up to the timeout set in
        /// CreateRequest.
        /// </summary>
        public static byte[] Synthesize(string text)
        {
            TTSSettingData setting = AppSetting.Instance.TTSSetting;
            GeneralSettingData general = AppSetting.Instance.GeneralSetting;
            HttpWebRequest request;
            byte[] body;
            if (setting.Engine == TTS_ENGINE_ENUM.Azure)
            {
                if (string.IsNullOrWhiteSpace(general.AzureAPIKey))
                {
                    throw new Exception("Azure API key is empty");
                }
                // The region is only required when the URL template has a {region} placeholder; a
                // full endpoint URL works with it blank.
                if (string.IsNullOrWhiteSpace(general.AzureLocation) && setting.AzureUrl.Contains("{region}"))
                {
                    throw new Exception("Azure location/region is empty");
                }
                request = CreateRequest(setting.AzureUrl.Replace("{region}", general.AzureLocation));
                request.ContentType = "application/ssml+xml";
                request.Headers["Ocp-Apim-Subscription-Key"] = general.AzureAPIKey;
                request.Headers["X-Microsoft-OutputFormat"] = AZURE_OUTPUT_FORMAT;
                body = Encoding.UTF8.GetBytes(CreateSsml(text, setting.Voice));
            }
            else
            {
                if (string.IsNullOrWhiteSpace(general.OpenAIAPIKey))
                {
                    throw new Exception("OpenAI API key is empty");
                }
                request = CreateRequest(setting.OpenAIUrl);
                request.ContentType = "application/json";
                request.Headers[HttpRequestHeader.Authorization] = "Bearer " + general.OpenAIAPIKey;
                body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new
                {
                    model = OPENAI_MODEL,
                    input = text,
                    voice = setting.Voice,
                    response_format = "wav"
                }));
            }
            // The body must be written and its stream closed before GetResponse sends the request
            // and waits for the reply.
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            // Only failures that carry an HTTP response are rewritten; timeouts and connection
            // errors leave as the original WebException.
            try
            {
                using (WebResponse response = request.GetResponse())
                using (MemoryStream wav = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(wav);
                    return wav.ToArray();
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                HttpWebResponse response = (HttpWebResponse)ex.Response;
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    // The server's error body is part of the message. Trim drops the trailing
                    // space when that body is empty, e.g. "TTS server: 401 Unauthorized".
                    throw new Exception($"TTS server: {(int)response.StatusCode} {response.StatusDescription} {reader.ReadToEnd()}".Trim());
                }
            }
        }

        static HttpWebRequest CreateRequest(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = 60000;
            ProxySettingData proxy = AppSetting.Instance.ProxySetting;
            if (proxy.IsEnable)
            {
                WebProxy webProxy = new WebProxy(proxy.Host, proxy.Port);
                if (!string.IsNullOrEmpty(proxy.UserName))
                {
                    webProxy.Credentials = new NetworkCredential(proxy.UserName, proxy.Password);
                }
                request.Proxy = webProxy;
            }
            else
            {
                // A null proxy means a direct connection that also bypasses the system proxy
                // settings.
                request.Proxy = null;
            }
            return request;
        }

        /// <summary>
        /// The voice's language is the first two parts of an Azure voice name (vi-VN-HoaiMyNeural).
        /// </summary>
        static string CreateSsml(string text, string voice)
        {
            string[] parts = voice.Split('-');
            // Example: "vi-VN-HoaiMyNeural" splits into three parts and gives "vi-VN"; a name with
            // fewer than three parts falls back to "en-US".
            string lang = parts.Length > 2 ? parts[0] + "-" + parts[1] : "en-US";
            // Voice and text are XML-escaped, so characters such as & or < keep the SSML well
            // formed.
            return $"<speak version='1.0' xml:lang='{lang}'><voice name='{SecurityElement.Escape(voice)}'>{SecurityElement.Escape(text)}</voice></speak>";
        }

        /// <summary>
        /// Scales the 16-bit PCM samples of a RIFF WAV by volume/10; other formats stay as they are.
        /// </summary>
        public static byte[] ScaleVolume(byte[] wav, int volume)
        {
            byte[] result = (byte[])wav.Clone();
            // At 10 or above nothing is scaled, so volume never amplifies; short or non-RIFF input
            // passes through as a copy.
            if (volume >= 10 || wav.Length < 12 || Encoding.ASCII.GetString(wav, 0, 4) != "RIFF")
            {
                return result;
            }
            int bitsPerSample = 0;
            int pos = 12;
            // Each chunk needs an 8-byte header (a 4-character ID and a 4-byte size), so a
            // truncated tail ends the scan.
            while (pos + 8 <= wav.Length)
            {
                string chunk = Encoding.ASCII.GetString(wav, pos, 4);
                int size = BitConverter.ToInt32(wav, pos + 4);
                int start = pos + 8;
                if (chunk == "fmt ")
                {
                    // Bits per sample sit at offset 14 of the fmt body. A data chunk seen before
                    // fmt keeps this at 0 and is left unscaled.
                    bitsPerSample = BitConverter.ToInt16(wav, start + 14);
                }
                else if (chunk == "data")
                {
                    // A negative size, or one that runs past the array, clamps the end to the
                    // array's end.
                    int end = size < 0 || start + size > wav.Length ? wav.Length : start + size;
                    if (bitsPerSample == 16)
                    {
                        for (int i = start; i + 1 < end; i += 2)
                        {
                            // The int product cannot overflow and shrinks toward zero, so the cast
                            // back to short loses nothing: 1000 at volume 7 gives 7000 / 10 = 700,
                            // and -1001 gives -700.
                            short sample = (short)(BitConverter.ToInt16(wav, i) * volume / 10);
                            result[i] = (byte)sample;
                            result[i + 1] = (byte)(sample >> 8);
                        }
                    }
                    break;
                }
                // Chunk bodies are padded to an even length: a 5-byte chunk starting at 20 puts
                // the next header at 26.
                pos = start + size + (size & 1);
            }
            return result;
        }
    }
}
