/*
 * A hand-cursor label that paints its Text followed by its count in brackets, such as "Done (3)".
 * When selected, it draws the text bold and indented further, beside a 5-pixel bar in the text
 * colour. Setting Num or IsSelected repaints it.
 */
using ObdeNix.TTS.Interface.TTS;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.CustomControls
{
    /// <summary>
    /// A dashboard filter: the status's text with its count; the selected one is marked.
    /// </summary>
    public class SpeakStatusLabel : Label
    {
        int _num;
        bool _isSelected;

        public TTSService.STATUS_ENUM Status { get; set; }

        [DefaultValue(0)]
        public int Num
        {
            get { return _num; }
            set
            {
                _num = value;
                Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                Invalidate();
            }
        }

        public SpeakStatusLabel()
        {
            Cursor = Cursors.Hand;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            using (Font font = new Font(Font, _isSelected ? FontStyle.Bold : FontStyle.Regular))
            {
                // Selected text starts 10 pixels past the left padding instead of 4, which clears
                // the 5-pixel bar.
                Rectangle rect = new Rectangle(Padding.Left + (_isSelected ? 10 : 4), 0, Width - Padding.Horizontal - 8, Height);
                TextRenderer.DrawText(e.Graphics, $"{Text} ({_num})", font, rect, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            if (_isSelected)
            {
                using (Brush brush = new SolidBrush(ForeColor))
                {
                    e.Graphics.FillRectangle(brush, 0, 0, 5, Height);
                }
            }
        }
    }
}
