/*
 * Hosts a DataGridView whose rows carry a check box and lets the user check all, uncheck all or
 * flip the selected rows, filter rows by search text, copy selected values and ask for a document
 * by its number. Derived controls bind data through SetDataSource and read it back through
 * GetCheckedItems or GetSelectedItems. Every change to the check state ends in RaiseCheckedCount,
 * which counts checked rows and sends the count with Orders through _cellEndEdit. Failures are
 * logged and passed to the host through _errorBoxHandler, and document requests go to the handlers
 * added by SubscribeDocumentRequested. The host should subscribe to both events before data is
 * set.
 */
using App.Resources2;
using Newtonsoft.Json;
using SOLVONIX;
using SOLVONIX.Bindings;
using SubSync2;
using SubSync2.Bindings;
using SubSync2.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace App.Erp.Sync
{
    internal class CheckableGridControl : UserControl
    {
        /// <summary>
        /// field_held reads the cell in this column, while the menu actions write the bound item's
        /// Check property, so both describe the same state only when this column is bound to that
        /// property.
        /// </summary>
        const string col_checkbox = "Check";
        const string col_pobrano = "Exported";
        /// <summary>
        /// Sent unchanged with every count, so a host that listens to several grids can tell which
        /// table the count came from.
        /// </summary>
        protected OrderTables Orders;
        public event EventHandler<Exception> _errorBoxHandler;
        /// <summary>
        /// Carries the number of checked rows, hidden rows included, together with Orders.
        /// </summary>
        public event EventHandler<(int zaznaczone, OrderTables type)> _cellEndEdit;
        protected DataGridView grid;
        protected ContextMenuStrip contextMenu;
        protected ToolStripMenuItem checkAllItem;
        protected ToolStripMenuItem uncheckAllItem;
        protected ToolStripMenuItem toggleSelectedItem;
        protected ToolStripMenuItem previewItem;
        protected ToolStripMenuItem openDocumentItem;
        protected ToolStripMenuItem copyItem;
        /// <summary>
        /// Wyzwalany przy zmianie zaznaczenia.
        /// </summary>
        public event EventHandler SelectionChanged;
        /// <summary>
        /// Filled only through SubscribeDocumentRequested. Its handlers receive the chosen document
        /// number as the sender.
        /// </summary>
        private event EventHandler _pokazDokumentHandler;

        System.ComponentModel.IContainer components = null;
        public CheckableGridControl()
        {
            InitializeComponent();
            // Opening recomputes which items are enabled from the current selection each time the
            // menu is shown.
            this.contextMenu.Opening += this.Streeam_Orders_For_Supplier_UserControl_contextMenuStrip_Opening;
            var type = this.grid.GetType();
            // DataGridView keeps DoubleBuffered protected, so it is set by reflection to cut
            // flicker on repaint. SetValue throws if the property lookup returns null.
            var property = type.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            property.SetValue(this.grid, true, null);
        }
        /// <summary>
        /// The host must subscribe to _errorBoxHandler before any error is raised.
        /// </summary>
        protected void RaiseError(object sender, Exception ex) => this._errorBoxHandler(sender, ex);
        /// <summary>
        /// Binding restores Fill sizing, which EnableGrid turns off, and reports the starting count
        /// at once: a list with three rows already checked sends 3.
        /// </summary>
        protected void SetDataSource<T>(SortableBindingList<T> items)
        {
            this.grid.DataSource = items;
            this.grid.RefreshEdit();
            this.grid.Refresh();
            this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            RaiseCheckedCount(null, null);
        }

        private void DataGridView_CurrentCellDirtyStateChanged(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Ending the edit on mouse-up pushes the checkbox value into the bound item at once,
            // which fires CellEndEdit and updates the count.
            if(e.ColumnIndex == this.grid.Columns[col_checkbox].Index)
            {
                grid.EndEdit();
            }
        }

        private void zaznacz_wszystko_Click(object sender, EventArgs e) => _field_Check(this, true);
        private void odznacz_wszystko_Click(object sender, EventArgs e) => _field_Check(this, false);
        /// <summary>
        /// Shared by both menu actions. The sender is passed on to RaiseCheckedCount.
        /// </summary>
        private void _field_Check(object sender, bool value)
        {
            // This covers all rows, including those hidden by ApplyFilter.
            foreach (DataGridViewRow item in this.grid.Rows)
            {
                (item.DataBoundItem as Binding_CustomDataTableBase).Check = value;
            }
            // Bound items were changed directly, so the grid is repainted to show them.
            grid.RefreshEdit();
            grid.Refresh();
            RaiseCheckedCount(sender, null);
        }
        private void _ContextMenu_invertSelect_Click(object sender, EventArgs e)
        {
            // Only selected rows flip, and each one flips independently of the others.
            foreach (DataGridViewRow item in this.grid.SelectedRows)
            {
                var item_bind = (Binding_CustomDataTableBase)item.DataBoundItem;
                item_bind.Check = !item_bind.Check;
            }
            this.grid.RefreshEdit();
            this.grid.Refresh();
            RaiseCheckedCount(sender, null);
        }
        /// <summary>
        /// It scans every row, hidden or not, so with five rows, two of them checked and one of
        /// those filtered out, the count is still 2.
        /// </summary>
        internal void RaiseCheckedCount(object sender, DataGridViewCellEventArgs e)
        {
            int i = 0;
            foreach (DataGridViewRow item in this.grid.Rows)
            {
                bool wynik = field_held(item);
                if (wynik)
                {
                    ++i;
                }
            }
            // The event is invoked without a null check, so the host must subscribe before any
            // data is set or any row is checked.
            _cellEndEdit(this, (i, Orders));
        }
        internal void ApplyFilter(string textToSearch)
        {
            if (this.grid.DataSource == null)
                return;
            // Search text is lower-cased with spaces removed ("AB 12" becomes "ab12"). Contains is
            // ordinal, so a row matches only if Index holds that same form.
            string searchValue = textToSearch.ToLower().Replace(" ", "").Trim();
            var cm = (CurrencyManager)this.BindingContext[this.grid.DataSource];
            // Binding is suspended while rows are hidden because DataGridView refuses to make the
            // current row invisible while bound.
            cm.SuspendBinding();
            foreach (DataGridViewRow item in this.grid.Rows)
            {
                // Text made only of spaces becomes empty above, so every row is shown again.
                if (string.IsNullOrWhiteSpace(searchValue))
                {
                    item.Visible = true;
                }
                else
                {
                    item.Visible = (item.DataBoundItem as Binding_CustomDataTableBase).Index.Contains(searchValue);
                }

            }
            cm.ResumeBinding();
        }

        /// <summary>
        /// Rows are tested by their cell value and returned in grid order, hidden rows included. T
        /// must match the bound item type, or the cast throws InvalidCastException.
        /// </summary>
        protected T[] GetCheckedItems<T>()
        {
            var list = new List<T>();
            foreach (DataGridViewRow item in this.grid.Rows)
            {
                bool wynik = field_held(item);
                if (wynik)
                {
                    list.Add((T)item.DataBoundItem);
                }
            }
            return list.ToArray();
        }
        /// <summary>
        /// Items come in the order of SelectedRows, which need not be the order shown on screen.
        /// The cast to T has the same rule as in GetCheckedItems.
        /// </summary>
        protected T[] GetSelectedItems<T>()
        {
            var list = new List<T>();
            foreach (DataGridViewRow item in this.grid.SelectedRows)
            {
                list.Add((T)item.DataBoundItem);
            }
            return list.ToArray();
        }

        /// <summary>
        /// A null cell counts as unchecked.
        /// </summary>
        private bool field_held(DataGridViewRow item)
            => (item.Cells[col_checkbox].Value != null && (bool)item.Cells[col_checkbox].Value);

        private void cellFormattingValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            RaiseCheckedCount(sender, e);
        }

        /// <summary>
        /// Also makes the grid usable. After this, a later SetDataSource turns Fill sizing back on.
        /// </summary>
        internal void EnableGrid()
        {
            // With Fill turned off, columns keep their present widths and no longer stretch on
            // resize.
            this.grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            grid.Enabled = true;
        }

        private void Streeam_Orders_For_Supplier_UserControl_contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The preview item is usable only when exactly one row is selected.
            previewItem.Enabled = this.grid.SelectedRows.Count == 1;
            // The document check runs only while the preview item is visible, and it requires the
            // row to be a DocumentRow.
            if (previewItem.Visible)
            {
                openDocumentItem.Enabled = 
                    this.grid.SelectedRows.Count == 1
                    && !string.IsNullOrEmpty((grid.SelectedRows[0].DataBoundItem as DocumentRow).Document);
            }
        }

        /// <summary>
        /// Bound to the copy menu item. Nothing is copied when no row is selected. Exceptions from
        /// the cell lookup or the clipboard are caught, logged and reported to the host, so they do
        /// not reach the menu.
        /// </summary>
        protected void CopySelectedToClipboard(object sender, EventArgs e)
        {
            if (this.grid.SelectedRows.Count < 1)
            {
                return;
            }
            try
            {
                string tekst;
                // The menu item's Tag names the column to copy. An empty Tag copies the row Ids,
                // and a null Id becomes an empty line.
                string name_column = $"{(sender as ToolStripMenuItem )?.Tag}";
                if (!string.IsNullOrWhiteSpace(name_column))
                {
                    var wartosc = from DataGridViewRow row in this.grid.SelectedRows
                                  select row.Cells[name_column].Value.ToString();
                    // Two selected rows give two lines joined by Environment.NewLine, with no
                    // trailing line break.
                    tekst = string.Join(Environment.NewLine, wartosc);
                }
                else
                {
                    var wartosc = from DataGridViewRow row in this.grid.SelectedRows
                                  let dtable = row.DataBoundItem as IOrderListRow
                                  select dtable.Id?.ToString();
                    tekst = string.Join(Environment.NewLine, from w in wartosc select w);
                }
                // Clipboard.SetText throws on an empty string, so empty text is skipped.
                if (!string.IsNullOrEmpty(tekst))
                    Clipboard.SetText(tekst);
            }
            catch (Exception ex)
            {
                // The error is logged first and then sent to the host through RaiseError.
                EventLog.Write(ex, StringTable.CachedString5412());
                RaiseError(this, ex);
            }
        }
        /// <summary>
        /// components owns the context menu. The grid is a child control and is disposed by
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu and the grid. CellEndEdit recounts checked rows, CellMouseUp
        /// commits check box edits, and SelectionChanged is relayed to the host. The preview item
        /// gets no Click handler here, and the open document item gets one only through
        /// SubscribeDocumentRequested.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkAllItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toggleSelectedItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDocumentItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grid = new System.Windows.Forms.DataGridView();
            this.contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkAllItem,
            this.uncheckAllItem,
            this.toggleSelectedItem,
            this.previewItem,
            this.openDocumentItem,
            this.copyItem});
            this.contextMenu.Name = "_contextMenuStrip";
            this.contextMenu.Size = new System.Drawing.Size(278, 114);
            // 
            // checkAllItem
            // 
            this.checkAllItem.Name = "_conextMenu_selectAll";
            this.checkAllItem.ShortcutKeyDisplayString = "Ctrl + A";
            this.checkAllItem.ShortcutKeys = Keys.Control | Keys.Oemplus;
            this.checkAllItem.Size = new System.Drawing.Size(277, 22);
            this.checkAllItem.Text = "Zaznacz wszystko";
            this.checkAllItem.Click += new System.EventHandler(this.zaznacz_wszystko_Click);
            // 
            // uncheckAllItem
            // 
            this.uncheckAllItem.Name = "_conextMenu_UnselectAll";
            this.uncheckAllItem.ShortcutKeyDisplayString = "Ctrl+D";
            this.uncheckAllItem.ShortcutKeys = Keys.Control | Keys.OemMinus;
            this.uncheckAllItem.Size = new System.Drawing.Size(277, 22);
            this.uncheckAllItem.Text = "Odznacz wszystko";
            this.uncheckAllItem.Click += new System.EventHandler(this.odznacz_wszystko_Click);
            // 
            // toggleSelectedItem
            // 
            this.toggleSelectedItem.Name = "_conextMenu_invert";
            this.toggleSelectedItem.ShortcutKeys = Keys.Control | Keys.Space;
            this.toggleSelectedItem.Size = new System.Drawing.Size(277, 22);
            this.toggleSelectedItem.Text = "Zaznaczaj dotychczasowo odznaczone, a odznaczaj dotychczasowo zanzaczone";
            this.toggleSelectedItem.Click += new System.EventHandler(this._ContextMenu_invertSelect_Click);
            // 
            // copyItem
            // 
            this.copyItem.Name = "_conextMenu_copy";
            this.copyItem.Size = new System.Drawing.Size(277, 22);
            this.copyItem.Text = "Kopiuj zawartość schrankuj";
            this.copyItem.Click += new System.EventHandler(this.CopySelectedToClipboard);
            // 
            // previewItem
            // 
            this.previewItem.Name = "_conextMenu_pokazKosztNaZamowieniu";
            this.previewItem.ShortcutKeys = Keys.F3;
            this.previewItem.Size = new System.Drawing.Size(277, 22);
            this.previewItem.Text = "Pokaż koszt na zamówieniu";
            // 
            // openDocumentItem
            // 
            this.openDocumentItem.Name = "_conextMenu_pokazDokument";
            this.openDocumentItem.ShortcutKeys = Keys.F4;
            this.openDocumentItem.Size = new System.Drawing.Size(277, 22);
            this.openDocumentItem.Text = "Pokaż dokument";
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.ContextMenuStrip = this.contextMenu;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "_dataGridView";
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(1382, 282);
            this.grid.TabIndex = 2;
            this.grid.VirtualMode = true;
            this.grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.cellFormattingValueChanged);
            this.grid.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView_CurrentCellDirtyStateChanged);
            this.grid.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.grid);
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(1382, 282);
            this.contextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Sygnalizuje zmiane zaznaczenia.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // The grid, not this control, is passed on as the sender.
            SelectionChanged?.Invoke(sender, e);
        }
        /// <summary>
        /// Handlers add up in _pokazDokumentHandler, and each of them gets every request.
        /// </summary>
        public void SubscribeDocumentRequested(EventHandler eventHandler)
        {
            this._pokazDokumentHandler += eventHandler;
            // Call this once, because each call attaches another Click handler and the request is
            // raised again for each one.
            openDocumentItem.Click += this._conextMenu_pokazDokument_Click;
        }
        /// <summary>
        /// The request needs exactly one selected row. Its Document text is trimmed, split into
        /// numbers and reduced to one chosen number, which is then sent to the subscribers.
        /// </summary>
        private void _conextMenu_pokazDokument_Click(object sender, EventArgs e)
        {
            if (this.grid.SelectedRows.Count != 1) return;
            try
            {
                string? wybrany = null;
                string? numery = (grid.SelectedRows[0].DataBoundItem as DocumentRow).Document;
                // The suffix is cut only when the text both contains and ends with the two table
                // strings. Otherwise it is split as it stands.
                if (!string.IsNullOrEmpty(numery) && numery.Contains(StringTable.TextItem22()) && numery.EndsWith(StringTable.TextItem23()))
                {
                    // This cuts from the character before the first '(', so "FV 1 (2)" becomes "FV
                    // 1".
                    numery = numery.Substring(0, numery.IndexOf('(') - 1);
                }
                // If the separator setting is ";", then "FV 1;FV 2" yields two numbers and opens
                // the choice dialog, while "FV 1" yields one number and is sent straight away.
                if (!string.IsNullOrEmpty(numery))
                {
                    // The configured separator splits the field into document numbers, and empty
                    // pieces are dropped.
                    string[] l = numery.Split([Settings.GetString("zestaw_symboli_do_rozdzielenia_listy_dokumentow2")], StringSplitOptions.RemoveEmptyEntries);
                    // With several numbers the user picks one. Cancelling leaves nothing chosen,
                    // so no request is raised.
                    if (l.Length > 1)
                    {
                        // Each number is used as both id and name, so the returned id is the
                        // number itself.
                        var cs = new CollectionSelectForm(from f in l select new IdNamePair(f, f), null, true);
                        if (cs.ShowDialog(this) == DialogResult.OK)
                        {
                            wybrany = cs.selected_items?.FirstOrDefault()?.id;
                        }
                    }
                    else if (l.Any())
                    {
                        wybrany = l.FirstOrDefault();
                    }
                    if (!string.IsNullOrEmpty(wybrany))
                    {
                        // The chosen number is passed as the sender.
                        _pokazDokumentHandler(wybrany, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with no message text, then reported to the host.
                EventLog.Write(ex, null);
                RaiseError(this, ex);
            }
        }
    }
}
