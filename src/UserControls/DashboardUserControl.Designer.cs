using ObdeNix.Common.Internationalization;
using ObdeNix.TTS.Interface.Base;
using ObdeNix.TTS.Interface.CustomControls;
using ObdeNix.TTS.Interface.Database;
using ObdeNix.TTS.Interface.Settings;
using ObdeNix.TTS.Interface.TTS;
using ObdeNix.TTS.Interface.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TTSService = ObdeNix.TTS.Interface.TTS.TTSService;

namespace ObdeNix.TTS.Interface.UserControls
{
    public partial class DashboardUserControl : UserControl, Interfaces.IInternationalizationItem
    {
        private static bool isTheFristOpen = true;
        private System.Timers.Timer _updateVoluetimer = new System.Timers.Timer(1000);

        #region interface

        public string IKey { get; set; }

        #endregion

        #region fields

        private DataGridView _dataGridView;
        private BindingList<TTSService.SpeakItem> _speakItems = new BindingList<TTSService.SpeakItem>();
        private int _totalItems;
        private int _currentPage;
        private string _lastSpeakContent = String.Empty;
        private TTSService.STATUS_ENUM _filterStatus = TTSService.STATUS_ENUM.NONE;

        private const int ITEM_ON_PAGE = 15;

        #endregion fields

        #region constructors

        public DashboardUserControl()
        {
            Dock = DockStyle.Fill;

            InitializeComponent();

            Load += DashboardUserControl_Load;
        }

        private void DashboardUserControl_Load(object sender, EventArgs e)
        {
            Load -= DashboardUserControl_Load;

            InitializeAll();

            if (isTheFristOpen)
            {
                isTheFristOpen = false;

                new Thread(() =>
                {
                    Thread.Sleep(2500);

                    if (AppSetting.Instance.GeneralSetting.UseSupervisor)
                    {
                        SupervisionManager.Instance.Run();
                    }
                }).Start();
            }
        }

        #endregion constructors

        #region methods

        #region method for languages

        public void UpdateWhenLanguageChanged()
        {
            for (int i = 0; i < _speakItems.Count; i++)
            {
                _speakItems[i].ResetResource();
                _speakItems.ResetItem(i);
            }

            if (_dataGridView != null)
            {
                _dataGridView.Columns[0].HeaderText = StringResources.Find("TIME");
                _dataGridView.Columns[1].HeaderText = StringResources.Find("SPEAK_CONTENT");
                _dataGridView.Columns[2].HeaderText = StringResources.Find("STATUS");
                _dataGridView.Columns[3].HeaderText = StringResources.Find("ACTION");
            }

            groupBox1.Text = StringResources.Find("STATISTICAL");
            label4.Text = StringResources.Find("TODAY");
            label5.Text = StringResources.Find("YESTERDAY");
            label6.Text = StringResources.Find("THIS_WEEK");
            label7.Text = StringResources.Find("THIS_MONTH");
            label22.Text = StringResources.Find("LAST_SEVEN_DAYS");
            label29.Text = StringResources.Find("NOW");

            groupBox2.Text = StringResources.Find("VOLUME");

            label1.Text = StringResources.Find("START_DATE");
            label2.Text = StringResources.Find("END_DATE");
            label8.Text = StringResources.Find("SPEAK_CONTENT");

            allStatusLabel.Text = StringResources.Find("ALL");
            speakingStatusLabel.Text = StringResources.Find("SPEAKING_FILTER");
            waitingStatusLabel.Text = StringResources.Find("WAITING_FILTER");
            cancelStatusLabel.Text = StringResources.Find("CANCEL_FILTER");
            doneStatusLabel.Text = StringResources.Find("DONE");
            errorStatusLabel.Text = StringResources.Find("ERROR_FITLER");
        }

        #endregion method for languages

        private void InitializeAll()
        {
            UpdateWhenLanguageChanged();

            InitializeDataGridView();

            SetControlsValue();

            UpdateFilterStatusSelected();

            AssignEventHandler();

            SearchSpeakItems();
        }

