namespace SubSync2.Scheduler
{
  partial class TaskForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskForm));
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPageWeek = new System.Windows.Forms.TabPage();
      this.labelHours = new System.Windows.Forms.Label();
      this.sunday = new System.Windows.Forms.CheckBox();
      this.saturday = new System.Windows.Forms.CheckBox();
      this.friday = new System.Windows.Forms.CheckBox();
      this.thursday = new System.Windows.Forms.CheckBox();
      this.wednesday = new System.Windows.Forms.CheckBox();
      this.tuesday = new System.Windows.Forms.CheckBox();
      this.monday = new System.Windows.Forms.CheckBox();
      this.tabPageHour = new System.Windows.Forms.TabPage();
      this.labelTime = new System.Windows.Forms.Label();
      this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
      this.tabPageInterval = new System.Windows.Forms.TabPage();
      this.labelIntervalInfo = new System.Windows.Forms.Label();
      this.labelMinutes = new System.Windows.Forms.Label();
      this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
      this.labelInterval = new System.Windows.Forms.Label();
      this.radioButtonWeek = new System.Windows.Forms.RadioButton();
      this.radioButtonHours = new System.Windows.Forms.RadioButton();
      this.groupBoxSchedule = new System.Windows.Forms.GroupBox();
      this.radioButtonInterval = new System.Windows.Forms.RadioButton();
      this.groupBoxMode = new System.Windows.Forms.GroupBox();
      this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonCancel = new System.Windows.Forms.Button();
      this.groupBoxConfigs = new System.Windows.Forms.GroupBox();
      this.listBoxConfigs = new System.Windows.Forms.CheckedListBox();
      this.radioButtonOnlyConfigs = new System.Windows.Forms.RadioButton();
      this.radioButtonAllConfigs = new System.Windows.Forms.RadioButton();
      this.linkLabel1 = new System.Windows.Forms.LinkLabel();
      this.tabControl1.SuspendLayout();
      this.tabPageWeek.SuspendLayout();
      this.tabPageHour.SuspendLayout();
      this.tabPageInterval.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
      this.groupBoxSchedule.SuspendLayout();
      this.groupBoxMode.SuspendLayout();
      this.groupBoxConfigs.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl1
      // 
      this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
      this.tabControl1.Controls.Add(this.tabPageWeek);
      this.tabControl1.Controls.Add(this.tabPageHour);
      this.tabControl1.Controls.Add(this.tabPageInterval);
      this.tabControl1.ItemSize = new System.Drawing.Size(0, 1);
      this.tabControl1.Location = new System.Drawing.Point(6, 86);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(505, 78);
      this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
      this.tabControl1.TabIndex = 0;
      // 
      // tabPageWeek
      // 
      this.tabPageWeek.Controls.Add(this.linkLabel1);
      this.tabPageWeek.Controls.Add(this.labelHours);
      this.tabPageWeek.Controls.Add(this.sunday);
      this.tabPageWeek.Controls.Add(this.saturday);
      this.tabPageWeek.Controls.Add(this.friday);
      this.tabPageWeek.Controls.Add(this.thursday);
      this.tabPageWeek.Controls.Add(this.wednesday);
      this.tabPageWeek.Controls.Add(this.tuesday);
      this.tabPageWeek.Controls.Add(this.monday);
      this.tabPageWeek.Location = new System.Drawing.Point(4, 5);
      this.tabPageWeek.Name = "tabPageWeek";
      this.tabPageWeek.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageWeek.Size = new System.Drawing.Size(497, 69);
      this.tabPageWeek.TabIndex = 0;
      this.tabPageWeek.Text = "tabPage1";
      this.tabPageWeek.UseVisualStyleBackColor = true;
      // 
      // labelHours
      // 
      this.labelHours.AutoSize = true;
      this.labelHours.Location = new System.Drawing.Point(3, 35);
      this.labelHours.Name = "labelHours";
      this.labelHours.Size = new System.Drawing.Size(70, 13);
      this.labelHours.TabIndex = 7;
      this.labelHours.Text = "Godziny:";
      // 
      // sunday
      // 
      this.sunday.AutoSize = true;
      this.sunday.Location = new System.Drawing.Point(419, 6);
      this.sunday.Name = "sunday";
      this.sunday.Size = new System.Drawing.Size(69, 17);
      this.sunday.TabIndex = 6;
      this.sunday.Text = "Niedziela";
      this.sunday.UseVisualStyleBackColor = true;
      // 
      // saturday
      // 
      this.saturday.AutoSize = true;
      this.saturday.Location = new System.Drawing.Point(353, 6);
      this.saturday.Name = "saturday";
      this.saturday.Size = new System.Drawing.Size(59, 17);
      this.saturday.TabIndex = 5;
      this.saturday.Text = "Sobota";
      this.saturday.UseVisualStyleBackColor = true;
      // 
      // friday
      // 
      this.friday.AutoSize = true;
      this.friday.Location = new System.Drawing.Point(294, 6);
      this.friday.Name = "friday";
      this.friday.Size = new System.Drawing.Size(52, 17);
      this.friday.TabIndex = 4;
      this.friday.Text = "Piątek";
      this.friday.UseVisualStyleBackColor = true;
      // 
      // thursday
      // 
      this.thursday.AutoSize = true;
      this.thursday.Location = new System.Drawing.Point(221, 6);
      this.thursday.Name = "thursday";
      this.thursday.Size = new System.Drawing.Size(66, 17);
      this.thursday.TabIndex = 3;
      this.thursday.Text = "Czwartek";
      this.thursday.UseVisualStyleBackColor = true;
      // 
      // wednesday
      // 
      this.wednesday.AutoSize = true;
      this.wednesday.Location = new System.Drawing.Point(161, 6);
      this.wednesday.Name = "wednesday";
      this.wednesday.Size = new System.Drawing.Size(53, 17);
      this.wednesday.TabIndex = 2;
      this.wednesday.Text = "Środa";
      this.wednesday.UseVisualStyleBackColor = true;
      // 
      // tuesday
      // 
      this.tuesday.AutoSize = true;
      this.tuesday.Location = new System.Drawing.Point(97, 6);
      this.tuesday.Name = "tuesday";
      this.tuesday.Size = new System.Drawing.Size(57, 17);
      this.tuesday.TabIndex = 1;
      this.tuesday.Text = "Wtorek";
      this.tuesday.UseVisualStyleBackColor = true;
      // 
      // monday
      // 
      this.monday.AutoSize = true;
      this.monday.Location = new System.Drawing.Point(6, 6);
      this.monday.Name = "monday";
      this.monday.Size = new System.Drawing.Size(84, 17);
      this.monday.TabIndex = 0;
      this.monday.Text = "Poniedziałek";
      this.monday.UseVisualStyleBackColor = true;
      // 
      // tabPageHour
      // 
      this.tabPageHour.Controls.Add(this.labelTime);
      this.tabPageHour.Controls.Add(this.dateTimePicker1);
      this.tabPageHour.Location = new System.Drawing.Point(4, 5);
      this.tabPageHour.Name = "tabPageHour";
      this.tabPageHour.Padding = new System.Windows.Forms.Padding(3);
      this.tabPageHour.Size = new System.Drawing.Size(497, 69);
      this.tabPageHour.TabIndex = 1;
      this.tabPageHour.Text = "tabPage2";
      this.tabPageHour.UseVisualStyleBackColor = true;
      // 
      // labelTime
      // 
      this.labelTime.AutoSize = true;
      this.labelTime.Location = new System.Drawing.Point(6, 12);
      this.labelTime.Name = "labelTime";
      this.labelTime.Size = new System.Drawing.Size(109, 13);
      this.labelTime.TabIndex = 1;
      this.labelTime.Text = "Data i godzina startu:";
      // 
      // dateTimePicker1
      // 
      this.dateTimePicker1.CustomFormat = "yyyy-MM-dd HH:mm";
      this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePicker1.Location = new System.Drawing.Point(132, 9);
      this.dateTimePicker1.Name = "dateTimePicker1";
      this.dateTimePicker1.Size = new System.Drawing.Size(215, 20);
      this.dateTimePicker1.TabIndex = 0;
      // 
      // tabPageInterval
      // 
      this.tabPageInterval.Controls.Add(this.labelIntervalInfo);
      this.tabPageInterval.Controls.Add(this.labelMinutes);
      this.tabPageInterval.Controls.Add(this.numericUpDown1);
      this.tabPageInterval.Controls.Add(this.labelInterval);
      this.tabPageInterval.Location = new System.Drawing.Point(4, 5);
      this.tabPageInterval.Name = "tabPageInterval";
      this.tabPageInterval.Size = new System.Drawing.Size(497, 69);
      this.tabPageInterval.TabIndex = 2;
      this.tabPageInterval.Text = "tabPage1";
      this.tabPageInterval.UseVisualStyleBackColor = true;
      // 
      // labelIntervalInfo
      // 
      this.labelIntervalInfo.AutoSize = true;
      this.labelIntervalInfo.Location = new System.Drawing.Point(3, 47);
      this.labelIntervalInfo.Name = "labelIntervalInfo";
      this.labelIntervalInfo.Size = new System.Drawing.Size(468, 13);
      this.labelIntervalInfo.TabIndex = 3;
      this.labelIntervalInfo.Text = "Czas liczony jest od zakończenia poprzedniego uruchomienia.";
      // 
      // labelMinutes
      // 
      this.labelMinutes.AutoSize = true;
      this.labelMinutes.Location = new System.Drawing.Point(197, 13);
      this.labelMinutes.Name = "labelMinutes";
      this.labelMinutes.Size = new System.Drawing.Size(32, 13);
      this.labelMinutes.TabIndex = 2;
      this.labelMinutes.Text = "minut";
      // 
      // numericUpDown1
      // 
      this.numericUpDown1.Location = new System.Drawing.Point(130, 11);
      this.numericUpDown1.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
      this.numericUpDown1.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
      this.numericUpDown1.Name = "numericUpDown1";
      this.numericUpDown1.Size = new System.Drawing.Size(61, 20);
      this.numericUpDown1.TabIndex = 1;
      this.numericUpDown1.Value = new decimal(new int[] { 60, 0, 0, 0 });
      // 
      // labelInterval
      // 
      this.labelInterval.AutoSize = true;
      this.labelInterval.Location = new System.Drawing.Point(3, 13);
      this.labelInterval.Name = "labelInterval";
      this.labelInterval.Size = new System.Drawing.Size(121, 13);
      this.labelInterval.TabIndex = 0;
      this.labelInterval.Text = "Uruchamiaj zadanie co:";
      // 
      // radioButtonWeek
      // 
      this.radioButtonWeek.AutoSize = true;
      this.radioButtonWeek.Checked = true;
      this.radioButtonWeek.Location = new System.Drawing.Point(10, 19);
      this.radioButtonWeek.Name = "radioButtonWeek";
      this.radioButtonWeek.Size = new System.Drawing.Size(154, 17);
      this.radioButtonWeek.TabIndex = 1;
      this.radioButtonWeek.TabStop = true;
      this.radioButtonWeek.Text = "Harmonogram tygodniowy";
      this.radioButtonWeek.UseVisualStyleBackColor = true;
      this.radioButtonWeek.CheckedChanged += new System.EventHandler(this.radioButtonSchedule_CheckedChanged);
      // 
      // radioButtonHours
      // 
      this.radioButtonHours.AutoSize = true;
      this.radioButtonHours.Location = new System.Drawing.Point(10, 42);
      this.radioButtonHours.Name = "radioButtonHours";
      this.radioButtonHours.Size = new System.Drawing.Size(204, 17);
      this.radioButtonHours.TabIndex = 2;
      this.radioButtonHours.Text = "Jednorazowo o określonej godzinie";
      this.radioButtonHours.UseVisualStyleBackColor = true;
      this.radioButtonHours.CheckedChanged += new System.EventHandler(this.radioButtonSchedule_CheckedChanged);
      // 
      // groupBoxSchedule
      // 
      this.groupBoxSchedule.Controls.Add(this.radioButtonInterval);
      this.groupBoxSchedule.Controls.Add(this.radioButtonWeek);
      this.groupBoxSchedule.Controls.Add(this.radioButtonHours);
      this.groupBoxSchedule.Controls.Add(this.tabControl1);
      this.groupBoxSchedule.Location = new System.Drawing.Point(12, 12);
      this.groupBoxSchedule.Name = "groupBoxSchedule";
      this.groupBoxSchedule.Size = new System.Drawing.Size(517, 170);
      this.groupBoxSchedule.TabIndex = 3;
      this.groupBoxSchedule.TabStop = false;
      this.groupBoxSchedule.Text = "Harmonogram";
      // 
      // radioButtonInterval
      // 
      this.radioButtonInterval.AutoSize = true;
      this.radioButtonInterval.Location = new System.Drawing.Point(10, 68);
      this.radioButtonInterval.Name = "radioButtonInterval";
      this.radioButtonInterval.Size = new System.Drawing.Size(124, 17);
      this.radioButtonInterval.TabIndex = 3;
      this.radioButtonInterval.Text = "Co określony czas";
      this.radioButtonInterval.UseVisualStyleBackColor = true;
      this.radioButtonInterval.CheckedChanged += new System.EventHandler(this.radioButtonSchedule_CheckedChanged);
      // 
      // groupBoxMode
      // 
      this.groupBoxMode.Controls.Add(this.checkedListBox1);
      this.groupBoxMode.Location = new System.Drawing.Point(12, 188);
      this.groupBoxMode.Name = "groupBoxMode";
      this.groupBoxMode.Size = new System.Drawing.Size(517, 175);
      this.groupBoxMode.TabIndex = 4;
      this.groupBoxMode.TabStop = false;
      this.groupBoxMode.Text = "Tryb uruchomienia";
      // 
      // checkedListBox1
      // 
      this.checkedListBox1.CheckOnClick = true;
      this.checkedListBox1.FormattingEnabled = true;
      this.checkedListBox1.Location = new System.Drawing.Point(10, 19);
      this.checkedListBox1.Name = "checkedListBox1";
      this.checkedListBox1.Size = new System.Drawing.Size(497, 139);
      this.checkedListBox1.TabIndex = 0;
      this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
      // 
      // buttonOK
      // 
      this.buttonOK.Location = new System.Drawing.Point(374, 573);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(75, 23);
      this.buttonOK.TabIndex = 5;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(454, 573);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.Size = new System.Drawing.Size(75, 23);
      this.buttonCancel.TabIndex = 6;
      this.buttonCancel.Text = "Anuluj";
      this.buttonCancel.UseVisualStyleBackColor = true;
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // groupBoxConfigs
      // 
      this.groupBoxConfigs.Controls.Add(this.listBoxConfigs);
      this.groupBoxConfigs.Controls.Add(this.radioButtonOnlyConfigs);
      this.groupBoxConfigs.Controls.Add(this.radioButtonAllConfigs);
      this.groupBoxConfigs.Location = new System.Drawing.Point(12, 369);
      this.groupBoxConfigs.Name = "groupBoxConfigs";
      this.groupBoxConfigs.Size = new System.Drawing.Size(517, 198);
      this.groupBoxConfigs.TabIndex = 7;
      this.groupBoxConfigs.TabStop = false;
      this.groupBoxConfigs.Text = "Konfiguracje";
      // 
      // listBoxConfigs
      // 
      this.listBoxConfigs.CheckOnClick = true;
      this.listBoxConfigs.FormattingEnabled = true;
      this.listBoxConfigs.Location = new System.Drawing.Point(6, 65);
      this.listBoxConfigs.Name = "listBoxConfigs";
      this.listBoxConfigs.Size = new System.Drawing.Size(501, 124);
      this.listBoxConfigs.TabIndex = 2;
      this.listBoxConfigs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBoxConfigs_KeyPress);
      this.listBoxConfigs.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listBoxConfigs_KeyUp);
      // 
      // radioButtonOnlyConfigs
      // 
      this.radioButtonOnlyConfigs.AutoSize = true;
      this.radioButtonOnlyConfigs.Location = new System.Drawing.Point(6, 42);
      this.radioButtonOnlyConfigs.Name = "radioButtonOnlyConfigs";
      this.radioButtonOnlyConfigs.Size = new System.Drawing.Size(159, 17);
      this.radioButtonOnlyConfigs.TabIndex = 1;
      this.radioButtonOnlyConfigs.TabStop = true;
      this.radioButtonOnlyConfigs.Text = "Tylko wybrane konfiguracje";
      this.radioButtonOnlyConfigs.UseVisualStyleBackColor = true;
      this.radioButtonOnlyConfigs.CheckedChanged += new System.EventHandler(this.radioButtonOnlyConfigs_checkedChanged);
      // 
      // radioButtonAllConfigs
      // 
      this.radioButtonAllConfigs.AutoSize = true;
      this.radioButtonAllConfigs.Location = new System.Drawing.Point(6, 19);
      this.radioButtonAllConfigs.Name = "radioButtonAllConfigs";
      this.radioButtonAllConfigs.Size = new System.Drawing.Size(166, 17);
      this.radioButtonAllConfigs.TabIndex = 0;
      this.radioButtonAllConfigs.TabStop = true;
      this.radioButtonAllConfigs.Text = "Wszystkie konfiguracje";
      this.radioButtonAllConfigs.UseVisualStyleBackColor = true;
      this.radioButtonAllConfigs.CheckedChanged += new System.EventHandler(this.radioButtonOnlyConfigs_checkedChanged);
      // 
      // linkLabel1
      // 
      this.linkLabel1.AutoSize = true;
      this.linkLabel1.Location = new System.Drawing.Point(79, 35);
      this.linkLabel1.Name = "linkLabel1";
      this.linkLabel1.Size = new System.Drawing.Size(81, 13);
      this.linkLabel1.TabIndex = 8;
      this.linkLabel1.TabStop = true;
      this.linkLabel1.Text = "wybierz godziny";
      this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
      // 
      // TaskForm
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(540, 608);
      this.Controls.Add(this.groupBoxConfigs);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.groupBoxMode);
      this.Controls.Add(this.groupBoxSchedule);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "TaskForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Zadanie harmonogramu";
      this.Load += new System.EventHandler(this.TaskForm_Load);
      this.tabControl1.ResumeLayout(false);
      this.tabPageWeek.ResumeLayout(false);
      this.tabPageWeek.PerformLayout();
      this.tabPageHour.ResumeLayout(false);
      this.tabPageHour.PerformLayout();
      this.tabPageInterval.ResumeLayout(false);
      this.tabPageInterval.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
      this.groupBoxSchedule.ResumeLayout(false);
      this.groupBoxSchedule.PerformLayout();
      this.groupBoxMode.ResumeLayout(false);
      this.groupBoxConfigs.ResumeLayout(false);
      this.groupBoxConfigs.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPageWeek;
    private System.Windows.Forms.TabPage tabPageHour;
    private System.Windows.Forms.RadioButton radioButtonWeek;
    private System.Windows.Forms.RadioButton radioButtonHours;
    private System.Windows.Forms.GroupBox groupBoxSchedule;
    private System.Windows.Forms.DateTimePicker dateTimePicker1;
    private System.Windows.Forms.CheckBox sunday;
    private System.Windows.Forms.CheckBox saturday;
    private System.Windows.Forms.CheckBox friday;
    private System.Windows.Forms.CheckBox thursday;
    private System.Windows.Forms.CheckBox wednesday;
    private System.Windows.Forms.CheckBox tuesday;
    private System.Windows.Forms.CheckBox monday;
    private System.Windows.Forms.Label labelHours;
    private System.Windows.Forms.Label labelTime;
    private System.Windows.Forms.GroupBox groupBoxMode;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.CheckedListBox checkedListBox1;
    private System.Windows.Forms.RadioButton radioButtonInterval;
    private System.Windows.Forms.TabPage tabPageInterval;
    private System.Windows.Forms.Label labelMinutes;
    private System.Windows.Forms.NumericUpDown numericUpDown1;
    private System.Windows.Forms.Label labelInterval;
    private System.Windows.Forms.Label labelIntervalInfo;
    private System.Windows.Forms.GroupBox groupBoxConfigs;
    private System.Windows.Forms.RadioButton radioButtonOnlyConfigs;
    private System.Windows.Forms.RadioButton radioButtonAllConfigs;
    private System.Windows.Forms.CheckedListBox listBoxConfigs;
    private System.Windows.Forms.LinkLabel linkLabel1;
  }
}
