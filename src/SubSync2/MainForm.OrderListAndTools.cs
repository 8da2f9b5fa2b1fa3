using App.Erp.Sync;
using App.Resources2;
using Broker;
using Broker.BrokerTypes;
using Newtonsoft.Json;
using OrderReturns;
using SOLVONIX;
using SOLVONIX.Helpers;
using SubSync2.BLL.Model.OrderReturn;
using SubSync2.BLL.Services.RateLimitedCache;
using SubSync2.Forms;
using SubSync2.Properties;
using SubSync2.Types.OneClick;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using OrderDetails = LorbeTor.OrderInformationsControl.OrderDetails;

namespace SubSync2
{
    public partial class MainForm : Form
    {
        #region POLA

        internal FormLocker formLocker;

        private readonly HiddenOrders hiddenOrders = new HiddenOrders();

        private readonly RateLimitedCacheService rateLimiter = new RateLimitedCacheService();

        private CancellationTokenSource orderDetailsCancellation;

        private string currentOrderKey;

        private OrderTables currentTable = OrderTables.Orders;

        private readonly Dictionary<OrderTables, int> tableCounts = new Dictionary<OrderTables, int>();

        private readonly Dictionary<OrderTables, (int, int)> tableStatuses = new Dictionary<OrderTables, (int, int)>();

        private bool loadOrderReturnsRequired = true;

        private OrderReturnListItemVm[] orderReturnListItemsCache = Array.Empty<OrderReturnListItemVm>();

        private bool _isOrderReturnsEnabledByBrokerScope;

        private PluginManager pluginManager;

        private readonly BindingList<Binding_Activity> activities = new BindingList<Binding_Activity>();

        /// <summary>
        /// Returns are shown and processed only when the broker's scope includes them.
        /// </summary>
        private bool _isOrderReturnsEnabled => _isOrderReturnsEnabledByBrokerScope;

        /// <summary>
        /// Platforms whose orders come from a marketplace API rather than a shop's own address.
        /// </summary>
        internal static readonly StorePlatform[] NoAddressPlatforms = new[] { StorePlatform.EBAY, StorePlatform.Amazon, StorePlatform.Temu };

        /// <summary>
        /// Raised when a feedback run (RunSync) ends.
        /// </summary>
        public event EventHandler Completed;

        /// <summary>
        /// The configuration file the program was started with, or null for its own.
        /// </summary>
        private string ConfigName => (string)AppDomain.CurrentDomain.GetData(StringTable.StringAt1984());

        /// <summary>
        /// How many orders a list request asks for; 100 when not set.
        /// </summary>
        private int LimitListyZamowien
        {
            get
            {
                int limit = Settings.GetInt(nameof(LimitListyZamowien));
                return limit > 0 ? limit : 100;
            }
        }

        /// <summary>
        /// How many cancelled orders a request asks for; 100 when not set.
        /// </summary>
        private int LimitAnulowaniaZamowien
        {
            get
            {
                int limit = Settings.GetInt(nameof(LimitAnulowaniaZamowien));
                return limit > 0 ? limit : 100;
            }
        }

        private KsefRegistration RejestrujWKSeFModel => new KsefRegistration { OwnerForm = this };

        #endregion

        private sealed class PdfSendArgs
        {
            public FeedbackHandler.TrybPrzesylaniaPDF Tryb;

            public OrderListItem[] Orders;
        }

        private sealed partial class ReturnIdMatcher
        {
            public OrderReturnListItemVm ReturnItem;
        }

        /// <summary>
        /// Registers one sales document in KSeF through the window's ERP connection.
        /// </summary>
        private sealed class KsefRegistration
        {
            public MainForm OwnerForm;

            internal void RejestrujWKSeF(string xl_id, string type, string id)
            {
                string wynik = OwnerForm.GetSfera().ZarejestrujWKSeF(new OrderListItem { xl_id = xl_id, type = type, id = id });
                SOLVONIX.EventLog.Write($"Zarejestrowano w KSeF dokument zamówienia {id}: {wynik}", SOLVONIX.EventLog.EventType.Information);
            }
        }

        #region AKTYWNOŚCI

        /// <summary>
        /// Adds a line to the activity list, newest first. The returned activity is updated by the
        /// job that runs it; the list is repainted by the activity timer.
        /// </summary>
        internal Binding_Activity AddActivity(Bitmap icon, string text, bool isError = false, string details = null)
        {
            Binding_Activity activity = new Binding_Activity
            {
                Text = text,
                Details = new Binding_Activity.Binding_ActivityDetails(details ?? string.Empty)
            };
            activity.HasError = isError;
            if (!isError)
            {
                activity.Icon = icon;
            }
            this.InvokeEx(() => activities.Insert(0, activity));
            return activity;
        }

        private void activityTimer_Tick(object sender, EventArgs e)
        {
            activityGrid.Invalidate();
        }

