/*
 * Holds the small classes that carry MainForm state into delegates and event handlers, plus the
 * IAsyncStateMachine types that run its asynchronous order-detail loading, selection handling and
 * table switching. When exactly one order is selected, the form records its debug string in
 * currentOrderKey, replaces orderDetailsCancellation, shows a loader and starts a rate-limited
 * sync on the thread pool. That sync fetches the order on a background task and then its details,
 * and applies them only while currentOrderKey still equals the key captured at the start, so a
 * load for an order that is no longer selected is dropped. Other classes bind refreshed lists to
 * grids, run one-click operations in a loop on a worker, apply status changes in a batch, and
 * detach and close the form's connection. Each state machine tracks its progress in State: -1
 * while running, 0 or 1 while parked on an awaiter, and -2 once its builder holds a result or an
 * exception.
 */
using App.Resources2;
using Broker.BrokerTypes;
using OrderReturns;
using SOLVONIX;
using static SOLVONIX.License;
using SubSync2.BLL.Model.OrderReturn;
using SubSync2.Forms;
using SubSync2.Types.OneClick;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using OrderDetails = LorbeTor.OrderInformationsControl.OrderDetails;

namespace SubSync2;

public partial class MainForm : Form
{
    private sealed partial class ReturnIdMatcher
    {
        internal bool MatchesReturn(OrderReturnListItemVm item)
        {
            // Two returns match only on equal return_id values, so items that differ in every
            // other field still match.
            return item.return_id == ReturnItem.return_id;
        }
    }

    /// <summary>
    /// Carries the status filter, the target return form and the built list, so that a filter
    /// delegate and a bind delegate can share them.
    /// </summary>
    private sealed class ReturnListRefreshState
    {
        public IEnumerable<IdNamePair> StatusFilter;

        public OrderReturnsForm ReturnGridBinder;

        public SortableBindingList<Binding_OrderReturnListItem> ReturnItems;

        /// <summary>
        /// An item passes when its Status is in StatusFilter, so an empty filter lets no item
        /// through.
        /// </summary>
        internal bool HasSelectedStatus(OrderReturnListItemVm item)
        {
            return StatusFilter.Contains(item.Status);
        }

        internal void BindReturnItems()
        {
            // Hands the whole built list to the return form in one call rather than adding items
            // one by one.
            ReturnGridBinder.SetReturnItems(ReturnItems);
        }
    }

    /// <summary>
    /// Shares the presenter, the owning form and the captured Shift state between the load, filter
    /// and refresh delegates of an order-list reload.
    /// </summary>
    private sealed class ListRefreshContext
    {
        public OrderListPresenter ListPresenter;

        public bool ModifierFlag;

        public MainForm OwnerForm;

        internal void CaptureModifierAndLoad()
        {
            // The presenter reloads before the modifier keys are read, so the flag reflects the
            // keys held once the reload call has returned.
            ListPresenter.Reload();
            try
            {
                // True only for Shift without Control, e.g. Shift alone gives true and
                // Shift+Control gives false; if reading the keys throws, the flag keeps its
                // previous value.
                ModifierFlag = Control.ModifierKeys.HasFlag(Keys.Shift) && !Control.ModifierKeys.HasFlag(Keys.Control);
            }
            catch
            {
            }
        }

        internal bool IsMissingId(OrderListItem item)
        {
            // Item ids are stored as strings and parsed to long here, e.g. "1042" becomes 1042; a
            // non-numeric id throws FormatException. The result is true when hiddenOrders does not
            // report that id.
            return !OwnerForm.hiddenOrders.HasId(long.Parse(item.id));
        }

        internal void RefreshOrderGrid()
        {
            OwnerForm.ordersGrid.Refresh();
        }
    }

    private sealed class ListBindContext
    {
        /// <summary>
        /// The list that BindOrderItems passes to the presenter owned by RefreshContext.
        /// </summary>
        public SortableBindingList<Binding_OrderListItem> OrderItems;

        public ListRefreshContext RefreshContext;

        internal void BindOrderItems()
        {
            RefreshContext.ListPresenter.SetOrderItems(OrderItems);
        }
    }

    private sealed class OrderImportMatcher
    {
        public OrderListItem TargetItem;

        internal bool MatchesImportFlag(OrderImportFlag flag)
        {
            // Without a sub_id the flag is matched by numeric order id; with one, only sub_id is
            // compared and order_id is ignored.
            if (string.IsNullOrEmpty(flag.sub_id))
            {
                return flag.order_id == long.Parse(TargetItem.id);
            }

            // Case-insensitive comparison, so a flag with sub_id "ab12" matches an item whose
            // sub_id is "AB12".
            return string.Compare(flag.sub_id, TargetItem.sub_id, ignoreCase: true) == 0;
        }
    }

