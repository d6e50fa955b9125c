namespace ObdeNix.TTS.Interface
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.generalSettingNavLabel = new ObdeNix.TTS.Interface.CustomControls.NavItemLabel();
            this.proxySettingNavLabel = new ObdeNix.TTS.Interface.CustomControls.NavItemLabel();
            this.apiSettingNavLabel = new ObdeNix.TTS.Interface.CustomControls.NavItemLabel();
            this.ttsSettingNavLabel = new ObdeNix.TTS.Interface.CustomControls.NavItemLabel();
            this.dashboardLabel = new ObdeNix.TTS.Interface.CustomControls.NavItemLabel();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.scheduleSettingNavLabel = new ObdeNix.TTS.Interface.CustomControls.NavItemLabel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer1.Panel2.Controls.Add(this.contentPanel);
            this.splitContainer1.Size = new System.Drawing.Size(1282, 673);
            this.splitContainer1.SplitterDistance = 172;
            this.splitContainer1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.generalSettingNavLabel);
            this.panel1.Controls.Add(this.scheduleSettingNavLabel);
            this.panel1.Controls.Add(this.proxySettingNavLabel);
            this.panel1.Controls.Add(this.apiSettingNavLabel);
            this.panel1.Controls.Add(this.ttsSettingNavLabel);
            this.panel1.Controls.Add(this.dashboardLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(172, 673);
            this.panel1.TabIndex = 0;
            // 
            // generalSettingNavLabel
            // 
            this.generalSettingNavLabel.BackColor = System.Drawing.SystemColors.Control;
            this.generalSettingNavLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.generalSettingNavLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.generalSettingNavLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
            this.generalSettingNavLabel.ForeColor = System.Drawing.Color.Black;
            this.generalSettingNavLabel.IconText = "SET";
            this.generalSettingNavLabel.IKey = "GENERAL_SETTING";
            this.generalSettingNavLabel.IsActived = false;
            this.generalSettingNavLabel.IsError = false;
            this.generalSettingNavLabel.Location = new System.Drawing.Point(0, 165);
            this.generalSettingNavLabel.Name = "generalSettingNavLabel";
            this.generalSettingNavLabel.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.generalSettingNavLabel.Size = new System.Drawing.Size(172, 33);
            this.generalSettingNavLabel.TabIndex = 3;
            this.generalSettingNavLabel.Text = "GENERAL_SETTING";
            this.generalSettingNavLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.generalSettingNavLabel.Click += new System.EventHandler(this.generalSettingNavLabel_Click);
            // 
            // proxySettingNavLabel
            // 
            this.proxySettingNavLabel.BackColor = System.Drawing.SystemColors.Control;
            this.proxySettingNavLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.proxySettingNavLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.proxySettingNavLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
            this.proxySettingNavLabel.ForeColor = System.Drawing.Color.Black;
            this.proxySettingNavLabel.IconText = "NET";
            this.proxySettingNavLabel.IKey = "PROXY_SETTING";
            this.proxySettingNavLabel.IsActived = false;
            this.proxySettingNavLabel.IsError = false;
            this.proxySettingNavLabel.Location = new System.Drawing.Point(0, 99);
            this.proxySettingNavLabel.Name = "proxySettingNavLabel";
            this.proxySettingNavLabel.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.proxySettingNavLabel.Size = new System.Drawing.Size(172, 33);
            this.proxySettingNavLabel.TabIndex = 2;
            this.proxySettingNavLabel.Text = "PROXY_SETTING";
            this.proxySettingNavLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.proxySettingNavLabel.Click += new System.EventHandler(this.proxySettingNavLabel_Click);
            // 
            // apiSettingNavLabel
            // 
            this.apiSettingNavLabel.BackColor = System.Drawing.SystemColors.Control;
            this.apiSettingNavLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.apiSettingNavLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.apiSettingNavLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
            this.apiSettingNavLabel.ForeColor = System.Drawing.Color.Black;
            this.apiSettingNavLabel.IconText = "API";
            this.apiSettingNavLabel.IKey = "API_SETTING";
            this.apiSettingNavLabel.IsActived = false;
            this.apiSettingNavLabel.IsError = false;
            this.apiSettingNavLabel.Location = new System.Drawing.Point(0, 66);
            this.apiSettingNavLabel.Name = "apiSettingNavLabel";
            this.apiSettingNavLabel.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.apiSettingNavLabel.Size = new System.Drawing.Size(172, 33);
            this.apiSettingNavLabel.TabIndex = 1;
            this.apiSettingNavLabel.Text = "API_SETTING";
            this.apiSettingNavLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.apiSettingNavLabel.Click += new System.EventHandler(this.apiSettingNavLabel_Click);
            // 
            // ttsSettingNavLabel
            // 
            this.ttsSettingNavLabel.BackColor = System.Drawing.SystemColors.Control;
            this.ttsSettingNavLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ttsSettingNavLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ttsSettingNavLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
            this.ttsSettingNavLabel.ForeColor = System.Drawing.Color.Black;
            this.ttsSettingNavLabel.IconText = "TTS";
            this.ttsSettingNavLabel.IKey = "TTS_SETTING";
            this.ttsSettingNavLabel.IsActived = false;
            this.ttsSettingNavLabel.IsError = false;
            this.ttsSettingNavLabel.Location = new System.Drawing.Point(0, 33);
            this.ttsSettingNavLabel.Name = "ttsSettingNavLabel";
            this.ttsSettingNavLabel.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.ttsSettingNavLabel.Size = new System.Drawing.Size(172, 33);
            this.ttsSettingNavLabel.TabIndex = 0;
            this.ttsSettingNavLabel.Text = "TTS_SETTING";
            this.ttsSettingNavLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ttsSettingNavLabel.Click += new System.EventHandler(this.ttsSettingNavLabel_Click);
            // 
            // dashboardLabel
            // 
            this.dashboardLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(61)))), ((int)(((byte)(81)))));
            this.dashboardLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dashboardLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.dashboardLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
            this.dashboardLabel.ForeColor = System.Drawing.Color.White;
            this.dashboardLabel.IconText = "DSH";
            this.dashboardLabel.IKey = "DASHBOARD";
            this.dashboardLabel.IsActived = true;
            this.dashboardLabel.IsError = false;
            this.dashboardLabel.Location = new System.Drawing.Point(0, 0);
            this.dashboardLabel.Name = "dashboardLabel";
            this.dashboardLabel.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.dashboardLabel.Size = new System.Drawing.Size(172, 33);
            this.dashboardLabel.TabIndex = 4;
            this.dashboardLabel.Text = "DASHBOARD";
            this.dashboardLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dashboardLabel.Click += new System.EventHandler(this.dashboardLabel_Click);
            // 
            // contentPanel
            // 
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Size = new System.Drawing.Size(1106, 673);
            this.contentPanel.TabIndex = 0;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = "notifyIcon1";
            this.notifyIcon1.Visible = true;
            // 
            // scheduleSettingNavLabel
            // 
            this.scheduleSettingNavLabel.BackColor = System.Drawing.SystemColors.Control;
            this.scheduleSettingNavLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.scheduleSettingNavLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.scheduleSettingNavLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F);
            this.scheduleSettingNavLabel.ForeColor = System.Drawing.Color.Black;
            this.scheduleSettingNavLabel.IconText = "SCH";
            this.scheduleSettingNavLabel.IKey = "SCHEDULE_SETTING";
            this.scheduleSettingNavLabel.IsActived = false;
            this.scheduleSettingNavLabel.IsError = false;
            this.scheduleSettingNavLabel.Location = new System.Drawing.Point(0, 132);
            this.scheduleSettingNavLabel.Name = "scheduleSettingNavLabel";
            this.scheduleSettingNavLabel.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.scheduleSettingNavLabel.Size = new System.Drawing.Size(172, 33);
            this.scheduleSettingNavLabel.TabIndex = 5;
            this.scheduleSettingNavLabel.Text = "SCHEDULE_SETTING";
            this.scheduleSettingNavLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.scheduleSettingNavLabel.Click += new System.EventHandler(this.scheduleSettingNavLabel_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1282, 673);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1200, 600);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "OBDENIX TTS CLIENT";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        private CustomControls.NavItemLabel ttsSettingNavLabel;
        private CustomControls.NavItemLabel apiSettingNavLabel;
        private CustomControls.NavItemLabel generalSettingNavLabel;
        private CustomControls.NavItemLabel proxySettingNavLabel;
        private System.Windows.Forms.Panel contentPanel;
        private CustomControls.NavItemLabel dashboardLabel;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private CustomControls.NavItemLabel scheduleSettingNavLabel;
    }
}
