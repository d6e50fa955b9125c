namespace ObdeNix.TTS.Interface.Interfaces
{
    /// <summary>
    /// A control whose texts MainForm sets again when the language changes.
    /// </summary>
    public interface IInternationalizationItem
    {
        string IKey { get; set; }
        void UpdateWhenLanguageChanged();
    }
}
