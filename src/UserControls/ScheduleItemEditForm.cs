/*
 * Edits one schedule in a modal dialog. The constructor clones the given item and builds the
 * controls. It collects the weekday and month check boxes into arrays that line up with the static
 * value and key tables. Then it sets localized texts, loads the clone's values and enables only
 * the controls that fit the chosen options. Each radio button's CheckedChanged runs
 * UpdateEnabledControls again. OK checks that the chosen frequency has at least one day or month,
 * writes every control back into the clone and its ScheduleCfg, and closes with DialogResult.OK;
 * Cancel or Escape closes with DialogResult.Cancel.
 */
using ObdeNix.Common.Internationalization;
using ObdeNix.TTS.Interface.CustomControls;
using ObdeNix.TTS.Interface.Settings;
using System;
using System.Windows.Forms;

namespace ObdeNix.TTS.Interface.UserControls
{
    /// <summary>
    /// Adds or edits one schedule. The dialog works on a clone of the item it is given and hands
    /// it back through ScheduleItem when closed with OK; Id and NextSpeakTime are kept.
    /// </summary>
    public class ScheduleItemEditForm : Form
    {
        /// <summary>
        /// The working clone, whose ScheduleCfg object okButton_Click changes in place.
        /// </summary>
        private ScheduleItem _scheduleItem;
        /// <summary>
        /// Index i of this array pairs with WeekdayValues[i] and WeekdayKeys[i]; the three must
        /// keep the same order and length (7), or boxes get the wrong bit or label.
        /// </summary>
        private CheckBox[] _weekdayCheckBoxes;
        private CheckBox[] _monthCheckBoxes;

        /// <summary>
        /// The bit of each weekday check box, in the order Monday..Sunday.
        /// </summary>
        private static readonly FrequencyWeeklyEnum[] WeekdayValues =
        {
            FrequencyWeeklyEnum.Monday, FrequencyWeeklyEnum.Tuesday, FrequencyWeeklyEnum.Wednesday, FrequencyWeeklyEnum.Thursday,
            FrequencyWeeklyEnum.Friday, FrequencyWeeklyEnum.Saturday, FrequencyWeeklyEnum.Sunday
        };
        /// <summary>
        /// StringResources keys for the weekday box texts, in the same Monday..Sunday order.
        /// </summary>
        private static readonly string[] WeekdayKeys = { "MONDAY", "TUESDAY", "WEDNESDAY", "THURSDAY", "FRIDAY", "SATURDAY", "SUNDAY" };

        /// <summary>
        /// The bit of each month check box, in the order January..December.
        /// </summary>
        private static readonly FrequencyMonthlyEnum[] MonthValues =
        {
            FrequencyMonthlyEnum.January, FrequencyMonthlyEnum.February, FrequencyMonthlyEnum.March, FrequencyMonthlyEnum.April,
            FrequencyMonthlyEnum.May, FrequencyMonthlyEnum.June, FrequencyMonthlyEnum.July, FrequencyMonthlyEnum.August,
            FrequencyMonthlyEnum.September, FrequencyMonthlyEnum.October, FrequencyMonthlyEnum.November, FrequencyMonthlyEnum.December
        };
        /// <summary>
        /// StringResources keys for the month box texts, in the same January..December order as
        /// MonthValues; there are 12 entries, matching _monthCheckBoxes.
        /// </summary>
        private static readonly string[] MonthKeys =
        {
            "JANUARY", "FEBRUARY", "MARCH", "APRIL", "MAY", "JUNE",
            "JULY", "AUGUST", "SEPTEMBER", "OCTOBER", "NOVEMBER", "DECEMBER"
        };

        /// <summary>
        /// The edited item, valid once the dialog has closed with OK.
        /// </summary>
        public ScheduleItem ScheduleItem
        {
            // The values are written to the clone only on a successful OK, so after a cancel this
            // returns the clone as it was copied.
            get { return _scheduleItem; }
        }

        public ScheduleItemEditForm(ScheduleItem scheduleItem, bool isNew)
        {
            // The clone is taken before any control exists; a null scheduleItem throws
            // NullReferenceException here.
            _scheduleItem = scheduleItem.Clone();
            InitializeComponent();
            // Built after InitializeComponent, since the check box fields are null until it runs.
            _weekdayCheckBoxes = new CheckBox[]
            {
                mondayCheckBox, tuesdayCheckBox, wednesdayCheckBox, thursdayCheckBox,
                fridayCheckBox, saturdayCheckBox, sundayCheckBox
            };
            _monthCheckBoxes = new CheckBox[]
            {
                januaryCheckBox, februaryCheckBox, marchCheckBox, aprilCheckBox, mayCheckBox, juneCheckBox,
                julyCheckBox, augustCheckBox, septemberCheckBox, octoberCheckBox, novemberCheckBox, decemberCheckBox
            };
            // Order matters: SetTexts uses the arrays, and UpdateEnabledControls reads the radio
            // states set by SetControlValues.
            SetTexts(isNew);
            SetControlValues();
            // Still needed after SetControlValues: a radio button whose Checked stays false raises
            // no CheckedChanged, so the handler alone may not cover every control.
            UpdateEnabledControls();
        }

