/*
 * Shows the proxy settings held in AppSetting.Instance.ProxySetting and writes edits back to it.
 * The constructor first lays out the controls, then puts localized texts on them from
 * StringResources, then copies the stored values into them. The save button copies the control
 * values back into that same ProxySettingData object and calls SaveProxySetting. It reports
 * success, or the message of any exception, in msgLabel through Global.ShowMsgControlTimer.
 * UpdateWhenLanguageChanged can be called again later to re-label the page.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.Interfaces;
using ObdeNix.TTS.Interface.Settings;
using System;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.UserControls
{
    /// <summary>
    /// The Proxy page: the proxy the TTS engine's requests go through when it is on, stored in
    /// ProxySetting when saved.
    /// </summary>
    public class ProxySettingUserControl : UserControl, IInternationalizationItem
    {
        public string IKey { get; set; }

        public ProxySettingUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            // Must follow InitializeComponent, because it writes to the controls that
            // InitializeComponent creates and that are null before it runs.
            InitializeAll();
        }

        /// <summary>
        /// Replaces the designer's built-in texts with strings looked up by key; msgLabel is left
        /// out because its text is set on each save.
        /// </summary>
        public void UpdateWhenLanguageChanged()
        {
            useProxyCheckBox.Text = StringResources.Find("USE_PROXY");
            label1.Text = StringResources.Find("PROXY_HOST");
            label2.Text = StringResources.Find("PORT");
            label3.Text = StringResources.Find("USER_NAME");
            label4.Text = StringResources.Find("PASSWORD");
            saveButton.Text = StringResources.Find("SAVE");
        }

        private void InitializeAll()
        {
            UpdateWhenLanguageChanged();
            // Runs after the texts are set, so the page shows both labels and stored values before
            // it is first displayed.
            SetControlValues();
        }

        private void SetControlValues()
        {
            ProxySettingData setting = AppSetting.Instance.ProxySetting;
            useProxyCheckBox.Checked = setting.IsEnable;
            hostTextBox.Text = setting.Host;
            // A port outside the box's range in the file would throw here, so it is clamped.
            portNumericUpDown.Value = Math.Max(portNumericUpDown.Minimum, Math.Min(portNumericUpDown.Maximum, setting.Port));
            userNameTextBox.Text = setting.UserName;
            passwordTextBox.Text = setting.Password;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                string host = hostTextBox.Text.Trim();
                // The shared setting object is edited in place, so if SaveProxySetting throws, the
                // new values stay in memory even though the error is shown.
                ProxySettingData setting = AppSetting.Instance.ProxySetting;
                setting.IsEnable = useProxyCheckBox.Checked;
                setting.Host = host;
                // The box's range of 1 to 65535 always fits in an int, so this cast cannot
                // overflow.
                setting.Port = (int)portNumericUpDown.Value;
                setting.UserName = userNameTextBox.Text.Trim();
                // Unlike host and user name, the password is not trimmed, so leading or trailing
                // spaces are kept as typed.
                setting.Password = passwordTextBox.Text;
                AppSetting.Instance.SaveProxySetting();

                msgLabel.Text = StringResources.Find("SAVE_SUCCESS");
                msgLabel.ForeColor = System.Drawing.Color.Blue;
                // Success is shown in blue and passes 3000; the error branch shows red and passes
                // 10000.
                Global.ShowMsgControlTimer(msgLabel, 3000);
            }
            catch (Exception ex)
            {
                // Catches any exception from the assignments or the save, and shows only its
                // message.
                msgLabel.Text = ex.Message;
                msgLabel.ForeColor = System.Drawing.Color.Red;
                Global.ShowMsgControlTimer(msgLabel, 10000);
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container only on an explicit Dispose call, not from a
        /// finalizer; the base call handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.useProxyCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.hostTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.portNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.msgLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // useProxyCheckBox
            // 
            this.useProxyCheckBox.AutoSize = true;
            this.useProxyCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.useProxyCheckBox.Location = new System.Drawing.Point(24, 12);
            this.useProxyCheckBox.Name = "useProxyCheckBox";
            this.useProxyCheckBox.Size = new System.Drawing.Size(150, 24);
            this.useProxyCheckBox.TabIndex = 0;
            this.useProxyCheckBox.Text = "Sử dụng proxy";
            this.useProxyCheckBox.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(23, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Địa chỉ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // hostTextBox
            // 
            this.hostTextBox.Location = new System.Drawing.Point(46, 89);
            this.hostTextBox.Name = "hostTextBox";
            this.hostTextBox.Size = new System.Drawing.Size(524, 22);
            this.hostTextBox.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(23, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Cổng";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // portNumericUpDown
            // 
            this.portNumericUpDown.Location = new System.Drawing.Point(46, 164);
            this.portNumericUpDown.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.portNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.portNumericUpDown.Name = "portNumericUpDown";
            this.portNumericUpDown.Size = new System.Drawing.Size(120, 22);
            this.portNumericUpDown.TabIndex = 4;
            this.portNumericUpDown.Value = new decimal(new int[] {
            8080,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(23, 210);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "Tên đăng nhập";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Location = new System.Drawing.Point(46, 239);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(300, 22);
            this.userNameTextBox.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(23, 285);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 20);
            this.label4.TabIndex = 7;
            this.label4.Text = "Mật khẩu";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(46, 314);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(300, 22);
            this.passwordTextBox.TabIndex = 8;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(46, 370);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(150, 37);
            this.saveButton.TabIndex = 9;
            this.saveButton.Text = "Lưu";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // msgLabel
            // 
            this.msgLabel.AutoSize = true;
            this.msgLabel.Location = new System.Drawing.Point(210, 380);
            this.msgLabel.Name = "msgLabel";
            this.msgLabel.Size = new System.Drawing.Size(44, 16);
            this.msgLabel.TabIndex = 10;
            this.msgLabel.Text = "label5";
            this.msgLabel.Visible = false;
            // 
            // ProxySettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.msgLabel);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.userNameTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.portNumericUpDown);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.hostTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.useProxyCheckBox);
            this.Name = "ProxySettingUserControl";
            this.Size = new System.Drawing.Size(883, 590);
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox useProxyCheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox hostTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown portNumericUpDown;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox userNameTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Label msgLabel;
    }
}