        private void InitializeDataGridView()
        {
            _dataGridView = new DataGridView();
            _dataGridView.BackgroundColor = Color.FromArgb(247, 252, 254);
            _dataGridView.AutoGenerateColumns = false;
            _dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            _dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            _dataGridView.RowHeadersVisible = false;
            _dataGridView.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            _dataGridView.DefaultCellStyle.Padding = new Padding(3);
            _dataGridView.EnableHeadersVisualStyles = false;
            _dataGridView.AllowUserToAddRows = false;
            _dataGridView.AllowUserToDeleteRows = false;
            _dataGridView.BorderStyle = BorderStyle.None;
            _dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _dataGridView.DataSource = _speakItems;
            _dataGridView.Dock = DockStyle.Fill;

            panel12.Controls.Add(_dataGridView);

            DataGridViewColumn timeItemColumn = new DataGridViewColumn()
            {
                HeaderText = StringResources.Find("TIME"),
                FillWeight = 65,
                DataPropertyName = "TimeFormat",
                CellTemplate = new DataGridViewTextBoxCell(),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
                ReadOnly = true
            };
            _dataGridView.Columns.Add(timeItemColumn);

            DataGridViewColumn speakContentColumn = new DataGridViewColumn()
            {
                HeaderText = StringResources.Find("SPEAK_CONTENT"),
                FillWeight = 300,
                DataPropertyName = "SpeakContent",
                CellTemplate = new DataGridViewTextBoxCell(),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet,
                ReadOnly = true
            };
            _dataGridView.Columns.Add(speakContentColumn);

            DataGridViewColumn statusColumn = new DataGridViewColumn()
            {
                HeaderText = StringResources.Find("STATUS"),
                FillWeight = 75,
                DataPropertyName = "Status",
                CellTemplate = new DataGridViewStatusCell(),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                ReadOnly = true
            };
            _dataGridView.Columns.Add(statusColumn);

            DataGridViewColumn actionColumn = new DataGridViewColumn()
            {
                HeaderText = StringResources.Find("ACTION"),
                FillWeight = 50,
                DataPropertyName = "Action",
                CellTemplate = new DataGridViewButtonCell(),
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                MinimumWidth = 80
            };
            actionColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _dataGridView.Columns.Add(actionColumn);
        }

        private void SetControlsValue()
        {
            volumeTrackBar.Value = AppSetting.Instance.TTSSetting.Volume;

            UpdateStatistical();

            UpdateQueueStatistical();
        }

        private void UpdateQueueStatistical()
        {
            flowLayoutPanel1.Controls.Clear();

            List<int> queueSizes = QueueStatisticalDatabase.Instance.GetLastSevenDay();
            foreach (var queueSize in queueSizes)
            {
                QueueStaticicalItem item = new QueueStaticicalItem();
                item.Margin = new Padding(0, 0, 15, 0);
                item.Width = (flowLayoutPanel1.Width / queueSizes.Count) - 15;
                item.Height = flowLayoutPanel1.Height - 3;
                flowLayoutPanel1.Controls.Add(item);

                item.UpdateNum(queueSize);
            }

            flowLayoutPanel1.Invalidate();
        }

        private void UpdateStatistical()
        {
            var values = StatisticalDatabase.Instance.GetSimple();

            toDayLabel.Text = values.Item1.ToString();
            yesterDayLabel.Text = values.Item2.ToString();
            thisWeekLabel.Text = values.Item3.ToString();
            thisMonthLabel.Text = values.Item4.ToString();
        }

        private void UpdateToDayStatistical()
        {
            toDayLabel.Text = (int.Parse(toDayLabel.Text) + 1).ToString();
            thisWeekLabel.Text = (int.Parse(thisWeekLabel.Text) + 1).ToString();
            thisMonthLabel.Text = (int.Parse(thisMonthLabel.Text) + 1).ToString();
        }

        private void AssignEventHandler()
        {
            volumeTrackBar.ValueChanged += VolumeTrackBar_ValueChanged;
            _updateVoluetimer.Elapsed += _updateVoluetimer_Elapsed;

            _dataGridView.CellContentClick += _dataGridView_CellContentClick;

            startDateTimePicker.ValueChanged += StartDateTimePicker_ValueChanged;
            endDateTimePicker.ValueChanged += StartDateTimePicker_ValueChanged;

            TTSService.SpeakItemUpdated += TTSService_SpeakItemUpdated;
            TTSService.QueueSizeUpdated += TTSService_QueueSizeUpdated;

            WorkerService.NewDayComing += WorkerService_NewDayComing;
        }