        private void activityGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= activities.Count)
            {
                return;
            }
            Binding_Activity.Binding_ActivityDetails details = activities[e.RowIndex].Details;
            if (details.OnClick != null)
            {
                details.OnClick();
            }
            else if (!string.IsNullOrWhiteSpace(details.Details))
            {
                MessageBox.Show(this, details.Details, activities[e.RowIndex].Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion

        #region SFERA

        private void OnSferaConnectionOpening(object sender, EventArgs e) => SetConnectionStatus(Resources.Connecting, "Łączenie z ERP...");

        private void OnSferaConnectionOpened(object sender, EventArgs e) => SetConnectionStatus(Resources.Connect, "Połączono z ERP");

        private void OnSferaConnectionClosed(object sender, EventArgs e) => SetConnectionStatus(Resources.Disconnect, "Rozłączono z ERP");

        private void SetConnectionStatus(Image image, string text)
        {
            this.InvokeEx(() =>
            {
                connectionStatusLabel.Image = image;
                connectionStatusLabel.Text = text;
            });
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            activityTimer.Stop();
            // The shared connection has the window's handlers attached from when it was opened.
            new ConnectionEventDetacher { OwnerForm = this, WasConnected = sferaConnection != null }.DetachAndCloseConnection();
        }

        private void LockFormCore() => formLocker.LockForm();

        private void UnlockFormCore() => formLocker.UnlockForm();

        /// <summary>
        /// Work started from the window's own thread goes to the background; work already running
        /// on a worker (OneClick, scheduler) runs inline.
        /// </summary>
        private bool ShouldRunInBackground() => IsHandleCreated && !InvokeRequired;

        #endregion

        #region LISTA ZAMÓWIEŃ

        /// <summary>
        /// Loads the shop's order list into the orders tab: hidden orders are left out unless Shift
        /// was held, and each order is marked imported from the ERP relations or, when the shop keeps
        /// the marker itself, from the shop.
        /// </summary>
        private void LadujListeZamowien()
        {
            ListRefreshContext refreshContext = new ListRefreshContext
            {
                OwnerForm = this,
                ListPresenter = GetOrdersControl()
            };
            this.InvokeEx(refreshContext.CaptureModifierAndLoad);

            Binding_Activity activity = AddActivity(Resources.IconProcessing, $"Pobieram listę zamówień (limit: {LimitListyZamowien})...");
            SOLVONIX.EventLog.Write(activity.Text, SOLVONIX.EventLog.EventType.Information);
            try
            {
                List<OrderListItem> orders;
                using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                {
                    orders = broker.GetOrderListCommand(null, null, LimitListyZamowien).Orders;
                    if (orders.Any() && broker.GetOrderMarkerStorage() == OrderMarkerStorage.Local)
                    {
                        List<OrderImportFlag> flags = Sfera.GetImportedOrderFlags(Sfera.CurrentVersion == WersjaSubiekta.NEXO, orders).ToList();
                        foreach (OrderListItem order in orders)
                        {
                            OrderImportMatcher matcher = new OrderImportMatcher { TargetItem = order };
                            order.imported = flags.Any(matcher.MatchesImportFlag);
                        }
                    }
                }

                List<OrderListItem> visible = refreshContext.ModifierFlag ? orders : orders.Where(refreshContext.IsMissingId).ToList();
                ListBindContext bindContext = new ListBindContext
                {
                    RefreshContext = refreshContext,
                    OrderItems = new SortableBindingList<Binding_OrderListItem>(Binding_OrderListItem.CreateItems(visible))
                };
                this.InvokeEx(bindContext.BindOrderItems);
                this.InvokeEx(refreshContext.RefreshOrderGrid);

                tableStatuses[OrderTables.Orders] = (visible.Count, orders.Count - visible.Count);
                activity.Text = $"Pobrano listę zamówień: {visible.Count} (zaimportowanych: {visible.Count(m => m.imported)}, ukrytych: {orders.Count - visible.Count}).";
                SOLVONIX.EventLog.Write(activity.Text, SOLVONIX.EventLog.EventType.Information);
            }
            catch (Exception exception)
            {
                SOLVONIX.EventLog.Write(exception);
                activity.HasError = true;
                activity.Details.Append(ExceptionHelpers.GetExceptionDetails(exception), true);
            }
            activity.IsDone = true;
            this.InvokeEx(() =>
            {
                if (currentTable == OrderTables.Orders)
                {
                    UpdateStatusLabel();
                }
            });
        }

        /// <summary>
        /// The whole order from the shop, by its sub id when it has one.
        /// </summary>
        private Order FetchOrder(string id, string sub_id)
        {
            using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                GetOrdersCommandResult result = !string.IsNullOrEmpty(sub_id)
                    ? broker.GetOrdersBySubIdsCommand(new List<string> { sub_id }, null)
                    : broker.GetOrdersCommand(new List<long> { long.Parse(id) }, null);
                Order order = result?.Orders?.FirstOrDefault();
                if (order == null)
                {
                    throw new Exception($"Nie odnaleziono zamówienia {id} {sub_id} w źródle.");
                }
                return order;
            }
        }

        /// <summary>
        /// The whole orders from the shop, as FetchOrder: by their sub ids when every one has one
        /// (Temu knows no other), else by their ids.
        /// </summary>
        private GetOrdersCommandResult FetchOrders(OrderListItem[] orders)
        {
            using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                return orders.All(m => !string.IsNullOrEmpty(m.sub_id))
                    ? broker.GetOrdersBySubIdsCommand(orders.Select(m => m.sub_id).ToList(), null)
                    : broker.GetOrdersCommand(orders.Select(m => long.Parse(m.id)).ToList(), null);
            }
        }