        private void SetTexts(bool isNew)
        {
            // The window caption depends on whether a new item is being added or an existing one
            // edited.
            Text = StringResources.Find(isNew ? "SCHEDULE_ADD_TITLE" : "SCHEDULE_EDIT_TITLE");
            titleLabel.Text = StringResources.Find("SCHEDULE_TITLE");
            speakTextLabel.Text = StringResources.Find("SPEAK_CONTENT");
            firstSoundLabel.Text = StringResources.Find("SCHEDULE_FIRST_SOUND");
            // Only the first item, meaning no sound, is localized; the others keep their designer
            // texts. Replacing Items[0] keeps every index in place, which matters because the
            // index itself is stored.
            firstSoundComboBox.Items[0] = StringResources.Find("SCHEDULE_SOUND_NONE");
            isEnableCheckBox.Text = StringResources.Find("SCHEDULE_ENABLE");
            occursGroupBox.Text = StringResources.Find("SCHEDULE_OCCURS");
            onceRadioButton.Text = StringResources.Find("SCHEDULE_OC_ONCE");
            everyRadioButton.Text = StringResources.Find("SCHEDULE_OC_EVERY");
            minutesLabel.Text = StringResources.Find("SCHEDULE_MINUTES");
            fromLabel.Text = StringResources.Find("SCHEDULE_FROM");
            toLabel.Text = StringResources.Find("SCHEDULE_TO");
            frequencyGroupBox.Text = StringResources.Find("SCHEDULE_FREQUENCY");
            dailyRadioButton.Text = StringResources.Find("SCHEDULE_DAILY");
            everyDayLabel.Text = StringResources.Find("SCHEDULE_EVERY");
            daysLabel.Text = StringResources.Find("SCHEDULE_DAYS");
            weeklyRadioButton.Text = StringResources.Find("SCHEDULE_WEEKLY");
            monthlyRadioButton.Text = StringResources.Find("SCHEDULE_MONTHLY");
            for (int i = 0; i < _weekdayCheckBoxes.Length; i++)
            {
                _weekdayCheckBoxes[i].Text = StringResources.Find(WeekdayKeys[i]);
            }
            for (int i = 0; i < _monthCheckBoxes.Length; i++)
            {
                _monthCheckBoxes[i].Text = StringResources.Find(MonthKeys[i]);
            }
            okButton.Text = StringResources.Find("SAVE");
            cancelButton.Text = StringResources.Find("CANCEL_SPEAK");
        }

        private void SetControlValues()
        {
            ScheduleConfig cfg = _scheduleItem.ScheduleCfg;
            titleTextBox.Text = _scheduleItem.Title ?? string.Empty;
            speakTextTextBox.Text = _scheduleItem.SpeakText ?? string.Empty;
            // FirstSound is the combo index, and 1 to 4 select the four sound items. Any other
            // stored value, for example 7 or -1, shows as item 0 and is saved back as 0 on OK.
            firstSoundComboBox.SelectedIndex = (_scheduleItem.FirstSound >= 1 && _scheduleItem.FirstSound <= 4) ? _scheduleItem.FirstSound : 0;
            isEnableCheckBox.Checked = cfg.IsEnable;

            // Oc 0 means once at OcTime; any nonzero value means repeat every OcMinute minutes
            // between StartTime and EndTime. OK writes back only 0 or 1.
            onceRadioButton.Checked = (cfg.Oc == 0);
            everyRadioButton.Checked = (cfg.Oc != 0);
            // Only the time of day counts, so the pickers show it on today's date.
            ocTimePicker.Value = DateTime.Today.Add(cfg.OcTime.TimeOfDay);
            startTimePicker.Value = DateTime.Today.Add(cfg.StartTime.TimeOfDay);
            endTimePicker.Value = DateTime.Today.Add(cfg.EndTime.TimeOfDay);
            // The box allows 1 to 1440 minutes; a stored 0 shows as 1, and 2000 shows as 1440.
            ocMinuteNumericUpDown.Value = Clamp(cfg.OcMinute, ocMinuteNumericUpDown);

            // Any FrequencyType that is neither weekly nor monthly, including an unknown value,
            // shows as daily and is saved as FREQUENCY_TYPE_DAILY on OK.
            dailyRadioButton.Checked = (cfg.FrequencyType != ScheduleConfig.FREQUENCY_TYPE_WEEKLY && cfg.FrequencyType != ScheduleConfig.FREQUENCY_TYPE_MONTHLY);
            weeklyRadioButton.Checked = (cfg.FrequencyType == ScheduleConfig.FREQUENCY_TYPE_WEEKLY);
            monthlyRadioButton.Checked = (cfg.FrequencyType == ScheduleConfig.FREQUENCY_TYPE_MONTHLY);
            // The box allows 1 to 365 days between readings.
            everyDayNumericUpDown.Value = Clamp(cfg.EveryDay, everyDayNumericUpDown);
            for (int i = 0; i < _weekdayCheckBoxes.Length; i++)
            {
                // Each box is checked when its bit is set in the stored mask, so a mask holding
                // the Monday and Friday bits checks just those two boxes.
                _weekdayCheckBoxes[i].Checked = (cfg.FrequencyWeekly & (int)WeekdayValues[i]) != 0;
            }
            for (int i = 0; i < _monthCheckBoxes.Length; i++)
            {
                _monthCheckBoxes[i].Checked = (cfg.FrequencyMonthly & (int)MonthValues[i]) != 0;
            }
        }

        /// <summary>
        /// A stored value outside the box's range (an old file, say) is shown at the nearest end.
        /// </summary>
        private decimal Clamp(int value, NumericUpDown numericUpDown)
        {
            // The int is widened to decimal for the comparison, and NumericUpDown.Value throws
            // outside Minimum..Maximum, which this avoids.
            return Math.Min(Math.Max(value, numericUpDown.Minimum), numericUpDown.Maximum);
        }

