/*
 * Helpers of the partial Sfera class that link imported shop orders to a SQL Server database. They
 * map an order's payment method to numeric payment-form identifiers, trim HTML descriptions, list
 * candidate databases and read orders awaiting approval. Category mappings are read, replaced and
 * cleared through the instance sqlSrv connection. The static methods open their own connection
 * through GetSqlSrv, which reads its values from Settings. Most queries here filter on the shared
 * wyroznikMapowaniaKategorii value, which limits them to one variant when it is not null. Table
 * names are chosen by whether the instance is SferaNexo or whether is_nexo is passed.
 */
using App.Resources2;
using Broker.BrokerTypes;
using Newtonsoft.Json.Linq;
using NexoDllImport;
using LorbeTor;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using SubSync2.BLL.Interfaces;

namespace SOLVONIX
{
    public abstract partial class Sfera : IDisposable, ISferaOrderReturns
    {

        /// <summary>
        /// Turns the order's payment_method into a payment-form id, plus either a credit id or an
        /// account id. The catch at the end rewraps every exception raised inside, including the
        /// missing-mapping one and int.Parse failures, into one message formatted with
        /// payment_method.
        /// </summary>
        protected static void ParsujFormePlatnosci(Order order, out int idFormyPlatnosci, out int idKredytu, out int? idRachunku)
        {
            try
            {
                // The out parameters need values on every path. 0, 0 and null are what a plain id
                // without a slash leaves behind: no credit and no account.
                idFormyPlatnosci = 0;
                idKredytu = 0;
                idRachunku = null;

                // Looks up the general mapping by payment_method. The result is null when the
                // method has no entry.
                var fp = MapowanieFormPlatnosci.Contains(order.payment_method) ? MapowanieFormPlatnosci.GetValue(order.payment_method) : null;
                //OBSŁUGA PŁATNOŚCI OSOBNĄ FORMĄ PŁATNOŚCI DLA ZAMÓWIENIA Z POBRANIEM

                if (Settings.GetBool("p_pobranie_osobna_forma") == true)
                {
                    // With the separate-form setting on, a cash-on-delivery order uses only the
                    // COD mapping. A method missing there gives null even if the general map has
                    // it.
                    if (order.IsCashOnDelivery())
                    {
                        fp = MapowanieFormPlatnosci_Pobranie.Contains(order.payment_method) ? MapowanieFormPlatnosci_Pobranie.GetValue(order.payment_method) : null;
                    }
                }

                //obsługa hook'a z mapowaniem metody płatności
                if (RtExtensions.MethodExists("MapowanieFormPlatnosci"))
                {
                    // The hook gets the order and the current pair, and its return value replaces
                    // fp. A null return ends in the failure check below.
                    dynamic rt_ext = new ExpandoObject();
                    rt_ext.order = order;
                    rt_ext.id_nazwa = fp;

                    rt_ext.id_nazwa = RtExtensions.Invoke<IdNamePair>("MapowanieFormPlatnosci", (ExpandoObject)rt_ext, fp);
                    fp = (IdNamePair)rt_ext.id_nazwa;
                }

                // Both a missing pair and an empty id count as no mapping.
                if (fp == null || string.IsNullOrEmpty(fp.id))
                {
                    throw new Exception(SGT.gs_nie_podano_powiazania_sposobu_platnosci_za_pomoca_zdefiniowanego_identyfikatora_formy_platnosci_w_nazwie_ktory_wyglada_nastepujaco_nazwa_formy_platnosci_id_formy_platnosci_atrybuty);
                }

                //dekompozycja
                if (fp.id.Contains("/"))
                {
                    // Example: "12/3" gives form 12 and credit 3. "-2/7" gives form -2 and account
                    // 7, because -2 routes the second part to idRachunku. Segments after the
                    // second are ignored. "12/" fails in int.Parse and surfaces as the rewrapped
                    // exception.
                    string[] skladowe = fp.id.Split('/');
                    idFormyPlatnosci = int.Parse(skladowe.ElementAt(0));

                    if (idFormyPlatnosci == -2)
                    {
                        idRachunku = int.Parse(skladowe.ElementAt(1));
                    }
                    else
                    {
                        idKredytu = int.Parse(skladowe.ElementAt(1));
                    }
                }
                else
                {
                    // Example: "5" gives form 5, credit 0 and account null.
                    idFormyPlatnosci = int.Parse(fp.id);
                }
            }
            catch
            {
                // The inner exception and its message are discarded. Callers see only the
                // payment_method text.
                throw new Exception(string.Format(SGT.gs_nie_znaleziono_formy_platnosci_ustalonej_dla_zamowienia_bez_rozliczenia_payment_method, order.payment_method));
            }
        }

