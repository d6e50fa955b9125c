/*
 * Loads the API settings into its controls on construction and relabels them from string resources
 * whenever the language changes. On save, it writes the control values back into the shared
 * AppSetting instance, persists them, clears the compiled script and restarts the web server. The
 * address box always reads the port from AppSetting rather than from the box. An edited port
 * therefore only shows in the address after a save.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.Interfaces;
using ObdeNix.TTS.Interface.Settings;
using ObdeNix.TTS.Interface.TTS;
using System;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.UserControls
{
    /// <summary>
    /// The API page: the HTTP API's port, the speak content for requests that send data (a
    /// template, or a C# script body when the switch is on) and the address to call. Saving
    /// restarts the server on the saved port.
    /// </summary>
    public class APISettingUserControl : UserControl, IInternationalizationItem
    {
        public string IKey { get; set; }

        /// <summary>
        /// Shown read-only as a sample request body; nothing here sends or parses it.
        /// </summary>
        const string EXAMPLE_BODY = "{\"text\": \"...\", \"data\": {\"plate\": \"30A-12345\", \"gate\": \"in\"}}";

        /// <summary>
        /// InitializeComponent must create the controls before InitializeAll sets their text and
        /// values, or those calls would hit null fields.
        /// </summary>
        public APISettingUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll();
        }

        public void UpdateWhenLanguageChanged()
        {
            label1.Text = StringResources.Find("PORT");
            useCSharpScriptCheckBox.Text = StringResources.Find("USE_CSHARP_SCRIPT");
            label2.Text = StringResources.Find("SPEAK_CONTENT");
            label3.Text = StringResources.Find("API_ADDRESS");
            label4.Text = StringResources.Find("API_EXAMPLE_BODY");
            saveButton.Text = StringResources.Find("SAVE");
            // The hint key depends on the checkbox, so it is refreshed here to follow both the
            // language and the check state.
            UpdateSpeakContentHint();
        }

        private void InitializeAll()
        {
            // Labels come before values. Setting Checked in SetControlValues raises CheckedChanged
            // when it changes the box, which refreshes the hint once more.
            UpdateWhenLanguageChanged();
            SetControlValues();
        }

        private void SetControlValues()
        {
            ApiSettingData setting = AppSetting.Instance.ApiSetting;
            // A port outside the box's range in the file would throw here, so it is clamped.
            portNumericUpDown.Value = Math.Max(portNumericUpDown.Minimum, Math.Min(portNumericUpDown.Maximum, setting.Port));
            speakContentTextBox.Text = setting.SpeakContent;
            useCSharpScriptCheckBox.Checked = setting.UseCSharpScript;
            exampleBodyTextBox.Text = EXAMPLE_BODY;
            UpdateAddress();
        }

        /// <summary>
        /// Shows the address of the saved port, the one the server listens on.
        /// </summary>
        private void UpdateAddress()
        {
            // With the saved port 8686 the address ends in ":8686/api/speak", whatever the port
            // box currently holds.
            addressTextBox.Text = $"http://{Global.GetLocalIPAddress()}:{AppSetting.Instance.ApiSetting.Port}/api/speak";
        }

        private void UpdateSpeakContentHint()
        {
            speakContentHintLabel.Text = StringResources.Find(useCSharpScriptCheckBox.Checked ? "SPEAK_CONTENT_SCRIPT_HINT" : "SPEAK_CONTENT_TEMPLATE_HINT");
        }

        private void useCSharpScriptCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSpeakContentHint();
        }

        /// <summary>
        /// The compiled script is dropped so the next request compiles the saved one. The server
        /// is restarted on the saved port; when it cannot start, the API nav item turns red.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // Any exception in these steps is shown in red for 10 seconds. Fields assigned before
            // the failing step stay changed in memory.
            try
            {
                ApiSettingData setting = AppSetting.Instance.ApiSetting;
                // The box range is 1 to 65535, so the cast always yields a valid port.
                setting.Port = (int)portNumericUpDown.Value;
                setting.SpeakContent = speakContentTextBox.Text;
                setting.UseCSharpScript = useCSharpScriptCheckBox.Checked;
                AppSetting.Instance.SaveAPISetting();
                CSharpScriptExecute.Clear();
                Global.StartWebServerSafe();
                // Runs after the settings are assigned, so the address now shows the newly saved
                // port.
                UpdateAddress();

                msgLabel.Text = StringResources.Find("SAVE_SUCCESS");
                msgLabel.ForeColor = System.Drawing.Color.Blue;
                // The success message is shown in blue for 3 seconds.
                Global.ShowMsgControlTimer(msgLabel, 3000);
            }
            catch (Exception ex)
            {
                msgLabel.Text = ex.Message;
                msgLabel.ForeColor = System.Drawing.Color.Red;
                Global.ShowMsgControlTimer(msgLabel, 10000);
            }
        }

        private System.ComponentModel.IContainer components = null;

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
            this.label1 = new System.Windows.Forms.Label();
            this.portNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.useCSharpScriptCheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.speakContentTextBox = new System.Windows.Forms.TextBox();
            this.speakContentHintLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.exampleBodyTextBox = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.msgLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(23, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Cổng";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // portNumericUpDown
            // 
            this.portNumericUpDown.Location = new System.Drawing.Point(46, 49);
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
            this.portNumericUpDown.TabIndex = 1;
            this.portNumericUpDown.Value = new decimal(new int[] {
            8686,
            0,
            0,
            0});
            // 
            // useCSharpScriptCheckBox
            // 
            this.useCSharpScriptCheckBox.AutoSize = true;
            this.useCSharpScriptCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.useCSharpScriptCheckBox.Location = new System.Drawing.Point(24, 92);
            this.useCSharpScriptCheckBox.Name = "useCSharpScriptCheckBox";
            this.useCSharpScriptCheckBox.Size = new System.Drawing.Size(180, 24);
            this.useCSharpScriptCheckBox.TabIndex = 2;
            this.useCSharpScriptCheckBox.Text = "Sử dụng C# script";
            this.useCSharpScriptCheckBox.UseVisualStyleBackColor = true;
            this.useCSharpScriptCheckBox.CheckedChanged += new System.EventHandler(this.useCSharpScriptCheckBox_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(23, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Nội dung đọc";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // speakContentTextBox
            // 
            this.speakContentTextBox.AcceptsReturn = true;
            this.speakContentTextBox.AcceptsTab = true;
            this.speakContentTextBox.Location = new System.Drawing.Point(46, 161);
            this.speakContentTextBox.Multiline = true;
            this.speakContentTextBox.Name = "speakContentTextBox";
            this.speakContentTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.speakContentTextBox.Size = new System.Drawing.Size(760, 150);
            this.speakContentTextBox.TabIndex = 4;
            this.speakContentTextBox.WordWrap = false;
            // 
            // speakContentHintLabel
            // 
            this.speakContentHintLabel.AutoSize = true;
            this.speakContentHintLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.speakContentHintLabel.Location = new System.Drawing.Point(46, 318);
            this.speakContentHintLabel.Name = "speakContentHintLabel";
            this.speakContentHintLabel.Size = new System.Drawing.Size(0, 16);
            this.speakContentHintLabel.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(23, 352);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(140, 20);
            this.label3.TabIndex = 6;
            this.label3.Text = "Địa chỉ gọi API";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // addressTextBox
            // 
            this.addressTextBox.Location = new System.Drawing.Point(46, 381);
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.ReadOnly = true;
            this.addressTextBox.Size = new System.Drawing.Size(524, 22);
            this.addressTextBox.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(23, 422);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(160, 20);
            this.label4.TabIndex = 8;
            this.label4.Text = "Nội dung gửi (ví dụ)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // exampleBodyTextBox
            // 
            this.exampleBodyTextBox.Location = new System.Drawing.Point(46, 451);
            this.exampleBodyTextBox.Name = "exampleBodyTextBox";
            this.exampleBodyTextBox.ReadOnly = true;
            this.exampleBodyTextBox.Size = new System.Drawing.Size(760, 22);
            this.exampleBodyTextBox.TabIndex = 9;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(46, 500);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(150, 37);
            this.saveButton.TabIndex = 10;
            this.saveButton.Text = "Lưu";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // msgLabel
            // 
            this.msgLabel.AutoSize = true;
            this.msgLabel.Location = new System.Drawing.Point(210, 510);
            this.msgLabel.Name = "msgLabel";
            this.msgLabel.Size = new System.Drawing.Size(44, 16);
            this.msgLabel.TabIndex = 11;
            this.msgLabel.Text = "label5";
            this.msgLabel.Visible = false;
            // 
            // APISettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.msgLabel);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.exampleBodyTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.addressTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.speakContentHintLabel);
            this.Controls.Add(this.speakContentTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.useCSharpScriptCheckBox);
            this.Controls.Add(this.portNumericUpDown);
            this.Controls.Add(this.label1);
            this.Name = "APISettingUserControl";
            this.Size = new System.Drawing.Size(883, 590);
            ((System.ComponentModel.ISupportInitialize)(this.portNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown portNumericUpDown;
        private System.Windows.Forms.CheckBox useCSharpScriptCheckBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox speakContentTextBox;
        private System.Windows.Forms.Label speakContentHintLabel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox addressTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox exampleBodyTextBox;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Label msgLabel;
    }
}
