using App.Erp.Sync;
using SOLVONIX;
using SubSync2.Bindings;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SubSync2
{
    /// <summary>
    /// A list of documents on a tab of the main window: the filter and the "show document" request.
    /// </summary>
    internal interface IDocumentListControl
    {
        void ApplyFilter(string textToSearch);

        void AddOpenDocumentHandler(EventHandler handler);
    }

    /// <summary>
    /// The checkable grid of a main window tab (orders, returns), with a tool strip above it.
    /// </summary>
    internal class OrderTableBase : CheckableGridControl, IDocumentListControl
    {
        protected ToolStrip toolStrip1;
        protected ToolStripMenuItem сообщениеToolStripMenuItem;
        protected ToolStripMenuItem obslugiwaniuToolStripMenuItem;

        public OrderTableBase()
        {
            toolStrip1 = new ToolStrip();
            сообщениеToolStripMenuItem = new ToolStripMenuItem();
            obslugiwaniuToolStripMenuItem = new ToolStripMenuItem();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // сообщениеToolStripMenuItem
            // 
            сообщениеToolStripMenuItem.Name = "сообщениеToolStripMenuItem";
            сообщениеToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            сообщениеToolStripMenuItem.Text = "Kopiuj";
            сообщениеToolStripMenuItem.Click += CopySelectedToClipboard;
            // 
            // obslugiwaniuToolStripMenuItem
            // 
            obslugiwaniuToolStripMenuItem.Name = "obslugiwaniuToolStripMenuItem";
            obslugiwaniuToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            obslugiwaniuToolStripMenuItem.Text = "Otwórz w przeglądarce";
            // 
            // toolStrip1
            // 
            toolStrip1.Dock = DockStyle.Top;
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[] { сообщениеToolStripMenuItem, obslugiwaniuToolStripMenuItem });
            toolStrip1.Name = "toolStrip1";
            toolStrip1.TabIndex = 1;
            // 
            // OrderTableBase
            // 
            Controls.Add(toolStrip1);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        protected DataGridView OrdersDataGridView => grid;

        protected OrderTables OrdersTableType
        {
            get => Orders;
            set => Orders = value;
        }

        /// <summary>
        /// Builds the columns of T (captions, weights, visibility from its Header attributes), bound
        /// to the given rows or to an empty list.
        /// </summary>
        protected void AssignFormColumn<T>(SortableBindingList<T> items = null)
        {
            // The columns are generated from the bound type, which needs a binding context even
            // before the control is placed on a form.
            if (BindingContext == null)
            {
                BindingContext = new BindingContext();
            }
            if (items != null)
            {
                SetDataSource(items);
            }
            else
            {
                // Without rows the count is not raised: the host subscribes to it after the
                // control is built.
                grid.DataSource = new SortableBindingList<T>();
            }
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                DataGridViewColumn column = grid.Columns[property.Name];
                if (column == null)
                {
                    continue;
                }
                // A column without a Header (the document) stays hidden until the table shows it.
                HeaderAttribute header = property.GetCustomAttribute<HeaderAttribute>();
                column.Visible = header?.Visible ?? false;
                if (header == null)
                {
                    continue;
                }
                column.HeaderText = header.Name;
                if (header.FillWeight > 0)
                {
                    column.FillWeight = header.FillWeight * 100;
                }
            }
            // Only the check box can be edited; it and the import mark lead the row.
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.ReadOnly = column.Name != nameof(Binding_CustomDataTableBase.Check);
            }
            grid.Columns[nameof(Binding_CustomDataTableBase.Check)].DisplayIndex = 0;
            grid.Columns[nameof(Binding_CustomDataTableBase.Exported)].DisplayIndex = 1;
        }

        /// <summary>
        /// The rows checked on the list.
        /// </summary>
        protected T[] GetPagedItems<T>() => GetCheckedItems<T>();

        /// <summary>
        /// Asks the host to show the document of the selected row, as the grid's own menu item does.
        /// </summary>
        protected void ShowDocument(object sender, EventArgs e) => openDocumentItem.PerformClick();

        /// <summary>
        /// Hands an error over to the host's error box.
        /// </summary>
        protected void OrderReturnTable_MouseDown(object sender, Exception ex) => RaiseError(sender, ex);

        void IDocumentListControl.ApplyFilter(string textToSearch)
        {
            // Mono keeps the currency position while binding is suspended and refuses to hide
            // that row, so the position is first moved to the first row the filter keeps.
            if (grid.DataSource != null)
            {
                string searchValue = textToSearch.ToLower().Replace(" ", "").Trim();
                DataGridViewRow kept = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(m => string.IsNullOrWhiteSpace(searchValue)
                    || ((Binding_CustomDataTableBase)m.DataBoundItem).Index.Contains(searchValue));
                if (kept != null)
                {
                    ((CurrencyManager)BindingContext[grid.DataSource]).Position = kept.Index;
                }
            }
            ApplyFilter(textToSearch);
        }

        void IDocumentListControl.AddOpenDocumentHandler(EventHandler handler) => SubscribeDocumentRequested(handler);
    }
}
