using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Broker;
using Broker.BrokerTypes;

namespace SubSync2.Forms
{
    /// <summary>
    /// Choice of the shop's order statuses, read from the broker the caller passes. With
    /// allow_underlining an empty choice may be confirmed; with ship_filter a filter box narrows
    /// the list.
    /// </summary>
    public class SelectOrderStatusForm : Form
    {
        /// <summary>
        /// The checked statuses, set when the user confirms with OK.
        /// </summary>
        public IEnumerable<IdNamePair> current_statuses;

        private readonly BrokerProxy client;
        private readonly bool allow_underlining;
        private List<IdNamePair> statuses = new List<IdNamePair>();
        private readonly HashSet<string> checkedIds;

        private TextBox filterTextBox;
        private CheckedListBox statusListBox;
        private Button okButton;
        private Button cancelButton;

        public SelectOrderStatusForm(BrokerProxy client, IEnumerable<IdNamePair> current_statuses, bool allow_underlining, bool ship_filter)
        {
            InitializeComponent();
            this.client = client;
            this.current_statuses = current_statuses ?? new IdNamePair[0];
            this.allow_underlining = allow_underlining;
            checkedIds = new HashSet<string>(this.current_statuses.Select(s => s.id));
            filterTextBox.Visible = ship_filter;
        }

        private void SelectOrderStatusForm_Load(object sender, EventArgs e)
        {
            try
            {
                statuses = client.GetOrderStatusesCommand().Statuses ?? new List<IdNamePair>();
                FillList();
            }
            catch (Exception ex)
            {
                SOLVONIX.Helper.ErrorBox(this, ex);
                Close();
            }
        }

        private void FillList()
        {
            statusListBox.Items.Clear();
            string filter = filterTextBox.Text.Trim();
            foreach (IdNamePair status in statuses.Where(s => filter.Length == 0 || (s.name ?? "").IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0))
            {
                statusListBox.Items.Add(status, checkedIds.Contains(status.id));
            }
        }

        private void statusListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            IdNamePair status = (IdNamePair)statusListBox.Items[e.Index];
            if (e.NewValue == CheckState.Checked) checkedIds.Add(status.id);
            else checkedIds.Remove(status.id);
        }

        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            FillList();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            List<IdNamePair> chosen = statuses.Where(s => checkedIds.Contains(s.id)).ToList();
            if (!chosen.Any() && !allow_underlining)
            {
                SOLVONIX.Helper.MessageBox(this, "Wybierz co najmniej jeden status.", null, MessageBoxIcon.Information);
                return;
            }
            current_statuses = chosen;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.filterTextBox = new TextBox();
            this.statusListBox = new CheckedListBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // filterTextBox
            // 
            this.filterTextBox.Location = new System.Drawing.Point(12, 12);
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Size = new System.Drawing.Size(360, 20);
            this.filterTextBox.TabIndex = 0;
            this.filterTextBox.TextChanged += new EventHandler(this.filterTextBox_TextChanged);
            // 
            // statusListBox
            // 
            this.statusListBox.CheckOnClick = true;
            this.statusListBox.Location = new System.Drawing.Point(12, 38);
            this.statusListBox.Name = "statusListBox";
            this.statusListBox.Size = new System.Drawing.Size(360, 274);
            this.statusListBox.TabIndex = 1;
            this.statusListBox.ItemCheck += new ItemCheckEventHandler(this.statusListBox_ItemCheck);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(216, 322);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(297, 322);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Anuluj";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // SelectOrderStatusForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 359);
            this.Controls.Add(this.filterTextBox);
            this.Controls.Add(this.statusListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectOrderStatusForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Wybór statusów zamówień";
            this.Load += new EventHandler(this.SelectOrderStatusForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
