/*
 * Adds to the main form the orders tab, the order-returns tab and the background work they start:
 * sending sales documents as PDF, registering them in KSeF, opening documents, and loading and
 * importing order returns. The orders list and returns list raise events that this code subscribes
 * to when it builds each tab. Long jobs run on a BackgroundWorker or Task, lock the form first,
 * and report progress through an activity entry and the event log. The tableCounts and
 * tableStatuses dictionaries hold one entry per tab and also mark whether that tab has been built.
 * Returns loading is driven by a pending-load flag, and importing uses a cache of list items
 * filled during loading.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Erp.Sync;
using Broker;
using Broker.BrokerTypes;
using OrderReturns;
using SOLVONIX;
using SOLVONIX.Helpers;
using SubSync2.BLL.Model.OrderReturn;
using SubSync2.Properties;
using SubSync2.Types.Returns;

namespace SubSync2
{
    public partial class MainForm : Form
    {
        #region POLA - LISTA ZAMÓWIEŃ DO WYMIANY

        /// <summary>
        /// Pending-load flag. RequestOrderReturnsLoad sets it and LoadOrderReturnsList clears it in
        /// its finally block. LoadOrderReturnsList does nothing while the flag is false.
        /// </summary>
        private bool _loadOrderReturnsRequired
        {
            get => loadOrderReturnsRequired;
            set => loadOrderReturnsRequired = value;
        }

        /// <summary>
        /// Items from the last returns load. LoadOrderReturnsList empties it before fetching, and
        /// UpdatePagingState reads its length. BuildReturnOrderDto looks up items here with First,
        /// so a return id that is not in the cache throws InvalidOperationException.
        /// </summary>
        private OrderReturnListItemVm[] _orderReturnListItemsCache
        {
            get => orderReturnListItemsCache;
            set => orderReturnListItemsCache = value;
        }

        #endregion

        /// <summary>
        /// Shares SendPdfWork and OnSendPdfCompleted with SendPdfToEmail; only the Tryb mode
        /// differs. The form is locked before the worker starts, and the completion handler unlocks
        /// it. BackgroundWorker raises that handler even when DoWork throws.
        /// </summary>
        private void SendPdfToShop(object? sender, OrderListItem[] orders)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(SendPdfWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnSendPdfCompleted);
            formLocker.LockForm();
            worker.RunWorkerAsync(new PdfSendArgs
            {
                Tryb = FeedbackHandler.TrybPrzesylaniaPDF.Sklep,
                Orders = orders
            });
        }

        private void RegisterOrdersInKsef(object? sender, OrderListItem[] orders)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(this.RegisterOrdersWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnRegisterOrdersCompleted);
            formLocker.LockForm();
            worker.RunWorkerAsync(orders);
        }

        /// <summary>
        /// Unlocks the form that RegisterOrdersInKsef locked, whether or not the work ended with an
        /// exception.
        /// </summary>
        private void OnRegisterOrdersCompleted(object? sender, RunWorkerCompletedEventArgs e)
        {
            formLocker.UnlockForm();
        }

        /// <summary>
        /// Runs on the worker thread. Each order gets its own try, so one failed registration marks
        /// the activity with a warning and the loop moves on. The finally block adds a detail line
        /// for every order, and that line holds only the order text when the order succeeded.
        /// </summary>
        private void RegisterOrdersWork(object? sender, DoWorkEventArgs e)
        {
            OrderListItem[] orders = e.Argument as OrderListItem[];
            Bitmap icon = Resources.IconProcessing;

            Binding_Activity activity = AddActivity(icon, $"Rejestruję w KSeF {orders.Count()} dokument(ów) sprzedaży.", false, null);
            SOLVONIX.EventLog.Write(activity.Text, SOLVONIX.EventLog.EventType.Information);
            try
            {
                foreach (OrderListItem order in orders)
                {
                    string line = order.ToString(true) + ": ";
                    try
                    {
                        try
                        {
                            // The registration call goes through InvokeEx. An exception that
                            // reaches this point is caught below and recorded against this order
                            // only.
                            this.InvokeEx(delegate ()
                            {
                                this.RejestrujWKSeFModel.RejestrujWKSeF(order.xl_id, order.type, order.id);
                            });
                        }
                        catch (Exception ex)
                        {
                            activity.HasWarning = true;
                            line = line + "Wystąpił błąd: " + ex.Message;
                            SOLVONIX.EventLog.Write(ex);
                        }
                    }
                    finally
                    {
                        activity.Details.Append(line, true);
                    }
                }
            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write(ex);
                activity.HasError = true;
                activity.Details.Append(string.Format("Wystąpił nieoczekiwany błąd:\r\n{0}", ex.GetExceptionDetails()), true);
            }
            activity.IsDone = true;
        }

        private void SendPdfToEmail(object? sender, OrderListItem[] orders)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(SendPdfWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnSendPdfCompleted);
            formLocker.LockForm();
            worker.RunWorkerAsync(new PdfSendArgs
            {
                Tryb = FeedbackHandler.TrybPrzesylaniaPDF.Email,
                Orders = orders
            });
        }

        private void OnSendPdfCompleted(object? sender, RunWorkerCompletedEventArgs e)
        {
            formLocker.UnlockForm();
        }

        /// <summary>
        /// Gets the invoice ids for the documents, sends them in one SendInvoices call, and then
        /// checks each document against both results. Unlike RegisterOrdersWork, it adds a detail
        /// line only for a failed document.
        /// </summary>
        private void SendPdfWork(object? sender, DoWorkEventArgs e)
        {
            var args = (PdfSendArgs)e.Argument;
            var tryb = args.Tryb;
            var documents = args.Orders;

            Bitmap icon = Resources.IconProcessing;

            Binding_Activity activity = AddActivity(icon, $"Wysyłam {documents.Count()} dokument(ów) sprzedaży w formacie PDF na adres {LorbeTor.EnumExtensions.GetEnumValueAsText(tryb, typeof(FeedbackHandler.TrybPrzesylaniaPDF))}.", false, null);
            SOLVONIX.EventLog.Write(activity.Text, SOLVONIX.EventLog.EventType.Information);
            try
            {
                var orderInvoices = FeedbackHandler.GetOrderInvoicesIds(tryb, documents);
                CommandResults results = this.SendInvoices(orderInvoices, tryb, activity);
                foreach (OrderListItem document in documents)
                {
                    string line = document.ToString(true) + ": ";
                    try
                    {
                        // Invoices and broker results are matched by the document id read as a
                        // long. A non-numeric id makes long.Parse throw FormatException, which is
                        // reported as a warning for this document only.
                        var orderInvoice = orderInvoices.FirstOrDefault(x => x.remote_id == long.Parse(document.id));
                        if (orderInvoice == null)
                        {
                            throw new Exception($"Brak identyfikatorów faktury związanej z dokumentem {document}");
                        }
                        // A result counts as this document's error when its OtherData, converted
                        // to Int64, equals the document id. For example, a result with OtherData
                        // "42" belongs to document id "42".
                        var errors = results.Results.Where(x => QueryHelper.ToInt64(x.OtherData) == long.Parse(document.id));
                        if (errors.Any())
                        {
                            throw new Exception("Wystąpił błąd: " + string.Join(", ", errors.Select(m => m.LogFormat())));
                        }
                    }
                    catch (Exception ex)
                    {
                        activity.HasWarning = true;
                        line = line + "Wystąpił błąd: " + ex.Message;
                        activity.Details.Append(line, true);
                        SOLVONIX.EventLog.Write(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write(ex);
                activity.HasError = true;
                activity.Details.Append(string.Format("Wystąpił nieoczekiwany błąd:\r\n{0}", ex.GetExceptionDetails()), true);
            }
            activity.IsDone = true;
        }

        private void LockFormOnUi() => this.InvokeEx(LockFormCore);

        private void UnlockFormOnUi() => this.InvokeEx(UnlockFormCore);

        /// <summary>
        /// Searches every nested control on the first tab page for the name "ZamówieniaControl".
        /// Find returns an empty array when nothing matches, so indexing it throws in that case.
        /// </summary>
        private OrderListPresenter GetOrdersControl()
        {
            return this.tabControl.TabPages[0].Controls.Find("ZamówieniaControl", true)[0] as OrderListPresenter;
        }

        /// <summary>
        /// Returns null when there is no second tab page or when that page holds no
        /// OrderReturnsForm. The returns list is expected at index 1, after the orders page.
        /// </summary>
        private OrderReturnsForm? GetReturnsControl()
        {
            Control? control = this.tabControl.TabPages.Count > 1 ? this.tabControl.TabPages[1].Controls.OfType<OrderReturnsForm>().FirstOrDefault() : null;
            if (control != null)
            {
                return control as OrderReturnsForm;
            }
            return null;
        }

        private void HandleLoadOrders(object? sender, EventArgs e)
        {
            this.LadujListeZamowien();
        }

        /// <summary>
        /// Shows the two counts stored for the current tab, for example (5, 2) displays 5 and, in
        /// parentheses, 2.
        /// </summary>
        private void UpdateStatusLabel()
        {
            (int, int) status = tableStatuses[currentTable];
            int shownCount = status.Item1;
            int complementaryCount = status.Item2;
            statusLabel.Text = string.Format("Łączna wartość zademonstrowanych elementów: {0} (wartość komplementarnych: {1})", shownCount, complementaryCount);
        }

        /// <summary>
        /// Reacts only to Enter ('\r'). The same filter text goes to the orders list and, when
        /// present, to the returns list.
        /// </summary>
        private void OnFilterKeyPress(object? sender, KeyPressEventArgs e)
        {
            if (!(e.KeyChar == '\r'))
            {
                return;
            }
            ((IDocumentListControl)this.GetOrdersControl()).ApplyFilter(this.filterTextBox.Text);
            ((IDocumentListControl?)this.GetReturnsControl())?.ApplyFilter(this.filterTextBox.Text);
        }

        /// <summary>
        /// Stores the row count for the reporting tab, but changes the buttons only when that tab
        /// is the current one. For example, a count of 3 enables both items and sets the text to
        /// "Utwórz możliwe (z #(3))". A count of 0 disables them and shows "(z 0)".
        /// </summary>
        private void OnCellEndEdit(object? sender, (int, OrderTables) data)
        {
            int count = data.Item1;
            OrderTables table = data.Item2;
            tableCounts[table] = count;
            if (!(currentTable == table))
            {
                return;
            }
            bool hasRows = count > 0;
            ordersSplitButton.Enabled = hasRows;
            actionMenuItem.Enabled = hasRows;
            ordersSplitButton.Text = $"Utwórz możliwe (z {(count > 0 ? "#(" + count + ")" : "0")})";
        }

        /// <summary>
        /// The orders tab is always ensured. The returns tab is added or removed to match
        /// _isOrderReturnsEnabled. Both Add methods return early when their tab already has a
        /// tableCounts entry, so calling this repeatedly is harmless.
        /// </summary>
        private void UpdateTabs()
        {
            this.AddOrdersTab();
            if (_isOrderReturnsEnabled)
            {
                this.AddReturnsTab();
                return;
            }
            this.RemoveReturnsTab();
        }

        /// <summary>
        /// Removes the control, the page and both dictionary entries. Clearing the tableCounts
        /// entry lets a later AddReturnsTab build a new control instead of returning early.
        /// </summary>
        private void RemoveReturnsTab()
        {
            OrderReturnsForm? returnsControl = this.GetReturnsControl();
            if (returnsControl != null)
            {
                this.returnsTabPage.Controls.Remove(returnsControl);
            }
            this.tabControl.TabPages.Remove(this.returnsTabPage);
            if (this.tableCounts.ContainsKey(OrderTables.Returns))
            {
                this.tableCounts.Remove(OrderTables.Returns);
            }
            if (this.tableStatuses.ContainsKey(OrderTables.Returns))
            {
                this.tableStatuses.Remove(OrderTables.Returns);
            }
        }

        /// <summary>
        /// The tableCounts entry acts as the "already built" marker, so the page is re-added only
        /// when it is missing. A new OrderReturnsForm is then created and its events are wired to
        /// the form's handlers.
        /// </summary>
        private void AddReturnsTab()
        {
            if (this.tableCounts.ContainsKey(OrderTables.Returns))
            {
                return;
            }
            if (!this.tabControl.TabPages.Contains(this.returnsTabPage))
            {
                this.tabControl.TabPages.Add(this.returnsTabPage);
            }
            OrderReturnsForm returnsControl = new OrderReturnsForm()
            {
                Dock = DockStyle.Fill
            };
            // A document provider is given to the returns list only when the broker's scope
            // includes OrderReturnsDocuments.
            using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                Scope scope = broker.GetScope();
                if (scope.HasFlag(Scope.OrderReturnsDocuments))
                {
                    returnsControl.SetSferaProvider(CreateSfera);
                }
            }
            this.tableCounts.Add(OrderTables.Returns, 0);
            this.tableStatuses.Add(OrderTables.Returns, (0, 0));
            returnsControl._cellEndEdit += new EventHandler<(int, OrderTables)>(this.OnCellEndEdit);
            returnsControl._errorBoxHandler += new EventHandler<Exception>(this.OnErrorBox);
            ((IDocumentListControl)returnsControl).AddOpenDocumentHandler(new EventHandler(OnOpenDocumentRequested));
            this.returnsTabPage.Controls.Add(returnsControl);
            // The document column is shown only on the Shop store platform.
            if (Program.StorePlatform == StorePlatform.Shop)
            {
                returnsControl.ShowDocumentColumn();
            }
        }

        /// <summary>
        /// Builds the orders list once, registers its counters, and subscribes every action the
        /// list can raise, such as saving, marking as imported, sending PDFs, registering in KSeF,
        /// changing status and reloading.
        /// </summary>
        private void AddOrdersTab()
        {
            if (this.tableCounts.ContainsKey(OrderTables.Orders))
            {
                return;
            }
            OrderListPresenter ordersControl = new OrderListPresenter(this.hiddenOrders)
            {
                Dock = DockStyle.Fill
            };
            this.tableCounts.Add(OrderTables.Orders, 0);
            this.tableStatuses.Add(OrderTables.Orders, (0, 0));
            ordersControl._cellEndEdit += new EventHandler<(int, OrderTables)>(this.OnCellEndEdit);
            ordersControl._errorBoxHandler += new EventHandler<Exception>(this.OnErrorBox);
            ordersControl._saveToFileEventHandler += new EventHandler<OrderListItem[]>(this.SaveOrdersToFile);
            ordersControl._oznaczJakoZaimportowaneHandler += new EventHandler<OrderListItem[]>(this.MarkOrdersAsImported);
            ordersControl._dokumentSprzedażyWPDFNaEmailHandler += new EventHandler<OrderListItem[]>(SendPdfToEmail);
            ordersControl._dokumentSprzedażyWPDFDoSklepuHandler += new EventHandler<OrderListItem[]>(SendPdfToShop);
            ordersControl._rejestrujWKSeFHandler += new EventHandler<OrderListItem[]>(RegisterOrdersInKsef);
            ((IDocumentListControl)ordersControl).AddOpenDocumentHandler(new EventHandler(OnOpenDocumentRequested));
            ordersControl._zmienStatusToolStripMenuItemHandler += new EventHandler(OnChangeStatusClick);
            ordersControl._loadOrdersEventHandler += new EventHandler(HandleLoadOrders);
            this.ordersTabPage.Controls.Add(ordersControl);
            ordersControl.BringToFront();
        }

        private void OnErrorBox(object? sender, Exception exception)
        {
            SOLVONIX.Helper.ErrorBox(this, exception);
        }

        /// <summary>
        /// The sender carries the document id string rather than the raising control, so it is cast
        /// straight to string.
        /// </summary>
        private void OnOpenDocumentRequested(object? sender, EventArgs e)
        {
            string documentId = (string)sender;
            OpenDocument(documentId);
        }

        /// <summary>
        /// When ShouldRunInBackground is true, the document is shown on a Task without waiting for
        /// it. Otherwise it is shown on the calling thread.
        /// </summary>
        private void OpenDocument(string? documentId)
        {
            if (this.ShouldRunInBackground())
            {
                Task.Run(() => this.ShowDocument(documentId));
                return;
            }
            this.ShowDocument(documentId);
        }

        /// <summary>
        /// Locks the form through the UI thread, shows the document, and reports any failure in an
        /// error box. The finally block unlocks the form even when showing fails.
        /// </summary>
        private void ShowDocument(string documentId)
        {
            try
            {
                this.LockFormOnUi();
                GetSfera().PokazDokument(documentId);
            }
            catch (Exception ex)
            {
                this.OnErrorBox(this, ex);
            }
            finally
            {
                this.UnlockFormOnUi();
            }
        }

        private IEnumerable<OrderListItem> GetSelectedOrders()
        {
            return this.GetOrdersControl().GetSelectedOrders();
        }

        private void OnBrokerScopeChanged(Broker.Scope scope)
        {
            // Only the OrderReturns flag of the broker scope is kept here.
            _isOrderReturnsEnabledByBrokerScope = scope.HasFlag(Broker.Scope.OrderReturns);
            // The returns tab is removed when returns are not enabled; this goes through
            // RemoveReturnsTab, so the tab's dictionary entries are cleaned up as well.
            if (!_isOrderReturnsEnabled)
            {
                this.RemoveReturnsTab();
            }
        }

        /// <summary>
        /// Locks the form before choosing where to run. On the background path the Task unlocks it
        /// after the import, and on the direct path the unlock runs on this thread.
        /// </summary>
        private void StartImportOrderReturns(bool showDocument = false)
        {
            this.formLocker.LockForm();
            if (this.ShouldRunInBackground())
            {
                Task.Run(() =>
                {
                    ImportOrderReturns(showDocument);
                    this.formLocker.UnlockForm();
                });
                return;
            }
            ImportOrderReturns(showDocument);
            this.formLocker.UnlockForm();
        }

        /// <summary>
        /// Stops quietly when no sales channels are configured. The remote ids of the returns
        /// listed in the control become the set of ids to lock during the batch. An empty list only
        /// records the activity and finishes it.
        /// </summary>
        private void ImportOrderReturns(bool showDocument = false)
        {
            IEnumerable<IdNamePair>? channels;
            if (!this.TryGetIdNamePairs(out channels))
            {
                return;
            }
            OrderReturnsForm returnsControl = GetReturnsControl();
            OrderReturnListItemVm[] items = returnsControl.GetReturnItems();
            RemoteOrSubId[] returnIds = items.Select(m => m.return_id).ToArray();
            HashSet<long> lockedIds = new HashSet<long>(returnIds.Select(m => m.remote_id));
            string message = String.Format("Wybrano {0} pozycji do importu", returnIds.Length);
            SOLVONIX.EventLog.Write(message, SOLVONIX.EventLog.EventType.Information);
            Binding_Activity activity = AddActivity(Resources.IconProcessing, message, false, null);
            if (returnIds.Length == 0)
            {
                activity.IsDone = true;
                return;
            }
            // Any exception from the batch, including the blocked-setting check, ends up here and
            // marks the activity as an error.
            try
            {
                this.ImportReturnsBatch(showDocument, channels, returnsControl, returnIds, lockedIds, activity);
            }
            catch (Exception ex)
            {
                SOLVONIX.EventLog.Write(ex);
                activity.HasError = true;
                message = "Wystąpił nieoczekiwany błąd:\r\n" + ex.GetExceptionDetails() + "\r\n";
                activity.Details.Append(message, true);
            }
            activity.IsDone = true;
        }

        /// <summary>
        /// Fails first if the blocking setting is on. The object lock is then held for the whole
        /// loop and the status update that follows. Each return is built and added on its own, and
        /// a failure only skips that return. Afterwards, imported returns get the imported status
        /// and failed ones get the failed status. Finally the returns list is refreshed, passing
        /// the ids that were imported.
        /// </summary>
        private void ImportReturnsBatch(bool showDocument, IEnumerable<IdNamePair> channels, OrderReturnsForm returnsControl, RemoteOrSubId[] returnIds, HashSet<long> lockedIds, Binding_Activity activity)
        {
            this.ThrowIfSettingBlocked();
            using (new SOLVONIX.ObjectLock(lockedIds, SOLVONIX.ObjectLock.ObjectType.OrderReturn, SOLVONIX.Sfera.GetDbSchema()))
            {
                Sfera sfera = GetSfera();
                Dictionary<RemoteOrSubId, string> importedDocuments = new Dictionary<RemoteOrSubId, string>();
                List<RemoteOrSubId> failedIds = new List<RemoteOrSubId>();
                foreach (RemoteOrSubId returnId in returnIds)
                {
                    try
                    {
                        RetunOrderDto returnOrder = this.BuildReturnOrderDto(returnId);
                        string documentNumber;
                        string[] messages;
                        // DodajZwrot returns the new document number and fills messages, which
                        // LogImportedReturn copies into the activity.
                        documentNumber = sfera.DodajZwrot(returnOrder, showDocument, out messages);
                        this.LogImportedReturn(activity, importedDocuments, returnId, returnOrder.OrderId, documentNumber, messages);
                    }
                    catch (Exception ex)
                    {
                        this.LogReturnWarning(activity, returnId, ex, failedIds);
                    }
                }
                var importedStatus = GetImportedReturnStatus();
                var failedStatus = GetFailedReturnStatus();
                ReturnStatusUpdater.UpdateReturnStatuses(importedDocuments, importedStatus, activity, failedIds.ToArray(), failedStatus);
                this.RefreshReturnsControl(returnsControl, sfera, importedStatus, channels, importedDocuments.Keys.ToArray());
            }
        }

        /// <summary>
        /// DuplicateImportException, thrown by BuildReturnOrderDto for already imported items, is
        /// reported but not added to failedIds. Such returns therefore do not receive the failed
        /// status.
        /// </summary>
        private void LogReturnWarning(Binding_Activity activity, RemoteOrSubId returnId, Exception ex, List<RemoteOrSubId> failedIds)
        {
            SOLVONIX.EventLog.Write(ex, $"Pominięto pozycję {returnId}");
            activity.HasWarning = true;
            Binding_Activity.Binding_ActivityDetails details = activity.Details;
            string message = "Pominięto pozycję " + returnId + " : " + ex.GetExceptionFormattedDetails() + "\r\n";
            details.Append(message, true);
            if (!(ex is DuplicateImportException))
            {
                failedIds.Add(returnId);
            }
        }

        /// <summary>
        /// Any messages from the document creation are appended before the success line.
        /// Dictionary.Add throws ArgumentException for a return id that is already recorded, and
        /// ImportReturnsBatch then reports that return as skipped.
        /// </summary>
        private void LogImportedReturn(Binding_Activity activity, Dictionary<RemoteOrSubId, string> importedDocuments, RemoteOrSubId returnId, RemoteOrSubId orderId, string? documentNumber, string[] messages)
        {
            string message;
            if (messages != null && messages.Length != 0)
            {
                string text = string.Join(Environment.NewLine, messages);
                activity.Details.Append(text, true);
            }
            importedDocuments.Add(returnId, documentNumber);
            message = $"Pomyślnie utworzono dokument o identyfikatorze {returnId} powiązany z zamówieniem {orderId}" + " : " + documentNumber;
            SOLVONIX.EventLog.Write(message, SOLVONIX.EventLog.EventType.Information);
            activity.Details.Append(message, true);
        }

        /// <summary>
        /// Builds the import data from the cached list item, then fetches the returned positions
        /// and the store order positions from the broker for that return id.
        /// </summary>
        private RetunOrderDto BuildReturnOrderDto(RemoteOrSubId returnId)
        {
            OrderReturnListItemVm item = _orderReturnListItemsCache.First(m => m.return_id == returnId);
            if (item.imported)
            {
                throw DuplicateImportException.Create("Zwrot o odczytanym identyfikatorze został już wcześniej zaimportowany", item.return_id.ToString());
            }
            RetunOrderDto dto = new RetunOrderDto
            {
                ReturnId = returnId,
                OrderId = item.order_id,
                Date = item.date
            };

            using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                GetOrderReturnPositionDetailsCommandResult details = broker.GetOrderReturnPositionDetailsCommand(dto.ReturnId);
                dto.ReturnedPositions = details.OrderReturnPositions;
                dto.StoreOrderPositions = details.OrderPositonData;
            }
            return dto;
        }

        /// <summary>
        /// Reads a boolean setting. When it is true, the exception stops the batch before any lock
        /// is taken.
        /// </summary>
        private void ThrowIfSettingBlocked()
        {
            bool blocked = SOLVONIX.Settings.GetBool("BROKER_ria_nie_obsluguje_trybu_reczneg_importu_zamowien");
            if (blocked)
            {
                throw new Exception("Ten sposób importu nie jest dostępny gdy aktywna jest opcja `BROKER_ria_nie_obsluguje_trybu_reczneg_importu_zamowien`.");
            }
        }

        /// <summary>
        /// Always marks a load as pending. The load starts only when the returns tab is current.
        /// Otherwise the flag stays set and the completed task is returned.
        /// </summary>
        private Task RequestOrderReturnsLoad(bool lockForm = true)
        {
            _loadOrderReturnsRequired = true;
            if (currentTable == OrderTables.Returns)
            {
                if (lockForm)
                {
                    return this.LockAndRunOrderReturnsAsync();
                }
                return StartOrderReturnsLoadAsync();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Locks the form on the calling thread before the Task starts.
        /// </summary>
        private Task LockAndRunOrderReturnsAsync()
        {
            this.formLocker.LockForm();
            return Task.Run((Action)LoadOrderReturnsLocked);
        }

        private Task StartOrderReturnsLoadAsync()
        {
            return Task.Run((Action)LoadOrderReturnsInBackground);
        }

        /// <summary>
        /// Clears both the on-screen list and the cache before fetching, so a failed or cancelled
        /// fetch leaves an empty list rather than old items. The finally block runs on every path
        /// after the early check, including a missing channel configuration, so the flag is always
        /// cleared and the view refreshed.
        /// </summary>
        private void LoadOrderReturnsList()
        {
            if (!_isOrderReturnsEnabled || !_loadOrderReturnsRequired)
            {
                return;
            }
            Bitmap icon = Resources.IconProcessing;
            Binding_Activity activity = AddActivity(icon, $"Pobieram listę zamówień do wymiany dla 1 kanału sprzedaży z listy (z limitem {LimitListyZamowien})", false, null);
            try
            {
                try
                {
                    OrderReturnsForm? returnsControl = this.GetReturnsControl();
                    this.InvokeEx(() => returnsControl?.SetReturnItems(new()));
                    _orderReturnListItemsCache = Array.Empty<OrderReturnListItemVm>();
                    IEnumerable<IdNamePair>? channels;
                    if (!this.TryGetIdNamePairs(out channels))
                    {
                        activity.HasWarning = true;
                        activity.Details.Append("Pobranie zamówień przerwane - należy wybrać przynajmniej 1 kanał sprzedaży", true);
                        return;
                    }
                    SOLVONIX.EventLog.Write("Pobrano wybrane kanały sprzedaży: " + string.Join(", ", channels) + ".", SOLVONIX.EventLog.EventType.Information);
                    this.FetchOrderReturnPages(channels, returnsControl);
                }
                catch (Exception ex)
                {
                    SOLVONIX.EventLog.Write(ex);
                    activity.HasError = true;
                    activity.Details.Append(ex.GetExceptionDetails(), true);
                }
            }
            finally
            {
                _loadOrderReturnsRequired = false;
                activity.IsDone = true;
                this.InvokeEx(RefreshOrderReturnsView);
            }
        }

        /// <summary>
        /// Reads the returns page by page, passing back the last id and the broker's offset. Both
        /// are null on the first call. UpdatePagingState decides whether another page is requested.
        /// After the loop the control is refreshed with no imported ids.
        /// </summary>
        private void FetchOrderReturnPages(IEnumerable<IdNamePair> channels, OrderReturnsForm returnsControl)
        {
            List<string> channelNames = channels.Select(m => m.name).ToList();
            SOLVONIX.Sfera sfera = GetSfera();
            int limit = LimitListyZamowien;
            bool hasMore = true;
            RemoteOrSubId? lastId = null;
            int? offset = null;
            using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                do
                {
                    GetOrderReturnListCommandResult page = broker.GetOrderReturnListCommand(null, channelNames, limit, lastId, offset);
                    RemoteOrSubId[] pageIds;
                    this.ProcessOrderReturnPage(page.OrderReturns.ToArray(), sfera, out pageIds, limit);
                    this.UpdatePagingState(ref hasMore, ref lastId, page.BrokerHasMoreOrderReturnsElementsThanLimit, pageIds, limit);
                    offset = page.LastItemOffset;
                }
                while (hasMore);
            }
            IdNamePair importedStatus = GetImportedReturnStatus();
            this.RefreshReturnsControl(returnsControl, sfera, importedStatus, channels, (RemoteOrSubId[])null);
        }

        /// <summary>
        /// Paging continues only when the page returned ids, the cache exists and is shorter than
        /// limit, and the broker reports more items. For example, with limit 100, a cache of 40
        /// items and a non-empty page, lastId becomes the largest id across the cache and the page.
        /// With 100 cached items the loop stops.
        /// </summary>
        private void UpdatePagingState(ref bool hasMore, ref RemoteOrSubId? lastId, bool brokerHasMore, RemoteOrSubId[]? pageIds, int limit)
        {
            bool canContinue = pageIds != null && pageIds.Length != 0 && _orderReturnListItemsCache != null && _orderReturnListItemsCache.Length < limit;
            canContinue &= brokerHasMore;
            if (!canContinue)
            {
                hasMore = false;
            }
            else
            {
                lastId = _orderReturnListItemsCache.Select(m => m.return_id).Union(pageIds).Max();
                if (lastId is null)
                {
                    hasMore = false;
                }
            }
        }

        /// <summary>
        /// Reads the configured sales channels from settings. Returns false, with channels set to
        /// null, when the setting is missing or empty.
        /// </summary>
        private bool TryGetIdNamePairs(out IEnumerable<IdNamePair>? channels)
        {
            IdNamePair[] configured = SOLVONIX.Settings.GetObject<IdNamePair[]>("ZWROTY_kanaly_sprzedazy");
            if (configured == null || configured.Length == 0)
            {
                channels = null;
                return false;
            }
            channels = configured;
            return true;
        }
    }
}