        /// <summary>
        /// Keeps only the text between &lt;body&gt; and &lt;/body&gt; when both are found in that
        /// order, otherwise the whole input, and then passes it through UtfEntitySantinizer.Encode.
        /// A null html throws on IndexOf.
        /// </summary>
        protected static string WyczyscHtml(string html)
        {
            string opis = html;
            int start = html.IndexOf("<body>", StringComparison.InvariantCultureIgnoreCase);
            if (start > -1)
            {
                // Skips past the six characters of "<body>". Example: in "<html><BODY>abc</body>"
                // the tag is found at index 6, so start is 12, end is 15 and the result is "abc".
                start += 6;
                int end = html.IndexOf("</body>", StringComparison.InvariantCultureIgnoreCase);
                // The search for </body> starts at the beginning of the string. A missing closing
                // tag (-1) keeps the whole text, and so does one that comes before <body>.
                if (start <= end)
                {
                    opis = html.Substring(start, end - start);
                }
            }

            opis = UtfEntitySantinizer.Encode(opis);
            return opis;
        }

        /// <summary>
        /// Lists the distinct dbKonfig names from konfiguracja, leaving out the
        /// server-configuration row, and probes each database. A database whose expected table is
        /// missing is returned unverified. One whose probe throws is dropped silently.
        /// </summary>
        public static IEnumerable<DatabaseEntry> PobierzBazyDanych(SqlSrv sqlSrv, bool is_nexo)
        {
            List<DatabaseEntry> results = new List<DatabaseEntry>();

            string query = "select dbKonfig from konfiguracja where nazwaFirmy <> 'KONFIGURACJA SERWERA' and dbKonfig is not null and dbKonfig !='' group by dbKonfig";
            List<OrderedDictionary> dbsReader = sqlSrv.Query(query);

            foreach (OrderedDictionary row in dbsReader)
            {
                try
                {
                    DatabaseEntry de = new DatabaseEntry();
                    de.db_name = row["dbKonfig"].ToString();
                    de.is_verified = false;
                    // Doubles any closing bracket so the name can sit inside [ ] in the queries
                    // below.
                    string safeDbName = de.db_name.Replace("]", "]]");

                    if (is_nexo)
                    {
                        // The is_nexo branch needs t_k_konfig_serwera to exist before it reads
                        // version data.
                        bool nexoT_k_konfig_serwera_exists = sqlSrv.ObjectExists("[" + safeDbName + "].dbo.t_k_konfig_serwera", SqlSrv.DbObjectType.U);
                        if (nexoT_k_konfig_serwera_exists)
                        {
                            // The release setting picks the suffix used in the filter. With the
                            // default Nexo_11_10, neither Presta nor Pro matches, so "db2_std" is
                            // used.
                            NexoRelease rel = Settings.GetEnum<NexoRelease>("nexo_release", NexoRelease.Nexo_11_10, false);
                            var dbs_link = sqlSrv.GetRow(
                                string.Format(@"select * from [{0}].dbo.t_k_konfig_serwera{1}{2}{3}",
                                    safeDbName,
                                    StringTable.CachedString2140(),
                                    rel == NexoRelease.Presta ? "db2_presta" : rel == NexoRelease.Pro ? "db2_pro" : "db2_std",
                                    StringTable.TextItem20()));

                            // When no row comes back, the entry is still added, but with
                            // is_verified false and no version.
                            if (dbs_link != null)
                            {
                                // Builds a two-line label: name and version with the build in
                                // parentheses, then the informational name.
                                de.db_version = dbs_link["co_nazwa"] + " v" + dbs_link["co_wersja"] + " (" + dbs_link["wersjaM"] + ")" + System.Environment.NewLine + dbs_link["nazwaInformacyjna"] + System.Environment.NewLine;
                                // Takes the latest login, skipping sessions whose Serwis or
                                // description match the excluded patterns. In LIKE, "[#]" matches
                                // a literal '#'. Dates are read as day-month-year.
                                string last_login_dt = sqlSrv.GetValue("set dateformat dmy; select top 1 [Data Logowania] as last_login_dt from [" + safeDbName + "].dbo.dk_dzialania where Serwis not like '%sfera_serwer%' and Serwis not like '%-9xx[#]-%' and [Lici Opis] not like '%Serverbox%' order by 1 desc");
                                de.db_content = de.db_name + System.Environment.NewLine + last_login_dt + System.Environment.NewLine;
                                de.is_verified = true;
                            }
                        }
                    }
                    else
                    {
                        // The other branch needs fdb_params to exist before it reads any values.
                        bool sferaT_fdb_params_exists = sqlSrv.ObjectExists("[" + safeDbName + "].dbo.fdb_params", SqlSrv.DbObjectType.U);
                        if (sferaT_fdb_params_exists)
                        {
                            List<OrderedDictionary> fdbParamsReader = sqlSrv.Query("select * from [" + safeDbName + "].dbo.fdb_params");
                            bool is_patched = false;
                            // Scans every parameter row. If a code appears more than once, the
                            // later row overwrites what the earlier one set.
                            foreach (OrderedDictionary paramsRow in fdbParamsReader)
                            {
                                if (string.Compare(paramsRow["co_kod"].ToString(), "KUPIEC_NazwaProgramu", true) == 0)
                                {
                                    var last_login_dt = sqlSrv.GetValue("select top 1 DataLogowania as last_login_dt from [" + safeDbName + "].dbo.DK_Operacje where Serwis not like '%sfera_serwer%' and Serwis not like '%-9xx[#]-%' and OpisOperacji not like '%Serverbox%' order by 1 desc");
                                    // db_content becomes the program-name value and the last login
                                    // time, each followed by a newline.
                                    de.db_content = string.Format("{0}{2}{1}{2}", paramsRow["co_wartosc"], last_login_dt, System.Environment.NewLine);
                                }

                                if (string.Compare(paramsRow["co_kod"].ToString(), "NazwaProgramu", true) == 0)
                                {
                                    de.db_version = paramsRow["co_wartosc"].ToString();
                                }

                                // The patched suffix needs both the code and the value to match,
                                // ignoring case.
                                if (string.Compare(paramsRow["co_kod"].ToString(), "MagicznyNumerPoprawkiThtSferaDB", true) == 0 && string.Compare(paramsRow["co_wartosc"].ToString(), "InsERT HOT HOUSE", true) == 0)
                                {
                                    is_patched = true;
                                }
                            }
                            if (is_patched)
                            {
                                de.db_version += " [ththpatched]";
                            }
                            // The entry counts as verified whenever fdb_params exists, even if no
                            // row matched. In that case db_version and db_content stay null.
                            de.is_verified = true;
                        }
                    }

                    // The empty catch below skips only the current database, and the loop goes on
                    // with the next.
                    results.Add(de);
                }
                catch
                {

                }
            }

            return results;
        }

