/*
 * Shows an editable two-column mapping in which each left-hand item is paired with one right-hand
 * item, and hands the edited mapping back when OK is pressed. The constructor builds the two
 * source lists and picks an editing mode from the right-hand list's size. Up to the drop-down
 * limit, a combo box column is used; above it, the column is a read-only text column with a button
 * that opens IdNamePairSelectForm. On Load, one row per left item is put into mappings_state and
 * bound to the grid. OK swaps that working copy in as mapowanie.
 */
using Newtonsoft.Json;
using LorbeTor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace SOLVONIX
{
	public class IdNamePairMappingForm: Form
	{
		private List<IdNamePair> src_left;
		private List<IdNamePair> src_right;
		private IdNamePairMapping _mapowanie;
		private IdNamePairMapping mappings_state;
		private IdNamePairSelectForm input_box;
		private IContainer components;
		private DataGridView dataGridView1;
		private DataGridViewTextBoxColumn MethodStore;
		private DataGridViewComboBoxColumn MethodERP;
		private Button buttonOk;
		private DataGridViewButtonColumn ExpandButton;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem ręczneWprowadzanieToolStripMenuItem;
		private DataGridViewTextBoxColumn MethodERP_Text;
		private LorbeTor.Controls.TextBox inputBoxSearch;
		private Label searchLabel;

        /// <summary>
        /// True when the right list has more entries than the combo column's drop-down limit, e.g.
        /// 31 items against a limit of 30; this picks the button-and-dialog mode.
        /// </summary>
        private bool exceeds_max_list_length => (src_right?.Count() ?? 0) > MethodERP.MaxDropDownItems;

        public IdNamePairMapping mapowanie
		{
			get
			{
				return _mapowanie;
			}

			private set
			{
				_mapowanie = value;
			}
		}

        /// <summary>
        /// Formularz do edycji mapowań
        /// </summary>
        /// <param name="store">Lista ID i nazw elementów używanych w sklepie</param>
        /// <param name="erp">Lista ID i nazw elementów używanych w ERP</param>
        /// <param name="mapowanie">Istniejące mapowania</param>
        /// <param name="dialog_name">Nazwa formularza konfiguracji</param>
        /// <param name="column_store">Nazwa pierwszej kolumny</param>
        /// <param name="column_erp">Nazwa drugiej kolumny</param>
        public IdNamePairMappingForm(IEnumerable<IdNamePair> store, IEnumerable<IdNamePair> erp, IdNamePairMapping mapowanie, string dialog_name, string column_store, string column_erp, bool include_mapping_items)
		{
			InitializeComponent();
			src_left = new List<IdNamePair>(store);
			src_right = new List<IdNamePair>(erp);
			// Adds keys and values from the existing mapping that are missing from the lists, so
			// mapped items still get a row and can still be chosen; pairs with an empty id on
			// either side are skipped.
			if (mapowanie != null && include_mapping_items) {

				foreach (var item in mapowanie.Items) {
					if (!string.IsNullOrEmpty(item.key?.id) && !string.IsNullOrEmpty(item.value?.id)) {
						if(!src_left.Contains(item.key))
							src_left.Add(item.key);
						if (!src_right.Contains(item.value))
							src_right.Add(item.value);
					}
				}
			}
			store = src_left.OrderBy(el => el.id).ToList();
			erp = src_right.OrderBy(el => el.id).ToList();

			Text = dialog_name;
			MethodStore.HeaderText = column_store;
			MethodERP.HeaderText = column_erp;
			MethodERP_Text.HeaderText = column_erp;

			// A null mapping becomes empty so Load can read its Items.
			if (mapowanie == null)
				mapowanie = new IdNamePairMapping();
			this.mapowanie = mapowanie;
			// The grid edits this separate copy, so mapowanie keeps its old value until OK.
			mappings_state = new IdNamePairMapping();

			// Both ERP columns bind to "value"; one of them is removed here so that only one
			// editor stays.
			if (exceeds_max_list_length)
			{
				input_box = new IdNamePairSelectForm(erp);

				dataGridView1.Columns.Remove(MethodERP);
				MethodERP_Text.Visible = true;
				MethodERP_Text.ReadOnly = true;
				// Manual entry only toggles the combo column, which no longer exists in this mode.
				dataGridView1.ContextMenuStrip = null;
				// Attached only here, because ExpandButton is removed in the other mode.
				dataGridView1.CellContentClick += DataGridView1_CellContentClick;
			}
			else
			{
				dataGridView1.Columns.Remove(ExpandButton);
			}
		}

		/// <summary>
		/// Formularz do edycji mapowań
		/// </summary>
		/// <param name="store">Lista ID i nazw elementów używanych w sklepie</param>
		/// <param name="erp">Lista ID i nazw elementów używanych w ERP</param>
		/// <param name="mapowanie">Istniejące mapowania</param>
		/// <param name="dialog_name">Nazwa formularza konfiguracji</param>
		/// <param name="column_store">Nazwa pierwszej kolumny</param>
		/// <param name="column_erp">Nazwa drugiej kolumny</param>
		public IdNamePairMappingForm(IEnumerable<IdNamePair> store, IEnumerable<IdNamePair> erp, IdNamePairMapping mapowanie, string dialog_name, string column_store, string column_erp): this(store, erp, mapowanie, dialog_name, column_store, column_erp, false)
		{ }

		private void DataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (sender == null || e?.RowIndex < 0)
				return;
			if (e.ColumnIndex == ExpandButton.Index)
			{
				// Rows are bound to mappings_state.Items, so changing item.value here updates the
				// mapping directly.
				IdNamePairMapping.IdNamePairMappingItem item = (IdNamePairMapping.IdNamePairMappingItem)dataGridView1.Rows[e.RowIndex].DataBoundItem;
				if (input_box.ShowDialog(this, item?.value) == DialogResult.OK)
				{
					item.value = input_box.selected_item;
					dataGridView1.Refresh();
				}
			}
		}

		private void IdNamePairForm_Load(object sender, EventArgs e)
		{
			try {
				//Tutaj wczytałem wszystkich dostępnych przewoźników
				if (!exceeds_max_list_length) {
					// The empty entry lets the user clear a row's mapping.
					MethodERP.Items.Add("");

					if (src_right.Count() > MethodERP.MaxDropDownItems)
					{
						var mapped_items = src_right.Intersect(mapowanie.Items.Select(x => x.value));
						MethodERP.Items.AddRange(mapped_items.Take(MethodERP.MaxDropDownItems).ToArray());
						MethodERP.Items.AddRange(src_right.Except(mapped_items).Take(MethodERP.MaxDropDownItems - mapped_items.Count()).ToArray());
					}
					else
						MethodERP.Items.AddRange(src_right.ToArray());
				}
				//Sprawdzam też czy było już takie mapowania i jeśli tak to
				//odznaczam je z przewoźników
				foreach (IdNamePair val in src_left)
				{
					IdNamePair existing = null;
					if (mapowanie != null && mapowanie.Contains(val))
					{
						existing = mapowanie.GetValue(val);
					}
					if(existing != null)
					{
						bool found_in_items = false;
						// In list mode, an existing value is kept only if the right list has the
						// same id, compared without regard to case.
						if (exceeds_max_list_length)
							found_in_items = src_right.Where(x => string.Compare(x.id, existing.id, true) == 0).Any();
						else
						{
							// A combo cell's value has to be one of the column's Items, so the
							// existing value is replaced by the Items entry with an equal id.
							foreach (var item in MethodERP.Items)
								if (item is IdNamePair && ((IdNamePair)item).id == existing.id)
								{
									existing = (IdNamePair)item;
									found_in_items = true;
									break;
								}
						}

						// Values that cannot be shown leave the row empty.
						if (!found_in_items)
						{
							existing = null;
						}
							
					}
						
					mappings_state.Items.Add(new IdNamePairMapping.IdNamePairMappingItem
					{
						key = val,
						value = existing
					});
				}
				dataGridView1.AutoGenerateColumns = false;
				dataGridView1.DataSource = mappings_state.Items;
			}
			catch (Exception ex)
			{
				// Load errors close the form with Abort rather than leaving it half-filled.
				MessageBox.Show(this, ex.Message + "\r\n" + ex.StackTrace, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.Abort;
				Close();
			}
		}

		/// <summary>
		/// Having a handler keeps the grid from showing its own error dialog when a cell value does
		/// not fit its column.
		/// </summary>
		private void DataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{

		}

		/// <summary>
		/// Gdy kliknę OK
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ButtonOk_Click(object sender, EventArgs e)
		{
			// Commits a cell that is still being edited so that its value reaches mappings_state.
			dataGridView1.EndEdit();
			mappings_state.RemoveEmptyItems();
			// The edited copy replaces mapowanie, so the instance given to the constructor is not
			// changed.
			mapowanie = mappings_state;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void ręczneWprowadzanieToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MethodERP_Text.Visible = ręczneWprowadzanieToolStripMenuItem.Checked;
			MethodERP.Visible = !ręczneWprowadzanieToolStripMenuItem.Checked;
		}

		private void SingleInputBox_Search_KeyUp(object sender, KeyEventArgs e)
		{
			// The search text is lowercased, double spaces are reduced once, and the ends are
			// trimmed; for example "  DHL  Express " becomes "dhl express", which then matches as
			// a substring of a key's name or id.
			string search_item = inputBoxSearch.Text.ToLower().Replace("  ", " ").Trim();
			dataGridView1.SuspendCurrencyManager(this);
			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				// Empty search text shows every row again.
				if (string.IsNullOrWhiteSpace(search_item))
					row.Visible = true;
				else
				{
					var item = (IdNamePairMapping.IdNamePairMappingItem)row.DataBoundItem;
					string name = item.key.name;
					string id = item.key.id;

					row.Visible = name.ToLower().Contains(search_item) || id.ToLower().Contains(search_item);
				}
			}
			dataGridView1.ResumeCurrencyManager(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// MaxDropDownItems = 30 set here is the threshold that exceeds_max_list_length uses.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			dataGridView1 = new DataGridView();
			MethodStore = new DataGridViewTextBoxColumn();
			MethodERP = new DataGridViewComboBoxColumn();
			MethodERP_Text = new DataGridViewTextBoxColumn();
			ExpandButton = new DataGridViewButtonColumn();
			contextMenuStrip1 = new ContextMenuStrip(components);
			ręczneWprowadzanieToolStripMenuItem = new ToolStripMenuItem();
			buttonOk = new Button();
			searchLabel = new Label();
			inputBoxSearch = new LorbeTor.Controls.TextBox();
			((ISupportInitialize)dataGridView1).BeginInit();
			contextMenuStrip1.SuspendLayout();
			SuspendLayout();
			// dataGridView1
			dataGridView1.AllowUserToAddRows = false;
			dataGridView1.AllowUserToDeleteRows = false;
			dataGridView1.AllowUserToResizeRows = false;
			dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridView1.Columns.AddRange(new DataGridViewColumn[] { MethodStore, MethodERP, MethodERP_Text, ExpandButton });
			dataGridView1.ContextMenuStrip = contextMenuStrip1;
			dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
			dataGridView1.Location = new Point(16, 43);
			dataGridView1.Margin = new Padding(4);
			dataGridView1.Name = "dataGridView1";
			dataGridView1.RowHeadersVisible = false;
			dataGridView1.Size = new Size(893, 473);
			dataGridView1.TabIndex = 0;
			dataGridView1.DataError += DataGridView1_DataError;
			// MethodStore
			MethodStore.DataPropertyName = "key";
			MethodStore.FillWeight = 99.2552f;
			MethodStore.HeaderText = "Metoda dostawy w sklepie";
			MethodStore.Name = "MethodStore";
			MethodStore.ReadOnly = true;
			// MethodERP
			MethodERP.DataPropertyName = "value";
			MethodERP.FillWeight = 99.2552f;
			MethodERP.HeaderText = "Metoda dostawy w ERP";
			MethodERP.MaxDropDownItems = 30;
			MethodERP.Name = "MethodERP";
			// MethodERP_Text
			MethodERP_Text.DataPropertyName = "value";
			MethodERP_Text.HeaderText = "Metoda dostawy w ERP";
			MethodERP_Text.Name = "MethodERP_Text";
			MethodERP_Text.Visible = false;
			// ExpandButton
			ExpandButton.FillWeight = 50.5759f;
			ExpandButton.HeaderText = "Wybierz";
			ExpandButton.Name = "ExpandButton";
			ExpandButton.Resizable = DataGridViewTriState.True;
			ExpandButton.SortMode = DataGridViewColumnSortMode.Automatic;
			ExpandButton.Text = "Wybierz";
			ExpandButton.UseColumnTextForButtonValue = true;
			// contextMenuStrip1
			contextMenuStrip1.Items.AddRange(new ToolStripItem[] { ręczneWprowadzanieToolStripMenuItem });
			contextMenuStrip1.Name = "contextMenuStrip1";
			contextMenuStrip1.Size = new Size(191, 26);
			// ręczneWprowadzanieToolStripMenuItem
			ręczneWprowadzanieToolStripMenuItem.CheckOnClick = true;
			ręczneWprowadzanieToolStripMenuItem.Name = "ręczneWprowadzanieToolStripMenuItem";
			ręczneWprowadzanieToolStripMenuItem.Size = new Size(190, 22);
			ręczneWprowadzanieToolStripMenuItem.Text = "Ręczne wprowadzanie";
			ręczneWprowadzanieToolStripMenuItem.Click += ręczneWprowadzanieToolStripMenuItem_Click;
			// buttonOk
			buttonOk.Location = new Point(809, 523);
			buttonOk.Margin = new Padding(4);
			buttonOk.Name = "buttonOk";
			buttonOk.Size = new Size(100, 28);
			buttonOk.TabIndex = 1;
			buttonOk.Text = "OK";
			buttonOk.UseVisualStyleBackColor = true;
			buttonOk.Click += ButtonOk_Click;
			// searchLabel
			searchLabel.AutoSize = true;
			searchLabel.Location = new Point(690, 9);
			searchLabel.Name = "searchLabel";
			searchLabel.Size = new Size(41, 16);
			searchLabel.TabIndex = 3;
			searchLabel.Text = "Filtruj:";
			// inputBoxSearch
			inputBoxSearch.BorderStyle = BorderStyle.FixedSingle;
			inputBoxSearch.Font = new Font("Microsoft Sans Serif", 8.25f);
			inputBoxSearch.ForeColor = Color.FromArgb(87, 87, 87);
			inputBoxSearch.Location = new Point(737, 7);
			inputBoxSearch.Name = "inputBoxSearch";
			inputBoxSearch.PlaceHolder = null;
			inputBoxSearch.Size = new Size(171, 20);
			inputBoxSearch.TabIndex = 2;
			inputBoxSearch.KeyUp += SingleInputBox_Search_KeyUp;
			// IdNamePairMappingForm
			AcceptButton = buttonOk;
			AutoScaleDimensions = new SizeF(8f, 16f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(925, 566);
			Controls.Add(searchLabel);
			Controls.Add(inputBoxSearch);
			Controls.Add(buttonOk);
			Controls.Add(dataGridView1);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Icon = LorbeTor.Properties.Resources.Relationship;
			Margin = new Padding(4);
			MaximizeBox = false;
			Name = "IdNamePairMappingForm";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Mapownaie";
			Load += IdNamePairForm_Load;
			((ISupportInitialize)dataGridView1).EndInit();
			contextMenuStrip1.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
