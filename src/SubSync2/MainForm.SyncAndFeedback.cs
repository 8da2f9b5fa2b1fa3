/*
 * The code picks the document type an order is imported as and can run the return-order import
 * before or after the order import. It sends SMS messages after import and runs the feedback sync
 * that reports results back to the shop. StartBackgroundSync locks the form and runs RunSync on a
 * BackgroundWorker, then unlocks the form when the worker completes. RunSync reads the settings
 * and calls each enabled feedback step in a fixed order. Every step adds to shared sent and failed
 * counters through ref parameters, and RunSync saves a UserConsoleData result with Running first
 * and the final state at the end.
 */
using App.Erp.Sync;
using App.Resources2;
using Broker.BrokerTypes;
using Microsoft.CSharp.RuntimeBinder;
using SOLVONIX;
using SOLVONIX.Helpers;
using SubSync2.BLL.Helpers;
using SubSync2.BLL.Model.Command;
using SubSync2.Forms;
using SubSync2.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SubSync2 {
    public partial class MainForm : Form {

        /// <summary>
        /// Rules run in sequence and a later rule overrides an earlier one. Example: an Invoice
        /// with no vat_id under the VAT-required setting becomes Receipt. If the order is foreign
        /// or in a currency and asking is off, it goes back to Invoice. A domestic Invoice of total
        /// 150 with import-as-receipt on and a limit of 200 becomes Auto, while a total of 250
        /// stays Invoice.
        /// </summary>
        static Broker.BrokerTypes.Order.DocType DetermineDocType(Broker.BrokerTypes.Order zam) {
            Broker.BrokerTypes.Order.DocType typFV = zam.DocumentType;
            if (SOLVONIX.Sfera.wykrywanieTypuDokumentu == SOLVONIX.Sfera.WykrywanieTypuDokumentu.Faktura) typFV = Broker.BrokerTypes.Order.DocType.Invoice;
            if (SOLVONIX.Sfera.wykrywanieTypuDokumentu == SOLVONIX.Sfera.WykrywanieTypuDokumentu.Paragon) typFV = Broker.BrokerTypes.Order.DocType.Receipt;

            if (SOLVONIX.Settings.GetBool(StringTable.RequireVatIdForInvoiceKey())) {
                // A null CustomerPayment makes vat_id null through the ?. operator, so it is
                // treated the same as a missing VAT id.
                if (typFV == Broker.BrokerTypes.Order.DocType.Invoice && string.IsNullOrWhiteSpace(zam.CustomerPayment?.vat_id)) {
                    typFV = Broker.BrokerTypes.Order.DocType.Receipt;
                    EventLog.WriteDelayed($"{LanguageHelper.GetString("Menu.ZamówienieNPFakturaNrZamówienia")}{zam.GetFormattedNumber()}{LanguageHelper.GetString("Menu.PrzekonwertowanoAdresUEdlaRachunku")}", EventLog.EventType.Information);
                }
            }

            // The shipping customer is preferred and the payment customer is the fallback. If both
            // are null, cust?.IsDomestic() is null, which is not equal to false, so only
            // IsCurrency decides.
            var cust = zam.CustomerShipping ?? zam.CustomerPayment;
            bool jestWalutaLubZagranica = cust?.IsDomestic() == false || zam.IsCurrency();
            if (jestWalutaLubZagranica && !SOLVONIX.Settings.GetBool(StringTable.AskOnForeignOrderImportKey())) typFV = Broker.BrokerTypes.Order.DocType.Invoice;

            if (typFV == Broker.BrokerTypes.Order.DocType.Receipt) {
                var fd = SOLVONIX.Settings.GetEnum<SOLVONIX.ConfigEnums.FakturaDetaliczna>(StringTable.RetailInvoiceKey(), SOLVONIX.ConfigEnums.FakturaDetaliczna.Nie, false);
                // Tak always upgrades a receipt to DetailedInvoice, while Warunkowo upgrades it
                // only when the order's want_invoice is set.
                if (fd == SOLVONIX.ConfigEnums.FakturaDetaliczna.Tak || (fd == SOLVONIX.ConfigEnums.FakturaDetaliczna.Warunkowo && zam.want_invoice)) typFV = Broker.BrokerTypes.Order.DocType.DetailedInvoice;
            }

            if (typFV == Broker.BrokerTypes.Order.DocType.Invoice && SOLVONIX.Settings.GetBool(StringTable.ImportSelectedAsReceiptKey()) && !jestWalutaLubZagranica) {
                decimal jakoParagon = SOLVONIX.Settings.GetDecimal(StringTable.ReceiptAmountLimitKey());
                // The comparison is inclusive, so a total exactly equal to the limit also becomes
                // Auto.
                if (zam.total <= jakoParagon) typFV = Broker.BrokerTypes.Order.DocType.Auto;
            }
            return typFV;
        }

        /// <summary>
        /// The returns run only when this call matches the configured sequence. After order import
        /// that is FirstOrderProcessing, and before it (poImporcieZamowien false) that is
        /// FirstReturnProcessing. Exceptions are logged and swallowed so the caller carries on.
        /// </summary>
        private void TryRunReturnScheduler(bool poImporcieZamowien, bool obraneZwroty, ConfigEnums.ReturnOrderSchedulerSequence? sekwencja) {
            try {
                if (obraneZwroty && sekwencja.HasValue) {
                    bool zamowieniaNajpierw = poImporcieZamowien && sekwencja.Value == ConfigEnums.ReturnOrderSchedulerSequence.FirstOrderProcessing;
                    if (zamowieniaNajpierw || (!poImporcieZamowien && sekwencja.Value == ConfigEnums.ReturnOrderSchedulerSequence.FirstReturnProcessing)) {
                        LoadOrderReturnsList();
                        ImportOrderReturns(false);
                    }
                }
            } catch (Exception ex) {
                EventLog.Write(ex, null);
            }
        }

        /// <summary>
        /// The sequence is read only when returns are enabled and no return context was passed.
        /// Otherwise it stays null, and TryRunReturnScheduler then does nothing. The stored integer
        /// is cast directly to the enum.
        /// </summary>
        private bool ResolveReturnSchedulerSequence(OrderReturnContext kontekstZwrotow, out ConfigEnums.ReturnOrderSchedulerSequence? sekwencja) {
            sekwencja = null;
            var obraneReturns = _isOrderReturnsEnabled && kontekstZwrotow == null;
            if (obraneReturns) sekwencja = (ConfigEnums.ReturnOrderSchedulerSequence)SOLVONIX.Settings.GetInt(StringTable.ReturnSchedulerSequenceKey());
            return obraneReturns;
        }

        /// <summary>
        /// One activity covers the whole batch and the template is loaded once for every flag.
        /// Failures raise the caller's failed counter through ref.
        /// </summary>
        private void SendImportSms(IEnumerable<OrderImportFlag> flagi, GetOrdersCommandResult wynikZamowien, ref int failed) {
            Binding_Activity aktywnosc = AddActivity(Resources.IconProcessing, string.Format(StringTable.ImportSmsActivityFormat(), flagi.Count()), false, StringTable.TextItem21());
            EventLog.Write(aktywnosc.Text, EventLog.EventType.Information);

            SmsApiMessageTemplateForm szablonForm = new SmsApiMessageTemplateForm(SmsMessageTemplate.PoZaimportowaniu);
            string szablon = szablonForm.GetMessageTemplate();

            foreach (OrderImportFlag flaga in flagi) {
                // Orders are matched on both id and sub_id. First throws when none matches, and
                // because this lookup is outside the try, such an exception leaves the method.
                Broker.BrokerTypes.Order zamowienie = wynikZamowien.Orders.Where(o => o.id == flaga.order_id && o.sub_id == flaga.sub_id).First();
                try {
                    // Orders whose after-import SMS status is already set are only noted in the
                    // details. They are neither resent nor counted as failed.
                    if (GetSferaConnection().PobierzStatusWiadomosciSMS(SmsMessageTemplate.PoZaimportowaniu, zamowienie.id, zamowienie.sub_id)) {
                        string juzWyslano = StringTable.SmsAlreadySentPrefix() + zamowienie.GetFormattedNumber() + StringTable.SmsAlreadySentSuffix();
                        aktywnosc.Details.Append(juzWyslano, true);
                        continue;
                    }
                    string telefon = zamowienie.CustomerPayment.phone;
                    string tresc = LorbeTor.StringExtensions.PodstawWartosciPola(szablon, zamowienie, false);
                    SmsApiHelper.SendMessage(telefon, tresc);
                    // The sent status is stored only after SendMessage returns without throwing,
                    // so a failed send stays unmarked and is not skipped by the check above on a
                    // later run.
                    GetSferaConnection().UstawStatusWiadomosciSMS(SmsMessageTemplate.PoZaimportowaniu, zamowienie.id, zamowienie.sub_id);
                } catch (Exception ex) {
                    failed++;
                    aktywnosc.HasWarning = true;
                    string opis = string.Format(StringTable.SmsSendErrorFormat(), zamowienie.GetFormattedNumber(), ExceptionHelpers.GetExceptionDetails(ex, false));
                    aktywnosc.Details.Append(opis, true);
                    EventLog.Write(opis, EventLog.EventType.Warning);
                }
            }
            aktywnosc.IsDone = true;
        }

        /// <summary>
        /// The form is locked before the worker starts. BackgroundWorker raises RunWorkerCompleted
        /// even when DoWork throws, so the unlock still happens.
        /// </summary>
        private void StartBackgroundSync() {
            formLocker.LockForm();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += RunSyncWork;
            worker.RunWorkerCompleted += UnlockFormOnCompleted;
            worker.RunWorkerAsync();
        }

        private void UnlockFormOnCompleted(object sender, RunWorkerCompletedEventArgs e) {
            formLocker.UnlockForm();
        }

        private void RunSyncWork(object sender, DoWorkEventArgs e) {
            RunSync();
        }

        /// <summary>
        /// Czyta ustawienia do przesyłania, wykonuje synchronizacje i na koncu wysyła odpowiedź do sklepu
        /// </summary>
        private void RunSync() {
            Binding_Activity aktywnosc = AddActivity(Resources.IconProcessing, "(FeedbackCall)", false, StringTable.TextItem21());

            EventLog.Write(aktywnosc.Text, EventLog.EventType.Information);

            // The Running state lets the user console show that feedback is in progress. The final
            // result saved at the end replaces it.
            UserConsoleData.SaveResult(new UserConsoleData.Result() {
                state = UserConsoleData.State.Running,
                function = UserConsoleData.Function.feedback
            }
            );

            bool obraneAktualizacjaStanuMagazynu = SOLVONIX.Settings.GetBool(StringTable.StockUpdateKey());
            bool obraneFakturyPDF = SOLVONIX.Settings.GetBool(StringTable.InvoicePdfKey());
            // SMS feedback needs both settings to be on.
            bool obraneWiadomosciSms = SOLVONIX.Settings.GetBool(StringTable.SmsFeedbackKey()) && SOLVONIX.Settings.GetBool(StringTable.SmsFeedbackEnabledKey());
            bool obraneDokumentyPDF = SOLVONIX.Settings.GetBool(StringTable.DocumentPdfKey());
            bool obraneMetodaWtyczki = SOLVONIX.RtExtensions.MethodExists(StringTable.PluginFeedbackMethod());
            bool obraneMetodaDynamiczna = SOLVONIX.RtExtensions.MethodExists(StringTable.DynamicFeedbackMethod());
            string prefiksMagazynu = SOLVONIX.Settings.GetPrefixValue(StringTable.StockPrefixKey());
            bool obraneZwroty = _isOrderReturnsEnabled && SOLVONIX.Settings.GetBool(StringTable.OrderReturnsFeedbackKey());
            // The plugin settings may override the PDF and stock flags, and the value read from
            // Settings is passed along as the last argument.
            obraneFakturyPDF = SOLVONIX.RtExtensions.Invoke<bool>(StringTable.InvoicePdfKey(), Program.pluginSettings, obraneFakturyPDF);
            obraneAktualizacjaStanuMagazynu = SOLVONIX.RtExtensions.Invoke<bool>(StringTable.StockUpdateKey(), Program.pluginSettings, obraneAktualizacjaStanuMagazynu);

            int sent = 0;
            int failed = 0;
            bool success = true;

            var result = new UserConsoleData.Result() {
                function = UserConsoleData.Function.feedback,
                config_name = ConfigName
            };
            try {
                // If no step is enabled, throwing sends the run to the catch block, so it ends as
                // Critical_Error with the message recorded.
                if (!obraneAktualizacjaStanuMagazynu && !obraneFakturyPDF && !obraneMetodaWtyczki && !obraneMetodaDynamiczna &&
                    !obraneWiadomosciSms && !obraneDokumentyPDF && !obraneZwroty) {
                    throw new Exception(LanguageHelper.GetString("FeedbackError "));
                }

                // All steps share one try, so an exception in any step skips every later step. The
                // counts gathered up to that point are still saved.
                if (obraneMetodaWtyczki) {
                    FeedbackUpdateSmsGatewayBallance(aktywnosc, ref sent, ref failed);
                }

                if (obraneAktualizacjaStanuMagazynu) {
                    FeedbackStockBalancesUpdate(aktywnosc, prefiksMagazynu, ref sent, ref failed);
                }

                //pliki
                if (obraneFakturyPDF | obraneDokumentyPDF) {
                    SyncPdfFeedback(aktywnosc, ref sent, ref failed);
                }

                if (obraneZwroty) {
                    SendOrderReturnPdfs(aktywnosc, ref sent, ref failed);
                }

                if (obraneWiadomosciSms) {
                    SyncSmsFeedback(aktywnosc, ref sent, ref failed);
                }

                if (obraneMetodaDynamiczna) {
                    ProcessDynamicFeedback(aktywnosc, ref sent, ref failed);
                }

            } catch (Exception ex) {
                EventLog.Write(ex, null);
                success = false;
                aktywnosc.HasError = true;
                string errorDetails = $"{StringTable.ErrorReportPrefix()}{ExceptionHelpers.GetExceptionDetails(ex, false)}{StringTable.ErrorReportSuffix()}";
                aktywnosc.Details.Append(errorDetails, true);
                result.descriptions.Add(errorDetails);
            }

            aktywnosc.IsDone = true;

            result.items_processed = sent;
            result.items_failed = failed;
            result.config_name = ConfigName;
            // An exception gives Critical_Error. Otherwise any failure gives Warning and none
            // gives Success. Example: sent 5 and failed 2 with no exception gives Warning.
            result.state = !success ? UserConsoleData.State.Critical_Error : (failed > 0 ? UserConsoleData.State.Warning : UserConsoleData.State.Success);
            UserConsoleData.SaveResult(result);

            // Completed is raised with null event args after every run, including failed ones.
            Completed?.Invoke(this, null);
        }

        private void SendOrderReturnPdfs(Binding_Activity activity, ref int processed, ref int failed) {
            Sfera sfera = GetSferaConnection();

            ServiceCommand orderReturnsCommand = Program.serviceCommand.SendOrderReturnPdfToShop(sfera);
            // Every result counts as processed, errors included. For example, 4 results with 1
            // error add 4 to processed and 1 to failed, unlike the PDF and SMS steps, which count
            // only error-free results as sent.
            failed = failed + orderReturnsCommand.Results.Where(x => x.HasError).Count();
            processed = processed + orderReturnsCommand.Results.Count;
            ActivityExtensions.AppendResults(activity, orderReturnsCommand);
        }

        private void ProcessDynamicFeedback(Binding_Activity aktywnosc, ref int sent, ref int failed) {
            // The Sfera connection is passed to the dynamic method as a member of an
            // ExpandoObject, under a name taken from StringTable.
            var parametry = new ExpandoObject();
            ((IDictionary<string, object>)parametry)[StringTable.DynamicSferaMember()] = GetSferaConnection();

            // The call site binds a static member call on RtExtensions, with CommandResults as the
            // type argument. The method name, the parameters and a fresh CommandResults are its
            // arguments, and the result is resolved only at runtime.
            var wywolanie = CallSite<Func<CallSite, Type, string, object, CommandResults, object>>.Create(
                Binder.InvokeMember(CSharpBinderFlags.None, StringTable.DynamicInvokeMethod(), new[] { typeof(CommandResults) }, typeof(MainForm), new[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.IsStaticType, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                }));
            object wynik = wywolanie.Target(wywolanie, typeof(RtExtensions), StringTable.DynamicFeedbackMethod(), parametry, new CommandResults());

            var dopisz = CallSite<Action<CallSite, Binding_Activity.Binding_ActivityDetails, object>>.Create(
                Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, StringTable.DynamicAppendMethod(), null, typeof(MainForm), new[] {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            // Each entry in the result's collection member has its description method invoked, and
            // that value is appended to the activity details through a dynamically bound Append.
            foreach (object wpis in (IEnumerable)GetDynamicMember(wynik, StringTable.DynamicResultsMember())) {
                dopisz.Target(dopisz, aktywnosc.Details, InvokeDynamicMember(wpis, StringTable.DynamicDescriptionMethod()));
            }

            // The whole dynamic call counts as a single item: a true warning result adds one to
            // failed, and anything else adds one to sent.
            if ((dynamic)InvokeDynamicMember(wynik, StringTable.DynamicWarningMethod())) {
                aktywnosc.HasWarning = true;
                failed = failed + 1;
            } else {
                sent = sent + 1;
            }
        }

        /// <summary>
        /// A new call site is built on every call to read a field or property by name. A missing
        /// member raises a RuntimeBinderException at runtime.
        /// </summary>
        private static object GetDynamicMember(object target, string name) {
            var site = CallSite<Func<CallSite, object, object>>.Create(
                Binder.GetMember(CSharpBinderFlags.None, name, typeof(MainForm), new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            return site.Target(site, target);
        }

        /// <summary>
        /// This works like GetDynamicMember but invokes a parameterless method by name and returns
        /// its result as object.
        /// </summary>
        private static object InvokeDynamicMember(object target, string name) {
            var site = CallSite<Func<CallSite, object, object>>.Create(
                Binder.InvokeMember(CSharpBinderFlags.None, name, null, typeof(MainForm), new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            return site.Target(site, target);
        }

        private void SyncSmsFeedback(Binding_Activity binding_Activity, ref int sent, ref int failed) {
            // The count is checked first so that the ids are fetched and messages sent only when
            // there is work to do.
            int dodatowychDokumentow = FeedbackHandler.GetSmsCount();

            if (dodatowychDokumentow > 0) {

                IEnumerable<OrderRelation> invoiceIds = FeedbackHandler.GetOrderSmsIds();
                binding_Activity.Details.Append($"{LanguageHelper.GetString("FeedbackInitializationOrderSms")}{string.Join(", ", invoiceIds.Select(x => x.id))}", true);

                CommandResults commandResults = LocalSendMessages(invoiceIds);
                // A result counts as sent when it has no error and as failed when it has a
                // warning, so the two can overlap. Example: one clean result and one warning-only
                // result give sent +2 and failed +1. An error without a warning counts in neither.
                sent = sent + commandResults.Results.Where(x => x.HasError == false).Count();
                IEnumerable<CommandResult> nieprzetworzone = commandResults.Results.Where(x => x.HasWarning == true);
                failed = failed + nieprzetworzone.Count();

            } else {
                binding_Activity.Details.Append($"{LanguageHelper.GetString("FeedbackNoOrderSmsIdsFound")}", true);
            }
        }

        private void SyncPdfFeedback(Binding_Activity binding_Activity, ref int sent, ref int failed) {

            FeedbackHandler.TrybPrzesylaniaPDF konf = FeedbackHandler.PobierzTrybPrzesylaniaPDF();
            int zamowieniaPDF = FeedbackHandler.GetPdfUpdatesCount(konf);

            // The user-scope environment variable is written before the zero check, so a count of
            // 0 is stored as well, but only when the plugin's limit is above 0.
            if (Program.pluginSettings.AktualizacjaZwrotnaLimit > 0) {
                Environment.SetEnvironmentVariable(StringTable.PdfOrdersVariable(), zamowieniaPDF.ToString(), EnvironmentVariableTarget.User);
            }

            // A count of zero or less ends this step after only a note in the details.
            if (zamowieniaPDF <= 0) {
                binding_Activity.Details.Append($"Nie określono zamówień PDF.", true);
                return;
            }

            List<FeedbackHandler.OrderInvoice> orderInvoiceIds = FeedbackHandler.GetOrderInvoicesIds(konf, null);

            // Select(x => x) has no effect on the values, so each OrderInvoice is joined through
            // its ToString.
            string es = LanguageHelper.GetString("FeedbackExportInitialization  ") + String.Join(", ", orderInvoiceIds.Select(x => x));

            EventLog.Write(es, EventLog.EventType.Information);

            binding_Activity.Details.Append(es, true);

            // The same transfer mode used for counting and for fetching the ids is passed on to
            // sending. The sent and failed counts follow the same overlapping rule as the SMS
            // step.
            CommandResults commandResults = SendInvoices(orderInvoiceIds, konf, null);
            sent = sent + commandResults.Results.Where(x => x.HasError == false).Count();
            failed = failed + commandResults.Results.Where(x => x.HasWarning == true).Count();
        }
    }
}
