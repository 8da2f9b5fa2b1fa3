/*
 * Loads customers from the Sfera session into a checkable grid and sends the checked ones to a
 * store platform in pages. Loading and exporting each run on a BackgroundWorker while FormLocker
 * locks the form, and the grid and progress bar are touched from the worker through InvokeEx and
 * BeginInvokeEx. Export first asks for a mode in CustomerExportModeForm, then calls
 * CreateCustomersCommand once per page and writes each result message into the matching row's
 * Status. customersList is both the grid's data source and what checked counts, export selection
 * and result lookups are computed from. A text search walks the rows from a remembered index, so
 * repeated Enter presses move to successive matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SOLVONIX;
using SOLVONIX.Helpers;
using Broker;
using Broker.BrokerTypes;
using System.ComponentModel;
using SubSync2.Properties;

namespace SubSync2.Forms
{
    public class CustomersExportForm : Form
    {
        /// <summary>
        /// Session used to read customers; opened through InitializeXlComponent when it is not
        /// open.
        /// </summary>
        private Sfera sfera;
        /// <summary>
        /// Replaced with a new list on every load, so row objects from an earlier load are not
        /// reused.
        /// </summary>
        private SortableBindingList<SblCustomer> customersList;
        /// <summary>
        /// Lowercased text of the previous search; null until the first search, so any first text
        /// resets searchStartIndex.
        /// </summary>
        private string lastSearchText;
        /// <summary>
        /// Row index where the next search begins; set just past the last match, or back to 0 when
        /// nothing more is found.
        /// </summary>
        private int searchStartIndex;
        private FormLocker formLocker;
        private ToolStrip toolStrip;
        private StatusStrip statusStrip;
        private ToolStripProgressBar progressBar;
        private ToolStripButton importujToolStripButton;
        private ToolStripButton exportToolStripButton;
        private DataGridView inportowaneKontrahenciTabela;
        private ToolStripStatusLabel wczytanoStatusLabel;
        private DataGridViewCheckBoxColumn checkedColumn;
        private DataGridViewTextBoxColumn idColumn;
        private DataGridViewTextBoxColumn symbolColumn;
        private DataGridViewTextBoxColumn nazwaColumn;
        private DataGridViewTextBoxColumn emailColumn;
        private DataGridViewTextBoxColumn statusColumn;
        private ToolStripStatusLabel zaznaczonychStatusLabel;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem zaznaczWszystkichToolStripMenuItem;
        private ToolStripMenuItem odznaczWszystkichToolStripMenuItem;
        private ToolStripMenuItem odwrocToolStripMenuItem;
        private ToolStripTextBox szukajKontrahentTextBox;
        private ToolStripLabel szukajToolStripLabel;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run before FormLocker is built, because it creates the
        /// progressBar the locker receives.
        /// </summary>
        public CustomersExportForm(Sfera sfera)
        {
            InitializeComponent();
            this.sfera = sfera;
            formLocker = new FormLocker(this, progressBar);
            lastSearchText = null;
            searchStartIndex = 0;
        }

        private void CustomersExportForm_Load(object sender, EventArgs e)
        {
            LadujDane();
        }

        /// <summary>
        /// Locks the form before starting the worker; the lock is released in
        /// ImportCustomersWorkerCompleted.
        /// </summary>
        private void LadujDane()
        {
            formLocker.LockForm();
            var worker = new BackgroundWorker();
            worker.DoWork += ImportCustomersWorkerDoWork;
            worker.RunWorkerCompleted += ImportCustomersWorkerCompleted;
            worker.RunWorkerAsync();
        }

        private void ImportCustomersWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            formLocker.UnlockForm();
        }

        /// <summary>
        /// Runs on the worker thread. customers is filled inside the InvokeEx delegate and read
        /// inside the BeginInvokeEx delegate, so the read depends on the first delegate having
        /// finished first.
        /// </summary>
        private void ImportCustomersWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                IEnumerable<Broker.BrokerTypes.Customer> customers = null;

                if (sfera == null || !sfera.IsOpened())
                {
                    this.InvokeEx(InitializeXlComponent);
                }

                this.InvokeEx(() =>
                {
                    customers = sfera.GetCustomers();
                });
                this.BeginInvokeEx(() =>
                {
                    // Detaching the grid before swapping in the new list, and turning off
                    // AutoGenerateColumns, keeps only the designer columns, bound through their
                    // DataPropertyName.
                    inportowaneKontrahenciTabela.DataSource = null;
                    customersList = new SortableBindingList<SblCustomer>();
                    customersList.AddRange(customers.Select(c => SblCustomer.FromCustomer(c)).ToArray());
                    inportowaneKontrahenciTabela.AutoGenerateColumns = false;
                    inportowaneKontrahenciTabela.DataSource = customersList;
                    wczytanoStatusLabel.Text = string.Format(Resources.CustomersExportForm_ImportCustomersWorkerDoWork_Wczytano__0__kontrahentów, customersList.Count);
                });
            }
            catch (Exception exc)
            {
                EventLog.Write(exc, null);
                Helper.ErrorBox(this, exc);
            }
        }

        /// <summary>
        /// Ending the edit on mouse up commits a checkbox click at once, so CellEndEdit fires and
        /// the checked counter and export button update without leaving the cell.
        /// </summary>
        private void inportowaneKontrahenciTabela_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            inportowaneKontrahenciTabela.EndEdit();
        }

        /// <summary>
        /// Also called with null arguments by the menu handlers, so it must not use sender or e.
        /// Export is enabled only while at least one customer is checked.
        /// </summary>
        private void inportowaneKontrahenciTabela_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            zaznaczonychStatusLabel.Text = Resources.CustomersExportForm_inportowaneKontrahenciTabela_CellEndEdit_Zaznaczonych__ + customersList.Where(c => c.Checked).Count().ToString();
            exportToolStripButton.Enabled = customersList.Where(c => c.Checked).Any();
        }

        private void ZaznaczWszystkichToolStripMenuItemClick(object sender, EventArgs e)
        {
            foreach (SblCustomer cont in customersList)
            {
                cont.Checked = true;
            }

            // SblCustomer raises no change notifications, so the grid has to be redrawn to show
            // the new Checked values.
            inportowaneKontrahenciTabela.Refresh();
            inportowaneKontrahenciTabela_CellEndEdit(null, null);
        }

        private void OdznaczWszystkichToolStripItemClick(object sender, EventArgs e)
        {
            foreach (SblCustomer cont in customersList)
            {
                cont.Checked = false;
            }

            inportowaneKontrahenciTabela.Refresh();
            inportowaneKontrahenciTabela_CellEndEdit(null, null);
        }

        /// <summary>
        /// Flips only the selected rows, not the whole list.
        /// </summary>
        private void OdwrocToolStripItemClick(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in inportowaneKontrahenciTabela.SelectedRows)
            {
                var cont = (SblCustomer)row.DataBoundItem;
                cont.Checked = !cont.Checked;
            }

            inportowaneKontrahenciTabela.Refresh();
            inportowaneKontrahenciTabela_CellEndEdit(null, null);
        }

        private void ExportClick(object sender, EventArgs e)
        {
            // Commits a pending checkbox edit so the check below sees it.
            inportowaneKontrahenciTabela.EndEdit();
            if (!customersList.Where(c => c.Checked).Any())
            {
                Helper.MessageBox(this, Resources.messageBox_NoneCheckedItemsMsg, null, MessageBoxIcon.Information, MessageBoxButtons.OK);
                return;
            }

            var exportOptions = new CustomerExportModeForm();
            var res = exportOptions.ShowDialog(this);

            if (res != DialogResult.OK)
                return;

            formLocker.LockForm();
            var worker = new BackgroundWorker();
            worker.DoWork += ExportCustomersWorkerDoWork;
            worker.RunWorkerCompleted += ExportCustomersWorkerCompleted;
            // The chosen mode flags become e.Argument in ExportCustomersWorkerDoWork.
            worker.RunWorkerAsync(exportOptions.trybEksportu);
        }

        private void ExportCustomersWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            formLocker.UnlockForm();
            // The Status column stays hidden until an export finishes; ComponentsRefresh reveals
            // it and redraws the statuses written by the worker.
            this.BeginInvokeEx(ComponentsRefresh);
        }

        /// <summary>
        /// Two mode flags are read: SendEmails is passed to the command along with the subject from
        /// settings, and Overwrite is passed as the last argument.
        /// </summary>
        private void ExportCustomersWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            var tryb = (CustomerExportModeForm.TrybEksportuKontrahentow)e.Argument;
            var sendEmails = tryb.HasFlag(CustomerExportModeForm.TrybEksportuKontrahentow.SendEmails);
            var emailSubject = SOLVONIX.Settings.GetString(Resources.settings_KontrEmailSubject);//pobranie z ustawienia
            try
            {
                using (var storePlatform = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                {
                    int stronaDlugosc = SOLVONIX.Settings.GetInt(Resources.settings_Import_WielkoscStrony);//pobranie z ustawienia
                    // A page size below 1 is raised to 1, so the page arithmetic always works on a
                    // positive size.
                    if (stronaDlugosc < 1) { stronaDlugosc = 1; }
                    // A deferred query: it is evaluated again for Count and for each Skip/Take,
                    // reading Checked at that moment.
                    var customersToExport = customersList.Where(a => a.Checked).Select(c => c.customer);

                    // Every customer, checked or not, is marked as waiting before the first page
                    // is sent.
                    foreach (var customer in customersList)
                    {
                        customer.Status = Resources.CustomersExportForm_ImportCustomersWorkerDoWork_Oczekiwanie_na_export;
                    }

                    var progressPagesNumber = Helper.GetPagesCount(customersToExport.Count(), stronaDlugosc);
                    this.BeginInvokeEx(() =>
                    {
                        progressBar.Style = ProgressBarStyle.Continuous;
                        progressBar.Value = 0;
                        progressBar.Maximum = progressPagesNumber;
                    });

                    for (int page = 0; page < progressPagesNumber; page++)
                    {
                        // A copy for the lambda, because the for loop variable is shared across
                        // iterations and may have moved on before the queued delegate runs.
                        var currentPage = page;
                        this.BeginInvokeEx(() =>
                        {
                            progressBar.Style = ProgressBarStyle.Continuous;
                            progressBar.Value = currentPage + 1;
                            progressBar.Maximum = progressPagesNumber;
                        });
                        // With a page size of 10, page 2 takes the checked items at positions 20
                        // to 29.
                        var custPage = customersToExport.Skip(page * stronaDlugosc).Take(stronaDlugosc).ToList();

                        var commandResult = storePlatform.CreateCustomersCommand(custPage, sendEmails, emailSubject, tryb.HasFlag(CustomerExportModeForm.TrybEksportuKontrahentow.Overwrite));

                        foreach (var result in commandResult.Results)
                        {
                            // Results are matched back to rows by ID; if First finds no row it
                            // throws, the catch below handles it, and later pages are not sent.
                            var customer = customersList.Where(c => c.ID == result.id).First();
                            if (result.success)
                            {
                                customer.Status = result.message;
                            }
                            else
                            {
                                // Failed results are wrapped in the error message format;
                                // successful ones keep the message unchanged.
                                customer.Status = string.Format(Resources.messageBox_BladMsg, result.message);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                EventLog.Write(exc, Resources.CustomerExportForm_ExportCustomersWorkerDoWork_Export_kontrahenta_do_Comarch_ERP_XL);
                Helper.ErrorBox(this, exc);
            }
        }

        void szukajKontrahentTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            ZaznaczPierwszegoNapotkanego();
        }

        /// <summary>
        /// Case-insensitive substring search over SblCustomer.Index. If rows 3 and 7 match, the
        /// first Enter selects 3 (next start 4), the second selects 7 (next start 8), the third
        /// finds nothing and resets to 0, and the fourth selects 3 again.
        /// </summary>
        private void ZaznaczPierwszegoNapotkanego()
        {
            inportowaneKontrahenciTabela.ClearSelection();

            // Blank text only clears the selection and leaves the search position as it is.
            if (string.IsNullOrWhiteSpace(szukajKontrahentTextBox.Text)) { return; }

            if (szukajKontrahentTextBox.Text.ToLower() != lastSearchText)
            {
                lastSearchText = szukajKontrahentTextBox.Text.ToLower();
                searchStartIndex = 0;
            }
            var found = false;
            for (var i = searchStartIndex; i < inportowaneKontrahenciTabela.Rows.Count; i++)
            {
                var row = inportowaneKontrahenciTabela.Rows[i];
                var customer = (SblCustomer)row.DataBoundItem;
                if (customer != null)
                {
                    if (customer.Index.Contains(lastSearchText))
                    {
                        searchStartIndex = i + 1;
                        // Scrolls so the matched row is the first one shown.
                        if(searchStartIndex>0) inportowaneKontrahenciTabela.FirstDisplayedScrollingRowIndex = searchStartIndex-1;
                        row.Selected = true;
                        found = true;
                        break;
                    }
                }
            }

            if (!found)
            {
                searchStartIndex = 0;
            }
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
        /// Designer layout. The export button starts disabled, the Status column starts hidden, and
        /// each column's DataPropertyName must equal an SblCustomer property name for binding to
        /// work.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(CustomersExportForm));
            toolStrip = new ToolStrip();
            importujToolStripButton = new ToolStripButton();
            exportToolStripButton = new ToolStripButton();
            statusStrip = new StatusStrip();
            progressBar = new ToolStripProgressBar();
            wczytanoStatusLabel = new ToolStripStatusLabel();
            zaznaczonychStatusLabel = new ToolStripStatusLabel();
            inportowaneKontrahenciTabela = new DataGridView();
            checkedColumn = new DataGridViewCheckBoxColumn();
            idColumn = new DataGridViewTextBoxColumn();
            symbolColumn = new DataGridViewTextBoxColumn();
            nazwaColumn = new DataGridViewTextBoxColumn();
            emailColumn = new DataGridViewTextBoxColumn();
            statusColumn = new DataGridViewTextBoxColumn();
            contextMenuStrip = new ContextMenuStrip(components);
            zaznaczWszystkichToolStripMenuItem = new ToolStripMenuItem();
            odznaczWszystkichToolStripMenuItem = new ToolStripMenuItem();
            odwrocToolStripMenuItem = new ToolStripMenuItem();
            szukajToolStripLabel = new ToolStripLabel();
            szukajKontrahentTextBox = new ToolStripTextBox();
            toolStrip.SuspendLayout();
            statusStrip.SuspendLayout();
            ((ISupportInitialize)inportowaneKontrahenciTabela).BeginInit();
            contextMenuStrip.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip
            // 
            toolStrip.Items.AddRange(new ToolStripItem[] { importujToolStripButton, exportToolStripButton, szukajKontrahentTextBox, szukajToolStripLabel });
            toolStrip.Location = new System.Drawing.Point(0, 0);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new System.Drawing.Size(956, 25);
            toolStrip.TabIndex = 0;
            toolStrip.Text = "toolStrip";
            // 
            // importujToolStripButton
            // 
            importujToolStripButton.Image = (System.Drawing.Image)resources.GetObject("importujToolStripButton.Image");
            importujToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            importujToolStripButton.Name = "importujToolStripButton";
            importujToolStripButton.Size = new System.Drawing.Size(95, 22);
            importujToolStripButton.Text = "Wczytaj dane";
            importujToolStripButton.ToolTipText = "Wczytaj dane";
            importujToolStripButton.Click += ImportujToolStripButtonClick;
            // 
            // exportToolStripButton
            // 
            exportToolStripButton.Enabled = false;
            exportToolStripButton.Image = Resources.eksport;
            exportToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            exportToolStripButton.Name = "exportToolStripButton";
            exportToolStripButton.Size = new System.Drawing.Size(130, 22);
            exportToolStripButton.Text = "Eksportuj zaznaczone";
            exportToolStripButton.Click += ExportClick;
            // 
            // statusStrip
            // 
            statusStrip.Items.AddRange(new ToolStripItem[] { progressBar, wczytanoStatusLabel, zaznaczonychStatusLabel });
            statusStrip.Location = new System.Drawing.Point(0, 624);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new System.Drawing.Size(956, 22);
            statusStrip.TabIndex = 1;
            statusStrip.Text = "statusStrip";
            // 
            // progressBar
            // 
            progressBar.Name = "progressBar";
            progressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // wczytanoStatusLabel
            // 
            wczytanoStatusLabel.Name = "wczytanoStatusLabel";
            wczytanoStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // zaznaczonychStatusLabel
            // 
            zaznaczonychStatusLabel.Name = "zaznaczonychStatusLabel";
            zaznaczonychStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // inportowaneKontrahenciTabela
            // 
            inportowaneKontrahenciTabela.AllowUserToAddRows = false;
            inportowaneKontrahenciTabela.AllowUserToDeleteRows = false;
            inportowaneKontrahenciTabela.AllowUserToResizeRows = false;
            inportowaneKontrahenciTabela.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            inportowaneKontrahenciTabela.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            inportowaneKontrahenciTabela.Columns.AddRange(new DataGridViewColumn[] { checkedColumn, idColumn, symbolColumn, nazwaColumn, emailColumn, statusColumn });
            inportowaneKontrahenciTabela.ContextMenuStrip = contextMenuStrip;
            inportowaneKontrahenciTabela.Dock = DockStyle.Fill;
            inportowaneKontrahenciTabela.Location = new System.Drawing.Point(0, 25);
            inportowaneKontrahenciTabela.Name = "inportowaneKontrahenciTabela";
            inportowaneKontrahenciTabela.RowHeadersVisible = false;
            inportowaneKontrahenciTabela.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            inportowaneKontrahenciTabela.Size = new System.Drawing.Size(956, 599);
            inportowaneKontrahenciTabela.TabIndex = 2;
            inportowaneKontrahenciTabela.VirtualMode = true;
            inportowaneKontrahenciTabela.CellEndEdit += inportowaneKontrahenciTabela_CellEndEdit;
            inportowaneKontrahenciTabela.CellMouseUp += inportowaneKontrahenciTabela_CellMouseUp;
            // 
            // checkedColumn
            // 
            checkedColumn.DataPropertyName = "Checked";
            checkedColumn.FillWeight = 20f;
            checkedColumn.HeaderText = Resources.CustomersExportForm_ImportCustomersWorkerDoWork_Oczekiwanie_na_export;
            checkedColumn.Name = "Checked";
            // 
            // idColumn
            // 
            idColumn.DataPropertyName = "ID";
            idColumn.FillWeight = 30f;
            idColumn.HeaderText = "ID";
            idColumn.Name = "ID";
            idColumn.ReadOnly = true;
            // 
            // symbolColumn
            // 
            symbolColumn.DataPropertyName = "Symbol";
            symbolColumn.HeaderText = "Symbol";
            symbolColumn.Name = "Symbol";
            symbolColumn.ReadOnly = true;
            // 
            // nazwaColumn
            // 
            nazwaColumn.DataPropertyName = "Nazwa";
            nazwaColumn.HeaderText = "Nazwa";
            nazwaColumn.Name = "Nazwa";
            nazwaColumn.ReadOnly = true;
            // 
            // emailColumn
            // 
            emailColumn.DataPropertyName = "Email";
            emailColumn.HeaderText = "E-mail";
            emailColumn.Name = "Email";
            emailColumn.ReadOnly = true;
            // 
            // statusColumn
            // 
            statusColumn.DataPropertyName = Resources.customers_Columns_Status;
            statusColumn.HeaderText = Resources.customers_Columns_Status;
            statusColumn.Name = Resources.customers_Columns_Status;
            statusColumn.ReadOnly = true;
            statusColumn.Visible = false;
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange(new ToolStripItem[] { zaznaczWszystkichToolStripMenuItem, odznaczWszystkichToolStripMenuItem, odwrocToolStripMenuItem });
            contextMenuStrip.Name = "contextMenuStrip";
            contextMenuStrip.Size = new System.Drawing.Size(278, 70);
            // 
            // zaznaczWszystkichToolStripMenuItem
            // 
            zaznaczWszystkichToolStripMenuItem.Name = "zaznaczWszystkichToolStripMenuItem";
            zaznaczWszystkichToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl++";
            zaznaczWszystkichToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Oemplus;
            zaznaczWszystkichToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            zaznaczWszystkichToolStripMenuItem.Text = "Zaznacz wszystkich";
            zaznaczWszystkichToolStripMenuItem.Click += ZaznaczWszystkichToolStripMenuItemClick;
            // 
            // odznaczWszystkichToolStripMenuItem
            // 
            odznaczWszystkichToolStripMenuItem.Name = "odznaczWszystkichToolStripMenuItem";
            odznaczWszystkichToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+-";
            odznaczWszystkichToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.OemMinus;
            odznaczWszystkichToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            odznaczWszystkichToolStripMenuItem.Text = "Odznacz wszystkich";
            odznaczWszystkichToolStripMenuItem.Click += OdznaczWszystkichToolStripItemClick;
            // 
            // odwrocToolStripMenuItem
            // 
            odwrocToolStripMenuItem.Name = "odwrocToolStripMenuItem";
            odwrocToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Space;
            odwrocToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            odwrocToolStripMenuItem.Text = "Odwróć zaznaczenie";
            odwrocToolStripMenuItem.Click += OdwrocToolStripItemClick;
            // 
            // szukajToolStripLabel
            // 
            szukajToolStripLabel.Alignment = ToolStripItemAlignment.Right;
            szukajToolStripLabel.Name = "szukajToolStripLabel";
            szukajToolStripLabel.Size = new System.Drawing.Size(43, 22);
            szukajToolStripLabel.Text = "Szukaj:";
            // 
            // szukajKontrahentTextBox
            // 
            szukajKontrahentTextBox.Alignment = ToolStripItemAlignment.Right;
            szukajKontrahentTextBox.BorderStyle = BorderStyle.FixedSingle;
            szukajKontrahentTextBox.Font = new System.Drawing.Font("Segoe UI", 9f);
            szukajKontrahentTextBox.Name = "szukajKontrahentTextBox";
            szukajKontrahentTextBox.Size = new System.Drawing.Size(150, 25);
            szukajKontrahentTextBox.KeyDown += szukajKontrahentTextBox_KeyDown;
            // 
            // CustomersExportForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(956, 646);
            Controls.Add(inportowaneKontrahenciTabela);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);
            Icon = Resources.subsync;
            Name = "CustomersExportForm";
            Text = "Eksport kontrahentów";
            Load += CustomersExportForm_Load;
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ((ISupportInitialize)inportowaneKontrahenciTabela).EndInit();
            contextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Row object bound to the grid, holding plain auto-properties with no change notification,
        /// which is why handlers call Refresh after changing them.
        /// </summary>
        public class SblCustomer
        {
            public bool Checked
            {
                get;
                set;
            }

            public int ID
            {
                get;
                set;
            }

            public string Symbol
            {
                get;
                set;
            }

            public string Nazwa
            {
                get;
                set;
            }

            public string Email
            {
                get;
                set;
            }

            public string Status
            {
                get;
                set;
            }

            /// <summary>
            /// The broker Customer the row came from; this is what is sent in export pages.
            /// </summary>
            public Customer customer
            {
                get;
                set;
            }

            /// <summary>
            /// Built again on every read: the non-blank ID, Symbol, Nazwa and Email joined by a
            /// resource separator and lowercased.
            /// </summary>
            public string Index
            {
                get
                {
                    var list = new List<string>();
                    list.Add(ID.ToString());
                    list.Add(Symbol);
                    list.Add(Nazwa);
                    list.Add(Email);

                    return string.Join(Resources.Separator_SINumber, list.Where(d => !string.IsNullOrWhiteSpace(d))).ToLower();
                }
            }

            /// <summary>
            /// Convert.ToInt32 throws if c.id cannot be converted. Checked starts false and Status
            /// starts null.
            /// </summary>
            public static SblCustomer FromCustomer(Customer c)
            {
                return new SblCustomer
                {
                    ID = Convert.ToInt32(c.id),
                    Symbol = c.symbol,
                    Nazwa = c.name,
                    Email = c.email,
                    customer = c
                };
            }
        }

        private void ImportujToolStripButtonClick(object sender, EventArgs e)
        {
            LadujDane();
        }

        #region XL components methods

        void InitializeXlComponent()
        {
            // Every initialization argument is passed as null.
            sfera.Init(null, null, null, null, null, null);
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvokeEx and finds the Status column by the resource
        /// name set in InitializeComponent.
        /// </summary>
        void ComponentsRefresh()
        {
            progressBar.Value = 0;
            inportowaneKontrahenciTabela.Columns[Resources.customers_Columns_Status].Visible = true;
            inportowaneKontrahenciTabela.Refresh();
        }

        #endregion
    }
}
