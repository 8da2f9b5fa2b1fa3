/*
 * Chooses which sales document a synced order becomes, creates that document through the InsERT
 * document manager, prints return correction documents to temporary PDF files, and brings the
 * database schema up to date. ResolveRealizationDocType maps the order's receipt type and settings
 * to a document kind, and a runtime extension can replace that kind. CreateDocumentByKind then
 * turns the kind into a new document from the manager passed in. The return PDF methods find the
 * correction document id with SQL, load that document and print it on the UI thread. EnsureSchema,
 * the window search and the row readers are static or stand-alone helpers.
 */
using App.Erp.Sync;
using App.Resources2;
using Broker.BrokerTypes;
using InsERT;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Dynamic;
using System.IO;
using System.Linq;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        /// <summary>
        /// Column key used by both return PDF methods to read the document id from each row that
        /// the correction-document query returns.
        /// </summary>
        private readonly string sfDocumentIdWartosc = "sf_dokument_id";

        private static readonly string DefaultMarker = StringTable.DefaultMarkerValue();

        /// <summary>
        /// Non-fiscal and plain receipts give Paragon, RECEIPT_NIP gives ParagonZNIP, and every
        /// other type gives FSZal or FS depending on a setting. When the extension method exists,
        /// its result is returned instead.
        /// </summary>
        private RodzajDokumentuRealizacyjnego ResolveRealizationDocType(long id,
            Lazy<Order> order, Order.DocType paragonType)
        {
            RodzajDokumentuRealizacyjnego documentKind;

            switch (paragonType)
            {
                case Order.DocType.NONFISCAL:
                case Order.DocType.Receipt:
                    documentKind = RodzajDokumentuRealizacyjnego.Paragon;
                    break;
                case Order.DocType.RECEIPT_NIP:
                    documentKind = RodzajDokumentuRealizacyjnego.ParagonZNIP;
                    break;
                default:
                    if (Settings.GetBool(StringTable.UseFSZalSetting()))
                    {
                        documentKind = RodzajDokumentuRealizacyjnego.FSZal;
                    }
                    else
                    {
                        documentKind = RodzajDokumentuRealizacyjnego.FS;
                    }
                    break;
            }

            // The extension gets the id, the SQL connection, the order still wrapped in Lazy (so
            // it is not loaded unless the extension reads it) and the kind chosen so far as an
            // int. The same int is also passed as Invoke's last argument.
            if (RtExtensions.MethodExists(StringTable.ResourceString6261()))
            {
                dynamic extensionArgs = new ExpandoObject();
                // Casting the ExpandoObject to IDictionary lets the argument members be added
                // under names taken from StringTable rather than fixed identifiers.
                var extensionFields = (IDictionary<string, object>)extensionArgs;
                extensionFields[StringTable.ExtensionIdArg()] = id;
                extensionFields[StringTable.ExtensionSqlSrvArg()] = sqlSrv;
                extensionFields[StringTable.ExtensionOrderArg()] = order;
                extensionFields[StringTable.ExtensionDocumentKindArg()] = (int)documentKind;
                // The int is cast back to the enum without a range check. A value with no matching
                // case reaches the throwing default branch if it is later passed to
                // CreateDocumentByKind.
                documentKind = (RodzajDokumentuRealizacyjnego)RtExtensions.Invoke<int>(StringTable.ResourceString6261(), extensionArgs, (int)documentKind);
            }

            return documentKind;
        }

        /// <summary>
        /// isForRelease is set to true for RW; the Paragon branch passes on the flag that
        /// CreateSalesDocumentPa returns.
        /// </summary>
        private SuDokument CreateDocumentByKind(RodzajDokumentuRealizacyjnego rodzaj,
            SuDokumentyManager sdm, out Boolean isForRelease)
        {
            // Set first because an out parameter must be assigned on every path, including the
            // throwing default branch.
            isForRelease = false;
            switch (rodzaj)
            {
                case RodzajDokumentuRealizacyjnego.ParagonZNIP:
                    // No buyer identifier is passed here. CreateParagonForBuyer receives null, and
                    // null?.Trim() leaves NrIdentNabywcy null.
                    return CreateParagonForBuyer(null, sdm);
                case RodzajDokumentuRealizacyjnego.Paragon:
                    return CreateSalesDocumentPa(sdm, out isForRelease);
                case RodzajDokumentuRealizacyjnego.FSZal:
                    return sdm.DodajFSzal();
                case RodzajDokumentuRealizacyjnego.FS:
                    return sdm.DodajFS();
                case RodzajDokumentuRealizacyjnego.FSzc:
                    return sdm.DodajFSzc();
                case RodzajDokumentuRealizacyjnego.FSzk:
                    return sdm.DodajFSzk();
                case RodzajDokumentuRealizacyjnego.WZ:
                    // A setting decides between the WZv and WZ variants of the same kind.
                    if (Settings.GetBool(StringTable.CreateWZvSetting()))
                    {
                        return sdm.DodajWZv();
                    }
                    else
                    {
                        return sdm.DodajWZ();
                    }
                case RodzajDokumentuRealizacyjnego.RW:
                    isForRelease = true;
                    return sdm.DodajRW();
                default:
                    throw new Exception(StringTable.UnsupportedDocumentKindMessage() + rodzaj.ToString(StringTable.DocumentKindFormat()));
            }
        }

        /// <summary>
        /// Formats the TextKeys.KeyFour query with the schema name and the store filter, and
        /// returns how many rows come back, not any value in them.
        /// </summary>
        internal static int CountMatchingRecords(SqlSrv sqlSrv)
        {
            return sqlSrv.Query(String.Format(TextKeys.KeyFour, StringTable.DbSchemaName(), StoreIdSqlEqualParamValue)).Count;
        }

        /// <summary>
        /// Returns one entry per distinct return id, mapping the id to its temporary PDF path, or
        /// to null when generation for that id threw. With ids [A, B, A], TryAdd keeps A's first
        /// entry and the second result for A is dropped.
        /// </summary>
        public override Dictionary<RemoteOrSubId, string> GenerujPdfZwrotow(RemoteOrSubId[] orderReturnIds)
        {
            SuDokumentyManager documentsManager = null;
            try
            {
                Dictionary<RemoteOrSubId, string> result = new Dictionary<RemoteOrSubId, string>();
                // The controller reference is read on the UI thread. That same reference is then
                // handed to every GeneratePdfForReturn call in the loop and released once at the
                // end.
                WinFormsUserInterfaceThreadInvokeEx.Invoke(() => {
                    documentsManager = kontroler;
                });
                foreach (RemoteOrSubId orderReturnId in orderReturnIds)
                {
                    String path = null;
                    try
                    {
                        path = GeneratePdfForReturn(orderReturnId, documentsManager);
                    }
                    catch (Exception ex)
                    {
                        // Each failure is logged and swallowed, so one bad id does not stop the
                        // remaining ids.
                        EventLog.Write(ex);
                    }
                    finally
                    {
                        // Runs in finally, so a failed id is still recorded, with path left null.
                        result.TryAdd(orderReturnId, path);
                    }
                }
                return result;
            }
            finally
            {
                // The outer finally releases the manager after all ids are processed, including
                // when the loop exits with an exception.
                ReleaseComObject(documentsManager);
            }
        }

        /// <summary>
        /// Looks up the correction document for one return, opens it, prints it to a new temporary
        /// PDF and closes it. The document's COM object is released whether or not printing
        /// succeeds.
        /// </summary>
        private string GeneratePdfForReturn(RemoteOrSubId orderReturnId, SuDokumentyManager kontroler)
        {
            // The sub id is escaped and placed between two copies of TextItem20 before being
            // formatted into the query, together with the schema, the remote id and the store
            // filter.
            List<OrderedDictionary> nagFS = sqlSrv.Query(String.Format(GetOrderReturnCorrectionDocumentIdSqlQueryTemplate, db_schema, orderReturnId.remote_id, StringTable.TextItem20() + SqlSrv.Escape(orderReturnId.sub_id) + StringTable.TextItem20(), StoreIdSqlEqualParamValue));
            // Only the first row counts. With no rows, FirstOrDefault yields 0, and 0 is used both
            // in the file name and as the id to load.
            Int64 nag_sf_id = nagFS.Select(nag => (Int64)nag[sfDocumentIdWartosc]).FirstOrDefault();
            // The path is the temp directory, then the prefix, the document id, the separator,
            // four random characters and the suffix. For id 1502 that is prefix + "1502" +
            // separator + four characters + suffix, so repeated exports of one document usually
            // get different names.
            String path = System.IO.Path.GetTempPath() + StringTable.ReturnPdfPrefix() + nag_sf_id + StringTable.PdfNameSeparator() + Helper.CreateRandomString(4) + StringTable.CachedString5459();
            // Any file already at the generated path is removed before printing.
            if (File.Exists(path)) { File.Delete(path); }
            SuDokument fs = null;
            try
            {
                fs = kontroler.WczytajDokument(nag_sf_id);

                Object name = fs.NumerPelny;
                EventLog.Write(String.Format(StringTable.OpeningReturnDocumentMessage(), fs.NumerPelny, nag_sf_id), EventLog.EventType.Information);
                // Printing goes through the UI-thread invoker, using the PDF output method, the
                // target path and empty or zero values for the other parameters.
                WinFormsUserInterfaceThreadInvokeEx.Invoke(() => {
                    fs.DrukujDokumentHandlowy(NazwaSzablonuWydrukuBazowego, DrukujDokumentHandlowyParametr.gtaDrukujDokumentHandlowyParametrPusty, true, "", "",
                        0, "", WydrukDokumentuHandlowegoMetoda.gtaWydrukDokumentuHandlowegoMetodaPDF, path);
                });
                // Zamknij is skipped if printing throws, but the finally block still releases the
                // document object.
                fs.Zamknij();
            }
            catch (Exception e)
            {
                EventLog.Write(e);
                // Rethrown after logging, so GenerujPdfZwrotow logs the exception again and maps
                // this id to null.
                throw;
            }
            finally
            {
                ReleaseComObject(fs);
            }
            return path;

        }

        /// <summary>
        /// Single-return variant that uses the controller field directly. It leaves loading the
        /// document to SuDokumentPdfPrinter and has no try/catch of its own.
        /// </summary>
        public override string GenerujPdfZwrotu(RemoteOrSubId orderReturnId)
        {
            List<OrderedDictionary> nagFS = sqlSrv.Query(String.Format(GetOrderReturnCorrectionDocumentIdSqlQueryTemplate, db_schema, orderReturnId.remote_id, StringTable.TextItem20() + SqlSrv.Escape(orderReturnId.sub_id) + StringTable.TextItem20(), StoreIdSqlEqualParamValue));
            Int64 invoiceId = nagFS.Select(nag => (Int64)nag[sfDocumentIdWartosc]).FirstOrDefault();
            String path = "";
            path = System.IO.Path.GetTempPath() + StringTable.ReturnPdfPrefix() + invoiceId + StringTable.PdfNameSeparator() + Helper.CreateRandomString(4) + StringTable.CachedString5459();
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            WinFormsUserInterfaceThreadInvokeEx.Invoke(() => {
                // A loader lambda is passed instead of a loaded document, so WczytajDokument runs
                // inside PrintToPdf, within the UI-thread call.
                SuDokumentPdfPrinter.PrintToPdf(() => kontroler.WczytajDokument(invoiceId), NazwaSzablonuWydrukuBazowego, path);
            });
            return path;
        }

        /// <summary>
        /// Creates a PA receipt and stores the trimmed buyer identifier; a null identifier stays
        /// null.
        /// </summary>
        private SuDokument CreateParagonForBuyer(String nr_ident_nabywcy_zakodowany, SuDokumentyManager kontroler)
        {
            SuDokument receipt = kontroler.DodajPA();
            receipt.TypNrIdentNabywcy = 1; // NIP
            receipt.NrIdentNabywcy = nr_ident_nabywcy_zakodowany?.Trim();
            return receipt;
        }

        /// <summary>
        /// The setting both selects DodajPA (true) or DodajPAi (false) and is returned to the
        /// caller as isForRelease.
        /// </summary>
        private SuDokument CreateSalesDocumentPa(SuDokumentyManager kontroler, out Boolean isForRelease)
        {
            isForRelease = Settings.GetBool(StringTable.ParagonAsReleaseSetting());
            if (isForRelease)
            {
                return kontroler.DodajPA();
            }
            else
            {
                return kontroler.DodajPAi();
            }
        }

        /// <summary>
        /// Does nothing unless the receipt type is RECEIPT_NIP. Otherwise it reads the buyer record
        /// id from the position, looks up the buyer's NIP through GetSqlValueById and writes it to
        /// the document.
        /// </summary>
        private void ApplyBuyerNipIdentifier(OrderedDictionary position, Order.DocType paragonType, SuDokument document)
        {
            if (paragonType != Order.DocType.RECEIPT_NIP)
                return;
            // The column value is coalesced with 0 as the fallback before the lookup.
            Int32 recordId = SqlSrv.Coalesce<Int32>(position[StringTable.BuyerRecordIdColumn()], 0);
            String buyerNip = GetSqlValueById(recordId);
            // The identifier type is written only when it differs from NIP; the number itself is
            // always overwritten.
            if (document.IdentyfikatorNabywcyTyp != SuDokumentIdNabywcyTypEnum.gtaSuDokumentIdNabywcyTypNIP)
            {
                document.IdentyfikatorNabywcyTyp = SuDokumentIdNabywcyTypEnum.gtaSuDokumentIdNabywcyTypNIP;
            }
            document.NrIdentNabywcy = buyerNip;
        }

        /// <summary>
        /// Updates the schema in one fixed order. Tables, functions, index C and the tracked tables
        /// are created only when missing, old triggers, unique constraints and indexes are dropped
        /// only when present, and scripts 01 to 14 run on every call.
        /// </summary>
        internal static void EnsureSchema(SqlSrv sqlSrv)
        {
            if (!sqlSrv.ObjectExists(StringTable.SchemaTableAName(), SqlSrv.DbObjectType.U))
            {
                sqlSrv.Execute(StringTable.SchemaTableACreateSql());
            }
            sqlSrv.Execute(StringTable.SchemaScript01());
            sqlSrv.Execute(StringTable.SchemaScript02());

            sqlSrv.Execute(StringTable.SchemaScript03());
            sqlSrv.Execute(StringTable.SchemaScript04());

            sqlSrv.Execute(StringTable.SchemaScript05());
            sqlSrv.Execute(StringTable.SchemaScript06());

            sqlSrv.Execute(StringTable.SchemaScript07());
            sqlSrv.Execute(StringTable.SchemaScript08());

            sqlSrv.Execute(StringTable.SchemaScript09());

            // Script 10 runs only when the check query returns a value other than 1.
            if (sqlSrv.GetValue<int>(StringTable.SchemaCheckQuery()) != 1)
            {
                sqlSrv.Execute(StringTable.SchemaScript10());
            }

            sqlSrv.Execute(StringTable.SchemaScript11());
            sqlSrv.Execute(StringTable.SchemaScript12());
            sqlSrv.Execute(StringTable.SchemaScript13());
            // Trigger names are built from a resource string plus Sfera.ChangesTrackerSuffix, and
            // each trigger is dropped only if a trigger by that name exists.
            if (sqlSrv.ObjectExists(StringTable.ResourceString6051() + Sfera.ChangesTrackerSuffix, SqlSrv.DbObjectType.TR))
            {
                sqlSrv.Execute(StringTable.TriggerDropSqlA() + Sfera.ChangesTrackerSuffix + StringTable.ResourceString6060());
            }
            if (sqlSrv.ObjectExists(StringTable.ResourceString6052() + Sfera.ChangesTrackerSuffix, SqlSrv.DbObjectType.TR))
            {
                sqlSrv.Execute(StringTable.TriggerDropSqlB() + Sfera.ChangesTrackerSuffix + StringTable.ResourceString6060());
            }

            if (!sqlSrv.ObjectExists(StringTable.SchemaTableBName(), SqlSrv.DbObjectType.U))
            {
                sqlSrv.Execute(StringTable.SchemaTableBCreateSql());
            }

            sqlSrv.Execute(StringTable.SchemaScript14());

            if (!sqlSrv.ObjectExists(StringTable.SchemaFunctionAName(), SqlSrv.DbObjectType.FN))
            {
                sqlSrv.Execute(StringTable.SchemaFunctionACreateSql());
            }

            if (!sqlSrv.ObjectExists(StringTable.SchemaFunctionBName(), SqlSrv.DbObjectType.FN))
            {
                sqlSrv.Execute(StringTable.SchemaFunctionBCreateSql());
            }

            if (!sqlSrv.ObjectExists(StringTable.TrackedTableName() + ChangesTrackerSuffix, SqlSrv.DbObjectType.U))
            {
                // Each of the two create statements inserts ChangesTrackerSuffix twice; both run
                // only when the tracked table is missing.
                sqlSrv.Execute(StringTable.TrackedTableCreateSqlA1() + ChangesTrackerSuffix + StringTable.TrackedTableCreateSqlA2() + ChangesTrackerSuffix + StringTable.TrackedTableCreateSqlA3());
                sqlSrv.Execute(StringTable.TrackedTableCreateSqlB1() + ChangesTrackerSuffix + StringTable.TrackedTableCreateSqlB2() + ChangesTrackerSuffix + StringTable.TrackedTableCreateSqlB3());
            }

            if (sqlSrv.ObjectExists(StringTable.ResourceString6296(), SqlSrv.DbObjectType.UQ))
            {
                sqlSrv.Execute(StringTable.ConstraintADropSql1());
                sqlSrv.Execute(StringTable.ConstraintADropSql2());
            }
            // The index is checked separately from the constraint, so an index of that name is
            // dropped even when no unique constraint exists.
            if (sqlSrv.IndexExists(StringTable.ResourceString6296(), StringTable.CachedString5398()))
            {
                sqlSrv.Execute(StringTable.IndexADropSql());
            }

            if (sqlSrv.ObjectExists(StringTable.ResourceString6300(), SqlSrv.DbObjectType.UQ))
            {
                sqlSrv.Execute(StringTable.ConstraintBDropSql());
            }
            if (sqlSrv.IndexExists(StringTable.ResourceString6300(), StringTable.CachedString5398()))
            {
                sqlSrv.Execute(StringTable.IndexBDropSql());
            }

            if (sqlSrv.IndexExists(StringTable.ResourceString6302(), StringTable.CachedString5398()) == false)
            {
                sqlSrv.Execute(StringTable.IndexCSql());
            }

            if (sqlSrv.ObjectExists(StringTable.SchemaViewName(), SqlSrv.DbObjectType.V))
            {
                // The stored view version is compared with 8. For example, version 7 logs a
                // message containing 7 and 8 and runs the upgrade script, while 8 or higher leaves
                // the view alone.
                var version = sqlSrv.GetValue<int>(StringTable.SchemaViewVersionQuery());
                // Jeżeli aktualna wersja widoku jest niższa niż nowa docelowa, to go odtwórz z nową definicją (upgrade):
                if (version < 8)
                {
                    EventLog.Write($"{StringTable.SchemaViewUpgradeMessage()}{version}{StringTable.ResourceString6309()}{8}", EventLog.EventType.Information);
                    sqlSrv.Execute(StringTable.SchemaViewUpgradeSql());
                }
            }

            // Jeżeli widok ne istnieje (nie istniał albo został usunięty), to go odtwórz:
            if (sqlSrv.ObjectExists(StringTable.SchemaViewName(), SqlSrv.DbObjectType.V) == false)
            {
                sqlSrv.Execute(StringTable.SchemaViewCreateSql());
                // This statement is built around the literal 8, the same target number the version
                // check above compares against.
                sqlSrv.Execute(StringTable.ResourceString6312() + $"{StringTable.ResourceString6313()}{8}{StringTable.TextItem20()}" + StringTable.SchemaViewCommentSqlSuffix());
            }

            // A missing table is created; an existing one gets the two update scripts instead.
            if (sqlSrv.ObjectExists(StringTable.SchemaTableCName(), SqlSrv.DbObjectType.U) == false)
            {
                sqlSrv.Execute(StringTable.SchemaTableCCreateSql());
            }
            else
            {
                sqlSrv.Execute(StringTable.SchemaTableCUpdateSql1());
                sqlSrv.Execute(StringTable.SchemaTableCUpdateSql2());
            }
        }

        private RemoteOrSubId RemoteOrSubIdFromRemoteId(OrderedDictionary od)
        {
            // Convert.ToInt32 throws OverflowException when the column holds a number outside the
            // Int32 range.
            return new RemoteOrSubId(Convert.ToInt32(od[LongIdColumn]));
        }

        private RemoteOrSubId RemoteOrSubIdFromSubId(OrderedDictionary od)
        {
            return new RemoteOrSubId(Convert.ToString(od[StringIdColumn]));
        }

        /// <summary>
        /// Returns top-level windows whose class is in the semicolon-separated filterClass and
        /// whose owning process name equals targetProcessName, ignoring case. A null
        /// targetProcessName or filterClass yields an empty result.
        /// </summary>
        internal static IEnumerable<IntPtr> FindSubiektWindows(string targetProcessName = "Subiekt", string filterClass = "#32770")
        {
            var windows = Helper.GetAllWindows();

            var result = new List<IntPtr>();
            // "A;B" becomes ["A", "B"]; null becomes an empty array, which makes the Any() check
            // fail for every window.
            var filterArray = filterClass?.Split(';') ?? new string[0];
            foreach (var window in windows)
            {
                uint processId;
                Helper.GetWindowThreadProcessId(window, out processId);
                // Windows with no owning process id are skipped before any class or process
                // lookup.
                if (processId == 0) continue;

                var className = Helper.GetWindowClassName(window);
                if (filterArray.Any() && filterArray.Contains(className))
                {
                    var process = System.Diagnostics.Process.GetProcessById((Int32)processId);
                    if (targetProcessName != null && String.Compare(process?.ProcessName, targetProcessName, true) == 0)
                    {
                        result.Add(window);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a StawkaVAT from one row. The name and symbol columns are converted with
        /// ToString() directly, so they must not be null, and the id and rate go through Convert.
        /// </summary>
        internal static StawkaVAT ReadVatRate(OrderedDictionary od)
        {
            var stawkaVat = new StawkaVAT
            {
                id = Convert.ToInt32(od[StringTable.VatRateIdColumn()]),
                nazwa = od[StringTable.VatRateNameColumn()].ToString(),
                symbol = od[StringTable.VatRateSymbolColumn()].ToString(),
                wartosc = Convert.ToDecimal(od[StringTable.VatRateValueColumn()])
            };
            return stawkaVat;
        }
    }
}
