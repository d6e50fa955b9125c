using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.UserControls
{
    // Placeholder: filled by its own issue.
    public class ScheduleSettingUserControl : UserControl
    {
    }
}
