using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.CustomControls
{
    /// <summary>
    /// The queue's current size, drawn as a bar with its number.
    /// </summary>
    public class QueueProgressChart : Control
    {
        int _count;
        int _max = 1;

        public QueueProgressChart()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// Counts one up when an item is added, one down (never below 0) when one leaves.
        /// </summary>
        public int UpdateProgress(bool added)
        {
            _count = added ? _count + 1 : Math.Max(0, _count - 1);
            _max = Math.Max(_max, _count);
            Invalidate();
            return _count;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            int barHeight = (Height - 24) * _count / _max;
            Rectangle bar = new Rectangle(Width / 4, Height - 4 - barHeight, Width / 2, barHeight);
            e.Graphics.FillRectangle(Brushes.SteelBlue, bar);
            TextRenderer.DrawText(e.Graphics, _count.ToString(), Font, new Rectangle(0, bar.Top - 20, Width, 20), ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom);
        }
    }
}
