using ObdeNix.Common.Internationalization;
using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.Interfaces;
using ObdeNix.TTS.Interface.Settings;
using System;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.UserControls
{
    /// <summary>
    /// The TTS page: engine, voice and the engine's URL, stored in TTSSetting when saved. The
    /// volume belongs to the dashboard and is left as it is.
    /// </summary>
    public class TTSSettingUserControl : UserControl, IInternationalizationItem
    {
        public string IKey { get; set; }

        static readonly string[] OpenAIVoices = { "alloy", "echo", "fable", "onyx", "nova", "shimmer" };
        static readonly string[] AzureVoices = { "vi-VN-HoaiMyNeural", "vi-VN-NamMinhNeural", "en-US-JennyNeural", "ja-JP-NanamiNeural" };

        /// <summary>
        /// The URLs being edited, one per engine, so switching the engine back and forth before
        /// saving keeps what was typed for each.
        /// </summary>
        private string _openAIUrl;
        private string _azureUrl;

        /// <summary>
        /// The engine whose URL the text box shows, so a change of engine stores the text box's
        /// URL in that engine's field before showing the other one.
        /// </summary>
        private TTS_ENGINE_ENUM _shownEngine;

        public TTSSettingUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            // This must run after InitializeComponent, because it reads and sets the
            // designer-created controls.
            InitializeAll();
        }

        public void UpdateWhenLanguageChanged()
        {
            label1.Text = StringResources.Find("TTS_ENGINE");
            label2.Text = StringResources.Find("TTS_VOICE");
            label3.Text = StringResources.Find("TTS_ENGINE_URL");
            defaultUrlButton.Text = StringResources.Find("DEFAULT");
            saveButton.Text = StringResources.Find("SAVE");
        }

        private void InitializeAll()
        {
            UpdateWhenLanguageChanged();
            // The engine handler is detached while the saved values are loaded, so filling the
            // controls does not replace the saved voice with a suggestion.
            engineComboBox.SelectedIndexChanged -= engineComboBox_SelectedIndexChanged;
            SetControlValues();
            engineComboBox.SelectedIndexChanged += engineComboBox_SelectedIndexChanged;
        }

        private void SetControlValues()
        {
            TTSSettingData setting = AppSetting.Instance.TTSSetting;
            _openAIUrl = setting.OpenAIUrl;
            _azureUrl = setting.AzureUrl;
            _shownEngine = setting.Engine;
            // The items are in the order of TTS_ENGINE_ENUM, so the index is the enum value.
            engineComboBox.SelectedIndex = (int)setting.Engine;
            SetVoiceItems(setting.Engine);
            voiceComboBox.Text = setting.Voice;
            urlTextBox.Text = GetEditedUrl(setting.Engine);
        }

        private TTS_ENGINE_ENUM GetSelectedEngine()
        {
            // Any index but Azure's, including -1 when nothing is selected, reads as OpenAI.
            return engineComboBox.SelectedIndex == (int)TTS_ENGINE_ENUM.Azure ? TTS_ENGINE_ENUM.Azure : TTS_ENGINE_ENUM.OpenAI;
        }

        private void SetVoiceItems(TTS_ENGINE_ENUM engine)
        {
            // The voice box keeps its default editable style, so a voice missing from these lists
            // can still be typed and saved. The lists are only suggestions.
            voiceComboBox.Items.Clear();
            voiceComboBox.Items.AddRange(engine == TTS_ENGINE_ENUM.Azure ? AzureVoices : OpenAIVoices);
        }

        private string GetEditedUrl(TTS_ENGINE_ENUM engine)
        {
            return engine == TTS_ENGINE_ENUM.Azure ? _azureUrl : _openAIUrl;
        }

        private void KeepEditedUrl()
        {
            if (_shownEngine == TTS_ENGINE_ENUM.Azure)
            {
                _azureUrl = urlTextBox.Text.Trim();
            }
            else
            {
                _openAIUrl = urlTextBox.Text.Trim();
            }
        }

        /// <summary>
        /// A voice of one engine does not work with the other, so the voice becomes the saved one
        /// when going back to the saved engine, else the new engine's first suggestion.
        /// </summary>
        private void engineComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This must run before _shownEngine changes. Otherwise the text box's URL would be
            // stored in the new engine's field.
            KeepEditedUrl();
            TTS_ENGINE_ENUM engine = GetSelectedEngine();
            _shownEngine = engine;
            SetVoiceItems(engine);
            // This compares against the saved engine, not the one shown before. A voice typed
            // before switching away is lost when switching back.
            if (engine == AppSetting.Instance.TTSSetting.Engine)
            {
                voiceComboBox.Text = AppSetting.Instance.TTSSetting.Voice;
            }
            else
            {
                // Both voice lists are non-empty, so Items[0] always exists here.
                voiceComboBox.Text = voiceComboBox.Items[0].ToString();
            }
            urlTextBox.Text = GetEditedUrl(engine);
        }

        private void defaultUrlButton_Click(object sender, EventArgs e)
        {
            // This only fills the text box. The engine's field takes the default on the next
            // engine change or on save.
            urlTextBox.Text = GetSelectedEngine() == TTS_ENGINE_ENUM.Azure ? TTSSettingData.DefaultAzureUrl : TTSSettingData.DefaultOpenAIUrl;
        }

        /// <summary>
        /// An empty URL goes back to its default. Both URLs are stored, the one not shown as it was
        /// last edited.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The text box is copied into the fields first, so the empty check below also
                // covers the URL being shown.
                KeepEditedUrl();
                string voice = voiceComboBox.Text.Trim();
                TTSSettingData setting = AppSetting.Instance.TTSSetting;
                setting.Engine = GetSelectedEngine();
                setting.Voice = voice;
                // The fields are already trimmed, so a URL of only spaces becomes "" and then the
                // default.
                setting.OpenAIUrl = _openAIUrl.Length == 0 ? TTSSettingData.DefaultOpenAIUrl : _openAIUrl;
                setting.AzureUrl = _azureUrl.Length == 0 ? TTSSettingData.DefaultAzureUrl : _azureUrl;
                AppSetting.Instance.SaveTTSSetting();
                // The fields are reloaded from the setting, so the text box shows the default that
                // replaced an empty URL.
                _openAIUrl = setting.OpenAIUrl;
                _azureUrl = setting.AzureUrl;
                urlTextBox.Text = GetEditedUrl(setting.Engine);

                msgLabel.Text = StringResources.Find("SAVE_SUCCESS");
                msgLabel.ForeColor = System.Drawing.Color.Blue;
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
            this.engineComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.voiceComboBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.urlTextBox = new System.Windows.Forms.TextBox();
            this.defaultUrlButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.msgLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(23, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Công cụ đọc";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // engineComboBox
            // 
            this.engineComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.engineComboBox.FormattingEnabled = true;
            this.engineComboBox.Items.AddRange(new object[] {
            "OpenAI",
            "Azure"});
            this.engineComboBox.Location = new System.Drawing.Point(46, 49);
            this.engineComboBox.Name = "engineComboBox";
            this.engineComboBox.Size = new System.Drawing.Size(250, 24);
            this.engineComboBox.TabIndex = 1;
            this.engineComboBox.SelectedIndexChanged += new System.EventHandler(this.engineComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(23, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Giọng đọc";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // voiceComboBox
            // 
            this.voiceComboBox.FormattingEnabled = true;
            this.voiceComboBox.Location = new System.Drawing.Point(46, 124);
            this.voiceComboBox.Name = "voiceComboBox";
            this.voiceComboBox.Size = new System.Drawing.Size(250, 24);
            this.voiceComboBox.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(23, 170);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "URL của công cụ đọc";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // urlTextBox
            // 
            this.urlTextBox.Location = new System.Drawing.Point(46, 199);
            this.urlTextBox.Name = "urlTextBox";
            this.urlTextBox.Size = new System.Drawing.Size(524, 22);
            this.urlTextBox.TabIndex = 5;
            // 
            // defaultUrlButton
            // 
            this.defaultUrlButton.Location = new System.Drawing.Point(580, 195);
            this.defaultUrlButton.Name = "defaultUrlButton";
            this.defaultUrlButton.Size = new System.Drawing.Size(110, 30);
            this.defaultUrlButton.TabIndex = 6;
            this.defaultUrlButton.Text = "Mặc định";
            this.defaultUrlButton.UseVisualStyleBackColor = true;
            this.defaultUrlButton.Click += new System.EventHandler(this.defaultUrlButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(46, 260);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(150, 37);
            this.saveButton.TabIndex = 7;
            this.saveButton.Text = "Lưu";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // msgLabel
            // 
            this.msgLabel.AutoSize = true;
            this.msgLabel.Location = new System.Drawing.Point(210, 270);
            this.msgLabel.Name = "msgLabel";
            this.msgLabel.Size = new System.Drawing.Size(44, 16);
            this.msgLabel.TabIndex = 8;
            this.msgLabel.Text = "label4";
            this.msgLabel.Visible = false;
            // 
            // TTSSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.msgLabel);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.defaultUrlButton);
            this.Controls.Add(this.urlTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.voiceComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.engineComboBox);
            this.Controls.Add(this.label1);
            this.Name = "TTSSettingUserControl";
            this.Size = new System.Drawing.Size(883, 590);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox engineComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox voiceComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox urlTextBox;
        private System.Windows.Forms.Button defaultUrlButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Label msgLabel;
    }
}
