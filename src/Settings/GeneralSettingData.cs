/*
 * Holds the General page's settings with their defaults: Vietnamese as the language, every switch
 * off, empty keys and region, and no AppId.
 */
using ObdeNix.Common.Internationalization;

namespace ObdeNix.TTS.Interface.Settings
{
    /// <summary>
    /// The General page's settings, stored in general.cfg.
    /// </summary>
    public class GeneralSettingData
    {
        public LANGUAGE_ENUM Language { get; set; } = LANGUAGE_ENUM.Vietnamese;
        public bool RunOnStartup { get; set; }
        public bool ShowInSystemTray { get; set; }
        public bool UseSupervisor { get; set; }
        public string OpenAIAPIKey { get; set; } = "";
        public string AzureAPIKey { get; set; } = "";
        public string AzureLocation { get; set; } = "";
        public string AppId { get; set; }
    }
}
