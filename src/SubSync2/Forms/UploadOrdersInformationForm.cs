/*
 * Loads the orders whose invoice numbers and shipment tracking numbers are waiting to be sent to
 * the e-commerce platform, shows them in a grid, and sends the selected ones through a broker
 * proxy. LoadData fetches the list from sfera, clears the flags of features the license lacks, and
 * binds the list to the grid through uploadList. The check flags NumerDokumentu and NumerNadania
 * on each item act as the selection: the menu handlers set them, and UploadChecked reads them on a
 * BackgroundWorker thread. After the platform accepts an item, it is saved back through
 * sfera.SetUploadOrdersInformationList. UploadInBackground runs the same sending without the grid,
 * limiting the work by the operating-mode flags instead of user ticks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using App.Resources2;
using SOLVONIX;
using SOLVONIX.Helpers;
using LorbeTor;
using Broker;
using Broker.BrokerTypes;

namespace SubSync2.Forms
{
    /// <summary>
    /// uklad Sfera - Platforma E-Commerce Aktualizacja danych w zamówieniach
    /// </summary>
    public partial class UploadOrdersInformationForm : Form
    {
        #region private fields

        /// <summary>
        /// SOLVONIX.Sfera
        /// </summary>
        private Sfera sfera;

        /// <summary>
        /// glowny obiekt formularza
        /// </summary>
        private SortableBindingList<Sfera.UploadOrdersInformationList> uploadList;

        /// <summary>
        /// obiekt do blokowania formularza
        /// </summary>
        private FormLocker formLocker;

        #endregion

        #region constructor

        /// <summary>
        /// konstruktor klasy
        /// </summary>
        /// <param name="sfera">SOLVONIX.Sfera</param>
        public UploadOrdersInformationForm(Sfera sfera)
        {
            // This must run first because progressBar, which is passed to FormLocker below, is
            // created inside InitializeComponent.
            InitializeComponent();

            // The same Sfera instance is used both to fetch the list and to save each item that
            // was sent successfully.
            this.sfera = sfera;
            formLocker = new FormLocker(this, progressBar);
            // Starting with an empty list means the menu handlers and the worker enumerate
            // nothing, rather than a null list, if LoadData fails.
            uploadList = new SortableBindingList<Sfera.UploadOrdersInformationList>();
        }

        #endregion

        #region events

        /// <summary>
        /// Event: Form Load
        /// </summary>
        private void UploadOrdersInformationForm_Load(object sender, EventArgs e)
        {
            // The form refuses to load only when both features are missing; with either one
            // licensed it loads, and the other kind is unticked per item in LoadData.
            if (!Program.Licensing.HasFeature(SOLVONIX.License.Features.TransportInformation)
                && !Program.Licensing.HasFeature(SOLVONIX.License.Features.NoOfInvoiceInformation))
            {
                throw new Exception(StringTable.CachedString5344());
            }

            LoadData();
        }

        /// <summary>
        /// Fetches the list again and rebinds it. If the fetch throws, the error is logged and
        /// shown, and the grid and uploadList keep their previous data.
        /// </summary>
        private void LoadData()
        {
            try
            {
                IEnumerable<Sfera.UploadOrdersInformationList> list = sfera.GetUploadOrdersInformationList();

                foreach (Sfera.UploadOrdersInformationList item in list)
                {
                    // Clearing the flag of an unlicensed feature means that kind of number starts
                    // unticked and is skipped by UploadChecked unless the user ticks it again.
                    if (!Program.Licensing.HasFeature(SOLVONIX.License.Features.TransportInformation))
                    {
                        item.NumerNadania = false;
                    }

                    if (!Program.Licensing.HasFeature(SOLVONIX.License.Features.NoOfInvoiceInformation))
                    {
                        item.NumerDokumentu = false;
                    }
                }

                // Detaches the old binding before the new list object is attached.
                uploadDataGridView.DataSource = null;
                uploadList = new SortableBindingList<Sfera.UploadOrdersInformationList>(list);

                // Set before DataSource so the grid keeps only the designer's columns and does not
                // add one for every public property of the item type.
                uploadDataGridView.AutoGenerateColumns = false;
                uploadDataGridView.DataSource = uploadList;
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);
                Helper.ErrorBox(this, ex);
            }
        }

        /// <summary>
        /// funkcja wykonywana w tle z parametrami
        /// </summary>
        public void UploadInBackground(StartupConditionsData.OperatingMode operatingMode)
        {
            // Same license gate as on form load, because this path runs without the form being
            // shown.
            if (!Program.Licensing.HasFeature(SOLVONIX.License.Features.TransportInformation)
                && !Program.Licensing.HasFeature(SOLVONIX.License.Features.NoOfInvoiceInformation))
            {
                throw new Exception(StringTable.CachedString5344());
            }

            IEnumerable<Sfera.UploadOrdersInformationList> list = sfera.GetUploadOrdersInformationList();

            foreach (Sfera.UploadOrdersInformationList item in list)
            {
                if (!Program.Licensing.HasFeature(SOLVONIX.License.Features.TransportInformation))
                {
                    item.NumerNadania = false;
                }

                if (!Program.Licensing.HasFeature(SOLVONIX.License.Features.NoOfInvoiceInformation))
                {
                    item.NumerDokumentu = false;
                }
            }

            // These Where queries are deferred, so each Any() and foreach below enumerates list
            // again and sees the flags as they are at that moment.
            IEnumerable<Sfera.UploadOrdersInformationList> invoiceItems = list.Where(e => e.NumerDokumentu);
            IEnumerable<Sfera.UploadOrdersInformationList> shippingItems = list.Where(e => e.NumerNadania);

            // Example: a mode that has only NumeryPrzesylek set replaces the invoice set with an
            // empty array, so only shipping numbers are sent.
            if (!operatingMode.HasFlag(StartupConditionsData.OperatingMode.NumeryDokumentowSprzedazy))
            {
                invoiceItems = new Sfera.UploadOrdersInformationList[0];
            }

            if (!operatingMode.HasFlag(StartupConditionsData.OperatingMode.NumeryPrzesylek))
            {
                shippingItems = new Sfera.UploadOrdersInformationList[0];
            }

            // Nothing is left to send once license, ticks and mode have all been applied.
            if (!invoiceItems.Any() && !shippingItems.Any())
            {
                throw new Exception(StringTable.NoItemsSelectedText());
            }

            // Writes the remote_id values of both sets to the event log before any remote call is
            // made.
            EventLog.Write(StringTable.CachedString5345() + String.Join(StringTable.ListSeparator(), invoiceItems.Select(e => $"{e.remote_id}")), EventLog.EventType.Information);
            EventLog.Write(StringTable.CachedString5346() + String.Join(StringTable.ListSeparator(), shippingItems.Select(e => $"{e.remote_id}")), EventLog.EventType.Information);

            // One proxy for the selected store platform serves the whole run and is disposed when
            // the using block ends.
            using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                if (invoiceItems.Any())
                {
                    EventLog.Write(StringTable.CachedString5347(), EventLog.EventType.Information);

                    foreach (Sfera.UploadOrdersInformationList item in invoiceItems)
                    {
                        // In this path, a failure is only written to the event log with the item's
                        // remote_id, and the loop goes on to the next item.
                        item.Status = StringTable.SendingStatusText();

                        try
                        {
                            // An empty invoice number fails the item before the platform is
                            // contacted.
                            if (String.IsNullOrEmpty(item.NumerDokumentuText))
                            {
                                throw new Exception(StringTable.CachedString5348());
                            }

                            // A rejected result is turned into an exception so it is handled by
                            // the same catch as the validation errors.
                            CommandResult result = broker.SetOrderInvoiceNumber(item.remote_id, item.NumerDokumentuText);

                            if (!result.success)
                            {
                                throw new Exception(result.message);
                            }

                            // The item is saved through sfera only after the platform has accepted
                            // the number.
                            item.NumerDokumentu = true;
                            sfera.SetUploadOrdersInformationList(item);
                        }
                        catch (Exception ex)
                        {
                            EventLog.Write(ex, $"{item.remote_id}");
                        }
                    }
                }

                if (shippingItems.Any())
                {
                    EventLog.Write(StringTable.CachedString5349(), EventLog.EventType.Information);

                    foreach (Sfera.UploadOrdersInformationList item in shippingItems)
                    {
                        item.Status = StringTable.SendingStatusText();

                        try
                        {
                            // A shipping update needs both the tracking number and the carrier
                            // text; sub_id is passed along with remote_id.
                            if (String.IsNullOrEmpty(item.NumerNadaniaText))
                            {
                                throw new Exception(StringTable.CachedString5350());
                            }

                            if (String.IsNullOrEmpty(item.OperatorPrzesylkiText))
                            {
                                throw new Exception(StringTable.CachedString5351());
                            }

                            CommandResult result = broker.SetOrderShippingNumber(item.remote_id, item.sub_id, item.NumerNadaniaText, item.OperatorPrzesylkiText);

                            if (!result.success)
                            {
                                throw new Exception(result.message);
                            }

                            item.NumerNadania = true;
                            sfera.SetUploadOrdersInformationList(item);
                        }
                        catch (Exception ex)
                        {
                            EventLog.Write(ex, $"{item.remote_id}");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends whatever the user ticked in uploadList, first all invoice numbers and then all
        /// shipping numbers, and writes each item's progress or error into its Status. It is called
        /// from Worker_DoWork, so it runs on the worker thread.
        /// </summary>
        private void UploadChecked()
        {
            IEnumerable<Sfera.UploadOrdersInformationList> invoiceItems = uploadList.Where(e => e.NumerDokumentu);
            IEnumerable<Sfera.UploadOrdersInformationList> shippingItems = uploadList.Where(e => e.NumerNadania);

            // This exception is caught by Worker_DoWork, which logs it and shows it to the user.
            if (!invoiceItems.Any() && !shippingItems.Any())
            {
                throw new Exception(StringTable.NoItemsSelectedText());
            }

            using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                if (invoiceItems.Any())
                {
                    EventLog.Write(StringTable.CachedString5347(), EventLog.EventType.Information);

                    foreach (Sfera.UploadOrdersInformationList item in invoiceItems)
                    {
                        item.Status = StringTable.SendingStatusText();

                        try
                        {
                            if (String.IsNullOrEmpty(item.NumerDokumentuText))
                            {
                                throw new Exception(StringTable.CachedString5348());
                            }

                            CommandResult result = broker.SetOrderInvoiceNumber(item.remote_id, item.NumerDokumentuText);

                            if (!result.success)
                            {
                                throw new Exception(result.message);
                            }

                            item.NumerDokumentu = true;
                            sfera.SetUploadOrdersInformationList(item);
                        }
                        catch (Exception ex)
                        {
                            EventLog.Write(ex, $"{item.remote_id}");
                            // Puts the reason for the failure into the row's Status, for example
                            // the platform's result.message, after the error prefix.
                            item.Status = StringTable.ErrorStatusPrefix() + ex.Message;
                        }
                    }
                }

                if (shippingItems.Any())
                {
                    EventLog.Write(StringTable.CachedString5349(), EventLog.EventType.Information);

                    foreach (Sfera.UploadOrdersInformationList item in shippingItems)
                    {
                        item.Status = StringTable.SendingStatusText();

                        try
                        {
                            if (String.IsNullOrEmpty(item.NumerNadaniaText))
                            {
                                throw new Exception(StringTable.CachedString5350());
                            }

                            if (String.IsNullOrEmpty(item.OperatorPrzesylkiText))
                            {
                                throw new Exception(StringTable.CachedString5351());
                            }

                            CommandResult result = broker.SetOrderShippingNumber(item.remote_id, item.sub_id, item.NumerNadaniaText, item.OperatorPrzesylkiText);

                            if (!result.success)
                            {
                                throw new Exception(result.message);
                            }

                            item.NumerNadania = true;
                            sfera.SetUploadOrdersInformationList(item);
                        }
                        catch (Exception ex)
                        {
                            EventLog.Write(ex, $"{item.remote_id}");
                            // Same error reporting as the invoice loop, so the user sees why the
                            // shipping update failed for this row.
                            item.Status = $"{StringTable.ErrorStatusPrefix()}{ex.Message}";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event: ToolStripButton.Click
        /// Odświeź dane
        /// </summary>
        private void RefreshButton_Click(Object sender, EventArgs e)
        {
            this.LoadData();
        }

        /// <summary>
        /// Event: ToolStripButton.Click
        /// Aktualizuj dane w ecommerce
        /// </summary>
        private void UploadButton_Click(Object sender, EventArgs e)
        {
            // Locks the form and its progress bar while the upload runs. The form is unlocked in
            // Worker_RunWorkerCompleted.
            formLocker.LockForm();

            // A new worker is created on each click, and its two handlers are attached before it
            // starts.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Event: BackgroundWorker.RunWorkerCompleted
        /// </summary>
        private void Worker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            formLocker.UnlockForm();
            // Items were changed on the worker thread, so the grid repaint is posted to the form's
            // thread to show the new Status values.
            FormExtensions.BeginInvokeEx(this, new Action(RefreshGrid));
        }

        /// <summary>
        /// Event: BackgroundWorker.DoWork
        /// </summary>
        private void Worker_DoWork(Object sender, DoWorkEventArgs e)
        {
            try
            {
                // Clears the Status text from the previous run so only the results of this run are
                // shown.
                foreach (Sfera.UploadOrdersInformationList item in uploadList)
                {
                    item.Status = null;
                }

                this.UploadChecked();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);
                Helper.ErrorBox(this, ex);
            }
        }

        /// <summary>
        /// ToolStripMenuItem.Click
        /// Zaznacz wszystkie
        /// </summary>
        private void CheckAllMenuItem_Click(Object sender, EventArgs e)
        {
            // Iterates uploadList rather than the visible rows, so rows hidden by the filter are
            // ticked as well.
            foreach (Sfera.UploadOrdersInformationList item in uploadList)
            {
                item.NumerDokumentu = true;
                item.NumerNadania = true;
            }

            // The bound items were changed directly, so the grid is repainted to show the new
            // checkbox states.
            uploadDataGridView.Invalidate();
            uploadDataGridView.Refresh();
        }

        /// <summary>
        /// ToolStripMenuItem.Click
        /// Odznacz wszystkie
        /// </summary>
        private void UncheckAllMenuItem_Click(Object sender, EventArgs e)
        {
            foreach (Sfera.UploadOrdersInformationList item in uploadList)
            {
                item.NumerDokumentu = false;
                item.NumerNadania = false;
            }

            uploadDataGridView.Invalidate();
            uploadDataGridView.Refresh();
        }

        /// <summary>
        /// ToolStripMenuItem.Click
        /// Odwróć zaznaczenie w wybranych wierszach
        /// </summary>
        private void InvertCheckMenuItem_Click(Object sender, EventArgs e)
        {
            // Only the selected rows are changed, and each flag is flipped on its own. Example:
            // invoice ticked and shipping unticked becomes invoice unticked and shipping ticked.
            foreach (DataGridViewRow row in uploadDataGridView.SelectedRows)
            {
                Sfera.UploadOrdersInformationList item = (Sfera.UploadOrdersInformationList)row.DataBoundItem;
                item.NumerDokumentu = !item.NumerDokumentu;
                item.NumerNadania = !item.NumerNadania;
            }

            uploadDataGridView.Invalidate();
            uploadDataGridView.Refresh();
        }

        /// <summary>
        /// ToolStripMenuItem.Click
        /// Ręcznie zmień wybrane operacje na zakończone 
        /// </summary>
        private void SendCheckedMenuItem_Click(Object sender, EventArgs e)
        {
            // Marks the selected rows as done without contacting the platform. Both flags are true
            // only for the save call and are then cleared, so the next upload does not pick these
            // rows up.
            foreach (DataGridViewRow row in uploadDataGridView.SelectedRows)
            {
                Sfera.UploadOrdersInformationList item = (Sfera.UploadOrdersInformationList)row.DataBoundItem;
                item.NumerDokumentu = true;
                item.NumerNadania = true;
                sfera.SetUploadOrdersInformationList(item);
                item.NumerDokumentu = false;
                item.NumerNadania = false;
            }

            uploadDataGridView.Invalidate();
            uploadDataGridView.Refresh();
        }

        /// <summary>
        /// DataGridView.CellMouseUp
        /// Zakończ edycję
        /// </summary>
        private void UploadDataGridView_CellMouseUp(Object sender, DataGridViewCellMouseEventArgs e)
        {
            // A DataGridView checkbox change normally reaches the bound item only when the cell is
            // left. Ending the edit here writes the tick to the item at once.
            uploadDataGridView.EndEdit();
        }

        /// <summary>
        /// DataGridView.KeyUp
        /// Zakończ edycję
        /// </summary>
        private void UploadDataGridView_KeyUp(Object sender, KeyEventArgs e)
        {
            // Does the same for keyboard toggling, for example Space on a checkbox cell.
            uploadDataGridView.EndEdit();
        }

        /// <summary>
        /// TextBox.TextChanged
        /// Event do filtracji tabeli
        /// </summary>
        private void FilterTextBox_TextChanged(Object sender, EventArgs e)
        {
            // Normalizes the filter text by lowercasing it, replacing one substring, and trimming
            // it. Each row is then kept only if the item's Index contains this text.
            String filter = filterTextBox.Text.ToLower().Replace(StringTable.FilterReplaceFrom(), StringTable.FilterReplaceTo()).Trim();

            // A bound DataGridView will not hide the row that is current while its currency
            // manager is active. Visibility is therefore changed between suspend and resume.
            uploadDataGridView.SuspendCurrencyManager(this);

            foreach (DataGridViewRow row in uploadDataGridView.Rows)
            {
                // An empty or whitespace-only filter shows every row again.
                if (String.IsNullOrWhiteSpace(filter))
                {
                    row.Visible = true;
                }
                else
                {
                    row.Visible = ((Sfera.UploadOrdersInformationList)row.DataBoundItem).Index.Contains(filter);
                }
            }

            uploadDataGridView.ResumeCurrencyManager(this);
        }

        #endregion

        /// <summary>
        /// Runs on the form's thread after an upload, so the Status values written by the worker
        /// are repainted.
        /// </summary>
        private void RefreshGrid()
        {
            uploadDataGridView.Refresh();
            uploadDataGridView.Invalidate();
        }
    }
}