        private void SearchSpeakItems(bool resetPagnation = true)
        {
            _speakItems.Clear();

            DateTime fromTime = startDateTimePicker.Value.Date;
            DateTime toTime = endDateTimePicker.Value.Date;
            string tempSpeakContent = speakContentTextBox.Text.Trim().ToLower();
            bool hasSpeakContent = tempSpeakContent.Length > 0;
            _lastSpeakContent = tempSpeakContent;

            _totalItems = 0;

            if (resetPagnation)
            {
                _currentPage = 0;
            }

            var pageMin = _currentPage * ITEM_ON_PAGE;
            var pageMax = (_currentPage + 1) * ITEM_ON_PAGE;

            while (fromTime <= toTime)
            {
                List<TTSService.SpeakItem> speakItems = SpeakDatabase.Instance.GetSpeakItems(toTime);
                for (int i = speakItems.Count - 1; i >= 0; i--)
                {
                    var item = speakItems[i];
                    if (hasSpeakContent && !item.ContainsSpeakContent(tempSpeakContent))
                    {
                        continue;
                    }

                    if (_filterStatus != TTSService.STATUS_ENUM.NONE && item.Status != _filterStatus)
                    {
                        continue;
                    }

                    if (_totalItems >= pageMin && _totalItems < pageMax)
                    {
                        //add to databindinglist
                        _speakItems.Add(item);
                    }
                    _totalItems++;
                }
                toTime = toTime.AddDays(-1);
            }

            UpdatePagination();
            UpdateFilterStatusLabels();
        }

        private void UpdateFilterStatusLabels()
        {
            int speaking = 0, cancel = 0, waiting = 0, error = 0, done = 0;
            DateTime fromTime = startDateTimePicker.Value.Date;
            DateTime toTime = endDateTimePicker.Value.Date;
            while (fromTime <= toTime)
            {
                SpeakDatabase.Instance.CountStatus(fromTime, _lastSpeakContent,
                    ref speaking, ref cancel, ref waiting, ref error, ref done);
                fromTime = fromTime.AddDays(1);
            }

            speakingStatusLabel.Num = speaking;
            waitingStatusLabel.Num = waiting;
            doneStatusLabel.Num = done;
            errorStatusLabel.Num = error;
            cancelStatusLabel.Num = cancel;
            allStatusLabel.Num = speaking + waiting + done + error + cancel;
        }

        private void UpdateFilterStatusSelected()
        {
            speakingStatusLabel.IsSelected = _filterStatus == TTSService.STATUS_ENUM.SPEAKING;
            waitingStatusLabel.IsSelected = _filterStatus == TTSService.STATUS_ENUM.WAITING;
            doneStatusLabel.IsSelected = _filterStatus == TTSService.STATUS_ENUM.DONE;
            errorStatusLabel.IsSelected = _filterStatus == TTSService.STATUS_ENUM.ERROR;
            cancelStatusLabel.IsSelected = _filterStatus == TTSService.STATUS_ENUM.CANCEL;
            allStatusLabel.IsSelected = _filterStatus == TTSService.STATUS_ENUM.NONE;
        }

        private void UpdatePagination()
        {
            int maxPage = _totalItems / ITEM_ON_PAGE;
            if (_totalItems > 0 && _totalItems % ITEM_ON_PAGE == 0)
            {
                maxPage--;
            }
            label9.Text = $"{_currentPage + 1}/{maxPage + 1}";

            prevPageButton.Enabled = _currentPage > 0;
            nextPageButton.Enabled = _currentPage < maxPage;
        }

        private void ResetBusySpeakItem(string speakId)
        {
            Global.BeginInvokeSafe(this, () =>
            {
                TTSService.SpeakItem speakItem = _speakItems.FirstOrDefault((x) => x.Id == speakId);
                if (speakItem != null)
                {
                    speakItem.IsBusy = false;
                }

            }, 500);
        }

        private void HandleActionClick(TTSService.SpeakItem speakItem)
        {
            if (speakItem.IsBusy)
            {
                return;
            }

            speakItem.IsBusy = true;
            switch (speakItem.Status)
            {
                case TTSService.STATUS_ENUM.CANCEL:
                case TTSService.STATUS_ENUM.DONE:
                case TTSService.STATUS_ENUM.ERROR:
                    speakItem.Status = TTSService.STATUS_ENUM.WAITING;
                    TTSService_SpeakItemUpdated(null, speakItem);
                    TTSService.Speak(speakItem);
                    break;

                case TTSService.STATUS_ENUM.WAITING:
                    speakItem.Status = TTSService.STATUS_ENUM.CANCEL;
                    TTSService.UpdateSpeakItemStatus(speakItem);
                    int updateIndex = _speakItems.IndexOf(speakItem);
                    if (updateIndex != -1)
                    {
                        if (_filterStatus != TTSService.STATUS_ENUM.NONE && _filterStatus != speakItem.Status)
                        {
                            //remove
                            _speakItems.RemoveAt(updateIndex);
                        }
                        else
                        {
                            _speakItems.ResetItem(updateIndex);
                        }
                    }
                    SpeakDatabase.Instance.SaveSpeakItem(speakItem);
                    UpdateFilterStatusLabels();
                    break;
                case TTSService.STATUS_ENUM.SPEAKING:
                    TTSService.CancelSpeak();
                    break;
            }

            string speakId = speakItem.Id;
            new Thread(() =>
            {
                ResetBusySpeakItem(speakId);
            }).Start();
        }

