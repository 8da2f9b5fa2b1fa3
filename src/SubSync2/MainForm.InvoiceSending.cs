/*
 * Generates invoice PDFs for a batch of orders and delivers them to the store platform, by email,
 * or both, as the mode flags select. SendInvoices locks all the orders' documents and builds each
 * PDF through InvokeEx, collecting the successfully built pairs of relation and invoice. The
 * relation status then decides the route: UPLOAD orders go to the shop in pages through a broker,
 * and UPLOAD_AND_DELETE_AFTER_DAYS orders are looked up remotely and emailed with the PDF
 * attached. Progress, warnings and errors go to a Binding_Activity and the event log. Every
 * generated file is deleted at the end, whatever the outcome.
 */
using Broker;
using Broker.BrokerTypes;
using NexoDllImport;
using Newtonsoft.Json;
using SOLVONIX;
using LorbeTor;
using SubSync2.BLL;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using static SOLVONIX.EventLog;
using EventLog = SOLVONIX.EventLog;

namespace SubSync2
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// The mode is tested with HasFlag below, so Sklep and Email can both be set and both
        /// delivery stages will then run for the same batch.
        /// </summary>
        private CommandResults SendInvoices(List<FeedbackHandler.OrderInvoice> orderInvoices, FeedbackHandler.TrybPrzesylaniaPDF TrybPrzesylaniaPDF, Binding_Activity activity = null)
        {
            // Returns null rather than an empty CommandResults when the mode is Żaden or there are
            // no invoices, so callers must handle a null result.
            if (TrybPrzesylaniaPDF == FeedbackHandler.TrybPrzesylaniaPDF.Żaden || !orderInvoices.Any()) { return null; }
            var result = new CommandResults();
            // Shared by the generation loop, both delivery stages and the cleanup in finally.
            // Item1 is the original item's relation, which carries the status used for routing.
            // Item2 is the invoice returned by PDF generation, which carries filePath and the
            // order identifiers.
            List<Tuple<OrderRelation, OrderInvoice>> UploadedOrders = new List<Tuple<OrderRelation, OrderInvoice>>();
            // A caller can pass its own activity to get progress on an existing entry. Otherwise a
            // new one is created with the batch size in its text.
            if (activity == null)
            {
                activity = AddActivity(Properties.Resources.IconProcessing, $"Przygotowuję faktury dla {orderInvoices.Count} dokumentów.");
            }
            EventLog.Write(activity.Text);
            try
            {
                // The lock covers every ds_id in the batch and is released when the using block
                // ends, after both delivery stages. Cleanup in finally therefore runs after the
                // lock is gone.
                using (var objectLock = new ObjectLock(orderInvoices.Select(x => x.ds_id), ObjectLock.ObjectType.Document, Sfera.GetDbSchema()))
                {
                    // One-based counter for the progress text, so the last item shows e.g. "5 /
                    // 5".
                    int i = 0;
                    foreach (var item in orderInvoices)
                    {
                        i++;
                        activity.Text = $"Przygotowuję faktury dla {i} / {orderInvoices.Count} dokumentów.";
                        try
                        {
                            // CheckLock sits inside the per-item try. Anything it throws only
                            // turns this item into a warning and the loop continues with the next
                            // order.
                            objectLock.CheckLock(item.ds_id);
                            // The pair is recorded only when CreatePdfWithMacroFromSzablonWydruku
                            // returns true. A false return adds nothing and logs nothing, so that
                            // order just drops out of both delivery stages.
                            Action action = () =>
                            {
                                OrderInvoice uploadedOrder = null;
                                if (WindowsFileHelpers.CreatePdfWithMacroFromSzablonWydruku(item, ref uploadedOrder))
                                {
                                    UploadedOrders.Add(new Tuple<OrderRelation, OrderInvoice>(item.relation, uploadedOrder));
                                }
                            };
                            try
                            {
                                this.InvokeEx(action);
                            }
                            catch (Exception ex)
                            {
                                // The COM error is taken either from the exception itself or from
                                // its direct InnerException. Deeper nesting is not inspected and
                                // falls through as unhandled.
                                bool isHandled = false;
                                COMException comException = null;
                                if (ex is COMException)
                                {
                                    comException = (COMException)ex;
                                }
                                else if (ex.InnerException is COMException)
                                {
                                    comException = (COMException)ex.InnerException;
                                }
                                if (comException != null)
                                {
                                    const int RPC_SERVER_UNAVAILABLE_UNMANAGED = unchecked((int)0x800706ba);
                                    const int RPC_SERVER_UNAVAILABLE_MANAGED = unchecked((int)0x800706be);
                                    // For these two HResults the item is logged as a server
                                    // warning and the login data is reloaded via InvokeEx. It is
                                    // then treated as handled, so no exception reaches the outer
                                    // catch. The order is not retried here and gets no PDF in this
                                    // run.
                                    if (comException.HResult == RPC_SERVER_UNAVAILABLE_UNMANAGED || comException.HResult == RPC_SERVER_UNAVAILABLE_MANAGED)
                                    {
                                        EventLog.Write("Napotkano problem z serwerem:\r\n" + ex.GetExceptionDetails() + $"\r\nNastępna próba do 10 sekund.", System.Diagnostics.EventLogEntryType.Warning);
                                        this.InvokeEx(Settings.ReloadServerDbLoginData);
                                        isHandled = true;
                                    }
                                }
                                if (!isHandled)
                                {
                                    // Any other failure is rewrapped with the original as inner
                                    // exception. It is rethrown into the per-item catch, which
                                    // records it as a warning for this order only.
                                    throw new Exception("Błąd podczas wystawiania na serwerze dokumentu: " + ex.Message, ex);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The sales number part is appended only when sub_id is non-empty,
                            // e.g. ds_id 7, remote_id 12 and no sub_id gives "...ds_id: 7,
                            // remote_id: 12." followed by the details.
                            string message = $"Błąd przy generowaniu faktury dla pzamówienia ds_id: {item.ds_id}, remote_id: {item.remote_id}" + 
                                (!string.IsNullOrEmpty(item.sub_id) ? ", numer sprzedażowy: " + item.sub_id : StringExtensions.Empty )+ "." + 
                                ex.GetExceptionDetails();
                            EventLog.Write(ex);
                            activity.HasWarning = true;
                            activity.Details.Append(message);
                        }
                    }
                    var localOrderFileCodes = orderInvoices.Where(x => x.relation.status.Equals(OrderStatus.UPLOAD.ToCodeString())).Select(x => x.ds_id).Distinct();
                    // These are deferred queries over UploadedOrders, re-evaluated on every Count,
                    // Skip or foreach. Orders with any other status match neither and are not
                    // delivered, though their files are still deleted.
                    var uploadedOrders = UploadedOrders.Where(x => x.Item1.status.Equals(OrderStatus.UPLOAD.ToCodeString()));
                    var remoteOrderFileCodes = orderInvoices.Where(x => x.relation.status.Equals(OrderStatus.UPLOAD_AND_DELETE_AFTER_DAYS.ToCodeString())).Select(x => x.remote_id).Distinct();
                    var remoteUploadedOrders = UploadedOrders.Where(x => x.Item1.status.Equals(OrderStatus.UPLOAD_AND_DELETE_AFTER_DAYS.ToCodeString()));

                    // The count covers all generated PDFs regardless of status. A batch whose
                    // orders all have another status still enters this block and runs zero pages
                    // in each stage.
                    if (UploadedOrders.Count > 0)
                    {
                        activity.Text = $"Przygotowano {UploadedOrders.Count} faktur {TrybPrzesylaniaPDF}.";
                        EventLog.Write(activity.Text);
                        if (TrybPrzesylaniaPDF.HasFlag(FeedbackHandler.TrybPrzesylaniaPDF.Sklep))
                        {
                            // Settings below 1, including 0 from an unset value, fall back to 5.
                            // With pageSize 5, page j = 2 takes Skip(10).Take(5), i.e. the 11th to
                            // 15th uploaded orders.
                            int pageSize = Settings.GetInt("UploadInvoicesToShopPageSize");
                            if (pageSize < 1)
                                pageSize = 5;

                            int pagesCount = Helper.GetPagesCount(uploadedOrders.Count(), pageSize);
                            CommandResults errors = new CommandResults();
                            CommandResults Successful = new CommandResults();
                            for (int j = 0; j < pagesCount; j++)
                            {
                                // documentsToUpload stays a lazy query. The catch below enumerates
                                // it again to build its error entries.
                                var documentsToUpload = uploadedOrders.Skip(j * pageSize).Take(pageSize).Select(x => x.Item2);
                                try
                                {
                                    // A fresh broker is created and disposed for each page. A
                                    // failure for one page does not stop later pages.
                                    using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                                    {
                                        CommandResults uploadInvoicesResult = null;
                                        // When the runtime extension
                                        // UploadInvoicesSingleFileCommand exists, it replaces the
                                        // broker call. It receives the broker and the page's
                                        // documents as fields of an ExpandoObject.
                                        if (RtExtensions.MethodExists("UploadInvoicesSingleFileCommand"))
                                        {
                                            dynamic a = new System.Dynamic.ExpandoObject();
                                            a.broker = broker;
                                            a.orders = documentsToUpload;
                                            uploadInvoicesResult = RtExtensions.Invoke<CommandResults>("UploadInvoicesSingleFileCommand", a, null);
                                        }
                                        else
                                        {
                                            uploadInvoicesResult = broker.UploadInvoicesCommand(documentsToUpload.ToList());
                                        }
                                        // Only results from successful calls are appended to
                                        // result. Failures caught below go to errors but not to
                                        // result.
                                        result.Append(uploadInvoicesResult);

                                        // errors and Successful accumulate over all pages. After
                                        // one failing page the warning check stays true for later
                                        // pages, and its count is cumulative while the listed
                                        // messages are only the current page's.
                                        errors.Results.AddRange(uploadInvoicesResult.Results.Where(x => !x.success));
                                        var succResults = uploadInvoicesResult.Results.Where(x => x.success);
                                        Successful.Results.AddRange(succResults);

                                        if (errors.Results.Count() > 0)
                                        {
                                            activity.HasWarning = true;
                                            string message = $"Nie przetworzono {errors.Results.Count()} zamówień. {string.Join(", ", uploadInvoicesResult.Results.Where(x => !x.success).Select(x => x.message))}";
                                            activity.Details.Append(message);
                                            EventLog.Write(message, EventType.Warning);
                                        }

                                        if (Successful.Results.Count() > 0)
                                        {
                                            // Only this page's successful ids are marked as
                                            // uploaded. Earlier pages were already marked in their
                                            // own iteration.
                                            FeedbackHandler.SetDocumentsAsUploaded(succResults.Select(x => x.id));
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // If the call itself throws, every document in the page gets a
                                    // failed entry keyed by order_id with the exception details.
                                    // The whole page is reported as not processed.
                                    var errorArray = documentsToUpload.Select(x => new CommandResult() { success = false, message = ex.GetExceptionDetails(), id = x.order_id });
                                    errors.Results.AddRange(errorArray);
                                    activity.HasWarning = true;
                                    string warning = $"Nie przetworzono {errors.Results.Count()} zamówień. {string.Join(", ", errorArray.Select(x => x.message))}";
                                    activity.Details.Append(warning);
                                    EventLog.Write(ex, $"Błąd podczas wysyłania faktur do platformy e-commerce: " + string.Join(", ", documentsToUpload.Select(x => x.GetOrderId())));
                                }
                            }
                        }

                        if (TrybPrzesylaniaPDF.HasFlag(FeedbackHandler.TrybPrzesylaniaPDF.Email))
                        {
                            List<Order> Orders = new List<Order>();
                            // result is replaced here. When both flags are set, the returned
                            // object carries only the email outcomes and not the shop upload
                            // results.
                            result = new CommandResults();
                            using (BrokerProxy broker = BrokerProxy.BrokerProxyFactory(Program.StorePlatform))
                            {
                                // Only WooCommerce passes a status filter from OnlineOrderStatus.
                                // Other platforms get null.
                                string online_order_status = null;
                                if (Program.StorePlatform == StorePlatform.WooCommerce)
                                {
                                    online_order_status = Settings.GetString("OnlineOrderStatus");
                                }
                                
                                // Remote lookups use a fixed page size of 10, independent of the
                                // shop upload setting.
                                int PageSize = 10;
                                int PagesCount = Helper.GetPagesCount(remoteUploadedOrders.Count(), PageSize);
                                for (int j = 0; j < PagesCount; j++)
                                {
                                    try
                                    {
                                        var documentQuery = remoteUploadedOrders.Skip(j * PageSize).Take(PageSize).Select(x => x.Item2);
                                        var orderSubIds = documentQuery.Where(x => !string.IsNullOrEmpty(x.sub_id)).Select(x => x.sub_id).ToList();
                                        var orderIds = documentQuery.Select(x => x.order_id).ToList();
                                        bool isDone = false;
                                        // Lookup by sub_id is used only when every order in the
                                        // page has one. A page with any missing sub_id, or a
                                        // broker throwing NotImplementedException, falls back to
                                        // lookup by order_id.
                                        if (orderSubIds.Any() && orderSubIds.Count == orderIds.Count)
                                        {
                                            try { Orders.AddRange(broker.GetOrdersBySubIdsCommand(orderSubIds, online_order_status)?.Orders ?? new List<Order>()); isDone = true; }
                                            catch (NotImplementedException) { /* gdy metoda nie zaimplementowana, to przejdź do trybu oryginalnego.*/ }
                                        }
                                        if (!isDone)
                                        {
                                            Orders.AddRange(broker.GetOrdersCommand(orderIds, online_order_status)?.Orders ?? new List<Order>());
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed page is only logged. Its orders are then
                                        // missing from Orders and each fails individually below
                                        // with the "not found" message.
                                        EventLog.Write(ex);
                                    }
                                }
                            }
                            foreach (var item in remoteUploadedOrders)
                            {
                                // Each order starts as a success and is turned into a failure by
                                // the catch. finally adds the result in both cases, so there is
                                // exactly one entry per emailed order.
                                CommandResult r = new CommandResult()
                                {
                                    id = item.Item2.order_id,
                                    success = true
                                };
                                try
                                {
                                    // Matching tries order id first, then sub_id when present. If
                                    // several orders match, FirstOrDefault picks the first one
                                    // fetched.
                                    Order order = Orders.Where(x => x.id == item.Item2.order_id).FirstOrDefault();

                                    if (order == null && !string.IsNullOrEmpty(item.Item2.sub_id))
                                    {
                                        order = Orders.Where(x => x.sub_id == item.Item2.sub_id).FirstOrDefault();
                                    }

                                    if (order == null)
                                    {
                                        throw new Exception($"Nie odnaleziono zamówienia na serwerze. Identyfikator: {item.Item2.GetOrderId()}");
                                    }
                                    string email = order.CustomerPayment.email;
                                    if (string.IsNullOrWhiteSpace(email))
                                    {
                                        throw new Exception($"Brak adresu e-mail w zamówieniu " + item.Item2.GetOrderId() + ", lokalnie w mgOrders nr: " + item.Item1.local_id);
                                    }

                                    // The SendToWCConfirm setting becomes the subject template
                                    // (temat) and SendToWCDecline the body template
                                    // (wiadomoscKoncowa), both filled from the order and the
                                    // invoice numbers.
                                    string sendToWCConfirm = Settings.GetString("SendToWCConfirm");
                                    string sendToWCDecline = Settings.GetString("SendToWCDecline");
                                    if (RtExtensions.MethodExists("ReloadEmailSettings"))
                                    {
                                        dynamic a = new System.Dynamic.ExpandoObject();
                                        a.ds_id = item.Item1.local_id;
                                        a.order = order;
                                        a.SendToWCConfirm = sendToWCConfirm;
                                        a.SendToWCDecline = sendToWCDecline;

                                        string[] result0 = new string[] { sendToWCConfirm, sendToWCDecline };
                                        // The extension's answer is used only if it returns
                                        // exactly two non-blank strings. Otherwise both configured
                                        // templates stay, so a single blank entry discards the
                                        // whole override.
                                        result0 = RtExtensions.Invoke<string[]>("ReloadEmailSettings", a, result0);
                                        if (result0 != null && result0.Count() == 2)
                                        {
                                            if (!string.IsNullOrWhiteSpace(result0[0]) && !string.IsNullOrWhiteSpace(result0[1]))
                                            {
                                                sendToWCConfirm = result0[0];
                                                sendToWCDecline = result0[1];
                                            }
                                        }
                                    }

                                    // Extra placeholder source next to the order. Null DS and WZ
                                    // numbers become empty strings, while ksef_id is passed as it
                                    // is.
                                    var fakturaVat = new
                                    {
                                        e_Numer = item.Item1.ksef_id,
                                        DS_Numer = item.Item1.DS_Numer ?? StringExtensions.Empty,
                                        WZ_Numer = item.Item1.WZ_Numer ?? StringExtensions.Empty,
                                    };
                                    var wiadomoscKoncowa = StringExtensions.PodstawWartosciPola(sendToWCDecline, order, fakturaVat);
                                    var temat = StringExtensions.PodstawWartosciPola(sendToWCConfirm, order, fakturaVat);
                                    // When email sending is switched off, every order fails with
                                    // this ArgumentException. The check comes after template
                                    // filling, so template errors are reported first.
                                    if (!Settings.GetBool("SendToWCOn"))
                                    {
                                        throw new ArgumentException("Opcja przesyłania plików email nieaktywna. Wymagane do realizacji zadania.");
                                    }
                                    else
                                    {
                                        // With ForceRecipient set, the customer's address is
                                        // replaced by the configured one, not copied to it. The
                                        // customer then receives nothing from this call.
                                        if (Settings.GetBool("ForceRecipient"))
                                        {
                                            email = Settings.GetString("ForceRecipientEmail");
                                            EventLog.Write($"Przesyłanie dodatkowej kopii wiadomości email na adres: {email}.", EventType.Information);
                                        }
                                    }

                                    List<string> recipients = new List<string>();
                                    recipients.Add(email);
                                    // Additional recipients are split on commas and semicolons and
                                    // trimmed. E.g. "x; y," yields "x" and "y" alongside the main
                                    // address.
                                    recipients.AddRange(Settings.GetString("EmailAdditionalRecipients").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()));

                                    // przesyłanie maili
                                    EmailClient.SendMessage(recipients, temat, wiadomoscKoncowa, new[] { item.Item2.filePath });
                                    // The order is marked as uploaded only after SendMessage
                                    // returns. If sending throws, the flag stays unset and the
                                    // order appears in result as failed.
                                    FeedbackHandler.SetDocumentAsUploaded(item.Item2.order_id);
                                }
                                catch (Exception ex)
                                {
                                    EventLog.Write(ex);
                                    r.success = false;
                                    r.message = ex.GetExceptionDetails();
                                }
                                finally
                                {
                                    result.Results.Add(r);
                                }
                            }
                            // The summary counts only email failures, because result was reset at
                            // the start of this stage.
                            var customerErrors = result.Results.Where(x => !x.success);
                            if (customerErrors.Count() > 0)
                            {
                                activity.HasWarning = true;
                                string message = $"Nie przetworzono {customerErrors.Count()} zamówień. {string.Join(", ", result.Results.Where(x => !x.success).Select(x => x.message))}";
                                activity.Details.Append(message);
                                EventLog.Write(message, EventType.Warning);
                            }
                        }
                    }
                    else
                    {
                        // Reached when no PDF was generated at all, e.g. every order failed or
                        // returned false in the loop above.
                        activity.Text = "Brak fakur zakupu dla zamówień.";
                        EventLog.Write(activity.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-item and per-page handlers, such as creating
                // the lock or exceptions escaping the email loop. These set HasError rather than
                // HasWarning.
                EventLog.Write(ex);
                activity.HasError = true;
                activity.Details.Append($"Wystąpił wyjątek w czasie sprawdzania i tworzenia dokumentów zakupu w programie Subiekt GT. {ex.GetExceptionDetails()}");
            }
            finally
            {
                // sprzątanie wygenerowanych plików.
                foreach (var item in UploadedOrders)
                {
                    try
                    {
                        // Every generated PDF is removed, whether delivery succeeded, failed or
                        // was never attempted. A delete failure is logged as a warning and does
                        // not stop the remaining deletions.
                        File.Delete(item.Item2.filePath);
                    }
                    catch (Exception ex)
                    {
                        EventLog.Write($"Problem z usunięciem pliku: {item.Item2.filePath}, wyjątek: {ex.Message}", EventLogEntryType.Warning);
                    }
                }
            }
            // IsDone is set after cleanup on every path that reaches here. result may be empty or
            // hold only the email results, depending on the flags.
            activity.IsDone = true;
            return result;
        }
    }
}
