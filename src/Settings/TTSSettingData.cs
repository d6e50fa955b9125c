namespace ObdeNix.TTS.Interface.Settings
{
    public enum TTS_ENGINE_ENUM
    {
        OpenAI,
        Azure
    }

    /// <summary>
    /// The TTS page's settings and the dashboard's volume, stored in tts_v2.cfg. Each engine's URL
    /// defaults to the public service; AzureUrl's {region} is the General page's region.
    /// </summary>
    public class TTSSettingData
    {
        public const string DefaultOpenAIUrl = "https://api.openai.com/v1/audio/speech";
        public const string DefaultAzureUrl = "https://{region}.tts.speech.microsoft.com/cognitiveservices/v1";

        public short Volume { get; set; } = 10;
        public TTS_ENGINE_ENUM Engine { get; set; } = TTS_ENGINE_ENUM.OpenAI;
        public string Voice { get; set; } = "alloy";
        public string OpenAIUrl { get; set; } = DefaultOpenAIUrl;
        public string AzureUrl { get; set; } = DefaultAzureUrl;
    }
}
