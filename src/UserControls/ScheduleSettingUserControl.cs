/*
 * Runs a settings page with a read-only grid of schedule items and four chime slots, each showing
 * a sound file name. The grid is filled from clones of AppSetting's stored items, taken under
 * _lockSchedule. Each row's Tag holds its clone, and UpdateRow turns that clone into cell values.
 * Add, edit, delete and the on/off toggle each write through AppSetting, then call
 * ScheduleService.Instance.Update, then reload or redraw the grid; failures are shown with
 * CustomMessageBox and the grid is still refreshed afterwards. Between EnterPage and LeavePage,
 * next speak times raised by the scheduler are passed to the UI thread and patched into the
 * matching row.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.CustomControls;
using ObdeNix.TTS.Interface.Interfaces;
using ObdeNix.TTS.Interface.Schedule;
using ObdeNix.TTS.Interface.Settings;
using ObdeNix.TTS.Interface.TTS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.UserControls
{
    /// <summary>
    /// The schedule page: the list of schedules with their next speak time, kept live while the
    /// page is shown, and the four chime slots A-D. Every change goes through AppSetting and is
    /// then handed to ScheduleService.
    /// </summary>
    public class ScheduleSettingUserControl : UserControl, IInternationalizationItem, IPage
    {
        public string IKey { get; set; }

        /// <summary>
        /// The built-in chime file of each slot, in the order A-D; GetFirstSound gives these names
        /// for a slot still set to ScheduleSettingData.DefaultAudioName.
        /// </summary>
        private static readonly string[] DefaultAudioFiles = { "A_Default.wav", "B_Default.wav", "C_Default.wav", "D_Default.wav" };

        /// <summary>
        /// Dock is set before the designer code runs, and InitializeAll runs after it because it
        /// writes into the columns, buttons and labels that InitializeComponent creates.
        /// Construction does not subscribe to the scheduler event; only EnterPage does.
        /// </summary>
        public ScheduleSettingUserControl()
        {
            Dock = DockStyle.Fill;
            InitializeComponent();
            InitializeAll();
        }

        /// <summary>
        /// Replaces the designer's placeholder header and button texts with strings looked up by
        /// key through StringResources. It runs once from InitializeAll and then whenever a caller
        /// invokes it again.
        /// </summary>
        public void UpdateWhenLanguageChanged()
        {
            titleColumn.HeaderText = StringResources.Find("SCHEDULE_TITLE");
            speakTextColumn.HeaderText = StringResources.Find("SPEAK_CONTENT");
            firstSoundColumn.HeaderText = StringResources.Find("SCHEDULE_FIRST_SOUND");
            enableColumn.HeaderText = StringResources.Find("SCHEDULE_ENABLE");
            nextSpeakTimeColumn.HeaderText = StringResources.Find("SCHEDULE_NEXT_SPEAK_TIME");
            addButton.Text = StringResources.Find("SCHEDULE_ADD");
            editButton.Text = StringResources.Find("SCHEDULE_EDIT");
            deleteButton.Text = StringResources.Find("SCHEDULE_DELETE");
            chimeGroupBox.Text = StringResources.Find("SCHEDULE_CHIME_FILES");
            // The four slot labels reuse the first-sound column's key and append their letter, so
            // slot A reads as that header text followed by " A".
            chimeALabel.Text = StringResources.Find("SCHEDULE_FIRST_SOUND") + " A";
            chimeBLabel.Text = StringResources.Find("SCHEDULE_FIRST_SOUND") + " B";
            chimeCLabel.Text = StringResources.Find("SCHEDULE_FIRST_SOUND") + " C";
            chimeDLabel.Text = StringResources.Find("SCHEDULE_FIRST_SOUND") + " D";
            chooseAButton.Text = StringResources.Find("SCHEDULE_CHOOSE_AUDIO");
            chooseBButton.Text = StringResources.Find("SCHEDULE_CHOOSE_AUDIO");
            chooseCButton.Text = StringResources.Find("SCHEDULE_CHOOSE_AUDIO");
            chooseDButton.Text = StringResources.Find("SCHEDULE_CHOOSE_AUDIO");
            defaultAButton.Text = StringResources.Find("DEFAULT");
            defaultBButton.Text = StringResources.Find("DEFAULT");
            defaultCButton.Text = StringResources.Find("DEFAULT");
            defaultDButton.Text = StringResources.Find("DEFAULT");

            // The chime's "none" and the next speak time's format follow the language too.
            foreach (DataGridViewRow row in scheduleDataGridView.Rows)
            {
                UpdateRow(row);
            }
        }

        /// <summary>
        /// Language comes first, so the rows that LoadScheduleItems adds get the current none text
        /// and time format; no row is selected on the first load.
        /// </summary>
        private void InitializeAll()
        {
            UpdateWhenLanguageChanged();
            LoadScheduleItems(null);
            LoadChimeSlots();
        }

        /// <summary>
        /// Reloads the list and listens to the scheduler's next speak times while the page is shown.
        /// The handler is attached before the list is read, so no change between the two is lost.
        /// </summary>
        public void EnterPage()
        {
            // Removing first keeps the handler attached only once even if EnterPage runs twice
            // without LeavePage, since removing a handler that is not attached does nothing.
            AppSetting.Instance.ScheduleNextSpeakTimeChanged -= AppSetting_ScheduleNextSpeakTimeChanged;
            AppSetting.Instance.ScheduleNextSpeakTimeChanged += AppSetting_ScheduleNextSpeakTimeChanged;
            // The selected id is read before the rows are rebuilt, so the same schedule stays
            // selected if it still exists.
            LoadScheduleItems(GetSelectedItemId());
            LoadChimeSlots();
        }

        /// <summary>
        /// After this, next speak time changes no longer reach the grid until EnterPage runs again;
        /// rows keep the last times they received.
        /// </summary>
        public void LeavePage()
        {
            AppSetting.Instance.ScheduleNextSpeakTimeChanged -= AppSetting_ScheduleNextSpeakTimeChanged;
        }

        /// <summary>
        /// Raised on the scheduler's thread, so the row is updated on the UI thread.
        /// </summary>
        private void AppSetting_ScheduleNextSpeakTimeChanged(object sender, ScheduleNextSpeakTimeChangedArg e)
        {
            Global.BeginInvokeSafe(this, () =>
            {
                foreach (DataGridViewRow row in scheduleDataGridView.Rows)
                {
                    ScheduleItem item = row.Tag as ScheduleItem;
                    // Only the first row whose clone has the event's id is changed; an id with no
                    // row, such as one added since the last reload, is ignored.
                    if (item != null && item.Id == e.Id)
                    {
                        // The time goes into the row's clone, not the stored item, and UpdateRow
                        // clears it again when that clone is switched off.
                        item.NextSpeakTime = e.NextSpeakTime;
                        UpdateRow(row);
                        // Asks the grid to repaint this row so the new cell values show.
                        scheduleDataGridView.InvalidateRow(row.Index);
                        break;
                    }
                }
            });
        }

        /// <summary>
        /// Fills the list with clones of the stored items, taken under the schedule lock, and
        /// selects the item with selectId when it is still there.
        /// </summary>
        private void LoadScheduleItems(Guid? selectId)
        {
            // Cloning inside the lock and building rows outside it holds the lock only for the
            // copy. It also keeps row edits, such as UpdateRow clearing NextSpeakTime, away from
            // the stored items.
            List<ScheduleItem> items = new List<ScheduleItem>();
            lock (AppSetting.Instance._lockSchedule)
            {
                foreach (ScheduleItem item in AppSetting.Instance.ScheduleSetting.ScheduleItems)
                {
                    items.Add(item.Clone());
                }
            }

            // Clearing discards every old row with its clone; an empty store leaves an empty grid
            // with nothing selected.
            scheduleDataGridView.Rows.Clear();
            foreach (ScheduleItem item in items)
            {
                int index = scheduleDataGridView.Rows.Add();
                DataGridViewRow row = scheduleDataGridView.Rows[index];
                row.Tag = item;
                UpdateRow(row);
            }

            // Setting CurrentCell moves the current row that GetSelectedItem reads, and Selected
            // highlights it; a null selectId or one that matches no row leaves this loop without
            // effect.
            foreach (DataGridViewRow row in scheduleDataGridView.Rows)
            {
                if (selectId != null && (row.Tag as ScheduleItem).Id == selectId.Value)
                {
                    scheduleDataGridView.CurrentCell = row.Cells[titleColumn.Index];
                    row.Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Copies one clone into its five cells and leaves rows without a ScheduleItem tag alone.
        /// It also changes the clone itself when that clone is switched off, so it is more than a
        /// view.
        /// </summary>
        private void UpdateRow(DataGridViewRow row)
        {
            ScheduleItem item = row.Tag as ScheduleItem;
            if (item == null)
            {
                return;
            }
            if (!item.ScheduleCfg.IsEnable)
            {
                // The scheduler drops the next speak time of a switched-off item.
                item.NextSpeakTime = null;
            }
            row.Cells[titleColumn.Index].Value = item.Title;
            row.Cells[speakTextColumn.Index].Value = item.SpeakText;
            row.Cells[firstSoundColumn.Index].Value = GetFirstSoundText(item.FirstSound);
            row.Cells[enableColumn.Index].Value = item.ScheduleCfg.IsEnable;
            row.Cells[nextSpeakTimeColumn.Index].Value = item.GetNextSpeakTimeFormat();
        }

        /// <summary>
        /// FirstSound 1-4 are the chime slots A-D; anything else is no chime.
        /// </summary>
        private static string GetFirstSoundText(int firstSound)
        {
            // Example: 3 gives 'A' + 2, which is "C"; 0, negative values and anything above 4 give
            // the localized none text.
            if (firstSound >= 1 && firstSound <= 4)
            {
                return ((char)('A' + firstSound - 1)).ToString();
            }
            return StringResources.Find("SCHEDULE_SOUND_NONE");
        }

        /// <summary>
        /// CurrentRow is null when the grid has no current cell. The result is the row's clone, not
        /// the saved item.
        /// </summary>
        private ScheduleItem GetSelectedItem()
        {
            if (scheduleDataGridView.CurrentRow == null)
            {
                return null;
            }
            return scheduleDataGridView.CurrentRow.Tag as ScheduleItem;
        }

        private Guid? GetSelectedItemId()
        {
            ScheduleItem item = GetSelectedItem();
            return item == null ? (Guid?)null : item.Id;
        }

        /// <summary>
        /// A clone of the stored item with this id, or null when it is no longer stored.
        /// </summary>
        private ScheduleItem GetStoredItemClone(Guid id)
        {
            // Find returns the first item with the id; the clone is made under the lock so the
            // caller works on a snapshot that later changes to the store do not touch.
            lock (AppSetting.Instance._lockSchedule)
            {
                ScheduleItem item = AppSetting.Instance.ScheduleSetting.ScheduleItems.Find(x => x.Id == id);
                return item == null ? null : item.Clone();
            }
        }

        /// <summary>
        /// The id is made here so the reload at the end can reselect the new row. That reload also
        /// runs after a failed add and shows whatever is stored.
        /// </summary>
        private void AddScheduleItem()
        {
            ScheduleItem item = new ScheduleItem()
            {
                Id = Guid.NewGuid(),
                Title = string.Empty,
                SpeakText = string.Empty
            };
            // Cancelling returns inside the using block, so the form is disposed and the grid is
            // not reloaded.
            using (ScheduleItemEditForm form = new ScheduleItemEditForm(item, true))
            {
                if (form.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    AppSetting.Instance.AddSchedule(form.ScheduleItem);
                    // Update runs only if AddSchedule returns without throwing, so the scheduler
                    // is told only about a call that succeeded.
                    ScheduleService.Instance.Update();
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Error(ex, null);
                }
            }
            LoadScheduleItems(item.Id);
        }

        private void EditScheduleItem()
        {
            ScheduleItem selected = GetSelectedItem();
            if (selected == null)
            {
                return;
            }
            // The stored item is edited, not the row's, so the dialog starts from what is saved.
            ScheduleItem item = GetStoredItemClone(selected.Id);
            // The schedule is no longer stored, so the grid is reloaded without a selection
            // instead of opening the dialog.
            if (item == null)
            {
                LoadScheduleItems(null);
                return;
            }
            using (ScheduleItemEditForm form = new ScheduleItemEditForm(item, false))
            {
                if (form.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    AppSetting.Instance.UpdateSchedule(form.ScheduleItem, true);
                    ScheduleService.Instance.Update();
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Error(ex, null);
                }
            }
            // The id is kept from the clone because the selected row and its clone are discarded
            // when the grid is rebuilt.
            LoadScheduleItems(item.Id);
        }

        private void DeleteScheduleItem()
        {
            ScheduleItem selected = GetSelectedItem();
            if (selected == null)
            {
                return;
            }
            // The selected row's title is formatted into the localized confirmation text;
            // answering no leaves everything as it was.
            if (!CustomMessageBox.ConfirmYesNo(string.Format(StringResources.Find("SCHEDULE_CONFIRM_DELETE"), selected.Title)))
            {
                return;
            }
            try
            {
                // DeleteSchedule takes the id in its string form.
                AppSetting.Instance.DeleteSchedule(selected.Id.ToString());
                ScheduleService.Instance.Update();
            }
            catch (Exception ex)
            {
                CustomMessageBox.Error(ex, null);
            }
            // Reloading with no id leaves nothing reselected, since the deleted row is gone; it
            // also runs after a failed delete.
            LoadScheduleItems(null);
        }

        /// <summary>
        /// Switches the row's item on or off. Only its ScheduleConfig changes; the scheduler then
        /// computes a new next speak time, or drops it.
        /// </summary>
        private void ToggleScheduleItem(DataGridViewRow row)
        {
            ScheduleItem item = row.Tag as ScheduleItem;
            if (item == null)
            {
                return;
            }
            // The flip starts from the saved configuration, not the row's clone; a schedule that
            // is no longer stored triggers a full reload instead.
            ScheduleItem stored = GetStoredItemClone(item.Id);
            if (stored == null)
            {
                LoadScheduleItems(null);
                return;
            }
            ScheduleConfig cfg = stored.ScheduleCfg;
            cfg.IsEnable = !cfg.IsEnable;
            try
            {
                AppSetting.Instance.UpdateScheduleConfig(item.Id, cfg);
                ScheduleService.Instance.Update();
                // The row's clone is brought in line only after both calls succeed; if either
                // throws, the clone keeps its old state and UpdateRow below redraws the row
                // unchanged.
                item.ScheduleCfg.CopyFrom(cfg);
                // The new time comes from the scheduler through ScheduleNextSpeakTimeChanged.
                item.NextSpeakTime = null;
            }
            catch (Exception ex)
            {
                CustomMessageBox.Error(ex, null);
            }
            UpdateRow(row);
        }

        /// <summary>
        /// Shows the file name of each chime slot; a slot left at its default shows its built-in
        /// file.
        /// </summary>
        private void LoadChimeSlots()
        {
            // All four slots are read in one lock, so they come from the same state of the
            // setting.
            lock (AppSetting.Instance._lockSchedule)
            {
                ScheduleSettingData setting = AppSetting.Instance.ScheduleSetting;
                chimeAFileLabel.Text = GetChimeFileName(setting.TypeAAudio, 1);
                chimeBFileLabel.Text = GetChimeFileName(setting.TypeBAudio, 2);
                chimeCFileLabel.Text = GetChimeFileName(setting.TypeCAudio, 3);
                chimeDFileLabel.Text = GetChimeFileName(setting.TypeDAudio, 4);
            }
        }

        private string GetChimeFileName(string audioName, int slot)
        {
            // Example: slot 2 with a null, empty or default name gives DefaultAudioFiles[1],
            // "B_Default.wav"; any other name is shown as stored. The slot must be 1 to 4, or the
            // index falls outside the array.
            if (string.IsNullOrEmpty(audioName) || audioName == ScheduleSettingData.DefaultAudioName)
            {
                return DefaultAudioFiles[slot - 1];
            }
            return audioName;
        }

        /// <summary>
        /// Stores the file name of slot 1-4 (A-D) and saves schedule.cfg, under the schedule lock.
        /// </summary>
        private void SetChimeSlot(int slot, string audioName)
        {
            lock (AppSetting.Instance._lockSchedule)
            {
                ScheduleSettingData setting = AppSetting.Instance.ScheduleSetting;
                // A slot outside 1-4 matches no case, so nothing is assigned, but the setting is
                // still saved.
                switch (slot)
                {
                    case 1:
                        setting.TypeAAudio = audioName;
                        break;
                    case 2:
                        setting.TypeBAudio = audioName;
                        break;
                    case 3:
                        setting.TypeCAudio = audioName;
                        break;
                    case 4:
                        setting.TypeDAudio = audioName;
                        break;
                }
                // Saving inside the lock keeps other holders of _lockSchedule from changing the
                // setting between the assignment and the save.
                AppSetting.Instance.SaveScheduleSetting();
            }
        }

        /// <summary>
        /// Copies the chosen WAV file into the Audios folder and stores its name in the slot.
        /// </summary>
        private void ChooseChime(int slot)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = StringResources.Find("SCHEDULE_CHOOSE_AUDIO");
                // The filter lists only .wav files. Only the file name is kept, and the copy
                // overwrites, so a chosen file that shares a name with one already at the target
                // path replaces it.
                dialog.Filter = "WAV (*.wav)|*.wav";
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return;
                }
                string srcPath = dialog.FileName;
                string fileName = Path.GetFileName(srcPath);
                try
                {
                    File.Copy(srcPath, TTSService.GetAudioPath(fileName), true);
                    // The slot is set only after the copy succeeds, so a failed copy leaves the
                    // stored name as it was.
                    SetChimeSlot(slot, fileName);
                }
                catch (Exception ex)
                {
                    CustomMessageBox.Error(ex, null);
                }
            }
            // Reached after a success or a shown error, but not after a cancel, which returns
            // inside the using block.
            LoadChimeSlots();
        }

        /// <summary>
        /// Stores DefaultAudioName rather than the built-in file's name; GetChimeFileName turns it
        /// back into that file name for display.
        /// </summary>
        private void DefaultChime(int slot)
        {
            try
            {
                SetChimeSlot(slot, ScheduleSettingData.DefaultAudioName);
            }
            catch (Exception ex)
            {
                CustomMessageBox.Error(ex, null);
            }
            LoadChimeSlots();
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            AddScheduleItem();
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            EditScheduleItem();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            DeleteScheduleItem();
        }

        /// <summary>
        /// The grid is read-only; a click on the on/off box switches the item through AppSetting.
        /// </summary>
        private void scheduleDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row, and clicks in other columns are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != enableColumn.Index)
            {
                return;
            }
            ToggleScheduleItem(scheduleDataGridView.Rows[e.RowIndex]);
        }

        private void scheduleDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double clicks on the on/off column are left to the content-click toggle instead of
            // opening the editor; header double clicks are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex == enableColumn.Index)
            {
                return;
            }
            EditScheduleItem();
        }

        private void chooseAButton_Click(object sender, EventArgs e)
        {
            ChooseChime(1);
        }

        private void chooseBButton_Click(object sender, EventArgs e)
        {
            ChooseChime(2);
        }

        private void chooseCButton_Click(object sender, EventArgs e)
        {
            ChooseChime(3);
        }

        private void chooseDButton_Click(object sender, EventArgs e)
        {
            ChooseChime(4);
        }

        private void defaultAButton_Click(object sender, EventArgs e)
        {
            DefaultChime(1);
        }

        private void defaultBButton_Click(object sender, EventArgs e)
        {
            DefaultChime(2);
        }

        private void defaultCButton_Click(object sender, EventArgs e)
        {
            DefaultChime(3);
        }

        private void defaultDButton_Click(object sender, EventArgs e)
        {
            DefaultChime(4);
        }

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // While subscribed, AppSetting.Instance holds a delegate to this control, so the
                // handler is removed here as well as in LeavePage, which covers disposal while the
                // page is still shown.
                AppSetting.Instance.ScheduleNextSpeakTimeChanged -= AppSetting_ScheduleNextSpeakTimeChanged;
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.scheduleDataGridView = new System.Windows.Forms.DataGridView();
            this.titleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.speakTextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.firstSoundColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.enableColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.nextSpeakTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.chimeGroupBox = new System.Windows.Forms.GroupBox();
            this.chimeALabel = new System.Windows.Forms.Label();
            this.chimeAFileLabel = new System.Windows.Forms.Label();
            this.chooseAButton = new System.Windows.Forms.Button();
            this.defaultAButton = new System.Windows.Forms.Button();
            this.chimeBLabel = new System.Windows.Forms.Label();
            this.chimeBFileLabel = new System.Windows.Forms.Label();
            this.chooseBButton = new System.Windows.Forms.Button();
            this.defaultBButton = new System.Windows.Forms.Button();
            this.chimeCLabel = new System.Windows.Forms.Label();
            this.chimeCFileLabel = new System.Windows.Forms.Label();
            this.chooseCButton = new System.Windows.Forms.Button();
            this.defaultCButton = new System.Windows.Forms.Button();
            this.chimeDLabel = new System.Windows.Forms.Label();
            this.chimeDFileLabel = new System.Windows.Forms.Label();
            this.chooseDButton = new System.Windows.Forms.Button();
            this.defaultDButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.scheduleDataGridView)).BeginInit();
            this.chimeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // scheduleDataGridView
            // 
            this.scheduleDataGridView.AllowUserToAddRows = false;
            this.scheduleDataGridView.AllowUserToDeleteRows = false;
            this.scheduleDataGridView.AllowUserToResizeRows = false;
            this.scheduleDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scheduleDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.scheduleDataGridView.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(252)))), ((int)(((byte)(254)))));
            this.scheduleDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.scheduleDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.titleColumn,
            this.speakTextColumn,
            this.firstSoundColumn,
            this.enableColumn,
            this.nextSpeakTimeColumn});
            this.scheduleDataGridView.Location = new System.Drawing.Point(24, 20);
            this.scheduleDataGridView.MultiSelect = false;
            this.scheduleDataGridView.Name = "scheduleDataGridView";
            this.scheduleDataGridView.ReadOnly = true;
            this.scheduleDataGridView.RowHeadersVisible = false;
            this.scheduleDataGridView.RowTemplate.Height = 28;
            this.scheduleDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.scheduleDataGridView.Size = new System.Drawing.Size(1058, 380);
            this.scheduleDataGridView.TabIndex = 0;
            this.scheduleDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.scheduleDataGridView_CellContentClick);
            this.scheduleDataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.scheduleDataGridView_CellDoubleClick);
            // 
            // titleColumn
            // 
            this.titleColumn.FillWeight = 120F;
            this.titleColumn.HeaderText = "Tiêu đề";
            this.titleColumn.Name = "titleColumn";
            this.titleColumn.ReadOnly = true;
            // 
            // speakTextColumn
            // 
            this.speakTextColumn.FillWeight = 260F;
            this.speakTextColumn.HeaderText = "Nội dung đọc";
            this.speakTextColumn.Name = "speakTextColumn";
            this.speakTextColumn.ReadOnly = true;
            // 
            // firstSoundColumn
            // 
            this.firstSoundColumn.FillWeight = 50F;
            this.firstSoundColumn.HeaderText = "Âm báo";
            this.firstSoundColumn.Name = "firstSoundColumn";
            this.firstSoundColumn.ReadOnly = true;
            this.firstSoundColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // enableColumn
            // 
            this.enableColumn.FillWeight = 40F;
            this.enableColumn.HeaderText = "Bật";
            this.enableColumn.Name = "enableColumn";
            this.enableColumn.ReadOnly = true;
            this.enableColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // nextSpeakTimeColumn
            // 
            this.nextSpeakTimeColumn.FillWeight = 110F;
            this.nextSpeakTimeColumn.HeaderText = "Lần đọc tiếp theo";
            this.nextSpeakTimeColumn.Name = "nextSpeakTimeColumn";
            this.nextSpeakTimeColumn.ReadOnly = true;
            this.nextSpeakTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addButton.Location = new System.Drawing.Point(24, 414);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(120, 37);
            this.addButton.TabIndex = 1;
            this.addButton.Text = "Thêm";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.editButton.Location = new System.Drawing.Point(156, 414);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(120, 37);
            this.editButton.TabIndex = 2;
            this.editButton.Text = "Sửa";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.deleteButton.Location = new System.Drawing.Point(288, 414);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(120, 37);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.Text = "Xóa";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // chimeGroupBox
            // 
            this.chimeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chimeGroupBox.Controls.Add(this.chimeALabel);
            this.chimeGroupBox.Controls.Add(this.chimeAFileLabel);
            this.chimeGroupBox.Controls.Add(this.chooseAButton);
            this.chimeGroupBox.Controls.Add(this.defaultAButton);
            this.chimeGroupBox.Controls.Add(this.chimeBLabel);
            this.chimeGroupBox.Controls.Add(this.chimeBFileLabel);
            this.chimeGroupBox.Controls.Add(this.chooseBButton);
            this.chimeGroupBox.Controls.Add(this.defaultBButton);
            this.chimeGroupBox.Controls.Add(this.chimeCLabel);
            this.chimeGroupBox.Controls.Add(this.chimeCFileLabel);
            this.chimeGroupBox.Controls.Add(this.chooseCButton);
            this.chimeGroupBox.Controls.Add(this.defaultCButton);
            this.chimeGroupBox.Controls.Add(this.chimeDLabel);
            this.chimeGroupBox.Controls.Add(this.chimeDFileLabel);
            this.chimeGroupBox.Controls.Add(this.chooseDButton);
            this.chimeGroupBox.Controls.Add(this.defaultDButton);
            this.chimeGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chimeGroupBox.Location = new System.Drawing.Point(24, 466);
            this.chimeGroupBox.Name = "chimeGroupBox";
            this.chimeGroupBox.Size = new System.Drawing.Size(1058, 190);
            this.chimeGroupBox.TabIndex = 4;
            this.chimeGroupBox.TabStop = false;
            this.chimeGroupBox.Text = "Tệp âm báo";
            // 
            // chimeALabel
            // 
            this.chimeALabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chimeALabel.Location = new System.Drawing.Point(20, 32);
            this.chimeALabel.Name = "chimeALabel";
            this.chimeALabel.Size = new System.Drawing.Size(150, 28);
            this.chimeALabel.TabIndex = 0;
            this.chimeALabel.Text = "Âm báo A";
            this.chimeALabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chimeAFileLabel
            // 
            this.chimeAFileLabel.AutoEllipsis = true;
            this.chimeAFileLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chimeAFileLabel.Location = new System.Drawing.Point(180, 32);
            this.chimeAFileLabel.Name = "chimeAFileLabel";
            this.chimeAFileLabel.Size = new System.Drawing.Size(480, 28);
            this.chimeAFileLabel.TabIndex = 1;
            this.chimeAFileLabel.Text = "A_Default.wav";
            this.chimeAFileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chooseAButton
            // 
            this.chooseAButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chooseAButton.Location = new System.Drawing.Point(680, 30);
            this.chooseAButton.Name = "chooseAButton";
            this.chooseAButton.Size = new System.Drawing.Size(140, 32);
            this.chooseAButton.TabIndex = 2;
            this.chooseAButton.Text = "Chọn tệp...";
            this.chooseAButton.UseVisualStyleBackColor = true;
            this.chooseAButton.Click += new System.EventHandler(this.chooseAButton_Click);
            // 
            // defaultAButton
            // 
            this.defaultAButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defaultAButton.Location = new System.Drawing.Point(836, 30);
            this.defaultAButton.Name = "defaultAButton";
            this.defaultAButton.Size = new System.Drawing.Size(140, 32);
            this.defaultAButton.TabIndex = 3;
            this.defaultAButton.Text = "Mặc định";
            this.defaultAButton.UseVisualStyleBackColor = true;
            this.defaultAButton.Click += new System.EventHandler(this.defaultAButton_Click);
            // 
            // chimeBLabel
            // 
            this.chimeBLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chimeBLabel.Location = new System.Drawing.Point(20, 70);
            this.chimeBLabel.Name = "chimeBLabel";
            this.chimeBLabel.Size = new System.Drawing.Size(150, 28);
            this.chimeBLabel.TabIndex = 4;
            this.chimeBLabel.Text = "Âm báo B";
            this.chimeBLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chimeBFileLabel
            // 
            this.chimeBFileLabel.AutoEllipsis = true;
            this.chimeBFileLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chimeBFileLabel.Location = new System.Drawing.Point(180, 70);
            this.chimeBFileLabel.Name = "chimeBFileLabel";
            this.chimeBFileLabel.Size = new System.Drawing.Size(480, 28);
            this.chimeBFileLabel.TabIndex = 5;
            this.chimeBFileLabel.Text = "B_Default.wav";
            this.chimeBFileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chooseBButton
            // 
            this.chooseBButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chooseBButton.Location = new System.Drawing.Point(680, 68);
            this.chooseBButton.Name = "chooseBButton";
            this.chooseBButton.Size = new System.Drawing.Size(140, 32);
            this.chooseBButton.TabIndex = 6;
            this.chooseBButton.Text = "Chọn tệp...";
            this.chooseBButton.UseVisualStyleBackColor = true;
            this.chooseBButton.Click += new System.EventHandler(this.chooseBButton_Click);
            // 
            // defaultBButton
            // 
            this.defaultBButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defaultBButton.Location = new System.Drawing.Point(836, 68);
            this.defaultBButton.Name = "defaultBButton";
            this.defaultBButton.Size = new System.Drawing.Size(140, 32);
            this.defaultBButton.TabIndex = 7;
            this.defaultBButton.Text = "Mặc định";
            this.defaultBButton.UseVisualStyleBackColor = true;
            this.defaultBButton.Click += new System.EventHandler(this.defaultBButton_Click);
            // 
            // chimeCLabel
            // 
            this.chimeCLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chimeCLabel.Location = new System.Drawing.Point(20, 108);
            this.chimeCLabel.Name = "chimeCLabel";
            this.chimeCLabel.Size = new System.Drawing.Size(150, 28);
            this.chimeCLabel.TabIndex = 8;
            this.chimeCLabel.Text = "Âm báo C";
            this.chimeCLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chimeCFileLabel
            // 
            this.chimeCFileLabel.AutoEllipsis = true;
            this.chimeCFileLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chimeCFileLabel.Location = new System.Drawing.Point(180, 108);
            this.chimeCFileLabel.Name = "chimeCFileLabel";
            this.chimeCFileLabel.Size = new System.Drawing.Size(480, 28);
            this.chimeCFileLabel.TabIndex = 9;
            this.chimeCFileLabel.Text = "C_Default.wav";
            this.chimeCFileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chooseCButton
            // 
            this.chooseCButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chooseCButton.Location = new System.Drawing.Point(680, 106);
            this.chooseCButton.Name = "chooseCButton";
            this.chooseCButton.Size = new System.Drawing.Size(140, 32);
            this.chooseCButton.TabIndex = 10;
            this.chooseCButton.Text = "Chọn tệp...";
            this.chooseCButton.UseVisualStyleBackColor = true;
            this.chooseCButton.Click += new System.EventHandler(this.chooseCButton_Click);
            // 
            // defaultCButton
            // 
            this.defaultCButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defaultCButton.Location = new System.Drawing.Point(836, 106);
            this.defaultCButton.Name = "defaultCButton";
            this.defaultCButton.Size = new System.Drawing.Size(140, 32);
            this.defaultCButton.TabIndex = 11;
            this.defaultCButton.Text = "Mặc định";
            this.defaultCButton.UseVisualStyleBackColor = true;
            this.defaultCButton.Click += new System.EventHandler(this.defaultCButton_Click);
            // 
            // chimeDLabel
            // 
            this.chimeDLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chimeDLabel.Location = new System.Drawing.Point(20, 146);
            this.chimeDLabel.Name = "chimeDLabel";
            this.chimeDLabel.Size = new System.Drawing.Size(150, 28);
            this.chimeDLabel.TabIndex = 12;
            this.chimeDLabel.Text = "Âm báo D";
            this.chimeDLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chimeDFileLabel
            // 
            this.chimeDFileLabel.AutoEllipsis = true;
            this.chimeDFileLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chimeDFileLabel.Location = new System.Drawing.Point(180, 146);
            this.chimeDFileLabel.Name = "chimeDFileLabel";
            this.chimeDFileLabel.Size = new System.Drawing.Size(480, 28);
            this.chimeDFileLabel.TabIndex = 13;
            this.chimeDFileLabel.Text = "D_Default.wav";
            this.chimeDFileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chooseDButton
            // 
            this.chooseDButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chooseDButton.Location = new System.Drawing.Point(680, 144);
            this.chooseDButton.Name = "chooseDButton";
            this.chooseDButton.Size = new System.Drawing.Size(140, 32);
            this.chooseDButton.TabIndex = 14;
            this.chooseDButton.Text = "Chọn tệp...";
            this.chooseDButton.UseVisualStyleBackColor = true;
            this.chooseDButton.Click += new System.EventHandler(this.chooseDButton_Click);
            // 
            // defaultDButton
            // 
            this.defaultDButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.defaultDButton.Location = new System.Drawing.Point(836, 144);
            this.defaultDButton.Name = "defaultDButton";
            this.defaultDButton.Size = new System.Drawing.Size(140, 32);
            this.defaultDButton.TabIndex = 15;
            this.defaultDButton.Text = "Mặc định";
            this.defaultDButton.UseVisualStyleBackColor = true;
            this.defaultDButton.Click += new System.EventHandler(this.defaultDButton_Click);
            // 
            // ScheduleSettingUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chimeGroupBox);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.scheduleDataGridView);
            this.Name = "ScheduleSettingUserControl";
            this.Size = new System.Drawing.Size(1106, 673);
            ((System.ComponentModel.ISupportInitialize)(this.scheduleDataGridView)).EndInit();
            this.chimeGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Each row's Tag holds the ScheduleItem clone the row shows, and the handlers read the
        /// item from there.
        /// </summary>
        private System.Windows.Forms.DataGridView scheduleDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn titleColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn speakTextColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn firstSoundColumn;
        /// <summary>
        /// Its cells are read-only, so a click does not flip the box by itself; the box only shows
        /// what UpdateRow writes from the item.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn enableColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nextSpeakTimeColumn;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.GroupBox chimeGroupBox;
        private System.Windows.Forms.Label chimeALabel;
        private System.Windows.Forms.Label chimeAFileLabel;
        private System.Windows.Forms.Button chooseAButton;
        private System.Windows.Forms.Button defaultAButton;
        private System.Windows.Forms.Label chimeBLabel;
        private System.Windows.Forms.Label chimeBFileLabel;
        private System.Windows.Forms.Button chooseBButton;
        private System.Windows.Forms.Button defaultBButton;
        private System.Windows.Forms.Label chimeCLabel;
        private System.Windows.Forms.Label chimeCFileLabel;
        private System.Windows.Forms.Button chooseCButton;
        private System.Windows.Forms.Button defaultCButton;
        private System.Windows.Forms.Label chimeDLabel;
        private System.Windows.Forms.Label chimeDFileLabel;
        private System.Windows.Forms.Button chooseDButton;
        private System.Windows.Forms.Button defaultDButton;
    }
}
