/*
 * Windows Forms window that shows products from two sides on two tabs, the ERP side reached
 * through the Sfera object and the shop side reached through a BrokerProxy, and moves checked
 * products between them. Each tab's list is loaded by its own BackgroundWorker into a
 * SortableBindingList bound to that tab's grid, and current_sbl and current_dgv pick the list and
 * grid of the selected tab. Export or update to the shop runs ExportProducts on bgWorkerExport,
 * and import or update into the ERP runs ImportProducts on bgWorkerImport. Both split the checked
 * rows into pages, write a status back into each ProductRow and keep totals and errors in a
 * SyncRequest. A FormLocker disables the form from the start of a background job until that job's
 * RunWorkerCompleted handler unlocks it. In AutoStart mode the first ERP load starts an update
 * with the default scope and no dialog, and the public *_Sync methods run the same load-and-sync
 * steps directly on the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using App.Erp.Sync;
using App.Resources2;
using Broker;
using Broker.BrokerTypes;
using SOLVONIX;
using SOLVONIX.Helpers;
using LorbeTor;
using LorbeTor.Helpers;
using SubSync2.Types;

namespace SubSync2.Forms
{
    public class ProductsForm : Form
    {
        #region PROPERTIES

        /// <summary>
        /// Which of the two tabs is active. It is set only in tabs_SelectedIndexChanged and read by
        /// current_sbl, current_dgv, the cancel button and every handler that must act on one side
        /// only.
        /// </summary>
        enum CurrentTab
        {
            ERP,
            Shop
        }

        /// <summary>
        /// Normal shows the scope dialog before an export. AutoStart takes defaultScope without
        /// asking, subscribes the after-load handler in the constructor, and keeps LoadErpProducts
        /// from applying the uncheck-by-default setting. BgWorkerExport_RunWorkerCompleted sets the
        /// field back to Normal after the first export.
        /// </summary>
        public enum Mode
        {
            Normal,
            AutoStart
        }

        /// <summary>
        /// Rows sent per page, read from settings on every access, so a changed setting applies to
        /// the next run. Negative values become 0, and 0 means no paging: ExportProducts and
        /// ImportProducts then send all checked rows in one pass. A run whose scope includes photos
        /// uses 1 instead of this value.
        /// </summary>
        int page_size
        {
            get
            {
                int size = SOLVONIX.Settings.GetInt(StringTable.PageSizeSettingKey());
                if (size < 0)
                {
                    size = 0;
                }
                return size;
            }
        }

        CurrentTab currentTab;

        /// <summary>
        /// Główny obiekt do współpracy z ERP
        /// </summary>
        SOLVONIX.Sfera sfera;

        /// <summary>
        /// One worker per job: ERP list, shop list, export and import. Each job's completed handler
        /// is where the form is unlocked. Only the export and import workers set
        /// WorkerSupportsCancellation, so button7_Click can only stop those two.
        /// </summary>
        System.ComponentModel.BackgroundWorker bgWorkerErpList;

        System.ComponentModel.BackgroundWorker bgWorkerShopList;

        System.ComponentModel.BackgroundWorker bgWorkerExport;

        System.ComponentModel.BackgroundWorker bgWorkerImport;

        /// <summary>
        /// Zarządca pluginów
        /// </summary>
        SOLVONIX.PluginManager pluginManager;

        /// <summary>
        /// Blokada formatki na czas komunikacji ze sklepem i z bazą
        /// </summary>
        SOLVONIX.Helpers.FormLocker formLocker;

        /// <summary>
        /// Filtr danych
        /// </summary>
        SOLVONIX.ProductFilter productFilter;

        /// <summary>
        /// Dane źródłowe grida po stronie magazynu
        /// </summary>
        SortableBindingList<ProductRow> erpProducts;

        /// <summary>
        /// Dane źródłowe grida po stronie sklepu
        /// </summary>
        SortableBindingList<ProductRow> shopProducts;

        /// <summary>
        /// Zakres domyślny synchronizacji
        /// </summary>
        ZakresSynchronizacji defaultScope;

        /// <summary>
        /// Configuration name copied into the config_name of the console result that ExportProducts
        /// saves.
        /// </summary>
        string currentConfig;

        ProductsForm.Mode mode;

        /// <summary>
        /// Asynchroniczne okno czekania
        /// </summary>
        LorbeTor.AwaitForm awaitForm;

        /// <summary>
        /// The list and grid of the active tab. Handlers that act on the current side go through
        /// these two, so their targets change as soon as currentTab changes. current_sbl is null
        /// until that tab's first load finishes, which UpdateFormTitle handles with ?. and a count
        /// of 0.
        /// </summary>
        SortableBindingList<ProductRow> current_sbl { get { return currentTab == CurrentTab.ERP ? erpProducts : shopProducts; } }

        DataGridView current_dgv { get { return currentTab == CurrentTab.ERP ? dataGridViewErp : dataGridViewShop; } }

        /// <summary>
        /// Zdarzenie informujące o załadowaniu listy produktów z magazynu
        /// </summary>
        public event EventHandler AfterProductListLoaded_ERP;

        /// <summary>
        /// Search text kept per tab. Pressing Enter in the search box stores the box's text for the
        /// active tab, and tabs_SelectedIndexChanged puts that tab's stored text back into the box.
        /// </summary>
        string erpSearchText = StringTable.TextItem21();

        string shopSearchText = StringTable.TextItem21();

        /// <summary>
        /// Lowercased text of the last search. When the new text differs, _SearchProduct starts
        /// from row 0 instead of after the selected row. Every tab change clears it, so the first
        /// search on a tab always starts at the top.
        /// </summary>
        string lastSearchFilter = null;

        /// <summary>
        /// Set after the first successful 'show in ERP' action, so ProductShownInErpMessage appears
        /// only once per form instance.
        /// </summary>
        bool productShownInfoDisplayed = false;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripTextBox strItems_TextBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripCancelButton;
        private System.Windows.Forms.TabControl tabs;
        private System.Windows.Forms.TabPage tpBaza;
        private System.Windows.Forms.TabPage tpSklep;
        private System.Windows.Forms.DataGridView dataGridViewErp;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.DataGridView dataGridViewShop;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.DataGridViewImageColumn columnStatusIconErp;
        private System.Windows.Forms.DataGridViewCheckBoxColumn columnCheckedErp;
        private System.Windows.Forms.DataGridViewImageColumn columnImageErp;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnIdErp;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnSymbolErp;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnNameErp;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnStatusErp;
        private System.Windows.Forms.DataGridViewImageColumn columnStatusIconShop;
        private System.Windows.Forms.DataGridViewCheckBoxColumn columnCheckedShop;
        private System.Windows.Forms.DataGridViewImageColumn columnImageShop;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnIdShop;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnSymbolShop;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnNameShop;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnStatusShop;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;

        #endregion

        /// <summary>
        /// Utworzenie okna do operacji na produktach
        /// </summary>
        public ProductsForm(Sfera sfera, Mode mode, PluginManager pluginManager, string current_config, ZakresSynchronizacji zakresDomyslny = ZakresSynchronizacji.None)
        {
            // InitializeComponent has to run first, because the FormLocker, RefreshFilterLabel and
            // the event wiring below use controls that it creates.
            InitializeComponent();
            this.sfera = sfera;
            this.defaultScope = zakresDomyslny;
            this.pluginManager = pluginManager;
            this.mode = mode;
            this.currentConfig = current_config;

            this.currentTab = CurrentTab.ERP;
            this.bgWorkerErpList = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerErpList.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgWorkerBind_DoWork);
            this.bgWorkerErpList.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgWorkerBind_RunWorkerCompleted);
            this.bgWorkerShopList = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerShopList.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BgWorkerShopList_DoWork);
            this.bgWorkerShopList.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BgWorkerShopList_RunWorkerCompleted);
            this.bgWorkerExport = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerExport.DoWork += new DoWorkEventHandler(BgWorkerExport_DoWork);
            this.bgWorkerExport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgWorkerExport_RunWorkerCompleted);
            // Only the export and import workers accept CancelAsync. The two list workers have no
            // cancellation, so a list load always runs to its end.
            this.bgWorkerExport.WorkerSupportsCancellation = true;
            this.bgWorkerImport = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerImport.DoWork += new DoWorkEventHandler(BgWorkerImport_DoWork);
            this.bgWorkerImport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BgWorkerImport_RunWorkerCompleted);
            this.bgWorkerImport.WorkerSupportsCancellation = true;
            // blokada gui
            formLocker = new FormLocker(this, toolStripProgressBar1);

            // The stored filter may come back null. RefreshFilterLabel and LoadErpProducts both
            // test it with ?., so a null filter means the full ERP list is loaded.
            this.productFilter = SOLVONIX.Settings.GetObject<SOLVONIX.ProductFilter>(StringTable.ProductFilterSettingKey());

            this.RefreshFilterLabel();

            // Only AutoStart subscribes the after-load handler. BgWorkerBind_DoWork raises it once
            // and then clears every handler, so only the first ERP load triggers the automatic
            // update.
            if (mode == Mode.AutoStart)
            {
                this.AfterProductListLoaded_ERP += new EventHandler(ProductForm_AfterProductListLoaded_ERP);
            }

            // The await form and the Sfera connection handlers are created only when dialogs are
            // allowed, so Sfera_SferaOtwieraniePolaczenia can call awaitForm.Show without a null
            // check. Each handler is removed before it is added, so this form's handlers end up
            // attached once on the shared sfera object even if they were already attached.
            if (Program.StartupConditions.allowDialogs)
            {
                // Okno czekania...
                this.awaitForm = new AwaitForm(StringTable.AwaitFormText());
                this.awaitForm.SupportsAborting = false;
                sfera.SferaOtwieraniePolaczenia -= Sfera_SferaOtwieraniePolaczenia;
                sfera.SferaOtwarciePolaczenia -= Sfera_SferaOtwarciePolaczenia;
                sfera.SferaZamknieciePolaczenia -= Sfera_SferaZamknieciePolaczenia;
                sfera.SferaOtwieraniePolaczenia += Sfera_SferaOtwieraniePolaczenia;
                sfera.SferaOtwarciePolaczenia += Sfera_SferaOtwarciePolaczenia;
                sfera.SferaZamknieciePolaczenia += Sfera_SferaZamknieciePolaczenia;
            }
        }

        private void Sfera_SferaZamknieciePolaczenia(object sender, EventArgs ignore)
        {
            // Hides the wait window when a connection has opened or closed. Any exception thrown
            // by Close is ignored so that it cannot interrupt the Sfera event.
            try { awaitForm?.Close(); } catch { }
        }

        private void Sfera_SferaOtwarciePolaczenia(object sender, EventArgs ignore)
        {
            try { awaitForm?.Close(); } catch { }
        }

        private void Sfera_SferaOtwieraniePolaczenia(object sender, EventArgs ignore)
        {
            awaitForm.Show();
        }

        /// <summary>
        /// Po załadowaniu listy produktów z magazynu w trybie automatycznym uruchamia aktualizację w sklepie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="event_args"></param>
        private void ProductForm_AfterProductListLoaded_ERP(object sender, EventArgs event_args)
        {
            // toolStripButton10 is passed as the sender so that toolStripButton1_Click takes the
            // update path (TypEksportu.Aktualizacja). If the load left no row checked, the form
            // shows a message and closes instead. This happens, for example, when change tracking
            // reports no product whose mask overlaps the scope.
            if (erpProducts.Where(k => k.IsChecked).Any())
            {
                toolStripButton1_Click(toolStripButton10, event_args);
            }
            else
            {
                SOLVONIX.Helper.MessageBox(this, StringTable.NothingToExportMessage(), null, MessageBoxIcon.Information);
                this.Close();
            }
        }

        /// <summary>
        /// Builds the filter button caption. It shows the plain filter text when productFilter is
        /// null or Any() is false. Otherwise it shows the prefix, the number of active filters and
        /// the suffix, for example prefix + 3 + suffix for three active filters.
        /// </summary>
        private void RefreshFilterLabel()
        {
            var lbl = StringTable.FilterButtonText();
            if (productFilter?.Any() ?? false)
            {
                lbl = StringTable.FilterCountPrefix() + productFilter.GetActiveFiltersCount() + StringTable.FilterCountSuffix();
            }
            toolStripButton8.Text = lbl;
        }

        #region Pobieranie list produktów

        /// <summary>
        /// Zakończenie pobierania produktów ze sklepu
        /// </summary>
        private void BgWorkerShopList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs Event)
        {
            // Always unlocks, even when DoWork caught an exception, because the shop load never
            // chains into another job.
            formLocker.UnlockForm();
            this.ChangeToolstripDescription(StringTable.ReadyText());
            UpdateFormTitle();
        }

        void BgWorkerShopList_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // DoWork runs off the UI thread. The status text therefore goes through
                // ChangeToolstripDescription's InvokeEx, and errors are logged and shown here
                // instead of being left in RunWorkerCompletedEventArgs.Error.
                this.ChangeToolstripDescription(StringTable.LoadingShopProductsText());
                this.LoadShopProducts();
            }
            catch (Exception wyjatek)
            {
                SOLVONIX.EventLog.Write(wyjatek);
                SOLVONIX.Helper.ErrorBox(this, wyjatek);
            }
        }

        /// <summary>
        /// Fetches the shop list on the calling thread, which is the worker or a *_Sync caller. It
        /// then swaps the grid's data source on the UI thread through InvokeEx.
        /// </summary>
        private void LoadShopProducts()
        {
            using (Broker.BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                // The split-variants setting is passed to the broker, so the shape of the shop
                // list follows that setting.
                var result = broker.GetProductsListCommand(0, SOLVONIX.Settings.GetBool(StringTable.SplitVariantsSettingKey()));
                var isFirstLoad = shopProducts == null;

                this.InvokeEx(() =>
                {
                    this.dataGridViewShop.AutoGenerateColumns = false;

                    // On a reload the grid is first detached from the old list, and only then
                    // bound to the new SortableBindingList. On the first load there is no old list
                    // to detach.
                    if (!isFirstLoad)
                    {
                        this.dataGridViewShop.DataSource = null;
                    }

                    this.shopProducts = new SortableBindingList<ProductRow>(ProductRow.FromListItems(result.ProductListItem));
                    this.dataGridViewShop.DataSource = this.shopProducts;
                });
            }
        }

        #region ObsługaInterfejsu

        /// <summary>
        /// Enables the variant preview and change-tracking reset items from their settings. It then
        /// sets up the tabs by calling the tab handler directly.
        /// </summary>
        void ProductsForm_Load(object sender, EventArgs e)
        {
            SOLVONIX.EventLog.Write(StringTable.FormOpenedLog(), SOLVONIX.EventLog.EventType.Information);
            toolStripMenuItem10.Enabled = SOLVONIX.Settings.GetBool(StringTable.SplitVariantsSettingKey());
            toolStripMenuItem11.Enabled = SOLVONIX.Settings.GetBool(StringTable.ChangeTrackingSettingKey());
            AccomodateTransactionControlsVisibility();
            // Called with null arguments to set the first tab's buttons. Because erpProducts is
            // still null, this also runs button1_Click, which locks the form and starts the first
            // ERP load.
            tabs_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Shows each of the four transfer buttons only if the broker's scope contains the matching
        /// Scope flag. tabs_SelectedIndexChanged, called right after this in ProductsForm_Load,
        /// assigns Visible on these same four buttons again based on the current tab.
        /// </summary>
        void AccomodateTransactionControlsVisibility()
        {
            using var broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform);
            var scope = broker.GetScope();

            toolStripButton1.Visible = scope.HasFlag(Scope.Products_Export);
            toolStripButton10.Visible = scope.HasFlag(Scope.Products_Update);
            toolStripButton3.Visible = scope.HasFlag(Scope.Products_Import);
            toolStripButton9.Visible = scope.HasFlag(Scope.Products_Import_Update);
        }

        /// <summary>
        /// Locks the form, then starts the list worker of the active tab. The matching
        /// RunWorkerCompleted handler unlocks it. BgWorkerBind_RunWorkerCompleted leaves the form
        /// locked when an automatic export was chained.
        /// </summary>
        void button1_Click(object sender, EventArgs e)
        {
            this.formLocker.LockForm();

            if (currentTab == CurrentTab.ERP)
            {
                bgWorkerErpList.RunWorkerAsync();
            }
            else if (currentTab == CurrentTab.Shop)
            {
                bgWorkerShopList.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Zakończenie pobierania produktów z bazy danych
        /// </summary>
        private void BgWorkerBind_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs Event)
        {
            var result = Event.Result;
            // Event.Result is true only when BgWorkerBind_DoWork found AfterProductListLoaded_ERP
            // handlers. In that case the AutoStart handler either started an export, whose
            // completed handler unlocks the form, or closed the form. If DoWork caught an
            // exception, Result is null and the form is unlocked here.
            if (result is bool && ((bool)result))
            { // nie unlockuj
            }
            else
            {
                formLocker.UnlockForm();
            }

            this.ChangeToolstripDescription(StringTable.ReadyText());
            UpdateFormTitle();
        }

        /// <summary>
        /// Loads the ERP list, then raises the one-shot AfterProductListLoaded_ERP on the UI
        /// thread. The result flag tells the completed handler whether an export was started.
        /// </summary>
        private void BgWorkerBind_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.ChangeToolstripDescription(StringTable.LoadingErpProductsText());
                this.LoadErpProducts();

                // Recorded before the event is raised and cleared, because afterwards the event
                // has no handlers. In Normal mode nothing subscribes, so the result is false.
                e.Result = AfterProductListLoaded_ERP?.GetInvocationList()?.Any() == true;
                // Raised on the UI thread: the handler closes the form or starts the export.
                this.InvokeEx(() => AfterProductListLoaded_ERP?.Invoke(this, e));

                // Removing the event's whole delegate from itself leaves the event null. Later
                // reloads, such as the refresh button or a filter change, therefore do not start
                // another automatic export.
                AfterProductListLoaded_ERP -= AfterProductListLoaded_ERP;
            }
            catch (Exception wyjatek)
            {
                SOLVONIX.EventLog.Write(wyjatek, StringTable.ErpListLoadErrorText());
                SOLVONIX.Helper.ErrorBox(this, wyjatek);
            }
        }

        /// <summary>
        /// Loads the ERP list in five steps: log the active filter, query Sfera, optionally group
        /// variants, set the check marks (from change tracking or the uncheck setting), and rebind
        /// the grid on the UI thread. The *_Sync methods also call it directly and then read
        /// erpProducts.
        /// </summary>
        private void LoadErpProducts()
        {
            if (productFilter?.Any() ?? false)
            {
                var text = StringTable.ActiveFiltersLogPrefix() + productFilter.GetActiveFiltersCount() + StringTable.DetailsSeparator() + productFilter.ToString();

                SOLVONIX.EventLog.Write(text, SOLVONIX.EventLog.EventType.Information);
            }

            // The Sfera query runs through GetInvoke, so it runs on the form's thread and returns
            // its list to the worker.
            var items = this.GetInvoke(() => sfera.PobierzListeTowarow(productFilter));

            if (SOLVONIX.Settings.GetBool(StringTable.SplitVariantsSettingKey()))
            {
                // With split variants on, the rows are replaced by VariantBuilder's grouped rows.
                // ExportProducts and toolStripMenuItem8_Click then treat a row with
                // item.is_variant as a group and use its variant_ids.
                items = VariantBuilder.GroupVariants(items);
            }
            if (SOLVONIX.Settings.GetBool(StringTable.ChangeTrackingSettingKey()))
            {
                // The scope used for change tracking is defaultScope when the constructor received
                // one. Otherwise it is the default scope stored in settings.
                var _zakres = ZakresSynchronizacji.None;
                if (defaultScope != ZakresSynchronizacji.None)
                {
                    _zakres = defaultScope;
                }
                else
                {
                    // If the stored text does not parse, TryParse leaves _zakres at the enum's
                    // zero value. The AND below is then 0 for every row, so no row is checked.
                    Enum.TryParse(SOLVONIX.Settings.GetString(StringTable.DefaultScopeSettingKey()), out _zakres);
                }

                foreach (var _tw in items)
                {
                    // A row is checked only when its change mask is positive and shares a bit with
                    // the scope. For example, mask 0b0101 with scope 0b0100 gives 0b0100, so the
                    // row is checked. The same mask with scope 0b0010 gives 0, so the row is
                    // unchecked.
                    _tw.is_checked = _tw.changes_mask > 0 && (_tw.changes_mask & (int)_zakres) > 0;
                }
            }
            else
            {
                //domyślnie odznaczam
                if (SOLVONIX.Settings.GetBool(StringTable.UncheckByDefaultSettingKey()))
                {
                    // Only Normal mode clears the checks. In AutoStart the check marks from
                    // PobierzListeTowarow stay, and those are the marks that
                    // ProductForm_AfterProductListLoaded_ERP tests.
                    if (mode == Mode.Normal)
                    {
                        foreach (var _tw in items)
                        {
                            _tw.is_checked = false;
                        }
                    }
                }
            }
            // Captured on the worker thread before the UI-thread swap. It decides whether the grid
            // must be detached from an existing list first, as in LoadShopProducts.
            var isFirstLoad = erpProducts == null;

            this.InvokeEx(() =>
            {
                this.dataGridViewErp.AutoGenerateColumns = false;
                if (!isFirstLoad)
                {
                    this.dataGridViewErp.DataSource = null;
                }

                this.erpProducts = new SortableBindingList<ProductRow>(ProductRow.FromListItems(items));
                this.dataGridViewErp.DataSource = this.erpProducts;
            });
        }

        /// <summary>
        /// Writes the status bar label through InvokeEx, so workers and UI handlers can both call
        /// it directly. UpdateFormTitle also writes its row counts here.
        /// </summary>
        void ChangeToolstripDescription(string text)
        {
            this.InvokeEx(() =>
            {
                this.toolStripStatusLabel1.Text = text;
            });
        }

        void button2_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the filter dialog with Sfera's SQL server, the current filter and whether
                // sfera is a SferaNexo. On OK the new filter replaces productFilter, the button
                // caption is updated and the ERP list is reloaded through button1_Click.
                var form = new ProductFilterForm(sfera.sqlSrv, productFilter, (sfera is SOLVONIX.SferaNexo), true);
                var dialogResult = form.ShowDialog(this);
                if (form.DialogResult == DialogResult.OK)
                {
                    productFilter = form.ProductFilter;
                    RefreshFilterLabel();
                    button1_Click(sender, e);
                }
            }
            catch (Exception wyjatek)
            {
                SOLVONIX.EventLog.Write(wyjatek);
                SOLVONIX.Helper.ErrorBox(this, wyjatek);
            }
        }

        void UpdateFormTitle()
        {
            // Despite its name, this method writes to the status label, not to the window title.
            // For example, 120 rows with 30 checked give ItemsCountPrefix + 120 +
            // CheckedCountPrefix + 30. Both counts are 0 while the active tab's list is not
            // loaded.
            var val = StringTable.ItemsCountPrefix() + (current_sbl?.Count() ?? 0) + StringTable.CheckedCountPrefix() + (current_sbl?.Count(s => s.IsChecked) ?? 0);
            this.ChangeToolstripDescription(val);
        }

        private void GridProductSelection_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            UpdateFormTitle();
        }

        #endregion

        #endregion

        #region metody_obslugujace_zdarzenia_checkboksow
        private void GridProductSelection_MouseUp(object sender, MouseEventArgs e)
        {
            // Commits the pending checkbox edit as soon as the mouse or key is released.
            // CellValueChanged then fires and UpdateFormTitle recounts the checked rows without
            // the user leaving the cell.
            current_dgv.EndEdit();
        }

        private void GridProductSelection_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            current_dgv.EndEdit();
        }

        private void toolStripMenuItem12_Click(object sender, EventArgs e)
        {
            // Menu items 1, 2 and 4 act on every row of the active list: item 1 checks, item 2
            // unchecks and item 4 inverts each row. Any other sender wired to this handler, which
            // is item 3 in InitializeComponent, toggles only the selected grid rows.
            if (sender == toolStripMenuItem1 || sender == toolStripMenuItem2 || sender == toolStripMenuItem4)
            {
                foreach (var k in current_sbl)
                {
                    k.IsChecked = (sender == toolStripMenuItem4) ? !k.IsChecked : sender == toolStripMenuItem1;
                }
            }
            else
            {
                foreach (DataGridViewRow row in current_dgv.SelectedRows)
                {
                    var k = row.DataBoundItem as ProductRow;
                    k.IsChecked = !k.IsChecked;
                }
            }
            // The rows are changed through ProductRow, not through the grid, so the grid is
            // refreshed explicitly before the counts are recomputed.
            current_dgv.Refresh();
            UpdateFormTitle();
        }

        #endregion

        /// <summary>
        /// Zmiana karty
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="event_args"></param>
        private void tabs_SelectedIndexChanged(object sender, EventArgs event_args)
        {
            // Clearing the last filter makes the next search on the newly shown tab start at row
            // 0.
            this.lastSearchFilter = null;

            this.currentTab = tabs.SelectedTab == tpBaza ? CurrentTab.ERP : CurrentTab.Shop;

            // Each tab's list is loaded lazily on its first visit. button1_Click locks the form
            // and starts the worker for the tab that currentTab now names.
            if (currentTab == CurrentTab.Shop)
            {
                if (shopProducts == null)
                {
                    this.button1_Click(sender, event_args);
                }
            }
            if (currentTab == CurrentTab.ERP)
            {
                if (erpProducts == null)
                {
                    this.button1_Click(sender, event_args);
                }
            }

            strItems_TextBox.Text = (currentTab == CurrentTab.ERP) ? erpSearchText : shopSearchText;

            // Export and update are shown only on the ERP tab, and import and update only on the
            // shop tab. The filter and options buttons exist only for the ERP list, so they are
            // disabled and hidden on the shop tab.
            toolStripButton1.Visible = currentTab == CurrentTab.ERP;
            toolStripButton10.Visible = currentTab == CurrentTab.ERP;
            toolStripButton3.Visible = currentTab == CurrentTab.Shop;
            toolStripButton9.Visible = currentTab == CurrentTab.Shop;

            toolStripButton8.Enabled = currentTab == CurrentTab.ERP;
            toolStripButton8.Visible = currentTab == CurrentTab.ERP;
            toolStripDropDownButton1.Enabled = currentTab == CurrentTab.ERP;
            toolStripDropDownButton1.Visible = currentTab == CurrentTab.ERP;

            UpdateFormTitle();
        }

        private void toolStrip1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter stores the box's text as the active tab's search text and then searches
            // forward from the selected row.
            if (e.KeyChar == '\r')
            {
                if (currentTab == CurrentTab.ERP)
                {
                    erpSearchText = strItems_TextBox.Text;
                }
                else
                {
                    shopSearchText = strItems_TextBox.Text;
                }
                _SearchProduct(false);
            }
        }

        /// <summary>
        /// Scans the grid forward from a start row and selects the first row whose Index text
        /// contains the lowercased search text. The prev flag changes only the start row, not the
        /// scan direction. Blank text does nothing, and any exception during the scan is ignored.
        /// </summary>
        private void _SearchProduct(bool prev = false)
        {
            string filter = strItems_TextBox.Text;
            if (String.IsNullOrWhiteSpace(filter)) return;
            filter = filter.ToLower();

            int startIndex = 0;

            if (current_dgv.SelectedRows.Count > 0)
            {
                try
                {
                    // For example, with row 5 selected, F3 starts at row 6 and Shift+F3 starts at
                    // row 4. A start row of −1, which comes from row 0 with prev, is raised to 0
                    // just below.
                    startIndex = current_dgv.SelectedRows[0].Index + (prev ? -1 : 1);
                }
                catch { }
            }

            if (startIndex < 0)
            {
                startIndex = 0;
            }

            // Changed text always restarts at row 0, so the first search with new text never skips
            // rows above the selection.
            if (lastSearchFilter != filter)
            {
                lastSearchFilter = filter;
                startIndex = 0;
            }

            bool nextShown = false;
            try
            {
                for (int i = startIndex; i < current_dgv.Rows.Count; i++)
                {
                    ProductRow item = (ProductRow)current_dgv.Rows[i].DataBoundItem;
                    // Only the search text is lowercased. string.Contains compares ordinally, so a
                    // match depends on how ProductRow.Index stores its text.
                    nextShown = item.Index.Contains(filter);
                    if (nextShown)
                    {
                        // Setting CurrentCell moves the grid to the matching row, and the row is
                        // then selected so that the next F3 starts after it. If nothing matches,
                        // the message is shown and the selection is cleared, so the next search
                        // starts from row 0.
                        current_dgv.CurrentCell = current_dgv.Rows[i].Cells[0];
                        current_dgv.Rows[i].Selected = true;
                        break;
                    }
                }
                if (!nextShown)
                {
                    SOLVONIX.Helper.MessageBox(this,
                      StringTable.SearchNotFoundPrefix() + strItems_TextBox.Text + StringTable.TextItem20(), null, MessageBoxIcon.Information);
                    current_dgv.ClearSelection();
                }
            }
            catch { }
        }

        /// <summary>
        /// F3 and Shift+F3 focus the empty search box or run the search forward or from the row
        /// before the selection. The key still goes on to base.ProcessCmdKey, so other handling of
        /// the same keys also runs.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F3)
            {
                if (string.IsNullOrEmpty(strItems_TextBox.Text))
                {
                    strItems_TextBox.Focus();
                }
                else
                {
                    _SearchProduct(false);
                }
            }
            if (keyData == (Keys.Shift | Keys.F3))
            {
                if (string.IsNullOrEmpty(strItems_TextBox.Text))
                {
                    strItems_TextBox.Focus();
                }
                else
                {
                    _SearchProduct(true);
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Eksport lub aktualizacja zaznaczonych produktów z ERP w sklepie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="event_args"></param>
        private void toolStripButton1_Click(object sender, EventArgs event_args)
        {
            // Shared by the export and update buttons: the sender decides the type.
            // ProductForm_AfterProductListLoaded_ERP passes toolStripButton10 to get an update.
            var typ_eksportu = TypEksportu.Eksport;
            if (sender == toolStripButton10)
            {
                typ_eksportu = TypEksportu.Aktualizacja;
            }
            var count = erpProducts.Where(item => item.IsChecked).Count();
            if (count < 1)
            {
                SOLVONIX.Helper.MessageBox(this, StringTable.NoProductsSelectedMessage(), null, MessageBoxIcon.Information);
                return;
            }

            ZakresSynchronizacji zakres;
            // AutoStart uses the scope given to the constructor without a dialog. In Normal mode
            // SyncModeForm picks the scope, and holding Control opens it with forceShow set.
            // Cancelling the dialog starts nothing.
            if (mode == Mode.AutoStart)
            {
                zakres = defaultScope;
            }
            else
            {
                SyncModeForm.TrybEksportu tryb_okna = SyncModeForm.TrybEksportu.EksportujDoSklepu;

                if (typ_eksportu == TypEksportu.Aktualizacja)
                {
                    tryb_okna = SyncModeForm.TrybEksportu.AktualizujWSklepie;
                }

                var zakres_form = new SyncModeForm(tryb_okna, pluginManager, ModifierKeys.HasFlag(Keys.Control));
                zakres_form.forceShow = ModifierKeys.HasFlag(Keys.Control);
                if (zakres_form.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                zakres = zakres_form.zakres;
            }

            // Every ERP row's status is cleared before the run, not only the checked ones, so the
            // grid shows only the results of this run.
            erpProducts.ToList().ForEach(k =>
            {
                k.SetStatusText(StringTable.TextItem21());
                k.CurrentStatus = ProductRow.Statuses.None;
            });

            SOLVONIX.EventLog.Write(StringTable.ExportStartedLogPrefix() + typ_eksportu.ToString(StringTable.EnumDisplayFormat()) + StringTable.ScopeLogSeparator() + zakres.ToString(StringTable.EnumDisplayFormat()), SOLVONIX.EventLog.EventType.Information);

            // The form is locked before the worker starts, and BgWorkerExport_RunWorkerCompleted
            // unlocks it. ShowErpSyncControls shows the status column and the cancel button for
            // the duration of the run.
            formLocker.LockForm();
            this.InvokeEx(ShowErpSyncControls);
            bgWorkerExport.RunWorkerAsync(new SyncRequest() { zakres = zakres, typ_eksportu = typ_eksportu });
        }

        private void BgWorkerExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs Event)
        {
            // Result is always the SyncRequest, because BgWorkerExport_DoWork assigns it in a
            // finally block. Its ToString gives the totals shown in the status bar and the log.
            var wynik = (SyncRequest)Event.Result;
            this.InvokeEx(HideErpSyncControls);
            var output = StringTable.OperationFinishedPrefix() + wynik;
            SOLVONIX.EventLog.Write(output, SOLVONIX.EventLog.EventType.Information);
            this.ChangeToolstripDescription(output);
            formLocker.UnlockForm();
            // After the first export the form behaves as in Normal mode. Later ERP reloads apply
            // the uncheck-by-default setting, and later exports ask for a scope.
            mode = Mode.Normal;
        }

        void BgWorkerExport_DoWork(object sender, DoWorkEventArgs Event)
        {
            // Runs ExportProducts and turns its failures into log entries and a status text, so
            // that RunWorkerCompleted always receives the request. A cancel keeps the counters
            // reached so far.
            var request = (SyncRequest)Event.Argument;
            try
            {
                try
                {
                    ExportProducts(request);
                }
                catch (OperationCanceledException OCE)
                {
                    SOLVONIX.EventLog.Write(OCE, request.Describe(true));
                    ChangeToolstripDescription(OCE.Message);
                    // The error box is shown only when a sender is present, which is the case for
                    // the worker's DoWork.
                    if (sender != null)
                    {
                        SOLVONIX.Helper.ErrorBox(this, OCE);
                    }
                }
                catch (Exception wyjatek)
                {
                    SOLVONIX.EventLog.Write(wyjatek, request.Describe(true));
                    // licznik błędów zrównany z liczbą wszystkich pozycji
                    request.ErrorCount = request.TotalCount;
                    ChangeToolstripDescription(StringTable.ErrorPrefix() + wyjatek.Message);
                    if (sender != null)
                    {
                        SOLVONIX.Helper.ErrorBox(this, wyjatek);
                    }
                }
            }
            finally
            {
                Event.Result = request;
            }
        }

        /// <summary>
        /// Eksport lub aktualizacja zaznaczonych produktów w sklepie
        /// </summary>
        /// <param name="request"></param>
        private void ExportProducts(SyncRequest request)
        {
            // A deferred query: each Count, Skip and Take below runs it again over erpProducts.
            // The pages stay consistent because check marks do not change during the run.
            var zaznaczone = erpProducts.Where(_tw => _tw.IsChecked);
            if (!zaznaczone.Any())
            {
                SOLVONIX.EventLog.Write(StringTable.NothingToExportLog(), SOLVONIX.EventLog.EventType.Information);
                // This path is reached when a *_Sync caller has no checked rows. The button path
                // stops earlier with a message, and here an OK console result is saved without
                // contacting the shop.
                SOLVONIX.UserConsoleData.SaveResult(new SOLVONIX.UserConsoleData.Result() { state = SOLVONIX.UserConsoleData.State.OK, function = SOLVONIX.UserConsoleData.Function.products });
                return;
            }

            request.TotalCount = zaznaczone.Count();
            // One price-level id from settings is passed with every PobierzTowar and PobierzTowary
            // call of the run.
            var prefixIds = new int[] { SOLVONIX.Settings.GetPrefixValueInt(StringTable.PriceLevelSettingKey()) };
            this.ChangeToolstripDescription(request.ToString());
            var consoleResult = new SOLVONIX.UserConsoleData.Result() { function = SOLVONIX.UserConsoleData.Function.products, config_name = currentConfig };

            var strony = 1;
            var m_page_size = page_size;
            // Either photo flag forces pages of one product. Otherwise page_size applies, and 0
            // leaves a single page holding every checked row.
            if (request.zakres.HasFlag(ZakresSynchronizacji.Zdjecia) || request.zakres.HasFlag(ZakresSynchronizacji.Zdjecia_Zaktualizowane))
            {
                m_page_size = 1;
            }
            SOLVONIX.EventLog.Write(StringTable.ExportCountLogPrefix() + zaznaczone.Count() + StringTable.PageSizeLogPrefix() + m_page_size + StringTable.TextItem20(), SOLVONIX.EventLog.EventType.Information);
            if (m_page_size > 0)
            {
                // With page size 50 and 120 checked rows, page z covers Skip(50 × z).Take(50):
                // rows 0–49, 50–99, and finally 100–119.
                strony = SOLVONIX.Helper.GetPagesCount(zaznaczone.Count(), m_page_size);
            }

            // The console shows the run as Running until the finally block below saves the final
            // result.
            SOLVONIX.UserConsoleData.SaveResult(new SOLVONIX.UserConsoleData.Result() { state = SOLVONIX.UserConsoleData.State.Running, function = SOLVONIX.UserConsoleData.Function.products });

            try
            {
                // One broker serves the whole run and is disposed when the run ends, including on
                // cancel or failure.
                using (var broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                {
                    for (var z = 0; z < strony; z++)
                    {
                        IEnumerable<ProductRow> sample = null;

                        try
                        {
                            if (m_page_size > 0)
                            {
                                sample = zaznaczone.Skip(z * m_page_size).Take(m_page_size);
                                SOLVONIX.EventLog.WriteDelayed(
                                    StringTable.PageLogPrefix() + (z + 1) + StringTable.PageOfSeparator() + strony
                                    , SOLVONIX.EventLog.EventType.Information);
                            }
                            else
                            {
                                sample = zaznaczone;
                            }

                            var product_surface = new List<Broker.BrokerTypes.Product>();
                            var variant_surface = new List<Broker.BrokerTypes.VariableProduct>();

                            foreach (var product in sample)
                            {
                                // Cancellation is checked before each product. The
                                // OperationCanceledException passes the page-level catch, which
                                // rethrows it, and reaches BgWorkerExport_DoWork.
                                if (bgWorkerExport.CancellationPending)
                                {
                                    throw new System.OperationCanceledException(StringTable.ExportCancelledMessage());
                                }
                                try
                                {
                                    var produkt = this.GetInvoke(() => this.sfera.PobierzTowar(product.ID, prefixIds, request.zakres));

                                    // A variant group row, which exists only with split variants
                                    // on, is replaced by its variants fetched from Sfera. A
                                    // missing variant id list, an empty fetch, or a variant whose
                                    // symbol equals the group's symbol (ignoring case) fails this
                                    // row only.
                                    if (SOLVONIX.Settings.GetBool(StringTable.SplitVariantsSettingKey()) && product.item.is_variant)
                                    {
                                        if (product.item.variant_ids?.Any() != true)
                                        {
                                            throw new Exception(StringTable.NoVariantIdsMessage());
                                        }
                                        var variant_models = this.GetInvoke(() => sfera.PobierzTowary(product.item.variant_ids, prefixIds, request.zakres));
                                        if (!variant_models.Any())
                                        {
                                            throw new Exception(StringTable.NoVariantsFoundMessage());
                                        }
                                        if (variant_models.Where(_tw => string.Compare(_tw.symbol, product.Symbol, true) == 0).Any())
                                        {
                                            throw new Exception(StringTable.VariantSymbolConflictPrefix() + product.Symbol + StringTable.VariantSymbolConflictSuffix());
                                        }
                                        var bledy = new List<string>();
                                        if (request.typ_eksportu == TypEksportu.Eksport)
                                        {
                                            // For an export the variants become VariableProducts
                                            // sent through CreateVariableProductsCommand below.
                                            // produkt is nulled so that the group is not also sent
                                            // as a simple product.
                                            var warianty = VariantBuilder.BuildVariableProducts(variant_models, out bledy, true);
                                            if (bledy.Any())
                                            {
                                                throw new Exception(StringTable.VariantErrorsPrefix() + string.Join(StringTable.LineSeparator(), bledy));
                                            }
                                            variant_surface.AddRange(warianty);
                                            produkt = null;
                                        }
                                        else if (request.typ_eksportu == TypEksportu.Aktualizacja)
                                        {
                                            // For an update a parent product is built and named
                                            // from the variants. It is passed through
                                            // BuildVariableProducts only to collect errors. Then
                                            // the variant models and the parent are sent as plain
                                            // product updates, and the parent's attributes are
                                            // emptied after that check.
                                            var rodzic = VariantBuilder.BuildParentProduct(variant_models, false);
                                            rodzic.name = VariantBuilder.BuildParentName(variant_models);
                                            VariantBuilder.BuildVariableProducts(new[] { rodzic }, out bledy, false);
                                            if (bledy.Any())
                                            {
                                                throw new Exception(StringTable.VariantErrorsPrefix() + string.Join(StringTable.LineSeparator(), bledy));
                                            }
                                            product_surface.AddRange(variant_models);
                                            rodzic.attributes = new List<IdNamePair>();
                                            product_surface.Add(rodzic);

                                            produkt = null;
                                        }
                                    }
                                    if (produkt != null)
                                    {
                                        product_surface.Add(produkt);
                                    }
                                }
                                catch (SOLVONIX.Sfera.ProblemZeSferaException)
                                {
                                    // A Sfera problem skips this per-product handling. The
                                    // page-level catch then marks every row of the page as Error
                                    // and counts the whole page.
                                    throw;
                                }
                                catch (Exception blad)
                                {
                                    // Any other failure marks only this row as Error, adds one
                                    // error and a console line, and the loop goes on with the next
                                    // product of the page.
                                    SOLVONIX.EventLog.Write(blad, StringTable.ProductFetchErrorPrefix() + product.Symbol + StringTable.IdSeparator() + product.ID + StringTable.TextItem23());

                                    product.SetStatusText(blad.Message);
                                    product.CurrentStatus = ProductRow.Statuses.Error;
                                    request.ErrorCount++;

                                    consoleResult.descriptions.Add(product.Symbol + StringTable.IdSeparator() + product.ID + StringTable.DetailsSeparator() + blad.GetExceptionDetails(false));
                                }
                            }

                            if (product_surface.Any())
                            {
                                var wyniki = new CommandResults();
                                if (request.typ_eksportu == TypEksportu.Aktualizacja)
                                {
                                    // product_surface can hold more items than the page, because a
                                    // group adds all its variants plus the parent, so it is
                                    // chunked again. With page size 50 and 61 items, chunk 0 takes
                                    // items 0–49 and chunk 1 takes items 50–60.
                                    var paczki = 1;
                                    if (m_page_size > 0)
                                    {
                                        paczki = SOLVONIX.Helper.GetPagesCount(product_surface.Count(), m_page_size);
                                    }
                                    for (var p = 0; p < paczki; p++)
                                    {
                                        var paczka = m_page_size > 0 ? new List<Broker.BrokerTypes.Product>(product_surface.Skip(p * m_page_size).Take(m_page_size)) : product_surface;
                                        // The scope flags are rebuilt from zakres for each chunk.
                                        // The broker then receives them in a fixed order: names,
                                        // descriptions, prices, stock, images, categories,
                                        // weights, SEO links, statuses, attributes, short
                                        // descriptions, barcodes and manufacturers.
                                        var flagi = request.dE_Translation;
                                        wyniki.Append(broker.UpdateProductsCommand(paczka, null, null, flagi.HasNames, flagi.HasDescriptions, flagi.HasPrices, flagi.HasStock, flagi.HasImages, flagi.HasCategories, flagi.HasWeights, flagi.HasSeoLinks, flagi.HasStatuses, flagi.HasAttributes, flagi.HasShortDescriptions, flagi.HasBarcodes, flagi.HasManufacturers, null));
                                    }
                                }
                                else if (request.typ_eksportu == TypEksportu.Eksport)
                                {
                                    // A create sends all simple products of the page in one call,
                                    // without chunking.
                                    wyniki = broker.CreateProductsCommand(product_surface, null, null, null);
                                }

                                // The results are matched back to the rows of this page only. A
                                // result whose id belongs to no row of the page is logged and
                                // skipped.
                                ApplyCommandResults(sample, wyniki, request, consoleResult);
                            }

                            if (variant_surface.Any())
                            {
                                var extra_create = new Broker.BrokerTypes.CommandResults();
                                var paczki = 1;
                                if (m_page_size > 0)
                                {
                                    paczki = SOLVONIX.Helper.GetPagesCount(variant_surface.Count(), m_page_size);
                                }
                                for (var p = 0; p < paczki; p++)
                                {
                                    // Variable products are created in chunks of the page size.
                                    // The TypEksportu check repeats here because variant_surface
                                    // is filled only on the export path.
                                    var paczka = m_page_size > 0 ? new List<Broker.BrokerTypes.VariableProduct>(variant_surface.Skip(p * m_page_size).Take(m_page_size)) : variant_surface;
                                    if (request.typ_eksportu == TypEksportu.Eksport)
                                    {
                                        extra_create.Append(broker.CreateVariableProductsCommand(paczka, null));
                                    }
                                }

                                ApplyCommandResults(sample, extra_create, request, consoleResult);
                            }
                        }
                        catch (OperationCanceledException)
                        {
                            throw;
                        }
                        catch (Exception blad)
                        {
                            // The whole page fails: every one of its rows is marked Error and
                            // counted, the details are logged and added to the console result, and
                            // the loop moves on to the next page.
                            SOLVONIX.EventLog.Write(StringTable.BatchErrorPrefix() + string.Join(StringTable.IdListSeparator(), sample.Select(_tw => _tw.ID)) + StringTable.DetailsSeparator() + blad.GetExceptionDetails(true), SOLVONIX.EventLog.EventType.Information);
                            consoleResult.descriptions.Add(StringTable.BatchErrorPrefix() + string.Join(StringTable.IdListSeparator(), sample.Select(_tw => _tw.ID)) + StringTable.DetailsSeparator() + blad.GetExceptionDetails(false));
                            sample.ToList().ForEach(_tw => { _tw.SetStatusText(blad.Message); _tw.CurrentStatus = ProductRow.Statuses.Error; });
                            request.ErrorCount += sample.Count();
                        }

                        this.ChangeToolstripDescription(request.ToString());
                        // Progress counts whole pages. UpdateProgress clamps the last page to
                        // TotalCount.
                        UpdateProgress(m_page_size * (z + 1), request.TotalCount);
                    }
                    // After all pages, and only on the update path, the four listed store
                    // platforms get a final variant step. Its failure is logged only, so it
                    // changes neither the counters nor the console state.
                    if (new[] { StorePlatform.PrestashopAPI1_6, StorePlatform.WooCommerce, StorePlatform.BigCommerceAPIv2, StorePlatform.BigCommerceAPIv3 }.Any(_ => _ == Program.StorePlatform)
                        && request.typ_eksportu == TypEksportu.Aktualizacja)
                    {
                        this.ChangeToolstripDescription(StringTable.FinalizingVariantsText());
                        try
                        {
                            SOLVONIX.EventLog.Write(StringTable.FinalVariantDataStartLog(), SOLVONIX.EventLog.EventType.Information);
                            broker.UpdateFinalVariantDataCommand();
                            SOLVONIX.EventLog.Write(StringTable.FinalVariantDataDoneLog(), SOLVONIX.EventLog.EventType.Information);
                        }
                        catch (Exception wyjatek)
                        {
                            SOLVONIX.EventLog.Write(wyjatek);
                        }
                    }
                }
                // Reached only when the page loop finishes without an exception: OK with no
                // errors, Warning with any.
                consoleResult.state = request.ErrorCount == 0 ? SOLVONIX.UserConsoleData.State.OK : SOLVONIX.UserConsoleData.State.Warning;
            }
            catch (Exception wyjatek)
            {
                // A cancel or any other exception that leaves the run is recorded as an Error
                // state with a description, and is then rethrown to BgWorkerExport_DoWork.
                consoleResult.items_failed = request.TotalCount;
                consoleResult.state = SOLVONIX.UserConsoleData.State.Error;
                consoleResult.descriptions.Add(StringTable.ExportFailedPrefix() + wyjatek.GetExceptionDetails(false));
                throw;
            }
            finally
            {
                // Runs on every exit path and saves the console result from the counters.
                // ErrorCount can exceed TotalCount, because a row can be counted once for its own
                // failure and again with its page. For example, 10 rows with 12 errors give −2
                // processed, which is then raised to 0.
                consoleResult.items_failed = request.ErrorCount;
                consoleResult.items_processed = request.TotalCount - request.ErrorCount;
                if (consoleResult.items_processed < 0) consoleResult.items_processed = 0;
                SOLVONIX.UserConsoleData.SaveResult(consoleResult);
            }
        }

        /// <summary>
        /// Maps each broker result to a row. It tries the row's ID first, then a row whose
        /// variant_ids contain the result id. Successful rows become OK and have their ERP change
        /// mask cleared. Failed rows become Warning and add one error.
        /// </summary>
        private void ApplyCommandResults(IEnumerable<ProductRow> sample, CommandResults results, SyncRequest request, SOLVONIX.UserConsoleData.Result consoleResult)
        {
            if (results.Results.Any())
            {
                foreach (var cmd_result in results.Results)
                {
                    var product = sample.Where(tw => tw.ID == cmd_result.id).FirstOrDefault();

                    if (product == null)
                    {
                        product = sample.Where(tw => tw.item.variant_ids?.Contains(cmd_result.id) ?? false).FirstOrDefault();
                    }

                    if (product == null)
                    {
                        SOLVONIX.EventLog.Write(StringTable.UnmatchedResultPrefix() + cmd_result.id + StringTable.TextItem22() + cmd_result + StringTable.TextItem23(), SOLVONIX.EventLog.EventType.Information);
                        continue;
                    }

                    // The broker's message is stored on the row, or the fallback text when the
                    // result has none.
                    product.SetCommandMessage(cmd_result.message ?? StringTable.TextItem21());

                    if (cmd_result.success)
                    {
                        product.CurrentStatus = ProductRow.Statuses.OK;
                        this.InvokeEx(() =>
                        {
                            // The bits cleared are the run's scope plus Nowe_produkty, and Zdjecia
                            // adds Zdjecia_Zaktualizowane. For example, a Ceny run clears Ceny and
                            // Nowe_produkty, so the next change-tracking load no longer checks
                            // this product for those parts.
                            SOLVONIX.ZakresSynchronizacji _masked = request.zakres | SOLVONIX.ZakresSynchronizacji.Nowe_produkty;
                            if (request.zakres.HasFlag(ZakresSynchronizacji.Zdjecia))
                            {
                                _masked |= SOLVONIX.ZakresSynchronizacji.Zdjecia_Zaktualizowane;
                            }
                            // Uses the result id, not the row id. For a variant group this clears
                            // the mask of the variant that the shop reported on.
                            this.sfera.WyczyscMaskeProduktu(new[] { (int)cmd_result.id }, (int)_masked);
                        });
                    }
                    else
                    {
                        product.CurrentStatus = ProductRow.Statuses.Warning;
                        request.ErrorCount++;
                        if (consoleResult != null)
                        {
                            consoleResult.descriptions.Add(StringTable.TextItem20() + product.Symbol + StringTable.ProductIdSeparator() + product.ID + StringTable.DetailsSeparator() + product.Status);
                        }
                    }

                    SOLVONIX.EventLog.Write(StringTable.TextItem20() + product.Symbol + StringTable.ProductIdSeparator() + product.ID + StringTable.DetailsSeparator() + product.Status, SOLVONIX.EventLog.EventType.Information);
                }
            }
        }

        /// <summary>
        /// Pobranie produktów ze sklepu i zapis w ERP
        /// </summary>
        /// <param name="request"></param>
        private void ImportProducts(SyncRequest request)
        {
            // The import counterpart of ExportProducts: page the checked shop rows, fetch each
            // page from the shop, keep only the fields in scope, and create or update each product
            // in the ERP. Unlike ExportProducts it saves no console result.
            var zaznaczone = shopProducts.Where(s => s.IsChecked);
            request.TotalCount = zaznaczone.Count();
            this.ChangeToolstripDescription(request.ToString());
            SOLVONIX.EventLog.Write(StringTable.ImportCountLogPrefix() + zaznaczone.Count() + StringTable.TextItem23(), SOLVONIX.EventLog.EventType.Information);

            var strony = 1;
            var m_page_size = page_size;
            // Only Zdjecia forces pages of one product here. Zdjecia_Zaktualizowane keeps the
            // configured page size.
            if (request.zakres.HasFlag(ZakresSynchronizacji.Zdjecia))
            {
                m_page_size = 1;
            }
            if (m_page_size > 0)
            {
                strony = SOLVONIX.Helper.GetPagesCount(zaznaczone.Count(), m_page_size);
            }

            using (var broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                for (var z = 0; z < strony; z++)
                {
                    IEnumerable<ProductRow> sztuki_towaru = null;
                    try
                    {
                        if (m_page_size > 0)
                        {
                            sztuki_towaru = zaznaczone.Skip(z * m_page_size).Take(m_page_size);
                            SOLVONIX.EventLog.WriteDelayed(
                                StringTable.PageLogPrefix() + (z + 1) + StringTable.PageOfSeparator() + strony
                                , SOLVONIX.EventLog.EventType.Information);
                        }
                        else
                        {
                            sztuki_towaru = zaznaczone;
                        }

                        // The broker fetch takes simple and variant ids as two separate lists, so
                        // the rows are split by item.is_variant.
                        var simpleIds = sztuki_towaru.Where(p => !p.item.is_variant).Select(p => p.ID);
                        var variantIds = sztuki_towaru.Where(p => p.item.is_variant).Select(p => p.ID);

                        // Every row of the page starts at None. Below, None means 'not handled
                        // yet': it is used to count a shop error once per row and to find rows
                        // that the shop never returned.
                        sztuki_towaru.ToList().ForEach(p =>
                        {
                            p.CurrentStatus = ProductRow.Statuses.None;
                            p.SetStatusText(StringTable.FetchingStatusText());
                        });

                        // Cancellation is checked once per page before the fetch, and again before
                        // each returned product.
                        if (bgWorkerImport.CancellationPending)
                        {
                            throw new System.OperationCanceledException(StringTable.ImportCancelledMessage());
                        }

                        // Descriptions are fetched when either the long or the short description
                        // is in scope. Images are fetched when either photo flag is set.
                        var produkty = broker.GetProductsCommand(new List<long>(simpleIds), new List<long>(variantIds), request.dE_Translation.HasDescriptions || request.dE_Translation.HasShortDescriptions, request.dE_Translation.HasImages, 0);

                        if (produkty.Errors?.Any() == true)
                        {
                            foreach (var blad in produkty.Errors)
                            {
                                // Shop errors mark matching rows as Warning and add each such row
                                // once to ErrorCount.
                                var errorItems = sztuki_towaru.Where(p => p.ID == blad.id);
                                var message = StringTable.LineErrorPrefix() + blad.id + StringTable.DetailsSeparator() + blad.error;

                                if (errorItems.Any())
                                {
                                    errorItems.ToList().ForEach(p =>
                                    {
                                        if (p.CurrentStatus == ProductRow.Statuses.None)
                                        {
                                            request.ErrorCount++;
                                        }
                                        p.CurrentStatus = ProductRow.Statuses.Warning;
                                        p.SetStatusText(message);
                                    });
                                }

                                // The log gets the inner exception's details when the error
                                // carries one, while the row keeps the shorter message set above.
                                message = StringTable.LineErrorPrefix() + blad.id + StringTable.DetailsSeparator() + (blad.inner_exception?.GetExceptionDetails(true) ?? blad.error);
                                SOLVONIX.EventLog.Write(message + StringTable.LineErrorPagePrefix() + (z + 1) + StringTable.PageOfSeparator() + strony + StringTable.TextItem23(), SOLVONIX.EventLog.EventType.Information);
                            }
                        }

                        if (produkty.Products?.Any() == true)
                        {
                            foreach (var produkt in produkty.Products)
                            {
                                if (bgWorkerImport.CancellationPending)
                                {
                                    throw new System.OperationCanceledException(StringTable.ImportCancelledMessage());
                                }

                                // Every row of the page with this id gets the outcome of this
                                // product.
                                var rows = sztuki_towaru.Where(p => p.ID == produkt.id).ToList();

                                // Each field outside the chosen scope is set to null before the
                                // ERP call, so only values within the scope are passed to
                                // UtworzTowar or AktualizujTowar. Images stay when either photo
                                // flag is set.
                                if (!(request.zakres.HasFlag(ZakresSynchronizacji.Nazwy)))
                                    produkt.name = null;
                                if (!(request.zakres.HasFlag(ZakresSynchronizacji.Ceny)))
                                    produkt.Price = null;
                                if (!(request.zakres.HasFlag(ZakresSynchronizacji.Opisy)))
                                    produkt.description = null;
                                if (!(request.zakres.HasFlag(ZakresSynchronizacji.Wagi)))
                                    produkt.weight = null;
                                if (!(request.zakres.HasFlag(ZakresSynchronizacji.Kategorie)))
                                    produkt.categories = null;
                                if (!(request.zakres.HasFlag(ZakresSynchronizacji.Atrybuty)))
                                    produkt.attributes = null;
                                if (!(request.zakres.HasFlag(ZakresSynchronizacji.Krotkie_Opisy)))
                                    produkt.short_description = null;
                                if (!(request.zakres.HasFlag(ZakresSynchronizacji.Kody_Kreskowe)))
                                    produkt.ean = null;
                                if (!(request.zakres.HasFlag(ZakresSynchronizacji.Producenci)))
                                    produkt.manufacturer = null;
                                if (!(request.zakres.HasFlag(ZakresSynchronizacji.LinkiSEO)))
                                    produkt.url = null;

                                if (!(request.zakres.HasFlag(ZakresSynchronizacji.Zdjecia) || request.zakres.HasFlag(ZakresSynchronizacji.Zdjecia_Zaktualizowane)))
                                    produkt.images = null;

                                if (!(request.zakres.HasFlag(ZakresSynchronizacji.Kategorie)))
                                {
                                    produkt.categories = null;
                                    produkt.category = null;
                                }

                                try
                                {
                                    long productId = 0;
                                    // With Zdjecia and image URLs present, the images are replaced
                                    // by data downloaded from each URL, one WebClient per URL.
                                    if (request.zakres.HasFlag(ZakresSynchronizacji.Zdjecia) && produkt.image_urls?.Any() == true)
                                    {
                                        SOLVONIX.EventLog.Write(StringTable.DownloadingImagesLog(), SOLVONIX.EventLog.EventType.Information);
                                        produkt.images = new List<byte[]>();
                                        foreach (var url in produkt.image_urls)
                                        {
                                            try
                                            {
                                                using (var webClient = new System.Net.WebClient())
                                                {
                                                    produkt.images.Add(webClient.DownloadData(url));
                                                }
                                            }
                                            catch (Exception blad)
                                            {
                                                // One failed URL fails the whole product. The
                                                // per-product catch below marks its rows as Warning
                                                // with the URL in the message.
                                                throw new Exception(StringTable.ImageDownloadErrorPrefix() + url + StringTable.ImageDownloadErrorSeparator() + blad.Message, blad);
                                            }
                                        }
                                    }

                                    // Import creates a new ERP product and any other type updates
                                    // one. Both run on the UI thread through GetInvoke, and the
                                    // returned id becomes the rows' status text.
                                    if (request.typ_eksportu == TypEksportu.Import)
                                    {
                                        rows.ForEach(p => p.SetStatusText(StringTable.CreatingStatusText()));
                                        SOLVONIX.EventLog.WriteDelayed(StringTable.CreatingProductLogPrefix() + produkt.symbol + StringTable.SymbolIdSeparator() + produkt.id
                                            + StringTable.TextItem23(), SOLVONIX.EventLog.EventType.Information);
                                        productId = this.GetInvoke(() => sfera.UtworzTowar(produkt));
                                    }
                                    else
                                    {
                                        rows.ForEach(p => p.SetStatusText(StringTable.UpdatingStatusText()));
                                        if (!(request.zakres.HasFlag(ZakresSynchronizacji.Nazwy)))
                                            produkt.name = null;
                                        SOLVONIX.EventLog.WriteDelayed(StringTable.UpdatingProductLogPrefix() + produkt.symbol
                                            + StringTable.SymbolIdSeparator() + produkt.id + StringTable.TextItem23(), SOLVONIX.EventLog.EventType.Information);
                                        productId = this.GetInvoke(() => sfera.AktualizujTowar(produkt));
                                    }

                                    rows.ForEach(p =>
                                    {
                                        p.SetStatusText(productId.ToString());
                                        p.CurrentStatus = ProductRow.Statuses.OK;
                                    });
                                }
                                catch (SOLVONIX.Sfera.ProblemZeSferaException)
                                {
                                    // A Sfera problem goes past the per-product catch, so the
                                    // page-level catch marks the whole page as Error.
                                    throw;
                                }
                                catch (Exception blad)
                                {
                                    // Other failures mark this product's rows as Warning and add
                                    // one error, and the page goes on with the next product.
                                    SOLVONIX.EventLog.Write(blad, StringTable.TextItem20() + produkt.symbol + StringTable.SymbolIdSeparator() + produkt.id + StringTable.TextItem23());

                                    rows.ForEach(p =>
                                    {
                                        p.SetStatusText(blad.GetExceptionDetails(false));
                                        p.CurrentStatus = ProductRow.Statuses.Warning;
                                    });

                                    request.ErrorCount++;
                                }
                            }
                        }

                        // Any row still at None was neither reported as an error nor returned by
                        // the shop. It is marked Warning and counted.
                        sztuki_towaru.ToList().ForEach(p =>
                        {
                            if (p.CurrentStatus == ProductRow.Statuses.None)
                            {
                                p.CurrentStatus = ProductRow.Statuses.Warning;
                                p.SetStatusText(StringTable.NotReturnedByShopText());
                                request.ErrorCount++;
                            }
                        });
                    }
                    catch (OperationCanceledException)
                    {
                        throw;
                    }
                    catch (Exception blad)
                    {
                        // A page-level failure marks every row of the page as Error and adds the
                        // page's row count. The next page still runs.
                        SOLVONIX.EventLog.Write(StringTable.BatchErrorPrefix() + string.Join(StringTable.IdListSeparator(), sztuki_towaru.Select(p => p.ID)) + StringTable.DetailsSeparator() + blad.Message, SOLVONIX.EventLog.EventType.Information);
                        sztuki_towaru.ToList().ForEach(p =>
                        {
                            p.SetStatusText(blad.Message);
                            p.CurrentStatus = ProductRow.Statuses.Error;
                        });
                        request.ErrorCount += sztuki_towaru.Count();
                    }
                    this.ChangeToolstripDescription(request.ToString());
                    UpdateProgress(m_page_size * (z + 1), request.TotalCount);
                }
            }
        }

        /// <summary>
        /// Queued with BeginInvokeEx, so the worker does not wait for the UI. Example: page size 50
        /// and 120 rows on the third page gives 150, clamped to 120. With page size 0, current is
        /// always 0, so the bar stays at 0.
        /// </summary>
        private void UpdateProgress(int current, int total)
        {
            this.BeginInvokeEx(() =>
            {
                this.current_dgv.Refresh();
                if (this.toolStripProgressBar1.Style != ProgressBarStyle.Continuous)
                {
                    this.toolStripProgressBar1.Style = ProgressBarStyle.Continuous;
                }
                if (current > total)
                {
                    current = total;
                }
                // Maximum is set before Value, so the clamped value is within range when it is
                // assigned.
                if (this.toolStripProgressBar1.Maximum != total)
                {
                    this.toolStripProgressBar1.Maximum = total;
                }
                if (this.toolStripProgressBar1.Value != current)
                {
                    this.toolStripProgressBar1.Value = current;
                }
            });
        }

        /// <summary>
        /// Kopiuje zaznaczone wiersze do schowka
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            // Builds one line per selected row of the active grid. Only cells holding a string,
            // int, decimal, long or bool are copied, so image and empty cells are skipped, and the
            // cells are joined with CellSeparator.
            string text = StringTable.TextItem21();
            foreach (DataGridViewRow row in current_dgv.SelectedRows)
            {
                string line = string.Empty;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    if (cell.Value is string || cell.Value is int || cell.Value is decimal || cell.Value is long || cell.Value is bool)
                    {
                        line = line + cell.Value.ToString() + StringTable.CellSeparator();
                    }
                }
                // Removes trailing tab characters from the end of the line.
                line = line.TrimEnd('\t');
                text = text + line + StringTable.TextItem9();
            }
            if (!string.IsNullOrEmpty(text))
            {
                Clipboard.SetText(text);
            }
        }

        /// <summary>
        /// Kopiuje symbole zaznaczonych wierszy do schowka
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            string text = StringTable.TextItem21();
            foreach (DataGridViewRow row in current_dgv.SelectedRows)
            {
                // The symbol cell is found through the active grid's own symbol column index,
                // because the two grids have separate column objects.
                string symbol = current_dgv == dataGridViewErp ? row.Cells[columnSymbolErp.Index].Value.ToString() : row.Cells[columnSymbolShop.Index].Value.ToString();
                text = text + symbol + StringTable.TextItem9();
            }
            if (!string.IsNullOrEmpty(text))
            {
                // Trim removes the whitespace at both ends of the whole text before it goes to the
                // clipboard.
                Clipboard.SetText(text.Trim());
            }
        }

        /// <summary>
        /// Z menu kontekstowego sklepu otwiera produkt w sklepie
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            // The one-row and shop-tab condition from contextMenuStrip1_Opening is checked again
            // here. The broker builds the product's shop URL, passing the variant flag, and
            // ProcessStartHelper opens it.
            if (dataGridViewShop.SelectedRows.Count == 1 && currentTab == CurrentTab.Shop)
            {
                try
                {
                    var product = dataGridViewShop.SelectedRows[0].DataBoundItem as ProductRow;
                    using (var broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                    {
                        var url = broker.GetProductUrl(product.ID, product.item.is_variant);
                        ProcessStartHelper.Start(url);
                    }
                }
                catch (Exception wyjatek)
                {
                    SOLVONIX.EventLog.Write(wyjatek, StringTable.OpenInShopErrorText());
                    SOLVONIX.Helper.ErrorBox(this, wyjatek);
                }
            }
        }

        /// <summary>
        /// Import lub aktualizacja zaznaczonych produktów ze sklepu w ERP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="event_args"></param>
        private void button8_Click(object sender, EventArgs event_args)
        {
            // Shared by the import and update-from-shop buttons: toolStripButton9 means update,
            // any other sender means import.
            var typ_eksportu = sender == toolStripButton9 ? TypEksportu.Aktualizacja : TypEksportu.Import;
            var strona = shopProducts.Where(item => item.IsChecked);

            // Statuses are cleared before the selection check, so they are reset even when the run
            // stops for lack of checked rows.
            shopProducts.ToList().ForEach(k =>
            {
                k.SetStatusText(StringTable.TextItem21());
                k.CurrentStatus = ProductRow.Statuses.None;
            });

            if (strona.Count() < 1)
            {
                SOLVONIX.Helper.MessageBox(this, StringTable.NoProductsSelectedMessage(), null, MessageBoxIcon.Information);
                return;
            }

            var tryb_okna = SyncModeForm.TrybEksportu.ImportDoSubiekta;
            if (typ_eksportu == TypEksportu.Aktualizacja)
            {
                tryb_okna = SyncModeForm.TrybEksportu.AktualizujWSubiekcie;
            }
            // Unlike the export path there is no AutoStart branch: the scope always comes from
            // SyncModeForm, and Control is passed to it.
            var zakres_okno = new SyncModeForm(tryb_okna, pluginManager, ModifierKeys.HasFlag(Keys.Control));
            if (zakres_okno.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            var zakres = zakres_okno.zakres;
            SOLVONIX.EventLog.Write(StringTable.ImportStartedLogPrefix() + typ_eksportu.ToString(StringTable.EnumDisplayFormat()) + StringTable.ScopeLogSeparator() + zakres.ToString(StringTable.EnumDisplayFormat()), SOLVONIX.EventLog.EventType.Information);

            formLocker.LockForm();
            this.InvokeEx(ShowShopSyncControls);
            bgWorkerImport.RunWorkerAsync(new SyncRequest() { zakres = zakres, typ_eksportu = typ_eksportu });
        }

        /// <summary>
        /// Publiczna metoda aktualizuje produkty w sklepie
        /// </summary>
        /// <param name="zakres"></param>
        public void UpdateProductsInShop_Sync(ZakresSynchronizacji zakres)
        {
            // Runs the whole load-and-update on the caller's thread without locking the form or
            // showing progress controls. Any exception is only logged, so the caller learns the
            // outcome from the saved console result.
            try
            {
                this.LoadErpProducts();
                this.ExportProducts(new SyncRequest() { zakres = zakres, typ_eksportu = TypEksportu.Aktualizacja });
            }
            catch (Exception wyjatek)
            {
                SOLVONIX.EventLog.Write(wyjatek);
            }
        }

        /// <summary>
        /// Publiczna metoda eksportuje produkty do sklepu
        /// </summary>
        /// <param name="zakres"></param>
        /// <param name="tylko_nowe_produkty"></param>
        public void ExportProductsToShop_Sync(ZakresSynchronizacji zakres, bool tylko_nowe_produkty)
        {
            try
            {
                this.LoadErpProducts();
                // With only-new products, change tracking must be on, otherwise the run stops with
                // a logged exception. The rows are checked from IsNewProduct, and every other path
                // checks every row.
                if (tylko_nowe_produkty)
                {
                    if (!SOLVONIX.Settings.GetBool(StringTable.ChangeTrackingSettingKey()))
                    {
                        throw new Exception(StringTable.ChangeTrackingDisabledMessage());
                    }
                    foreach (var plik in erpProducts)
                    {
                        plik.IsChecked = plik.IsNewProduct;
                    }
                }
                else
                {
                    foreach (var plik in erpProducts)
                    {
                        plik.IsChecked = true;
                    }
                }
                this.ExportProducts(new SyncRequest() { zakres = zakres, typ_eksportu = TypEksportu.Eksport });
            }
            catch (Exception wyjatek)
            {
                SOLVONIX.EventLog.Write(wyjatek);
            }
        }

        /// <summary>
        /// Publiczna metoda importuje produkty ze sklepu do ERP
        /// </summary>
        public void ImportProductsToERP_Sync(ZakresSynchronizacji zakres)
        {
            try
            {
                // Same pattern as the ERP update variant: reload the shop list, then import
                // synchronously on the caller's thread, with exceptions only logged.
                this.LoadShopProducts();
                this.ImportProducts(new SyncRequest() { zakres = zakres, typ_eksportu = TypEksportu.Import });
            }
            catch (Exception wyjatek)
            {
                SOLVONIX.EventLog.Write(wyjatek);
            }
        }

        /// <summary>
        /// Publiczna metoda aktualizuje produkty w bazie danych
        /// </summary>
        /// <param name="zakres"></param>
        public void UpdateProductsInERP_Sync(ZakresSynchronizacji zakres)
        {
            try
            {
                this.LoadShopProducts();
                this.ImportProducts(new SyncRequest() { zakres = zakres, typ_eksportu = TypEksportu.Aktualizacja });
            }
            catch (Exception wyjatek)
            {
                SOLVONIX.EventLog.Write(wyjatek);
            }
        }

        private void BgWorkerImport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs Event)
        {
            // As on the export side, Result is always the request set in BgWorkerImport_DoWork's
            // finally block. This handler does not change mode.
            var wynik = (SyncRequest)Event.Result;
            this.InvokeEx(HideShopSyncControls);
            var output = StringTable.OperationFinishedPrefix() + wynik;
            SOLVONIX.EventLog.Write(output, SOLVONIX.EventLog.EventType.Information);
            this.ChangeToolstripDescription(output);
            formLocker.UnlockForm();
        }

        private void BgWorkerImport_DoWork(object sender, DoWorkEventArgs Event)
        {
            var request = (SyncRequest)Event.Argument;
            try
            {
                try
                {
                    // Statuses are reset again on the worker and the status column is shown before
                    // ImportProducts starts.
                    shopProducts.ToList().ForEach(k =>
                    {
                        k.SetStatusText(StringTable.TextItem21());
                        k.CurrentStatus = ProductRow.Statuses.None;
                    });
                    this.InvokeEx(ShowShopStatusColumn);
                    this.ImportProducts(request);
                }
                catch (OperationCanceledException OCE)
                {
                    SOLVONIX.EventLog.Write(OCE, request.Describe(true));
                    ChangeToolstripDescription(OCE.Message);
                    if (sender != null)
                    {
                        SOLVONIX.Helper.ErrorBox(this, OCE);
                    }
                }
                catch (Exception wyjatek)
                {
                    SOLVONIX.EventLog.Write(wyjatek, request.Describe(true));
                    // licznik błędów zrównany z liczbą wszystkich pozycji
                    request.ErrorCount = request.TotalCount;
                    ChangeToolstripDescription(StringTable.ErrorPrefix() + wyjatek.Message);
                    if (sender != null)
                    {
                        SOLVONIX.Helper.ErrorBox(this, wyjatek);
                    }
                }
            }
            finally
            {
                Event.Result = request;
            }
        }

        private void button7_Click(object sender, EventArgs e)
        {
            // Asks for confirmation, then shows the cancelling state and requests cancellation of
            // the worker that matches the tab. Cancellation is cooperative: the run stops at its
            // next CancellationPending check, and exceptions here are ignored.
            var wynik = SOLVONIX.Helper.MessageBox(this, StringTable.CancelConfirmMessage(), null, MessageBoxIcon.Question, MessageBoxButtons.YesNo);
            if (wynik == DialogResult.Yes)
            {
                try
                {
                    SOLVONIX.EventLog.Write(StringTable.CancelRequestedLog(), SOLVONIX.EventLog.EventType.Information);
                    this.InvokeEx(ShowCancellingState);
                    // Exports start from the ERP tab and imports from the shop tab, so currentTab
                    // selects the worker to cancel.
                    if (currentTab == CurrentTab.ERP)
                    {
                        bgWorkerExport.CancelAsync();
                    }
                    else
                    {
                        bgWorkerImport.CancelAsync();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Dostosowanie menu kontekstowego do bieżącej karty
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // 'Open in shop' needs exactly one selected row on the shop tab, and 'show in ERP'
            // exactly one on the ERP tab.
            toolStripMenuItem6.Enabled = current_dgv.SelectedRows.Count == 1 && currentTab == CurrentTab.Shop;
            toolStripMenuItem8.Enabled = current_dgv.SelectedRows.Count == 1 && currentTab == CurrentTab.ERP;
        }

        /// <summary>
        /// Z menu kontekstowego otwiera towar w ERP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem8_Click(object sender, EventArgs e)
        {
            // With split variants on and a variant group row selected, the user first picks one
            // variant and the chosen tw_id is shown instead of the group's ID. Closing the picker
            // without a choice shows nothing.
            if (dataGridViewErp.SelectedRows.Count == 1 && currentTab == CurrentTab.ERP)
            {
                try
                {
                    var product = dataGridViewErp.SelectedRows[0].DataBoundItem as ProductRow;

                    var variantId = product.ID;

                    if (SOLVONIX.Settings.GetBool(StringTable.SplitVariantsSettingKey()) && product.item.is_variant && product.item.variant_ids?.Any() == true)
                    {
                        var variants = GetVariants(product.item.variant_ids);
                        var variantSelectForm = new VariantSelectForm(variants);
                        if (variantSelectForm.ShowDialog(this) != DialogResult.OK || variantSelectForm.variantItem == null)
                        {
                            return;
                        }

                        variantId = variantSelectForm.variantItem.tw_id;
                    }

                    sfera.PokazTowar(variantId);
                    if (!productShownInfoDisplayed)
                    {
                        productShownInfoDisplayed = true;
                        SOLVONIX.Helper.MessageBox(this, StringTable.ProductShownInErpMessage(), null, MessageBoxIcon.Information);
                    }

                }
                catch (Exception wyjatek)
                {
                    SOLVONIX.EventLog.Write(wyjatek, StringTable.ShowInErpErrorText());
                    SOLVONIX.Helper.ErrorBox(this, wyjatek);
                }
            }
        }

        /// <summary>
        /// Makes one Sfera call per id, with no price levels and names-only scope. A product
        /// without local_id makes .Value throw, which the caller's catch shows as an error.
        /// </summary>
        private IEnumerable<ProductVariantItem> GetVariants(List<long> list)
        {
            var resultList = new List<ProductVariantItem>();

            foreach (var i in list)
            {
                var product = sfera.PobierzTowar(i, new int[] { }, ZakresSynchronizacji.Nazwy);
                resultList.Add(new ProductVariantItem() { tw_id = product.local_id.Value, nazwa = product.name, symbol = product.symbol });
            }

            return resultList;
        }

        /// <summary>
        /// Uruchomienie okna podglądu wariantów
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem10_Click(object sender, EventArgs e)
        {
            try
            {
                // The preview dialog receives the form's Sfera object. Errors from creating or
                // showing it are logged and shown.
                var preview = new VariantPreviewForm(sfera);
                preview.ShowDialog(this);
            }
            catch (Exception wyjatek)
            {
                SOLVONIX.EventLog.Write(wyjatek);
                SOLVONIX.Helper.ErrorBox(this, wyjatek);
            }
        }

        /// <summary>
        /// Skasowanie śledzenia zmian
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            try
            {
                // After resetting change tracking, the ERP list is reloaded only when the ERP tab
                // is active, so its check marks are computed again from the reset masks.
                sfera.ResetujSledzenieZmian();
                SOLVONIX.Helper.MessageBox(this, StringTable.ChangeTrackingResetMessage(), null, MessageBoxIcon.Information);

                if (currentTab == CurrentTab.ERP)
                {
                    bgWorkerErpList.RunWorkerAsync();
                }
            }
            catch (Exception wyjatek)
            {
                SOLVONIX.EventLog.Write(wyjatek);
                SOLVONIX.Helper.ErrorBox(this, wyjatek);
            }
        }

        private void ShowErpSyncControls()
        {
            // The status column is made visible here and HideErpSyncControls does not hide it
            // again, so the per-row results stay on screen after the run. The wait cursor is
            // turned off on the status strip so the cancel button can be used.
            columnStatusErp.Visible = true;
            toolStripCancelButton.Visible = true;
            toolStripCancelButton.Enabled = true;
            toolStripCancelButton.Text = StringTable.CancelButtonText();
            statusStrip1.Cursor = Cursors.Default;
            statusStrip1.UseWaitCursor = false;
        }

        private void HideErpSyncControls()
        {
            toolStripCancelButton.Visible = false;
            dataGridViewErp.Refresh();
        }

        private void ShowShopSyncControls()
        {
            columnStatusShop.Visible = true;
            toolStripCancelButton.Visible = true;
            toolStripCancelButton.Enabled = true;
            toolStripCancelButton.Text = StringTable.CancelButtonText();
            statusStrip1.Cursor = Cursors.Default;
            statusStrip1.UseWaitCursor = false;
        }

        private void HideShopSyncControls()
        {
            // Repaints the shop grid with the final row statuses and hides the cancel button. The
            // status column stays visible.
            dataGridViewShop.Refresh();
            toolStripCancelButton.Visible = false;
        }

        private void ShowShopStatusColumn()
        {
            columnStatusShop.Visible = true;
        }

        private void ShowCancellingState()
        {
            // Disables the cancel button and changes its text while the worker is still running,
            // so cancellation cannot be requested twice.
            toolStripCancelButton.Enabled = false;
            toolStripCancelButton.Text = StringTable.CancellingText();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components, such as the context menu, and then the
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. toolStripButton1 and toolStripButton10 share
        /// toolStripButton1_Click, toolStripButton3 and toolStripButton9 share button8_Click, and
        /// menu items 1, 2, 4 and 3 share toolStripMenuItem12_Click. Both grids share one context
        /// menu and the same CellValueChanged, KeyUp and MouseUp handlers, and both status columns
        /// start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductsForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.strItems_TextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripCancelButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.tabs = new System.Windows.Forms.TabControl();
            this.tpBaza = new System.Windows.Forms.TabPage();
            this.dataGridViewErp = new System.Windows.Forms.DataGridView();
            this.columnStatusIconErp = new System.Windows.Forms.DataGridViewImageColumn();
            this.columnCheckedErp = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnImageErp = new System.Windows.Forms.DataGridViewImageColumn();
            this.columnIdErp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSymbolErp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnNameErp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnStatusErp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tpSklep = new System.Windows.Forms.TabPage();
            this.dataGridViewShop = new System.Windows.Forms.DataGridView();
            this.columnStatusIconShop = new System.Windows.Forms.DataGridViewImageColumn();
            this.columnCheckedShop = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnImageShop = new System.Windows.Forms.DataGridViewImageColumn();
            this.columnIdShop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSymbolShop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnNameShop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnStatusShop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabs.SuspendLayout();
            this.tpBaza.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewErp)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tpSklep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewShop)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton2,
            this.toolStripDropDownButton1,
            this.toolStripSeparator1,
            this.toolStripButton1,
            this.toolStripButton10,
            this.toolStripButton8,
            this.toolStripButton3,
            this.strItems_TextBox,
            this.toolStripLabel1,
            this.toolStripButton9});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = StringTable.ToolStripName();
            this.toolStrip1.Size = new System.Drawing.Size(1106, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = StringTable.ToolStripName();
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.RefreshButtonImageKey())));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = StringTable.RefreshButtonName();
            this.toolStripButton2.Size = new System.Drawing.Size(95, 22);
            this.toolStripButton2.Text = StringTable.RefreshButtonText();
            this.toolStripButton2.Click += new System.EventHandler(this.button1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = StringTable.ToolStripSeparator1Name();
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::SubSync2.Properties.Resources.eksport;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = StringTable.ExportButtonName();
            this.toolStripButton1.Size = new System.Drawing.Size(130, 22);
            this.toolStripButton1.Text = StringTable.ExportButtonText();
            this.toolStripButton1.ToolTipText = StringTable.SelectedProductsToolTip();
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.Image = global::SubSync2.Properties.Resources.eksport_a;
            this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton10.Name = StringTable.ExportUpdateButtonName();
            this.toolStripButton10.Size = new System.Drawing.Size(130, 22);
            this.toolStripButton10.Text = StringTable.ExportUpdateButtonText();
            this.toolStripButton10.ToolTipText = StringTable.SelectedProductsUpdateToolTip();
            this.toolStripButton10.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton8.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.FilterButtonImageKey())));
            this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton8.Name = StringTable.FilterButtonName();
            this.toolStripButton8.Size = new System.Drawing.Size(50, 22);
            this.toolStripButton8.Text = StringTable.FilterButtonText();
            this.toolStripButton8.Click += new System.EventHandler(this.button2_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = global::SubSync2.Properties.Resources.import;
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = StringTable.ImportButtonName();
            this.toolStripButton3.Size = new System.Drawing.Size(138, 22);
            this.toolStripButton3.Text = StringTable.ImportButtonText();
            this.toolStripButton3.ToolTipText = StringTable.SelectedProductsToolTip();
            this.toolStripButton3.Click += new System.EventHandler(this.button8_Click);
            // 
            // strItems_TextBox
            // 
            this.strItems_TextBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.strItems_TextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.strItems_TextBox.Font = new System.Drawing.Font(StringTable.SearchFontName(), 9F);
            this.strItems_TextBox.Name = StringTable.SearchTextBoxName();
            this.strItems_TextBox.Size = new System.Drawing.Size(150, 25);
            this.strItems_TextBox.ToolTipText = StringTable.SearchTextBoxToolTip();
            this.strItems_TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStrip1_KeyPress);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.Name = StringTable.SearchLabelName();
            this.toolStripLabel1.Size = new System.Drawing.Size(43, 22);
            this.toolStripLabel1.Text = StringTable.SearchLabelText();
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.Image = global::SubSync2.Properties.Resources.import_a;
            this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton9.Name = StringTable.ImportUpdateButtonName();
            this.toolStripButton9.Size = new System.Drawing.Size(144, 22);
            this.toolStripButton9.Text = StringTable.ImportUpdateButtonText();
            this.toolStripButton9.ToolTipText = StringTable.SelectedProductsUpdateToolTip();
            this.toolStripButton9.Click += new System.EventHandler(this.button8_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1,
            this.toolStripCancelButton});
            this.statusStrip1.Location = new System.Drawing.Point(0, 622);
            this.statusStrip1.Name = StringTable.StatusStripName();
            this.statusStrip1.Size = new System.Drawing.Size(1106, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = StringTable.StatusStripName();
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = StringTable.ProgressBarName();
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = StringTable.StatusLabelName();
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(989, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = StringTable.FormTitle();
            // 
            // toolStripCancelButton
            // 
            this.toolStripCancelButton.Image = global::SubSync2.Properties.Resources.IconError;
            this.toolStripCancelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCancelButton.Name = StringTable.CancelButtonName();
            this.toolStripCancelButton.ShowDropDownArrow = false;
            this.toolStripCancelButton.Size = new System.Drawing.Size(68, 20);
            this.toolStripCancelButton.Text = StringTable.CancelButtonText();
            this.toolStripCancelButton.Visible = false;
            this.toolStripCancelButton.Click += new System.EventHandler(this.button7_Click);
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tpBaza);
            this.tabs.Controls.Add(this.tpSklep);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(0, 25);
            this.tabs.Name = StringTable.TabsName();
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(1106, 597);
            this.tabs.TabIndex = 4;
            this.tabs.SelectedIndexChanged += new System.EventHandler(this.tabs_SelectedIndexChanged);
            // 
            // tpBaza
            // 
            this.tpBaza.Controls.Add(this.dataGridViewErp);
            this.tpBaza.Location = new System.Drawing.Point(4, 22);
            this.tpBaza.Name = StringTable.ErpTabName();
            this.tpBaza.Padding = new System.Windows.Forms.Padding(3);
            this.tpBaza.Size = new System.Drawing.Size(1098, 571);
            this.tpBaza.TabIndex = 0;
            this.tpBaza.Text = StringTable.ErpTabText();
            this.tpBaza.UseVisualStyleBackColor = true;
            // 
            // dataGridViewErp
            // 
            this.dataGridViewErp.AllowUserToAddRows = false;
            this.dataGridViewErp.AllowUserToDeleteRows = false;
            this.dataGridViewErp.AllowUserToResizeRows = false;
            this.dataGridViewErp.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewErp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewErp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnStatusIconErp,
            this.columnCheckedErp,
            this.columnImageErp,
            this.columnIdErp,
            this.columnSymbolErp,
            this.columnNameErp,
            this.columnStatusErp});
            this.dataGridViewErp.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridViewErp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewErp.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewErp.Name = StringTable.ErpGridName();
            this.dataGridViewErp.RowHeadersVisible = false;
            this.dataGridViewErp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewErp.Size = new System.Drawing.Size(1092, 565);
            this.dataGridViewErp.TabIndex = 0;
            this.dataGridViewErp.VirtualMode = true;
            this.dataGridViewErp.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridProductSelection_CellValueChanged);
            this.dataGridViewErp.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GridProductSelection_KeyUp);
            this.dataGridViewErp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridProductSelection_MouseUp);
            // 
            // columnStatusIconErp
            // 
            this.columnStatusIconErp.DataPropertyName = StringTable.StatusIconPropertyName();
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = null;
            this.columnStatusIconErp.DefaultCellStyle = dataGridViewCellStyle1;
            this.columnStatusIconErp.FillWeight = 25F;
            this.columnStatusIconErp.HeaderText = StringTable.TextItem21();
            this.columnStatusIconErp.Name = StringTable.ErpStatusIconColumnName();
            this.columnStatusIconErp.ReadOnly = true;
            // 
            // columnCheckedErp
            // 
            this.columnCheckedErp.DataPropertyName = StringTable.CheckedPropertyName();
            this.columnCheckedErp.FillWeight = 25F;
            this.columnCheckedErp.HeaderText = StringTable.CheckedHeaderText();
            this.columnCheckedErp.Name = StringTable.ErpCheckedColumnName();
            this.columnCheckedErp.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.columnCheckedErp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // columnImageErp
            // 
            this.columnImageErp.DataPropertyName = StringTable.ImagePropertyName();
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = null;
            this.columnImageErp.DefaultCellStyle = dataGridViewCellStyle2;
            this.columnImageErp.FillWeight = 25F;
            this.columnImageErp.HeaderText = StringTable.ImageHeaderText();
            this.columnImageErp.Name = StringTable.ErpImageColumnName();
            this.columnImageErp.ReadOnly = true;
            this.columnImageErp.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // columnIdErp
            // 
            this.columnIdErp.DataPropertyName = StringTable.IdPropertyName();
            this.columnIdErp.HeaderText = StringTable.IdPropertyName();
            this.columnIdErp.Name = StringTable.ErpIdColumnName();
            this.columnIdErp.ReadOnly = true;
            // 
            // columnSymbolErp
            // 
            this.columnSymbolErp.DataPropertyName = StringTable.SymbolPropertyName();
            this.columnSymbolErp.FillWeight = 160F;
            this.columnSymbolErp.HeaderText = StringTable.SymbolPropertyName();
            this.columnSymbolErp.Name = StringTable.ErpSymbolColumnName();
            this.columnSymbolErp.ReadOnly = true;
            // 
            // columnNameErp
            // 
            this.columnNameErp.DataPropertyName = StringTable.NamePropertyName();
            this.columnNameErp.FillWeight = 200F;
            this.columnNameErp.HeaderText = StringTable.NameHeaderText();
            this.columnNameErp.Name = StringTable.ErpNameColumnName();
            this.columnNameErp.ReadOnly = true;
            // 
            // columnStatusErp
            // 
            this.columnStatusErp.DataPropertyName = StringTable.StatusPropertyName();
            this.columnStatusErp.FillWeight = 200F;
            this.columnStatusErp.HeaderText = StringTable.StatusPropertyName();
            this.columnStatusErp.Name = StringTable.ErpStatusColumnName();
            this.columnStatusErp.ReadOnly = true;
            this.columnStatusErp.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem4,
            this.toolStripSeparator2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem5,
            this.toolStripMenuItem7,
            this.toolStripSeparator3,
            this.toolStripMenuItem6,
            this.toolStripMenuItem8});
            this.contextMenuStrip1.Name = StringTable.ContextMenuName();
            this.contextMenuStrip1.Size = new System.Drawing.Size(278, 192);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = StringTable.SelectAllItemName();
            this.toolStripMenuItem1.ShortcutKeyDisplayString = StringTable.SelectAllShortcutText();
            this.toolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Oemplus)));
            this.toolStripMenuItem1.Size = new System.Drawing.Size(277, 22);
            this.toolStripMenuItem1.Text = StringTable.SelectAllItemText();
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem12_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = StringTable.DeselectAllItemName();
            this.toolStripMenuItem2.ShortcutKeyDisplayString = StringTable.DeselectAllShortcutText();
            this.toolStripMenuItem2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.OemMinus)));
            this.toolStripMenuItem2.Size = new System.Drawing.Size(277, 22);
            this.toolStripMenuItem2.Text = StringTable.DeselectAllItemText();
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem12_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = StringTable.InvertSelectionItemName();
            this.toolStripMenuItem4.Size = new System.Drawing.Size(277, 22);
            this.toolStripMenuItem4.Text = StringTable.InvertSelectionItemText();
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem12_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = StringTable.ContextSeparator1Name();
            this.toolStripSeparator2.Size = new System.Drawing.Size(274, 6);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = StringTable.ToggleSelectedItemName();
            this.toolStripMenuItem3.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space)));
            this.toolStripMenuItem3.Size = new System.Drawing.Size(277, 22);
            this.toolStripMenuItem3.Text = StringTable.ToggleSelectedItemText();
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem12_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = StringTable.CopyRowsItemName();
            this.toolStripMenuItem5.Size = new System.Drawing.Size(277, 22);
            this.toolStripMenuItem5.Text = StringTable.CopyRowsItemText();
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = StringTable.CopySymbolsItemName();
            this.toolStripMenuItem7.Size = new System.Drawing.Size(277, 22);
            this.toolStripMenuItem7.Text = StringTable.CopySymbolsItemText();
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = StringTable.ContextSeparator2Name();
            this.toolStripSeparator3.Size = new System.Drawing.Size(274, 6);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = StringTable.OpenInShopItemName();
            this.toolStripMenuItem6.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.toolStripMenuItem6.Size = new System.Drawing.Size(277, 22);
            this.toolStripMenuItem6.Text = StringTable.OpenInShopItemText();
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = StringTable.ShowInErpItemName();
            this.toolStripMenuItem8.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.toolStripMenuItem8.Size = new System.Drawing.Size(277, 22);
            this.toolStripMenuItem8.Text = StringTable.ShowInErpItemText();
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // tpSklep
            // 
            this.tpSklep.Controls.Add(this.dataGridViewShop);
            this.tpSklep.Location = new System.Drawing.Point(4, 22);
            this.tpSklep.Name = StringTable.ShopTabName();
            this.tpSklep.Padding = new System.Windows.Forms.Padding(3);
            this.tpSklep.Size = new System.Drawing.Size(1098, 571);
            this.tpSklep.TabIndex = 1;
            this.tpSklep.Text = StringTable.ShopTabText();
            this.tpSklep.UseVisualStyleBackColor = true;
            // 
            // dataGridViewShop
            // 
            this.dataGridViewShop.AllowUserToAddRows = false;
            this.dataGridViewShop.AllowUserToDeleteRows = false;
            this.dataGridViewShop.AllowUserToResizeRows = false;
            this.dataGridViewShop.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewShop.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewShop.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnStatusIconShop,
            this.columnCheckedShop,
            this.columnImageShop,
            this.columnIdShop,
            this.columnSymbolShop,
            this.columnNameShop,
            this.columnStatusShop});
            this.dataGridViewShop.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridViewShop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewShop.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewShop.Name = StringTable.ShopGridName();
            this.dataGridViewShop.RowHeadersVisible = false;
            this.dataGridViewShop.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewShop.Size = new System.Drawing.Size(1092, 565);
            this.dataGridViewShop.TabIndex = 1;
            this.dataGridViewShop.VirtualMode = true;
            this.dataGridViewShop.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.GridProductSelection_CellValueChanged);
            this.dataGridViewShop.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GridProductSelection_KeyUp);
            this.dataGridViewShop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GridProductSelection_MouseUp);
            // 
            // columnStatusIconShop
            // 
            this.columnStatusIconShop.DataPropertyName = StringTable.StatusIconPropertyName();
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = null;
            this.columnStatusIconShop.DefaultCellStyle = dataGridViewCellStyle3;
            this.columnStatusIconShop.FillWeight = 25F;
            this.columnStatusIconShop.HeaderText = StringTable.TextItem21();
            this.columnStatusIconShop.Name = StringTable.ShopStatusIconColumnName();
            this.columnStatusIconShop.ReadOnly = true;
            // 
            // columnCheckedShop
            // 
            this.columnCheckedShop.DataPropertyName = StringTable.CheckedPropertyName();
            this.columnCheckedShop.FillWeight = 25F;
            this.columnCheckedShop.HeaderText = StringTable.CheckedHeaderText();
            this.columnCheckedShop.Name = StringTable.ShopCheckedColumnName();
            this.columnCheckedShop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.columnCheckedShop.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // columnImageShop
            // 
            this.columnImageShop.DataPropertyName = StringTable.ImagePropertyName();
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.columnImageShop.DefaultCellStyle = dataGridViewCellStyle4;
            this.columnImageShop.FillWeight = 25F;
            this.columnImageShop.HeaderText = StringTable.ImageHeaderText();
            this.columnImageShop.Name = StringTable.ShopImageColumnName();
            this.columnImageShop.ReadOnly = true;
            this.columnImageShop.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // columnIdShop
            // 
            this.columnIdShop.DataPropertyName = StringTable.IdPropertyName();
            this.columnIdShop.HeaderText = StringTable.IdPropertyName();
            this.columnIdShop.Name = StringTable.ShopIdColumnName();
            this.columnIdShop.ReadOnly = true;
            // 
            // columnSymbolShop
            // 
            this.columnSymbolShop.DataPropertyName = StringTable.SymbolPropertyName();
            this.columnSymbolShop.FillWeight = 160F;
            this.columnSymbolShop.HeaderText = StringTable.SymbolPropertyName();
            this.columnSymbolShop.Name = StringTable.ShopSymbolColumnName();
            this.columnSymbolShop.ReadOnly = true;
            // 
            // columnNameShop
            // 
            this.columnNameShop.DataPropertyName = StringTable.NamePropertyName();
            this.columnNameShop.FillWeight = 200F;
            this.columnNameShop.HeaderText = StringTable.NameHeaderText();
            this.columnNameShop.Name = StringTable.ShopNameColumnName();
            this.columnNameShop.ReadOnly = true;
            // 
            // columnStatusShop
            // 
            this.columnStatusShop.DataPropertyName = StringTable.StatusPropertyName();
            this.columnStatusShop.FillWeight = 200F;
            this.columnStatusShop.HeaderText = StringTable.StatusPropertyName();
            this.columnStatusShop.Name = StringTable.ShopStatusColumnName();
            this.columnStatusShop.ReadOnly = true;
            this.columnStatusShop.Visible = false;
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem10,
            this.toolStripMenuItem11});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.OptionsButtonImageKey())));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = StringTable.OptionsButtonName();
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(71, 22);
            this.toolStripDropDownButton1.Text = StringTable.OptionsButtonText();
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Image = global::SubSync2.Properties.Resources.variant;
            this.toolStripMenuItem10.Name = StringTable.VariantPreviewItemName();
            this.toolStripMenuItem10.Size = new System.Drawing.Size(226, 22);
            this.toolStripMenuItem10.Text = StringTable.VariantPreviewItemText();
            this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem10_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Image = global::SubSync2.Properties.Resources.product_new;
            this.toolStripMenuItem11.Name = StringTable.ResetTrackingItemName();
            this.toolStripMenuItem11.Size = new System.Drawing.Size(226, 22);
            this.toolStripMenuItem11.Text = StringTable.ResetTrackingItemText();
            this.toolStripMenuItem11.Click += new System.EventHandler(this.toolStripMenuItem11_Click);
            // 
            // ProductsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1106, 644);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = global::SubSync2.Properties.Resources.subsync;
            this.MinimumSize = new System.Drawing.Size(1018, 639);
            this.Name = StringTable.FormName();
            this.Text = StringTable.FormTitle();
            this.Load += new System.EventHandler(this.ProductsForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabs.ResumeLayout(false);
            this.tpBaza.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewErp)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tpSklep.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewShop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Parametry operacji synchronizacji i jej liczniki
        /// </summary>
        private class SyncRequest
        {
            /// <summary>
            /// Holds one run's type and scope plus its counters. The worker and the export and
            /// import methods update the counters, and the completed handlers read them back as
            /// Event.Result.
            /// </summary>
            public TypEksportu typ_eksportu { get; set; }

            public ZakresSynchronizacji zakres { get; set; }

            /// <summary>
            /// Set from the number of checked rows when the run starts.
            /// </summary>
            public int TotalCount { get; set; }

            /// <summary>
            /// Raised per failed row or failed result and by a whole page's row count on page
            /// failures, so it can exceed TotalCount. The DoWork handlers set it to TotalCount when
            /// the run fails outright.
            /// </summary>
            public int ErrorCount { get; set; }

            /// <summary>
            /// Returns a new ScopeFlagSet on every access, taken from zakres at that moment.
            /// </summary>
            public SyncRequest.ScopeFlagSet dE_Translation => new SyncRequest.ScopeFlagSet(this);

            public override string ToString()
            {
                // Short summary of type, total and error count, shown in the status bar during the
                // run and in the completion message.
                return typ_eksportu.ToString(StringTable.EnumDisplayFormat()) + StringTable.SummaryTotalSeparator() + TotalCount + StringTable.SummaryErrorsSeparator() + ErrorCount;
            }

            public string Describe(bool withScope)
            {
                if (withScope)
                {
                    // With withScope set, the scope is added between the type and the counters.
                    // The DoWork handlers use this form when they log a cancelled or failed run.
                    return typ_eksportu.ToString(StringTable.EnumDisplayFormat()) + StringTable.SummaryScopeSeparator() + zakres.ToString(StringTable.EnumDisplayFormat()) + StringTable.SummaryScopeTotalSeparator() + TotalCount + StringTable.SummaryErrorsSeparator() + ErrorCount;
                }
                else
                {
                    return ToString();
                }
            }

            /// <summary>
            /// Turns the scope flags into the separate booleans that the broker's update and fetch
            /// calls take. It is built from a request and has no state of its own after
            /// construction.
            /// </summary>
            public class ScopeFlagSet
            {
                public readonly bool HasDescriptions;
                public readonly bool HasImages;
                public readonly bool HasNames;
                public readonly bool HasPrices;
                public readonly bool HasStock;
                public readonly bool HasWeights;
                public readonly bool HasSeoLinks;
                public readonly bool HasCategories;
                public readonly bool HasStatuses;
                public readonly bool HasAttributes;
                public readonly bool HasShortDescriptions;
                public readonly bool HasBarcodes;
                public readonly bool HasManufacturers;

                public ScopeFlagSet(SyncRequest request)
                {
                    HasDescriptions = request.zakres.HasFlag(ZakresSynchronizacji.Opisy);
                    // Either photo flag counts as images, the same rule ExportProducts uses to
                    // force pages of one product.
                    HasImages = request.zakres.HasFlag(ZakresSynchronizacji.Zdjecia) || request.zakres.HasFlag(ZakresSynchronizacji.Zdjecia_Zaktualizowane);
                    HasNames = request.zakres.HasFlag(ZakresSynchronizacji.Nazwy);
                    HasPrices = request.zakres.HasFlag(ZakresSynchronizacji.Ceny);
                    HasStock = request.zakres.HasFlag(ZakresSynchronizacji.StanyMagazynowe);
                    HasWeights = request.zakres.HasFlag(ZakresSynchronizacji.Wagi);
                    HasSeoLinks = request.zakres.HasFlag(ZakresSynchronizacji.LinkiSEO);
                    HasCategories = request.zakres.HasFlag(ZakresSynchronizacji.Kategorie);
                    HasStatuses = request.zakres.HasFlag(ZakresSynchronizacji.Statusy);
                    HasAttributes = request.zakres.HasFlag(ZakresSynchronizacji.Atrybuty);
                    HasShortDescriptions = request.zakres.HasFlag(ZakresSynchronizacji.Krotkie_Opisy);
                    HasBarcodes = request.zakres.HasFlag(ZakresSynchronizacji.Kody_Kreskowe);
                    HasManufacturers = request.zakres.HasFlag(ZakresSynchronizacji.Producenci);
                }
            }
        }
    }
}