        /// <summary>
        /// Only the controls of the chosen time and frequency can be changed.
        /// </summary>
        private void UpdateEnabledControls()
        {
            // The time picker for a single reading and the interval controls for repeated readings
            // exclude each other, because the two radio buttons share a group box.
            ocTimePicker.Enabled = onceRadioButton.Checked;
            ocMinuteNumericUpDown.Enabled = everyRadioButton.Checked;
            startTimePicker.Enabled = everyRadioButton.Checked;
            endTimePicker.Enabled = everyRadioButton.Checked;
            // Only one of the three frequency radio buttons in frequencyGroupBox can be checked,
            // so only one set of controls is enabled at a time.
            everyDayNumericUpDown.Enabled = dailyRadioButton.Checked;
            foreach (CheckBox checkBox in _weekdayCheckBoxes)
            {
                checkBox.Enabled = weeklyRadioButton.Checked;
            }
            foreach (CheckBox checkBox in _monthCheckBoxes)
            {
                checkBox.Enabled = monthlyRadioButton.Checked;
            }
        }

        /// <summary>
        /// ORs together the bits of the checked boxes, read whether or not they are enabled; with
        /// none checked it returns 0.
        /// </summary>
        private int GetFrequencyWeekly()
        {
            int value = 0;
            for (int i = 0; i < _weekdayCheckBoxes.Length; i++)
            {
                if (_weekdayCheckBoxes[i].Checked)
                {
                    value |= (int)WeekdayValues[i];
                }
            }
            return value;
        }

        private int GetFrequencyMonthly()
        {
            int value = 0;
            for (int i = 0; i < _monthCheckBoxes.Length; i++)
            {
                if (_monthCheckBoxes[i].Checked)
                {
                    value |= (int)MonthValues[i];
                }
            }
            return value;
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledControls();
        }

        /// <summary>
        /// A weekly item with no weekday, or a monthly one with no month, would never be due (the
        /// scheduler would search forever), so it is refused and the dialog stays open.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Both masks are built whatever frequency is chosen; the one not chosen is used only
            // by the non-zero checks below.
            int frequencyWeekly = GetFrequencyWeekly();
            int frequencyMonthly = GetFrequencyMonthly();
            if (weeklyRadioButton.Checked && frequencyWeekly == 0)
            {
                CustomMessageBox.Warning(StringResources.Find("SCHEDULE_NO_WEEKDAY"), StringResources.Find("WARNING"));
                return;
            }
            if (monthlyRadioButton.Checked && frequencyMonthly == 0)
            {
                CustomMessageBox.Warning(StringResources.Find("SCHEDULE_NO_MONTH"), StringResources.Find("WARNING"));
                return;
            }

            _scheduleItem.Title = titleTextBox.Text.Trim();
            _scheduleItem.SpeakText = speakTextTextBox.Text.Trim();
            // A SelectedIndex of -1, meaning nothing is selected, is stored as 0, the no-sound
            // item.
            _scheduleItem.FirstSound = firstSoundComboBox.SelectedIndex < 0 ? 0 : firstSoundComboBox.SelectedIndex;

            ScheduleConfig cfg = _scheduleItem.ScheduleCfg;
            cfg.IsEnable = isEnableCheckBox.Checked;
            cfg.Oc = onceRadioButton.Checked ? 0 : 1;
            // The picker values carry today's date; only their time of day is used when the item
            // is loaded again.
            cfg.OcTime = ocTimePicker.Value;
            cfg.OcMinute = (int)ocMinuteNumericUpDown.Value;
            cfg.StartTime = startTimePicker.Value;
            cfg.EndTime = endTimePicker.Value;
            if (weeklyRadioButton.Checked)
            {
                cfg.FrequencyType = ScheduleConfig.FREQUENCY_TYPE_WEEKLY;
            }
            else if (monthlyRadioButton.Checked)
            {
                cfg.FrequencyType = ScheduleConfig.FREQUENCY_TYPE_MONTHLY;
            }
            else
            {
                cfg.FrequencyType = ScheduleConfig.FREQUENCY_TYPE_DAILY;
            }
            // Written whatever frequency is chosen, so the interval typed in the box is kept even
            // for weekly and monthly items.
            cfg.EveryDay = (int)everyDayNumericUpDown.Value;
            // An empty set can only come from the boxes of a frequency not chosen, which are
            // disabled; the stored value is then kept as it is.
            if (frequencyWeekly != 0)
            {
                cfg.FrequencyWeekly = frequencyWeekly;
            }
            if (frequencyMonthly != 0)
            {
                cfg.FrequencyMonthly = frequencyMonthly;
            }

