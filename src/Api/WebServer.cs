/*
 * Serves a one-route HTTP API on a background thread. Start replaces any running HttpListener with
 * a new one and hands it to Listen, which takes requests one at a time and passes each to Handle.
 * Handle accepts only POST to /api/speak and reads the UTF-8 body. It lets ParseRequest validate
 * the body, then builds and queues an item through TTSService and replies with the item's id.
 * Every answer, success or error, goes out through Reply as a JSON object, and Start and Stop
 * share one lock so a restart never overlaps a stop.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.Settings;
using ObdeNix.TTS.Interface.TTS;
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ObdeNix.TTS.Interface.Api
{
    /// <summary>
    /// The HTTP API: POST /api/speak with {"text": "...", "data": {...}} queues one announcement
    /// and answers {"id": "..."}; bad JSON or nothing to speak answers 400 with the reason.
    /// </summary>
    public class WebServer
    {
        static WebServer _instance;
        HttpListener _listener;
        /// <summary>
        /// Serializes Start and Stop; Start calls Stop while already holding it, which works
        /// because C# monitors are reentrant.
        /// </summary>
        readonly object _lock = new object();

        public static WebServer Instance
        {
            get { return _instance ?? (_instance = new WebServer()); }
        }

        /// <summary>
        /// Stops a running server, then listens on the port; throws when it cannot.
        /// </summary>
        public void Start(int port)
        {
            lock (_lock)
            {
                Stop();
                HttpListener listener = new HttpListener();
                listener.Prefixes.Add($"http://*:{port}/");
                listener.Start();
                _listener = listener;
                // The thread gets the listener it was started with, not the field, so after a
                // restart the old thread sees its own closed listener and ends while the new one
                // serves.
                new Thread(() => Listen(listener)) { IsBackground = true, Name = "WebServer" }.Start();
                Logger.Info("Web server started on port " + port);
            }
        }

        public void Stop()
        {
            lock (_lock)
            {
                if (_listener != null)
                {
                    try
                    {
                        _listener.Close();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex);
                    }
                    _listener = null;
                }
            }
        }

        void Listen(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch
                {
                    // Closing the listener in Stop makes GetContext throw, and returning here ends
                    // the listening thread.
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    // A failing request is only logged, so one bad request does not end the loop.
                    Logger.Error(ex);
                }
            }
        }

        void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            // TrimEnd lets "/api/speak/" match as well; any other method or path gets 404.
            if (request.HttpMethod != "POST" || request.Url.AbsolutePath.TrimEnd('/') != "/api/speak")
            {
                Reply(context.Response, 404, new { error = "Not found" });
                return;
            }
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            string error = ParseRequest(body, out string text, out string data);
            if (error != null)
            {
                Reply(context.Response, 400, new { error });
                return;
            }
            TTSService.SpeakItem item = TTSService.CreateSpeakItem(text, data);
            TTSService.Speak(item);
            Reply(context.Response, 200, new { id = item.Id });
        }

        /// <summary>
        /// Reads text and data from the body; returns the reason when the request cannot be spoken.
        /// </summary>
        static string ParseRequest(string body, out string text, out string data)
        {
            text = null;
            data = null;
            JObject json;
            try
            {
                json = JObject.Parse(body);
            }
            catch (Exception ex)
            {
                return "Invalid JSON: " + ex.Message;
            }
            JToken dataToken = json["data"];
            // A text that is not a JSON string counts as absent, and whitespace is trimmed, so "
            // " leaves an empty text.
            text = json["text"]?.Type == JTokenType.String ? json["text"].ToString().Trim() : null;
            // data may be an object, which is kept as compact JSON, or it may be null or missing;
            // any other JSON type is rejected.
            if (dataToken != null && dataToken.Type == JTokenType.Object)
            {
                data = dataToken.ToString(Formatting.None);
            }
            else if (dataToken != null && dataToken.Type != JTokenType.Null)
            {
                return "data must be an object";
            }
            if (string.IsNullOrEmpty(text) && data == null)
            {
                return "Nothing to speak: text and data are both empty";
            }
            // With no text, only the data can be spoken, and that goes through the API page's
            // speak content, so the request fails when that content is blank.
            if (string.IsNullOrEmpty(text) && string.IsNullOrWhiteSpace(AppSetting.Instance.ApiSetting.SpeakContent))
            {
                return "Nothing to speak: data was sent but the API page has no speak content";
            }
            return null;
        }

        static void Reply(HttpListenerResponse response, int statusCode, object content)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(content));
            response.StatusCode = statusCode;
            response.ContentType = "application/json; charset=utf-8";
            // The length is set before writing, so the response goes out with a fixed length
            // rather than chunked.
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
