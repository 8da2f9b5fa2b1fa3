using System;
using System.Windows.Forms;
using LorbeTor.EmailClient;

namespace SubSync2.Forms
{
    /// <summary>
    /// Edits the SMTP settings that sales PDFs are mailed with. The caller keeps configuration
    /// after OK and saves it with the rest of the settings.
    /// </summary>
    public class SMTPConfigurationForm : Form
    {
        /// <summary>
        /// The settings as edited, set when the user confirms with OK.
        /// </summary>
        public SMTPConfiguration configuration;

        private Label serverLabel;
        private TextBox serverTextBox;
        private Label portLabel;
        private NumericUpDown portNumeric;
        private Label loginLabel;
        private TextBox loginTextBox;
        private Label passwordLabel;
        private TextBox passwordTextBox;
        private Label senderLabel;
        private TextBox senderTextBox;
        private Label bccLabel;
        private TextBox bccTextBox;
        private CheckBox sslCheckBox;
        private CheckBox ignoreSslErrorsCheckBox;
        private CheckBox testModeCheckBox;
        private Label testAddressLabel;
        private TextBox testAddressTextBox;
        private Label senderNameLabel;
        private Button okButton;
        private Button cancelButton;

        /// <summary>
        /// senderName and senderAddress are what mail goes out as when no sender is set yet.
        /// </summary>
        public SMTPConfigurationForm(SMTPConfiguration configuration, string senderName, string senderAddress)
        {
            InitializeComponent();
            this.configuration = configuration ?? new SMTPConfiguration();
            serverTextBox.Text = this.configuration.Server;
            portNumeric.Value = Math.Max(portNumeric.Minimum, Math.Min(portNumeric.Maximum, this.configuration.Port));
            loginTextBox.Text = this.configuration.Login;
            passwordTextBox.Text = this.configuration.Password;
            senderTextBox.Text = string.IsNullOrWhiteSpace(this.configuration.Sender) ? senderAddress : this.configuration.Sender;
            senderNameLabel.Text = "Nazwa nadawcy: " + senderName;
            bccTextBox.Text = this.configuration.BCCAddress;
            sslCheckBox.Checked = this.configuration.SSL;
            ignoreSslErrorsCheckBox.Checked = this.configuration.IgnoreSSLErrors;
            testModeCheckBox.Checked = this.configuration.IsTestMode;
            testAddressTextBox.Text = this.configuration.TestAddress;
            testModeCheckBox_CheckedChanged(null, null);
        }