        /// <summary>
        /// Imports the checked orders into the ERP: each gets the document type its rules give,
        /// then the imported ones are marked (relations, shop) and, where set, the buyer gets an SMS.
        /// Returns are run before or after, as their scheduler setting says.
        /// </summary>
        private void SyncOrders()
        {
            OrderListItem[] selected = null;
            this.InvokeEx(() => selected = GetOrdersControl().GetCheckedOrders());

            bool obraneZwroty = ResolveReturnSchedulerSequence(null, out ConfigEnums.ReturnOrderSchedulerSequence? sekwencja);
            TryRunReturnScheduler(false, obraneZwroty, sekwencja);

            Binding_Activity activity = AddActivity(Resources.IconProcessing, $"Importuję {selected.Length} zamówień do ERP...");
            SOLVONIX.EventLog.Write(activity.Text, SOLVONIX.EventLog.EventType.Information);
            int failed = 0;
            try
            {
                if (selected.Length > 0)
                {
                    GetOrdersCommandResult ordersResult = FetchOrders(selected);

                    Sfera sfera = GetSferaConnection();
                    List<OrderImportFlag> flags = new List<OrderImportFlag>();
                    foreach (Order order in ordersResult.Orders)
                    {
                        try
                        {
                            order.DocumentType = DetermineDocType(order);
                            RegulaPodatkowa regula = RegulaPodatkowa.ZastosujDoZamowienia(order);
                            IEnumerable<string> documents = sfera.DodajZamowienie(order, regula, out List<string> warnings,
                                Settings.GetPrefixValueInt(Sfera.CurrentVersion == WersjaSubiekta.NEXO ? StringTable.Sv() : StringTable.StringAt1915()));
                            foreach (string warning in warnings ?? new List<string>())
                            {
                                activity.HasWarning = true;
                                activity.Details.Append($"{order.GetFormattedNumber()}: {warning}", true);
                            }
                            activity.Details.Append($"Zamówienie {order.GetFormattedNumber()} ({order.DocumentType}): {string.Join(", ", documents)}", true);
                            flags.Add(new OrderImportFlag { order_id = order.id, sub_id = order.sub_id });
                        }
                        catch (Exception exception)
                        {
                            failed++;
                            SOLVONIX.EventLog.Write(exception);
                            activity.HasWarning = true;
                            activity.Details.Append($"Nie zaimportowano zamówienia {order.GetFormattedNumber()}: {ExceptionHelpers.GetExceptionDetails(exception)}", true);
                        }
                    }

                    if (flags.Any())
                    {
                        ImportOrderBatch(flags, ref failed);
                        if (Settings.GetBool(StringTable.SmsFeedbackEnabledKey()))
                        {
                            SendImportSms(flags, ordersResult, ref failed);
                        }
                    }
                }
                activity.Text = $"Zaimportowano zamówienia do ERP: {selected.Length - failed} z {selected.Length}.";
            }
            catch (Exception exception)
            {
                SOLVONIX.EventLog.Write(exception);
                activity.HasError = true;
                activity.Details.Append(ExceptionHelpers.GetExceptionDetails(exception), true);
            }
            activity.IsDone = true;

            TryRunReturnScheduler(true, obraneZwroty, sekwencja);
        }

        private void StartSyncOrders(object sender, EventArgs e)
        {
            formLocker.LockForm();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (s, a) => SyncOrders();
            worker.RunWorkerCompleted += (s, a) =>
            {
                formLocker.UnlockForm();
                IdentifyRemotelyCancelledOrdersForm_Changed();
            };
            worker.RunWorkerAsync();
        }

        private void StartProcessOrderList(object sender, EventArgs e)
        {
            formLocker.LockForm();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (s, a) => ProcessOrderList();
            worker.RunWorkerCompleted += UnlockFormOnCompleted;
            worker.RunWorkerAsync();
        }

        private void MarkOrdersAsImported(object sender, OrderListItem[] orders)
        {
            ImportOrders(orders);
        }

        /// <summary>
        /// Shows the orders the shop accepted as imported with their mark on the list.
        /// </summary>
        private void PrintOuts(CommandResult[] imported)
        {
            HashSet<long> ids = new HashSet<long>(imported.Select(m => m.id));
            foreach (Binding_OrderListItem row in GetOrdersControl().GetRows().Where(m => ids.Contains(long.Parse(m.Order.id))))
            {
                row.Order.imported = true;
                row.FillFromOrder();
            }
            ordersGrid?.Refresh();
        }

        /// <summary>
        /// After a batch of relations: the counts on the status bar.
        /// </summary>
        private void IdentifyRemotelyCancelledOrdersForm_Load()
        {
            UpdateStatusLabel();
        }

        /// <summary>
        /// After an import: the list is loaded again.
        /// </summary>
        private void IdentifyRemotelyCancelledOrdersForm_Changed()
        {
            StartLoadOrders(this, EventArgs.Empty);
        }

        private void SaveOrdersToFile(object sender, OrderListItem[] orders)
        {
            using (SaveFileDialog dialog = new SaveFileDialog { Filter = "JSON (*.json)|*.json", FileName = "zamowienia.json" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    List<Order> fullOrders = FetchOrders(orders).Orders;
                    File.WriteAllText(dialog.FileName, JsonConvert.SerializeObject(fullOrders, Formatting.Indented));
                    AddActivity(Resources.IconOk, $"Zapisano {fullOrders.Count} zamówień do pliku {dialog.FileName}.").IsDone = true;
                }
                catch (Exception exception)
                {
                    SOLVONIX.EventLog.Write(exception);
                    OnErrorBox(this, exception);
                }
            }
        }