    /// <summary>
    /// Carries one selected order into the rate-limited sync and caches the send delegate in
    /// SendOrderFunc, so the delegate is built once per context.
    /// </summary>
    private sealed class OrderSyncContext
    {
        public OrderListItem Order;

        public MainForm OwnerForm;

        public Func<Task> SendOrderFunc;

        [AsyncStateMachine(typeof(RateLimitedSyncStateMachine))]
        [DebuggerStepThrough]
        internal Task RunRateLimitedSync()
        {
            RateLimitedSyncStateMachine machine = new RateLimitedSyncStateMachine();
            machine.MethodBuilder = AsyncTaskMethodBuilder.Create();
            machine.Context = this;
            machine.State = -1;
            machine.MethodBuilder.Start(ref machine);
            return machine.MethodBuilder.Task;
        }

        [AsyncStateMachine(typeof(SyncOrderStateMachine))]
        [DebuggerStepThrough]
        internal Task SendOrderAsync()
        {
            SyncOrderStateMachine machine = new SyncOrderStateMachine();
            machine.MethodBuilder = AsyncTaskMethodBuilder.Create();
            machine.Context = this;
            machine.State = -1;
            machine.MethodBuilder.Start(ref machine);
            return machine.MethodBuilder.Task;
        }

        /// <summary>
        /// Sends the order through the form's rateLimiter, keyed by a hash of the order's debug
        /// string, and completes or faults with that call.
        /// </summary>
        private sealed class RateLimitedSyncStateMachine : IAsyncStateMachine
        {
            public int State;

            public AsyncTaskMethodBuilder MethodBuilder;

            public OrderSyncContext Context;

            private int OrderHash;

            private TaskAwaiter PendingAwaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                try
                {
                    TaskAwaiter awaiter;
                    if (state != 0)
                    {
                        // Equal debug strings give equal hash codes within one process, so
                        // repeated selections of the same order share one rate-limit key.
                        OrderHash = Context.Order.ToString(debugInfo: true).GetHashCode();
                        // The ?? assignment creates the SendOrderAsync delegate on first use and
                        // stores it in the context, so later runs reuse it.
                        awaiter = Context.OwnerForm.rateLimiter.ExecuteWithRateLimit(OrderHash, Context.SendOrderFunc ?? (Context.SendOrderFunc = new Func<Task>(Context.SendOrderAsync))).GetAwaiter();
                        if (!awaiter.IsCompleted)
                        {
                            // State 0 marks the machine as parked on PendingAwaiter; when the
                            // awaiter completes, MoveNext re-enters through the else branch.
                            State = state = 0;
                            PendingAwaiter = awaiter;
                            RateLimitedSyncStateMachine machine = this;
                            MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
                            return;
                        }
                    }
                    else
                    {
                        awaiter = PendingAwaiter;
                        PendingAwaiter = default(TaskAwaiter);
                        State = state = -1;
                    }

                    // GetResult rethrows a failure of the rate-limited call; the catch below then
                    // faults the returned task instead of letting the exception escape MoveNext.
                    awaiter.GetResult();
                }
                catch (Exception ex)
                {
                    State = -2;
                    MethodBuilder.SetException(ex);
                    return;
                }

                State = -2;
                MethodBuilder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
            }
        }

        /// <summary>
        /// Loads details for the context's order, using the token of orderDetailsCancellation as it
        /// stands when this machine starts.
        /// </summary>
        private sealed class SyncOrderStateMachine : IAsyncStateMachine
        {
            public int State;

            public AsyncTaskMethodBuilder MethodBuilder;

            public OrderSyncContext Context;

            private TaskAwaiter PendingAwaiter;

            void IAsyncStateMachine.MoveNext()
            {
                int state = State;
                try
                {
                    TaskAwaiter awaiter;
                    if (state != 0)
                    {
                        // The token is read once here, so cancelling this source on a later
                        // selection cancels this load; a source created afterwards does not affect
                        // it.
                        awaiter = Context.OwnerForm.LoadOrderDetailsAsync(Context.Order, Context.OwnerForm.orderDetailsCancellation.Token).GetAwaiter();
                        if (!awaiter.IsCompleted)
                        {
                            State = state = 0;
                            PendingAwaiter = awaiter;
                            SyncOrderStateMachine machine = this;
                            MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
                            return;
                        }
                    }
                    else
                    {
                        awaiter = PendingAwaiter;
                        PendingAwaiter = default(TaskAwaiter);
                        State = state = -1;
                    }

                    awaiter.GetResult();
                }
                catch (Exception ex)
                {
                    State = -2;
                    MethodBuilder.SetException(ex);
                    return;
                }

                State = -2;
                MethodBuilder.SetResult();
            }

