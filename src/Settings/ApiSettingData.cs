namespace ObdeNix.TTS.Interface.Settings
{
    /// <summary>
    /// The API page's settings, stored in api.cfg. SpeakContent is the template for requests that
    /// send data, or the C# script when UseCSharpScript is on.
    /// </summary>
    public class ApiSettingData
    {
        public int Port { get; set; } = 8686;
        public string SpeakContent { get; set; } = "";
        public bool UseCSharpScript { get; set; }
    }
}
