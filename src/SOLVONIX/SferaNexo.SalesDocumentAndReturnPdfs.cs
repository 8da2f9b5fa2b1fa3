/*
 * Picks the ERP configuration for sales documents and order fulfilment from an order's document
 * type, lets an optional runtime extension replace that pick, and exports correction documents for
 * order returns to files in a temp folder. GetConfigurationForDocType gives the base pick.
 * CreateSalesDocument and ApplyOrderConfiguration pass it, or another default, through the same
 * reflection-based extension hook before using it. GenerujPdfZwrotow calls RenderCorrectionPdf
 * once per return id and records a path or null, so one failed export does not stop the others.
 * All work goes through the shared lazyHandle and sqlSrv instance state.
 */
using App.Erp.Sync;
using App.Resources2;
using Broker;
using Broker.BrokerTypes;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Moria.Wydruki;
using InsERT.Moria.Wydruki.Enums;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        /// <summary>
        /// The out parameter ends up holding the same configuration the document is created with,
        /// including any replacement made by the extension.
        /// </summary>
        private IDokumentSprzedazy CreateSalesDocument(Order order, IDokumentySprzedazy salesDocuments, out Konfiguracja configuration)
        {
            configuration = GetConfigurationForDocType(order.DocumentType);
            // When the named extension exists, its inputs go into an ExpandoObject so the
            // extension can read them by name, and its return value replaces the configuration.
            if (RtExtensions.MethodExists(StringTable.ResourceString6261()))
            {
                var extensionArguments = new ExpandoObject();
                var argumentValues = (IDictionary<string, object>)extensionArguments;
                argumentValues[StringTable.SqlSrvArgumentName()] = sqlSrv;
                argumentValues[StringTable.CachedString5516()] = configuration;
                argumentValues[StringTable.ResourceString6262()] = lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne;
                argumentValues[StringTable.OrderArgumentName()] = order;
                // Finds the public static generic overload with exactly three parameters and
                // closes it over Konfiguracja; First throws if no overload matches.
                var invokeMethod = typeof(RtExtensions).GetMethods(BindingFlags.Public | BindingFlags.Static)
                    .First(method => method.Name == StringTable.InvokeMethodName() && method.IsGenericMethodDefinition && method.GetParameters().Length == 3)
                    .MakeGenericMethod(typeof(Konfiguracja));
                // The target is null because the method is static, and the cast requires the
                // extension to return a Konfiguracja or null.
                configuration = (Konfiguracja)invokeMethod.Invoke(null, new object[] { StringTable.ResourceString6261(), extensionArguments, configuration });
            }

            return salesDocuments.Utworz(configuration);
        }

        /// <summary>
        /// Sets the configuration used by the document that fulfils the customer order. When the
        /// extension named by CachedString5515 exists, the order is left unchanged.
        /// </summary>
        private void ApplyOrderConfiguration(Order order, TypDokumentuZamowienia documentKind, IZamowienieOdKlienta customerOrder)
        {
            if (RtExtensions.MethodExists(StringTable.CachedString5515()))
            {
            }
            else
            {
                // FakturaVAT is the fallback. ZK and ZK_FS_PA are tested before ZK_WZ, so a kind
                // carrying both ZK and ZK_WZ flags gets the document-type configuration, not
                // WydanieZewnetrzne.
                Konfiguracja configuration = lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaVAT;
                if (documentKind.HasFlag(TypDokumentuZamowienia.ZK) || documentKind.HasFlag(TypDokumentuZamowienia.ZK_FS_PA))
                {
                    configuration = GetConfigurationForDocType(order.DocumentType);
                }
                else if (documentKind.HasFlag(TypDokumentuZamowienia.ZK_WZ))
                {
                    configuration = lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne.WydanieZewnetrzne;
                }

                if (RtExtensions.MethodExists(StringTable.ResourceString6261()))
                {
                    var extensionArguments = new ExpandoObject();
                    var argumentValues = (IDictionary<string, object>)extensionArguments;
                    argumentValues[StringTable.SqlSrvArgumentName()] = sqlSrv;
                    argumentValues[StringTable.CachedString5516()] = configuration;
                    argumentValues[StringTable.ResourceString6262()] = lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne;
                    argumentValues[StringTable.OrderArgumentName()] = order;
                    var invokeMethod = typeof(RtExtensions).GetMethods(BindingFlags.Public | BindingFlags.Static)
                        .First(method => method.Name == StringTable.InvokeMethodName() && method.IsGenericMethodDefinition && method.GetParameters().Length == 3)
                        .MakeGenericMethod(typeof(Konfiguracja));
                    configuration = (Konfiguracja)invokeMethod.Invoke(null, new object[] { StringTable.ResourceString6261(), extensionArguments, configuration });
                }

                // This assignment comes after the hook, so the order stores the extension's result
                // whenever the extension exists.
                customerOrder.Dane.KonfiguracjaRealizujacego = configuration;
            }
        }

        /// <summary>
        /// For example, Receipt with the setting true gives Paragon, and with it false gives
        /// ParagonImienny. Paragon_Anonimowy always gives Paragon, and every other type gives
        /// FakturaVAT.
        /// </summary>
        private Konfiguracja GetConfigurationForDocType(Order.DocType docType)
        {
            switch (docType)
            {
                case Order.DocType.Receipt:
                case Order.DocType.Paragon_Imienny:
                    if (Settings.GetBool(StringTable.ReceiptSettingKey()))
                    {
                        return lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne.Paragon;
                    }

                    return lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne.ParagonImienny;

                case Order.DocType.Paragon_Anonimowy:
                    return lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne.Paragon;

                default:
                    return lazyHandle.Value.PodajObiektTypu<IKonfiguracje>().DaneDomyslne.FakturaVAT;
            }
        }

        /// <summary>
        /// Runs the formatted query, which carries the store argument and store filter, and returns
        /// how many rows it produced.
        /// </summary>
        internal static int CountStoreRows(SqlSrv sql)
        {
            return sql.Query(string.Format(TextKeys.KeyFour, StringTable.StoreCountArgument(), StoreIdSqlEqualParamValue)).Count;
        }

        /// <summary>
        /// The result has one entry per distinct id, whose value is null if the export threw.
        /// TryAdd in the finally block keeps the first entry when an id repeats. The caller
        /// receives a new dictionary built from these entries.
        /// </summary>
        public override Dictionary<RemoteOrSubId, string> GenerujPdfZwrotow(RemoteOrSubId[] orderReturnIds)
        {
            var results = new Dictionary<RemoteOrSubId, string>();

            var corrections = lazyHandle.Value.KorektyDokumentowSprzedazy();
            var printouts = lazyHandle.Value.Wydruki();

            // The export folder is created once, only if it is missing, and shared by every id in
            // the loop.
            string exportDirectory = Path.Combine(Path.GetTempPath(), StringTable.CachedString5458());
            if (!Directory.Exists(exportDirectory)) Directory.CreateDirectory(exportDirectory);

            foreach (var returnId in orderReturnIds)
            {
                string filePath = null;
                try
                {
                    filePath = RenderCorrectionPdf(returnId, corrections, printouts, exportDirectory);
                }
                catch (Exception ex)
                {
                    EventLog.Write(ex);
                }
                finally
                {
                    results.TryAdd(returnId, filePath);
                }
            }
            return results.ToDictionary(kv => kv.Key, kv => kv.Value);
        }

        private string RenderCorrectionPdf(RemoteOrSubId returnId, IKorektyDokumentowSprzedazy corrections, IWydruki printouts, string exportDirectory)
        {
            // sub_id is escaped and wrapped in TextItem20 on both sides before it is formatted
            // into the query, together with the schema, remote id and store filter.
            var rows = sqlSrv.Query(string.Format(GetOrderReturnCorrectionDocumentIdSqlQueryTemplate, db_schema, returnId.remote_id, $"{StringTable.TextItem20()}{SqlSrv.Escape(returnId.sub_id)}{StringTable.TextItem20()}", StoreIdSqlEqualParamValue));
            // FirstOrDefault yields 0 when the query returns no row, and that 0 is then used as
            // both the lookup id and the file name.
            long documentId = rows.Select(row => Convert.ToInt64(row[0])).FirstOrDefault();
            EventLog.Write($"{StringTable.ResourceString6263()}{documentId}{StringTable.TextItem20()}", EventLog.EventType.Information);
            DokumentKDS correction = corrections.Dane.Pierwszy(document => document.Id == documentId);

            string fileName = documentId.ToString();
            EventLog.Write($"{StringTable.CachedString5472()}{correction.NumerWewnetrzny?.PelnaSygnatura}{StringTable.CachedString5473()}{correction.Symbol}{StringTable.DocumentLogSuffix()}", EventLog.EventType.Information);
            // The correction object and the printout are both disposed when the block ends,
            // including when the error check throws.
            using (var correctionObject = corrections.Znajdz(correction))
            using (var printout = printouts.Utworz((TypWzorcaWydruku)5000))
            {
                printout.ObiektDoWydruku = correctionObject.Dane;
                printout.ParametryDrukowania.NazwaDokumentuUzytkownika = fileName;
                printout.ParametryDrukowania.SciezkaEksportu = exportDirectory;
                printout.ParametryDrukowania.FormatEksportu = StringTable.CachedString5459();
                // After the export, any reported errors are joined into one exception, so
                // GenerujPdfZwrotow logs it and stores null for this id.
                printout.Eksport();
                var errors = printout.PobierzListeBledow();
                if (errors.Any()) throw new Exception(string.Join(StringTable.ErrorSeparator(), errors));
            }
            // The returned path is built rather than read back, by appending the same format
            // string set as FormatEksportu to the document name.
            return $"{Path.Combine(exportDirectory, fileName)}{StringTable.CachedString5459()}";
        }
    }
}