        private void testModeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            testAddressTextBox.Enabled = testModeCheckBox.Checked;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            SMTPConfiguration edited = new SMTPConfiguration()
            {
                Server = serverTextBox.Text.Trim(),
                Port = (int)portNumeric.Value,
                Login = loginTextBox.Text.Trim(),
                Password = passwordTextBox.Text,
                SSL = sslCheckBox.Checked,
                IgnoreSSLErrors = ignoreSslErrorsCheckBox.Checked,
                BCCAddress = bccTextBox.Text.Trim(),
                Sender = senderTextBox.Text.Trim(),
                IsTestMode = testModeCheckBox.Checked,
                TestAddress = testAddressTextBox.Text.Trim()
            };
            // What the configuration itself finds wrong is shown, and the dialog stays open.
            var problems = string.Join(Environment.NewLine, edited.Validate());
            if (problems.Length > 0)
            {
                SOLVONIX.Helper.MessageBox(this, problems, null, MessageBoxIcon.Warning);
                return;
            }
            configuration = edited;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.serverLabel = new Label();
            this.serverTextBox = new TextBox();
            this.portLabel = new Label();
            this.portNumeric = new NumericUpDown();
            this.loginLabel = new Label();
            this.loginTextBox = new TextBox();
            this.passwordLabel = new Label();
            this.passwordTextBox = new TextBox();
            this.senderLabel = new Label();
            this.senderTextBox = new TextBox();
            this.bccLabel = new Label();
            this.bccTextBox = new TextBox();
            this.sslCheckBox = new CheckBox();
            this.ignoreSslErrorsCheckBox = new CheckBox();
            this.testModeCheckBox = new CheckBox();
            this.testAddressLabel = new Label();
            this.testAddressTextBox = new TextBox();
            this.senderNameLabel = new Label();
            this.okButton = new Button();
            this.cancelButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.portNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // serverLabel
            // 
            this.serverLabel.AutoSize = true;
            this.serverLabel.Location = new System.Drawing.Point(12, 15);
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.Text = "Serwer SMTP:";
            // 
            // serverTextBox
            // 
            this.serverTextBox.Location = new System.Drawing.Point(150, 12);
            this.serverTextBox.Name = "serverTextBox";
            this.serverTextBox.Size = new System.Drawing.Size(260, 20);
            this.serverTextBox.TabIndex = 0;
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(12, 41);
            this.portLabel.Name = "portLabel";
            this.portLabel.Text = "Port:";
            // 
            // portNumeric
            // 
            this.portNumeric.Location = new System.Drawing.Point(150, 38);
            this.portNumeric.Name = "portNumeric";
            this.portNumeric.Size = new System.Drawing.Size(80, 20);
            this.portNumeric.TabIndex = 1;
            this.portNumeric.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            // 
            // loginLabel
            // 
            this.loginLabel.AutoSize = true;
            this.loginLabel.Location = new System.Drawing.Point(12, 67);
            this.loginLabel.Name = "loginLabel";
            this.loginLabel.Text = "Login:";
            // 
            // loginTextBox
            // 
            this.loginTextBox.Location = new System.Drawing.Point(150, 64);
            this.loginTextBox.Name = "loginTextBox";
            this.loginTextBox.Size = new System.Drawing.Size(260, 20);
            this.loginTextBox.TabIndex = 2;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(12, 93);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Text = "Hasło:";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(150, 90);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(260, 20);
            this.passwordTextBox.TabIndex = 3;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // senderLabel
            // 
            this.senderLabel.AutoSize = true;
            this.senderLabel.Location = new System.Drawing.Point(12, 119);
            this.senderLabel.Name = "senderLabel";
            this.senderLabel.Text = "Adres nadawcy:";
            // 
            // senderTextBox
            // 
            this.senderTextBox.Location = new System.Drawing.Point(150, 116);
            this.senderTextBox.Name = "senderTextBox";
            this.senderTextBox.Size = new System.Drawing.Size(260, 20);
            this.senderTextBox.TabIndex = 4;
            // 
            // bccLabel
            // 
            this.bccLabel.AutoSize = true;
            this.bccLabel.Location = new System.Drawing.Point(12, 145);
            this.bccLabel.Name = "bccLabel";
            this.bccLabel.Text = "Kopia ukryta (BCC):";
            // 
            // bccTextBox
            // 
            this.bccTextBox.Location = new System.Drawing.Point(150, 142);
            this.bccTextBox.Name = "bccTextBox";
            this.bccTextBox.Size = new System.Drawing.Size(260, 20);
            this.bccTextBox.TabIndex = 5;
            // 
            // sslCheckBox
            // 
            this.sslCheckBox.AutoSize = true;
            this.sslCheckBox.Location = new System.Drawing.Point(15, 168);
            this.sslCheckBox.Name = "sslCheckBox";
            this.sslCheckBox.TabIndex = 6;
            this.sslCheckBox.Text = "Połączenie SSL";
            this.sslCheckBox.UseVisualStyleBackColor = true;
            // 
            // ignoreSslErrorsCheckBox
            // 
            this.ignoreSslErrorsCheckBox.AutoSize = true;
            this.ignoreSslErrorsCheckBox.Location = new System.Drawing.Point(15, 194);
            this.ignoreSslErrorsCheckBox.Name = "ignoreSslErrorsCheckBox";
            this.ignoreSslErrorsCheckBox.TabIndex = 7;
            this.ignoreSslErrorsCheckBox.Text = "Ignoruj błędy certyfikatu SSL";
            this.ignoreSslErrorsCheckBox.UseVisualStyleBackColor = true;
            // 
            // testModeCheckBox
            // 
            this.testModeCheckBox.AutoSize = true;
            this.testModeCheckBox.Location = new System.Drawing.Point(15, 220);
            this.testModeCheckBox.Name = "testModeCheckBox";
            this.testModeCheckBox.TabIndex = 8;
            this.testModeCheckBox.Text = "Tryb testowy (wysyłka tylko na adres testowy)";
            this.testModeCheckBox.UseVisualStyleBackColor = true;
            this.testModeCheckBox.CheckedChanged += new EventHandler(this.testModeCheckBox_CheckedChanged);
            // 
            // testAddressLabel
            // 
            this.testAddressLabel.AutoSize = true;
            this.testAddressLabel.Location = new System.Drawing.Point(12, 249);
            this.testAddressLabel.Name = "testAddressLabel";
            this.testAddressLabel.Text = "Adres testowy:";
            // 
            // testAddressTextBox
            // 
            this.testAddressTextBox.Location = new System.Drawing.Point(150, 246);
            this.testAddressTextBox.Name = "testAddressTextBox";
            this.testAddressTextBox.Size = new System.Drawing.Size(260, 20);
            this.testAddressTextBox.TabIndex = 9;
            // 
            // senderNameLabel
            // 
            this.senderNameLabel.AutoSize = true;
            this.senderNameLabel.Location = new System.Drawing.Point(12, 275);
            this.senderNameLabel.Name = "senderNameLabel";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(254, 302);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(335, 302);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "Anuluj";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // SMTPConfigurationForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(424, 339);
            this.Controls.Add(this.serverLabel);
            this.Controls.Add(this.serverTextBox);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.portNumeric);
            this.Controls.Add(this.loginLabel);
            this.Controls.Add(this.loginTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.senderLabel);
            this.Controls.Add(this.senderTextBox);
            this.Controls.Add(this.bccLabel);
            this.Controls.Add(this.bccTextBox);
            this.Controls.Add(this.sslCheckBox);
            this.Controls.Add(this.ignoreSslErrorsCheckBox);
            this.Controls.Add(this.testModeCheckBox);
            this.Controls.Add(this.testAddressLabel);
            this.Controls.Add(this.testAddressTextBox);
            this.Controls.Add(this.senderNameLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SMTPConfigurationForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Konfiguracja SMTP";
            ((System.ComponentModel.ISupportInitialize)(this.portNumeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
