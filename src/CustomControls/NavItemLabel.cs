/*
 * A Label that paints itself. It draws a bordered box holding IconText in a smaller bold font,
 * then its Text, cut with an ellipsis when too long. The text comes from the string resources
 * under IKey when the control is created and again on each language change. The active and error
 * flags pick the colours before repainting.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.TTS.Interface.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.CustomControls
{
    /// <summary>
    /// A navigation item: IconText in a small box before the text of IKey. The active item is dark
    /// blue with white text; an item in error is red.
    /// </summary>
    public class NavItemLabel : Label, IInternationalizationItem
    {
        static readonly Color ActiveBackColor = Color.FromArgb(37, 61, 81);
        const int ICON_BOX_WIDTH = 34;

        bool _isActived;
        bool _isError;
        string _iconText = string.Empty;

        public string IKey { get; set; }

        public string IconText
        {
            get { return _iconText; }
            set
            {
                // Null is stored as empty, so painting always has a string to draw.
                _iconText = value ?? string.Empty;
                Invalidate();
            }
        }

        [DefaultValue(false)]
        public bool IsActived
        {
            get { return _isActived; }
            set
            {
                _isActived = value;
                UpdateColors();
            }
        }

        [DefaultValue(false)]
        public bool IsError
        {
            get { return _isError; }
            set
            {
                _isError = value;
                UpdateColors();
            }
        }

        public void UpdateWhenLanguageChanged()
        {
            // Without a key, the text set in the designer or in code is left as it is.
            if (!string.IsNullOrEmpty(IKey))
            {
                Text = StringResources.Find(IKey);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            UpdateWhenLanguageChanged();
        }

        void UpdateColors()
        {
            BackColor = _isActived ? ActiveBackColor : SystemColors.Control;
            // Error red wins over active white, so an active item in error shows red text on dark
            // blue.
            ForeColor = _isError ? Color.Red : (_isActived ? Color.White : Color.Black);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            // The box is one pixel shorter than the padded height because a drawn rectangle covers
            // one pixel more than its height, which keeps the bottom border inside.
            Rectangle box = new Rectangle(Padding.Left, Padding.Top, ICON_BOX_WIDTH, Height - Padding.Vertical - 1);
            using (Pen pen = new Pen(ForeColor))
            using (Font iconFont = new Font(Font.FontFamily, Font.Size * 0.7f, FontStyle.Bold))
            {
                e.Graphics.DrawRectangle(pen, box);
                TextRenderer.DrawText(e.Graphics, IconText, iconFont, box, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            // Text starts 8 pixels after the box; Math.Max keeps the width from going negative on
            // a narrow control.
            Rectangle textRect = new Rectangle(box.Right + 8, 0, Math.Max(0, Width - box.Right - 8 - Padding.Right), Height);
            TextRenderer.DrawText(e.Graphics, Text, Font, textRect, ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
