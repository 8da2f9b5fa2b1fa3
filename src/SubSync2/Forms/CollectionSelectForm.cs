using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Broker.BrokerTypes;

namespace SubSync2.Forms
{
    /// <summary>
    /// Choice of items from a list: several by default, one with single_choice.
    /// </summary>
    public class CollectionSelectForm : Form
    {
        /// <summary>
        /// The chosen items, set when the user confirms with OK.
        /// </summary>
        public List<IdNamePair> selected_items;

        private readonly bool single_choice;
        private CheckedListBox itemsListBox;
        private Button okButton;
        private Button cancelButton;

        public CollectionSelectForm(IEnumerable<IdNamePair> items, IEnumerable<IdNamePair> current_items, bool single_choice = false)
        {
            InitializeComponent();
            this.single_choice = single_choice;
            HashSet<string> current = new HashSet<string>((current_items ?? new IdNamePair[0]).Select(i => i.id));
            foreach (IdNamePair item in items)
            {
                itemsListBox.Items.Add(item, current.Contains(item.id));
            }
        }

        private void itemsListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // With a single choice, checking an item unchecks the others.
            if (single_choice && e.NewValue == CheckState.Checked)
            {
                foreach (int index in itemsListBox.CheckedIndices.Cast<int>().Where(i => i != e.Index).ToList())
                {
                    itemsListBox.SetItemChecked(index, false);
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            selected_items = itemsListBox.CheckedItems.Cast<IdNamePair>().ToList();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.itemsListBox = new CheckedListBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // itemsListBox
            // 
            this.itemsListBox.CheckOnClick = true;
            this.itemsListBox.Location = new System.Drawing.Point(12, 12);
            this.itemsListBox.Name = "itemsListBox";
            this.itemsListBox.Size = new System.Drawing.Size(360, 289);
            this.itemsListBox.TabIndex = 0;
            this.itemsListBox.ItemCheck += new ItemCheckEventHandler(this.itemsListBox_ItemCheck);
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
            // CollectionSelectForm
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
            this.Name = "CollectionSelectForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Wybór";
            this.ResumeLayout(false);
        }
    }
}