            // Setting DialogResult closes the modal dialog; the early returns above leave it open
            // because okButton has no DialogResult of its own.
            DialogResult = DialogResult.OK;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container only on an explicit Dispose call; the base call
        /// handles the form's controls.
        /// </summary>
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
            this.titleLabel = new System.Windows.Forms.Label();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.speakTextLabel = new System.Windows.Forms.Label();
            this.speakTextTextBox = new System.Windows.Forms.TextBox();
            this.firstSoundLabel = new System.Windows.Forms.Label();
            this.firstSoundComboBox = new System.Windows.Forms.ComboBox();
            this.isEnableCheckBox = new System.Windows.Forms.CheckBox();
            this.occursGroupBox = new System.Windows.Forms.GroupBox();
            this.onceRadioButton = new System.Windows.Forms.RadioButton();
            this.ocTimePicker = new System.Windows.Forms.DateTimePicker();
            this.everyRadioButton = new System.Windows.Forms.RadioButton();
            this.ocMinuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.minutesLabel = new System.Windows.Forms.Label();
            this.fromLabel = new System.Windows.Forms.Label();
            this.startTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toLabel = new System.Windows.Forms.Label();
            this.endTimePicker = new System.Windows.Forms.DateTimePicker();
            this.frequencyGroupBox = new System.Windows.Forms.GroupBox();
            this.dailyRadioButton = new System.Windows.Forms.RadioButton();
            this.everyDayLabel = new System.Windows.Forms.Label();
            this.everyDayNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.daysLabel = new System.Windows.Forms.Label();
            this.weeklyRadioButton = new System.Windows.Forms.RadioButton();
            this.mondayCheckBox = new System.Windows.Forms.CheckBox();
            this.tuesdayCheckBox = new System.Windows.Forms.CheckBox();
            this.wednesdayCheckBox = new System.Windows.Forms.CheckBox();
            this.thursdayCheckBox = new System.Windows.Forms.CheckBox();
            this.fridayCheckBox = new System.Windows.Forms.CheckBox();
            this.saturdayCheckBox = new System.Windows.Forms.CheckBox();
            this.sundayCheckBox = new System.Windows.Forms.CheckBox();
            this.monthlyRadioButton = new System.Windows.Forms.RadioButton();
            this.januaryCheckBox = new System.Windows.Forms.CheckBox();
            this.februaryCheckBox = new System.Windows.Forms.CheckBox();
            this.marchCheckBox = new System.Windows.Forms.CheckBox();
            this.aprilCheckBox = new System.Windows.Forms.CheckBox();
            this.mayCheckBox = new System.Windows.Forms.CheckBox();
            this.juneCheckBox = new System.Windows.Forms.CheckBox();
            this.julyCheckBox = new System.Windows.Forms.CheckBox();
            this.augustCheckBox = new System.Windows.Forms.CheckBox();
            this.septemberCheckBox = new System.Windows.Forms.CheckBox();
            this.octoberCheckBox = new System.Windows.Forms.CheckBox();
            this.novemberCheckBox = new System.Windows.Forms.CheckBox();
            this.decemberCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.occursGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ocMinuteNumericUpDown)).BeginInit();
            this.frequencyGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.everyDayNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Location = new System.Drawing.Point(20, 20);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(130, 22);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Tiêu đề";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // titleTextBox
            // 
            this.titleTextBox.Location = new System.Drawing.Point(160, 20);
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.Size = new System.Drawing.Size(520, 22);
            this.titleTextBox.TabIndex = 1;
            // 
            // speakTextLabel
            // 
            this.speakTextLabel.Location = new System.Drawing.Point(20, 54);
            this.speakTextLabel.Name = "speakTextLabel";
            this.speakTextLabel.Size = new System.Drawing.Size(130, 22);
            this.speakTextLabel.TabIndex = 2;
            this.speakTextLabel.Text = "Nội dung đọc";
            this.speakTextLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // speakTextTextBox
            // 
            this.speakTextTextBox.AcceptsReturn = true;
            this.speakTextTextBox.Location = new System.Drawing.Point(160, 54);
            this.speakTextTextBox.Multiline = true;
            this.speakTextTextBox.Name = "speakTextTextBox";
            this.speakTextTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.speakTextTextBox.Size = new System.Drawing.Size(520, 90);
            this.speakTextTextBox.TabIndex = 3;
            // 
            // firstSoundLabel
            // 
            this.firstSoundLabel.Location = new System.Drawing.Point(20, 158);
            this.firstSoundLabel.Name = "firstSoundLabel";
            this.firstSoundLabel.Size = new System.Drawing.Size(130, 22);
            this.firstSoundLabel.TabIndex = 4;
            this.firstSoundLabel.Text = "Âm báo";
            this.firstSoundLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // firstSoundComboBox
            // 
            this.firstSoundComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.firstSoundComboBox.FormattingEnabled = true;
            this.firstSoundComboBox.Items.AddRange(new object[] {
            "Không",
            "A",
            "B",
            "C",
            "D"});
            this.firstSoundComboBox.Location = new System.Drawing.Point(160, 157);
            this.firstSoundComboBox.Name = "firstSoundComboBox";
            this.firstSoundComboBox.Size = new System.Drawing.Size(120, 24);
            this.firstSoundComboBox.TabIndex = 5;
            // 
            // isEnableCheckBox
            // 
            this.isEnableCheckBox.Location = new System.Drawing.Point(320, 158);
            this.isEnableCheckBox.Name = "isEnableCheckBox";
            this.isEnableCheckBox.Size = new System.Drawing.Size(200, 22);
            this.isEnableCheckBox.TabIndex = 6;
            this.isEnableCheckBox.Text = "Bật";
            this.isEnableCheckBox.UseVisualStyleBackColor = true;
            // 
            // occursGroupBox
            // 
            this.occursGroupBox.Controls.Add(this.onceRadioButton);
            this.occursGroupBox.Controls.Add(this.ocTimePicker);
            this.occursGroupBox.Controls.Add(this.everyRadioButton);
            this.occursGroupBox.Controls.Add(this.ocMinuteNumericUpDown);
            this.occursGroupBox.Controls.Add(this.minutesLabel);
            this.occursGroupBox.Controls.Add(this.fromLabel);
            this.occursGroupBox.Controls.Add(this.startTimePicker);
            this.occursGroupBox.Controls.Add(this.toLabel);
            this.occursGroupBox.Controls.Add(this.endTimePicker);
            this.occursGroupBox.Location = new System.Drawing.Point(20, 194);
            this.occursGroupBox.Name = "occursGroupBox";
            this.occursGroupBox.Size = new System.Drawing.Size(660, 108);
            this.occursGroupBox.TabIndex = 7;
            this.occursGroupBox.TabStop = false;
            this.occursGroupBox.Text = "Thời điểm đọc";
            // 
            // onceRadioButton
            // 
            this.onceRadioButton.Location = new System.Drawing.Point(16, 30);
            this.onceRadioButton.Name = "onceRadioButton";
            this.onceRadioButton.Size = new System.Drawing.Size(130, 22);
            this.onceRadioButton.TabIndex = 8;
            this.onceRadioButton.TabStop = true;
            this.onceRadioButton.Text = "Một lần lúc";
            this.onceRadioButton.UseVisualStyleBackColor = true;
            this.onceRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // ocTimePicker
            // 
            this.ocTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.ocTimePicker.Location = new System.Drawing.Point(150, 30);
            this.ocTimePicker.Name = "ocTimePicker";
            this.ocTimePicker.ShowUpDown = true;
            this.ocTimePicker.Size = new System.Drawing.Size(120, 22);
            this.ocTimePicker.TabIndex = 9;
            // 
            // everyRadioButton
            // 
            this.everyRadioButton.Location = new System.Drawing.Point(16, 68);
            this.everyRadioButton.Name = "everyRadioButton";
            this.everyRadioButton.Size = new System.Drawing.Size(130, 22);
            this.everyRadioButton.TabIndex = 10;
            this.everyRadioButton.TabStop = true;
            this.everyRadioButton.Text = "Mỗi";
            this.everyRadioButton.UseVisualStyleBackColor = true;
            this.everyRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // ocMinuteNumericUpDown
            // 
            this.ocMinuteNumericUpDown.Location = new System.Drawing.Point(150, 68);
            this.ocMinuteNumericUpDown.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.ocMinuteNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ocMinuteNumericUpDown.Name = "ocMinuteNumericUpDown";
            this.ocMinuteNumericUpDown.Size = new System.Drawing.Size(70, 22);
            this.ocMinuteNumericUpDown.TabIndex = 11;
            this.ocMinuteNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // minutesLabel
            // 
            this.minutesLabel.Location = new System.Drawing.Point(226, 68);
            this.minutesLabel.Name = "minutesLabel";
            this.minutesLabel.Size = new System.Drawing.Size(70, 22);
            this.minutesLabel.TabIndex = 12;
            this.minutesLabel.Text = "phút";
            this.minutesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fromLabel
            // 
            this.fromLabel.Location = new System.Drawing.Point(296, 68);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Size = new System.Drawing.Size(50, 22);
            this.fromLabel.TabIndex = 13;
            this.fromLabel.Text = "từ";
            this.fromLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // startTimePicker
            // 
            this.startTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.startTimePicker.Location = new System.Drawing.Point(350, 68);
            this.startTimePicker.Name = "startTimePicker";
            this.startTimePicker.ShowUpDown = true;
            this.startTimePicker.Size = new System.Drawing.Size(120, 22);
            this.startTimePicker.TabIndex = 14;
            // 
            // toLabel
            // 
            this.toLabel.Location = new System.Drawing.Point(474, 68);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new System.Drawing.Size(50, 22);
            this.toLabel.TabIndex = 15;
            this.toLabel.Text = "đến";
            this.toLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // endTimePicker
            // 
            this.endTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.endTimePicker.Location = new System.Drawing.Point(528, 68);
            this.endTimePicker.Name = "endTimePicker";
            this.endTimePicker.ShowUpDown = true;
            this.endTimePicker.Size = new System.Drawing.Size(120, 22);
            this.endTimePicker.TabIndex = 16;
            // 
            // frequencyGroupBox
            // 
            this.frequencyGroupBox.Controls.Add(this.dailyRadioButton);
            this.frequencyGroupBox.Controls.Add(this.everyDayLabel);
            this.frequencyGroupBox.Controls.Add(this.everyDayNumericUpDown);
            this.frequencyGroupBox.Controls.Add(this.daysLabel);
            this.frequencyGroupBox.Controls.Add(this.weeklyRadioButton);
            this.frequencyGroupBox.Controls.Add(this.mondayCheckBox);
            this.frequencyGroupBox.Controls.Add(this.tuesdayCheckBox);
            this.frequencyGroupBox.Controls.Add(this.wednesdayCheckBox);
            this.frequencyGroupBox.Controls.Add(this.thursdayCheckBox);
            this.frequencyGroupBox.Controls.Add(this.fridayCheckBox);
            this.frequencyGroupBox.Controls.Add(this.saturdayCheckBox);
            this.frequencyGroupBox.Controls.Add(this.sundayCheckBox);
            this.frequencyGroupBox.Controls.Add(this.monthlyRadioButton);
            this.frequencyGroupBox.Controls.Add(this.januaryCheckBox);
            this.frequencyGroupBox.Controls.Add(this.februaryCheckBox);
            this.frequencyGroupBox.Controls.Add(this.marchCheckBox);
            this.frequencyGroupBox.Controls.Add(this.aprilCheckBox);
            this.frequencyGroupBox.Controls.Add(this.mayCheckBox);
            this.frequencyGroupBox.Controls.Add(this.juneCheckBox);
            this.frequencyGroupBox.Controls.Add(this.julyCheckBox);
            this.frequencyGroupBox.Controls.Add(this.augustCheckBox);
            this.frequencyGroupBox.Controls.Add(this.septemberCheckBox);
            this.frequencyGroupBox.Controls.Add(this.octoberCheckBox);
            this.frequencyGroupBox.Controls.Add(this.novemberCheckBox);
            this.frequencyGroupBox.Controls.Add(this.decemberCheckBox);
            this.frequencyGroupBox.Location = new System.Drawing.Point(20, 314);
            this.frequencyGroupBox.Name = "frequencyGroupBox";
            this.frequencyGroupBox.Size = new System.Drawing.Size(660, 236);
            this.frequencyGroupBox.TabIndex = 17;
            this.frequencyGroupBox.TabStop = false;
            this.frequencyGroupBox.Text = "Tần suất";
            // 
            // dailyRadioButton
            // 
            this.dailyRadioButton.Location = new System.Drawing.Point(16, 30);
            this.dailyRadioButton.Name = "dailyRadioButton";
            this.dailyRadioButton.Size = new System.Drawing.Size(130, 22);
            this.dailyRadioButton.TabIndex = 18;
            this.dailyRadioButton.TabStop = true;
            this.dailyRadioButton.Text = "Hằng ngày";
            this.dailyRadioButton.UseVisualStyleBackColor = true;
            this.dailyRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // everyDayLabel
            // 
            this.everyDayLabel.Location = new System.Drawing.Point(150, 30);
            this.everyDayLabel.Name = "everyDayLabel";
            this.everyDayLabel.Size = new System.Drawing.Size(60, 22);
            this.everyDayLabel.TabIndex = 19;
            this.everyDayLabel.Text = "Mỗi";
            this.everyDayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // everyDayNumericUpDown
            // 
            this.everyDayNumericUpDown.Location = new System.Drawing.Point(214, 30);
            this.everyDayNumericUpDown.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.everyDayNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.everyDayNumericUpDown.Name = "everyDayNumericUpDown";
            this.everyDayNumericUpDown.Size = new System.Drawing.Size(70, 22);
            this.everyDayNumericUpDown.TabIndex = 20;
            this.everyDayNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // daysLabel
            // 
            this.daysLabel.Location = new System.Drawing.Point(290, 30);
            this.daysLabel.Name = "daysLabel";
            this.daysLabel.Size = new System.Drawing.Size(80, 22);
            this.daysLabel.TabIndex = 21;
            this.daysLabel.Text = "ngày";
            this.daysLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // weeklyRadioButton
            // 
            this.weeklyRadioButton.Location = new System.Drawing.Point(16, 68);
            this.weeklyRadioButton.Name = "weeklyRadioButton";
            this.weeklyRadioButton.Size = new System.Drawing.Size(130, 22);
            this.weeklyRadioButton.TabIndex = 22;
            this.weeklyRadioButton.TabStop = true;
            this.weeklyRadioButton.Text = "Hằng tuần";
            this.weeklyRadioButton.UseVisualStyleBackColor = true;
            this.weeklyRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // mondayCheckBox
            // 
            this.mondayCheckBox.Location = new System.Drawing.Point(150, 68);
            this.mondayCheckBox.Name = "mondayCheckBox";
            this.mondayCheckBox.Size = new System.Drawing.Size(120, 22);
            this.mondayCheckBox.TabIndex = 23;
            this.mondayCheckBox.Text = "Thứ Hai";
            this.mondayCheckBox.UseVisualStyleBackColor = true;
            // 
            // tuesdayCheckBox
            // 
            this.tuesdayCheckBox.Location = new System.Drawing.Point(275, 68);
            this.tuesdayCheckBox.Name = "tuesdayCheckBox";
            this.tuesdayCheckBox.Size = new System.Drawing.Size(120, 22);
            this.tuesdayCheckBox.TabIndex = 24;
            this.tuesdayCheckBox.Text = "Thứ Ba";
            this.tuesdayCheckBox.UseVisualStyleBackColor = true;
            // 
            // wednesdayCheckBox
            // 
            this.wednesdayCheckBox.Location = new System.Drawing.Point(400, 68);
            this.wednesdayCheckBox.Name = "wednesdayCheckBox";
            this.wednesdayCheckBox.Size = new System.Drawing.Size(120, 22);
            this.wednesdayCheckBox.TabIndex = 25;
            this.wednesdayCheckBox.Text = "Thứ Tư";
            this.wednesdayCheckBox.UseVisualStyleBackColor = true;
            // 
            // thursdayCheckBox
            // 
            this.thursdayCheckBox.Location = new System.Drawing.Point(525, 68);
            this.thursdayCheckBox.Name = "thursdayCheckBox";
            this.thursdayCheckBox.Size = new System.Drawing.Size(120, 22);
            this.thursdayCheckBox.TabIndex = 26;
            this.thursdayCheckBox.Text = "Thứ Năm";
            this.thursdayCheckBox.UseVisualStyleBackColor = true;
            // 
            // fridayCheckBox
            // 
            this.fridayCheckBox.Location = new System.Drawing.Point(150, 96);
            this.fridayCheckBox.Name = "fridayCheckBox";
            this.fridayCheckBox.Size = new System.Drawing.Size(120, 22);
            this.fridayCheckBox.TabIndex = 27;
            this.fridayCheckBox.Text = "Thứ Sáu";
            this.fridayCheckBox.UseVisualStyleBackColor = true;
            // 
            // saturdayCheckBox
            // 
            this.saturdayCheckBox.Location = new System.Drawing.Point(275, 96);
            this.saturdayCheckBox.Name = "saturdayCheckBox";
            this.saturdayCheckBox.Size = new System.Drawing.Size(120, 22);
            this.saturdayCheckBox.TabIndex = 28;
            this.saturdayCheckBox.Text = "Thứ Bảy";
            this.saturdayCheckBox.UseVisualStyleBackColor = true;
            // 
            // sundayCheckBox
            // 
            this.sundayCheckBox.Location = new System.Drawing.Point(400, 96);
            this.sundayCheckBox.Name = "sundayCheckBox";
            this.sundayCheckBox.Size = new System.Drawing.Size(120, 22);
            this.sundayCheckBox.TabIndex = 29;
            this.sundayCheckBox.Text = "Chủ Nhật";
            this.sundayCheckBox.UseVisualStyleBackColor = true;
            // 
            // monthlyRadioButton
            // 
            this.monthlyRadioButton.Location = new System.Drawing.Point(16, 136);
            this.monthlyRadioButton.Name = "monthlyRadioButton";
            this.monthlyRadioButton.Size = new System.Drawing.Size(130, 22);
            this.monthlyRadioButton.TabIndex = 30;
            this.monthlyRadioButton.TabStop = true;
            this.monthlyRadioButton.Text = "Hằng tháng";
            this.monthlyRadioButton.UseVisualStyleBackColor = true;
            this.monthlyRadioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // januaryCheckBox
            // 
            this.januaryCheckBox.Location = new System.Drawing.Point(150, 136);
            this.januaryCheckBox.Name = "januaryCheckBox";
            this.januaryCheckBox.Size = new System.Drawing.Size(120, 22);
            this.januaryCheckBox.TabIndex = 31;
            this.januaryCheckBox.Text = "Tháng 1";
            this.januaryCheckBox.UseVisualStyleBackColor = true;
            // 
            // februaryCheckBox
            // 
            this.februaryCheckBox.Location = new System.Drawing.Point(275, 136);
            this.februaryCheckBox.Name = "februaryCheckBox";
            this.februaryCheckBox.Size = new System.Drawing.Size(120, 22);
            this.februaryCheckBox.TabIndex = 32;
            this.februaryCheckBox.Text = "Tháng 2";
            this.februaryCheckBox.UseVisualStyleBackColor = true;
            // 
            // marchCheckBox
            // 
            this.marchCheckBox.Location = new System.Drawing.Point(400, 136);
            this.marchCheckBox.Name = "marchCheckBox";
            this.marchCheckBox.Size = new System.Drawing.Size(120, 22);
            this.marchCheckBox.TabIndex = 33;
            this.marchCheckBox.Text = "Tháng 3";
            this.marchCheckBox.UseVisualStyleBackColor = true;
            // 
            // aprilCheckBox
            // 
            this.aprilCheckBox.Location = new System.Drawing.Point(525, 136);
            this.aprilCheckBox.Name = "aprilCheckBox";
            this.aprilCheckBox.Size = new System.Drawing.Size(120, 22);
            this.aprilCheckBox.TabIndex = 34;
            this.aprilCheckBox.Text = "Tháng 4";
            this.aprilCheckBox.UseVisualStyleBackColor = true;
            // 
            // mayCheckBox
            // 
            this.mayCheckBox.Location = new System.Drawing.Point(150, 164);
            this.mayCheckBox.Name = "mayCheckBox";
            this.mayCheckBox.Size = new System.Drawing.Size(120, 22);
            this.mayCheckBox.TabIndex = 35;
            this.mayCheckBox.Text = "Tháng 5";
            this.mayCheckBox.UseVisualStyleBackColor = true;
            // 
            // juneCheckBox
            // 
            this.juneCheckBox.Location = new System.Drawing.Point(275, 164);
            this.juneCheckBox.Name = "juneCheckBox";
            this.juneCheckBox.Size = new System.Drawing.Size(120, 22);
            this.juneCheckBox.TabIndex = 36;
            this.juneCheckBox.Text = "Tháng 6";
            this.juneCheckBox.UseVisualStyleBackColor = true;
            // 
            // julyCheckBox
            // 
            this.julyCheckBox.Location = new System.Drawing.Point(400, 164);
            this.julyCheckBox.Name = "julyCheckBox";
            this.julyCheckBox.Size = new System.Drawing.Size(120, 22);
            this.julyCheckBox.TabIndex = 37;
            this.julyCheckBox.Text = "Tháng 7";
            this.julyCheckBox.UseVisualStyleBackColor = true;
            // 
            // augustCheckBox
            // 
            this.augustCheckBox.Location = new System.Drawing.Point(525, 164);
            this.augustCheckBox.Name = "augustCheckBox";
            this.augustCheckBox.Size = new System.Drawing.Size(120, 22);
            this.augustCheckBox.TabIndex = 38;
            this.augustCheckBox.Text = "Tháng 8";
            this.augustCheckBox.UseVisualStyleBackColor = true;
            // 
            // septemberCheckBox
            // 
            this.septemberCheckBox.Location = new System.Drawing.Point(150, 192);
            this.septemberCheckBox.Name = "septemberCheckBox";
            this.septemberCheckBox.Size = new System.Drawing.Size(120, 22);
            this.septemberCheckBox.TabIndex = 39;
            this.septemberCheckBox.Text = "Tháng 9";
            this.septemberCheckBox.UseVisualStyleBackColor = true;
            // 
            // octoberCheckBox
            // 
            this.octoberCheckBox.Location = new System.Drawing.Point(275, 192);
            this.octoberCheckBox.Name = "octoberCheckBox";
            this.octoberCheckBox.Size = new System.Drawing.Size(120, 22);
            this.octoberCheckBox.TabIndex = 40;
            this.octoberCheckBox.Text = "Tháng 10";
            this.octoberCheckBox.UseVisualStyleBackColor = true;
            // 
            // novemberCheckBox
            // 
            this.novemberCheckBox.Location = new System.Drawing.Point(400, 192);
            this.novemberCheckBox.Name = "novemberCheckBox";
            this.novemberCheckBox.Size = new System.Drawing.Size(120, 22);
            this.novemberCheckBox.TabIndex = 41;
            this.novemberCheckBox.Text = "Tháng 11";
            this.novemberCheckBox.UseVisualStyleBackColor = true;
            // 
            // decemberCheckBox
            // 
            this.decemberCheckBox.Location = new System.Drawing.Point(525, 192);
            this.decemberCheckBox.Name = "decemberCheckBox";
            this.decemberCheckBox.Size = new System.Drawing.Size(120, 22);
            this.decemberCheckBox.TabIndex = 42;
            this.decemberCheckBox.Text = "Tháng 12";
            this.decemberCheckBox.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(440, 566);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(110, 34);
            this.okButton.TabIndex = 43;
            this.okButton.Text = "Lưu";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(570, 566);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(110, 34);
            this.cancelButton.TabIndex = 44;
            this.cancelButton.Text = "Hủy";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ScheduleItemEditForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(700, 616);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.frequencyGroupBox);
            this.Controls.Add(this.occursGroupBox);
            this.Controls.Add(this.isEnableCheckBox);
            this.Controls.Add(this.firstSoundComboBox);
            this.Controls.Add(this.firstSoundLabel);
            this.Controls.Add(this.speakTextTextBox);
            this.Controls.Add(this.speakTextLabel);
            this.Controls.Add(this.titleTextBox);
            this.Controls.Add(this.titleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScheduleItemEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lịch đọc";
            this.occursGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ocMinuteNumericUpDown)).EndInit();
            this.frequencyGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.everyDayNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.TextBox titleTextBox;
        private System.Windows.Forms.Label speakTextLabel;
        private System.Windows.Forms.TextBox speakTextTextBox;
        private System.Windows.Forms.Label firstSoundLabel;
        /// <summary>
        /// Its SelectedIndex, 0 to 4, is the value stored in FirstSound.
        /// </summary>
        private System.Windows.Forms.ComboBox firstSoundComboBox;
        private System.Windows.Forms.CheckBox isEnableCheckBox;
        private System.Windows.Forms.GroupBox occursGroupBox;
        private System.Windows.Forms.RadioButton onceRadioButton;
        private System.Windows.Forms.DateTimePicker ocTimePicker;
        private System.Windows.Forms.RadioButton everyRadioButton;
        /// <summary>
        /// Range 1 to 1440 minutes, set in InitializeComponent; Clamp keeps loaded values inside
        /// it.
        /// </summary>
        private System.Windows.Forms.NumericUpDown ocMinuteNumericUpDown;
        private System.Windows.Forms.Label minutesLabel;
        private System.Windows.Forms.Label fromLabel;
        private System.Windows.Forms.DateTimePicker startTimePicker;
        private System.Windows.Forms.Label toLabel;
        private System.Windows.Forms.DateTimePicker endTimePicker;
        private System.Windows.Forms.GroupBox frequencyGroupBox;
        private System.Windows.Forms.RadioButton dailyRadioButton;
        private System.Windows.Forms.Label everyDayLabel;
        /// <summary>
        /// Range 1 to 365 days, set in InitializeComponent; Clamp keeps loaded values inside it.
        /// </summary>
        private System.Windows.Forms.NumericUpDown everyDayNumericUpDown;
        private System.Windows.Forms.Label daysLabel;
        private System.Windows.Forms.RadioButton weeklyRadioButton;
        private System.Windows.Forms.CheckBox mondayCheckBox;
        private System.Windows.Forms.CheckBox tuesdayCheckBox;
        private System.Windows.Forms.CheckBox wednesdayCheckBox;
        private System.Windows.Forms.CheckBox thursdayCheckBox;
        private System.Windows.Forms.CheckBox fridayCheckBox;
        private System.Windows.Forms.CheckBox saturdayCheckBox;
        private System.Windows.Forms.CheckBox sundayCheckBox;
        private System.Windows.Forms.RadioButton monthlyRadioButton;
        private System.Windows.Forms.CheckBox januaryCheckBox;
        private System.Windows.Forms.CheckBox februaryCheckBox;
        private System.Windows.Forms.CheckBox marchCheckBox;
        private System.Windows.Forms.CheckBox aprilCheckBox;
        private System.Windows.Forms.CheckBox mayCheckBox;
        private System.Windows.Forms.CheckBox juneCheckBox;
        private System.Windows.Forms.CheckBox julyCheckBox;
        private System.Windows.Forms.CheckBox augustCheckBox;
        private System.Windows.Forms.CheckBox septemberCheckBox;
        private System.Windows.Forms.CheckBox octoberCheckBox;
        private System.Windows.Forms.CheckBox novemberCheckBox;
        private System.Windows.Forms.CheckBox decemberCheckBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
