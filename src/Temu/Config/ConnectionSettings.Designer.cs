namespace Temu.Config
{
    partial class ConnectionSettings
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod wygenerowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTemuApiBaseEndpoint = new System.Windows.Forms.TextBox();
            this.textBoxMellenexAccessToken = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxMellenexRefreshToken = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonTest = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.textBoxMellenexTokenFilePath = new System.Windows.Forms.TextBox();
            this.checkBoxMellenexUseTokenFile = new System.Windows.Forms.CheckBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.textBoxTemuAuthCode = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxTemuAppSecret = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxTemuAppKey = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.checkBoxDoNotRefreshTokens = new System.Windows.Forms.CheckBox();
            this.tabPageTemu = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxTemuInvoiceCustomerCountryCodeIso = new System.Windows.Forms.TextBox();
            this.textBoxTemuInvoiceCustomerNip = new System.Windows.Forms.TextBox();
            this.labelTemuCustomerName = new System.Windows.Forms.Label();
            this.labelTemuCustomerNip = new System.Windows.Forms.Label();
            this.textBoxTemuInvoiceCustomerName = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageTemu.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Adres API (endpoint):";
            // 
            // textBoxTemuApiBaseEndpoint
            // 
            this.textBoxTemuApiBaseEndpoint.Location = new System.Drawing.Point(152, 3);
            this.textBoxTemuApiBaseEndpoint.Name = "textBoxTemuApiBaseEndpoint";
            this.textBoxTemuApiBaseEndpoint.Size = new System.Drawing.Size(368, 20);
            this.textBoxTemuApiBaseEndpoint.TabIndex = 0;
            // 
            // textBoxMellenexAccessToken
            // 
            this.textBoxMellenexAccessToken.Location = new System.Drawing.Point(152, 143);
            this.textBoxMellenexAccessToken.Name = "textBoxMellenexAccessToken";
            this.textBoxMellenexAccessToken.ReadOnly = true;
            this.textBoxMellenexAccessToken.Size = new System.Drawing.Size(368, 20);
            this.textBoxMellenexAccessToken.TabIndex = 4;
            this.textBoxMellenexAccessToken.Visible = false;
            this.textBoxMellenexAccessToken.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBoxMellenexAccessToken_MouseDoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 146);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Access Token:";
            this.label2.Visible = false;
            // 
            // textBoxMellenexRefreshToken
            // 
            this.textBoxMellenexRefreshToken.Location = new System.Drawing.Point(152, 169);
            this.textBoxMellenexRefreshToken.Name = "textBoxMellenexRefreshToken";
            this.textBoxMellenexRefreshToken.ReadOnly = true;
            this.textBoxMellenexRefreshToken.Size = new System.Drawing.Size(368, 20);
            this.textBoxMellenexRefreshToken.TabIndex = 5;
            this.textBoxMellenexRefreshToken.Visible = false;
            this.textBoxMellenexRefreshToken.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBoxMellenexRefreshToken_MouseDoubleClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 172);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Refresh Token:";
            this.label3.Visible = false;
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(281, 264);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(239, 23);
            this.buttonTest.TabIndex = 12;
            this.buttonTest.Text = "Testuj";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click_1);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(149, 197);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(93, 13);
            this.linkLabel1.TabIndex = 6;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Wygeneruj tokeny";
            this.linkLabel1.Visible = false;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(526, 237);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(25, 23);
            this.buttonBrowse.TabIndex = 11;
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Visible = false;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // textBoxMellenexTokenFilePath
            // 
            this.textBoxMellenexTokenFilePath.Location = new System.Drawing.Point(152, 238);
            this.textBoxMellenexTokenFilePath.Name = "textBoxMellenexTokenFilePath";
            this.textBoxMellenexTokenFilePath.Size = new System.Drawing.Size(368, 20);
            this.textBoxMellenexTokenFilePath.TabIndex = 10;
            this.textBoxMellenexTokenFilePath.Visible = false;
            // 
            // checkBoxMellenexUseTokenFile
            // 
            this.checkBoxMellenexUseTokenFile.AutoSize = true;
            this.checkBoxMellenexUseTokenFile.Location = new System.Drawing.Point(6, 240);
            this.checkBoxMellenexUseTokenFile.Name = "checkBoxMellenexUseTokenFile";
            this.checkBoxMellenexUseTokenFile.Size = new System.Drawing.Size(87, 17);
            this.checkBoxMellenexUseTokenFile.TabIndex = 8;
            this.checkBoxMellenexUseTokenFile.Text = "Plik tokenów";
            this.checkBoxMellenexUseTokenFile.UseVisualStyleBackColor = true;
            this.checkBoxMellenexUseTokenFile.Visible = false;
            this.checkBoxMellenexUseTokenFile.CheckedChanged += new System.EventHandler(this.checkBoxMellenexUseTokenFile_CheckedChanged);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "json";
            this.saveFileDialog1.Filter = "Plik apilo.token|apilo.token";
            this.saveFileDialog1.OverwritePrompt = false;
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(133, 240);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(13, 13);
            this.linkLabel2.TabIndex = 9;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "?";
            this.linkLabel2.Visible = false;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // textBoxTemuAuthCode
            // 
            this.textBoxTemuAuthCode.Location = new System.Drawing.Point(152, 81);
            this.textBoxTemuAuthCode.Name = "textBoxTemuAuthCode";
            this.textBoxTemuAuthCode.Size = new System.Drawing.Size(368, 20);
            this.textBoxTemuAuthCode.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 13);
            this.label4.TabIndex = 19;
            this.label4.Text = "Kod autoryzacji:";
            // 
            // textBoxTemuAppSecret
            // 
            this.textBoxTemuAppSecret.Location = new System.Drawing.Point(152, 55);
            this.textBoxTemuAppSecret.Name = "textBoxTemuAppSecret";
            this.textBoxTemuAppSecret.Size = new System.Drawing.Size(368, 20);
            this.textBoxTemuAppSecret.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "App Secret:";
            // 
            // textBoxTemuAppKey
            // 
            this.textBoxTemuAppKey.Location = new System.Drawing.Point(152, 29);
            this.textBoxTemuAppKey.Name = "textBoxTemuAppKey";
            this.textBoxTemuAppKey.Size = new System.Drawing.Size(368, 20);
            this.textBoxTemuAppKey.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "App key:";
            // 
            // linkLabel3
            // 
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new System.Drawing.Point(444, 197);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(76, 13);
            this.linkLabel3.TabIndex = 7;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "Odnów tokeny";
            this.linkLabel3.Visible = false;
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGeneral);
            this.tabControl1.Controls.Add(this.tabPageTemu);
            this.tabControl1.Location = new System.Drawing.Point(3, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(562, 390);
            this.tabControl1.TabIndex = 20;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.checkBoxDoNotRefreshTokens);
            this.tabPageGeneral.Controls.Add(this.label1);
            this.tabPageGeneral.Controls.Add(this.linkLabel3);
            this.tabPageGeneral.Controls.Add(this.textBoxTemuApiBaseEndpoint);
            this.tabPageGeneral.Controls.Add(this.textBoxTemuAuthCode);
            this.tabPageGeneral.Controls.Add(this.label2);
            this.tabPageGeneral.Controls.Add(this.label4);
            this.tabPageGeneral.Controls.Add(this.textBoxMellenexAccessToken);
            this.tabPageGeneral.Controls.Add(this.textBoxTemuAppSecret);
            this.tabPageGeneral.Controls.Add(this.label3);
            this.tabPageGeneral.Controls.Add(this.label5);
            this.tabPageGeneral.Controls.Add(this.textBoxMellenexRefreshToken);
            this.tabPageGeneral.Controls.Add(this.textBoxTemuAppKey);
            this.tabPageGeneral.Controls.Add(this.buttonTest);
            this.tabPageGeneral.Controls.Add(this.label6);
            this.tabPageGeneral.Controls.Add(this.linkLabel1);
            this.tabPageGeneral.Controls.Add(this.linkLabel2);
            this.tabPageGeneral.Controls.Add(this.checkBoxMellenexUseTokenFile);
            this.tabPageGeneral.Controls.Add(this.buttonBrowse);
            this.tabPageGeneral.Controls.Add(this.textBoxMellenexTokenFilePath);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(554, 364);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "Dane połączenia";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // checkBoxDoNotRefreshTokens
            // 
            this.checkBoxDoNotRefreshTokens.AutoSize = true;
            this.checkBoxDoNotRefreshTokens.Location = new System.Drawing.Point(6, 296);
            this.checkBoxDoNotRefreshTokens.Name = "checkBoxDoNotRefreshTokens";
            this.checkBoxDoNotRefreshTokens.Size = new System.Drawing.Size(221, 17);
            this.checkBoxDoNotRefreshTokens.TabIndex = 20;
            this.checkBoxDoNotRefreshTokens.Text = "Nie odnawiaj tokenów na tym stanowisku";
            this.checkBoxDoNotRefreshTokens.UseVisualStyleBackColor = true;
            this.checkBoxDoNotRefreshTokens.Visible = false;
            // 
            // tabPageTemu
            // 
            this.tabPageTemu.Controls.Add(this.groupBox1);
            this.tabPageTemu.Controls.Add(this.label7);
            this.tabPageTemu.Location = new System.Drawing.Point(4, 22);
            this.tabPageTemu.Name = "tabPageTemu";
            this.tabPageTemu.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTemu.Size = new System.Drawing.Size(554, 364);
            this.tabPageTemu.TabIndex = 1;
            this.tabPageTemu.Text = "Parametry Temu";
            this.tabPageTemu.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.textBoxTemuInvoiceCustomerCountryCodeIso);
            this.groupBox1.Controls.Add(this.textBoxTemuInvoiceCustomerNip);
            this.groupBox1.Controls.Add(this.labelTemuCustomerName);
            this.groupBox1.Controls.Add(this.labelTemuCustomerNip);
            this.groupBox1.Controls.Add(this.textBoxTemuInvoiceCustomerName);
            this.groupBox1.Location = new System.Drawing.Point(13, 30);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(528, 102);
            this.groupBox1.TabIndex = 82;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dane płatnika Temu";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 75);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(63, 13);
            this.label12.TabIndex = 83;
            this.label12.Text = "Kraj kod Iso";
            // 
            // textBoxTemuInvoiceCustomerCountryCodeIso
            // 
            this.textBoxTemuInvoiceCustomerCountryCodeIso.Location = new System.Drawing.Point(106, 72);
            this.textBoxTemuInvoiceCustomerCountryCodeIso.Name = "textBoxTemuInvoiceCustomerCountryCodeIso";
            this.textBoxTemuInvoiceCustomerCountryCodeIso.Size = new System.Drawing.Size(416, 20);
            this.textBoxTemuInvoiceCustomerCountryCodeIso.TabIndex = 82;
            // 
            // textBoxTemuInvoiceCustomerNip
            // 
            this.textBoxTemuInvoiceCustomerNip.Location = new System.Drawing.Point(106, 20);
            this.textBoxTemuInvoiceCustomerNip.Name = "textBoxTemuInvoiceCustomerNip";
            this.textBoxTemuInvoiceCustomerNip.Size = new System.Drawing.Size(416, 20);
            this.textBoxTemuInvoiceCustomerNip.TabIndex = 78;
            // 
            // labelTemuCustomerName
            // 
            this.labelTemuCustomerName.AutoSize = true;
            this.labelTemuCustomerName.Location = new System.Drawing.Point(15, 49);
            this.labelTemuCustomerName.Name = "labelTemuCustomerName";
            this.labelTemuCustomerName.Size = new System.Drawing.Size(40, 13);
            this.labelTemuCustomerName.TabIndex = 81;
            this.labelTemuCustomerName.Text = "Nazwa";
            // 
            // labelTemuCustomerNip
            // 
            this.labelTemuCustomerNip.AutoSize = true;
            this.labelTemuCustomerNip.Location = new System.Drawing.Point(15, 23);
            this.labelTemuCustomerNip.Name = "labelTemuCustomerNip";
            this.labelTemuCustomerNip.Size = new System.Drawing.Size(25, 13);
            this.labelTemuCustomerNip.TabIndex = 79;
            this.labelTemuCustomerNip.Text = "NIP";
            // 
            // textBoxTemuInvoiceCustomerName
            // 
            this.textBoxTemuInvoiceCustomerName.Location = new System.Drawing.Point(106, 46);
            this.textBoxTemuInvoiceCustomerName.Name = "textBoxTemuInvoiceCustomerName";
            this.textBoxTemuInvoiceCustomerName.Size = new System.Drawing.Size(416, 20);
            this.textBoxTemuInvoiceCustomerName.TabIndex = 80;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(10, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(442, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Jeśli realizacja zamówienia wykonana przez Temu (Store delivery) jako danych płatn" +
    "ika użyj:";
            // 
            // ConnectionSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "ConnectionSettings";
            this.Size = new System.Drawing.Size(568, 413);
            this.Load += new System.EventHandler(this.ConnectionSettings_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.tabPageTemu.ResumeLayout(false);
            this.tabPageTemu.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxTemuApiBaseEndpoint;
        private System.Windows.Forms.TextBox textBoxMellenexAccessToken;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxMellenexRefreshToken;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.TextBox textBoxMellenexTokenFilePath;
        private System.Windows.Forms.CheckBox checkBoxMellenexUseTokenFile;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.TextBox textBoxTemuAuthCode;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxTemuAppSecret;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxTemuAppKey;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageTemu;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox checkBoxDoNotRefreshTokens;
        private System.Windows.Forms.Label labelTemuCustomerNip;
        private System.Windows.Forms.TextBox textBoxTemuInvoiceCustomerNip;
        private System.Windows.Forms.Label labelTemuCustomerName;
        private System.Windows.Forms.TextBox textBoxTemuInvoiceCustomerName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBoxTemuInvoiceCustomerCountryCodeIso;
    }
}
