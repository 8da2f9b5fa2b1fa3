using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SubSync2.Forms
{
    /// <summary>
    /// Edits the payer NIP list of a tax rule, one NIP a line.
    /// </summary>
    public class TaxRuleNIPList : Form
    {
        /// <summary>
        /// The NIPs as edited, set when the user confirms with OK; blank lines are dropped.
        /// </summary>
        public IEnumerable<string> items;

        private Label infoLabel;
        private TextBox itemsTextBox;
        private Button okButton;
        private Button cancelButton;

        public TaxRuleNIPList(IEnumerable<string> items)
        {
            InitializeComponent();
            this.items = items;
            itemsTextBox.Lines = (items ?? new string[0]).ToArray();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            items = itemsTextBox.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.infoLabel = new Label();
            this.itemsTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSize = true;
            this.infoLabel.Location = new System.Drawing.Point(12, 9);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Text = "NIP płatnika (jeden w wierszu):";
            // 
            // itemsTextBox
            // 
            this.itemsTextBox.AcceptsReturn = true;
            this.itemsTextBox.Location = new System.Drawing.Point(12, 28);
            this.itemsTextBox.Multiline = true;
            this.itemsTextBox.Name = "itemsTextBox";
            this.itemsTextBox.ScrollBars = ScrollBars.Vertical;
            this.itemsTextBox.Size = new System.Drawing.Size(260, 220);
            this.itemsTextBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(116, 258);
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
            this.cancelButton.Location = new System.Drawing.Point(197, 258);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Anuluj";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // TaxRuleNIPList
            // 
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(284, 295);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.itemsTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaxRuleNIPList";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Lista NIP";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
