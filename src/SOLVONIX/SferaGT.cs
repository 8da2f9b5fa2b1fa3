/*
 * Connects the program to an ERP database in two ways: a SqlSrv for direct SQL, and two COM
 * sessions (gt and sgt) created lazily, so the COM login happens on the first Value access and not
 * in Init. Init takes its connection details from its arguments or from Settings, builds both of
 * these and then runs AfterInit. AfterInit checks the license against a value read over SQL,
 * prepares the schema once per process and may install change tracking. ProcessOrder records an
 * incoming order in SQL and carries over flags from an existing row. Close ends the sgt session
 * and releases both COM objects, and Dispose wraps Close. Price lists, extra fields, custom field
 * definitions and the goods manager are loaded on first read and reused after that.
 */
using App.Resources2;
using Broker;
using Broker.BrokerTypes;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.ServiceProcess;
using System.Windows.Forms;
using static SOLVONIX.Sfera;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {

        /// <summary>
        /// Supplies the temp path used for the COM login and the checks run in the gt and sgt
        /// factories and in CheckLicense.
        /// </summary>
        protected License license;

        //Subiekt.API
        protected Lazy<InsERT.GT> gt;
        protected Lazy<InsERT.Subiekt> sgt;
        /// <summary>
        /// Wraps the same Lazy as sgt, so reading or replacing it acts on the one session.
        /// </summary>
        protected Lazy<InsERT.Subiekt> Subiekt { get => sgt; set => sgt = value; }

        protected List<IdNamePair> magazyny;
        protected List<IdValuePair> _cenniki;
        protected Dictionary<string, string> _polaWlasne;
        protected IEnumerable<RozszerzonePoleWlasne> _rozszerzonePolaWlasne;

        /// <summary>
        /// The expression is evaluated again on every read. Setting values 1 to 6 map to their
        /// sources, 7 throws NotImplementedException, and any other value, 0 included, falls
        /// through to ZNazw.
        /// </summary>
        private Sfera.ZrodloCech zrodloCech =>
            Settings.GetInt(StringTable.StringAt1892()) switch
            {
                1 => Sfera.ZrodloCech.ZWartosci,
                2 => Sfera.ZrodloCech.ZUwag,
                3 => Sfera.ZrodloCech.ZOpisow,
                4 => Sfera.ZrodloCech.ZPolWlasnych,
                5 => Sfera.ZrodloCech.ZWlasciwosciModelu,
                6 => Sfera.ZrodloCech.ZRozszerzonychPolWlasnych,
                7 => throw new NotImplementedException("Źródło informacji o cechach nie jest kompatybilne z wersją programu SubSync 2"),
                _ => Sfera.ZrodloCech.ZNazw
            };

        /// <summary>
        /// GetPriceLists runs on the first read. A null result is not cached, so the next read
        /// calls it again.
        /// </summary>
        protected List<IdValuePair> cenniki
        {
            get
            {
                if (_cenniki == null)
                {
                    _cenniki = GetPriceLists();
                }

                return _cenniki;
            }
        }

        /// <summary>
        /// Loaded on the first read in the same way as cenniki; a null result makes the next read
        /// load it again.
        /// </summary>
        protected Dictionary<string, string> polaWlasne
        {
            get
            {
                if (_polaWlasne == null)
                {
                    _polaWlasne = GetExtraFieldValues();
                }

                return _polaWlasne;
            }
        }

        /// <summary>
        /// Loaded on first use like the other caches, so every read after the first returns the
        /// same definitions.
        /// </summary>
        protected IEnumerable<RozszerzonePoleWlasne> rozszerzonePolaWlasne
        {
            get
            {
                if (_rozszerzonePolaWlasne == null)
                {
                    _rozszerzonePolaWlasne = GetCustomFieldDefinitions();
                }

                return _rozszerzonePolaWlasne;
            }
        }

        /// <summary>
        /// Close does nothing unless this is true, and IsOpened reports it.
        /// </summary>
        protected bool isOpened = false;
        /// <summary>
        /// Stops Close from running twice at once. If a handler of the close event calls Close
        /// again, that call returns at once.
        /// </summary>
        private bool isClosing = false;

        /// <summary>
        /// The first read goes through sgt.Value, so it triggers the COM login if the session
        /// doesn't exist yet.
        /// </summary>
        private InsERT.TowaryManager towary
        {
            get
            {
                if (towaryManagerCache == null)
                {
                    towaryManagerCache = sgt.Value.TowaryManager;
                }

                return towaryManagerCache;
            }
        }
        private InsERT.TowaryManager towaryManagerCache;
        private const int ProtocolVersion = 2;

        /// <summary>
        /// These column names and query texts are loaded once for each instance from StringTable.
        /// </summary>
        private readonly string LongIdColumn = StringTable.CachedString2177();
        private readonly string StringIdColumn = StringTable.LoadString2515();
        private readonly string ReturnsQueryFormat = StringTable.Text6357();
        private readonly string ReturnPositionsQuery = StringTable.Text6358();
        private readonly string ReturnNameQuery = StringTable.Text6359();
        private readonly string ReturnIdsQuery = StringTable.Text6360();
        private readonly string remoteOrderQuery = StringTable.Text6361();
        private readonly string paragonQuery = StringTable.Text6362();

        /// <summary>
        /// Sets the version to GT, so the Init factories take the temp path from the license.
        /// </summary>
        public SferaGT(License license)
        {
            this.license = license;
            wersjaSubiekta = WersjaSubiekta.GT;
        }

        /// <summary>
        /// integratedSecurity starts as true only when both user and password are null. When both
        /// server and database are null, every connection value, including the operator, is read
        /// from Settings and replaces the arguments that were passed.
        /// </summary>
        public override void Init(string sfera_server = null, string sfera_baza = null, string sfera_dbuser = null, string sfera_dbpass = null, string sfera_operator = null, string sfera_operator_haslo = null)
        {
            bool integratedSecurity = (sfera_dbuser == null && sfera_dbpass == null);
            // Clears an earlier stored error, so IsOpened does not rethrow an old problem after a
            // fresh Init.
            problemZeSferaException = null;

            if (sfera_server == null && sfera_baza == null)
            {
                sfera_server = Settings.GetString(StringTable.StringAt1978());
                sfera_baza = Settings.GetString(StringTable.StringAt1976());
                integratedSecurity = (Settings.GetInt("SS.sqldatasource.integratedsecurity") == 1);
                if (!integratedSecurity)
                {
                    sfera_dbuser = Settings.GetString("SS.sqldatasource.username");
                    sfera_dbpass = Settings.GetStringMasked("SS.sqldatasource.password");
                }
                else
                {
                    // Clears the credentials so that SqlSrv connects with integrated security.
                    sfera_dbuser = sfera_dbpass = null;
                }

                sfera_operator = Settings.GetString(StringTable.StringAt1977());
                sfera_operator_haslo = Settings.GetStringMasked(StringTable.CachedString5446());
            }

            sqlSrv = new SqlSrv(integratedSecurity, sfera_dbuser, sfera_dbpass, sfera_server, sfera_baza);

            // Runs on the first gt.Value. Lazy's default thread-safety mode caches an exception
            // from the factory, so a failed login is rethrown on every later access without trying
            // again.
            gt = new Lazy<InsERT.GT>(() =>
            {
                InsERT.GT gt = new InsERT.GT();

                string tmpPath = null;
                if (wersjaSubiekta == WersjaSubiekta.GT)
                {
                    tmpPath = license.TmpPath;
                }
                else if (wersjaSubiekta == WersjaSubiekta.NEXO)
                {
                    tmpPath = "";
                }

                try
                {
                    if (wersjaSubiekta != WersjaSubiekta.NEXO) //Nie dotyczy wersji Nexo
                    {
                        // When messages are turned off, the session runs without visible UI and
                        // without message output.
                        if (Settings.GetBool(Constants.TgWyswietlajKomunikaty) == false)
                        {
                            gt.AutoUstawNiewidoczne();
                            gt.WyprowadzajKomunikaty = false;
                        }

                        // 1 writes a log file named from DateTime.Now, 2 also adds a Trace
                        // listener writing to tmpPath with a yyyy-MM-dd_HH-mm-ss stamp, and 3 sets
                        // direct logs. Other values leave logging unchanged.
                        switch (Settings.GetInt(Constants.TgLogowanieZapisywanieInformacji))
                        {
                            case 1:
                                gt.AutoZapisywalnyDziennik = InsERT.TypZapisywalnyDziennik.zdPrzenoszenie;
                                gt.AutoDzienniki.Utworz(DateTime.Now + "_SubSync.log");
                                break;
                            case 2:
                                gt.AutoZapisywalnyDziennik = InsERT.TypZapisywalnyDziennik.zdPrzenoszenie;
                                gt.AutoDzienniki.Utworz(DateTime.Now + "_SubSync.log");
                                Trace.Listeners.Add(new TextWriterTraceListener(tmpPath + "\\" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + "_SubSync.debug.log"));
                                break;
                            case 3:
                                gt.AutoZapisywalnyDziennik = InsERT.TypZapisywalnyDziennik.zdPrzenoszenie;
                                gt.AutoDzienniki.UstawBezposrednie();
                                break;
                        }
                    }

                    gt.Produkt = InsERT.TypProduktu.gtaProduktGT;
                    gt.Serwer = sfera_server;
                    gt.Wersja = InsERT.TypWersji.gtaWersja20xx;
                    // A return value of 0 means the login failed. It is turned into an exception
                    // that names the operator.
                    if (gt.UstawStanowisko(sfera_baza, sfera_operator, sfera_operator_haslo, tmpPath) == 0)
                    {
                        throw new Exception("Nie udało się zalogować do programu. Możliwe, że opiekun " + sfera_operator + " jest zalogowany na stanowisku");
                    }

                    license.CheckKod(gt.CDNUtils.Get.Konfig);

                    return gt;
                }
                catch (Exception ex)
                {
                    EventLog.Write(ex, ex.Message + " : " + ex.StackTrace);
                    throw ex;
                }
            });

            // Mirrors the gt factory but logs in with Zaloguj.
            sgt = new Lazy<InsERT.Subiekt>(() =>
            {
                InsERT.Subiekt subiekt = new InsERT.Subiekt();

                string tmpPath = null;
                if (wersjaSubiekta == WersjaSubiekta.GT)
                {
                    tmpPath = license.TmpPath;
                }
                else if (wersjaSubiekta == WersjaSubiekta.NEXO)
                {
                    tmpPath = "";
                }

                try
                {
                    if (wersjaSubiekta != WersjaSubiekta.NEXO) //Nie dotyczy wersji NEXO_PRO
                    {
                        if (Settings.GetBool(Constants.TgWyswietlajKomunikaty) == false)
                        {
                            subiekt.AutoUstawNiewidoczne();
                            subiekt.WyprowadzajKomunikaty = false;
                        }

                        switch (Settings.GetInt(Constants.TgLogowanieZapisywanieInformacji))
                        {
                            case 1:
                                subiekt.AutoZapisywalnyDziennik = InsERT.TypZapisywalnyDziennik.zdPrzenoszenie;
                                subiekt.AutoDzienniki.Utworz(DateTime.Now + "_SubSync.log");
                                break;
                            case 2:
                                subiekt.AutoZapisywalnyDziennik = InsERT.TypZapisywalnyDziennik.zdPrzenoszenie;
                                subiekt.AutoDzienniki.Utworz(DateTime.Now + "_SubSync.log");
                                Trace.Listeners.Add(new TextWriterTraceListener(tmpPath + "\\" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + "_SubSync.debug.log"));
                                break;
                            case 3:
                                subiekt.AutoZapisywalnyDziennik = InsERT.TypZapisywalnyDziennik.zdPrzenoszenie;
                                subiekt.AutoDzienniki.UstawBezposrednie();
                                break;
                        }
                    }

                    subiekt.Produkt = InsERT.TypProduktu.gtaProduktGT;
                    subiekt.Serwer = sfera_server;
                    subiekt.Wersja = InsERT.TypWersji.gtaWersja20xx;
                    if (subiekt.Zaloguj(sfera_baza, sfera_operator, sfera_operator_haslo, tmpPath) == 0)
                    {
                        throw new Exception("Nie udało się zalogować do programu. Możliwe, że opiekun " + sfera_operator + " jest zalogowany na stanowisku");
                    }

                    // Reads gt.Value, so the first access to sgt also creates and logs in the gt
                    // session.
                    license.CheckKod(gt.Value.CDNUtils.Get.Konfig);

                    return subiekt;
                }
                catch (Exception ex)
                {
                    EventLog.Write(ex, ex.Message + " : " + ex.StackTrace);
                    throw ex;
                }
            });

            // Runs the SQL-only steps at once, while both COM sessions are still not created.
            AfterInit();
        }

        /// <summary>
        /// The order matters: a license failure throws before the schema is touched, and change
        /// tracking is installed only after the schema is prepared.
        /// </summary>
        protected void AfterInit()
        {
            CheckLicense();

            PrzygotujBaze(sqlSrv);

            if (Settings.GetBool(StringTable.StringAt1956()))
            {
                InstalujSledzenieZmian();
            }
        }

        /// <summary>
        /// The static BazaPrzygotowana flag makes the work run once per process. Without a SqlSrv,
        /// a temporary one is created and disposed. The flag is set only after EnsureSchema
        /// returns, so a failure lets the next call try again.
        /// </summary>
        public static void PrzygotujBaze(SqlSrv _sqlSrv = null)
        {
            if (BazaPrzygotowana)
            {
                return;
            }

            if (_sqlSrv == null)
            {
                using (SqlSrv s = new SqlSrv())
                {
                    EnsureSchema(s);
                }
            }
            else
            {
                EnsureSchema(_sqlSrv);
            }

            BazaPrzygotowana = true;
        }

        /// <summary>
        /// Passes no SqlSrv, so on a first run the schema is prepared through a new default
        /// connection. An extension hook then runs if one is registered.
        /// </summary>
        protected override void _PrzygotujBaze()
        {
            PrzygotujBaze();

            if (RtExtensions.MethodExists("_PrzygotujBaze"))
            {
                RtExtensions.Invoke<bool>("_PrzygotujBaze", this, false);
            }
        }

        /// <summary>
        /// Triggers the sgt login, and so the gt login too, if neither has happened yet.
        /// </summary>
        public override string Wersja()
        {
            return sgt.Value.WersjaTekst;
        }

        /// <summary>
        /// A failed SQL read is logged and replaced by a generic exception. A null or empty value
        /// throws a different exception, and only a non-empty value reaches CheckNIP.
        /// </summary>
        private void CheckLicense()
        {
            string krajGlownyId = null;

            try
            {
                krajGlownyId = sqlSrv.GetValue(StringTable.Text6363());
            }
            catch (Exception ex)
            {
                EventLog.Write(ex);
                throw new Exception(StringTable.LookupString5919());
            }

            if (string.IsNullOrEmpty(krajGlownyId))
            {
                throw new Exception(StringTable.LookupString5920());
            }

            license.CheckNIP(krajGlownyId);
        }

        /// <summary>
        /// Looks for an existing row for this order, narrowed by sub_id and by the mapping
        /// discriminator when they are set. It copies that row's three flags and its document id,
        /// runs a statement keyed by both ids, and then writes one full record for the order.
        /// </summary>
        internal override void ProcessOrder(long order_id, Order order, RegulaPodatkowa regula)
        {
            bool trusted = false;
            bool paid = false;
            bool kasaBezRachunku = false;

            // Kept as the unquoted SQL literal NULL, because it is put into the final statement
            // without quotes.
            string sferaDocId = "NULL";

            // Either a quoted, escaped JSON string or the unquoted literal NULL, so it can be
            // placed straight into the statement.
            string jsonRegulaPodatkowa = regula == null ? "NULL" : $"'{SqlSrv.Escape(JsonConvert.SerializeObject(regula))}'";

            string orderId = SqlSrv.Escape($"{order.id}");

            Sfera.TypDokumentuZamowienia docType = Sfera.GetValueById(Settings.GetPrefixValueInt(StringTable.StringAt1915()));

            // When this setting is on and the document type includes ZK, the id starts from a
            // StringTable value instead of NULL. A document id found in an existing row still
            // takes its place.
            if (Settings.GetBool(StringTable.GetString3088()) && docType.HasFlag(Sfera.TypDokumentuZamowienia.ZK))
            {
                sferaDocId = StringTable.StringAt1872();
            }

            string query = $"{StringTable.LookupString5653()}{StringTable.Text6364()}{orderId}'{StringTable.CachedString2170()}"
                + (!Sfera.wyroznikMapowaniaKategorii.HasValue ? "" : StringTable.CachedString2092() + Sfera.wyroznikMapowaniaKategorii.ToString());

            if (!string.IsNullOrEmpty(order.sub_id))
            {
                query += StringTable.LookupString5655() + SqlSrv.Escape(order.sub_id) + "'";
            }

            OrderedDictionary existingDocument = sqlSrv.GetRow(query);

            if (existingDocument != null)
            {
                trusted = Convert.ToBoolean(existingDocument[StringTable.LoadString2524()]);
                paid = Convert.ToBoolean(existingDocument[StringTable.LoadString2525()]);
                kasaBezRachunku = Convert.ToBoolean(existingDocument[StringTable.LoadString2526()]);

                // A missing or empty stored id turns back into NULL so that the built statement
                // stays valid.
                sferaDocId = SqlSrv.Coalesce(existingDocument[StringTable.LoadString2528()], "NULL");

                if (string.IsNullOrEmpty(sferaDocId))
                {
                    sferaDocId = "NULL";
                }
            }

            query = StringTable.Text6365()
                + $"{StringTable.LookupString5657()}{order_id}{StringTable.LookupString5658()}{orderId}{StringTable.CachedString2086()}"
                + StringTable.CachedString2170()
                + (!Sfera.wyroznikMapowaniaKategorii.HasValue ? "" : StringTable.CachedString2092() + Sfera.wyroznikMapowaniaKategorii.ToString())
                + StringTable.CachedString2179();

            // With a sub_id, this variant replaces the statement above rather than adding to it.
            if (!string.IsNullOrEmpty(order.sub_id))
            {
                query = StringTable.Text6365()
                    + $"{StringTable.LookupString5657()}{order_id}{StringTable.LookupString5659()}{orderId}{StringTable.LookupString5660()}{SqlSrv.Escape(order.sub_id)}{StringTable.LoadString2772()}"
                    + StringTable.CachedString2170()
                    + (!Sfera.wyroznikMapowaniaKategorii.HasValue ? "" : StringTable.CachedString2092() + Sfera.wyroznikMapowaniaKategorii.ToString())
                    + StringTable.CachedString2179();
            }

            // The next statement writes the flags as True or False text inside quotes, while
            // want_invoice is written as 1 or 0.
            sqlSrv.Execute(query);

            //ustaw informację czy klient chce rachunek
            sqlSrv.Execute($"{StringTable.Text6366()}{StringTable.CachedString2201()}{order_id}'"
                + $"{StringTable.LoadString2759()}{orderId}'"
                + $"{StringTable.LoadString2759()}{SqlSrv.Escape(order.sub_id)}'"
                + $"{StringTable.LoadString2759()}{trusted}'"
                + $"{StringTable.LoadString2759()}{paid}'"
                + $"{StringTable.LoadString2759()}{kasaBezRachunku}'"
                + $"{StringTable.LoadString2759()}{(order.want_invoice ? 1 : 0)}'"
                + $"{StringTable.StringAt1852()}{sferaDocId}"
                + $"{StringTable.StringAt1852()}{(!Sfera.wyroznikMapowaniaKategorii.HasValue ? "NULL" : Sfera.wyroznikMapowaniaKategorii.ToString())}"
                + $"{StringTable.LoadString2759()}{SqlSrv.Escape(order.DocumentType.ToString(StringTable.StringAt1881()))}'"
                + $"{StringTable.StringAt1852()}{jsonRegulaPodatkowa}{StringTable.CachedString2202()}");
        }

        /// <summary>
        /// Builds its query from both ids, with the order id quoted as text.
        /// </summary>
        private void QueryById(int orderDocId, long orderId)
        {
            sqlSrv.Query(StringTable.Text6365() + $"{StringTable.LookupString5664()}{orderDocId}{StringTable.LookupString5665()}{orderId}'");
        }

        /// <summary>
        /// COM teardown happens only if sgt was created. The order is: log, close SQL, raise the
        /// close event with null, end the session, then release sgt and gt.
        /// </summary>
        public override void Close()
        {
            if (!isClosing && isOpened)
            {
                isClosing = true;
                isOpened = false;

                if (sgt.IsValueCreated && sgt.Value != null)
                {
                    EventLog.Write(StringTable.Text6367(), EventLog.EventType.Information);
                    sqlSrv.Close();
                    OnSferaZamknieciePolaczenia(null);
                    sgt.Value.Zakoncz();
                    Sfera.ReleaseComObject(sgt.Value);
                    Sfera.ReleaseComObject(gt.Value);
                }

                isClosing = false;
            }
        }

        /// <summary>
        /// Any exception from Close is logged and swallowed, so Dispose does not throw it on.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                EventLog.Write(ex, StringTable.Text6368());
            }
        }

        /// <summary>
        /// Loads the goods item and removes every feature whose Id equals usunCecheId. It saves
        /// only if something was removed and always closes the item. With the default 0, only
        /// features whose Id is 0 are removed.
        /// </summary>
        public void UsunCecheTW(int twId, int usunCecheId = 0)
        {
            dynamic towar = towary.Wczytaj(twId);

            if (towar.CechyWartosci.Liczba > 0)
            {
                bool modified = false;
                foreach (InsERT.TwCecha cecha in towar.CechyWartosci)
                {
                    if (cecha.Id == usunCecheId)
                    {
                        cecha.Usun();
                        modified = true;
                    }
                }

                if (modified) towar.Zapisz();
            }

            towar.Zamknij();
        }

        /// <summary>
        /// A stored session error is thrown first, so callers see it instead of a false.
        /// </summary>
        public override bool IsOpened()
        {
            if (problemZeSferaException != null)
            {
                throw problemZeSferaException;
            }

            return isOpened;
        }

        /// <summary>
        /// The id is written only when it differs. The first call triggers the sgt login.
        /// </summary>
        public void ZmienMagazyn(int magId)
        {
            if (sgt.Value.MagazynId != magId)
            {
                sgt.Value.MagazynId = magId;
            }
        }
    }
}
