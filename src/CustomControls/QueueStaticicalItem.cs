/*
 * A bar whose height is its number relative to the largest number among QueueStaticicalItem
 * controls under the same parent, with the number drawn above the bar. Changing one number
 * repaints the parent and its children, since every sibling's scale may change.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.CustomControls
{
    /// <summary>
    /// One day's queue peak as a bar with its number, scaled against the highest of its siblings.
    /// </summary>
    public class QueueStaticicalItem : Control
    {
        int _num;

        public QueueStaticicalItem()
        {
            DoubleBuffered = true;
        }

        public void UpdateNum(int num)
        {
            _num = num;
            Parent?.Invalidate(true);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            int max = Parent == null ? _num : Parent.Controls.OfType<QueueStaticicalItem>().Max(x => x._num);
            // A max of 0 draws no bar; 5 against a max of 10 in a 100-pixel control fills (100 -
            // 20) * 5 / 10 = 40 pixels.
            int barHeight = max == 0 ? 0 : (Height - 20) * _num / max;
            e.Graphics.FillRectangle(Brushes.LightSteelBlue, 0, Height - barHeight, Width, barHeight);
            TextRenderer.DrawText(e.Graphics, _num.ToString(), Font, new Rectangle(0, Height - barHeight - 18, Width, 18), ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom);
        }
    }
}