        #region Event Handler

        private void StartDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            SearchSpeakItems();
        }

        private void _dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1 && e.ColumnIndex == 3)
            {
                var item = _dataGridView.Rows[e.RowIndex]?.DataBoundItem as TTSService.SpeakItem;
                if (item == null)
                {
                    return;
                }
                HandleActionClick(item);
            }
        }

        private void WorkerService_NewDayComing(object sender, EventArgs e)
        {
            Global.BeginInvokeSafe(this, () =>
            {
                endDateTimePicker.Value = DateTime.Now;
                UpdateStatistical();
                UpdateQueueStatistical();
            });
        }

        private void TTSService_SpeakItemUpdated(object sender, TTSService.SpeakItem e)
        {
            Global.BeginInvokeSafe(this, () =>
            {
                var saveItem = SpeakDatabase.Instance.FindSpeakItemById(e.Time, e.Id);
                if (saveItem == null)
                {
                    if (string.IsNullOrWhiteSpace(e.SpeakContent))
                    {
                        if (e.FirstSound != null)
                        {
                            e = e.CloneAll();
                            e.SetText($"Speak {Path.GetFileName(e.FirstSound)}");
                        }
                        else
                        {
                            return;
                        }
                    }

                    if (e.Time.Date >= startDateTimePicker.Value.Date &&
                        e.Time.Date <= endDateTimePicker.Value.Date &&
                        (_lastSpeakContent.Length == 0 || e.ContainsSpeakContent(_lastSpeakContent)) &&
                        (_filterStatus == TTSService.STATUS_ENUM.NONE || _filterStatus == e.Status))
                    {
                        int firstDisplayedScrollingRowIndex = _dataGridView.FirstDisplayedScrollingRowIndex;

                        _speakItems.Insert(0, e.CloneAll());
                        _totalItems++;
                        UpdatePagination();

                        try
                        {
                            if (firstDisplayedScrollingRowIndex != -1)
                            {
                                _dataGridView.FirstDisplayedScrollingRowIndex = firstDisplayedScrollingRowIndex;
                            }
                        }
                        catch
                        {

                        }
                    }

                    if (_speakItems.Count > ITEM_ON_PAGE)
                    {
                        _speakItems.RemoveAt(_speakItems.Count - 1);
                    }
                }
                else
                {
                    //update from databindinglist
                    var currentItem = _speakItems.FirstOrDefault((x) => x.Id == e.Id);
                    if (currentItem != null)
                    {
                        currentItem.UpdateStatus(e);
                        if (_filterStatus != TTSService.STATUS_ENUM.NONE && _filterStatus != currentItem.Status)
                        {
                            //remove
                            _speakItems.RemoveAt(_speakItems.IndexOf(currentItem));
                        }
                        else
                        {
                            _speakItems.ResetItem(_speakItems.IndexOf(currentItem));
                        }
                    }
                }

                if (SpeakDatabase.Instance.SaveSpeakItem(e))
                {
                    UpdateToDayStatistical();
                }

                if (e.Time.Date >= startDateTimePicker.Value.Date && e.Time.Date <= endDateTimePicker.Value.Date
                    && (_lastSpeakContent.Length == 0 || e.ContainsSpeakContent(_lastSpeakContent)))
                {
                    UpdateFilterStatusLabels();
                }
            });
        }

        private void TTSService_QueueSizeUpdated(object sender, bool e)
        {
            Global.BeginInvokeSafe(this, () =>
            {
                int count = queueProgressChart1.UpdateProgress(e);

                if (e)
                {
                    QueueStatisticalDatabase.Instance.Update(count);
                }
            });
        }

        private void HandleWhenVolumeChanged(int volume)
        {
            if (AppSetting.Instance.TTSSetting.Volume == volume)
            {
                return;
            }
            TTSService.UpdateVolume(volume);
            AppSetting.Instance.TTSSetting.Volume = (short)volume;
            AppSetting.Instance.SaveTTSSetting();
        }

        private void _updateVoluetimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            _updateVoluetimer.Stop();

            Invoke((Action)(() =>
            {
                HandleWhenVolumeChanged(volumeTrackBar.Value);
            }));
        }

        private void VolumeTrackBar_ValueChanged(object sender, EventArgs e)
        {
            _updateVoluetimer.Stop();
            _updateVoluetimer.Start();
        }

        private void speakContentTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (speakContentTextBox.Text.Trim().ToLower() == _lastSpeakContent)
                {
                    return;
                }
                SearchSpeakItems();
            }
        }

        private void nextPageButton_Click(object sender, EventArgs e)
        {
            _currentPage++;
            SearchSpeakItems(false);
        }

        private void prevPageButton_Click(object sender, EventArgs e)
        {
            _currentPage--;
            SearchSpeakItems(false);
        }

        private void allStatusLabel_Click(object sender, EventArgs e)
        {
            if (_filterStatus == TTSService.STATUS_ENUM.NONE)
            {
                return;
            }

            _filterStatus = TTSService.STATUS_ENUM.NONE;
            UpdateFilterStatusSelected();
            SearchSpeakItems();
        }

        private void speakingStatusLabel_Click(object sender, EventArgs e)
        {
            if (_filterStatus == TTSService.STATUS_ENUM.SPEAKING)
            {
                return;
            }
            _filterStatus = TTSService.STATUS_ENUM.SPEAKING;
            UpdateFilterStatusSelected();
            SearchSpeakItems();
        }

        private void waitingStatusLabel_Click(object sender, EventArgs e)
        {
            if (_filterStatus == TTSService.STATUS_ENUM.WAITING)
            {
                return;
            }
            _filterStatus = TTSService.STATUS_ENUM.WAITING;
            UpdateFilterStatusSelected();
            SearchSpeakItems();
        }

        private void doneStatusLabel_Click(object sender, EventArgs e)
        {
            if (_filterStatus == TTSService.STATUS_ENUM.DONE)
            {
                return;
            }
            _filterStatus = TTSService.STATUS_ENUM.DONE;
            UpdateFilterStatusSelected();
            SearchSpeakItems();
        }

        private void errorStatusLabel_Click(object sender, EventArgs e)
        {
            if (_filterStatus == TTSService.STATUS_ENUM.ERROR)
            {
                return;
            }
            _filterStatus = TTSService.STATUS_ENUM.ERROR;
            UpdateFilterStatusSelected();
            SearchSpeakItems();
        }

        private void cancelStatusLabel_Click(object sender, EventArgs e)
        {
            if (_filterStatus == TTSService.STATUS_ENUM.CANCEL)
            {
                return;
            }
            _filterStatus = TTSService.STATUS_ENUM.CANCEL;
            UpdateFilterStatusSelected();
            SearchSpeakItems();
        }

        #endregion Event Handler

        #endregion methods



        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Panel panel1;
        private TrackBar volumeTrackBar;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label7;
        private GroupBox groupBox3;
        private Panel panel2;
        private Label label2;
        private Label label1;
        private DateTimePicker endDateTimePicker;
        private DateTimePicker startDateTimePicker;
        private Label label23;
        private Label thisMonthLabel;
        private Label thisWeekLabel;
        private Label yesterDayLabel;
        private Label toDayLabel;
        private Panel panel12;
        private Label label8;
        private TextBox speakContentTextBox;
        private SpeakStatusLabel allStatusLabel;
        private SpeakStatusLabel cancelStatusLabel;
        private SpeakStatusLabel errorStatusLabel;
        private SpeakStatusLabel waitingStatusLabel;
        private SpeakStatusLabel doneStatusLabel;
        private SpeakStatusLabel speakingStatusLabel;
        private Panel panel10;
        private Panel panel11;
        private Label label9;
        private Button prevPageButton;
        private Button nextPageButton;
        private QueueProgressChart queueProgressChart1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label29;
        private Label label22;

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
            if (disposing)
            {
                TTSService.SpeakItemUpdated -= TTSService_SpeakItemUpdated;
                TTSService.QueueSizeUpdated -= TTSService_QueueSizeUpdated;
                WorkerService.NewDayComing -= WorkerService_NewDayComing;
                _updateVoluetimer.Dispose();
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.thisMonthLabel = new System.Windows.Forms.Label();
            this.thisWeekLabel = new System.Windows.Forms.Label();
            this.yesterDayLabel = new System.Windows.Forms.Label();
            this.toDayLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label29 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.volumeTrackBar = new System.Windows.Forms.TrackBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.allStatusLabel = new ObdeNix.TTS.Interface.CustomControls.SpeakStatusLabel();
            this.cancelStatusLabel = new ObdeNix.TTS.Interface.CustomControls.SpeakStatusLabel();
            this.speakingStatusLabel = new ObdeNix.TTS.Interface.CustomControls.SpeakStatusLabel();
            this.errorStatusLabel = new ObdeNix.TTS.Interface.CustomControls.SpeakStatusLabel();
            this.waitingStatusLabel = new ObdeNix.TTS.Interface.CustomControls.SpeakStatusLabel();
            this.doneStatusLabel = new ObdeNix.TTS.Interface.CustomControls.SpeakStatusLabel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.prevPageButton = new System.Windows.Forms.Button();
            this.nextPageButton = new System.Windows.Forms.Button();
            this.speakContentTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.startDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label23 = new System.Windows.Forms.Label();
            this.endDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.queueProgressChart1 = new ObdeNix.TTS.Interface.CustomControls.QueueProgressChart();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panel1.Size = new System.Drawing.Size(1038, 217);
            this.panel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.thisMonthLabel);
            this.groupBox1.Controls.Add(this.thisWeekLabel);
            this.groupBox1.Controls.Add(this.yesterDayLabel);
            this.groupBox1.Controls.Add(this.toDayLabel);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(319, 212);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Thống kê";
            // 
            // thisMonthLabel
            // 
            this.thisMonthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.thisMonthLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thisMonthLabel.Location = new System.Drawing.Point(232, 157);
            this.thisMonthLabel.Name = "thisMonthLabel";
            this.thisMonthLabel.Size = new System.Drawing.Size(61, 16);
            this.thisMonthLabel.TabIndex = 6;
            this.thisMonthLabel.Text = "10";
            this.thisMonthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // thisWeekLabel
            // 
            this.thisWeekLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.thisWeekLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.thisWeekLabel.Location = new System.Drawing.Point(232, 116);
            this.thisWeekLabel.Name = "thisWeekLabel";
            this.thisWeekLabel.Size = new System.Drawing.Size(61, 16);
            this.thisWeekLabel.TabIndex = 6;
            this.thisWeekLabel.Text = "10";
            this.thisWeekLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // yesterDayLabel
            // 
            this.yesterDayLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.yesterDayLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.yesterDayLabel.Location = new System.Drawing.Point(232, 76);
            this.yesterDayLabel.Name = "yesterDayLabel";
            this.yesterDayLabel.Size = new System.Drawing.Size(61, 16);
            this.yesterDayLabel.TabIndex = 6;
            this.yesterDayLabel.Text = "10";
            this.yesterDayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toDayLabel
            // 
            this.toDayLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.toDayLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toDayLabel.Location = new System.Drawing.Point(232, 36);
            this.toDayLabel.Name = "toDayLabel";
            this.toDayLabel.Size = new System.Drawing.Size(61, 16);
            this.toDayLabel.TabIndex = 6;
            this.toDayLabel.Text = "10";
            this.toDayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 157);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 16);
            this.label7.TabIndex = 5;
            this.label7.Text = "Tháng này";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 16);
            this.label6.TabIndex = 5;
            this.label6.Text = "Tuần này";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(18, 76);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 16);
            this.label5.TabIndex = 4;
            this.label5.Text = "Hôm qua";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(61, 16);
            this.label4.TabIndex = 3;
            this.label4.Text = "Hôm nay";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.flowLayoutPanel1);
            this.groupBox3.Controls.Add(this.queueProgressChart1);
            this.groupBox3.Controls.Add(this.label29);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox3.Location = new System.Drawing.Point(319, 5);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(590, 212);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Queue";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Location = new System.Drawing.Point(21, 32);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(375, 144);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(431, 188);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(115, 16);
            this.label29.TabIndex = 0;
            this.label29.Text = "Hiện tại";
            this.label29.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(21, 188);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(359, 16);
            this.label22.TabIndex = 0;
            this.label22.Text = "7 ngày gần nhất";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.volumeTrackBar);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox2.Location = new System.Drawing.Point(909, 5);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(129, 212);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Volume";
            // 
            // volumeTrackBar
            // 
            this.volumeTrackBar.Location = new System.Drawing.Point(43, 21);
            this.volumeTrackBar.Name = "volumeTrackBar";
            this.volumeTrackBar.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.volumeTrackBar.Size = new System.Drawing.Size(56, 183);
            this.volumeTrackBar.TabIndex = 4;
            this.volumeTrackBar.Value = 10;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel12);
            this.panel2.Controls.Add(this.panel10);
            this.panel2.Controls.Add(this.panel11);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 217);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1038, 724);
            this.panel2.TabIndex = 1;
            // 
            // panel12
            // 
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.Location = new System.Drawing.Point(145, 77);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(893, 647);
            this.panel12.TabIndex = 8;
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.allStatusLabel);
            this.panel10.Controls.Add(this.cancelStatusLabel);
            this.panel10.Controls.Add(this.speakingStatusLabel);
            this.panel10.Controls.Add(this.errorStatusLabel);
            this.panel10.Controls.Add(this.waitingStatusLabel);
            this.panel10.Controls.Add(this.doneStatusLabel);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel10.Location = new System.Drawing.Point(0, 77);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(145, 647);
            this.panel10.TabIndex = 6;
            // 
            // allStatusLabel
            // 
            this.allStatusLabel.BackColor = System.Drawing.Color.Gray;
            this.allStatusLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.allStatusLabel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.allStatusLabel.IsSelected = false;
            this.allStatusLabel.Location = new System.Drawing.Point(13, 2);
            this.allStatusLabel.Name = "allStatusLabel";
            this.allStatusLabel.Num = 0;
            this.allStatusLabel.Size = new System.Drawing.Size(143, 23);
            this.allStatusLabel.Status = ObdeNix.TTS.Interface.TTS.TTSService.STATUS_ENUM.NONE;
            this.allStatusLabel.TabIndex = 5;
            this.allStatusLabel.Text = "Tất cả";
            this.allStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.allStatusLabel.Click += new System.EventHandler(this.allStatusLabel_Click);
            // 
            // cancelStatusLabel
            // 
            this.cancelStatusLabel.BackColor = System.Drawing.Color.RoyalBlue;
            this.cancelStatusLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelStatusLabel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.cancelStatusLabel.IsSelected = false;
            this.cancelStatusLabel.Location = new System.Drawing.Point(13, 182);
            this.cancelStatusLabel.Name = "cancelStatusLabel";
            this.cancelStatusLabel.Num = 0;
            this.cancelStatusLabel.Size = new System.Drawing.Size(143, 23);
            this.cancelStatusLabel.Status = ObdeNix.TTS.Interface.TTS.TTSService.STATUS_ENUM.CANCEL;
            this.cancelStatusLabel.TabIndex = 5;
            this.cancelStatusLabel.Text = "Bị hủy";
            this.cancelStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cancelStatusLabel.Click += new System.EventHandler(this.cancelStatusLabel_Click);
            // 
            // speakingStatusLabel
            // 
            this.speakingStatusLabel.BackColor = System.Drawing.Color.DarkSlateBlue;
            this.speakingStatusLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.speakingStatusLabel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.speakingStatusLabel.IsSelected = false;
            this.speakingStatusLabel.Location = new System.Drawing.Point(13, 38);
            this.speakingStatusLabel.Name = "speakingStatusLabel";
            this.speakingStatusLabel.Num = 0;
            this.speakingStatusLabel.Size = new System.Drawing.Size(143, 23);
            this.speakingStatusLabel.Status = ObdeNix.TTS.Interface.TTS.TTSService.STATUS_ENUM.SPEAKING;
            this.speakingStatusLabel.TabIndex = 5;
            this.speakingStatusLabel.Text = "Đang đọc";
            this.speakingStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.speakingStatusLabel.Click += new System.EventHandler(this.speakingStatusLabel_Click);
            // 
            // errorStatusLabel
            // 
            this.errorStatusLabel.BackColor = System.Drawing.Color.DarkRed;
            this.errorStatusLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.errorStatusLabel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.errorStatusLabel.IsSelected = false;
            this.errorStatusLabel.Location = new System.Drawing.Point(13, 146);
            this.errorStatusLabel.Name = "errorStatusLabel";
            this.errorStatusLabel.Num = 0;
            this.errorStatusLabel.Size = new System.Drawing.Size(143, 23);
            this.errorStatusLabel.Status = ObdeNix.TTS.Interface.TTS.TTSService.STATUS_ENUM.ERROR;
            this.errorStatusLabel.TabIndex = 5;
            this.errorStatusLabel.Text = "Lỗi đọc";
            this.errorStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.errorStatusLabel.Click += new System.EventHandler(this.errorStatusLabel_Click);
            // 
            // waitingStatusLabel
            // 
            this.waitingStatusLabel.BackColor = System.Drawing.Color.SlateGray;
            this.waitingStatusLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.waitingStatusLabel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.waitingStatusLabel.IsSelected = false;
            this.waitingStatusLabel.Location = new System.Drawing.Point(13, 74);
            this.waitingStatusLabel.Name = "waitingStatusLabel";
            this.waitingStatusLabel.Num = 0;
            this.waitingStatusLabel.Size = new System.Drawing.Size(143, 23);
            this.waitingStatusLabel.Status = ObdeNix.TTS.Interface.TTS.TTSService.STATUS_ENUM.WAITING;
            this.waitingStatusLabel.TabIndex = 5;
            this.waitingStatusLabel.Text = "Đang đợi";
            this.waitingStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.waitingStatusLabel.Click += new System.EventHandler(this.waitingStatusLabel_Click);
            // 
            // doneStatusLabel
            // 
            this.doneStatusLabel.BackColor = System.Drawing.Color.ForestGreen;
            this.doneStatusLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.doneStatusLabel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.doneStatusLabel.IsSelected = false;
            this.doneStatusLabel.Location = new System.Drawing.Point(13, 110);
            this.doneStatusLabel.Name = "doneStatusLabel";
            this.doneStatusLabel.Num = 0;
            this.doneStatusLabel.Size = new System.Drawing.Size(143, 23);
            this.doneStatusLabel.Status = ObdeNix.TTS.Interface.TTS.TTSService.STATUS_ENUM.DONE;
            this.doneStatusLabel.TabIndex = 5;
            this.doneStatusLabel.Text = "Đã đọc";
            this.doneStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.doneStatusLabel.Click += new System.EventHandler(this.doneStatusLabel_Click);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.label9);
            this.panel11.Controls.Add(this.prevPageButton);
            this.panel11.Controls.Add(this.nextPageButton);
            this.panel11.Controls.Add(this.speakContentTextBox);
            this.panel11.Controls.Add(this.label1);
            this.panel11.Controls.Add(this.startDateTimePicker);
            this.panel11.Controls.Add(this.label23);
            this.panel11.Controls.Add(this.endDateTimePicker);
            this.panel11.Controls.Add(this.label8);
            this.panel11.Controls.Add(this.label2);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(1038, 77);
            this.panel11.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.label9.Location = new System.Drawing.Point(929, 45);
            this.label9.Margin = new System.Windows.Forms.Padding(0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 20);
            this.label9.TabIndex = 7;
            this.label9.Text = "0/0";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // prevPageButton
            // 
            this.prevPageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.prevPageButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.prevPageButton.Location = new System.Drawing.Point(889, 41);
            this.prevPageButton.Name = "prevPageButton";
            this.prevPageButton.Size = new System.Drawing.Size(39, 24);
            this.prevPageButton.TabIndex = 6;
            this.prevPageButton.Text = "<";
            this.prevPageButton.UseVisualStyleBackColor = true;
            this.prevPageButton.Click += new System.EventHandler(this.prevPageButton_Click);
            // 
            // nextPageButton
            // 
            this.nextPageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.nextPageButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nextPageButton.Location = new System.Drawing.Point(992, 41);
            this.nextPageButton.Name = "nextPageButton";
            this.nextPageButton.Size = new System.Drawing.Size(35, 24);
            this.nextPageButton.TabIndex = 6;
            this.nextPageButton.Text = ">";
            this.nextPageButton.UseVisualStyleBackColor = true;
            this.nextPageButton.Click += new System.EventHandler(this.nextPageButton_Click);
            // 
            // speakContentTextBox
            // 
            this.speakContentTextBox.Location = new System.Drawing.Point(594, 41);
            this.speakContentTextBox.Name = "speakContentTextBox";
            this.speakContentTextBox.Size = new System.Drawing.Size(200, 22);
            this.speakContentTextBox.TabIndex = 5;
            this.speakContentTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.speakContentTextBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(144, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Start date";
            // 
            // startDateTimePicker
            // 
            this.startDateTimePicker.Location = new System.Drawing.Point(146, 41);
            this.startDateTimePicker.Name = "startDateTimePicker";
            this.startDateTimePicker.Size = new System.Drawing.Size(190, 22);
            this.startDateTimePicker.TabIndex = 0;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(345, 44);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(18, 16);
            this.label23.TabIndex = 4;
            this.label23.Text = "->";
            // 
            // endDateTimePicker
            // 
            this.endDateTimePicker.Location = new System.Drawing.Point(373, 41);
            this.endDateTimePicker.Name = "endDateTimePicker";
            this.endDateTimePicker.Size = new System.Drawing.Size(194, 22);
            this.endDateTimePicker.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(594, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 16);
            this.label8.TabIndex = 1;
            this.label8.Text = "Speak content";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(373, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "End date";
            // 
            // queueProgressChart1
            // 
            this.queueProgressChart1.Location = new System.Drawing.Point(410, 29);
            this.queueProgressChart1.Name = "queueProgressChart1";
            this.queueProgressChart1.Size = new System.Drawing.Size(200, 144);
            this.queueProgressChart1.TabIndex = 3;
            // 
            // DashboardUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "DashboardUserControl";
            this.Size = new System.Drawing.Size(1038, 941);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBar)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion Component Designer generated code
    }
}
