/*
 * Lets the user fill in symbols for the product positions of one order that have none, then either
 * send them through a broker command or accept them as typed. The load handler wraps each
 * qualifying OrderPosition in an OrderPositionRow bound to the grid, so grid edits and catalogue
 * picks land directly on the order's positions. AssignSymbols builds one ProductSymbolAssignment
 * per row and sends them in a single call. It copies successful results back onto positions
 * matched by remote line id, and closes with OK only when no result failed. Confirm closes with OK
 * without any broker call, and the closing handler asks a Yes/No/Cancel question once the grid has
 * been edited.
 */
using App.Resources2;
using Broker;
using Broker.BrokerTypes;
using SOLVONIX;
using SOLVONIX.Helpers;
using SubSync2.BLL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SubSync2.Forms
{
    public partial class LearnSymbolsForm : Form
    {
        private readonly FormLocker formLocker;
        /// <summary>
        /// Set by any committed cell edit; it decides whether closing asks the three-way question.
        /// </summary>
        private bool hasChanges;

        /// <summary>
        /// Filled in the load handler, so AssignSymbols, Confirm and the menu handlers rely on Load
        /// having run first.
        /// </summary>
        private SortableBindingList<OrderPositionRow> rows;
        /// <summary>
        /// The order whose positions are edited in place and later updated with the broker's
        /// results.
        /// </summary>
        private readonly Order order;
        private readonly Sfera sfera;
        private readonly MainForm mainForm;
        /// <summary>
        /// Re-entrancy guard for the closing handler, reset in its finally block.
        /// </summary>
        private bool isClosing;

        /// <summary>
        /// mainForm and sfera are used only by the catalogue picker in the link-column handler.
        /// </summary>
        public LearnSymbolsForm(MainForm mainForm, Order Order, Sfera sfera)
        {
            InitializeComponent();
            this.mainForm = mainForm;

            formLocker = new FormLocker(this, progressBar);

            order = Order;
            hasChanges = false;
            this.sfera = sfera;
            isClosing = false;
        }

        private void LearnSymbolsForm_Load(object sender, EventArgs e)
        {
            // Appends the order's formatted number and the payer's formatted name, between table
            // texts, to the title set by InitializeComponent.
            Text += StringTable.aUp() + order.GetFormattedNumber() + StringTable.TextItem22() + order.CustomerPayment.GetFormattedName() + StringTable.TextItem23();

            // Only product positions with a null, empty or whitespace symbol are listed. Each row
            // wraps the live OrderPosition, so edits in the grid write straight into
            // order.Positions.
            rows = new SortableBindingList<OrderPositionRow>(order.Positions
                .Where(position => string.IsNullOrWhiteSpace(position.symbol) && position.type == OrderPosition.PositionType.Product)
                .Select(CreateRow));

            dataGridView.DataSource = rows;
            // Overrides the default selection colour for the single full-row selection the
            // designer allows.
            dataGridView.DefaultCellStyle.SelectionBackColor = Color.LightBlue;
        }

        private void fetchTSButton_Click(object sender, EventArgs e)
        {
            // Same send path as answering Yes when closing with edits.
            AssignSymbols();
        }

        private void LearnSymbolsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isClosing)
                return;
            isClosing = true;
            // The handler unhooks itself so that a Close() reached from inside it cannot run the
            // prompt again. The finally block hooks it back on even when the close is cancelled,
            // so the next close attempt asks again.
            FormClosing -= LearnSymbolsForm_FormClosing;
            try
            {
                if (hasChanges)
                {
                    // Asked only after at least one cell value changed; otherwise the close goes
                    // straight to the Cancel result below.
                    var h = SOLVONIX.Helper.MessageBox(this, StringTable.aUQ(), StringTable.abM(), MessageBoxIcon.Question, MessageBoxButtons.YesNoCancel);
                    if (h == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (h == DialogResult.Yes)
                    {
                        // On Yes the close goes ahead only if AssignSymbols finds no errors,
                        // because it then closes the form itself. If the user declines the
                        // empty-symbol prompt, or errors are shown, this close attempt is
                        // cancelled.
                        AssignSymbols();
                        if (DialogResult != DialogResult.OK)
                            e.Cancel = true;
                        return;
                    }
                }
                // Reached with no edits or on No. The form closes with Cancel, but typed symbols
                // already sit on order.Positions because the rows wrap live positions, so No does
                // not undo them.
                DialogResult = DialogResult.Cancel;
            }
            finally
            {
                isClosing = false;
                FormClosing += LearnSymbolsForm_FormClosing;
            }
        }

        private void AssignSymbols()
        {
            // Committing the cell being edited first makes the last typed symbol part of rows.
            // Otherwise, with EditOnEnter, it would be lost.
            dataGridView.EndEdit();
            // Collects the message of each failed result for a single error box after the loop.
            List<string> errors = new List<string>();

            // Rows with a blank symbol are still sent once the user agrees. Their Symbol goes out
            // as it stands, which may be null or whitespace.
            bool hasEmptySymbols = rows.Where(row => string.IsNullOrWhiteSpace(row.Symbol)).Any();
            if (hasEmptySymbols)
            {
                var dialogResult = SOLVONIX.Helper.MessageBox(this, StringTable.aUq(), StringTable.abM(), MessageBoxIcon.Question, MessageBoxButtons.YesNo);
                if (dialogResult != DialogResult.Yes)
                    return;
            }

            try
            {
                // Null ids are sent as 0 by GetValueOrDefault. For example, a position with no
                // remote_line_id goes out with PositionID 0.
                List<ProductSymbolAssignment> products = rows.Select(row => new ProductSymbolAssignment
                {
                    ProductID = row.ProductID.GetValueOrDefault(),
                    PositionID = row.PositionID.GetValueOrDefault(),
                    Symbol = row.Symbol
                }).ToList();

                // When the form was opened with no symbol-less product positions, nothing is sent
                // and the form closes with OK.
                if (products.Any())
                {
                    // The proxy is disposed at the end of this if block, so it lives for one
                    // AssignProductSymbolCommand call only.
                    using var broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform);
                    // One request carries all rows, and the reply is walked result by result.
                    var results = broker.AssignProductSymbolCommand(products);

                    foreach (var res in results.Results)
                    {
                        // A successful result's message becomes the position's symbol, replacing
                        // whatever the user typed for it.
                        if (res.success)
                        {
                            // Results are matched to positions by remote_line_id, and Single()
                            // throws unless exactly one position of this order has that id. The
                            // throw lands in the catch below, so symbols applied earlier in the
                            // loop stay applied while the form stays open.
                            order.Positions.Where((OrderPosition position) => position.remote_line_id == res.id).Single().symbol = res.message;
                        }
                        else
                        {
                            errors.Add(res.message);
                        }
                    }
                }

                // Errors keep the form open with the successes already applied. The caption shows
                // the count, e.g. two failures give the table text, 2 and the closing text.
                // hasChanges stays set, so closing still asks.
                if (errors.Any())
                    SOLVONIX.Helper.MessageBox(this, StringTable.aUR() + string.Join(StringTable.TextItem9(), errors), StringTable.aUr() + errors.Count + StringTable.TextItem23(), MessageBoxIcon.Error, MessageBoxButtons.OK);
                else
                {
                    // The handler is removed for good before closing, so a successful send never
                    // shows the unsaved-changes prompt.
                    FormClosing -= LearnSymbolsForm_FormClosing;
                    // Set before Close so the caller of ShowDialog sees OK.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and shown, and the form stays open for another try.
                SOLVONIX.EventLog.Write(e, StringTable.aUS());
                SOLVONIX.Helper.ErrorBox(this, e);
            }
        }
        private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Any committed cell edit, including a product picked from the catalogue, marks the
            // form dirty. Nothing ever clears the flag.
            hasChanges = true;
        }

        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = ((DataGridView)sender);
            // Header clicks have RowIndex -1 and are ignored. Only the link column opens the
            // catalogue picker.
            if (grid.Columns[e.ColumnIndex] is DataGridViewLinkColumn && !(e.RowIndex < 0))
            {
                try
                {
                    // The catalogue picker runs through mainForm.InvokeEx. A null result means
                    // nothing was picked, and the row is left as it was.
                    mainForm.InvokeEx(delegate ()
                    {
                        // WybierzTowarZListy supplies the picker. The picked pair's name, not its
                        // id, is written into the Symbol cell of the clicked row.
                        IdNamePair idNamePair = sfera.WybierzTowarZListy();
                        if (idNamePair != null)
                            grid.Rows[e.RowIndex].Cells[symbolColumn.Name].Value = idNamePair.name;
                    });

                }
                catch (Exception ex)
                {
                    // Logged with a null message, unlike the send path, which passes a table text.
                    SOLVONIX.EventLog.Write(ex, null);
                    SOLVONIX.Helper.ErrorBox(this, ex);
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Closes with OK without contacting the broker. Whatever is in the rows has already been
        /// written to the order's positions.
        /// </summary>
        private void Confirm()
        {
            dataGridView.EndEdit();

            // After a Yes, blank symbols are left on the positions unchanged.
            bool hasEmptySymbols = rows.Where(row => string.IsNullOrWhiteSpace(row.Symbol)).Any();
            if (hasEmptySymbols)
            {
                // Uses its own prompt text, separate from the one AssignSymbols shows.
                var dialogResult = SOLVONIX.Helper.MessageBox(this, StringTable.aUs(), StringTable.abM(), MessageBoxIcon.Question, MessageBoxButtons.YesNo);
                if (dialogResult != DialogResult.Yes)
                    return;
            }

            // Same reasoning as in AssignSymbols: removing the handler skips the unsaved-changes
            // prompt on a confirmed close.
            FormClosing -= LearnSymbolsForm_FormClosing;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void confirmTSButton_Click(object sender, EventArgs e)
        {
            Confirm();
        }

        private void helpTSButton_Click(object sender, EventArgs e)
        {
            SOLVONIX.Helper.MessageBox(this, StringTable.aUT(), null, MessageBoxIcon.Information, MessageBoxButtons.OK);
        }
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing is copied unless exactly one bound row is selected.
            OrderPositionRow row = GetSelectedRow();
            if (row == null)
                return;

            string s = null;
            // All five menu items share this handler, so the sender picks the field to copy.
            if (sender == orderNumberToolStripMenuItem)
            {
                // A null value is replaced with the table text, so the clipboard call below is
                // skipped only when that text is empty.
                s = row.OrderID ?? StringTable.TextItem21();
            }
            else if (sender == productIDToolStripMenuItem)
            {
                // A null id formats as an empty string, so nothing is copied for it.
                s = $"{row.ProductID}";
            }
            else if (sender == positionIDToolStripMenuItem)
            {
                // Copies remote_line_id, the id AssignSymbols uses to match results back to
                // positions.
                s = $"{row.PositionID}";
            }
            else if (sender == productNameToolStripMenuItem)
            {
                s = row.ProductName ?? StringTable.TextItem21();
            }
            else if (sender == productOptionsToolStripMenuItem)
            {
                // OptionNames shows the position's notes.
                s = row.OptionNames ?? StringTable.TextItem21();
            }

            if (!string.IsNullOrEmpty(s))
            {
                // Clipboard.SetText needs an STA thread, so the call is run through the form's
                // InvokeEx.
                this.InvokeEx(() => Clipboard.SetText(s));
            }
                
        }

        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            OrderPositionRow row = GetSelectedRow();
            // The menu stays disabled unless exactly one bound row is selected, which matches the
            // rule in GetSelectedRow.
            contextMenuStrip.Enabled = row != null;
        }
        /// <summary>
        /// The designer sets MultiSelect off and FullRowSelect on, so a click on any cell normally
        /// gives the single selected row this check needs.
        /// </summary>
        private OrderPositionRow GetSelectedRow()
        {
            if (dataGridView.SelectedRows.Count == 1)
            {
                if (dataGridView.SelectedRows[0].DataBoundItem != null && dataGridView.SelectedRows[0].DataBoundItem is OrderPositionRow t)
                {
                    return t;
                }
            }
            return null;
        }
        /// <summary>
        /// Every row shares the same order, which supplies the OrderID column.
        /// </summary>
        private OrderPositionRow CreateRow(OrderPosition position) => new OrderPositionRow(position, order);

        #region Pola
        private StatusStrip statusStrip;
        private ToolStrip toolStrip;
        private ToolStripProgressBar progressBar;
        private DataGridView dataGridView;
        private ToolStripButton fetchTSButton;
        private ToolStripButton confirmTSButton;
        private ToolStripButton helpTSButton;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem orderNumberToolStripMenuItem;
        private ToolStripMenuItem productIDToolStripMenuItem;
        private ToolStripMenuItem positionIDToolStripMenuItem;
        private ToolStripMenuItem productNameToolStripMenuItem;
        private ToolStripMenuItem productOptionsToolStripMenuItem;
        private DataGridViewTextBoxColumn orderIDColumn;
        private DataGridViewTextBoxColumn productIDColumn;
        private DataGridViewTextBoxColumn positionIDColumn;
        private DataGridViewTextBoxColumn productNameColumn;
        private DataGridViewTextBoxColumn optionNamesColumn;
        /// <summary>
        /// The only bound column not set ReadOnly, so it is the only one the user can type into.
        /// </summary>
        private DataGridViewTextBoxColumn symbolColumn;
        /// <summary>
        /// Clicks on this column's cells open the catalogue picker in
        /// dataGridView_CellContentClick.
        /// </summary>
        private DataGridViewLinkColumn selectButtonColumn;
        #endregion

        private System.ComponentModel.IContainer components = null;

        #region Code
        /// <summary>
        /// Layout is suspended and the grid put into BeginInit before properties are set, then
        /// resumed at the end. The FormClosing subscription made here is the one the closing
        /// handler unhooks and re-hooks. EditOnEnter starts editing as soon as a cell is entered,
        /// which is why AssignSymbols and Confirm call EndEdit first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LearnSymbolsForm));
            DataGridViewCellStyle dataGridViewCellStyle32 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle33 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle34 = new DataGridViewCellStyle();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.fetchTSButton = new System.Windows.Forms.ToolStripButton();
            this.confirmTSButton = new System.Windows.Forms.ToolStripButton();
            this.helpTSButton = new System.Windows.Forms.ToolStripButton();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.orderNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.positionIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.orderIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.positionIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.optionNamesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.symbolColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.selectButtonColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar});
            this.statusStrip.Location = new System.Drawing.Point(0, 591);
            this.statusStrip.Name = StringTable.acX();
            this.statusStrip.Size = new System.Drawing.Size(1155, 22);
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Text = StringTable.acX();
            // 
            // progressBar
            // 
            this.progressBar.Name = StringTable.acx();
            this.progressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fetchTSButton,
            this.confirmTSButton,
            this.helpTSButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = StringTable.aDd();
            this.toolStrip.Size = new System.Drawing.Size(1155, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = StringTable.aDd();
            // 
            // fetchTSButton
            // 
            this.fetchTSButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.aKT())));
            this.fetchTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fetchTSButton.Name = StringTable.aKt();
            this.fetchTSButton.Size = new System.Drawing.Size(136, 22);
            this.fetchTSButton.Text = StringTable.aUt();
            this.fetchTSButton.Click += new System.EventHandler(this.fetchTSButton_Click);
            // 
            // confirmTSButton
            // 
            this.confirmTSButton.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.aUU())));
            this.confirmTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.confirmTSButton.Name = StringTable.aUu();
            this.confirmTSButton.Size = new System.Drawing.Size(260, 22);
            this.confirmTSButton.Text = StringTable.aUV();
            this.confirmTSButton.Click += new System.EventHandler(this.confirmTSButton_Click);
            // 
            // helpTSButton
            // 
            this.helpTSButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.helpTSButton.Image = global::SubSync2.Properties.Resources.Help;
            this.helpTSButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpTSButton.Name = StringTable.aUv();
            this.helpTSButton.Size = new System.Drawing.Size(65, 22);
            this.helpTSButton.Text = StringTable.aUW();
            this.helpTSButton.Click += new System.EventHandler(this.helpTSButton_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.orderIDColumn,
            this.productIDColumn,
            this.positionIDColumn,
            this.productNameColumn,
            this.optionNamesColumn,
            this.symbolColumn,
            this.selectButtonColumn});
            this.dataGridView.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView.Location = new System.Drawing.Point(0, 25);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = StringTable.agZ();
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(1155, 566);
            this.dataGridView.TabIndex = 2;
            this.dataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellValueChanged);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.orderNumberToolStripMenuItem,
            this.productIDToolStripMenuItem,
            this.positionIDToolStripMenuItem,
            this.productNameToolStripMenuItem,
            this.productOptionsToolStripMenuItem});
            this.contextMenuStrip.Name = StringTable.agK();
            this.contextMenuStrip.Size = new System.Drawing.Size(181, 136);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // orderNumberToolStripMenuItem
            // 
            this.orderNumberToolStripMenuItem.Name = StringTable.aUw();
            this.orderNumberToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.orderNumberToolStripMenuItem.Text = StringTable.aUX();
            this.orderNumberToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // productIDToolStripMenuItem
            // 
            this.productIDToolStripMenuItem.Name = StringTable.aUx();
            this.productIDToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.productIDToolStripMenuItem.Text = StringTable.aUY();
            this.productIDToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // positionIDToolStripMenuItem
            // 
            this.positionIDToolStripMenuItem.Name = StringTable.aUy();
            this.positionIDToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.positionIDToolStripMenuItem.Text = StringTable.aUZ();
            this.positionIDToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // productNameToolStripMenuItem
            // 
            this.productNameToolStripMenuItem.Name = StringTable.aUz();
            this.productNameToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.productNameToolStripMenuItem.Text = StringTable.auA();
            this.productNameToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // productOptionsToolStripMenuItem
            // 
            this.productOptionsToolStripMenuItem.Name = StringTable.aua();
            this.productOptionsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.productOptionsToolStripMenuItem.Text = StringTable.auB();
            this.productOptionsToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // orderIDColumn
            // 
            this.orderIDColumn.DataPropertyName = StringTable.aub();
            this.orderIDColumn.HeaderText = StringTable.auC();
            this.orderIDColumn.Name = StringTable.aub();
            this.orderIDColumn.ReadOnly = true;
            // 
            // productIDColumn
            // 
            this.productIDColumn.DataPropertyName = StringTable.auc();
            this.productIDColumn.HeaderText = StringTable.auD();
            this.productIDColumn.Name = StringTable.auc();
            this.productIDColumn.ReadOnly = true;
            // 
            // positionIDColumn
            // 
            this.positionIDColumn.DataPropertyName = StringTable.aud();
            this.positionIDColumn.HeaderText = StringTable.auE();
            this.positionIDColumn.Name = StringTable.aud();
            this.positionIDColumn.ReadOnly = true;
            // 
            // productNameColumn
            // 
            this.productNameColumn.DataPropertyName = StringTable.aue();
            this.productNameColumn.FillWeight = 150F;
            this.productNameColumn.HeaderText = StringTable.vW();
            this.productNameColumn.Name = StringTable.aue();
            this.productNameColumn.ReadOnly = true;
            // 
            // optionNamesColumn
            // 
            this.optionNamesColumn.DataPropertyName = StringTable.auF();
            dataGridViewCellStyle32.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.optionNamesColumn.DefaultCellStyle = dataGridViewCellStyle32;
            this.optionNamesColumn.FillWeight = 200F;
            this.optionNamesColumn.HeaderText = StringTable.auf();
            this.optionNamesColumn.Name = StringTable.auF();
            this.optionNamesColumn.ReadOnly = true;
            // 
            // Symbol
            // 
            this.symbolColumn.DataPropertyName = StringTable.aKy();
            dataGridViewCellStyle33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.symbolColumn.DefaultCellStyle = dataGridViewCellStyle33;
            this.symbolColumn.FillWeight = 150F;
            this.symbolColumn.HeaderText = StringTable.aKy();
            this.symbolColumn.Name = StringTable.aKy();
            // 
            // SelectButton
            // 
            this.selectButtonColumn.DataPropertyName = StringTable.auG();
            dataGridViewCellStyle34.Padding = new System.Windows.Forms.Padding(3);
            this.selectButtonColumn.DefaultCellStyle = dataGridViewCellStyle34;
            this.selectButtonColumn.HeaderText = StringTable.TextItem21();
            this.selectButtonColumn.Name = StringTable.auG();
            this.selectButtonColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.selectButtonColumn.Text = StringTable.TextItem21();
            // 
            // LearnSymbolsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1155, 613);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Icon = global::SubSync2.Properties.Resources.subsync;
            this.Name = StringTable.aug();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringTable.auH();
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LearnSymbolsForm_FormClosing);
            this.Load += new System.EventHandler(this.LearnSymbolsForm_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// A grid view over one OrderPosition. Only Symbol is writable, and it writes through to
        /// the position. OrderID shows the payer's formatted name, not an order number.
        /// </summary>
        private class OrderPositionRow
        {
            /// <summary>
            /// The wrapped position; every property except SelectButton reads it or the order.
            /// </summary>
            private readonly OrderPosition position;
            private readonly Order order;

            /// <summary>
            /// The null-conditional gives null for a missing payer, and the copy handler then falls
            /// back to its table text.
            /// </summary>
            public string OrderID
            {
                get
                {
                    return order.CustomerPayment?.GetFormattedName();
                }
            }
            /// <summary>
            /// Shows the position's remote_id, sent as ProductID to the broker.
            /// </summary>
            public long? ProductID
            {
                get
                {
                    return position.remote_id;
                }
            }
            /// <summary>
            /// The remote line id, by which broker results are matched back to exactly one
            /// position.
            /// </summary>
            public long? PositionID
            {
                get
                {
                    return position.remote_line_id;
                }
            }
            public string ProductName
            {
                get
                {
                    return position.name;
                }
            }
            public string OptionNames
            {
                get
                {
                    return position.notes;
                }
            }
            /// <summary>
            /// The only setter, so grid edits in this column write straight into position.symbol.
            /// </summary>
            public string Symbol
            {
                get
                {
                    return position.symbol;
                }
                set
                {
                    position.symbol = value;
                }
            }
            /// <summary>
            /// Link text for the select column, the same for every row.
            /// </summary>
            public string SelectButton
            {
                get
                {
                    return StringTable.BQO();
                }
            }

            public OrderPositionRow(OrderPosition position, Order order)
            {
                this.position = position;
                this.order = order;
            }
        }
    }
}