        private void OnChangeStatusClick(object sender, EventArgs e)
        {
            OrderStatusUpdateContext statusContext = new OrderStatusUpdateContext
            {
                OwnerForm = this,
                StatusDialog = new SetOrderStatusForm(Program.StorePlatform)
            };
            if (statusContext.StatusDialog.ShowDialog(this) != DialogResult.OK || statusContext.StatusDialog.selectedStatus == null)
            {
                return;
            }
            OrderStatusBatchContext batchContext = new OrderStatusBatchContext
            {
                StatusContext = statusContext,
                StatusFlags = GetSelectedOrders().Select(statusContext.ToStatusFlag).ToList()
            };
            formLocker.LockForm();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += batchContext.UpdateStatuses;
            worker.RunWorkerCompleted += statusContext.OnStatusUpdateCompleted;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Sends the statuses to the shop; stok_id grows by the number of statuses sent, and with
        /// odswiezListe the list is loaded again.
        /// </summary>
        private void SetOrderStatuses(List<OrderStatusFlag> statusFlags, ref int stok_id, bool odswiezListe)
        {
            Binding_Activity activity = AddActivity(Resources.IconProcessing, $"Zmieniam status {statusFlags.Count} zamówień...");
            SOLVONIX.EventLog.Write(activity.Text, SOLVONIX.EventLog.EventType.Information);
            try
            {
                using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                {
                    broker.SetOrderStatusCommand(statusFlags);
                }
                stok_id += statusFlags.Count;
                activity.Details.Append(string.Join(", ", statusFlags.Select(m => $"{m.order_id} {m.sub_id}: {m.status}")), true);
            }
            catch (Exception exception)
            {
                SOLVONIX.EventLog.Write(exception);
                activity.HasError = true;
                activity.Details.Append(ExceptionHelpers.GetExceptionDetails(exception), true);
            }
            activity.IsDone = true;
            if (odswiezListe)
            {
                LadujListeZamowien();
            }
        }

        /// <summary>
        /// Load flags of the orders waiting for the selected transporters.
        /// </summary>
        private List<Helpers.SubboxHelper.LoadFlags> DownloadOrderLoadFlagsForSelectedTransporters()
        {
            IdNamePair[] selectedTransportersIds = Settings.GetObject<IdNamePair[]>(nameof(selectedTransportersIds));
            using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                return broker.GetOrderListCommand(null, selectedTransportersIds.Select(x => x.name).ToList(), LimitAnulowaniaZamowien).Orders
                    .Select(m => new Helpers.SubboxHelper.LoadFlags { order_id = long.Parse(m.id), sub_id = m.sub_id, status = m.Status?.id })
                    .ToList();
            }
        }

        #endregion

        #region SZCZEGÓŁY ZAMÓWIENIA

        private void OnOrdersSelectionChanged(object sender, EventArgs e)
        {
            ReloadOrdersStateMachine machine = new ReloadOrdersStateMachine();
            machine.MethodBuilder = AsyncVoidMethodBuilder.Create();
            machine.OwnerForm = this;
            machine.Sender = sender;
            machine.EventArgs = e;
            machine.State = -1;
            machine.MethodBuilder.Start(ref machine);
        }

        [AsyncStateMachine(typeof(LoadOrderDetailsStateMachine))]
        [DebuggerStepThrough]
        private Task LoadOrderDetailsAsync(OrderListItem item, CancellationToken cancellationToken)
        {
            LoadOrderDetailsStateMachine machine = new LoadOrderDetailsStateMachine();
            machine.MethodBuilder = AsyncTaskMethodBuilder.Create();
            machine.OwnerForm = this;
            machine.Item = item;
            machine.CancelToken = cancellationToken;
            machine.State = -1;
            machine.MethodBuilder.Start(ref machine);
            return machine.MethodBuilder.Task;
        }

        [AsyncStateMachine(typeof(GetOrderDetailsStateMachine))]
        [DebuggerStepThrough]
        private Task<OrderDetails> GetOrderDetailsAsync(OrderListItem item, CancellationToken cancellationToken)
        {
            GetOrderDetailsStateMachine machine = new GetOrderDetailsStateMachine();
            machine.MethodBuilder = AsyncTaskMethodBuilder<OrderDetails>.Create();
            machine.OwnerForm = this;
            machine.Item = item;
            machine.CancelToken = cancellationToken;
            machine.State = -1;
            machine.MethodBuilder.Start(ref machine);
            return machine.MethodBuilder.Task;
        }

        private void OnRelatedDocumentClicked(object sender, OrderDetails.RelatedDocument document)
        {
            this.InvokeEx(() => OpenDocument(document.document_number));
        }

        #endregion

        #region ZAKŁADKI I ODŚWIEŻANIE

        [AsyncStateMachine(typeof(LockAndRefreshStateMachine))]
        [DebuggerStepThrough]
        private Task LoadAllTablesAsync()
        {
            LockAndRefreshStateMachine machine = new LockAndRefreshStateMachine();
            machine.MethodBuilder = AsyncTaskMethodBuilder.Create();
            machine.OwnerForm = this;
            machine.State = -1;
            machine.MethodBuilder.Start(ref machine);
            return machine.MethodBuilder.Task;
        }

        private bool OnRefreshRequestedAsync()
        {
            LadujListeZamowien();
            return true;
        }

