using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorbeTor.Helpers.LogCleaner;

namespace LorbeTor.Forms.LogCleaner
{
    public class LogCleanerForm : Form
    {
        private int? _logCleanScope;

        private readonly Action<string> _logAction;

        private IContainer components = null;
        private ComboBox comboBoxLogDeleteScope;
        private Label labelScope;
        private Label label1;
        private Button button1;
        private Button button2;
        private Label labelFormInfo;
        private GroupBox groupBox1;
        private Label label2;
        private Label labelLogFileSize;

        public LogCleanerForm(Action<string> logAction)
        {
            this.InitializeComponent();
            _logCleanScope = this.comboBoxLogDeleteScope.SelectedItem as int?;
            _logAction = logAction;
        }

        private void comboBoxLogDeleteScope_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (int.TryParse(comboBoxLogDeleteScope.SelectedItem.ToString(), out var result))
                _logCleanScope = result;
        }
        
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                if (!_logCleanScope.HasValue)
                {
                    MessageBox.Show("Wybierz wartość dla zakresu usuwania");
                    return;
                }

                var informationBefore = LogCleanerHelper.GetDirectoryInformation();
                _logAction($"Usuwanie wpisów plików z logami, wybrany zakres: {_logCleanScope.Value}. Start rozmiar logów przed czyszczeniem {informationBefore:N2} MB");
                LogCleanerHelper.DeleteAllLogsOlderThan(_logCleanScope.Value, _logAction);
                var informationAfter = LogCleanerHelper.GetDirectoryInformation();
                var diff = Math.Abs(informationBefore - informationAfter);
                _logAction($"Usuwanie wpisów plików z logami, wybrany zakres: {_logCleanScope.Value}. Koniec usunięto {diff:N2} MB");
                MessageBox.Show($"Poprawnie usunięto logi. Zwolniono {diff:N2} MB");
                labelLogFileSize.Text = $"{informationAfter:N2} MB";
            }
            catch (Exception ex)
            {
                _logAction(ex.Message);
                throw;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LogCleanerForm_Load(object sender, EventArgs e)
        {
            var directorySize = LogCleanerHelper.GetDirectoryInformation();
            labelLogFileSize.Text = $"{directorySize:N2} MB";
        }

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
            this.comboBoxLogDeleteScope = new ComboBox();
            this.labelScope = new Label();
            this.label1 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.labelFormInfo = new Label();
            this.groupBox1 = new GroupBox();
            this.label2 = new Label();
            this.labelLogFileSize = new Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxLogDeleteScope
            // 
            this.comboBoxLogDeleteScope.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLogDeleteScope.FormattingEnabled = true;
            this.comboBoxLogDeleteScope.Items.AddRange(new object[] {
            "90",
            "180",
            "365"});
            this.comboBoxLogDeleteScope.Location = new Point(141, 37);
            this.comboBoxLogDeleteScope.Name = "comboBoxLogDeleteScope";
            this.comboBoxLogDeleteScope.Size = new Size(121, 21);
            this.comboBoxLogDeleteScope.TabIndex = 0;
            this.comboBoxLogDeleteScope.SelectedIndexChanged += new EventHandler(this.comboBoxLogDeleteScope_SelectedIndexChanged);
            // 
            // labelScope
            // 
            this.labelScope.AutoSize = true;
            this.labelScope.Location = new Point(77, 40);
            this.labelScope.Name = "labelScope";
            this.labelScope.Size = new Size(58, 13);
            this.labelScope.TabIndex = 1;
            this.labelScope.Text = "Starsze niż";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(268, 40);
            this.label1.Name = "label1";
            this.label1.Size = new Size(21, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "dni";
            // 
            // button1
            // 
            this.button1.Location = new Point(384, 190);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Uruchom";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(41, 190);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "Anuluj";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // labelFormInfo
            // 
            this.labelFormInfo.AutoSize = true;
            this.labelFormInfo.Location = new Point(38, 19);
            this.labelFormInfo.Name = "labelFormInfo";
            this.labelFormInfo.Size = new Size(370, 13);
            this.labelFormInfo.TabIndex = 5;
            this.labelFormInfo.Text = "Wybierz watość z jakiego zakresu usnunąć logi, następnie przycisk uruchom.";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxLogDeleteScope);
            this.groupBox1.Controls.Add(this.labelScope);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(41, 56);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(408, 88);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Zakres usuwania:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(41, 161);
            this.label2.Name = "label2";
            this.label2.Size = new Size(138, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Łącznie pliki logów zajmują:";
            // 
            // labelLogFileSize
            // 
            this.labelLogFileSize.AutoSize = true;
            this.labelLogFileSize.Location = new Point(179, 162);
            this.labelLogFileSize.Name = "labelLogFileSize";
            this.labelLogFileSize.Size = new Size(32, 13);
            this.labelLogFileSize.TabIndex = 9;
            this.labelLogFileSize.Text = "0 MB";
            // 
            // LogCleanerForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(486, 226);
            this.Controls.Add(this.labelLogFileSize);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelFormInfo);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "LogCleanerForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Czyszczenie logów";
            this.Load += new EventHandler(this.LogCleanerForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
