/*
 * A DataGridView text cell that turns a STATUS_ENUM value into the current language's status text
 * and draws the matching icon to its left. GetFormattedValue supplies the text. Paint widens the
 * left padding so the base cell draws that text after the icon's room, then draws the icon itself.
 * A NONE status or a value that is not a status shows neither text nor icon.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.TTS.Interface.TTS;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.CustomControls
{
    /// <summary>
    /// Shows a SpeakItem's status as its icon and its text.
    /// </summary>
    public class DataGridViewStatusCell : DataGridViewTextBoxCell
    {
        const int ICON_SIZE = 16;

        public static string GetStatusText(TTSService.STATUS_ENUM status)
        {
            // The enum name is the resource key, so DONE looks up "DONE"; NONE gives empty text
            // without a lookup.
            return status == TTSService.STATUS_ENUM.NONE ? string.Empty : StringResources.Find(status.ToString());
        }

        static Image GetStatusIcon(TTSService.STATUS_ENUM status)
        {
            switch (status)
            {
                case TTSService.STATUS_ENUM.WAITING:
                    return Properties.Resources.waiting_icon;
                case TTSService.STATUS_ENUM.SPEAKING:
                    return Properties.Resources.speaking_icon;
                case TTSService.STATUS_ENUM.DONE:
                    return Properties.Resources.done_icon;
                case TTSService.STATUS_ENUM.CANCEL:
                    return Properties.Resources.canceled_icon;
                case TTSService.STATUS_ENUM.ERROR:
                    return Properties.Resources.error_icon;
                default:
                    return null;
            }
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return value is TTSService.STATUS_ENUM status ? GetStatusText(status) : string.Empty;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // A row sized to its cells leaves room for the icon or a line of text with the padding;
            // Mono sizes rows without the padding, and then draws no text in them.
            int height = Math.Max(ICON_SIZE, cellStyle.Font.Height) + cellStyle.Padding.Vertical + 4;
            // A row too short for the content is grown and this paint is skipped, leaving the
            // drawing to the repaint at the new height; for example, font height 15 with vertical
            // padding 2 needs max(16, 15) + 2 + 4 = 22 pixels.
            if (rowIndex >= 0 && DataGridView.AutoSizeRowsMode != DataGridViewAutoSizeRowsMode.None && DataGridView.Rows[rowIndex].Height < height)
            {
                DataGridView.Rows[rowIndex].Height = height;
                return;
            }
            Padding padding = cellStyle.Padding;
            // The shared cell style is shifted by ICON_SIZE + 4 pixels only for the base call and
            // is restored after it.
            cellStyle.Padding = new Padding(padding.Left + ICON_SIZE + 4, padding.Top, padding.Right, padding.Bottom);
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);
            cellStyle.Padding = padding;
            Image icon = value is TTSService.STATUS_ENUM status ? GetStatusIcon(status) : null;
            if (icon != null)
            {
                // The icon sits 2 pixels past the original left padding and is centred vertically,
                // so in a 24-pixel cell it starts 4 pixels down.
                graphics.DrawImage(icon, cellBounds.Left + padding.Left + 2, cellBounds.Top + (cellBounds.Height - ICON_SIZE) / 2, ICON_SIZE, ICON_SIZE);
            }
        }
    }
}