        /// <summary>
        /// Opens its own connection and returns one pair per document of type 32 that is
        /// unapproved, not deleted and has a delivery_id. The pair holds delivery_id and the linked
        /// dictionary element. The two queries differ only in table and column names for the nexo
        /// and non-nexo layouts.
        /// </summary>
        public static IEnumerable<LocalRemoteIdPair> PobierzZamowieniaOczekujaceNarealizacje(bool is_nexo)
        {
            List<LocalRemoteIdPair> zamowieniaOczekujaceNaRealizacje = new List<LocalRemoteIdPair>();

            using (SqlSrv sqlSrv = GetSqlSrv())
            {
                var r = new List<OrderedDictionary>();
                if (is_nexo)
                {

                    // When a variant is set, the description filter restricts rows to that variant
                    // through the database function fn_getCategoryIdentifierFromDescription.
                    r = sqlSrv.Query(@"
                        select
                            z.ElementSlownika,
                            delivery_id
                        from
                            SubiektGT.dbo.GT_Dokumenty d
                        left join
                            SubiektGT.dbo.SS_Element z on z.ElementSlownikaTyp = d.Id and z.Typ = 2236 and z.TypSlownika = 4
                        left join
                            SubiektGT.dbo.SS_ZrodloSerwer zs on zs.Indeks = z.IndeksSerwer
                        left join
                            SubiektGT.dbo.SS_Subskrypcje s on s.SubID = zs.SubiektID
                        where
                            StatusZatwierdzenia = 0
                            and d.Typ = 32
                            and d.DeletedAt is null
                            and delivery_id is not null
							" + (wyroznikMapowaniaKategorii is null ? "" : "and dbo.fn_getCategoryIdentifierFromDescription(opis) = " + wyroznikMapowaniaKategorii.ToString()) + StringTable.CachedString2171());
                }
                else
                {

                    r = sqlSrv.Query(@"
                        select
	                        ElementSlownika,
	                        delivery_id
                        from
	                        dok_Naglowek
                        left join
	                        FDB_SLOWNIKI_ELEMENTY on ElementSlownikaTyp = plk_PlkID and Typ = 2236 and TypSlownika = 4
                        left join
	                        fdb_SrcSerwer on IndeksSerwer = Indeks
                        left join
	                        FDB_SUBSKRYPCJE on SubiektID = SubID
                        where
	                        StatusZatwierdzenia = 0
                            and typ = 32
                            and DataUsuniecia is null
                            and delivery_id is not null
							" + (wyroznikMapowaniaKategorii is null ? "" : "and dbo.fn_getCategoryIdentifierFromDescription(Opis) = " + wyroznikMapowaniaKategorii.ToString()) + StringTable.CachedString2171());
                }

                foreach (OrderedDictionary row in r)
                {
                    // delivery_id is passed as the first constructor argument and ElementSlownika
                    // as the second.
                    zamowieniaOczekujaceNaRealizacje.Add(new LocalRemoteIdPair(Convert.ToInt64(row["delivery_id"]), Convert.ToInt64(row["ElementSlownika"])));
                }
            }

            return zamowieniaOczekujaceNaRealizacje;
        }

        /// <summary>
        /// Deletes category mappings with one statement on the instance connection, outside any
        /// transaction. The SferaNexo instance uses a different statement prefix, and the variant
        /// filter and suffix are shared by both.
        /// </summary>
        public void WyczyscMapowanieKategorii()
        {
            string query_delete_kategorie = StringTable.CachedString2178() + (wyroznikMapowaniaKategorii is null ? "" : "and dbo.fn_getCategoryIdentifierFromDescription(opis) = " + wyroznikMapowaniaKategorii.ToString()) + StringTable.CachedString2179();

            if (this is SferaNexo)
            {
                query_delete_kategorie = StringTable.CachedString2180() + (wyroznikMapowaniaKategorii is null ? "" : "and dbo.fn_getCategoryIdentifierFromDescription(opis) = " + wyroznikMapowaniaKategorii.ToString()) + StringTable.CachedString2179();
            }

            sqlSrv.Execute(query_delete_kategorie);
        }
        /// <summary>
        /// Reads the mapping rows with typSlownika 3 and typ 2256, the same pair
        /// ZapiszMapowanieKategorii deletes and inserts. The table is chosen by instance type.
        /// </summary>
        public List<LocalRemoteIdPair> WczytajMapowanieKategorii()
        {
            List<LocalRemoteIdPair> mappings = new List<LocalRemoteIdPair>();
            string query_get_kategorie = "select elementSlownika, opis from fdb_slowniki_elementy where typSlownika = " + 3 + " and typ = " + 2256 + "";

            if (this is SferaNexo)
            {
                query_get_kategorie = "select elementSlownika, opis from gt_slownikikonfig where typSlownika = " + 3 + " and typ = " + 2256 + "";
            }
            List<OrderedDictionary> query_result;

            // With a variant, only rows with that wariant are read. Without one, only rows whose
            // wariant is null or an empty string are read.
            if (wyroznikMapowaniaKategorii.HasValue)
            {
                query_get_kategorie += " and wariant = " + wyroznikMapowaniaKategorii + StringTable.CachedString2184();
            }
            else
            {
                query_get_kategorie += " and isnull(wariant,'') = ''";
            }
            query_result = sqlSrv.Query(query_get_kategorie);

            foreach (OrderedDictionary row in query_result) 
            {
                // elementSlownika becomes local_id and opis becomes remote_id. Every opis must
                // hold an integer string, or Convert.ToInt32 throws and no list is returned.
                mappings.Add(new LocalRemoteIdPair()
                {
                    local_id = Convert.ToInt32(row["elementSlownika"]),
                    remote_id = Convert.ToInt32(row["opis"])
                });
            }
            return mappings;
        }

        /// <summary>
        /// Replaces the whole mapping set for the current variant in one transaction: a delete,
        /// then inserts in batches. Any exception rolls everything back and is rethrown. An empty
        /// list only deletes, which leaves no mappings for that variant.
        /// </summary>
        public void ZapiszMapowanieKategorii(List<LocalRemoteIdPair> mapping)
        {
            try
            {
                sqlSrv.BeginTransaction();

                string dbTableName = "fdb_slowniki_elementy";

                if (this is SferaNexo)
                {
                    dbTableName = "gt_slownikikonfig";
                }

                string query_delete_kategorie = string.Format("delete from {0} where typSlownika = " + 3 + " and typ = " + 2256 + "", dbTableName);

                // The delete filter matches the one WczytajMapowanieKategorii reads with, so only
                // the current variant's rows are replaced.
                if (!wyroznikMapowaniaKategorii.HasValue)
                {
                    query_delete_kategorie += " and isnull(wariant,'') = ''";
                }
                else
                {
                    query_delete_kategorie += " and wariant = " + wyroznikMapowaniaKategorii;
                }
                sqlSrv.Execute(query_delete_kategorie);

                if (mapping.Any())
                {
                    // Each INSERT carries at most 500 value tuples, half of SQL Server's limit of
                    // 1000 rows for one VALUES list.
                    int iloscNaRaz = 500;
                    int pages = Helper.GetPagesCount(mapping.Count(), iloscNaRaz);
                    for (int i = 0; i < pages; i++)
                    {
                        // Page i covers entries i*500 to i*500+499. For example, page 2 takes
                        // entries 1000 to 1499, or fewer on the last page.
                        IEnumerable<LocalRemoteIdPair> mappingPage = mapping.Skip(i * iloscNaRaz).Take(iloscNaRaz);

                        StringBuilder query_mapowanie_kategorii_insert_query = new StringBuilder(string.Format(
                            @"insert into " + dbTableName + @"(fkSlownikiID, elementSlownika, opis, typSlownika, typ, akcja, editTag, editStatus, import, danePomocnicze, wariant) values",
                            dbTableName));

                        foreach (LocalRemoteIdPair mappingEntry in mappingPage)
                        {
                            // remote_id is written as quoted text into opis. The constants 3 and
                            // 2256 match the read and delete filters. wariant gets the variant, or
                            // 0 when there is none.
                            query_mapowanie_kategorii_insert_query.Append(
                                $"(0, {mappingEntry.local_id}, '{mappingEntry.remote_id}', 3, 2256, 0, -1, 0, 0, 0,{(wyroznikMapowaniaKategorii == null ? "0" : wyroznikMapowaniaKategorii.ToString())}),");
                        }
                        // Removes the trailing comma left after the last tuple.
                        sqlSrv.Execute(query_mapowanie_kategorii_insert_query.ToString().TrimEnd(','));
                    }
                }
                sqlSrv.Commit();
            }
            catch
            {
                sqlSrv.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Builds a connection from Settings. With Windows authentication, the password and
        /// integrated-security value are passed as null. Otherwise the password is read through
        /// GetStringMasked. The caller owns the returned object and disposes it with using.
        /// </summary>
        public static SqlSrv GetSqlSrv()
        {
            string sqlServerHost = Settings.GetString("ss_host");
            string sqlServerLogin = Settings.GetString(StringTable.StringAt1976());
            string sqlServerPassword = null;
            string sqlServerIntegratedSecurity = null;
            bool useTrustedConnection = Settings.GetBool("ss_is_win_auth");

            if (!useTrustedConnection)
            {
                sqlServerIntegratedSecurity = Settings.GetString(StringTable.CachedString2119());
                sqlServerPassword = Settings.GetStringMasked("ss_password");
            }
            else
            {
                sqlServerIntegratedSecurity = null;
                sqlServerPassword = null;
            }

            return new SqlSrv(useTrustedConnection, sqlServerIntegratedSecurity, sqlServerPassword, sqlServerHost, sqlServerLogin);
        }

        /// <summary>
        /// Marks rtm_orders rows as imported and writes one statement per flag, all in a single
        /// transaction that is rolled back and rethrown on any error. The sequence is enumerated
        /// several times, so it must give the same items on each pass.
        /// </summary>
        public static void SetOrdersAsImported(IEnumerable<OrderImportFlag> orderImportFlags)
        {
            // True when every flag has order_id 0. It is also true for an empty input, where 0
            // equals 0.
            bool isForAllOrders = orderImportFlags.Where(o => o.order_id == 0).Count() == orderImportFlags.Count();

            using (SqlSrv sqlSrv = GetSqlSrv())
            {
                try
                {
                    sqlSrv.BeginTransaction();

                    // Schema objects are ensured inside the same transaction, before any update
                    // touches them.
                    EnsureSchemaObjects(sqlSrv, GetDbSchema());

                    // For an empty input, only the schema step runs before the commit.
                    if (orderImportFlags.Any())
                    {
                        // In this case the rows are matched on the order_id column, here always 0,
                        // and subiekt_delivery_id is cleared as well.
                        if (isForAllOrders)
                        {
                            sqlSrv.Execute(
                                $@"update	
		                                    {GetDbSchema()}rtm_orders
	                                    set
		                                    imported = 1,
                                            subiekt_delivery_id = null,
                                            subiekt_order_local_guid = null,
                                            subiekt_int_order_id = null,
                                            subiekt_ext_order_id = null,
                                            imported_at = getdate(),
						                    import_alert = 0,
                                            imported_by_alert = ''
	                                    where
		                                    imported = 0
                                            and order_id in ({(string.Join(",", orderImportFlags.Select(o => SqlSrv.Escape(Convert.ToString(o.order_id)))))})
		                                            {(wyroznikMapowaniaKategorii is null ? "" : StringTable.CachedString2196() + wyroznikMapowaniaKategorii + StringTable.TextItem20())}{StringTable.CachedString2179()}");
                        }
                        else
                        {
                            // Otherwise the flags' order_id values are matched against the ID
                            // column, and subiekt_delivery_id is left alone.
                            sqlSrv.Execute(
                                $@"update	
		                                    {GetDbSchema()}rtm_orders
	                                    set
		                                    imported = 1,
                                            subiekt_order_local_guid = null,
                                            subiekt_int_order_id = null,
                                            subiekt_ext_order_id = null,
                                            imported_at = getdate(),
						                    import_alert = 0,
                                            imported_by_alert = ''
	                                    where
		                                    imported = 0
                                            and ID in ({(string.Join<long>(",", orderImportFlags.Select<OrderImportFlag, long>(o => o.order_id)))})
		                                    {(wyroznikMapowaniaKategorii is null ? "" : StringTable.CachedString2196() + wyroznikMapowaniaKategorii + StringTable.TextItem20())}{StringTable.CachedString2179()}");
                        }

                        // Each flag gets its own statement carrying order_id, sub_id and the three
                        // notes, escaped, plus the variant when one is set.
                        foreach(var orderFlag in orderImportFlags)
                        {
                            sqlSrv.Execute(
                                $"{StringTable.CachedString2199()}{GetDbSchema()}{StringTable.CachedString2200()}{StringTable.CachedString2201()}{orderFlag.order_id},{SqlSrv.Escape(orderFlag.sub_id)},{SqlSrv.Escape(orderFlag.notes1)},{SqlSrv.Escape(orderFlag.notes2)},{SqlSrv.Escape(orderFlag.notes3)}{StringTable.CachedString2191()}{(wyroznikMapowaniaKategorii is null ? StringTable.CachedString2094() : StringTable.TextItem20() + wyroznikMapowaniaKategorii + StringTable.TextItem20())}{StringTable.CachedString2202()}");
                        }
                    }

                    sqlSrv.Commit();
                }
                catch
                {
                    sqlSrv.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Changes column nullability only when no variant is set. It uses a SqlSrv built with the
        /// parameterless constructor, not GetSqlSrv.
        /// </summary>
        internal static void EnsureDbSchema()
        {
            string schema = GetDbSchema();

            if (wyroznikMapowaniaKategorii is null)
            {
                using (SqlSrv sqlSrv = new SqlSrv())
                {
                    // update imported_at column
                    if (sqlSrv.ObjectExists(schema + "rtm_orders", SqlSrv.DbObjectType.U))
                    {
                        List<OrderedDictionary> detailsImportNotOurByActionReader = sqlSrv.Query("select  IS_NULLABLE from " + schema + "information_schema.columns where 1=1 and table_name='rtm_orders' and column_name='imported_at'");

                        bool is_modifying_necessary = false;

                        foreach (OrderedDictionary row3 in detailsImportNotOurByActionReader)
                        {
                            // A missing column yields no row, and a null value becomes "". Either
                            // way nothing is altered. Only a non-empty value other than "NO"
                            // triggers the change.
                            string IS_NULLABLE = SqlSrv.Coalesce<string>(row3[0], "");
                            if (IS_NULLABLE != "NO" && !string.IsNullOrEmpty(IS_NULLABLE))
                            {
                                is_modifying_necessary = true;
                            }
                        }

                        if (is_modifying_necessary)
                        {
                            // This alter runs outside a transaction.
                            sqlSrv.Execute("alter table " + schema + "rtm_orders alter column imported_at datetime not null");
                        }
                    }
                    if (sqlSrv.ObjectExists(schema + "rtm_order_details", SqlSrv.DbObjectType.U))
                    {
                        List<OrderedDictionary> orderDetailsImportNotOurByActionReader = sqlSrv.Query("select  IS_NULLABLE from " + schema + "information_schema.columns where 1=1 and table_name='rtm_order_details' and column_name='import_not_our_by_action'");

                        bool is_modifying_necessary = false;

                        foreach (OrderedDictionary row3 in orderDetailsImportNotOurByActionReader)
                        {
                            string IS_NULLABLE = SqlSrv.Coalesce<string>(row3[0], "");
                            if (IS_NULLABLE != "NO" && !string.IsNullOrEmpty(IS_NULLABLE))
                            {
                                is_modifying_necessary = true;
                            }
                        }

                        if (is_modifying_necessary)
                        {
                            // The preparatory statement and the alter run in one transaction, so
                            // if either fails both are rolled back and the error is rethrown.
                            sqlSrv.BeginTransaction();

                            try
                            {
                                sqlSrv.Execute(
                                    StringTable.CachedString2193() + schema + StringTable.CachedString2211() + StringTable.CachedString2212() +
                                    StringTable.CachedString2213() + schema + StringTable.CachedString2211() + StringTable.CachedString2214() +
                                    StringTable.CachedString2215() + StringTable.CachedString2216() + StringTable.CachedString2217() + StringTable.CachedString2218());

                                sqlSrv.Execute("alter table " + schema + StringTable.CachedString2219());

                                sqlSrv.Commit();
                            }
                            catch
                            {
                                sqlSrv.Rollback();
                                throw;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether the customer is treated as a person. The sprzedaz_kontrahent setting is
        /// cast to TypKontrahenta.
        /// </summary>
        protected static bool JestOsoba(Customer customer)
        {
            bool jest_osoba = false;
            var kontrahent = (Sfera.TypKontrahenta)Settings.GetInt("sprzedaz_kontrahent");
            // In Auto mode, a customer is a person only when not a company and with both first and
            // last name non-empty.
            if (kontrahent == Sfera.TypKontrahenta.Auto)
            {
                if (!customer.IsCompany() && !string.IsNullOrEmpty(customer.first_name) && !string.IsNullOrEmpty(customer.last_name))
                {
                    jest_osoba = true;
                }
            }
            else
            {
                // In any other mode the setting decides alone: only the Osoba value gives true.
                jest_osoba = kontrahent == Sfera.TypKontrahenta.Osoba;
            }

            return jest_osoba;
        }
    }
}