        private Task HandleSecondaryEventAsync() => RequestOrderReturnsLoad(false);

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            OrderTableChangedStateMachine machine = new OrderTableChangedStateMachine();
            machine.MethodBuilder = AsyncVoidMethodBuilder.Create();
            machine.OwnerForm = this;
            machine.Sender = sender;
            machine.EventArgs = e;
            machine.State = -1;
            machine.MethodBuilder.Start(ref machine);
        }

        private void odswiezToolStripButton_Click(object sender, EventArgs e)
        {
            AwaitWorkStateMachine machine = new AwaitWorkStateMachine();
            machine.Builder = AsyncVoidMethodBuilder.Create();
            machine.Owner = this;
            machine.Sender = sender;
            machine.EventArgs = e;
            machine.State = -1;
            machine.Builder.Start(ref machine);
        }

        /// <summary>
        /// The refresh button: awaits the reload of both tables.
        /// </summary>
        private sealed partial class AwaitWorkStateMachine
        {
            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                try
                {
                    TaskAwaiter awaiter;
                    if (state != 0)
                    {
                        awaiter = Owner.LoadAllTablesAsync().GetAwaiter();
                        if (!awaiter.IsCompleted)
                        {
                            State = state = 0;
                            Awaiter = awaiter;
                            AwaitWorkStateMachine machine = this;
                            Builder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
                            return;
                        }
                    }
                    else
                    {
                        awaiter = Awaiter;
                        Awaiter = default(TaskAwaiter);
                        State = state = -1;
                    }

                    awaiter.GetResult();
                }
                catch (Exception ex)
                {
                    State = -2;
                    Builder.SetException(ex);
                    return;
                }

                State = -2;
                Builder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
            }
        }

        #endregion

        #region ZWROTY

        private IdNamePair GetImportedReturnStatus() => Settings.GetObject<IdNamePair>("ZWROTY_status_zaimportowany");

        private IdNamePair GetFailedReturnStatus() => Settings.GetObject<IdNamePair>("ZWROTY_status_blad_importu");

        /// <summary>
        /// Adds one page of the shop's returns to the cache (up to the limit), each with the ERP
        /// document it was imported as, and gives back the page's ids for the paging cursor.
        /// </summary>
        private void ProcessOrderReturnPage(OrderReturnListItem[] page, Sfera sfera, out RemoteOrSubId[] pageIds, int limit)
        {
            pageIds = page.Select(m => m.return_id).ToArray();
            Dictionary<RemoteOrSubId, DocumentHeaderDto> documents = pageIds.Length > 0
                ? sfera.GetImportedOrderReturnIdVsDocumentName(pageIds)
                : new Dictionary<RemoteOrSubId, DocumentHeaderDto>();
            List<OrderReturnListItemVm> cache = _orderReturnListItemsCache.ToList();
            foreach (OrderReturnListItem item in page)
            {
                if (cache.Count >= limit)
                {
                    break;
                }
                OrderReturnListItemVm vm = OrderReturnListItemVm.Map(item);
                ReturnIdMatcher matcher = new ReturnIdMatcher { ReturnItem = vm };
                if (cache.Any(matcher.MatchesReturn))
                {
                    continue;
                }
                if (documents.TryGetValue(vm.return_id, out DocumentHeaderDto document))
                {
                    vm.imported = true;
                    vm.document = document.Name;
                    vm.DocumentId = document.Id;
                }
                cache.Add(vm);
            }
            _orderReturnListItemsCache = cache.ToArray();
        }

        /// <summary>
        /// Marks the just imported returns with their documents and status, then shows the cached
        /// returns whose status is in the filter.
        /// </summary>
        private void RefreshReturnsControl(OrderReturnsForm returnsForm, Sfera sfera, IdNamePair importedStatus, IEnumerable<IdNamePair> statusFilter, RemoteOrSubId[] importedIds)
        {
            if (importedIds != null && importedIds.Length > 0)
            {
                Dictionary<RemoteOrSubId, DocumentHeaderDto> documents = sfera.GetImportedOrderReturnIdVsDocumentName(importedIds);
                foreach (OrderReturnListItemVm item in _orderReturnListItemsCache)
                {
                    if (documents.TryGetValue(item.return_id, out DocumentHeaderDto document))
                    {
                        item.imported = true;
                        item.document = document.Name;
                        item.DocumentId = document.Id;
                        item.Status = importedStatus ?? item.Status;
                    }
                }
            }
            ReturnListRefreshState refreshState = new ReturnListRefreshState
            {
                ReturnGridBinder = returnsForm,
                StatusFilter = statusFilter
            };
            refreshState.ReturnItems = new SortableBindingList<Binding_OrderReturnListItem>(
                Binding_OrderReturnListItem.CreateList(_orderReturnListItemsCache.Where(refreshState.HasSelectedStatus).ToArray()));
            if (returnsForm != null)
            {
                this.InvokeEx(refreshState.BindReturnItems);
            }
            tableStatuses[OrderTables.Returns] = (refreshState.ReturnItems.Count, _orderReturnListItemsCache.Length - refreshState.ReturnItems.Count);
        }

        private void RefreshOrderReturnsView()
        {
            GetReturnsControl()?.Refresh();
            if (currentTable == OrderTables.Returns)
            {
                UpdateStatusLabel();
            }
        }

        private void LoadOrderReturnsLocked()
        {
            try
            {
                LoadOrderReturnsList();
            }
            finally
            {
                UnlockFormOnUi();
            }
        }

        private void LoadOrderReturnsInBackground()
        {
            LoadOrderReturnsList();
        }

        private void StartImportOrderReturnsClick(object sender, EventArgs e) => StartImportOrderReturns(true);

        #endregion

        #region AKTUALIZACJA ZWROTNA

        private void RunReturnUpdate()
        {
            RunSync();
        }

        /// <summary>
        /// Stock levels from the ERP to the shop, with the warehouse prefix the settings give.
        /// </summary>
        private void FeedbackStockBalancesUpdate(Binding_Activity activity, string prefiksMagazynu, ref int sent, ref int failed)
        {
            activity.Details.Append($"Aktualizacja stanów magazynowych w sklepie (magazyn: {prefiksMagazynu}).", true);
            try
            {
                using (ProductsForm productsForm = CreateProductsForm(ZakresSynchronizacji.StanyMagazynowe))
                {
                    productsForm.UpdateProductsInShop_Sync(ZakresSynchronizacji.StanyMagazynowe);
                }
                sent++;
            }
            catch (Exception exception)
            {
                SOLVONIX.EventLog.Write(exception);
                failed++;
                activity.HasWarning = true;
                activity.Details.Append(ExceptionHelpers.GetExceptionDetails(exception), true);
            }
        }

        /// <summary>
        /// The plugin's own feedback method, given the window's ERP connection.
        /// </summary>
        private void FeedbackUpdateSmsGatewayBallance(Binding_Activity activity, ref int sent, ref int failed)
        {
            CommandResults results = RtExtensions.Invoke<CommandResults>(StringTable.PluginFeedbackMethod(), GetSferaConnection(), new CommandResults()) ?? new CommandResults();
            sent += results.Results.Count(m => m.Ok);
            failed += results.Results.Count(m => !m.Ok);
            foreach (CommandResult result in results.Results.Where(m => !m.Ok))
            {
                activity.HasWarning = true;
                activity.Details.Append(result.LogFormat(), true);
            }
        }

        /// <summary>
        /// The SMS sent after the order is completed, once per order.
        /// </summary>
        private CommandResults LocalSendMessages(IEnumerable<OrderRelation> relations)
        {
            CommandResults results = new CommandResults();
            Sfera sfera = GetSferaConnection();
            SmsApiMessageTemplateForm templateForm = new SmsApiMessageTemplateForm(SmsMessageTemplate.PoRealizacji);
            string template = templateForm.GetMessageTemplate();
            foreach (OrderRelation relation in relations)
            {
                CommandResult result = new CommandResult { id = relation.remote_id, success = true };
                try
                {
                    if (!sfera.PobierzStatusWiadomosciSMS(SmsMessageTemplate.PoRealizacji, relation.remote_id, relation.sub_id))
                    {
                        Order order = FetchOrder(relation.remote_id.ToString(), relation.sub_id);
                        SmsApiHelper.SendMessage(order.CustomerPayment.phone, LorbeTor.StringExtensions.PodstawWartosciPola(template, order, false));
                        sfera.UstawStatusWiadomosciSMS(SmsMessageTemplate.PoRealizacji, relation.remote_id, relation.sub_id);
                    }
                }
                catch (Exception exception)
                {
                    SOLVONIX.EventLog.Write(exception);
                    result.success = false;
                    result.message = ExceptionHelpers.GetExceptionDetails(exception);
                }
                results.Results.Add(result);
            }
            return results;
        }

        private void StartBackgroundSyncClick(object sender, EventArgs e) => StartBackgroundSync();

        #endregion

        #region TOWARY

        private ProductsForm CreateProductsForm(ZakresSynchronizacji zakres)
        {
            if (pluginManager == null)
            {
                pluginManager = new PluginManager();
                pluginManager.LoadPlugins();
            }
            return new ProductsForm(GetSferaConnection(), ProductsForm.Mode.Normal, pluginManager, ConfigName, zakres);
        }

        private static ZakresSynchronizacji GetSyncScope(SyncModeForm.TrybEksportu tryb)
        {
            return Settings.GetEnum(tryb.ToString(StringTable.EnumFormatText()), ZakresSynchronizacji.None);
        }

        private void ExportGoodsToShop(bool isNewGoodsMode)
        {
            ZakresSynchronizacji zakres = GetSyncScope(SyncModeForm.TrybEksportu.EksportujDoSklepu);
            using (ProductsForm productsForm = CreateProductsForm(zakres))
            {
                productsForm.ExportProductsToShop_Sync(zakres, isNewGoodsMode);
            }
        }

        private void UpdateGoodsInShop(ZakresSynchronizacji zakres)
        {
            using (ProductsForm productsForm = CreateProductsForm(zakres))
            {
                productsForm.UpdateProductsInShop_Sync(zakres);
            }
        }

        private void ImportGoodsToSubiekt()
        {
            ZakresSynchronizacji zakres = GetSyncScope(SyncModeForm.TrybEksportu.ImportDoSubiekta);
            using (ProductsForm productsForm = CreateProductsForm(zakres))
            {
                productsForm.ImportProductsToERP_Sync(zakres);
            }
        }

        private void UpdateGoodsInSubiekt()
        {
            ZakresSynchronizacji zakres = GetSyncScope(SyncModeForm.TrybEksportu.AktualizujWSubiekcie);
            using (ProductsForm productsForm = CreateProductsForm(zakres))
            {
                productsForm.UpdateProductsInERP_Sync(zakres);
            }
        }

        #endregion

        #region ONECLICK

        /// <summary>
        /// Runs the operations of an action set in their order, each logged on one activity.
        /// </summary>
        private void ExecuteOneClickAction(OneClickAction action)
        {
            StatusLabelContext runContext = new StatusLabelContext
            {
                OwnerForm = this,
                BaseText = action.Name,
                StatusLabel = AddActivity(Resources.IconProcessing, action.Name)
            };
            try
            {
                foreach (OneClickAction.Operation operation in action.Operations)
                {
                    new OneClickDispatcher { Operation = operation, RunContext = runContext }.Run();
                }
                runContext.StatusLabel.Text = runContext.BaseText;
            }
            catch (Exception exception)
            {
                runContext.StatusLabel.HasError = true;
                runContext.StatusLabel.Details.Append(ExceptionHelpers.GetExceptionDetails(exception), true);
                throw;
            }
            finally
            {
                runContext.StatusLabel.IsDone = true;
            }
        }

        private void StartOneClickAction(OneClickAction action)
        {
            new ToolStripButtonUpdater { OwnerForm = this, Text = action.Name, Image = Resources.IconProcessing }.ApplyButtonLabel();
            actionToolStripButton.Tag = action;
            actionToolStripButton.Enabled = true;
            OneClickRunContext runContext = new OneClickRunContext { OwnerForm = this, Action = action };
            formLocker.LockForm();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += runContext.RunOneClickAction;
            worker.RunWorkerCompleted += runContext.OnOneClickCompleted;
            worker.RunWorkerAsync();
        }

        private void LoadOneClickActions()
        {
            oneClickToolStripMenuItem.DropDownItems.Clear();
            try
            {
                foreach (OneClickAction action in OneClickActions.Load().Actions)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(action.ToString()) { Tag = action };
                    item.Click += (s, e) => StartOneClickAction((OneClickAction)((ToolStripItem)s).Tag);
                    oneClickToolStripMenuItem.DropDownItems.Add(item);
                }
            }
            catch (Exception exception)
            {
                SOLVONIX.EventLog.Write(exception);
            }
            oneClickToolStripMenuItem.Enabled = oneClickToolStripMenuItem.DropDownItems.Count > 0;
        }

        private void actionToolStripButton_Click(object sender, EventArgs e)
        {
            if (actionToolStripButton.Tag is OneClickAction action)
            {
                StartOneClickAction(action);
            }
        }

        #endregion

        #region PRACA BEZ OKNA

        /// <summary>
        /// A run started by the service or the scheduler: each mode set runs, in the order of its
        /// flag, through the same code the window runs; an error ends the run.
        /// </summary>
        internal void RunOperatingMode(StartupConditionsData.OperatingMode mode)
        {
            // Returns follow the broker's scope, as MainForm_Load sets them for the window.
            using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
            {
                OnBrokerScopeChanged(broker.GetScope());
            }
            if (mode.HasFlag(StartupConditionsData.OperatingMode.StanyMagazynowe))
            {
                RunSync();
            }
            if (mode.HasFlag(StartupConditionsData.OperatingMode.Zdjecia))
            {
                UpdateGoodsInShop(ZakresSynchronizacji.Zdjecia);
            }
            if ((mode & (StartupConditionsData.OperatingMode.NumeryDokumentowSprzedazy | StartupConditionsData.OperatingMode.NumeryPrzesylek)) != 0)
            {
                using (UploadOrdersInformationForm uploadForm = new UploadOrdersInformationForm(GetSferaConnection()))
                {
                    uploadForm.UploadInBackground(mode);
                }
            }
            if (mode.HasFlag(StartupConditionsData.OperatingMode.ImportTowarow_ERP))
            {
                ImportGoodsToSubiekt();
            }
            if (mode.HasFlag(StartupConditionsData.OperatingMode.AktualizacjaTowarow_ERP))
            {
                UpdateGoodsInSubiekt();
            }
            if (mode.HasFlag(StartupConditionsData.OperatingMode.EksportZamowien))
            {
                // As in the window: the list is loaded, every order not yet imported is checked,
                // and the checked ones are imported.
                LadujListeZamowien();
                SyncOrders();
            }
            if (mode.HasFlag(StartupConditionsData.OperatingMode.Atrybuty))
            {
                UpdateGoodsInShop(ZakresSynchronizacji.Atrybuty);
            }
            if (mode.HasFlag(StartupConditionsData.OperatingMode.EksportTowarow_Nowe))
            {
                ExportGoodsToShop(isNewGoodsMode: true);
            }
            if (mode.HasFlag(StartupConditionsData.OperatingMode.Plugin))
            {
                foreach (System.Reflection.MethodInfo method in RtExtensions.GetSchedulerMethods())
                {
                    RtExtensions.Invoke(method.Name, Program.pluginSettings);
                }
            }
        }

        #endregion

        #region OKNA

        /// <summary>
        /// Opens a dialog of the window; an error on the way (ERP, licence, broker) goes to the error box.
        /// </summary>
        private void ShowToolForm(Func<Form> createForm)
        {
            try
            {
                using (Form form = createForm())
                {
                    form.ShowDialog(this);
                }
            }
            catch (Exception exception)
            {
                SOLVONIX.EventLog.Write(exception);
                OnErrorBox(this, exception);
            }
        }

        private void produktyToolStripMenuItem_Click(object sender, EventArgs e) => ShowToolForm(() => CreateProductsForm(ZakresSynchronizacji.None));

        private void eksportKontrahentowToolStripMenuItem_Click(object sender, EventArgs e) => ShowToolForm(() => new CustomersExportForm(GetSferaConnection()));

        private void numeryPrzesylekToolStripMenuItem_Click(object sender, EventArgs e) => ShowToolForm(() => new UploadOrdersInformationForm(GetSferaConnection()));

        private void porownajListyTowarowToolStripMenuItem_Click(object sender, EventArgs e) => ShowToolForm(() => new ProductListDiffForm(GetSferaConnection()));

        private void naukaSymboliToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrderListItem selected = GetSelectedOrders().FirstOrDefault();
            if (selected == null)
            {
                return;
            }
            ShowToolForm(() => new LearnSymbolsForm(this, FetchOrder(selected.id, selected.sub_id), GetSferaConnection()));
        }

        private void pokazDokumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OrderListItem selected = GetSelectedOrders().FirstOrDefault();
            if (selected != null && !string.IsNullOrEmpty(selected.document))
            {
                OpenDocument(selected.document);
            }
        }

        private void konfiguracjaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowToolForm(() => new ConfigForm());
            LoadOneClickActions();
        }

        private void harmonogramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool isServiceRunning = false;
            try
            {
                using (System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController("SubSyncService"))
                {
                    isServiceRunning = service.Status == System.ServiceProcess.ServiceControllerStatus.Running;
                }
            }
            catch (Exception exception)
            {
                SOLVONIX.EventLog.Write(exception);
            }
            bool isAdmin = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent()).IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            ShowToolForm(() => new SubSync2.Scheduler.SchedulerForm(isServiceRunning, isAdmin));
        }

        private void resetAktualizacjiZwrotnejToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowToolForm(() => new ResetFeedbackForm(Sfera.CurrentVersion, Sfera.GetSqlSrv(), _isOrderReturnsEnabled));
        }

        private void polaczeniaBazToolStripMenuItem_Click(object sender, EventArgs e) => ShowToolForm(() => new DbConnectionListForm());

        private void filtrDokumentowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowToolForm(() => new DocumentFilterForm(Settings.GetObject<DocumentFilter>(nameof(DocumentFilter)) ?? new DocumentFilter(), GetSferaConnection()));
        }

        private void mapowanieFlagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowToolForm(() =>
            {
                using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                {
                    List<IdNamePair> statuses = broker.GetOrderStatusesCommand().Statuses;
                    return new FlagMappingForm(statuses, new List<IdNamePair>(), GetSferaConnection().PobierzStatusyDokumentow());
                }
            });
        }

        private void indeksyToolStripMenuItem_Click(object sender, EventArgs e) => ShowToolForm(() => new ManageFHIndexesForm(Sfera.CurrentVersion == WersjaSubiekta.NEXO));

        private void wyroznikMapowaniaToolStripMenuItem_Click(object sender, EventArgs e) => ShowToolForm(() => new WyroznikMapowaniaKategoriiForm());

        private void narzedziaNexoToolStripMenuItem_Click(object sender, EventArgs e) => ShowToolForm(() => new NexoTools(this));

        private void usunRelacjeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowToolForm(() =>
            {
                LorbeTor.DeleteNonExistingOrderRelationsForm form = new LorbeTor.DeleteNonExistingOrderRelationsForm();
                form.DeleteRelations_Run += (s, checkShopOrders) => Sfera.DeleteNonExistingOrderRelations(Sfera.CurrentVersion == WersjaSubiekta.NEXO);
                return form;
            });
        }

        private void aktualizacjaBrokeraToolStripMenuItem_Click(object sender, EventArgs e) => ShowToolForm(() => new LorbeTor.UpgradeBrokerForm(Program.StorePlatform));

        /// <summary>
        /// The HTTP viewer stays open beside the main window, so the traffic of its jobs shows up in it.
        /// </summary>
        private void debugHttpToolStripMenuItem_Click(object sender, EventArgs e) => new LorbeTor.HttpDebugForm().Show(this);

        private void drukarkaToolStripMenuItem_Click(object sender, EventArgs e) => ShowToolForm(() => new LorbeTor.DefaultPrinterForm());

        private void czyszczenieLogowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowToolForm(() => new LorbeTor.Forms.LogCleaner.LogCleanerForm(message => SOLVONIX.EventLog.Write(message, SOLVONIX.EventLog.EventType.Information)));
        }

        private void zamknijToolStripMenuItem_Click(object sender, EventArgs e) => Close();

        #endregion

        /// <summary>
        /// The returns tab follows the broker's scope; an error there is reported and the order list
        /// is loaded all the same.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                {
                    OnBrokerScopeChanged(broker.GetScope());
                }
                UpdateTabs();
            }
            catch (Exception exception)
            {
                SOLVONIX.EventLog.Write(exception);
                AddActivity(Resources.IconError, "Nie udało się przygotować zakładki zwrotów.", true, ExceptionHelpers.GetExceptionDetails(exception)).IsDone = true;
            }
            LoadOneClickActions();
            RunAsyncFlow();
        }
    }
}
