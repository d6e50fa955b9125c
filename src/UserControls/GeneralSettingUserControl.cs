/*
 * A WinForms settings panel that shows the general settings held in the shared AppSetting
 * singleton and writes each change back right away, saving after every edit. The constructor
 * builds the controls, applies localized captions, and then loads stored values. The three
 * checkbox handlers are detached during loading. Run-on-startup is handed to an external helper
 * executable started with elevation. A re-entrancy flag lets a failed attempt revert the checkbox
 * without starting the helper again. The update check runs on a worker thread with this control
 * registered as its messager, and ShowMessage/ShowError post their label updates back to the UI
 * thread.
 */
using ObdeNix.Common.Base;
using ObdeNix.Common.Internationalization;
using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.Interfaces;
using ObdeNix.TTS.Interface.Settings;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.UserControls
{
    public class GeneralSettingUserControl : UserControl, IInternationalizationItem, IMessager
    {
        public string IKey { get; set; }

        /// <summary>
        /// Re-entrancy guard for SetStartup. When a failure reverts autoRunAppCheckBox, its
        /// CheckedChanged handler calls SetStartup again. Because the flag is false at that moment,
        /// that nested call returns at once instead of starting the helper a second time.
        /// </summary>
        private bool _isCallSetStartup = true;

        /// <summary>
        /// InitializeComponent must run before InitializeAll, because InitializeAll reads and
        /// writes the designer-created controls.
        /// </summary>
        public GeneralSettingUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll();
        }

        /// <summary>
        /// Captions are looked up again through StringResources.Find for the current language. The
        /// version label and update button then get fixed x positions: 100/103 for Japanese and
        /// 190/193 otherwise. Their Top is left unchanged.
        /// </summary>
        public void UpdateWhenLanguageChanged()
        {
            enLangRadio.Text = StringResources.Find("ENGLISH");
            jaLangRadio.Text = StringResources.Find("JAPANESE");
            viLangRadio.Text = StringResources.Find("VIETNAMESE");
            label2.Text = StringResources.Find("LANGUAGE");
            autoRunAppCheckBox.Text = StringResources.Find("AUTO_RUN_APP");
            checkUpdateButton.Text = StringResources.Find("CHECK_UPDATE_VERSION");
            label1.Text = StringResources.Find("APP_VERSION");
            showInTaskBarCheckbox.Text = StringResources.Find("SHOW_IN_SYSTEM_TRAY");
            useSupervisorCheckbox.Text = StringResources.Find("USE_SUPERVISOR");

            if (AppSetting.Instance.GeneralSetting.Language == LANGUAGE_ENUM.Japanese)
            {
                currentVersionLabel.Location = new System.Drawing.Point(100, currentVersionLabel.Top);
                checkUpdateButton.Location = new System.Drawing.Point(103, checkUpdateButton.Top);
            }
            else
            {
                currentVersionLabel.Location = new System.Drawing.Point(190, currentVersionLabel.Top);
                checkUpdateButton.Location = new System.Drawing.Point(193, checkUpdateButton.Top);
            }
        }

        /// <summary>
        /// Captions are set first. Only the three checkbox handlers are unhooked around
        /// SetControlValues, so loading Checked from settings does not start the startup helper,
        /// re-save or update the supervisor. The radio and text box handlers stay attached, so
        /// loading also runs Global.UpdateLanguage and the TextChanged saves.
        /// </summary>
        private void InitializeAll()
        {
            UpdateWhenLanguageChanged();
            autoRunAppCheckBox.CheckedChanged -= autoRunAppCheckBox_CheckedChanged;
            showInTaskBarCheckbox.CheckedChanged -= showInTaskBarCheckbox_CheckedChanged;
            useSupervisorCheckbox.CheckedChanged -= useSupervisorCheckbox_CheckedChanged;
            SetControlValues();
            autoRunAppCheckBox.CheckedChanged += autoRunAppCheckBox_CheckedChanged;
            showInTaskBarCheckbox.CheckedChanged += showInTaskBarCheckbox_CheckedChanged;
            useSupervisorCheckbox.CheckedChanged += useSupervisorCheckbox_CheckedChanged;
        }

        /// <summary>
        /// A radio is checked only when the stored language equals its enum value, so at most one
        /// of the three ends up selected.
        /// </summary>
        private void SetControlValues()
        {
            viLangRadio.Checked = (AppSetting.Instance.GeneralSetting.Language == LANGUAGE_ENUM.Vietnamese);
            enLangRadio.Checked = (AppSetting.Instance.GeneralSetting.Language == LANGUAGE_ENUM.English);
            jaLangRadio.Checked = (AppSetting.Instance.GeneralSetting.Language == LANGUAGE_ENUM.Japanese);
            autoRunAppCheckBox.Checked = AppSetting.Instance.GeneralSetting.RunOnStartup;
            showInTaskBarCheckbox.Checked = AppSetting.Instance.GeneralSetting.ShowInSystemTray;
            useSupervisorCheckbox.Checked = AppSetting.Instance.GeneralSetting.UseSupervisor;
            openAIAPIKeyTextBox.Text = AppSetting.Instance.GeneralSetting.OpenAIAPIKey;
            azureAPIKeyTextBox.Text = AppSetting.Instance.GeneralSetting.AzureAPIKey;
            azureLocationTextBox.Text = AppSetting.Instance.GeneralSetting.AzureLocation;
            currentVersionLabel.Text = Global.CurrentVersion;
            previewOpenAIKeyLabel.Text = GetPreviewAPIKey(AppSetting.Instance.GeneralSetting.OpenAIAPIKey);
            previewAzureAIKeyLabel.Text = GetPreviewAPIKey(AppSetting.Instance.GeneralSetting.AzureAPIKey);
        }

        /// <summary>
        /// Setting RunOnStartup and saving happen only after the helper has been started without an
        /// exception. StartProcess does not wait for the helper to exit, so the saved value records
        /// that the request was launched, not the helper's outcome.
        /// </summary>
        private void SetStartup(bool runOnStartup)
        {
            if (!_isCallSetStartup)
            {
                return;
            }
            try
            {
                _isCallSetStartup = false;

                // The helper must sit in the application base directory. A missing file throws,
                // which the catch below turns into an error box and a reverted checkbox.
                string pathProject = AppDomain.CurrentDomain.BaseDirectory;
                if (!File.Exists(System.IO.Path.Combine(pathProject, "ObdeNix.Command.exe")))
                {
                    throw new Exception("ObdeNix.Command.exe not found");
                }
                var appName = GetCurrentProcessName();
                var appFileName = System.IO.Path.Combine(pathProject, appName + ".exe");
                // For app name "App" with runOnStartup true, this yields: --type 2 -p1 "App" -p2
                // "<base>App.exe" -p3 1. If runOnStartup is false, the last value is 0.
                var argStr = string.Format("--type {0} -p1 \"{1}\" -p2 \"{2}\" -p3 {3}", 2, appName, appFileName, (runOnStartup ? 1 : 0));
                StartProcess("ObdeNix.Command", pathProject, argStr, true, true, true);
                AppSetting.Instance.GeneralSetting.RunOnStartup = runOnStartup;
                AppSetting.Instance.SaveGeneralSetting();
            }
            catch (Exception ex)
            {
                CustomControls.CustomMessageBox.Error(ex, null);
                // Putting the checkbox back to its old state fires CheckedChanged, and the guard
                // flag stops that nested call.
                autoRunAppCheckBox.Checked = !runOnStartup;
            }
            finally
            {
                // Re-arms the guard so the next user toggle is processed.
                _isCallSetStartup = true;
            }
        }
        /// <summary>
        /// ".exe" is appended unless the name already ends in ".exe" or ".EXE". The file is
        /// resolved against workingPath. UseShellExecute is changed only when useShellExecute is
        /// true, and then it takes the value of runAsAdmin. The "runas" verb requests elevation,
        /// and it only takes effect through shell execute. Disposing right after Start releases
        /// this Process object without ending the child process.
        /// </summary>
        private void StartProcess(string processName, string workingPath, string argStr, bool killIfAppExist = false, bool runAsAdmin = false, bool useShellExecute = false)
        {
            if (!processName.EndsWith(".exe") && !processName.EndsWith(".EXE"))
            {
                processName = processName + ".exe";
            }
            Process process = new Process();
            process.StartInfo.FileName = Path.Combine(workingPath, processName);
            process.StartInfo.Arguments = argStr;
            process.StartInfo.RedirectStandardOutput = false;
            if (useShellExecute)
            {
                process.StartInfo.UseShellExecute = runAsAdmin;
            }
            process.StartInfo.CreateNoWindow = !runAsAdmin;
            if (runAsAdmin)
            {
                process.StartInfo.Verb = "runas";
            }
            process.Start();
            process.Dispose();
        }

        /// <summary>
        /// Takes the entry assembly's file name without extension, so "...\Foo.exe" gives "Foo".
        /// SetStartup uses it both as an argument and to rebuild the exe path.
        /// </summary>
        private string GetCurrentProcessName()
        {
            return Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
        }

        private void SetShowInSystemTray(bool isChecked)
        {
            AppSetting.Instance.GeneralSetting.ShowInSystemTray = isChecked;
            AppSetting.Instance.SaveGeneralSetting();
        }

        /// <summary>
        /// Saves before telling SupervisionManager, so the stored value already matches when the
        /// manager reacts.
        /// </summary>
        private void SetUseSupervisor(bool isChecked)
        {
            AppSetting.Instance.GeneralSetting.UseSupervisor = isChecked;
            AppSetting.Instance.SaveGeneralSetting();
            SupervisionManager.Instance.Update(isChecked);
        }

        /// <summary>
        /// Keys shorter than 15 characters are returned whole. Longer keys show the first 6 and
        /// last 6 characters around "...". For example, "abcdefghijklmnopqrst" (20 characters)
        /// becomes "abcdef...opqrst".
        /// </summary>
        private string GetPreviewAPIKey(string apiKey)
        {
            if (apiKey.Length < 15)
            {
                return apiKey;
            }
            return apiKey.Substring(0, 6) + "..." + apiKey.Substring(apiKey.Length - 6);
        }

        /// <summary>
        /// Checked is not tested here, so this handler runs both when the radio is selected and
        /// when it is deselected. The same holds for the two handlers below.
        /// </summary>
        private void enLangRadio_CheckedChanged(object sender, EventArgs e)
        {
            Global.UpdateLanguage(LANGUAGE_ENUM.English);
        }

        private void jaLangRadio_CheckedChanged(object sender, EventArgs e)
        {
            Global.UpdateLanguage(LANGUAGE_ENUM.Japanese);
        }

        private void viLangRadio_CheckedChanged(object sender, EventArgs e)
        {
            Global.UpdateLanguage(LANGUAGE_ENUM.Vietnamese);
        }

        private void autoRunAppCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetStartup(autoRunAppCheckBox.Checked);
        }

        private void showInTaskBarCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            SetShowInSystemTray(showInTaskBarCheckbox.Checked);
        }

        private void useSupervisorCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            SetUseSupervisor(useSupervisorCheckbox.Checked);
        }

        /// <summary>
        /// The button stays disabled while the check runs. Setting Messager routes the updater's
        /// messages to ShowMessage/ShowError. CheckForUpdateProc runs on the thread pool so the UI
        /// stays responsive. After the await, execution resumes on the UI thread to re-enable the
        /// button and clear the messager.
        /// </summary>
        private async void checkUpdateButton_Click(object sender, EventArgs e)
        {
            // ObdeNix.Update.exe
            if (!File.Exists(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ObdeNix.Update.exe"))) {
                MessageBox.Show("ObdeNix.Update.exe file not found, please download the latest installation file");
                return;
            }
            var btn = sender as Button;
            btn.Enabled = false;
            Global.AutoUpdaterApp.Messager = this;
            await Task.Run(() =>
            {
                Global.AutoUpdaterApp.CheckForUpdateProc(true);
            });
            btn.Enabled = true;
            Global.AutoUpdaterApp.Messager = null;
        }

        /// <summary>
        /// Runs on every keystroke. The trimmed text is stored and saved, and the preview is built
        /// from that stored value, not from the raw box text.
        /// </summary>
        private void openAIAPIKeyTextBox_TextChanged(object sender, EventArgs e)
        {
            AppSetting.Instance.GeneralSetting.OpenAIAPIKey = openAIAPIKeyTextBox.Text.Trim();
            AppSetting.Instance.SaveGeneralSetting();
            previewOpenAIKeyLabel.Text = GetPreviewAPIKey(AppSetting.Instance.GeneralSetting.OpenAIAPIKey);
        }

        private void azureAPIKeyTextBox_TextChanged(object sender, EventArgs e)
        {
            AppSetting.Instance.GeneralSetting.AzureAPIKey = azureAPIKeyTextBox.Text.Trim();
            AppSetting.Instance.SaveGeneralSetting();
            previewAzureAIKeyLabel.Text = GetPreviewAPIKey(AppSetting.Instance.GeneralSetting.AzureAPIKey);
        }

        /// <summary>
        /// As with the key boxes, each edit is trimmed and saved immediately. There is no preview
        /// for the location.
        /// </summary>
        private void azureLocationTextBox_TextChanged(object sender, EventArgs e)
        {
            AppSetting.Instance.GeneralSetting.AzureLocation = azureLocationTextBox.Text.Trim();
            AppSetting.Instance.SaveGeneralSetting();
        }

        /// <summary>
        /// Called by the updater from its worker thread, so BeginInvokeSafe posts the label change
        /// to the UI thread. Messages are blue and pass 3000 to ShowMsgControlTimer.
        /// </summary>
        public void ShowMessage(string msg)
        {
            Global.BeginInvokeSafe(this, () =>
            {
                msgLabel.Text = msg;
                msgLabel.ForeColor = System.Drawing.Color.Blue;
                Global.ShowMsgControlTimer(msgLabel, 3000);
            });
        }

        /// <summary>
        /// Errors use the same path but are red and pass 10000, so they stay up longer than
        /// ShowMessage's 3000.
        /// </summary>
        public void ShowError(string msg)
        {
            Global.BeginInvokeSafe(this, () =>
            {
                msgLabel.Text = msg;
                msgLabel.ForeColor = System.Drawing.Color.Red;
                Global.ShowMsgControlTimer(msgLabel, 10000);
            });
        }

        /// <summary>
        /// Designer component container. InitializeComponent never assigns it, so Dispose normally
        /// skips it and only disposes the base control.
        /// </summary>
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
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.viLangRadio = new System.Windows.Forms.RadioButton();
            this.jaLangRadio = new System.Windows.Forms.RadioButton();
            this.enLangRadio = new System.Windows.Forms.RadioButton();
            this.autoRunAppCheckBox = new System.Windows.Forms.CheckBox();
            this.checkUpdateButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.currentVersionLabel = new System.Windows.Forms.Label();
            this.showInTaskBarCheckbox = new System.Windows.Forms.CheckBox();
            this.msgLabel = new System.Windows.Forms.Label();
            this.useSupervisorCheckbox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.openAIAPIKeyTextBox = new System.Windows.Forms.TextBox();
            this.azureAPIKeyTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.previewOpenAIKeyLabel = new System.Windows.Forms.Label();
            this.previewAzureAIKeyLabel = new System.Windows.Forms.Label();
            this.azureLocationTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(20, 145);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Ngôn ngữ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.viLangRadio);
            this.panel3.Controls.Add(this.jaLangRadio);
            this.panel3.Controls.Add(this.enLangRadio);
            this.panel3.Location = new System.Drawing.Point(33, 174);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(537, 42);
            this.panel3.TabIndex = 7;
            // 
            // viLangRadio
            // 
            this.viLangRadio.AutoSize = true;
            this.viLangRadio.Location = new System.Drawing.Point(351, 4);
            this.viLangRadio.Name = "viLangRadio";
            this.viLangRadio.Size = new System.Drawing.Size(89, 20);
            this.viLangRadio.TabIndex = 0;
            this.viLangRadio.TabStop = true;
            this.viLangRadio.Text = "Tiếng Việt";
            this.viLangRadio.UseVisualStyleBackColor = true;
            this.viLangRadio.CheckedChanged += new System.EventHandler(this.viLangRadio_CheckedChanged);
            // 
            // jaLangRadio
            // 
            this.jaLangRadio.AutoSize = true;
            this.jaLangRadio.Location = new System.Drawing.Point(169, 4);
            this.jaLangRadio.Name = "jaLangRadio";
            this.jaLangRadio.Size = new System.Drawing.Size(94, 20);
            this.jaLangRadio.TabIndex = 0;
            this.jaLangRadio.TabStop = true;
            this.jaLangRadio.Text = "Tiếng Nhật";
            this.jaLangRadio.UseVisualStyleBackColor = true;
            this.jaLangRadio.CheckedChanged += new System.EventHandler(this.jaLangRadio_CheckedChanged);
            // 
            // enLangRadio
            // 
            this.enLangRadio.AutoSize = true;
            this.enLangRadio.Location = new System.Drawing.Point(13, 4);
            this.enLangRadio.Name = "enLangRadio";
            this.enLangRadio.Size = new System.Drawing.Size(89, 20);
            this.enLangRadio.TabIndex = 0;
            this.enLangRadio.TabStop = true;
            this.enLangRadio.Text = "Tiếng Anh";
            this.enLangRadio.UseVisualStyleBackColor = true;
            this.enLangRadio.CheckedChanged += new System.EventHandler(this.enLangRadio_CheckedChanged);
            // 
            // autoRunAppCheckBox
            // 
            this.autoRunAppCheckBox.AutoSize = true;
            this.autoRunAppCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.autoRunAppCheckBox.Location = new System.Drawing.Point(24, 12);
            this.autoRunAppCheckBox.Name = "autoRunAppCheckBox";
            this.autoRunAppCheckBox.Size = new System.Drawing.Size(227, 24);
            this.autoRunAppCheckBox.TabIndex = 8;
            this.autoRunAppCheckBox.Text = "Khởi động cùng windows";
            this.autoRunAppCheckBox.UseVisualStyleBackColor = true;
            this.autoRunAppCheckBox.CheckedChanged += new System.EventHandler(this.autoRunAppCheckBox_CheckedChanged);
            // 
            // checkUpdateButton
            // 
            this.checkUpdateButton.Location = new System.Drawing.Point(235, 480);
            this.checkUpdateButton.Name = "checkUpdateButton";
            this.checkUpdateButton.Size = new System.Drawing.Size(218, 37);
            this.checkUpdateButton.TabIndex = 9;
            this.checkUpdateButton.Text = "Cập nhật phần mềm";
            this.checkUpdateButton.UseVisualStyleBackColor = true;
            this.checkUpdateButton.Click += new System.EventHandler(this.checkUpdateButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(23, 445);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 20);
            this.label1.TabIndex = 10;
            this.label1.Text = "Version:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // currentVersionLabel
            // 
            this.currentVersionLabel.AutoSize = true;
            this.currentVersionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentVersionLabel.Location = new System.Drawing.Point(232, 446);
            this.currentVersionLabel.Name = "currentVersionLabel";
            this.currentVersionLabel.Size = new System.Drawing.Size(52, 18);
            this.currentVersionLabel.TabIndex = 11;
            this.currentVersionLabel.Text = "1.0.0.0";
            // 
            // showInTaskBarCheckbox
            // 
            this.showInTaskBarCheckbox.AutoSize = true;
            this.showInTaskBarCheckbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showInTaskBarCheckbox.Location = new System.Drawing.Point(24, 52);
            this.showInTaskBarCheckbox.Name = "showInTaskBarCheckbox";
            this.showInTaskBarCheckbox.Size = new System.Drawing.Size(247, 24);
            this.showInTaskBarCheckbox.TabIndex = 8;
            this.showInTaskBarCheckbox.Text = "Thu nhỏ vào khay hệ thống";
            this.showInTaskBarCheckbox.UseVisualStyleBackColor = true;
            this.showInTaskBarCheckbox.CheckedChanged += new System.EventHandler(this.showInTaskBarCheckbox_CheckedChanged);
            // 
            // msgLabel
            // 
            this.msgLabel.AutoSize = true;
            this.msgLabel.Location = new System.Drawing.Point(262, 534);
            this.msgLabel.Name = "msgLabel";
            this.msgLabel.Size = new System.Drawing.Size(44, 16);
            this.msgLabel.TabIndex = 12;
            this.msgLabel.Text = "label3";
            this.msgLabel.Visible = false;
            // 
            // useSupervisorCheckbox
            // 
            this.useSupervisorCheckbox.AutoSize = true;
            this.useSupervisorCheckbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.useSupervisorCheckbox.Location = new System.Drawing.Point(24, 92);
            this.useSupervisorCheckbox.Name = "useSupervisorCheckbox";
            this.useSupervisorCheckbox.Size = new System.Drawing.Size(185, 24);
            this.useSupervisorCheckbox.TabIndex = 13;
            this.useSupervisorCheckbox.Text = "Sử dụng supervisor";
            this.useSupervisorCheckbox.UseVisualStyleBackColor = true;
            this.useSupervisorCheckbox.CheckedChanged += new System.EventHandler(this.useSupervisorCheckbox_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(23, 249);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(138, 20);
            this.label3.TabIndex = 14;
            this.label3.Text = "OpenAI API Key";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // openAIAPIKeyTextBox
            // 
            this.openAIAPIKeyTextBox.Location = new System.Drawing.Point(46, 278);
            this.openAIAPIKeyTextBox.Name = "openAIAPIKeyTextBox";
            this.openAIAPIKeyTextBox.PasswordChar = '*';
            this.openAIAPIKeyTextBox.Size = new System.Drawing.Size(524, 22);
            this.openAIAPIKeyTextBox.TabIndex = 15;
            this.openAIAPIKeyTextBox.TextChanged += new System.EventHandler(this.openAIAPIKeyTextBox_TextChanged);
            // 
            // azureAPIKeyTextBox
            // 
            this.azureAPIKeyTextBox.Location = new System.Drawing.Point(46, 370);
            this.azureAPIKeyTextBox.Name = "azureAPIKeyTextBox";
            this.azureAPIKeyTextBox.PasswordChar = '*';
            this.azureAPIKeyTextBox.Size = new System.Drawing.Size(498, 22);
            this.azureAPIKeyTextBox.TabIndex = 17;
            this.azureAPIKeyTextBox.TextChanged += new System.EventHandler(this.azureAPIKeyTextBox_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(23, 339);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 20);
            this.label4.TabIndex = 16;
            this.label4.Text = "Azure API Key";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // previewOpenAIKeyLabel
            // 
            this.previewOpenAIKeyLabel.AutoSize = true;
            this.previewOpenAIKeyLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.previewOpenAIKeyLabel.Location = new System.Drawing.Point(46, 307);
            this.previewOpenAIKeyLabel.Name = "previewOpenAIKeyLabel";
            this.previewOpenAIKeyLabel.Size = new System.Drawing.Size(0, 16);
            this.previewOpenAIKeyLabel.TabIndex = 18;
            // 
            // previewAzureAIKeyLabel
            // 
            this.previewAzureAIKeyLabel.AutoSize = true;
            this.previewAzureAIKeyLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.previewAzureAIKeyLabel.Location = new System.Drawing.Point(46, 399);
            this.previewAzureAIKeyLabel.Name = "previewAzureAIKeyLabel";
            this.previewAzureAIKeyLabel.Size = new System.Drawing.Size(0, 16);
            this.previewAzureAIKeyLabel.TabIndex = 18;
            // 
            // azureLocationTextBox
            // 
            this.azureLocationTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.azureLocationTextBox.Location = new System.Drawing.Point(573, 370);
            this.azureLocationTextBox.Name = "azureLocationTextBox";
            this.azureLocationTextBox.Size = new System.Drawing.Size(153, 24);
            this.azureLocationTextBox.TabIndex = 18;
            this.azureLocationTextBox.TextChanged += new System.EventHandler(this.azureLocationTextBox_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(569, 339);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(140, 20);
            this.label5.TabIndex = 20;
            this.label5.Text = "Location/Region";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GeneralSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.azureLocationTextBox);
            this.Controls.Add(this.previewAzureAIKeyLabel);
            this.Controls.Add(this.previewOpenAIKeyLabel);
            this.Controls.Add(this.azureAPIKeyTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.openAIAPIKeyTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.useSupervisorCheckbox);
            this.Controls.Add(this.msgLabel);
            this.Controls.Add(this.currentVersionLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkUpdateButton);
            this.Controls.Add(this.showInTaskBarCheckbox);
            this.Controls.Add(this.autoRunAppCheckBox);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label2);
            this.Name = "GeneralSettingUserControl";
            this.Size = new System.Drawing.Size(883, 590);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton viLangRadio;
        private System.Windows.Forms.RadioButton jaLangRadio;
        private System.Windows.Forms.RadioButton enLangRadio;
        private System.Windows.Forms.CheckBox autoRunAppCheckBox;
        private System.Windows.Forms.Button checkUpdateButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label currentVersionLabel;
        private System.Windows.Forms.CheckBox showInTaskBarCheckbox;
        /// <summary>
        /// Starts hidden (Visible is false in InitializeComponent). Only ShowMessage and ShowError
        /// give it text and colour.
        /// </summary>
        private System.Windows.Forms.Label msgLabel;
        private System.Windows.Forms.CheckBox useSupervisorCheckbox;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Both key boxes mask input with '*'. The preview labels beside them show the abbreviated
        /// form from GetPreviewAPIKey instead.
        /// </summary>
        private System.Windows.Forms.TextBox openAIAPIKeyTextBox;
        private System.Windows.Forms.TextBox azureAPIKeyTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label previewOpenAIKeyLabel;
        private System.Windows.Forms.Label previewAzureAIKeyLabel;
        private System.Windows.Forms.TextBox azureLocationTextBox;
        private System.Windows.Forms.Label label5;
    }
}
