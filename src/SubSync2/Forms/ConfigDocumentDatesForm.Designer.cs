namespace SubSync2.Forms
{
    using System;
    using System.Windows.Forms;
    using LorbeTor;

    partial class ConfigDocumentDatesForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.buttonSave = new Button();
            this.buttonCancel = new Button();
            this.labelSalesInvoices = new Label();
            this.comboDocumentNetSalesValue = new ComboBox();
            this.comboDocumentGrossSalesValue = new ComboBox();
            this.labelNetSalesInvoicesValue = new Label();
            this.comboLinkedDocumentDtAdd = new ComboBox();
            this.labelLinkedNoteCreatedDate = new Label();
            this.comboDocumentDate = new ComboBox();
            this.labelSalesDate = new Label();
            this.comboPaymentDate = new ComboBox();
            this.labelPaymentDate = new Label();
            this.pictureBoxInfo = new PictureBox();
            this.labelInfo = new Label();
            this.comboDocumentPosRasDate = new ComboBox();
            this.labelPosRasDate = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(363, 257);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(88, 27);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "OK";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.SaveChanges);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(457, 257);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 27);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Anuluj";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.CancelChanges);
            // 
            // labelSalesInvoices
            // 
            this.labelSalesInvoices.AutoSize = true;
            this.labelSalesInvoices.Location = new System.Drawing.Point(14, 46);
            this.labelSalesInvoices.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSalesInvoices.Name = "labelSalesInvoices";
            this.labelSalesInvoices.Size = new System.Drawing.Size(92, 15);
            this.labelSalesInvoices.TabIndex = 2;
            this.labelSalesInvoices.Tag = "Sales";
            this.labelSalesInvoices.Text = "Faktury sprzedaży";
            // 
            // comboDocumentNetSalesValue
            // 
            this.comboDocumentNetSalesValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboDocumentNetSalesValue.FormattingEnabled = true;
            this.comboDocumentNetSalesValue.Location = new System.Drawing.Point(210, 43);
            this.comboDocumentNetSalesValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboDocumentNetSalesValue.Name = "comboDocumentNetSalesValue";
            this.comboDocumentNetSalesValue.Size = new System.Drawing.Size(334, 23);
            this.comboDocumentNetSalesValue.TabIndex = 3;
            this.comboDocumentNetSalesValue.Tag = "Sales";
            // 
            // comboDocumentGrossSalesValue
            // 
            this.comboDocumentGrossSalesValue.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboDocumentGrossSalesValue.FormattingEnabled = true;
            this.comboDocumentGrossSalesValue.Location = new System.Drawing.Point(210, 74);
            this.comboDocumentGrossSalesValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboDocumentGrossSalesValue.Name = "comboDocumentGrossSalesValue";
            this.comboDocumentGrossSalesValue.Size = new System.Drawing.Size(334, 23);
            this.comboDocumentGrossSalesValue.TabIndex = 5;
            this.comboDocumentGrossSalesValue.Tag = "Sales+";
            // 
            // labelNetSalesInvoicesValue
            // 
            this.labelNetSalesInvoicesValue.AutoSize = true;
            this.labelNetSalesInvoicesValue.Location = new System.Drawing.Point(14, 77);
            this.labelNetSalesInvoicesValue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelNetSalesInvoicesValue.Name = "labelNetSalesInvoicesValue";
            this.labelNetSalesInvoicesValue.Size = new System.Drawing.Size(84, 15);
            this.labelNetSalesInvoicesValue.TabIndex = 4;
            this.labelNetSalesInvoicesValue.Tag = "Sales+";
            this.labelNetSalesInvoicesValue.Text = "zatwierdzenia";
            // 
            // comboLinkedDocumentDtAdd
            // 
            this.comboLinkedDocumentDtAdd.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLinkedDocumentDtAdd.FormattingEnabled = true;
            this.comboLinkedDocumentDtAdd.Location = new System.Drawing.Point(210, 105);
            this.comboLinkedDocumentDtAdd.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboLinkedDocumentDtAdd.Name = "comboLinkedDocumentDtAdd";
            this.comboLinkedDocumentDtAdd.Size = new System.Drawing.Size(334, 23);
            this.comboLinkedDocumentDtAdd.TabIndex = 7;
            this.comboLinkedDocumentDtAdd.Tag = "Note";
            // 
            // labelLinkedNoteCreatedDate
            // 
            this.labelLinkedNoteCreatedDate.AutoSize = true;
            this.labelLinkedNoteCreatedDate.Location = new System.Drawing.Point(14, 108);
            this.labelLinkedNoteCreatedDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLinkedNoteCreatedDate.Name = "labelLinkedNoteCreatedDate";
            this.labelLinkedNoteCreatedDate.Size = new System.Drawing.Size(104, 15);
            this.labelLinkedNoteCreatedDate.TabIndex = 6;
            this.labelLinkedNoteCreatedDate.Tag = "Note";
            this.labelLinkedNoteCreatedDate.Text = "Noty obciążeniowe";
            // 
            // comboDocumentDate
            // 
            this.comboDocumentDate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboDocumentDate.FormattingEnabled = true;
            this.comboDocumentDate.Location = new System.Drawing.Point(210, 136);
            this.comboDocumentDate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboDocumentDate.Name = "comboDocumentDate";
            this.comboDocumentDate.Size = new System.Drawing.Size(334, 23);
            this.comboDocumentDate.TabIndex = 9;
            this.comboDocumentDate.Tag = "SalesDate";
            // 
            // labelSalesDate
            // 
            this.labelSalesDate.AutoSize = true;
            this.labelSalesDate.Location = new System.Drawing.Point(14, 140);
            this.labelSalesDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSalesDate.Name = "labelSalesDate";
            this.labelSalesDate.Size = new System.Drawing.Size(145, 15);
            this.labelSalesDate.TabIndex = 8;
            this.labelSalesDate.Tag = "SalesDate";
            this.labelSalesDate.Text = "Data sprzedaży w N2/N3";
            // 
            // comboPaymentDate
            // 
            this.comboPaymentDate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboPaymentDate.FormattingEnabled = true;
            this.comboPaymentDate.Location = new System.Drawing.Point(210, 166);
            this.comboPaymentDate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboPaymentDate.Name = "comboPaymentDate";
            this.comboPaymentDate.Size = new System.Drawing.Size(334, 23);
            this.comboPaymentDate.TabIndex = 11;
            this.comboPaymentDate.Tag = "PaymentDate";
            // 
            // labelPaymentDate
            // 
            this.labelPaymentDate.AutoSize = true;
            this.labelPaymentDate.Location = new System.Drawing.Point(14, 170);
            this.labelPaymentDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPaymentDate.Name = "labelPaymentDate";
            this.labelPaymentDate.Size = new System.Drawing.Size(116, 15);
            this.labelPaymentDate.TabIndex = 10;
            this.labelPaymentDate.Tag = "PaymentDate";
            this.labelPaymentDate.Text = "Data płatności w N2";
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.Image = global::SubSync2.Properties.Resources.IconInfo;
            this.pictureBoxInfo.Location = new System.Drawing.Point(18, 14);
            this.pictureBoxInfo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(19, 18);
            this.pictureBoxInfo.TabIndex = 33;
            this.pictureBoxInfo.TabStop = false;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(38, 15);
            this.labelInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(281, 15);
            this.labelInfo.TabIndex = 32;
            this.labelInfo.Text = "Wybierz daty jakie zostaną użyte do rozliczeń";
            // 
            // comboPosRasDate
            // 
            this.comboDocumentPosRasDate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboDocumentPosRasDate.FormattingEnabled = true;
            this.comboDocumentPosRasDate.Location = new System.Drawing.Point(210, 195);
            this.comboDocumentPosRasDate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.comboDocumentPosRasDate.Name = "comboPosRasDate";
            this.comboDocumentPosRasDate.Size = new System.Drawing.Size(334, 23);
            this.comboDocumentPosRasDate.TabIndex = 35;
            this.comboDocumentPosRasDate.Tag = "POSRas";
            // 
            // labelPosRasDate
            // 
            this.labelPosRasDate.AutoSize = true;
            this.labelPosRasDate.Location = new System.Drawing.Point(14, 199);
            this.labelPosRasDate.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPosRasDate.Name = "labelPosRasDate";
            this.labelPosRasDate.Size = new System.Drawing.Size(149, 15);
            this.labelPosRasDate.TabIndex = 34;
            this.labelPosRasDate.Tag = "POSRas";
            this.labelPosRasDate.Text = "Data rozliczenia POS POS";
            // 
            // ConfigDocumentDatesForm
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(559, 298);
            this.Controls.Add(this.comboDocumentPosRasDate);
            this.Controls.Add(this.labelPosRasDate);
            this.Controls.Add(this.pictureBoxInfo);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.comboPaymentDate);
            this.Controls.Add(this.labelPaymentDate);
            this.Controls.Add(this.comboDocumentDate);
            this.Controls.Add(this.labelSalesDate);
            this.Controls.Add(this.comboLinkedDocumentDtAdd);
            this.Controls.Add(this.labelLinkedNoteCreatedDate);
            this.Controls.Add(this.comboDocumentGrossSalesValue);
            this.Controls.Add(this.labelNetSalesInvoicesValue);
            this.Controls.Add(this.comboDocumentNetSalesValue);
            this.Controls.Add(this.labelSalesInvoices);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = global::SubSync2.Properties.Resources.subsync;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "ConfigDocumentDatesForm";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Konfiguracja dat na dokumentach";
            this.Load += new EventHandler(this.ConfigDocumentDatesForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Button buttonSave;
        private Button buttonCancel;
        private Label labelSalesInvoices;
        private ComboBox comboDocumentNetSalesValue;
        private ComboBox comboDocumentGrossSalesValue;
        private Label labelNetSalesInvoicesValue;
        private ComboBox comboLinkedDocumentDtAdd;
        private Label labelLinkedNoteCreatedDate;
        private ComboBox comboDocumentDate;
        private Label labelSalesDate;
        private ComboBox comboPaymentDate;
        private Label labelPaymentDate;
        private PictureBox pictureBoxInfo;
        private Label labelInfo;
        private ComboBox comboDocumentPosRasDate;
        private Label labelPosRasDate;
    }
}
