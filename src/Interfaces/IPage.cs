namespace ObdeNix.TTS.Interface.Interfaces
{
    /// <summary>
    /// A page that acts when MainForm shows it or moves away from it.
    /// </summary>
    public interface IPage
    {
        void EnterPage();
        void LeavePage();
    }
}
