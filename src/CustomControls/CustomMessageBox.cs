using ObdeNix.Common.Internationalization;
using ObdeNix.TTS.Interface.Base;
using System;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.CustomControls
{
    /// <summary>
    /// Titles default to the INFOMATION resource, except Warning, which defaults to a fixed
    /// literal.
    /// </summary>
    public class CustomMessageBox
    {
        /// <summary>
        /// Xác nhận Yes, No
        /// </summary>
        /// <returns>Yes = true, No = false</returns>
        public static bool ConfirmYesNo(string message, string title = null)
        {
            if (MessageBox.Show(Global.MainFrm, message, title ?? StringResources.Find("INFOMATION"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Xác nhận Yes, No
        /// </summary>
        /// <returns>Yes = true, No = false</returns>
        public static bool ConfirmYesNoStringFormat(string message, params object[] paramss)
        {
            // The message is a string.Format pattern, so literal braces must be doubled. The title
            // always falls back to the default.
            return ConfirmYesNo(string.Format(message, paramss));
        }

        /// <summary>
        /// Thông báo lỗi hệ thống
        /// </summary>
        public static void Error(string message, string title = null)
        {
            MessageBox.Show(Global.MainFrm, message, title ?? StringResources.Find("INFOMATION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Thông báo lỗi hệ thống và xác nhận
        /// </summary>
        /// <returns>true</returns>
        public static bool ErrorConfirm(string message, string title = null)
        {
            MessageBox.Show(Global.MainFrm, message, title ?? StringResources.Find("INFOMATION"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Always true, whatever the user does.
            return true;
        }

        /// <summary>
        /// Thông báo lỗi hệ thống
        /// </summary>
        public static void Error(Exception ex, string title = null)
        {
            // Only the exception's message is shown.
            Error(ex.Message, title ?? StringResources.Find("INFOMATION"));
        }

        /// <summary>
        /// Thông báo thao tác thành công
        /// </summary>
        public static void Success(string message, string title = null)
        {
            // Owned by a new topmost form instead of Global.MainFrm, so the box shows above other
            // windows.
            using (Form owner = new Form() {TopMost = true })
            {
                MessageBox.Show(owner, message, title ?? StringResources.Find("INFOMATION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Thông báo
        /// </summary>
        public static void Info(string message, string title = null)
        {
            MessageBox.Show(Global.MainFrm, message, title ?? StringResources.Find("INFOMATION"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Cảnh báo
        /// </summary>
        public static void Warning(string message, string title = "Cảnh báo")
        {
            MessageBox.Show(Global.MainFrm, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
