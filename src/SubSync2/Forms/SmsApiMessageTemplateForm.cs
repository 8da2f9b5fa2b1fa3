using System;
using System.Windows.Forms;
using SOLVONIX;

namespace SubSync2.Forms
{
    /// <summary>
    /// The text of one SMS template (after import, after completion), kept in the settings.
    /// The fields of the order are written in it as {name}, as the sending fills them.
    /// </summary>
    public class SmsApiMessageTemplateForm : Form
    {
        private readonly SmsMessageTemplate template;
        private TextBox templateTextBox;
        private Button okButton;
        private Button cancelButton;

        public SmsApiMessageTemplateForm(SmsMessageTemplate template)
        {
            InitializeComponent();
            this.template = template;
            templateTextBox.Text = GetMessageTemplate();
            Text = template == SmsMessageTemplate.PoZaimportowaniu ? "SMS po zaimportowaniu zamówienia" : "SMS po realizacji zamówienia";
        }

        private string SettingKey => "SmsMessageTemplate" + template.ToString();

        /// <summary>
        /// The stored text of this form's template; empty when none was saved.
        /// </summary>
        public string GetMessageTemplate()
        {
            return Settings.GetString(SettingKey);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Settings.Set(SettingKey, templateTextBox.Text);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.templateTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // templateTextBox
            // 
            this.templateTextBox.Location = new System.Drawing.Point(12, 12);
            this.templateTextBox.Multiline = true;
            this.templateTextBox.Name = "templateTextBox";
            this.templateTextBox.ScrollBars = ScrollBars.Vertical;
            this.templateTextBox.Size = new System.Drawing.Size(400, 120);
            this.templateTextBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(256, 144);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(337, 144);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Anuluj";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // SmsApiMessageTemplateForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(424, 181);
            this.Controls.Add(this.templateTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SmsApiMessageTemplateForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
