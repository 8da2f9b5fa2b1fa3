/*
 * Imports orders from the store broker into the local system and marks them on the remote side.
 * ProcessOrderList fetches orders for the selected transporters, checks each one against its load
 * flags under a document lock, and then sends import and status flags back through the broker.
 * Order loading and manual import run on BackgroundWorker threads while the form stays locked, and
 * the completion handlers unlock it again. Form-thread work is passed through InvokeEx.
 * ImportOrderBatch records relations locally, may replace those results with the broker's own,
 * prints the orders that succeeded and reloads the form.
 */
namespace SubSync2
{
    using Broker;
    using Broker.BrokerTypes;
    using SOLVONIX;
    using SOLVONIX.Helpers;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Dynamic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Forms;

    public partial class MainForm : Form
    {
        private void ProcessOrderList()
        {
            EventLog.Write($"Pobieranie anulowanych zamówień ze źródła, które nie zostały jeszcze zaimportowane (limit: {LimitAnulowaniaZamowien})...", EventLog.EventType.Information);

            var activity = AddActivity(Properties.Resources.IconProcessing, $"Pobieranie anulowanych zamówień ze źródła, które nie zostały jeszcze zaimportowane (limit: {LimitAnulowaniaZamowien})...");
            IdNamePair[] selectedTransportersIds = Settings.GetObject<IdNamePair[]>(nameof(selectedTransportersIds));

            try
            {
                // An empty selection is thrown so that it ends in the outer catch, which flags the
                // activity as an error and makes no broker call; a null setting makes LINQ Any
                // throw ArgumentNullException, with the same result.
                if (!selectedTransportersIds.Any())
                {
                    throw new ArgumentNullException(nameof(selectedTransportersIds));
                }

                using (var broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                {
                    List<OrderImportFlag> ordersMarkedAsImported = new();
                    List<OrderStatusFlag> ordersMarkedAsferedToTransporter = new();
                    
                    using (var bazaDanych = new SqlSrv())
                    {
                        // The list is limited to the names of the selected transporters and capped
                        // at LimitAnulowaniaZamowien; the first argument is passed as null.
                        GetOrderListCommandResult getOrderListResult = broker.GetOrderListCommand(null,
                            new List<string>(selectedTransportersIds.Select(x => x.name)), LimitAnulowaniaZamowien);

                        if (getOrderListResult.Orders.Any())
                        {
                            // Only orders that have a matching relation in the database go on to
                            // be processed.
                            var orderNotImportedRelations = OrderRelation.GetByOrderListItems(bazaDanych, getOrderListResult.Orders);

                            if (orderNotImportedRelations.Any())
                            {
                                // Every local_id is locked before the loop starts, and the lock
                                // lasts until this using block ends.
                                using (var update_lock =
                                    new ObjectLock(orderNotImportedRelations.Select(x => x.local_id), ObjectLock.ObjectType.Document, Sfera.GetDbSchema()))
                                {
                                    foreach (var orderNotImportedRelation in orderNotImportedRelations)
                                    {
                                        // CheckLock sits outside the per-order try, so anything it
                                        // throws ends the whole run in the outer catch, and none
                                        // of the flags collected so far are sent.
                                        update_lock.CheckLock(orderNotImportedRelation.local_id,
                                            ObjectLock.ObjectType.Document);

                                        try
                                        {
                                            EventLog.Write($"importuję zamówienie {orderNotImportedRelation}", EventLog.EventType.Information);

                                            // Load flags are fetched again for each order, inside
                                            // the try, so a failure here only puts a warning on
                                            // this order.
                                            List<Helpers.SubboxHelper.LoadFlags> loadFlags = DownloadOrderLoadFlagsForSelectedTransporters();
                                            // Validation goes through InvokeEx; the order is
                                            // reported as ignored only if this returns without
                                            // throwing.
                                            this.InvokeEx(() =>
                                            {
                                                new Helpers.SubboxHelper().ValidateOrderFlags(orderNotImportedRelation, loadFlags);
                                            });

                                            activity.Details.Append($"zamówienie {orderNotImportedRelation} zostało pobrane ze źródła i nie może być na dokumencie SubBox, dlatego ignorujemy zamówienie i oznaczamy je jako zaimportowane.", true);
                                        }
                                        catch (Exception exception)
                                        {
                                            EventLog.Write(exception);
                                            activity.HasWarning = true;
                                            activity.Details.Append($"Nie udało się pobrać zamówienia {orderNotImportedRelation} ze źródła SUBBOX -."
                                                + ExceptionHelpers.GetExceptionDetails(exception), true);
                                        }
                                        finally
                                        {
                                            // Every order that passed CheckLock is queued as
                                            // imported with clear_status set, whether validation
                                            // succeeded or threw.
                                            ordersMarkedAsImported.Add(new Broker.BrokerTypes.OrderImportFlag
                                            {
                                                order_id = orderNotImportedRelation.remote_id,
                                                sub_id = orderNotImportedRelation.sub_id,
                                                clear_status = true
                                            });

                                            // The setting is read again for each order. When it is
                                            // empty or missing, no status flag is queued;
                                            // otherwise its parsed id becomes the status.
                                            if (!string.IsNullOrEmpty(Settings.GetString("selectedSubStatusFlag")))
                                            {
                                                var selectedSubStatusFlag = IdNamePair.Parse(Settings.GetString("selectedSubStatusFlag"));
                                                ordersMarkedAsferedToTransporter.Add(new OrderStatusFlag
                                                {
                                                    order_id = orderNotImportedRelation.remote_id,
                                                    sub_id = orderNotImportedRelation.sub_id,
                                                    status = selectedSubStatusFlag.id
                                                });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This runs after the database connection has been disposed and sends flags
                    // only if at least one order was collected.
                    if (ordersMarkedAsImported.Any())
                    {
                        // Import flags are sent only when markOrderForTransporter is on, but
                        // status flags do not depend on that setting. Both lists are filled
                        // together, so a non-empty status list implies a non-empty import list.
                        if (Settings.GetBool("markOrderForTransporter"))
                        {
                            broker.SetOrdersAsImportedCommand(ordersMarkedAsImported);
                        }

                        if (ordersMarkedAsferedToTransporter.Any())
                        {
                            broker.SetOrderStatusCommand(ordersMarkedAsferedToTransporter);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                EventLog.Write(exception);
                activity.HasError = true;
                activity.Details.Append(ExceptionHelpers.GetExceptionDetails(exception), true);
            }

            // IsDone is set both after success and after a handled failure.
            activity.IsDone = true;
        }

        // startuje oddzielny wątek, który ładuje listę zamówień
        private void StartLoadOrders(object sender, EventArgs e)
        {
            // The form stays locked from here until OnLoadOrdersCompleted unlocks it.
            this.formLocker.LockForm();
            BackgroundWorker bg = new BackgroundWorker();
            bg.DoWork += this.OnLoadOrdersDoWork;
            bg.RunWorkerCompleted += this.OnLoadOrdersCompleted;
            // RunWorkerAsync returns at once, and LadujListeZamowien runs on a thread-pool thread.
            bg.RunWorkerAsync();
        }
        private void OnLoadOrdersCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted is also raised when DoWork threw, so the form is unlocked in both
            // cases.
            this.formLocker.UnlockForm();
        }

        private void OnLoadOrdersDoWork(object sender, DoWorkEventArgs e)
        {
            this.LadujListeZamowien();
        }

        // dostaje zamówienia do zatwierdzenia i startuje wątek
        private void ImportOrders(OrderListItem[] ordersToApprove)
        {
            this.formLocker.LockForm();
            BackgroundWorker bg = new BackgroundWorker();
            bg.DoWork += this.OnImportOrdersDoWork;
            bg.RunWorkerCompleted += this.OnImportOrdersCompleted;
            // The array travels as e.Argument and is read back in OnImportOrdersDoWork.
            bg.RunWorkerAsync(ordersToApprove);
        }
        // po skończeniu wątku do zatwierdzania, startuję wątek z odświeżaniem
        private void OnImportOrdersCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.formLocker.UnlockForm();
            // The refresh runs after the unlock, through InvokeEx. ImportOrderBatch has already
            // invoked IdentifyRemotelyCancelledOrdersForm_Load before this point.
            this.InvokeEx(this.IdentifyRemotelyCancelledOrdersForm_Changed);
        }

        private void OnImportOrdersDoWork(object sender, DoWorkEventArgs e)
        {
            // The argument must be an IEnumerable<OrderListItem>, as ImportOrders passes; any
            // other type gives null here.
            IEnumerable<OrderListItem> orders = e.Argument as IEnumerable<OrderListItem>;
            List<OrderImportFlag> localOrdersToApprove = new List<OrderImportFlag>();
            foreach (var order in orders)
            {
                // The text id is parsed as a number, so "1024" becomes 1024. A non-numeric id
                // throws FormatException before any order is imported, and the worker ends with
                // that error.
                localOrdersToApprove.Add(new OrderImportFlag { order_id = long.Parse(order.id), sub_id = order.sub_id });
            }

            int approveErrorCount = 0;

            this.ImportOrderBatch(localOrdersToApprove, ref approveErrorCount);
        }

        private void ImportOrderBatch(List<OrderImportFlag> ordersToApproveNoLocalRelation, ref int approveErrorCount)
        {
            var activity = AddActivity(Properties.Resources.IconProcessing, $"Uzupełnianie relacji zamówień o id [{ordersToApproveNoLocalRelation.Count}]...");
            EventLog.Write("Dodaję relacje dla zamowien: " + string.Join(",", ordersToApproveNoLocalRelation.Select(x => x.order_id)), EventLog.EventType.Information);
            try
            {
                using (var broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                {
                    var localOrdersResult = new CommandResult[] { };
                    var orderImportedResult = new CommandResult[] { };
                    var setImportedResult = new CommandResults();

                    // The relation is saved locally first. Each result is then built from
                    // Sfera.GetRelationCommandResult, one per flag and in input order.
                    Sfera.SetOrdersAsImported(ordersToApproveNoLocalRelation);
                    setImportedResult.Results = ordersToApproveNoLocalRelation.Select(Sfera.GetRelationCommandResult).ToList();
                    // When markers are stored on the order, or the platform is WooCommerce, the
                    // broker's results replace the local ones entirely.
                    if (broker.GetOrderMarkerStorage() == OrderMarkerStorage.Order || Program.StorePlatform == StorePlatform.WooCommerce)
                    {
                        setImportedResult = broker.SetOrdersAsImportedCommand(ordersToApproveNoLocalRelation);
                    }

                    // The extension is optional and receives the broker, the results and the flags
                    // in an ExpandoObject. The value Invoke returns is not assigned, so the split
                    // below reads setImportedResult as it stands after the call.
                    if (RtExtensions.MethodExists("SetOrdersInfoNum1"))
                    {
                        dynamic extensionArgs = new ExpandoObject();
                        extensionArgs.Broker = broker;
                        extensionArgs.CommandResults = setImportedResult;
                        extensionArgs.OrderImportFlags = ordersToApproveNoLocalRelation;
                        RtExtensions.Invoke<CommandResults>("SetOrdersInfoNum1", extensionArgs, setImportedResult);
                    }

                    // Results are split by Ok. For example, with 5 orders of which 2 fail, the log
                    // reads "[2]: msgA;msgB" and approveErrorCount grows by 2.
                    localOrdersResult = setImportedResult.Results.Where(x => x.Ok == false).ToArray();
                    orderImportedResult = setImportedResult.Results.Where(x => x.Ok == true).ToArray();

                    if (localOrdersResult.Count() > 0)
                    {
                        string output = $"Nie udało się dodać relacji dla zamówień [{localOrdersResult.Count()}]: "
                            + string.Join(";", setImportedResult.Results.Where(x => x.Ok == false).Select(x => x.message));
                        EventLog.Write(output, EventLog.EventType.Information);

                        activity.HasWarning = true;
                        activity.Details.Append(output, true);

                        approveErrorCount += localOrdersResult.Count();
                    }
                    
                    // Successful orders are printed on the form thread even when some others
                    // failed.
                    this.InvokeEx(() =>
                        this.PrintOuts(orderImportedResult));
                }
            }
            catch (Exception exception)
            {
                EventLog.Write(exception);

                // On an exception the whole batch size is added, on top of anything already
                // counted above.
                approveErrorCount += ordersToApproveNoLocalRelation.Count;

                activity.HasError = true;
                activity.Details.Append($"Nie udało się uzupełnić relacji zamówień -" +
                    $" proszę skontaktować się z Biurem Obsługi Klienta Sfery. {ExceptionHelpers.GetExceptionDetails(exception)}", true);
            }

            activity.IsDone = true;

            // finish
            this.InvokeEx(this.IdentifyRemotelyCancelledOrdersForm_Load);
        }
    }
}
