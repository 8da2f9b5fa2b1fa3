using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Broker.BrokerTypes;

namespace SubSync2.Forms
{
    /// <summary>
    /// Choice of one item from a list. With allow_empty the list starts with an entry that
    /// chooses nothing.
    /// </summary>
    public class ItemSelectForm : Form
    {
        private const string EmptyEntry = "(brak)";

        /// <summary>
        /// The chosen item, set when the user confirms with OK; null for the empty entry.
        /// </summary>
        public IdNamePair selected_item;

        private ListBox itemsListBox;
        private Button okButton;
        private Button cancelButton;

        public ItemSelectForm(IEnumerable<IdNamePair> items, IdNamePair selected, bool allow_empty)
        {
            InitializeComponent();
            selected_item = selected;
            if (allow_empty)
            {
                itemsListBox.Items.Add(EmptyEntry);
            }
            foreach (IdNamePair item in items)
            {
                itemsListBox.Items.Add(item);
                if (selected != null && item.id == selected.id)
                {
                    itemsListBox.SelectedItem = item;
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (itemsListBox.SelectedItem == null)
            {
                SOLVONIX.Helper.MessageBox(this, "Wybierz pozycję z listy.", null, MessageBoxIcon.Information);
                return;
            }
            selected_item = itemsListBox.SelectedItem as IdNamePair;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.itemsListBox = new ListBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // itemsListBox
            // 
            this.itemsListBox.Location = new System.Drawing.Point(12, 12);
            this.itemsListBox.Name = "itemsListBox";
            this.itemsListBox.Size = new System.Drawing.Size(360, 290);
            this.itemsListBox.TabIndex = 0;
            this.itemsListBox.DoubleClick += new EventHandler(this.okButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(216, 314);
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
            this.cancelButton.Location = new System.Drawing.Point(297, 314);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Anuluj";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // ItemSelectForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 351);
            this.Controls.Add(this.itemsListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItemSelectForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Wybór pozycji";
            this.ResumeLayout(false);
        }
    }
}
