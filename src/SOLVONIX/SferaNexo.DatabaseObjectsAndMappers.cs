/*
 * Connects the order broker to an InsERT nexo database through the Sfera API and direct SQL. It
 * prepares the database objects the sync relies on, maps SQL rows into broker and Sfera types, and
 * exports a sales-correction document to PDF. Rows arrive as OrderedDictionary instances from the
 * SqlSrv helper and are read by column name, with SqlSrv.Coalesce supplying defaults for null
 * cells. Sfera calls go through lazyHandle.Value, so the handle is created on first use.
 * EnsureDatabaseObjects is static and takes its own SqlSrv, so it can run before any instance is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using App.Resources2;
using Broker.BrokerTypes;
using Customer = Broker.BrokerTypes.Customer;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Moria.Wydruki;
using InsERT.Moria.Wydruki.Enums;
using InsERT.Mox.ObiektyBiznesowe;
using static SOLVONIX.License;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    {
        /// <summary>
        /// Resolves the correction document behind a return and prints it to a PDF in a temp
        /// folder, returning the file path. The return's remote id and escaped, single-quoted sub
        /// id fill the SQL template, and the first aka_id becomes the document id. If the query
        /// finds no rows, FirstOrDefault leaves the id at 0. The returned path repeats the
        /// directory and name given to the exporter plus ".pdf", so id 1234 yields
        /// %TEMP%\DOK\1234.pdf.
        /// </summary>
        public override string GenerujPdfZwrotu(RemoteOrSubId orderReturnId)
        {
            List<OrderedDictionary> query = this.sqlSrv.Query(string.Format(GetOrderReturnCorrectionDocumentIdSqlQueryTemplate, db_schema, orderReturnId.remote_id, "'" + SqlSrv.Escape(orderReturnId.sub_id) + "'", Sfera.StoreIdSqlEqualParamValue));
            EventLog.Write($@"NEXO 1: FK_Korekta {query.Count}", EventLog.EventType.Information);
            EventLog.Write($@"NEXO 2: FK_Korekta {orderReturnId.sub_id}", EventLog.EventType.Information);
            long id = query.Select((OrderedDictionary r) => Convert.ToInt64(r["aka_id"])).FirstOrDefault();
            EventLog.Write($@"NEXO 3: dok_Id {id}", EventLog.EventType.Information);
            // The shared DOK folder under the temp path is created on first use, and the exporter
            // writes into it.
            string exportDirectory = Path.Combine(Path.GetTempPath(), "DOK");
            if (!Directory.Exists(exportDirectory))
                Directory.CreateDirectory(exportDirectory);
            IKorektyDokumentowSprzedazy corrections = UchwytRozszerzenia.KorektyDokumentowSprzedazy(this.lazyHandle.Value);
            // The Sfera lookup filters on the id read from SQL, and the cast makes the comparison
            // use long on both sides.
            DokumentKDS correctionData = corrections.Dane.Pierwszy((Expression<Func<DokumentKDS, bool>>) (dok => (long) dok.Id == id));
            string nazwaDokumentu = id.ToString();
            EventLog.Write($@"NEXO 4 Dokument o numerze wewn.{correctionData.NumerWewnetrzny?.PelnaSygnatura} Symbol{correctionData.Symbol}", EventLog.EventType.Information);
            // The business object and printout are both in using blocks, so they are disposed even
            // when export errors are thrown below.
            using (IKorektaDokumentuSprzedazy correction = ((IObiektyBiznesowe<IKorektaDokumentuSprzedazy, DokumentKDS, IKorektyDokumentowSprzedazyDane>) corrections).Znajdz(correctionData))
            {
                using (IWydruk wydruk = UchwytRozszerzenia.Wydruki(this.lazyHandle.Value).Utworz(TypWzorcaWydruku.DokumentKDS))
                {
                    wydruk.ObiektDoWydruku = correction.Dane;
                    wydruk.ParametryDrukowania.NazwaDokumentuUzytkownika = nazwaDokumentu;
                    wydruk.ParametryDrukowania.SciezkaEksportu = exportDirectory;
                    wydruk.ParametryDrukowania.FormatEksportu = WydrukParametryDrukowania.FormatyEksportu.Pdf;
                    wydruk.Eksport();
                    // Export problems come back as a list rather than an exception, so a non-empty
                    // list is joined with no separator into a single thrown Exception.
                    IEnumerable<string> errors = wydruk.PobierzListeBledow();
                    if (errors.Any<string>())
                        throw new Exception(string.Join("", errors));
                }
            }
            return Path.Combine(exportDirectory, nazwaDokumentu) + ".pdf";
        }

        /// <summary>
        /// Changes the document only for sales corrections; every other document type returns
        /// unchanged. For a correction it sets the customer-indication mode to 2 and stores the
        /// trimmed identifier, so id_number must not be null.
        /// </summary>
        private void SetCustomerIdentifier(string id_number, Order.DocType doc_type, IDokumentSprzedazy doc)
        {
            if (doc_type != Order.DocType.CorrectionSell)
                return;
            ((DokumentHandlowy) doc.Dane).SposobWskazaniaKontrahenta = (byte) 2;
            ((DokumentHandlowy) doc.Dane).IdentyfikatorKontrahenta = id_number.Trim();
        }

        /// <summary>
        /// One runner and one lazy device list are static, shared by every SferaNexo instance.
        /// </summary>
        private static readonly StaThreadRunner staRunner = new StaThreadRunner();
        /// <summary>
        /// The list is fetched from the Moria API on first access and cached. Any exception yields
        /// an empty array, so callers always get a non-null sequence.
        /// </summary>
        private static Lazy<IEnumerable<global::IdNamePair>> fiscalDevices = new Lazy<IEnumerable<global::IdNamePair>>((Func<IEnumerable<global::IdNamePair>>) (() =>
        {
            try
            {
                return (IEnumerable<global::IdNamePair>) InsERT.Moria.API.Dictionaries.Currencies();
            }
            catch
            {
                return new global::IdNamePair[0];
            }
        }));

        /// <summary>
        /// Runs the schema scripts in a fixed order, each as a separate Execute. Most steps check
        /// for a table, trigger, constraint, index, function or view first, so the method can run
        /// again on a database that is already set up. Steps without a guard execute on every call.
        /// </summary>
        internal static void EnsureDatabaseObjects(SqlSrv sql)
        {
            if (!sql.ObjectExists(StringTable.CachedString5395(), SqlSrv.DbObjectType.U))
                sql.Execute(StringTable.ResourceString6264());
            sql.Execute(StringTable.ResourceString6265());
            sql.Execute(StringTable.ResourceString6266());
            sql.Execute(StringTable.ResourceString6267());
            sql.Execute(StringTable.ResourceString6268());
            sql.Execute(StringTable.ResourceString6269());
            sql.Execute(StringTable.ResourceString6270());
            sql.Execute(StringTable.ResourceString6271());
            sql.Execute(StringTable.ResourceString6272());
            sql.Execute(StringTable.ResourceString6273());
            // These two scripts run only when the licence object exists and reports the matching
            // feature. A null licence counts as lacking it.
            if (SubSync2.Program.ecr?.HasFeature(Features.ebiznes) ?? false)
                sql.Execute(StringTable.ResourceString6274());
            if (SubSync2.Program.ecr?.HasFeature(Features.allegro) ?? false)
                sql.Execute(StringTable.ResourceString6275());
            sql.Execute(StringTable.ResourceString6276());
            // The table is created unless the check query returns exactly 1. Any other value,
            // including 0, leads to the CREATE.
            if (sql.GetValue<int>(StringTable.ResourceString6277()) != 1)
                sql.Execute("CREATE TABLE [dbo].[fk_pthKorektaSprzedazy](\r\n\t\t\t[pthKS_pthId] [int] NOT NULL,\r\n\t\t\t[nexo_pthKS_remoteId] [nvarchar](200) NOT NULL,\r\n\t\t\t[nexo_pthKS_remoteNo] [nvarchar](200) NOT NULL)");
            sql.Execute(StringTable.ResourceString6279());
            sql.Execute(StringTable.ResourceString6280());
            // These scripts wrap the tracker suffix inside the statement text and run only when a
            // trigger with that suffixed name exists.
            if (sql.ObjectExists(StringTable.ResourceString6281() + Sfera.ChangesTrackerSuffix, SqlSrv.DbObjectType.TR))
                sql.Execute(StringTable.ResourceString6282() + Sfera.ChangesTrackerSuffix + StringTable.ResourceString6060());
            if (sql.ObjectExists(StringTable.ResourceString6283() + Sfera.ChangesTrackerSuffix, SqlSrv.DbObjectType.TR))
                sql.Execute(StringTable.ResourceString6284() + Sfera.ChangesTrackerSuffix + StringTable.ResourceString6060());
            if (!sql.ObjectExists(StringTable.CachedString5389(), SqlSrv.DbObjectType.U))
                sql.Execute(StringTable.ResourceString6285());
            sql.Execute(StringTable.ResourceString6286());
            // Both suffixed scripts run only when the suffixed table is absent. The second one
            // depends on what the first creates.
            if (!sql.ObjectExists(StringTable.ResourceString6287() + Sfera.ChangesTrackerSuffix, SqlSrv.DbObjectType.U))
            {
                sql.Execute(StringTable.ResourceString6288() + Sfera.ChangesTrackerSuffix + StringTable.ResourceString6289() + Sfera.ChangesTrackerSuffix + StringTable.ResourceString6290());
                sql.Execute(StringTable.ResourceString6291() + Sfera.ChangesTrackerSuffix + StringTable.ResourceString6292() + Sfera.ChangesTrackerSuffix + StringTable.ResourceString6293());
            }
            if (sql.ObjectExists(StringTable.ResourceString6294(), SqlSrv.DbObjectType.UQ))
                sql.Execute(StringTable.ResourceString6295());
            if (sql.IndexExists(StringTable.ResourceString6296(), StringTable.CachedString5395()))
                sql.Execute(StringTable.ResourceString6297());
            if (sql.ObjectExists(StringTable.ResourceString6298(), SqlSrv.DbObjectType.UQ))
                sql.Execute(StringTable.ResourceString6299());
            if (sql.IndexExists(StringTable.ResourceString6300(), StringTable.CachedString5395()))
                sql.Execute(StringTable.ResourceString6301());
            if (!sql.IndexExists(StringTable.ResourceString6302(), StringTable.CachedString5395()))
                sql.Execute(StringTable.ResourceString6303());
            if (!sql.ObjectExists(StringTable.ResourceString6304(), SqlSrv.DbObjectType.FN))
                sql.Execute(StringTable.ResourceString6305());
            // A view older than version 7 is logged and updated by a script. If that script drops
            // the view, the existence check that follows rebuilds it at version 7.
            if (sql.ObjectExists(StringTable.ResourceString6306(), SqlSrv.DbObjectType.V))
            {
                int num = sql.GetValue<int>(StringTable.ResourceString6307());
                if (num < 7)
                {
                    EventLog.Write(StringTable.ResourceString6308() + num + StringTable.ResourceString6309() + 7, EventLog.EventType.Information);
                    sql.Execute(StringTable.ResourceString6310());
                }
            }
            if (!sql.ObjectExists(StringTable.ResourceString6306(), SqlSrv.DbObjectType.V))
            {
                sql.Execute(StringTable.ResourceString6311());
                sql.Execute(StringTable.ResourceString6312() + StringTable.ResourceString6313() + 7 + StringTable.TextItem20() + StringTable.ResourceString6314());
            }
            // The final step branches on whether the table exists, running one script when it is
            // missing and another when it is present. The return only skips the latter.
            if (!sql.ObjectExists(StringTable.ResourceString6315(), SqlSrv.DbObjectType.U))
            {
                sql.Execute(StringTable.ResourceString6316());
                return;
            }
            sql.Execute(StringTable.ResourceString6317());
        }

        /// <summary>
        /// A null systemowa cell is coalesced to 0, so the flag is true only when the column holds
        /// 1.
        /// </summary>
        internal static StawkaVAT MapVatRate(OrderedDictionary a_) => new StawkaVAT()
        {
            guid = a_["tsV_TS_GUID"].ToString(),
            nazwa = a_["tsV_TS_NAZWA"].ToString(),
            symbol = a_["tsV_TS_SYMBOL"].ToString(),
            wartosc = Convert.ToDecimal(a_["tsV_TS_WARTOSC"]),
            systemowa = SqlSrv.Coalesce<int>(a_[StringTable.ResourceString6318()], 0) == 1
        };

        /// <summary>
        /// Returns the item's unit whose symbol matches jm, but only under the Nexo Pro prefix with
        /// its setting enabled. In every other case, including an empty jm or no match, a second
        /// setting chooses between the stock unit and the sales unit.
        /// </summary>
        internal static JednostkaMiaryAsortymentu FindUnitOfMeasure(Asortyment item, string jm)
        {
            SferaNexo.UnitOfMeasureLookup lookup = new SferaNexo.UnitOfMeasureLookup();
            lookup.unitSymbol = jm;
            if (!string.IsNullOrEmpty(lookup.unitSymbol) && Settings.GetPrefixValue("sfera") == "Nexo Pro" && Settings.GetBool(StringTable.ResourceString6319()))
            {
                JednostkaMiaryAsortymentu miaryAsortymentu = item.JednostkiMiar.Where<JednostkaMiaryAsortymentu>(new Func<JednostkaMiaryAsortymentu, bool>(lookup.Matches)).FirstOrDefault<JednostkaMiaryAsortymentu>();
                if (miaryAsortymentu != null)
                    return miaryAsortymentu;
            }
            return Settings.GetBool(StringTable.ResourceString6320()) ? item.JednostkaMagazynowa : item.JednostkaSprzedazy;
        }

        /// <summary>
        /// Fills address fields from three free-text lines in one of two layouts. With an address
        /// and a postal line but no third line, adr is the street and p holds "postcode city". With
        /// all three lines, adr becomes the name, p the street and cntry the postal line. Any other
        /// combination leaves the customer untouched.
        /// </summary>
        internal static void FillCustomerAddress(Customer customer, string adr, string p, string cntry)
        {
            if (!string.IsNullOrEmpty(adr) && !string.IsNullOrEmpty(p) && string.IsNullOrEmpty(cntry))
            {
                customer.address = adr;
                // The postal line splits on single spaces and drops empty pieces. For "00-001
                // Warszawa Centrum" the postcode is "00-001" and the city "Warszawa Centrum". A
                // line with only one token gives an empty city.
                IEnumerable<string> list = p.Split(' ').Where<string>(part => !string.IsNullOrWhiteSpace(part)).Select<string, string>(part => part.Trim()).ToList<string>();
                // An all-space postal line returns here, after the street has already been
                // assigned.
                if (list.Count<string>() < 1)
                    return;
                customer.postcode = list.First<string>();
                customer.city = string.Join(" ", list.Skip<string>(1));
            }
            else
            {
                if (string.IsNullOrEmpty(adr) || string.IsNullOrEmpty(p) || string.IsNullOrEmpty(cntry))
                    return;
                customer.name = adr;
                customer.address = p;
                IEnumerable<string> list = cntry.Split(' ').Where<string>(part => !string.IsNullOrWhiteSpace(part)).Select<string, string>(part => part.Trim()).ToList<string>();
                if (list.Count<string>() < 1)
                    return;
                customer.postcode = list.First<string>();
                customer.city = string.Join(" ", list.Skip<string>(1));
            }
        }

        /// <summary>
        /// Builds a broker customer from one row, reading columns whose names are built around the
        /// prefix, such as a buyer or recipient block. The id comes from the row, and for one
        /// prefix a SQL lookup replaces it when it returns a positive value. When the id stays at 0
        /// or below, an empty Customer is returned.
        /// </summary>
        private Customer LoadCustomer(string prefix, ref SferaNexo.CustomerData2 rData)
        {
            Customer customer = new Customer();
            int num = SqlSrv.Coalesce<int>(rData.Values[StringTable.ResourceString6321() + prefix + StringTable.ResourceString6322()], 0);
            if (prefix == StringTable.CachedString5554())
            {
                int val = this.sqlSrv.GetValue<int>(StringTable.ResourceString6323() + StringTable.ResourceString6324() + StringTable.ResourceString6325() + StringTable.ResourceString6326() + num + StringTable.TextItem20());
                if (val > 0)
                    num = val;
            }
            if (num > 0)
            {
                customer.id = num.ToString();
                customer.name = SqlSrv.Coalesce<string>(rData.Values[StringTable.ResourceString6327() + prefix + StringTable.ResourceString6328()], StringTable.TextItem21());
                // A blank primary name falls back to a second name column from the same prefix.
                if (string.IsNullOrWhiteSpace(customer.name))
                    customer.name = SqlSrv.Coalesce<string>(rData.Values[StringTable.ResourceString6321() + prefix + StringTable.ResourceString6329()], StringTable.TextItem21());
                customer.first_name = StringTable.TextItem21();
                customer.last_name = StringTable.TextItem21();
                customer.symbol = SqlSrv.Coalesce<string>(rData.Values[StringTable.ResourceString6321() + prefix + StringTable.ResourceString6330()], StringTable.TextItem21());
                customer.address = SqlSrv.Coalesce<string>(rData.Values["nexo_adr_" + prefix + StringTable.ResourceString6332()], StringTable.TextItem21());
                string houseNumber = SqlSrv.Coalesce<string>(rData.Values["nexo_adr_" + prefix + StringTable.ResourceString6333()], StringTable.TextItem21());
                string flatNumber = SqlSrv.Coalesce<string>(rData.Values["nexo_adr_" + prefix + StringTable.ResourceString6334()], StringTable.TextItem21());
                // The street is joined with house and flat numbers. Street "Długa", house "5" and
                // flat "3" give "Długa 5/3". With an empty flat the result is "Długa 5 ", and the
                // space cleanup and Trim reduce it to "Długa 5".
                if (!string.IsNullOrEmpty(houseNumber) && !string.IsNullOrEmpty(flatNumber))
                    customer.address = customer.address + " " + houseNumber + "/" + flatNumber;
                else
                    customer.address = customer.address + " " + houseNumber + " " + flatNumber;
                customer.address = customer.address.Replace("  ", " ").Trim();
                customer.city = SqlSrv.Coalesce<string>(rData.Values["nexo_adr_" + prefix + StringTable.ResourceString6335()], StringTable.TextItem21());
                customer.postcode = SqlSrv.Coalesce<string>(rData.Values["nexo_adr_" + prefix + StringTable.ResourceString6336()], StringTable.TextItem21());
                customer.vat_id = SqlSrv.Coalesce<string>(rData.Values[StringTable.ResourceString6321() + prefix + StringTable.ResourceString6337()], StringTable.TextItem21());
                customer.country_iso_code = SqlSrv.Coalesce<string>(rData.Values[StringTable.ResourceString6327() + prefix + StringTable.ResourceString6338()], StringTable.TextItem21());
                // Only when street, postcode and city are all empty are the free-text address
                // lines tried through FillCustomerAddress.
                if (string.IsNullOrEmpty(customer.address) && string.IsNullOrEmpty(customer.postcode) && string.IsNullOrEmpty(customer.city))
                    SferaNexo.FillCustomerAddress(customer, SqlSrv.Coalesce<string>(rData.Values[StringTable.ResourceString6327() + prefix + StringTable.ResourceString6339()], StringTable.TextItem21()), SqlSrv.Coalesce<string>(rData.Values[StringTable.ResourceString6327() + prefix + StringTable.ResourceString6340()], StringTable.TextItem21()), SqlSrv.Coalesce<string>(rData.Values[StringTable.ResourceString6327() + prefix + StringTable.ResourceString6341()], StringTable.TextItem21()));
                // Contact rows of type 1 set the phone and type 3 the email. Other types are
                // ignored, and a later row of the same type overwrites an earlier one.
                foreach (OrderedDictionary orderedDictionary in this.sqlSrv.Query(StringTable.ResourceString6342() + num + StringTable.ResourceString6343()))
                {
                    int contactType = Convert.ToInt32(orderedDictionary["ktpType"]);
                    if (contactType == 1)
                        customer.phone = SqlSrv.Coalesce<string>(orderedDictionary[StringTable.ResourceString6344()], StringTable.TextItem21());
                    if (contactType == 3)
                        customer.email = SqlSrv.Coalesce<string>(orderedDictionary[StringTable.ResourceString6344()], StringTable.TextItem21());
                }
            }
            return customer;
        }

        /// <summary>
        /// The row id column is configured per instance, and its value is read as a 64-bit number.
        /// </summary>
        private RemoteOrSubId ReadRemoteId(OrderedDictionary row) => new RemoteOrSubId(Convert.ToInt64(row[this.remoteIdColumn]));

        /// <summary>
        /// This variant reads the configured column as text, for ids that are not numeric.
        /// </summary>
        private RemoteOrSubId ReadSubId(OrderedDictionary row) => new RemoteOrSubId(Convert.ToString(row[this.settingKeyOne]));

        private partial class CustomFieldDefinition
        {
            /// <summary>
            /// Holds the id, index, name and type of one custom field, read from the nexo database.
            /// </summary>
            public int Id { get; set; }

            public string Index { get; set; }

            public string Name { get; set; }

            public SferaNexo.TypZaawansowanegoPolaWlasnego Type { get; set; }

            /// <summary>
            /// Marks the field as advanced, beside the typed Type value.
            /// </summary>
            public bool ZaawansowanePole { get; set; }
        }
    }
}
