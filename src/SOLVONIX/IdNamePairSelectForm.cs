/*
 * Shows a reusable dialog for choosing one item from a fixed list. ShowDialog preselects the item
 * whose id matches the given one, ignoring case. Enter in the search box jumps to the next item
 * below the selection whose displayed text contains the search text. OK stores the selection in
 * selected_item, which keeps its value until the next OK.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Media;

namespace SOLVONIX
{
	public class IdNamePairSelectForm : Form
	{
		private IEnumerable<IdNamePair> items;
		private IdNamePair _selected_item;
		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private ListBox listBox1;
		private Label label1;
		private TextBox textBoxSearch;
		private Button buttonOk;
		private Button buttonCancel;

		public IdNamePair selected_item
		{
			get
			{
				return _selected_item;
			}

			private set
			{
				_selected_item = value;
			}
		}

		public IdNamePairSelectForm(IEnumerable<IdNamePair> items)
		{
			InitializeComponent();
			this.items = items;
			listBox1.Items.AddRange(items.ToArray());
		}

		/// <summary>
		/// If no id matches, nothing is selected and OK stays disabled until the user picks an
		/// item.
		/// </summary>
		public DialogResult ShowDialog(Form parent, IdNamePair selected_item)
		{
			listBox1.ClearSelected();
			if (selected_item != null)
			{
				for(int i=0; i<listBox1.Items.Count; i++)
				{
					if (string.Compare(((IdNamePair)listBox1.Items[i]).id, selected_item.id, true) == 0)
					{
						listBox1.SelectedIndex = i;
						break;
					}
				}
			}
			return base.ShowDialog(parent);
		}

		private void TextBoxSearch_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				string search = textBoxSearch.Text;
				if (string.IsNullOrWhiteSpace(search))
					return;
				bool found_next = false;
				
				// The search starts below the current selection and does not wrap; when it finds
				// nothing it beeps and clears the selection, so the next Enter searches from the
				// top.
				for(int i= listBox1.SelectedIndex >= 0? listBox1.SelectedIndex + 1 :0; i<listBox1.Items.Count; i++)
				{					
					// Matching uses each item's displayed text, ignoring case.
					if ((listBox1.Items[i]?.ToString() ?? "").IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0)
					{
						listBox1.SelectedIndex = i;
						found_next = true;
						break;
					}						
				}
				if (!found_next)
				{
					SystemSounds.Beep.Play();
					listBox1.ClearSelected();
				}
			}

		}

		private void ButtonOk_Click(object sender, EventArgs e)
		{
			// Without a selection nothing happens; OK is disabled in that state as well.
			if (listBox1.SelectedItem != null)
			{
				selected_item = (IdNamePair)listBox1.SelectedItem;
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			// Cancel leaves selected_item unchanged.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			buttonOk.Enabled = listBox1.SelectedItem != null;
		}

		private void ListBox1_SelectedValueChanged(object sender, EventArgs e)
		{
			ListBox1_SelectedIndexChanged(sender, e);
		}

		private void ListBox1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A left double-click with an item selected acts like OK.
			if(e.Button==MouseButtons.Left && listBox1.SelectedItem != null)
				ButtonOk_Click(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			tableLayoutPanel1 = new TableLayoutPanel();
			listBox1 = new ListBox();
			label1 = new Label();
			textBoxSearch = new TextBox();
			buttonOk = new Button();
			buttonCancel = new Button();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// tableLayoutPanel1
			tableLayoutPanel1.ColumnCount = 3;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120f));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80f));
			tableLayoutPanel1.Controls.Add(listBox1, 0, 1);
			tableLayoutPanel1.Controls.Add(label1, 0, 0);
			tableLayoutPanel1.Controls.Add(textBoxSearch, 1, 0);
			tableLayoutPanel1.Controls.Add(buttonOk, 1, 2);
			tableLayoutPanel1.Controls.Add(buttonCancel, 2, 2);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 3;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 32f));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
			tableLayoutPanel1.Size = new Size(622, 450);
			tableLayoutPanel1.TabIndex = 0;
			tableLayoutPanel1.SetColumnSpan(listBox1, 3);
			// listBox1
			listBox1.Dock = DockStyle.Fill;
			listBox1.FormattingEnabled = true;
			listBox1.Location = new Point(3, 35);
			listBox1.Name = "listBox1";
			listBox1.Size = new Size(616, 372);
			listBox1.TabIndex = 0;
			listBox1.SelectedIndexChanged += ListBox1_SelectedIndexChanged;
			listBox1.SelectedValueChanged += ListBox1_SelectedValueChanged;
			listBox1.MouseDoubleClick += ListBox1_MouseDoubleClick;
			// label1
			label1.Anchor = AnchorStyles.Left;
			label1.AutoSize = true;
			label1.Location = new Point(3, 9);
			label1.Name = "label1";
			label1.Size = new Size(42, 13);
			label1.TabIndex = 1;
			label1.Text = "Szukaj:";
			// textBoxSearch
			textBoxSearch.AcceptsReturn = true;
			textBoxSearch.Anchor = AnchorStyles.Left;
			textBoxSearch.Location = new Point(123, 6);
			textBoxSearch.Name = "textBoxSearch";
			textBoxSearch.Size = new Size(255, 20);
			textBoxSearch.TabIndex = 2;
			textBoxSearch.KeyPress += TextBoxSearch_KeyPress;
			// buttonOk
			buttonOk.Anchor = AnchorStyles.Right;
			buttonOk.Enabled = false;
			buttonOk.Location = new Point(464, 418);
			buttonOk.Name = "buttonOk";
			buttonOk.Size = new Size(75, 23);
			buttonOk.TabIndex = 3;
			buttonOk.Text = "OK";
			buttonOk.UseVisualStyleBackColor = true;
			buttonOk.Click += ButtonOk_Click;
			// buttonCancel
			buttonCancel.Anchor = AnchorStyles.Right;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(545, 418);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(74, 23);
			buttonCancel.TabIndex = 4;
			buttonCancel.Text = "Anuluj";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += ButtonCancel_Click;
			// IdNamePairSelectForm
			AccessibleRole = AccessibleRole.None;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new Size(622, 450);
			Controls.Add(tableLayoutPanel1);
			Icon = LorbeTor.Properties.Resources.Relationship;
			MinimumSize = new Size(638, 489);
			Name = "IdNamePairSelectForm";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Wybierz element";
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			ResumeLayout(false);
		}
	}
}
