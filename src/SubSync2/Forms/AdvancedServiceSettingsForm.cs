using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SubSync2.Forms
{
    /// <summary>
    /// The service's own settings, kept in its registry key, where SubSyncService reads them: the
    /// task timeout, multi-client mode, the feedback limit and timeout, and killing orphaned ERP
    /// processes.
    /// </summary>
    public class AdvancedServiceSettingsForm : Form
    {
        private const string ServiceKey = @"SYSTEM\CurrentControlSet\Services\SubSyncService";

        private Label taskTimeoutLabel;
        private NumericUpDown taskTimeoutNumeric;
        private Label feedbackLimitLabel;
        private NumericUpDown feedbackLimitNumeric;
        private Label feedbackTimeoutLabel;
        private NumericUpDown feedbackTimeoutNumeric;
        private CheckBox multiClientModeCheckBox;
        private CheckBox killOrphanedProcessesCheckBox;
        private Button okButton;
        private Button cancelButton;

        public AdvancedServiceSettingsForm()
        {
            InitializeComponent();
        }

        private void AdvancedServiceSettingsForm_Load(object sender, EventArgs e)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceKey, false))
                {
                    if (key == null)
                    {
                        throw new Exception("Usługa SubSyncService nie jest zainstalowana.");
                    }
                    // Defaults as the service takes them when a value is missing.
                    taskTimeoutNumeric.Value = Convert.ToInt32(key.GetValue("TaskTimeout", 30));
                    multiClientModeCheckBox.Checked = Convert.ToInt32(key.GetValue("MultiClientMode", 0)) > 0;
                    feedbackLimitNumeric.Value = Convert.ToInt32(key.GetValue("AktualizacjaZwrotnaLimit", "0"));
                    feedbackTimeoutNumeric.Value = Convert.ToInt32(key.GetValue("AktualizacjaZwrotnaTimeout", "60"));
                    killOrphanedProcessesCheckBox.Checked = Convert.ToInt32(key.GetValue("KillOrphanedProcesses", 1)) > 0;
                }
            }
            catch (Exception ex)
            {
                SOLVONIX.Helper.ErrorBox(this, ex);
                Close();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServiceKey, true))
                {
                    key.SetValue("TaskTimeout", (int)taskTimeoutNumeric.Value, RegistryValueKind.DWord);
                    key.SetValue("MultiClientMode", multiClientModeCheckBox.Checked ? 1 : 0, RegistryValueKind.DWord);
                    key.SetValue("AktualizacjaZwrotnaLimit", (int)feedbackLimitNumeric.Value, RegistryValueKind.DWord);
                    key.SetValue("AktualizacjaZwrotnaTimeout", (int)feedbackTimeoutNumeric.Value, RegistryValueKind.DWord);
                    key.SetValue("KillOrphanedProcesses", killOrphanedProcessesCheckBox.Checked ? 1 : 0, RegistryValueKind.DWord);
                }
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write(ex);
                SOLVONIX.Helper.ErrorBox(this, ex);
            }
        }

        private void InitializeComponent()
        {
            this.taskTimeoutLabel = new Label();
            this.taskTimeoutNumeric = new NumericUpDown();
            this.feedbackLimitLabel = new Label();
            this.feedbackLimitNumeric = new NumericUpDown();
            this.feedbackTimeoutLabel = new Label();
            this.feedbackTimeoutNumeric = new NumericUpDown();
            this.multiClientModeCheckBox = new CheckBox();
            this.killOrphanedProcessesCheckBox = new CheckBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.taskTimeoutNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.feedbackLimitNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.feedbackTimeoutNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // taskTimeoutLabel
            // 
            this.taskTimeoutLabel.AutoSize = true;
            this.taskTimeoutLabel.Location = new System.Drawing.Point(12, 16);
            this.taskTimeoutLabel.Name = "taskTimeoutLabel";
            this.taskTimeoutLabel.Text = "Maksymalny czas zadania (min):";
            // 
            // taskTimeoutNumeric
            // 
            this.taskTimeoutNumeric.Location = new System.Drawing.Point(250, 12);
            this.taskTimeoutNumeric.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.taskTimeoutNumeric.Name = "taskTimeoutNumeric";
            this.taskTimeoutNumeric.Size = new System.Drawing.Size(80, 20);
            this.taskTimeoutNumeric.TabIndex = 0;
            // 
            // feedbackLimitLabel
            // 
            this.feedbackLimitLabel.AutoSize = true;
            this.feedbackLimitLabel.Location = new System.Drawing.Point(12, 44);
            this.feedbackLimitLabel.Name = "feedbackLimitLabel";
            this.feedbackLimitLabel.Text = "Limit aktualizacji zwrotnej:";
            // 
            // feedbackLimitNumeric
            // 
            this.feedbackLimitNumeric.Location = new System.Drawing.Point(250, 40);
            this.feedbackLimitNumeric.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.feedbackLimitNumeric.Name = "feedbackLimitNumeric";
            this.feedbackLimitNumeric.Size = new System.Drawing.Size(80, 20);
            this.feedbackLimitNumeric.TabIndex = 1;
            // 
            // feedbackTimeoutLabel
            // 
            this.feedbackTimeoutLabel.AutoSize = true;
            this.feedbackTimeoutLabel.Location = new System.Drawing.Point(12, 72);
            this.feedbackTimeoutLabel.Name = "feedbackTimeoutLabel";
            this.feedbackTimeoutLabel.Text = "Czas aktualizacji zwrotnej (min):";
            // 
            // feedbackTimeoutNumeric
            // 
            this.feedbackTimeoutNumeric.Location = new System.Drawing.Point(250, 68);
            this.feedbackTimeoutNumeric.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.feedbackTimeoutNumeric.Name = "feedbackTimeoutNumeric";
            this.feedbackTimeoutNumeric.Size = new System.Drawing.Size(80, 20);
            this.feedbackTimeoutNumeric.TabIndex = 2;
            // 
            // multiClientModeCheckBox
            // 
            this.multiClientModeCheckBox.AutoSize = true;
            this.multiClientModeCheckBox.Location = new System.Drawing.Point(15, 98);
            this.multiClientModeCheckBox.Name = "multiClientModeCheckBox";
            this.multiClientModeCheckBox.TabIndex = 3;
            this.multiClientModeCheckBox.Text = "Tryb wielu klientów";
            this.multiClientModeCheckBox.UseVisualStyleBackColor = true;
            // 
            // killOrphanedProcessesCheckBox
            // 
            this.killOrphanedProcessesCheckBox.AutoSize = true;
            this.killOrphanedProcessesCheckBox.Location = new System.Drawing.Point(15, 122);
            this.killOrphanedProcessesCheckBox.Name = "killOrphanedProcessesCheckBox";
            this.killOrphanedProcessesCheckBox.TabIndex = 4;
            this.killOrphanedProcessesCheckBox.Text = "Zamykaj osierocone procesy programu ERP";
            this.killOrphanedProcessesCheckBox.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(174, 154);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(255, 154);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Anuluj";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // AdvancedServiceSettingsForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(344, 191);
            this.Controls.Add(this.taskTimeoutLabel);
            this.Controls.Add(this.taskTimeoutNumeric);
            this.Controls.Add(this.feedbackLimitLabel);
            this.Controls.Add(this.feedbackLimitNumeric);
            this.Controls.Add(this.feedbackTimeoutLabel);
            this.Controls.Add(this.feedbackTimeoutNumeric);
            this.Controls.Add(this.multiClientModeCheckBox);
            this.Controls.Add(this.killOrphanedProcessesCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedServiceSettingsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Zaawansowane ustawienia usługi";
            this.Load += new EventHandler(this.AdvancedServiceSettingsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.taskTimeoutNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.feedbackLimitNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.feedbackTimeoutNumeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