            [DebuggerHidden]
            void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
            {
            }
        }
    }

    private sealed class OrderDetailsLoadContext
    {
        public MainForm OwnerForm;

        public OrderListItem Item;

        /// <summary>
        /// Runs FetchOrder synchronously with the item's id and sub_id;
        /// LoadOrderDetailsStateMachine calls it through Task.Run so the fetch happens off the
        /// calling thread.
        /// </summary>
        internal Order GetOrder()
        {
            return OwnerForm.FetchOrder(Item.id, Item.sub_id);
        }
    }

    private sealed class OrderDocumentContext
    {
        /// <summary>
        /// Debug string of the item taken before the fetch starts; it is later compared with
        /// currentOrderKey to decide whether the result still applies.
        /// </summary>
        public string Key;

        public Order Order;

        public OrderDetailsLoadContext LoadContext;
    }

    private sealed class OrderDetailsApplyContext
    {
        public OrderDetails Details;

        public OrderDocumentContext DocumentContext;

        internal void ApplyDetails()
        {
            // The key is checked again when ApplyDetails runs, because the selection can change
            // between the background check and this call; without it a late load would overwrite
            // the details of a newly selected order.
            if (DocumentContext.LoadContext.OwnerForm.currentOrderKey == DocumentContext.Key)
            {
                DocumentContext.LoadContext.OwnerForm.orderDetailsControl.LoadOrder(DocumentContext.Order, Details);
            }
        }
    }

    private sealed class OrderErrorContext
    {
        public Exception Error;

        public OrderDetailsLoadContext LoadContext;

        /// <summary>
        /// Passes the caught exception to the details control; LoadOrderDetailsStateMachine routes
        /// this call through InvokeEx.
        /// </summary>
        internal void ShowLoadError()
        {
            LoadContext.OwnerForm.orderDetailsControl.ShowError(Error);
        }
    }

    private sealed class ToolStripButtonUpdater
    {
        public MainForm OwnerForm;

        public string Text;

        public Image Image;

        internal void ApplyButtonLabel()
        {
            // Button text and tooltip are set to the same string.
            OwnerForm.actionToolStripButton.Text = (OwnerForm.actionToolStripButton.ToolTipText = Text);
            OwnerForm.actionToolStripButton.Image = Image;
        }
    }

    private sealed class ConnectionEventDetacher
    {
        public MainForm OwnerForm;

        public bool WasConnected;

        /// <summary>
        /// Handlers are removed only when WasConnected is set. Close and Dispose each swallow their
        /// own exceptions, so Dispose still runs when Close throws, and the field is set to null
        /// either way so a second call does nothing.
        /// </summary>
        internal void DetachAndCloseConnection()
        {
            if (OwnerForm.sferaConnection != null)
            {
                if (WasConnected)
                {
                    OwnerForm.sferaConnection.SferaOtwarciePolaczenia -= OwnerForm.OnSferaConnectionOpened;
                    OwnerForm.sferaConnection.SferaZamknieciePolaczenia -= OwnerForm.OnSferaConnectionClosed;
                    OwnerForm.sferaConnection.SferaOtwieraniePolaczenia -= OwnerForm.OnSferaConnectionOpening;
                }

                try
                {
                    OwnerForm.sferaConnection.Close();
                }
                catch
                {
                }

                try
                {
                    OwnerForm.sferaConnection.Dispose();
                }
                catch
                {
                }

                OwnerForm.sferaConnection = null;
            }
        }
    }

    private sealed class FormCloser
    {
        public Form TargetForm;

        internal void CloseForm()
        {
            TargetForm.Close();
        }
    }

    private sealed class OrderStatusUpdateContext
    {
        public SetOrderStatusForm StatusDialog;

        public MainForm OwnerForm;

        internal OrderStatusFlag ToStatusFlag(OrderListItem item)
        {
            // Every flag built here has send_email set to true and takes its status id from the
            // dialog's selectedStatus, so the dialog must have a selection before the flags are
            // enumerated.
            return new OrderStatusFlag
            {
                order_id = long.Parse(item.id),
                sub_id = item.sub_id,
                send_email = true,
                status = StatusDialog.selectedStatus.id
            };
        }

        internal void OnStatusUpdateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Unlocks the form after the worker finishes, whether the work completed or threw.
            OwnerForm.formLocker.UnlockForm();
        }
    }

    private sealed class OrderStatusBatchContext
    {
        public IEnumerable<OrderStatusFlag> StatusFlags;

        public OrderStatusUpdateContext StatusContext;

        internal void UpdateStatuses(object sender, DoWorkEventArgs e)
        {
            // stok_id goes in by reference starting at 0, and whatever value the call leaves in it
            // is discarded.
            int stok_id = 0;
            // ToList enumerates StatusFlags here on the worker thread, so the lazy projection
            // through ToStatusFlag runs now and reads the dialog's selected status at this point.
            StatusContext.OwnerForm.SetOrderStatuses(StatusFlags.ToList(), ref stok_id, false);
        }
    }

    private sealed class OneClickRunContext
    {
        public MainForm OwnerForm;

        public OneClickAction Action;

        /// <summary>
        /// Each pass blocks unlocking, runs the action and logs any exception instead of
        /// rethrowing, so one failed pass does not end the loop.
        /// </summary>
        internal void RunOneClickAction(object sender, DoWorkEventArgs e)
        {
            bool repeat;
            do
            {
                OwnerForm.formLocker.allowUnlock = false;
                try
                {
                    try
                    {
                        OwnerForm.ExecuteOneClickAction(Action);
                    }
                    catch (Exception ex)
                    {
                        SOLVONIX.EventLog.Write(ex, StringTable.OneClickRunErrorText());
                    }
                }
                finally
                {
                    // The delay is in seconds, e.g. LoopDelay 30 sleeps 30000 ms; it applies after
                    // each pass when Loop is set, even on the last pass.
                    if (Action.Loop && Action.LoopDelay > 0)
                    {
                        Thread.Sleep(Action.LoopDelay * 1000);
                    }
                }

                // A pass repeats only while Action.Loop is set and the licence has the PTS
                // feature; without the feature the action runs once even when Loop is set.
                repeat = Program.Licensing.HasFeature(Features.PTS) && Action.Loop;
            }
            while (repeat);
        }

        internal void OnOneClickCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // allowUnlock must be restored before UnlockForm is called, since the loop cleared it
            // on every pass.
            OwnerForm.formLocker.allowUnlock = true;
            OwnerForm.formLocker.UnlockForm();
        }
    }

    private sealed class StatusLabelContext
    {
        public Binding_Activity StatusLabel;

        public string BaseText;

        public MainForm OwnerForm;
    }

    private sealed class OneClickDispatcher
    {
        public OneClickAction.Operation Operation;

        public StatusLabelContext RunContext;

        /// <summary>
        /// Logs the start, writes the operation name (with underscores shown as spaces) after
        /// BaseText in the status label, then calls the one form method mapped to the operation.
        /// The close-program operation exits the application and returns; any value without a
        /// branch throws an Exception naming the operation.
        /// </summary>
        internal void DispatchOperation()
        {
            // 15 and 1 are capacity hints for the literal length and the one formatted value; they
            // do not change the resulting text.
            DefaultInterpolatedStringHandler logMessage = new DefaultInterpolatedStringHandler(15, 1);
            logMessage.AppendLiteral(StringTable.OneClickStartText());
            logMessage.AppendFormatted(Operation, StringTable.EnumFormatText());
            logMessage.AppendLiteral(StringTable.TextItem20());
            SOLVONIX.EventLog.Write(logMessage.ToStringAndClear(), SOLVONIX.EventLog.EventType.Information);
            RunContext.StatusLabel.Text = RunContext.BaseText + StringTable.ActivitySeparatorText() + Operation.ToString(StringTable.EnumFormatText()).Replace('_', ' ');
            if (Operation == OneClickAction.Operation.Odswiez_listę_zamówień)
            {
                RunContext.OwnerForm.LadujListeZamowien();
            }
            else if (Operation == OneClickAction.Operation.Zamówienia)
            {
                RunContext.OwnerForm.SyncOrders();
            }
            else if (Operation == OneClickAction.Operation.Aktualizacja_zwrotna)
            {
                RunContext.OwnerForm.RunReturnUpdate();
            }
            else if (Operation == OneClickAction.Operation.Eksport_towarów_do_sklepu)
            {
                RunContext.OwnerForm.ExportGoodsToShop(isNewGoodsMode: false);
            }
            else if (Operation == OneClickAction.Operation.Eksport_nowych_towarów_do_sklepu)
            {
                RunContext.OwnerForm.ExportGoodsToShop(isNewGoodsMode: true);
            }
            else if (Operation == OneClickAction.Operation.Import_towarów_do_Subiekta)
            {
                RunContext.OwnerForm.ImportGoodsToSubiekt();
            }
            else if (Operation == OneClickAction.Operation.Aktualizacja_towarów_w_Subiekcie)
            {
                RunContext.OwnerForm.UpdateGoodsInSubiekt();
            }
            else if (Operation == OneClickAction.Operation.Aktualizacja_towarów_w_sklepie)
            {
                // The update mode is read from a setting whose key is the name of an enum value,
                // with ZakresSynchronizacji.None used when nothing is stored.
                RunContext.OwnerForm.UpdateGoodsInShop(SOLVONIX.Settings.GetEnum(SyncModeForm.TrybEksportu.AktualizujWSklepie.ToString(StringTable.EnumFormatText()), ZakresSynchronizacji.None));
            }
            else
            {
                if (Operation == OneClickAction.Operation.Zamknij_program)
                {
                    SOLVONIX.Helper.ExitApp(SOLVONIX.Helper.ExitAppReason.UserClosed);
                    return;
                }

                // Reached only for an operation with no branch above; the exception propagates to
                // whoever ran this dispatcher.
                DefaultInterpolatedStringHandler errorMessage = new DefaultInterpolatedStringHandler(25, 1);
                errorMessage.AppendLiteral(StringTable.UnknownOperationText());
                errorMessage.AppendFormatted(Operation, StringTable.EnumFormatText());
                errorMessage.AppendLiteral(StringTable.TextItem20());
                throw new Exception(errorMessage.ToStringAndClear());
            }
        }

        internal void Run()
        {
            // Wraps DispatchOperation in a parameterless method with no further work.
            DispatchOperation();
        }
    }

    /// <summary>
    /// Fetches order details for Item through the form's connection instance and completes with
    /// them, or with null if the fetch returns null.
    /// </summary>
    private sealed class GetOrderDetailsStateMachine : IAsyncStateMachine
    {
        public int State;

        public AsyncTaskMethodBuilder<OrderDetails> MethodBuilder;

        public OrderListItem Item;

        public CancellationToken CancelToken;

        public MainForm OwnerForm;

        private OrderDetails Details;

        private TaskAwaiter<OrderDetails> DetailsAwaiter;

        void IAsyncStateMachine.MoveNext()
        {
            int state = State;
            OrderDetails result;
            try
            {
                TaskAwaiter<OrderDetails> awaiter;
                if (state != 0)
                {
                    // A null Item faults the returned task with ArgumentNullException before any
                    // fetch is started.
                    if (Item is null)
                    {
                        throw new ArgumentNullException(StringTable.OrderItemParamName());
                    }

                    awaiter = SOLVONIX.Sfera.GetOrderDetailsAsync(OwnerForm.GetSferaInstance(), Item.id, Item.sub_id, CancelToken).GetAwaiter();
                    if (!awaiter.IsCompleted)
                    {
                        State = state = 0;
                        DetailsAwaiter = awaiter;
                        GetOrderDetailsStateMachine machine = this;
                        MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
                        return;
                    }
                }
                else
                {
                    awaiter = DetailsAwaiter;
                    DetailsAwaiter = default(TaskAwaiter<OrderDetails>);
                    State = state = -1;
                }

                // The fetched details are kept in a field as well as returned through SetResult.
                Details = awaiter.GetResult();
                result = Details;
            }
            catch (Exception ex)
            {
                State = -2;
                MethodBuilder.SetException(ex);
                return;
            }

            State = -2;
            MethodBuilder.SetResult(result);
        }

        [DebuggerHidden]
        void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
        {
        }
    }

    /// <summary>
    /// Loads the order on a background task, then its details, and applies them on the UI side; the
    /// two await points are State 0 (order fetch) and State 1 (details fetch).
    /// </summary>
    private sealed class LoadOrderDetailsStateMachine : IAsyncStateMachine
    {
        public int State;

        public AsyncTaskMethodBuilder MethodBuilder;

        public OrderListItem Item;

        public CancellationToken CancelToken;

        public MainForm OwnerForm;

        private OrderDetailsLoadContext OrderContext;

        private OrderDocumentContext DocumentContext;

        private Order Order;

        private OrderDetailsApplyContext ApplyContext;

        private OrderDetails Details;

        private List<OrderDetails.RelatedDocument>.Enumerator DocumentEnumerator;

        private OrderDetails.RelatedDocument RelatedDocument;

        private OrderErrorContext ErrorContext;

        private TaskAwaiter<Order> OrderAwaiter;

        private TaskAwaiter<OrderDetails> DetailsAwaiter;

        void IAsyncStateMachine.MoveNext()
        {
            int state = State;
            try
            {
                // Cast to uint, -1 becomes 4294967295 and so passes, while 0 and 1 do not;
                // OrderContext is therefore created only on first entry and reused when the
                // machine resumes.
                if ((uint)state > 1u)
                {
                    OrderContext = new OrderDetailsLoadContext
                    {
                        OwnerForm = OwnerForm,
                        Item = Item
                    };
                }

                try
                {
                    TaskAwaiter<OrderDetails> detailsAwaiter;
                    bool hasDetails = false;
                    if (state == 1)
                    {
                        detailsAwaiter = DetailsAwaiter;
                        DetailsAwaiter = default(TaskAwaiter<OrderDetails>);
                        State = state = -1;
                        hasDetails = true;
                    }
                    else
                    {
                        TaskAwaiter<Order> orderAwaiter;
                        if (state == 0)
                        {
                            orderAwaiter = OrderAwaiter;
                            OrderAwaiter = default(TaskAwaiter<Order>);
                            State = state = -1;
                        }
                        else
                        {
                            // The key is taken from the item before the fetch, so it identifies
                            // the order this run was started for.
                            DocumentContext = new OrderDocumentContext();
                            DocumentContext.LoadContext = OrderContext;
                            DocumentContext.Key = DocumentContext.LoadContext.Item.ToString(debugInfo: true);
                            // WaitAsync stops waiting when CancelToken is cancelled and raises
                            // OperationCanceledException; the FetchOrder call already running on
                            // the thread pool is not stopped by this.
                            orderAwaiter = Task.Run(new Func<Order>(DocumentContext.LoadContext.GetOrder)).WaitAsync(CancelToken).GetAwaiter();
                            if (!orderAwaiter.IsCompleted)
                            {
                                State = state = 0;
                                OrderAwaiter = orderAwaiter;
                                LoadOrderDetailsStateMachine machine = this;
                                MethodBuilder.AwaitUnsafeOnCompleted(ref orderAwaiter, ref machine);
                                return;
                            }
                        }

                        Order = orderAwaiter.GetResult();
                        DocumentContext.Order = Order;
                        // The order has been handed to DocumentContext, so the field is cleared.
                        Order = null;
                        detailsAwaiter = default(TaskAwaiter<OrderDetails>);
                        // Details are requested only while this order is still the selected one;
                        // otherwise the run ends without touching the UI.
                        if (OwnerForm.currentOrderKey == DocumentContext.Key)
                        {
                            ApplyContext = new OrderDetailsApplyContext();
                            ApplyContext.DocumentContext = DocumentContext;
                            detailsAwaiter = OwnerForm.GetOrderDetailsAsync(ApplyContext.DocumentContext.LoadContext.Item, CancelToken).GetAwaiter();
                            if (!detailsAwaiter.IsCompleted)
                            {
                                State = state = 1;
                                DetailsAwaiter = detailsAwaiter;
                                LoadOrderDetailsStateMachine machine = this;
                                MethodBuilder.AwaitUnsafeOnCompleted(ref detailsAwaiter, ref machine);
                                return;
                            }

                            hasDetails = true;
                        }
                    }

                    if (hasDetails)
                    {
                        Details = detailsAwaiter.GetResult();
                        ApplyContext.Details = Details;
                        Details = null;
                        OrderDetails obj = ApplyContext.Details;
                        // The form's click handler is attached to each related document before the
                        // details are applied; details with null or empty RelatedDocuments skip
                        // this.
                        if (obj != null && obj.RelatedDocuments?.Any() == true)
                        {
                            DocumentEnumerator = ApplyContext.Details.RelatedDocuments.GetEnumerator();
                            try
                            {
                                while (DocumentEnumerator.MoveNext())
                                {
                                    RelatedDocument = DocumentEnumerator.Current;
                                    RelatedDocument.RelatedDocumentClicked += OwnerForm.OnRelatedDocumentClicked;
                                    RelatedDocument = null;
                                }
                            }
                            finally
                            {
                                // No await sits inside the loop, so state is -1 here and the
                                // enumerator is always disposed.
                                if (state < 0)
                                {
                                    DocumentEnumerator.Dispose();
                                }
                            }

                            DocumentEnumerator = default(List<OrderDetails.RelatedDocument>.Enumerator);
                        }

                        // ApplyDetails repeats the key check when it runs, so details whose order
                        // was deselected in the meantime are discarded.
                        OwnerForm.InvokeEx(ApplyContext.ApplyDetails);
                        ApplyContext = null;
                    }

                    DocumentContext = null;
                }
                catch (TaskCanceledException)
                {
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                    // Cancellation exceptions are caught above and end the run silently, which is
                    // how a superseded load stops; any other failure is logged and shown in the
                    // details control.
                    ErrorContext = new OrderErrorContext();
                    ErrorContext.LoadContext = OrderContext;
                    ErrorContext.Error = ex;
                    SOLVONIX.EventLog.Write(ErrorContext.Error, StringTable.OrderDetailsLoadErrorText());
                    OwnerForm.InvokeEx(ErrorContext.ShowLoadError);
                }
            }
            catch (Exception ex)
            {
                // Only exceptions thrown outside the inner try reach here, and they fault the
                // returned task.
                State = -2;
                OrderContext = null;
                MethodBuilder.SetException(ex);
                return;
            }

            State = -2;
            OrderContext = null;
            MethodBuilder.SetResult();
        }

        [DebuggerHidden]
        void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
        {
        }
    }

    /// <summary>
    /// Handles a change of order selection and returns nothing to its caller, so a failure is
    /// reported through the void builder rather than to an awaiting caller.
    /// </summary>
    private sealed class ReloadOrdersStateMachine : IAsyncStateMachine
    {
        public int State;

        public AsyncVoidMethodBuilder MethodBuilder;

        public object Sender;

        public EventArgs EventArgs;

        public MainForm OwnerForm;

        private IEnumerable<OrderListItem> OrderItems;

        private OrderSyncContext SyncContext;

        private TaskAwaiter PendingAwaiter;

        void IAsyncStateMachine.MoveNext()
        {
            int state = State;
            try
            {
                TaskAwaiter awaiter = default(TaskAwaiter);
                bool cancelPending = false;
                bool showDetails = true;
                if (state != 0)
                {
                    // Details are cleared first, so zero or several selected orders leave the
                    // panel empty.
                    OwnerForm.orderDetailsControl.Clear();
                    OrderItems = OwnerForm.GetOrdersControl().GetSelectedOrders();
                    // Only a single selected order gets its details loaded; for any other count
                    // showDetails is turned off and nothing is started.
                    if (OrderItems.Count() == 1)
                    {
                        SyncContext = new OrderSyncContext();
                        SyncContext.OwnerForm = OwnerForm;
                        SyncContext.Order = OrderItems.First();
                        // currentOrderKey changes before cancellation, so a load already in flight
                        // fails its key check even if it finishes before it sees the cancellation.
                        OwnerForm.currentOrderKey = SyncContext.Order.ToString(debugInfo: true);
                        if (OwnerForm.orderDetailsCancellation != null)
                        {
                            // The existing source is cancelled first, then disposed and replaced
                            // below, so the new load gets an uncancelled token.
                            awaiter = OwnerForm.orderDetailsCancellation.CancelAsync().GetAwaiter();
                            if (!awaiter.IsCompleted)
                            {
                                State = state = 0;
                                PendingAwaiter = awaiter;
                                ReloadOrdersStateMachine machine = this;
                                MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
                                return;
                            }

                            cancelPending = true;
                        }
                        else
                        {
                            // On the first selection there is nothing to cancel, so a fresh source
                            // is created directly.
                            OwnerForm.orderDetailsCancellation = new CancellationTokenSource();
                        }
                    }
                    else
                    {
                        showDetails = false;
                    }
                }
                else
                {
                    awaiter = PendingAwaiter;
                    PendingAwaiter = default(TaskAwaiter);
                    State = state = -1;
                    cancelPending = true;
                }

                if (cancelPending)
                {
                    awaiter.GetResult();
                    OwnerForm.orderDetailsCancellation.Dispose();
                    OwnerForm.orderDetailsCancellation = new CancellationTokenSource();
                }

                if (showDetails)
                {
                    OwnerForm.orderDetailsControl.ShowLoader(SyncContext.Order);
                    // The sync task is started and not awaited, so a failure of the sync is not
                    // observed here.
                    Task.Run(new Func<Task>(SyncContext.RunRateLimitedSync));
                    SyncContext = null;
                }
            }
            catch (Exception ex)
            {
                State = -2;
                OrderItems = null;
                MethodBuilder.SetException(ex);
                return;
            }

            State = -2;
            // Releases the selection reference once the machine has finished.
            OrderItems = null;
            MethodBuilder.SetResult();
        }

        [DebuggerHidden]
        void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
        {
        }
    }

    private sealed class LockAndRefreshStateMachine : IAsyncStateMachine
    {
        public int State;

        public AsyncTaskMethodBuilder MethodBuilder;

        public MainForm OwnerForm;

        private Task<bool> FirstTask;

        private Task SecondTask;

        private TaskAwaiter PendingAwaiter;

        void IAsyncStateMachine.MoveNext()
        {
            int state = State;
            try
            {
                TaskAwaiter awaiter;
                if (state != 0)
                {
                    // The form is locked before both tasks start. They run in parallel, and the
                    // form is unlocked once both have finished, whether or not one threw.
                    OwnerForm.formLocker.LockForm();
                    FirstTask = Task.Run(new Func<bool>(OwnerForm.OnRefreshRequestedAsync));
                    SecondTask = Task.Run(new Func<Task>(OwnerForm.HandleSecondaryEventAsync));
                    awaiter = Task.WhenAll(FirstTask, SecondTask).GetAwaiter();
                    if (!awaiter.IsCompleted)
                    {
                        State = state = 0;
                        PendingAwaiter = awaiter;
                        LockAndRefreshStateMachine machine = this;
                        MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
                        return;
                    }
                }
                else
                {
                    awaiter = PendingAwaiter;
                    PendingAwaiter = default(TaskAwaiter);
                    State = state = -1;
                }

                try
                {
                    // WhenAll completes only after both tasks end; if either failed, GetResult
                    // rethrows, and the finally still unlocks the form.
                    awaiter.GetResult();
                }
                finally
                {
                    OwnerForm.UnlockFormOnUi();
                }
            }
            catch (Exception ex)
            {
                State = -2;
                FirstTask = null;
                SecondTask = null;
                MethodBuilder.SetException(ex);
                return;
            }

            State = -2;
            FirstTask = null;
            SecondTask = null;
            MethodBuilder.SetResult();
        }

        [DebuggerHidden]
        void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
        {
        }
    }

    /// <summary>
    /// Handles a tab change: records the selected table, loads returns when that is required, then
    /// refreshes the cell state and the status label.
    /// </summary>
    private sealed class OrderTableChangedStateMachine : IAsyncStateMachine
    {
        public int State;

        public AsyncVoidMethodBuilder MethodBuilder;

        public object Sender;

        public EventArgs EventArgs;

        public MainForm OwnerForm;

        private int SelectedIndex;

        private TaskAwaiter PendingAwaiter;

        void IAsyncStateMachine.MoveNext()
        {
            int state = State;
            try
            {
                TaskAwaiter awaiter = default(TaskAwaiter);
                bool awaitReturns = false;
                if (state != 0)
                {
                    // The tab index is cast straight to OrderTables, so tab order must follow the
                    // enum values, e.g. tab index 2 becomes the enum value 2.
                    OwnerForm.currentTable = (OrderTables)OwnerForm.tabControl.SelectedIndex;
                    // Returns are loaded only when the returns tab is selected and
                    // _loadOrderReturnsRequired is set; other tabs skip the await.
                    if (OwnerForm.currentTable == OrderTables.Returns && OwnerForm._loadOrderReturnsRequired)
                    {
                        awaiter = OwnerForm.LockAndRunOrderReturnsAsync().GetAwaiter();
                        if (!awaiter.IsCompleted)
                        {
                            State = state = 0;
                            PendingAwaiter = awaiter;
                            OrderTableChangedStateMachine machine = this;
                            MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref machine);
                            return;
                        }

                        awaitReturns = true;
                    }
                }
                else
                {
                    awaiter = PendingAwaiter;
                    PendingAwaiter = default(TaskAwaiter);
                    State = state = -1;
                    awaitReturns = true;
                }

                if (awaitReturns)
                {
                    awaiter.GetResult();
                }

                // The value stored in tableCounts for the selected table is passed with that table
                // to OnCellEndEdit, so the dictionary needs an entry for every table that can be
                // selected.
                SelectedIndex = OwnerForm.tableCounts[OwnerForm.currentTable];
                OwnerForm.OnCellEndEdit(Sender, new ValueTuple<int, OrderTables>(SelectedIndex, OwnerForm.currentTable));
                OwnerForm.UpdateStatusLabel();
            }
            catch (Exception ex)
            {
                State = -2;
                MethodBuilder.SetException(ex);
                return;
            }

            State = -2;
            MethodBuilder.SetResult();
        }

        [DebuggerHidden]
        void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
        {
        }
    }

    private sealed partial class AwaitWorkStateMachine : IAsyncStateMachine
    {
        public int State;

        /// <summary>
        /// A void builder: like the other handler machines here, a failure is reported through the
        /// builder and no task is returned.
        /// </summary>
        public AsyncVoidMethodBuilder Builder;

        public object Sender;

        public EventArgs EventArgs;

        public MainForm Owner;

        private TaskAwaiter Awaiter;
    }
}
