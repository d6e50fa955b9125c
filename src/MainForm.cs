/*
 * Main window of the client: a fixed left column of NavItemLabel entries selects which page fills
 * the content panel on the right. The constructor runs Global initialization before building the
 * controls. If initialization fails, the form closes itself on Load and none of the regular
 * handlers are attached. Each nav click leaves the current page, reuses the page control already
 * in contentPanel (or creates it once), marks the matching nav entry active, and enters the page.
 * When the window is minimized and the general setting asks for it, the window hides into the tray
 * icon; the icon's Open item or a double-click restores it. A language change walks the whole
 * control tree, then resets the tray menu captions.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.Database;
using ObdeNix.TTS.Interface.Interfaces;
using ObdeNix.TTS.Interface.Settings;
using System;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set by HandleEnterPage. HandleLeavePage clears it only for pages that implement IPage;
        /// any other page is simply replaced on the next enter.
        /// </summary>
        private UserControl currentPageOpened = null;

        public MainForm()
        {
            // Assigned before Global.Initialize and InitializeUI, so anything reading
            // Global.MainFrm during those calls sees this form. Its child controls do not exist
            // until InitializeComponent runs below.
            Global.MainFrm = this;
            var isOk = Global.Initialize();

            if (isOk)
            {
                Global.InitializeUI();
            }

            InitializeComponent();

            // Must follow InitializeComponent, which sets the base title. For example, "OBDENIX
            // TTS CLIENT" becomes "OBDENIX TTS CLIENT (version)". The tray icon text copies this
            // title later.
            this.Text = String.Format("{0} ({1})", this.Text, Global.CurrentVersion);

            // A form cannot close itself from its constructor, so the close is deferred to Load.
            // AssignEventHandler is skipped on this path, so no web server, supervisor or
            // AutoSave-on-close runs.
            if (!isOk)
            {
                Load += new EventHandler(CloseMainForm_Load);
                return;
            }

            InitializeAll();
        }
        private void InitializeNotifyIcon()
        {
            // The designer leaves the icon visible; it is hidden here so it appears only while the
            // window sits in the tray. MainForm_Resize also reads Visible as the "already in tray"
            // flag.
            notifyIcon1.Icon = Properties.Resources.favicon;
            notifyIcon1.Visible = false;
            notifyIcon1.Text = Text;

            notifyIcon1.ContextMenuStrip = new ContextMenuStrip();
            // The menu is not in Controls, so UpdateWhenLanguageChanged sets its captions again.
            notifyIcon1.ContextMenuStrip.Items.Add(StringResources.Find("OPEN"), null, OpenMenuItem_Click);
            notifyIcon1.ContextMenuStrip.Items.Add(StringResources.Find("EXIT"), null, ExitMenuItem_Click);
        }

        private void InitializeAll()
        {
            // Wrile log
            Logger.Info("Start app: " + Global.CurrentVersion + ", app id: " + AppSetting.Instance.GetAppId());

            // The icon must exist before AssignEventHandler subscribes to its DoubleClick.
            InitializeNotifyIcon();

            AssignEventHandler();
        }

        private void AssignEventHandler()
        {
            // The dashboard, web server and supervisor start only from Load, so they run only on
            // the successful initialization path.
            Load += new EventHandler(MainForm_Load);
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);

            Resize += new EventHandler(MainForm_Resize);
            notifyIcon1.DoubleClick += new EventHandler(NotifyIcon1_DoubleClick);
        }

        private void NotifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            OpenMenuItem_Click(null, e);
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Process change state to show dialog
            // Skipped while the tray icon shows: Mono raises Resize from Show while the window is
            // still minimized.
            if (!notifyIcon1.Visible && WindowState == FormWindowState.Minimized && AppSetting.Instance.GeneralSetting.ShowInSystemTray)
            {
                // Showing the icon before hiding makes the next Resize skip this branch, and gives
                // the user a way back to the window.
                notifyIcon1.Visible = true;
                Hide();
            }
        }

        private void OpenMenuItem_Click(object sender, EventArgs e)
        {
            // Show comes before the state change so the window is visible again before it is
            // restored from Minimized. Hiding the icon re-arms the minimize-to-tray check in
            // MainForm_Resize.
            Show();

            Activate();// Bring window to top
            WindowState = FormWindowState.Normal;
            notifyIcon1.Visible = false;
        }

        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so exiting from the tray menu also saves through
            // MainForm_FormClosing.
            Close();
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            DashboardSettingClicked();

            // UpdateWhenWebServerStart is public so the web server outcome can be shown on the API
            // nav entry.
            Global.StartWebServerSafe();
            SupervisionManager.Instance.StartSupervisor();
        }

        public void UpdateWhenWebServerStart(bool isError)
        {
            // Sets only the error flag on the API nav entry; the active highlight is left
            // unchanged.
            apiSettingNavLabel.IsError = isError;
        }

        /// <summary>
        /// Must run before the next page is found or created, so the old page's LeavePage always
        /// precedes the new page's EnterPage.
        /// </summary>
        private void HandleLeavePage()
        {
            if (currentPageOpened != null)
            {
                if (currentPageOpened is IPage)
                {
                    (currentPageOpened as IPage).LeavePage();
                    currentPageOpened = null;
                }
            }
        }

        private void HandleEnterPage(UserControl page)
        {
            // The page is recorded even when it does not implement IPage, and then EnterPage is
            // simply not called.
            currentPageOpened = page;

            if (currentPageOpened != null)
            {
                if (currentPageOpened is IPage)
                {
                    (currentPageOpened as IPage).EnterPage();
                }
            }
        }


        // Execute when change language (INTERFACE_CULTURE)
        public void UpdateWhenLanguageChanged()
        {
            // Covers every control under the form, including page controls cached in contentPanel
            // that are not currently shown.
            TriggerUpdateWhenLanguageChanged(Controls);
            notifyIcon1.ContextMenuStrip.Items[0].Text = StringResources.Find("OPEN");
            notifyIcon1.ContextMenuStrip.Items[1].Text = StringResources.Find("EXIT");
        }

        // Traverse all child controls (including custom controls)
        private void TriggerUpdateWhenLanguageChanged(Control.ControlCollection controls)
        {
            // Depth-first: a control that is itself IInternationalizationItem is updated, and its
            // children are still visited as well.
            foreach (Control control in controls)
            {
                if (control is IInternationalizationItem)
                {
                    (control as IInternationalizationItem).UpdateWhenLanguageChanged();
                }

                if (control.Controls != null && control.Controls.Count > 0)
                {
                    TriggerUpdateWhenLanguageChanged(control.Controls);
                }
            }
        }

        /// <summary>
        /// Matches on the Name given when the page was created. It returns null when no control has
        /// that name, which tells the caller to create the page.
        /// </summary>
        private UserControl FindContentControl(String name)
        {
            foreach (Control control in contentPanel.Controls)
            {
                if (control.Name == name)
                {
                    return control as UserControl;
                }
            }

            return null;
        }

        /// <summary>
        /// Exactly one entry ends up active when navItem belongs to panel1; passing a control from
        /// outside the panel clears every highlight.
        /// </summary>
        private void SetActivedNav(CustomControls.NavItemLabel navItem)
        {
            foreach (Control control in panel1.Controls) // This panel only has NavItemLabel
            {
                if (control is CustomControls.NavItemLabel)
                {
                    (control as CustomControls.NavItemLabel).IsActived = (control == navItem);
                }
            }
        }

        #region NAV CLICKED

        /// <summary>
        /// The first click creates the dashboard; later clicks reuse the same instance, so its
        /// state survives switching pages. Every cached page docks Fill, so z-order alone decides
        /// which one is visible.
        /// </summary>
        private void DashboardSettingClicked()
        {
            HandleLeavePage();

            UserControl control = FindContentControl("dashboard");
            if (control == null)
            {
                control = new UserControls.DashboardUserControl();
                // The Name must equal the key passed to FindContentControl. If they differ, a new
                // page is added on every click.
                control.Name = "dashboard";

                contentPanel.Controls.Add(control);
            }
            
            control.Dock = DockStyle.Fill;
            // Puts this page above the other cached pages that fill contentPanel.
            control.BringToFront();
            SetActivedNav(dashboardLabel);

            // Called after BringToFront and after the nav highlight is set, so EnterPage runs with
            // the page already on top.
            HandleEnterPage(control);
        }

        /// <summary>
        /// Follows the dashboard steps using the key "ttsSettting", which must match the Name set
        /// below.
        /// </summary>
        private void TTSSettingClicked()
        {
            HandleLeavePage();

            UserControl control = FindContentControl("ttsSettting");
            if (control == null)
            {
                control = new UserControls.TTSSettingUserControl();
                control.Name = "ttsSettting";

                contentPanel.Controls.Add(control);
            }

            control.Dock = DockStyle.Fill;
            control.BringToFront();
            SetActivedNav(ttsSettingNavLabel);
            
            HandleEnterPage(control);
        }

        /// <summary>
        /// Follows the dashboard steps using the key "apiSettting".
        /// </summary>
        private void APISettingClicked()
        {
            HandleLeavePage();

            UserControl control = FindContentControl("apiSettting");
            if (control == null)
            {
                control = new UserControls.APISettingUserControl();
                control.Name = "apiSettting";

                contentPanel.Controls.Add(control);
            }

            control.Dock = DockStyle.Fill;
            control.BringToFront();
            SetActivedNav(apiSettingNavLabel); 
            
            HandleEnterPage(control);
        }

        /// <summary>
        /// Follows the dashboard steps using the key "proxySettting".
        /// </summary>
        private void ProxySettingClicked()
        {
            HandleLeavePage();

            UserControl control = FindContentControl("proxySettting");
            if (control == null)
            {
                control = new UserControls.ProxySettingUserControl();
                control.Name = "proxySettting";

                contentPanel.Controls.Add(control);
            }

            control.Dock = DockStyle.Fill;
            control.BringToFront();
            SetActivedNav(proxySettingNavLabel); 
            
            HandleEnterPage(control);
        }

        /// <summary>
        /// Follows the dashboard steps using the key "generalSettting".
        /// </summary>
        private void GeneralSettingClicked()
        {
            HandleLeavePage();

            UserControl control = FindContentControl("generalSettting");
            if (control == null)
            {
                control = new UserControls.GeneralSettingUserControl();
                control.Name = "generalSettting";

                contentPanel.Controls.Add(control);
            }

            control.Dock = DockStyle.Fill;
            control.BringToFront();
            SetActivedNav(generalSettingNavLabel);
            
            HandleEnterPage(control);
        }

        /// <summary>
        /// Follows the dashboard steps using the key "scheduleSettting".
        /// </summary>
        private void ScheduleSettingClicked()
        {
            HandleLeavePage();

            UserControl control = FindContentControl("scheduleSettting");
            if (control == null)
            {
                control = new UserControls.ScheduleSettingUserControl();
                control.Name = "scheduleSettting";

                contentPanel.Controls.Add(control);
            }

            control.Dock = DockStyle.Fill;
            control.BringToFront();
            SetActivedNav(scheduleSettingNavLabel);

            HandleEnterPage(control);
        }
        #endregion

        #region LINK CLICKED
        /// <summary>
        /// Designer-wired Click handlers; each one only forwards to its navigation method.
        /// </summary>
        private void ttsSettingNavLabel_Click(object sender, EventArgs e)
        {
            TTSSettingClicked();
        }

        private void apiSettingNavLabel_Click(object sender, EventArgs e)
        {
            APISettingClicked();
        }

        private void proxySettingNavLabel_Click(object sender, EventArgs e)
        {
            ProxySettingClicked();
        }

        private void generalSettingNavLabel_Click(object sender, EventArgs e)
        {
            GeneralSettingClicked();
        }

        private void scheduleSettingNavLabel_Click(object sender, EventArgs e)
        {
            ScheduleSettingClicked();
        }

        private void dashboardLabel_Click(object sender, EventArgs e)
        {
            DashboardSettingClicked();
        }
        #endregion

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every close routed through FormClosing, whether from the window or from the
            // tray Exit item, but only on the normal path where AssignEventHandler ran.
            SpeakDatabase.Instance.AutoSave();
        }

        private void CloseMainForm_Load(object sender, EventArgs e)
        {
            // Reached only when Global.Initialize failed in the constructor.
            Close();
            return;
        }
    }
}
