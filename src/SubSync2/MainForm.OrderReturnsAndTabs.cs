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

        private bool _loadOrderReturnsRequired
        {
            get => loadOrderReturnsRequired;
            set => loadOrderReturnsRequired = value;
        }

        private OrderReturnListItemVm[] _orderReturnListItemsCache
        {
            get => orderReturnListItemsCache;
            set => orderReturnListItemsCache = value;
        }

        #endregion

        private void SendPdfToShop(object? at, OrderListItem[] au)
        {
            BackgroundWorker av = new BackgroundWorker();
            av.DoWork += new DoWorkEventHandler(SendPdfWork);
            av.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnSendPdfCompleted);
            formLocker.LockForm();
            av.RunWorkerAsync(new PdfSendArgs
            {
                Tryb = FeedbackHandler.TrybPrzesylaniaPDF.Sklep,
                Orders = au
            });
        }

        private void RegisterOrdersInKsef(object? at, OrderListItem[] au)
        {
            BackgroundWorker av = new BackgroundWorker();
            av.DoWork += new DoWorkEventHandler(this.RegisterOrdersWork);
            av.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnRegisterOrdersCompleted);
            formLocker.LockForm();
            av.RunWorkerAsync(au);
        }

        private void OnRegisterOrdersCompleted(object? at, RunWorkerCompletedEventArgs au)
        {
            formLocker.UnlockForm();
        }

        private void RegisterOrdersWork(object? at, DoWorkEventArgs au)
        {
            OrderListItem[] av = au.Argument as OrderListItem[];
            Bitmap bf = Resources.IconProcessing;

            Binding_Activity aw = AddActivity(bf, $"Rejestruję w KSeF {av.Count()} dokument(ów) sprzedaży.", false, null);
            SOLVONIX.EventLog.Write(aw.Text, SOLVONIX.EventLog.EventType.Information);
            try
            {
                foreach (OrderListItem ay in av)
                {
                    string ba = ay.ToString(true) + ": ";
                    try
                    {
                        try
                        {
                            // Registration runs on the UI thread through InvokeEx, one document at
                            // a time, while this worker only waits. An exception is caught for
                            // that document alone, and the remaining documents still go on.
                            this.InvokeEx(delegate ()
                            {
                                this.RejestrujWKSeFModel.RejestrujWKSeF(ay.xl_id, ay.type, ay.id);
                            });
                        }
                        catch (Exception bc)
                        {
                            aw.HasWarning = true;
                            ba = ba + "Wystąpił błąd: " + bc.Message;
                            SOLVONIX.EventLog.Write(bc);
                        }
                    }
                    finally
                    {
                        // The line for each document is written in finally, so every document gets
                        // a result line whether it succeeded or failed.
                        aw.Details.Append(ba, true);
                    }
                }
            }
            catch (Exception bd)
            {
                SOLVONIX.EventLog.Write(bd);
                aw.HasError = true;
                aw.Details.Append(string.Format("Wystąpił nieoczekiwany błąd:\r\n{0}", bd.GetExceptionDetails()), true);
            }
            // IsDone is set outside the try, so the activity is always closed, even after an
            // unexpected error.
            aw.IsDone = true;
        }

        private void SendPdfToEmail(object? at, OrderListItem[] au)
        {
            BackgroundWorker av = new BackgroundWorker();
            av.DoWork += new DoWorkEventHandler(SendPdfWork);
            av.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnSendPdfCompleted);
            formLocker.LockForm();
            av.RunWorkerAsync(new PdfSendArgs
            {
                Tryb = FeedbackHandler.TrybPrzesylaniaPDF.Email,
                Orders = au
            });
        }

        private void OnSendPdfCompleted(object? at, RunWorkerCompletedEventArgs au)
        {
            formLocker.UnlockForm();
        }

        private void SendPdfWork(object? at, DoWorkEventArgs au)
        {
            var args = (PdfSendArgs)au.Argument;
            var tryb = args.Tryb;
            var documents = args.Orders;

            Bitmap bo = Resources.IconProcessing;

            Binding_Activity ay = AddActivity(bo, $"Wysyłam {documents.Count()} dokument(ów) sprzedaży w formacie PDF na adres {LorbeTor.EnumExtensions.GetEnumValueAsText(tryb, typeof(FeedbackHandler.TrybPrzesylaniaPDF))}.", false, null);
            SOLVONIX.EventLog.Write(ay.Text, SOLVONIX.EventLog.EventType.Information);
            try
            {
                // Invoice ids are resolved once for the whole set and sent in one call; the
                // results are then matched back to orders by their id.
                var orderInvoices = FeedbackHandler.GetOrderInvoicesIds(tryb, documents);
                CommandResults bb = this.SendInvoices(orderInvoices, tryb, ay);
                foreach (OrderListItem bc in documents)
                {
                    string bf = bc.ToString(true) + ": ";
                    try
                    {
                        var lol = orderInvoices.FirstOrDefault(x => x.remote_id == long.Parse(bc.id));
                        // A document with no resolved invoice ids is reported as a failure, even
                        // though the send call already ran.
                        if (lol == null)
                        {
                            throw new Exception($"Brak identyfikatorów faktury związanej z dokumentem {bc}");
                        }
                        // Results whose OtherData parses to this order's id are treated as errors
                        // for that order. Orders with no such results get no detail line.
                        var asd = bb.Results.Where(x => QueryHelper.ToInt64(x.OtherData) == long.Parse(bc.id));
                        if (asd.Any())
                        {
                            throw new Exception("Wystąpił błąd: " + string.Join(", ", asd.Select(m => m.LogFormat())));
                        }
                    }
                    catch (Exception bl)
                    {
                        ay.HasWarning = true;
                        bf = bf + "Wystąpił błąd: " + bl.Message;
                        ay.Details.Append(bf, true);
                        SOLVONIX.EventLog.Write(bl);
                    }
                }
            }
            catch (Exception bm)
            {
                SOLVONIX.EventLog.Write(bm);
                ay.HasError = true;
                ay.Details.Append(string.Format("Wystąpił nieoczekiwany błąd:\r\n{0}", bm.GetExceptionDetails()), true);
            }
            ay.IsDone = true;
        }

        private void LockFormOnUi() => this.InvokeEx(LockFormCore);

        private void UnlockFormOnUi() => this.InvokeEx(UnlockFormCore);

        private OrderListPresenter GetOrdersControl()
        {
            return this.tabControl.TabPages[0].Controls.Find("ZamówieniaControl", true)[0] as OrderListPresenter;
        }

        private OrderReturnsForm? GetReturnsControl()
        {
            // The returns control is looked up only when a second tab page exists; it returns null
            // when the tab is absent.
            Control? at = this.tabControl.TabPages.Count > 1 ? this.tabControl.TabPages[1].Controls.OfType<OrderReturnsForm>().FirstOrDefault() : null;
            if (at != null)
            {
                return at as OrderReturnsForm;
            }
            return null;
        }

        private void HandleLoadOrders(object? at, EventArgs au)
        {
            this.LadujListeZamowien();
        }

        private void UpdateStatusLabel()
        {
            (int, int) at = tableStatuses[currentTable];
            int au = at.Item1;
            int av = at.Item2;
            statusLabel.Text = string.Format("Łączna wartość zademonstrowanych elementów: {0} (wartość komplementarnych: {1})", au, av);
        }

        private void OnFilterKeyPress(object? at, KeyPressEventArgs au)
        {
            // The filter is applied to both lists only on Enter, not on every keystroke.
            if (!(au.KeyChar == '\r'))
            {
                return;
            }
            ((IDocumentListControl)this.GetOrdersControl()).ApplyFilter(this.filterTextBox.Text);
            ((IDocumentListControl?)this.GetReturnsControl())?.ApplyFilter(this.filterTextBox.Text);
        }

        private void OnCellEndEdit(object? at, (int, OrderTables) data)
        {
            int au = data.Item1;
            OrderTables av = data.Item2;
            // The count is stored for every table, but the buttons reflect only the table
            // currently shown.
            tableCounts[av] = au;
            if (!(currentTable == av))
            {
                return;
            }
            // Actions are enabled only when at least one row is counted; for example, 3 gives the
            // text "#(3)" and 0 gives "0".
            bool aw = au > 0;
            ordersSplitButton.Enabled = aw;
            actionMenuItem.Enabled = aw;
            ordersSplitButton.Text = $"Utwórz możliwe (z {(au > 0 ? "#(" + au + ")" : "0")})";
        }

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

        private void RemoveReturnsTab()
        {
            OrderReturnsForm? at = this.GetReturnsControl();
            if (at != null)
            {
                this.returnsTabPage.Controls.Remove(at);
            }
            this.tabControl.TabPages.Remove(this.returnsTabPage);
            // Both dictionaries are cleaned up so that UpdateStatusLabel and OnCellEndEdit do not
            // find entries for a tab that is gone.
            if (this.tableCounts.ContainsKey(OrderTables.Returns))
            {
                this.tableCounts.Remove(OrderTables.Returns);
            }
            if (this.tableStatuses.ContainsKey(OrderTables.Returns))
            {
                this.tableStatuses.Remove(OrderTables.Returns);
            }
        }

        private void AddReturnsTab()
        {
            // A key in tableCounts marks the tab as already built. It is removed in
            // RemoveReturnsTab so that AddReturnsTab can rebuild the control later.
            if (this.tableCounts.ContainsKey(OrderTables.Returns))
            {
                return;
            }
            if (!this.tabControl.TabPages.Contains(this.returnsTabPage))
            {
                this.tabControl.TabPages.Add(this.returnsTabPage);
            }
            OrderReturnsForm at = new OrderReturnsForm()
            {
                Dock = DockStyle.Fill
            };
            using (BrokerProxy aw = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                Scope ax = aw.GetScope();
                // A Sfera provider is set only when the broker scope includes return documents.
                // Without it, the returns control gets no way to create Sfera itself.
                if (ax.HasFlag(Scope.OrderReturnsDocuments))
                {
                    at.SetSferaProvider(CreateSfera);
                }
            }
            this.tableCounts.Add(OrderTables.Returns, 0);
            this.tableStatuses.Add(OrderTables.Returns, (0, 0));
            at._cellEndEdit += new EventHandler<(int, OrderTables)>(this.OnCellEndEdit);
            at._errorBoxHandler += new EventHandler<Exception>(this.OnErrorBox);
            ((IDocumentListControl)at).AddOpenDocumentHandler(new EventHandler(OnOpenDocumentRequested));
            this.returnsTabPage.Controls.Add(at);
            if (Program.StorePlatform == StorePlatform.Shop)
            {
                at.ShowDocumentColumn();
            }
        }

        private void AddOrdersTab()
        {
            // The orders tab is built only once; UpdateTabs can call this repeatedly.
            if (this.tableCounts.ContainsKey(OrderTables.Orders))
            {
                return;
            }
            OrderListPresenter at = new OrderListPresenter(this.hiddenOrders)
            {
                Dock = DockStyle.Fill
            };
            this.tableCounts.Add(OrderTables.Orders, 0);
            this.tableStatuses.Add(OrderTables.Orders, (0, 0));
            at._cellEndEdit += new EventHandler<(int, OrderTables)>(this.OnCellEndEdit);
            at._errorBoxHandler += new EventHandler<Exception>(this.OnErrorBox);
            at._saveToFileEventHandler += new EventHandler<OrderListItem[]>(this.SaveOrdersToFile);
            at._oznaczJakoZaimportowaneHandler += new EventHandler<OrderListItem[]>(this.MarkOrdersAsImported);
            at._dokumentSprzedażyWPDFNaEmailHandler += new EventHandler<OrderListItem[]>(SendPdfToEmail);
            at._dokumentSprzedażyWPDFDoSklepuHandler += new EventHandler<OrderListItem[]>(SendPdfToShop);
            at._rejestrujWKSeFHandler += new EventHandler<OrderListItem[]>(RegisterOrdersInKsef);
            ((IDocumentListControl)at).AddOpenDocumentHandler(new EventHandler(OnOpenDocumentRequested));
            at._zmienStatusToolStripMenuItemHandler += new EventHandler(OnChangeStatusClick);
            at._loadOrdersEventHandler += new EventHandler(HandleLoadOrders);
            this.ordersTabPage.Controls.Add(at);
            at.BringToFront();
        }

        private void OnErrorBox(object? at, Exception au)
        {
            SOLVONIX.Helper.ErrorBox(this, au);
        }

        private void OnOpenDocumentRequested(object? at, EventArgs au)
        {
            string av = (string)at;
            OpenDocument(av);
        }

        private void OpenDocument(string? at)
        {
            // When run in the background, errors are still reported through OnErrorBox, and the
            // lock and unlock calls are marshalled to the UI thread.
            if (this.ShouldRunInBackground())
            {
                Task.Run(() => this.ShowDocument(at));
                return;
            }
            this.ShowDocument(at);
        }

        private void ShowDocument(string at)
        {
            try
            {
                this.LockFormOnUi();
                GetSfera().PokazDokument(at);
            }
            catch (Exception au)
            {
                this.OnErrorBox(this, au);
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

        private void OnBrokerScopeChanged(Broker.Scope at)
        {
            _isOrderReturnsEnabledByBrokerScope = at.HasFlag(Broker.Scope.OrderReturns);
            // The returns tab is removed when returns are not enabled; this goes through
            // RemoveReturnsTab, so the tab's dictionary entries are cleaned up as well.
            if (!_isOrderReturnsEnabled)
            {
                this.RemoveReturnsTab();
            }
        }

        private void StartImportOrderReturns(bool at = false)
        {
            this.formLocker.LockForm();
            // The form is locked before the choice between running in the background or inline,
            // and unlocked only after the import. If ImportOrderReturns threw, the form would stay
            // locked; it catches its own errors once the channels are read.
            if (this.ShouldRunInBackground())
            {
                Task.Run(() =>
                {
                    ImportOrderReturns(at);
                    this.formLocker.UnlockForm();
                });
                return;
            }
            ImportOrderReturns(at);
            this.formLocker.UnlockForm();
        }

        private void ImportOrderReturns(bool at = false)
        {
            IEnumerable<IdNamePair>? au;
            // With no sales channels configured, the import returns silently and no activity entry
            // is created.
            if (!this.TryGetIdNamePairs(out au))
            {
                return;
            }
            OrderReturnsForm av = GetReturnsControl();
            OrderReturnListItemVm[] aw = av.GetReturnItems();
            RemoteOrSubId[] ax = aw.Select(m => m.return_id).ToArray();
            // Only the numeric part of each id goes into the lock set, so two items sharing an id
            // number take a single lock.
            HashSet<long> ay = new HashSet<long>(ax.Select(m => m.remote_id));
            string az = String.Format("Wybrano {0} pozycji do importu", ax.Length);
            SOLVONIX.EventLog.Write(az, SOLVONIX.EventLog.EventType.Information);
            Binding_Activity ba = AddActivity(Resources.IconProcessing, az, false, null);
            // With nothing selected, the activity is closed straight away and the broker and
            // database are not touched.
            if (ax.Length == 0)
            {
                ba.IsDone = true;
                return;
            }
            try
            {
                this.ImportReturnsBatch(at, au, av, ax, ay, ba);
            }
            catch (Exception bd)
            {
                SOLVONIX.EventLog.Write(bd);
                ba.HasError = true;
                az = "Wystąpił nieoczekiwany błąd:\r\n" + bd.GetExceptionDetails() + "\r\n";
                ba.Details.Append(az, true);
            }
            ba.IsDone = true;
        }

        private void ImportReturnsBatch(bool at, IEnumerable<IdNamePair> au, OrderReturnsForm av, RemoteOrSubId[] aw, HashSet<long> ax, Binding_Activity ay)
        {
            // This check runs before the lock is taken, so a blocked setting raises an error
            // before any return is touched; ImportOrderReturns reports that error as an unexpected
            // one.
            this.ThrowIfSettingBlocked();
            // The selected return ids stay locked in the database schema for the whole batch,
            // including the status update and the refresh, and are released when the using block
            // ends, even on an exception.
            using (new SOLVONIX.ObjectLock(ax, SOLVONIX.ObjectLock.ObjectType.OrderReturn, SOLVONIX.Sfera.GetDbSchema()))
            {
                Sfera ba = GetSfera();
                Dictionary<RemoteOrSubId, string> bb = new Dictionary<RemoteOrSubId, string>();
                List<RemoteOrSubId> bc = new List<RemoteOrSubId>();
                foreach (RemoteOrSubId bh in aw)
                {
                    try
                    {
                        RetunOrderDto bi = this.BuildReturnOrderDto(bh);
                        string bj;
                        string[] bk;
                        bj = ba.DodajZwrot(bi, at, out bk);
                        this.LogImportedReturn(ay, bb, bh, bi.OrderId, bj, bk);
                    }
                    catch (Exception bl)
                    {
                        this.LogReturnWarning(ay, bh, bl, bc);
                    }
                }
                var bd = GetImportedReturnStatus();
                var be = GetFailedReturnStatus();
                // Statuses are updated after the whole batch, so a failure on one return does not
                // stop the others. Imported ids map to the created document and take the imported
                // status; the collected failures take the failed status.
                ReturnStatusUpdater.UpdateReturnStatuses(bb, bd, ay, bc.ToArray(), be);
                this.RefreshReturnsControl(av, ba, bd, au, bb.Keys.ToArray());
            }
        }

        private void LogReturnWarning(Binding_Activity at, RemoteOrSubId au, Exception av, List<RemoteOrSubId> aw)
        {
            SOLVONIX.EventLog.Write(av, $"Pominięto pozycję {au}");
            at.HasWarning = true;
            Binding_Activity.Binding_ActivityDetails bb = at.Details;
            string ay = "Pominięto pozycję " + au + " : " + av.GetExceptionFormattedDetails() + "\r\n";
            bb.Append(ay, true);
            // Only failures other than duplicates are collected here; these ids later receive the
            // failed status.
            if (!(av is DuplicateImportException))
            {
                aw.Add(au);
            }
        }

        private void LogImportedReturn(Binding_Activity at, Dictionary<RemoteOrSubId, string> au, RemoteOrSubId av, RemoteOrSubId aw, string? ax, string[] ay)
        {
            string az;
            // Messages returned by DodajZwrot are added to the activity details only when there
            // are any; a null array is allowed.
            if (ay != null && ay.Length != 0)
            {
                string bb = string.Join(Environment.NewLine, ay);
                at.Details.Append(bb, true);
            }
            // Add throws on a repeated key, so one id appearing twice in the selection would turn
            // its second import into a warning after the document had already been created.
            au.Add(av, ax);
            az = $"Pomyślnie utworzono dokument o identyfikatorze {av} powiązany z zamówieniem {aw}" + " : " + ax;
            SOLVONIX.EventLog.Write(az, SOLVONIX.EventLog.EventType.Information);
            at.Details.Append(az, true);
        }

        private RetunOrderDto BuildReturnOrderDto(RemoteOrSubId at)
        {
            // First throws if the id is not in the cache, so the cache must still hold the list
            // the selection was made from. An id that is absent here is caught per item and
            // skipped as a warning.
            OrderReturnListItemVm av = _orderReturnListItemsCache.First(m => m.return_id == at);
            if (av.imported)
            {
                // A duplicate is thrown as DuplicateImportException so that LogReturnWarning
                // leaves it out of the failed list and its status is not overwritten as failed.
                throw DuplicateImportException.Create("Zwrot o odczytanym identyfikatorze został już wcześniej zaimportowany", av.return_id.ToString());
            }
            RetunOrderDto aw = new RetunOrderDto
            {
                ReturnId = at,
                OrderId = av.order_id,
                Date = av.date
            };

            using (BrokerProxy ay = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                GetOrderReturnPositionDetailsCommandResult az = ay.GetOrderReturnPositionDetailsCommand(aw.ReturnId);
                aw.ReturnedPositions = az.OrderReturnPositions;
                aw.StoreOrderPositions = az.OrderPositonData;
            }
            return aw;
        }

        private void ThrowIfSettingBlocked()
        {
            bool at = SOLVONIX.Settings.GetBool("BROKER_ria_nie_obsluguje_trybu_reczneg_importu_zamowien");
            if (at)
            {
                throw new Exception("Ten sposób importu nie jest dostępny gdy aktywna jest opcja `BROKER_ria_nie_obsluguje_trybu_reczneg_importu_zamowien`.");
            }
        }

        private Task RequestOrderReturnsLoad(bool at = true)
        {
            // The request is always recorded, so a load asked for while another tab is shown runs
            // later, when the returns table becomes current.
            _loadOrderReturnsRequired = true;
            if (currentTable == OrderTables.Returns)
            {
                // When the lock is requested, the form is locked on the calling thread before the
                // background task starts.
                if (at)
                {
                    return this.LockAndRunOrderReturnsAsync();
                }
                return StartOrderReturnsLoadAsync();
            }
            return Task.CompletedTask;
        }

        private Task LockAndRunOrderReturnsAsync()
        {
            this.formLocker.LockForm();
            return Task.Run((Action)LoadOrderReturnsLocked);
        }

        private Task StartOrderReturnsLoadAsync()
        {
            return Task.Run((Action)LoadOrderReturnsInBackground);
        }

        private void LoadOrderReturnsList()
        {
            // The list is reloaded only when returns are enabled and a load has been requested, so
            // switching tabs does not refetch it every time.
            if (!_isOrderReturnsEnabled || !_loadOrderReturnsRequired)
            {
                return;
            }
            Bitmap bc = Resources.IconProcessing;
            Binding_Activity at = AddActivity(bc, $"Pobieram listę zamówień do wymiany dla 1 kanału sprzedaży z listy (z limitem {LimitListyZamowien})", false, null);
            try
            {
                try
                {
                    OrderReturnsForm? aw = this.GetReturnsControl();
                    // The grid and the cache are cleared before the channels are checked, so an
                    // aborted load leaves an empty list rather than stale rows.
                    this.InvokeEx(() => aw?.SetReturnItems(new()));
                    _orderReturnListItemsCache = Array.Empty<OrderReturnListItemVm>();
                    IEnumerable<IdNamePair>? ax;
                    if (!this.TryGetIdNamePairs(out ax))
                    {
                        at.HasWarning = true;
                        at.Details.Append("Pobranie zamówień przerwane - należy wybrać przynajmniej 1 kanał sprzedaży", true);
                        return;
                    }
                    SOLVONIX.EventLog.Write("Pobrano wybrane kanały sprzedaży: " + string.Join(", ", ax) + ".", SOLVONIX.EventLog.EventType.Information);
                    this.FetchOrderReturnPages(ax, aw);
                }
                catch (Exception az)
                {
                    SOLVONIX.EventLog.Write(az);
                    at.HasError = true;
                    at.Details.Append(az.GetExceptionDetails(), true);
                }
            }
            finally
            {
                // The flag is reset in finally, so a failed load is not retried on its own;
                // another call to RequestOrderReturnsLoad is needed.
                _loadOrderReturnsRequired = false;
                at.IsDone = true;
                this.InvokeEx(RefreshOrderReturnsView);
            }
        }

        private void FetchOrderReturnPages(IEnumerable<IdNamePair> at, OrderReturnsForm au)
        {
            List<string> av = at.Select(m => m.name).ToList();
            SOLVONIX.Sfera aw = GetSfera();
            int ax = LimitListyZamowien;
            bool ay = true;
            RemoteOrSubId? az = null;
            int? ba = null;
            using (BrokerProxy bc = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                // The loop body always runs at least once, so one request is sent even when the
                // broker has nothing to return.
                do
                {
                    GetOrderReturnListCommandResult bd = bc.GetOrderReturnListCommand(null, av, ax, az, ba);
                    RemoteOrSubId[] be;
                    this.ProcessOrderReturnPage(bd.OrderReturns.ToArray(), aw, out be, ax);
                    this.UpdatePagingState(ref ay, ref az, bd.BrokerHasMoreOrderReturnsElementsThanLimit, be, ax);
                    // The offset reported by the broker is passed back on the next request
                    // alongside the id cursor.
                    ba = bd.LastItemOffset;
                }
                while (ay);
            }
            IdNamePair bb = GetImportedReturnStatus();
            this.RefreshReturnsControl(au, aw, bb, at, (RemoteOrSubId[])null);
        }

        private void UpdatePagingState(ref bool at, ref RemoteOrSubId? au, bool av, RemoteOrSubId[]? aw, int ax)
        {
            // Paging continues only when the last page returned ids, the cache is still below the
            // limit, and the broker reports more items than the limit. For example, with a limit
            // of 500, a cache of 200 items and a non-empty page with the flag set, another request
            // follows; at 500 cached items the loop stops.
            bool ay = aw != null && aw.Length != 0 && _orderReturnListItemsCache != null && _orderReturnListItemsCache.Length < ax;
            ay &= av;
            if (!ay)
            {
                at = false;
            }
            else
            {
                // The next page starts after the highest id seen so far, taken over the cache
                // together with the page just returned. This relies on RemoteOrSubId being
                // comparable for Max.
                au = _orderReturnListItemsCache.Select(m => m.return_id).Union(aw).Max();
                // Max over reference elements can yield null; if it does, there is no cursor to
                // continue from and paging ends instead of repeating the same request.
                if (au is null)
                {
                    at = false;
                }
            }
        }

        private bool TryGetIdNamePairs(out IEnumerable<IdNamePair>? at)
        {
            // An absent setting and an empty array are treated the same way: no channels are
            // configured, and the callers stop.
            IdNamePair[] au = SOLVONIX.Settings.GetObject<IdNamePair[]>("ZWROTY_kanaly_sprzedazy");
            if (au == null || au.Length == 0)
            {
                at = null;
                return false;
            }
            at = au;
            return true;
        }
    }
}
