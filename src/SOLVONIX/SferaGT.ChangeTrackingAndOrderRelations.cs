/*
 * Connects the InsERT GT integration to its SQL Server database through the shared sqlSrv
 * instance. It reads product sets, customers, order flags and SMS/e-mail status flags. It also
 * installs or removes SQL triggers, a function and a procedure whose names end in
 * ChangesTrackerSuffix, so several configurations can keep separate change tables side by side.
 * Change tracking runs as a cycle: InstalujSledzenieZmian creates the objects,
 * WyczyscMaskeProduktu clears handled bits from recorded masks, and the generated reset procedure
 * empties the tables. The static order-relation helpers open their own SqlSrv. They select
 * relations whose chosen status field is still 0, and can drop orders that a TraElem flag query
 * matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Broker;
using Broker.BrokerTypes;
using static SOLVONIX.ConfigEnums;
using InsERT;
using Settings = SOLVONIX.Settings;

namespace SOLVONIX
{
    /// <summary>
    /// Implementacja dla InsERT GT.
    /// </summary>
    public partial class SferaGT : Sfera
    {
        #region Sfera GT


        #region Articles Methods
        /// <summary>
        /// Returns the kod column of the CDN.Towary row with the given twr_Id, read through
        /// sqlSrv.GetValue. The id is an int, so it goes straight into the SQL text.
        /// </summary>
        private string GetSqlValueById(int id)
        {
            return sqlSrv.GetValue($"SELECT kod FROM [CDN].[Towary] (NOLOCK) WHERE twr_Id={id}");
        }

        /// <summary>
        /// Builds a ProductPack for a set article: the header reuses the article id as both id and
        /// local_id, and each item comes from one CDN.Komponenty row joined to its component's
        /// symbol. Nothing is returned half-built, because any failing check throws before the
        /// return.
        /// </summary>
        public override ProductPack PobierzKomplet(string symbol)
        {
            int idTowaru = PobierzIdTowaru(symbol);
            ProductPack resultPack = new ProductPack
            {
                id = idTowaru,
                local_id = idTowaru,
                symbol = symbol
            };

            var zestawNaglowki = sqlSrv.Query($@"
                SELECT K.id, K.ilosc_komponentu, T.kod AS SYMBOL
                FROM [CDN].[Komponenty] K(NOLOCK)
                JOIN [CDN].[Towary] T ON K.komponent_kod_id = T.twr_Id
                WHERE K.kod_id = {idTowaru}
                ");
            // No component rows means the article is not a set, so the call fails here instead of
            // returning an empty pack.
            if (zestawNaglowki.Count < 1)
            {
                throw new Exception(string.Format("Towar {0} nie jest zestawem.", symbol));
            }


            foreach (var zestawNaglowek in zestawNaglowki)
            {
                // id and local_id are both the Komponenty row id, not the component article id;
                // the component is identified by item_symbol.
                ProductPackItem item = new ProductPackItem
                {
                    id = Convert.ToInt32(zestawNaglowek["id"]),
                    local_id = Convert.ToInt32(zestawNaglowek["id"]),
                    item_quantity = Convert.ToDecimal(zestawNaglowek["ilosc_komponentu"]),
                    item_symbol = zestawNaglowek["SYMBOL"].ToString()
                };

                var ilosci = item.item_quantity;
                // Checks every component before it is added. A quantity of 0 or below, for example
                // -1, aborts the whole call even when earlier items were valid.
                if (ilosci <= 0)
                {
                    throw new Exception("Ilość pozycji nie może być równa 0.");
                }

                resultPack.items.Add(item);
            }
            return resultPack;
        }

        /// <summary>
        /// Creates the change-tracking function, procedure and triggers inside one sqlSrv
        /// transaction. Each object is created only when ObjectExists reports it absent, so running
        /// this again after a partial install adds just what is still missing. Any failure rolls
        /// back every object created in this call.
        /// </summary>
        public override void InstalujSledzenieZmian()
        {
            sqlSrv.BeginTransaction();
            try
            {
                // fn_GetArticlesMask takes a table of twr_Id values and returns MAX(mask) over
                // their matching rows in the visible (256) and invisible (128) change tables. If
                // an article has rows in both, the result is 256. With no matching rows, MAX
                // yields NULL.
                if (!sqlSrv.ObjectExists("fn_GetArticlesMask" + ChangesTrackerSuffix, SqlSrv.DbObjectType.FN))
                    sqlSrv.Execute($"CREATE FUNCTION fn_GetArticlesMask{ChangesTrackerSuffix}" +
                                   $"(@twr_idTable part TABLE READONLY)" +
                                   $@"
RETURNS BIGINT 
AS
BEGIN
	DECLARE @mask BIGINT;
	
	SELECT @mask = MAX(mask) 
	FROM ( 
		SELECT twr_id,gtm_TwrId,twg_TwrId,twl_TwrId,we_TowId,wl_TowId,mag_TowId,an_Id,cv.rowguid, 256 AS mask  FROM CDN.TraWersje (NOLOCK) tr INNER JOIN dbo.[changes_visible{ChangesTrackerSuffix}] cv(NOLOCK) ON cv.wersja=tr.tw_Wersja
		CROSS APPLY (SELECT twr_Id FROM @twr_idTable twr_idTable WHERE tr.tw_Id=twr_idTable.twr_Id) AS MATCH
		WHERE cdn.TraSprawdzRwers(tr.tw_Id)=1
		UNION ALL
		SELECT twr_id,gtm_TwrId,twg_TwrId,twl_TwrId,we_TowId,wl_TowId,mag_TowId,an_Id,cv.rowguid, 128 AS mask  FROM CDN.TraWersje (NOLOCK) tr INNER JOIN  dbo.[changes_invisible{ChangesTrackerSuffix}] cv (NOLOCK) ON cv.wersja=tr.tw_Wersja
		CROSS APPLY (SELECT twr_Id FROM @twr_idTable twr_idTable WHERE tr.tw_Id=twr_idTable.twr_Id) AS MATCH
		WHERE cdn.TraSprawdzRwers(tr.tw_Id)=1
		) t 
	RETURN @mask;
END" );

                // The procedure returns mask and rowguid for each changes_articles row whose
                // function result is not NULL, so articles without recorded versions are left out.
                if (!sqlSrv.ObjectExists("usp_changes_articles" + ChangesTrackerSuffix, SqlSrv.DbObjectType.P))
                    sqlSrv.Execute($"CREATE PROCEDURE usp_changes_articles{ChangesTrackerSuffix} AS " +
                                   $"SELECT r.mask, p.rowguid FROM dbo.[changes_articles{ChangesTrackerSuffix}] p(NOLOCK) CROSS APPLY dbo.fn_GetArticlesMask{ChangesTrackerSuffix}(p.twr_idTable) r WHERE r.mask IS NOT NULL;");

                if (!sqlSrv.ObjectExists("TI_AUD_TraWersje" + ChangesTrackerSuffix, SqlSrv.DbObjectType.TR))
                    sqlSrv.Execute($"CREATE TRIGGER TI_AUD_TraWersje{ChangesTrackerSuffix} ON CDN.TraWersje AFTER INSERT,UPDATE,DELETE AS " +
												   $"DECLARE @mask BIGINT;" +
												   $"SELECT @mask = dbo.fn_GetArticlesMask{ChangesTrackerSuffix}(r.twr_idTable);" +
												   $"IF @mask IS NOT NULL SELECT changes_winsert{ChangesTrackerSuffix}(r.twr_idTable," + 256.ToString() + ");");

                if (!sqlSrv.ObjectExists("TD_AUD_TraWersje" + ChangesTrackerSuffix, SqlSrv.DbObjectType.TR))
                    sqlSrv.Execute($"CREATE TRIGGER TD_AUD_TraWersje{ChangesTrackerSuffix} ON CDN.TraWersje AFTER DELETE AS " +
                                   $"DECLARE @mask BIGINT;" +
                                   $"SELECT @mask = dbo.fn_GetArticlesMask{ChangesTrackerSuffix}(r.twr_idTable);" +
                                   $"IF @mask IS NOT NULL SELECT changes_wdelete{ChangesTrackerSuffix}(r.twr_idTable," + 256.ToString() + ");");

                if (!sqlSrv.ObjectExists("TI_AUD_CRMCenyCennika" + ChangesTrackerSuffix, SqlSrv.DbObjectType.TR))
                    sqlSrv.Execute($"CREATE TRIGGER TI_AUD_CRMCenyCennika{ChangesTrackerSuffix} ON CDN.CRMCenyCennika AFTER INSERT,UPDATE,DELETE AS " +
                                   $"SELECT changes_winsert{ChangesTrackerSuffix}(3);");
                
                // The activity column chosen here must match the setting in
                // znacznikAktywnosciTowaru. Any value other than WWW, SerwisAukcyjny or Mobilny
                // keeps cen_Active.
                if (!sqlSrv.ObjectExists("TI_AUD_NAGCENNIK" + ChangesTrackerSuffix, SqlSrv.DbObjectType.TR))
                {
                    string kolumna = "cen_Active";
                    if (znacznikAktywnosciTowaru == ZnacznikAktywnosciTowaru.WWW)
                        kolumna = "cen_DoWww";
                    else if (znacznikAktywnosciTowaru == ZnacznikAktywnosciTowaru.SerwisAukcyjny)
                        kolumna = "cen_DoSerwisuAukcyjnego";
                    else if (znacznikAktywnosciTowaru == ZnacznikAktywnosciTowaru.Mobilny)
                        kolumna = "cen_DoSymfonii";

                    // The trigger counts inserted rows with the column set to 1 plus deleted rows
                    // with it set to 0. An update that switches one price list from 0 to 1 counts
                    // 1 (inserted) and 0 (deleted), giving 1. changes_winsert(3) then runs once,
                    // and only when the count is above 0.
                    sqlSrv.Execute(
                        $"CREATE TRIGGER TI_AUD_NAGCENNIK{ChangesTrackerSuffix} ON CDN.NAGCENNIK AFTER INSERT,UPDATE,DELETE " +
                        "AS " +
                        $@"BEGIN
	                SET NOCOUNT ON;
	                DECLARE @count BIGINT;
	
	                SELECT @count = COUNT(*) FROM (
		                SELECT 1 a 
		                FROM inserted i 
		                WHERE i.{kolumna}=1
		                UNION ALL
		                SELECT 1 a 
		                FROM deleted d
		                WHERE d.{kolumna}=0) t;

	                SELECT changes_winsert{ChangesTrackerSuffix}(3) WHERE @count>0;
                END");
                }

                // Only inserted rows with knt_CRMGIDTyp = 32 produce a changes_winsert(1) call,
                // one call per such row.
                if (!sqlSrv.ObjectExists("TI_AUD_CRMKarty" + ChangesTrackerSuffix, SqlSrv.DbObjectType.TR))
                    sqlSrv.Execute($"CREATE TRIGGER TI_AUD_CRMKarty{ChangesTrackerSuffix} ON CDN.CRMKarty AFTER INSERT,UPDATE AS " +
                                   $"SELECT changes_winsert{ChangesTrackerSuffix}(1) FROM inserted WHERE knt_CRMGIDTyp=32;");

                if (!sqlSrv.ObjectExists("TI_AUD_KARTYKAT" + ChangesTrackerSuffix, SqlSrv.DbObjectType.TR))
                    sqlSrv.Execute($"CREATE TRIGGER TI_AUD_KARTYKAT{ChangesTrackerSuffix} ON CDN.KARTYKAT AFTER INSERT,UPDATE AS " +
                                   $"SELECT changes_winsert{ChangesTrackerSuffix}(2);");

                // On a KARTYKAT delete, every deleted row with kat_GIDTyp = 16 calls both
                // changes_winsert(3) and changes_wdelete for its kat_TwrId with mask 256.
                if (!sqlSrv.ObjectExists("TI_AUD_KARTYKATTowary" + ChangesTrackerSuffix, SqlSrv.DbObjectType.TR))
                    sqlSrv.Execute($"CREATE TRIGGER TI_AUD_KARTYKATTowary{ChangesTrackerSuffix} ON CDN.KARTYKAT AFTER DELETE AS " +
                                   $"SELECT changes_winsert{ChangesTrackerSuffix}(3), changes_wdelete{ChangesTrackerSuffix}(d.kat_TwrId,256) FROM deleted d WHERE d.kat_GIDTyp=16;");
                
                if (!sqlSrv.ObjectExists("TI_AUD_KARTYCECH" + ChangesTrackerSuffix, SqlSrv.DbObjectType.TR))
                    sqlSrv.Execute($"CREATE TRIGGER TI_AUD_KARTYCECH{ChangesTrackerSuffix} ON CDN.KARTYCECH AFTER INSERT,UPDATE AS " +
                                   $"SELECT changes_winsert{ChangesTrackerSuffix}(2);");

                sqlSrv.Commit();
            }
            catch (Exception exc)
            {
                sqlSrv.Rollback();
                // Wraps the original exception, keeping its message, so callers see the same text
                // while the inner exception keeps the stack.
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Builds the names of the tracking objects and hands them to the overload that takes name
        /// lists. With wszystkie_wyrozniki_kategorii true, every name ends in '%' in place of this
        /// instance's ChangesTrackerSuffix.
        /// </summary>
        public override void UsunSledzenieZmian(bool wszystkie_wyrozniki_kategorii)
        {
            var suffix = wszystkie_wyrozniki_kategorii ? "%" : ChangesTrackerSuffix;
            // The list covers the triggers created by InstalujSledzenieZmian plus
            // TI_AUD_ZAMOWIENIAODBIORCY and TI_AUD_TraNag.
            var triggers = new[]
            {
                "TI_AUD_TraWersje" + suffix,
                "TD_AUD_TraWersje" + suffix,
                "TI_AUD_CRMCenyCennika" + suffix,
                "TI_AUD_NAGCENNIK" + suffix,
                "TI_AUD_KARTYKAT" + suffix,
                "TI_AUD_KARTYKATTowary" + suffix,
                "TI_AUD_KARTYCECH" + suffix,
                "TI_AUD_ZAMOWIENIAODBIORCY" + suffix,
                "TI_AUD_TraNag" + suffix,
                "TI_AUD_CRMKarty" + suffix
            };
            var procedures = new[]
            {
                "usp_changes_articles" + suffix
            };
            var functions = new[]
            {
                "fn_GetArticlesMask" + suffix
            };
            
            UsunSledzenieZmian(wszystkie_wyrozniki_kategorii, triggers, procedures, functions);
        }

        /// <summary>
        /// Czyści wartości masek odpowiadającego im produktów.
        /// </summary>
        /// <param name="idTw">ID produktów, które zawierają maskę.</param>
        /// <param name="mask">Maska produktów.</param>
        public override void WyczyscMaskeProduktu(IEnumerable<int> idTw, long mask)
        {
            // An empty id list returns before any SQL is sent. idTw is enumerated again for Count
            // and for each page, so a lazy sequence is evaluated several times.
            if (!idTw.Any()) return;

            int itemsPerPage = 500;
            // Splits the ids into batches of 500 to keep each IN list bounded. For example, 1201
            // ids give ceiling(1201 / 500) = 3 pages of 500, 500 and 201.
            int pages = (int)Math.Ceiling((decimal)idTw.Count() / itemsPerPage);
            for (int i = 0; i < pages; i++)
            {
                var ids = idTw.Skip(i * itemsPerPage).Take(itemsPerPage);
                // mask & ~{mask} clears only the given bits. A stored 384 (256 + 128) cleared with
                // 256 leaves 128. Rows are found through CDN.TraWersje by matching tw_Wersja to
                // the change table's wersja, and the table lock is held for each batch's UPDATE.
                string query = $"UPDATE [changes_visible{ChangesTrackerSuffix}] WITH(TABLOCKX) SET mask = mask & ~{mask} FROM [changes_visible{ChangesTrackerSuffix}] lib WHERE lib.wersja IN (SELECT tw.tw_Wersja FROM CDN.TraWersje tw(NOLOCK) WHERE tw.tw_Id IN ({string.Join(",", ids)}));";
                sqlSrv.Execute(query);
            }
        }
        #endregion

        #region Document Methods
        /// <summary>
        /// Appends to targetDocument a copy of each article position of the document with
        /// documentId, carrying over unit, quantity, description and value. The loaded source
        /// document is released in the finally block even when copying throws.
        /// </summary>
        private static void CopyDocumentPositions(long documentId, SuDokumentyManager documentManager, SuDokument targetDocument)
        {
            SuDokument sourceDocument = documentManager.WczytajDokument(documentId);
            try
            {
                foreach (SuPozycja sourcePosition in sourceDocument.Pozycje)
                {
                    // Positions without an article (TowarId null or DBNull) are skipped, since
                    // Pozycje.Dodaj needs an article id.
                    if (sourcePosition.TowarId is DBNull || sourcePosition.TowarId == null)
                        continue;

                    SuPozycja newPosition = targetDocument.Pozycje.Dodaj(sourcePosition.TowarId);
                    newPosition.Jm = sourcePosition.Jm;
                    newPosition.IloscJm = sourcePosition.IloscJm;
                    // A null description is replaced with "%" through SqlSrv.Coalesce.
                    newPosition.Opis = SqlSrv.Coalesce<string>(sourcePosition.Opis, "%");
                    // Gross value after discount is tried first. If setting it throws, the net
                    // value after discount is copied instead, so each position ends with one of
                    // the two values.
                    try
                    {
                        newPosition.WartoscBruttoPoRabacie = sourcePosition.WartoscBruttoPoRabacie;
                    }
                    catch
                    {
                        newPosition.WartoscNettoPoRabacie = sourcePosition.WartoscNettoPoRabacie;
                    }
                }
            }
            finally
            {
                ReleaseComObject(sourceDocument);
            }
        }
        #endregion

        #region General Changes Tracker Methods
        /// <summary>
        /// Logs how the reset procedure is now called, then creates or replaces usp_changes_reset
        /// with the current suffix. Calling this repeatedly is allowed because of CREATE OR ALTER.
        /// </summary>
        public override void ResetujSledzenieZmian()
        {
            EventLog.Write(@"
Dodano argument do procedury resetującej dokumenty [usp_changes_reset" + ChangesTrackerSuffix + @"].
Teraz należy ją wywoływać w następujący sposób: [usp_changes_reset" + ChangesTrackerSuffix + "] 'nazwa wtyczki'.",
                EventLog.EventType.Information);

            // The generated procedure throws error 51000 when no @wyroznik is given. Otherwise it
            // truncates the articles, visible and invisible change tables and deletes only this
            // session's (@@SPID) rows from changes_documents_temp, all in one transaction. On any
            // error it rolls back and rethrows the message as error 51000.
            sqlSrv.Execute("CREATE OR ALTER PROCEDURE [usp_changes_reset" + ChangesTrackerSuffix + "]" +
                           " @wyroznik nvarchar(255) = NULL AS" +
                           @" BEGIN
	                        BEGIN TRY
		                        SET NOCOUNT ON;
		                        BEGIN TRAN;

		                        IF @wyroznik IS NULL
			                        THROW 51000, 'Nie podano nazwy wyróżnika.', 1;

		                        TRUNCATE TABLE [changes_articles" + ChangesTrackerSuffix + @"];
		                        TRUNCATE TABLE [changes_visible" + ChangesTrackerSuffix + @"];
		                        TRUNCATE TABLE [changes_invisible" + ChangesTrackerSuffix + @"];
		                        DELETE FROM [changes_documents_temp" + ChangesTrackerSuffix + @"] WHERE socket = @@SPID;

		                        COMMIT;
	                        END TRY
	                        BEGIN CATCH
		                        ROLLBACK;

		                        DECLARE @msg nvarchar(255);
		                        SET @msg = ERROR_MESSAGE();

		                        THROW 51000, @msg, 1;
	                        END CATCH;
                        END");
        }
        #endregion

        #region Customers Methods
        /// <summary>
        /// Returns customers that have a type-2 address with a non-empty e-mail. Each row is mapped
        /// to a Customer, extra XML properties are added depending on settings, and rows with an
        /// empty symbol or e-mail are dropped.
        /// </summary>
        public override IEnumerable<Customer> GetCustomers()
        {
            var customers = new List<Customer>();

            // The inner JOIN on CDN.Adresy with adr_Typ = 2 and adr_EMail > '' excludes customers
            // without that address or e-mail. The LEFT JOIN keeps customers with no country
            // record, and their country_iso_code comes back null.
            var data = sqlSrv.Query(@"SELECT kh.knt_Akronim symbol, kh.knt_Nazwa1 name, kh.knt_Nazwa2 first_name, kh.knt_Nazwa3 last_name, kh.knt_Adres address, kh.knt_KodP postcode, kh.knt_Miasto city, kh.knt_Telefon1 phone, kt.krj_Nazwa country_iso_code, NULLIF(kh.knt_NipE, '') nip_eu, NULLIF(kh.knt_Nip, '') nip, a.adr_EMail email, kh.knt_GIDNumer id
						FROM CDN.KntKarty kh
						JOIN CDN.Adresy a ON a.adr_Ids = kh.knt_Id AND a.adr_Typ = 2
                        LEFT JOIN CDN.KntKrajePod kt ON kt.krj_Id = kh.knt_KrajPodId
						WHERE a.adr_EMail > ''");
            foreach (var dat in data)
            {
                var customer = new Customer
                {
                    id = dat["id"]?.ToString(),
                    symbol = dat["symbol"]?.ToString(),
                    name = dat["name"]?.ToString(),
                    first_name = dat["first_name"]?.ToString(),
                    last_name = dat["last_name"]?.ToString(),
                    address = dat["address"]?.ToString(),
                    postcode = dat["postcode"]?.ToString(),
                    city = dat["city"]?.ToString(),
                    phone = dat["phone"]?.ToString(),
                    country_iso_code = dat["country_iso_code"]?.ToString(),
                    vat_id = dat["nip_eu"]?.ToString(),
                    email = dat["email"]?.ToString(),
                };

                // A missing country name defaults to "PL".
                if (string.IsNullOrEmpty(customer.country_iso_code))
                    customer.country_iso_code = "PL";

                // Runs one extra query per customer only when either setting is on, reading the
                // highest discount percentage and payment term from CDN.KntRabaty for this
                // customer's id.
                if (Settings.GetBool("add_customer_discount") || Settings.GetBool("add_customer_maximum_payment_deadline"))
                {
                    var kartyHandlowe = sqlSrv.GetRow($"SELECT MAX(rbh_RabatPrc) rbh_RabatPrc, MAX(rbh_TermPlat) rbh_TermPlat FROM CDN.KntRabaty kr WHERE kr.rbh_KhId = 32 /*CDN.WER_CRM.FormaRabatu.KresDotyczyDokHan*/ AND kr.rbh_KhGIDTyp = 32 /*CDN.WER_CRM.TypUczestnika.KresKarta*/ AND kr.rbh_KhGIDLp = '{customer.id}'");
                    if (kartyHandlowe != null)
                    {
                        if (Settings.GetBool("add_customer_discount"))
                        {
                            // A null discount becomes the text "brak"; a null payment term below
                            // becomes 0.
                            var discount = new XElement("customerDiscount", SqlSrv.Coalesce<string>(kartyHandlowe["rbh_RabatPrc"], "brak"));
                            customer.ExtendedProperties.Add(discount);
                        }

                        if (Settings.GetBool("add_customer_maximum_payment_deadline"))
                        {
                            var maximumPaymentDeadline = new XElement("customerMaximumPaymentDeadline", SqlSrv.Coalesce<decimal>(kartyHandlowe["rbh_TermPlat"], 0m));
                            customer.ExtendedProperties.Add(maximumPaymentDeadline);
                        }
                    }
                }

                // The symbol and e-mail check runs after the optional discount query, so a
                // customer dropped here may still have cost that query.
                if (!string.IsNullOrEmpty(customer.symbol) && !string.IsNullOrEmpty(customer.email))
                {
                    customers.Add(customer);
                }
            }

            return customers;
        }
        #endregion

        #region ClientConfig Methods
        /// <summary>
        /// Odczytuje parametry serwera z pliku.
        /// </summary>
        /// <param name="path">Ścieżka pliku konfiguracji.</param>
        /// <returns>Zwraca parametry serwera.</returns>
        public static ParametrySerwera OdczytajZPliku(string path)
        {
            var parametrySerwera = new ParametrySerwera();

            var sekretFile = File.ReadAllText(path);
            var paramsFilesXML = XmlHelper.Deserialize<PlikKonfiguracyjny.Config>(sekretFile);
            parametrySerwera.serwer = paramsFilesXML.startup.sql_server;
            parametrySerwera.baza = paramsFilesXML.startup.database;
            // Windows authentication is assumed unless auth_mode equals "sql" ignoring case. A
            // missing auth_mode gives null, which differs from "sql", so win_auth becomes true.
            parametrySerwera.win_auth = paramsFilesXML.startup.auth_mode?.ToLower() != "sql";
            if (paramsFilesXML.startup.sql_login != null && paramsFilesXML.startup.sql_login.Value != null)
            {
                // sql_login is expected as user\password. "sa\secret" gives user "sa" and password
                // "secret". When encrypted is 1 only the user part is taken, and the password
                // stays unset.
                var data = paramsFilesXML.startup.sql_login.Value.Split('\\');
                parametrySerwera.sql_user = data[0];
                if (paramsFilesXML.startup.sql_login.encrypted != 1)
                {
                    parametrySerwera.sql_password = data[1];
                }
            }
            if (paramsFilesXML.startup.login != null && paramsFilesXML.startup.login.Value != null)
            {
                // The employee login follows the same user\password layout and the same encrypted
                // rule as sql_login.
                var data = paramsFilesXML.startup.login.Value.Split('\\');
                parametrySerwera.pracownik = data[0];
                if (paramsFilesXML.startup.login.encrypted != 1)
                {
                    parametrySerwera.pracownik_haslo = data[1];
                }
            }

            return parametrySerwera;
        }

        #endregion

        #region Orders Methods
        /// <summary>
        /// Pobiera listę flag dokumentów zamówień.
        /// </summary>
        /// <param name="sqlSrv">Instancja SqlSrv.</param>
        /// <param name="trybDok">Wartość enum TypDokumentuZamowienia.</param>
        /// <returns>Zwraca listę flag dokumentów zamówień.</returns>
        public static IEnumerable<IdNamePair> PobierzFlagiDokumentow(SqlSrv sqlSrv, int trybDok)
        {
            var flagi = new List<IdNamePair>();

            var typDok = (TypDokumentuZamowienia) trybDok;
            var orderFlag = GetOrderDocumentFlag(typDok);

            var rows = sqlSrv.Query($@"SELECT fl_Id Id, fl_Nazwa Name FROM CDN.Flagi WHERE fl_ObiNumer={orderFlag}");
            flagi = rows.Select(r => new IdNamePair(r)).ToList();

            return flagi;
        }

        /// <summary>
        /// Odczytuje wartość flagi w wystawianym dokumencie zamówień.
        /// </summary>
        /// <param name="typDok">Typ dokumentu.</param>
        /// <returns>Zwraca wartość flagi.</returns>
        private static int GetOrderDocumentFlag(TypDokumentuZamowienia typDok)
        {
            var orderFlag = 0;
            if (typDok.HasFlag(TypDokumentuZamowienia.ZK) || typDok == TypDokumentuZamowienia.ZK_FS_PA || typDok == TypDokumentuZamowienia.ZK_WZ)
                orderFlag = 8;
            if (typDok == TypDokumentuZamowienia.WZ)
                orderFlag = 12;
            if (typDok == TypDokumentuZamowienia.FS_PA)
                orderFlag = 4;

            return orderFlag;
        }
        #endregion

        #region Order Invoice Methods

        /// <summary>
        /// Pobiera zamówienia i faktury do aktualizacji.
        /// Nie bierze zamówienia, którego dokument został wystawiony i <see cref="Settings.info_only_order_output"/> = 1.
        /// </summary>
        /// <returns>Zwraca zamówienia i faktury do aktualizacji.</returns>
        internal static IEnumerable<OrderRelation> GetOrderRelations(IEnumerable<OrderListItem> orders = null)
        {
            if (orders != null)
                return GetRelationsByOrderItems(orders);

            return GetRelationsByField(GetOrderInvoicesIdsFields.document_uploaded);
        }

        /// <summary>
        /// Pobiera zamówienia i faktury do aktualizacji wysłania wiadomości sms.
        /// Nie bierze zamówienia, którego dokument został wystawiony i <see cref="Settings.info_only_order_output"/> = 1.
        /// </summary>
        /// <returns>Zwraca zamówienia i faktury do aktualizacji.</returns>
        internal static IEnumerable<OrderRelation> GetSmsSentRelations()
        {
            return GetRelationsByField(GetOrderInvoicesIdsFields.sms_sent_processed);
        }

        /// <summary>
        /// Pobiera zamówienia i faktury do aktualizacji wysłania wiadomości email.
        /// Nie bierze zamówienia, którego dokument został wystawiony i <see cref="Settings.info_only_order_output"/> = 1.
        /// </summary>
        /// <returns>Zwraca zamówienia i faktury do aktualizacji.</returns>
        internal static IEnumerable<OrderRelation> GetEmailSentRelations()
        {
            return GetRelationsByField(GetOrderInvoicesIdsFields.email_sent_processed);
        }

        /// <summary>
        /// Pobiera zamówienia i faktury do aktualizacji statusu.
        /// Nie bierze zamówienia, którego dokument został wystawiony i <see cref="Settings.info_only_order_output"/> = 1.
        /// </summary>
        /// <returns>Zwraca zamówienia i faktury do aktualizacji.</returns>
        internal static IEnumerable<OrderRelation> GetStatusUploadedRelations()
        {
            return GetRelationsByField(GetOrderInvoicesIdsFields.status_uploaded);
        }

        /// <summary>
        /// Pobiera zamówienia i faktury do aktualizacji.
        /// Nie bierze zamówienia, którego dokument został wystawiony i <see cref="Settings.info_only_order_output"/> = 1.
        /// </summary>
        /// <param name="fields">Pozycja w relacji zamówień [fields].</param>
        /// <returns>Zwraca zamówienia i faktury do aktualizacji.</returns>
        private static IEnumerable<OrderRelation> GetRelationsByField(GetOrderInvoicesIdsFields fields)
        {
            using (var sqlSrv = new SqlSrv())
            {
                List<OrderRelation.Condition> conditions = new List<OrderRelation.Condition>
                {
                    new OrderRelation.Condition(fields.ToString("d"), OrderRelation.Condition.ConditionTypes.Equals, 0)
                };

                // Wystawiono_DS requires a DS id, Wystawiono_DS_WZ requires both DS and WZ ids,
                // and Wystawiono_WZ requires a WZ id. Any other criterion adds nothing.
                if (KryteriumRealizacji == ConfigEnums.KryteriaRealizacji.Wystawiono_DS)
                {
                    conditions.Add(new OrderRelation.Condition(nameof(GTDocument.Eti_DsunId), OrderRelation.Condition.ConditionTypes.IsNotNull, null));
                }

                if (KryteriumRealizacji == ConfigEnums.KryteriaRealizacji.Wystawiono_DS_WZ)
                {
                    conditions.Add(new OrderRelation.Condition(nameof(GTDocument.Eti_DsunId), OrderRelation.Condition.ConditionTypes.IsNotNull, null));
                    conditions.Add(new OrderRelation.Condition(nameof(GTDocument.Eti_WzunId), OrderRelation.Condition.ConditionTypes.IsNotNull, null));
                }

                if (KryteriumRealizacji == ConfigEnums.KryteriaRealizacji.Wystawiono_WZ)
                {
                    conditions.Add(new OrderRelation.Condition(nameof(GTDocument.Eti_WzunId), OrderRelation.Condition.ConditionTypes.IsNotNull, null));
                }

                IEnumerable<OrderRelation> relations = OrderRelation.GetMany(sqlSrv, conditions, -1);

                // Nie bierzemy zamówień, które byly juz info_only_order_output
                if (Settings.GetBool("info_only_order_output"))
                {
                    relations = FilterRelationsByInvoices(sqlSrv, relations);
                }

                return relations;
            }
        }
        
        /// <summary>
        /// Returns an empty list for null or empty input without opening a connection. Otherwise it
        /// loads the relations for the given list items and applies the same info_only_order_output
        /// filter as GetRelationsByField.
        /// </summary>
        private static IEnumerable<OrderRelation> GetRelationsByOrderItems(IEnumerable<OrderListItem> orders)
        {
            if (orders == null || !orders.Any()) return new List<OrderRelation>();

            using (var sqlSrv = new SqlSrv())
            {
                var relations = OrderRelation.GetByOrderListItems(sqlSrv, orders);

                // Nie bierzemy zamówień, które byly juz info_only_order_output
                if (Settings.GetBool("info_only_order_output"))
                {
                    relations = FilterRelationsByInvoices(sqlSrv, relations);
                }

                return relations;
            }
        }

        /// <summary>
        /// Collects the GID numbers of order-type relations and queries them in batches of 200.
        /// Each batch finds TraNag headers having at least one TraElem row with bit 0x00004000 set.
        /// Every relation whose Order_GIDNumer was found is then removed, whatever its GIDType.
        /// </summary>
        private static IEnumerable<OrderRelation> FilterRelationsByInvoices(SqlSrv sqlSrv, IEnumerable<OrderRelation> relations)
        {
            var gidNumers = relations.
                Where(r => r.GIDType == SfGIDType.Order).
                Select(r => r.Order_GIDNumer);
            var itemsPerPage = 200;
            int pages = Helper.GetPagesCount(gidNumers.Count(), itemsPerPage);
            var ordersInfoOT = new List<int>();
            for (int i = 0; i < pages; i++)
            {
                var items = gidNumers.Skip(i * itemsPerPage).Take(itemsPerPage);
                var data = sqlSrv.Query(@"SELECT tng_GIDNumer FROM CDN.TraNag (NOLOCK) tn 
                                            JOIN cdn.TraElem (NOLOCK) te ON	te.tre_TrnGIDNumer = tn.tng_GIDNumer
                                            WHERE te.tre_Flags & 0x00004000 = 0x00004000 AND tng_GIDNumer IN(" + string.Join(",", items) + ")");
                // A header with several matching elements is added once per element. The
                // duplicates do not change the result, because the list is only used with
                // Contains.
                ordersInfoOT.AddRange(data.Select(r => (int)r["tng_GIDNumer"]));
            }

            // The filter is deferred, but ordersInfoOT is already filled at this point, so later
            // enumeration sees the same exclusion set.
            return relations.Where(r => !ordersInfoOT.Contains(r.Order_GIDNumer));
        }
        #endregion

        #region Dialog Methods

        #region Article Dialog

        /// <summary>
        /// Opens the article list in single-select mode, showing it through
        /// InvokeWithBackgroundThread, then returns the first selected id paired with the value
        /// from GetValueById. It returns null when nothing was selected.
        /// </summary>
        public override IdNamePair WybierzTowarZListy()
        {
            var list = this.towary.Wybierz();
            list.MultiSelekcja = false;
            InvokeWithBackgroundThread(() => list.Wyswietl());
            var selekcja = list.ZaznaczoneId();
            if (selekcja != null && selekcja.LiczbaElementow > 0)
            {
                // With MultiSelekcja off, the loop returns on its first element.
                foreach (int id in selekcja)
                {
                    return new IdNamePair(id.ToString(), GetValueById(id));
                }
            }

            return null;
        }
        #endregion

        #endregion

        #region E-mail and SMS Methods

        /// <summary>
        /// Pobiera status wysłania wiadomości SMS dla zamówienia.
        /// </summary>
        /// <param name="smsMessageTemplate">Szablon wiadomości SMS.</param>
        /// <param name="remote_id">ID zamówienia.</param>
        /// <param name="sub_id">Dodatkowy identyfikator, jeżeli zamówienie ma wiele płatności i przesyłek.</param>
        /// <returns>Zwraca status wysłania wiadomości SMS dla zamówienia.</returns>
        public override bool PobierzStatusWiadomosciSMS(SmsMessageTemplate smsMessageTemplate, long remote_id, string sub_id)
        {
            // A non-blank sub_id takes precedence: the row is found by its escaped sub_id instead
            // of remote_id. kategoria_id is 0 when wyroznikMapowaniaKategorii has no value,
            // otherwise that value.
            var useSubId = !string.IsNullOrWhiteSpace(sub_id);
            
            // PoRealizacji reads Upl_SmsKoniec; every other template reads Upl_SmsStart.
            var field = "Upl_SmsStart";
            if (smsMessageTemplate == SmsMessageTemplate.PoRealizacji)
                field = "Upl_SmsKoniec";

            var query = $@"
SELECT [{field}] 
FROM [CDN].[zamowienia_flagi] (NOLOCK) 
WHERE " + (!useSubId ? "id=" + remote_id : "sub_id=" + SqlSrv.Escape(sub_id)) + 
$" AND kategoria_id={(!wyroznikMapowaniaKategorii.HasValue ? "0" : wyroznikMapowaniaKategorii.ToString())}";

            // Compares the returned text with "True". A missing row, null, or any other text gives
            // false.
            return sqlSrv.GetValue(query) == true.ToString();
        }

        /// <summary>
        /// Ustawia status wysłania wiadomości SMS dla zamówienia.
        /// </summary>
        /// <param name="smsMessageTemplate">Szablon wiadomości SMS.</param>
        /// <param name="remote_id">ID zamówienia.</param>
        /// <param name="sub_id">Dodatkowy identyfikator, jeżeli zamówienie ma wiele płatności i przesyłek.</param>
        public override void UstawStatusWiadomosciSMS(SmsMessageTemplate smsMessageTemplate, long remote_id, string sub_id)
        {
            var useSubId = !string.IsNullOrWhiteSpace(sub_id);

            var field = "Upl_SmsStart";
            if (smsMessageTemplate == SmsMessageTemplate.PoRealizacji)
                field = "Upl_SmsKoniec";

            var query = $"UPDATE CDN.zamowienia_flagi SET [{field}]=1 WHERE " + (!useSubId ? "id=" + remote_id : "sub_id=" + SqlSrv.Escape(sub_id)) + $" AND kategoria_id={(!wyroznikMapowaniaKategorii.HasValue ? "0" : wyroznikMapowaniaKategorii.ToString())}";
            sqlSrv.Execute(query);
        }

        /// <summary>
        /// Pobiera status wysłania wiadomości e-mail dla zamówienia.
        /// </summary>
        /// <param name="order_id">ID zamówienia.</param>
        /// <returns>Zwraca status wysłania wiadomości e-mail dla zamówienia.</returns>
        public override bool PobierzStatusWiadomosciEmail(long order_id)
        {
            // Looks up Upl_Email by order id and kategoria_id, with 0 when
            // wyroznikMapowaniaKategorii is empty. The result is true only when the value reads
            // back as "True".
            var query = $"SELECT [Upl_Email] FROM CDN.zamowienia_flagi (NOLOCK) WHERE id={order_id} AND kategoria_id={(!wyroznikMapowaniaKategorii.HasValue ? "0" : wyroznikMapowaniaKategorii.ToString())}";
            return sqlSrv.GetValue(query) == true.ToString();
        }

        #endregion
        #endregion
    }
}
