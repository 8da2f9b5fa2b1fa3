/*
 * Reads documents from the Subiekt GT SQL database and uses the Subiekt COM objects to show
 * documents, set their form and send them to KSeF. GetDocumentAsOrder builds an Order from one
 * document's header and positions, then lets an optional onGetDocumentAsOrder extension replace
 * it. GetDocumentsList returns a filtered list of sales documents, newest first. ZarejestrujWKSeF
 * maps an order to its Subiekt document id and passes it to SubmitToKSeF, which generates the
 * e-invoice and, in the automatic modes, sends it. OznaczDoKSeF gates both SetDocumentForm and the
 * KSeF submission, and the COM objects fetched in PokazDokument and SubmitToKSeF are released in
 * finally blocks.
 */
using Broker.BrokerTypes;
using InsERT;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Dynamic;
using System.Linq;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        /// <summary>
        /// Loads one document by id and maps it to an Order, throwing if the header row is missing.
        /// Positions come from a second query, and delivery positions are retyped before the
        /// extension hook runs.
        /// </summary>
        public override Order GetDocumentAsOrder(long dok_id)
        {
            Order result = new Order();
            OrderedDictionary header = sqlSrv.GetRow($@"
SELECT dok_Suma, dok_FormaPlatnosci, dok_Status, dok_DokumentObcyTyp, dok_NrPelny, dok_DataMod, dok_Uwagi, dok_Waluta, dok_FormaWysylki, dok_MPKPlatnosci, dok_MPKWysylki, dok_ZaplataPrzyPrzyjeciu,
    dok_KwotaKarta, dok_KwotaGotowka, dok_KwotaP24, dok_KwotaPrzelew, dok_RozliczonaZDokumentu, dok_KwotaZobowiazania,
    dok_IdNarzedzie, dok_IdNarzedzieGlobalny, dok_IdNarzedzie2, dok_IdNarzedzie2Global
FROM dok__Dokument
WHERE dok_id = {dok_id}
");
            if (header == null)
            {
                throw new Exception($"Could not fetch header for order with id {dok_id}");
            }
            // Amounts per payment method, each column falling back to zero when NULL; the method
            // chosen for the order is derived from these amounts below.
            var payment_methods = new Dictionary<string, decimal>();
            payment_methods.Add(Order.PaymentMethod.CARD, SqlSrv.Coalesce<decimal>(header["dok_KwotaKarta"], decimal.Zero));
            payment_methods.Add(Order.PaymentMethod.CASH, SqlSrv.Coalesce<decimal>(header["dok_KwotaGotowka"], decimal.Zero));
            payment_methods.Add(Order.PaymentMethod.ONLINE, SqlSrv.Coalesce<decimal>(header["dok_KwotaP24"], decimal.Zero));
            payment_methods.Add(Order.PaymentMethod.BANK_TRANSFER, SqlSrv.Coalesce<decimal>(header["dok_KwotaPrzelew"], decimal.Zero));
            payment_methods.Add(Order.PaymentMethod.BANK_TRANSFER2, SqlSrv.Coalesce<decimal>(header["dok_RozliczonaZDokumentu"], decimal.Zero));
            // COD takes whatever part of the total commitment the five other amounts do not cover.
            // For example, with a commitment of 100, card 30 and the rest 0, COD is 70.
            payment_methods.Add(Order.PaymentMethod.COD, SqlSrv.Coalesce<decimal>(header["dok_KwotaZobowiazania"], decimal.Zero) - payment_methods.Sum(x => x.Value));
            int want_invoice = Convert.ToInt32(header["dok_Status"]);
            result.id = dok_id;
            result.full_order_number = SqlSrv.Coalesce<string>(header["dok_NrPelny"], "");
            result.date = SqlSrv.Coalesce<DateTime>(header["dok_DataMod"], DateTime.MinValue);
            result.currency = SqlSrv.Coalesce<string>(header["dok_Waluta"], "PLN");
            result.total = SqlSrv.Coalesce<decimal>(header["dok_KwotaZobowiazania"], decimal.Zero);
            // Amount still to pay is the total less what was settled from another document. For
            // example, a total of 100 with 40 settled gives 60.
            result.payment_amount = result.total - SqlSrv.Coalesce<decimal>(header["dok_RozliczonaZDokumentu"], decimal.Zero);
            result.notes = SqlSrv.Coalesce<string>(header["dok_Uwagi"], "");
            // A status of 2 marks the order as wanting an invoice; a status of 16 is resolved
            // later from the payer.
            result.want_invoice = want_invoice == 2;
            // Picks the first method with a positive amount as the dictionary enumerates it. When
            // none is positive, FirstOrDefault yields a default pair, so payment_method becomes
            // null.
            result.payment_method = payment_methods.Where(x => x.Value > 0).FirstOrDefault().Key;
            int fk_bill_to_id = SqlSrv.Coalesce<int>(header["dok_IdNarzedzie"], 0);
            int bill_to_global_id = SqlSrv.Coalesce<int>(header["dok_IdNarzedzieGlobalny"], 0);
            int fk_shipping_id = SqlSrv.Coalesce<int>(header["dok_IdNarzedzie2"], 0);
            int shipping_global_id = SqlSrv.Coalesce<int>(header["dok_IdNarzedzie2Global"], 0);
            result.CustomerPayment = new Customer();
            result.CustomerShipping = new Customer();
            // A customer is fetched only when both its local and global ids are positive;
            // otherwise an empty Customer stays in place.
            if (fk_bill_to_id > 0 && bill_to_global_id > 0)
            {
                result.CustomerPayment = GetCustomerDetails(fk_bill_to_id, bill_to_global_id);
            }
            if (fk_shipping_id > 0 && shipping_global_id > 0)
            {
                result.CustomerShipping = GetCustomerDetails(fk_shipping_id, shipping_global_id);
            }
            // With no shipping data, shipping points to the same Customer instance as the payer,
            // so later changes to one show in the other.
            if (result.CustomerShipping.IsEmpty())
            {
                result.CustomerShipping = result.CustomerPayment;
            }
            // For status 16 the invoice flag depends only on whether the payer is a company.
            if (want_invoice == 16)
            {
                result.want_invoice = result.CustomerPayment.IsCompany();
            }
            string table;
            // The setting's value is prefixed to ElementyUslugi to name the joined table, and the
            // literal "auto" is replaced first.
            table = Settings.GetString("sql_table_name");
            if (Settings.GetString("sql_table_name") == "auto")
            {
                table = "CDN.DokumentyRozrachunki";
            }
            // The left join to service elements can return several rows for one document position,
            // one per element. ISNULL prefers the element's serial number, quantity and amounts,
            // and the *Dokument columns keep the position's own values.
            List<OrderedDictionary> positions = sqlSrv.Query($@"
SELECT tw_Symbol, tw_Nazwa, ISNULL(twu_NumerSeryjny, twp_Nazwa) AS twp_Nazwa,  twp_Ilosc AS IloscDokument, ISNULL(twu_Ilosc, twp_Ilosc) AS twp_Ilosc, ISNULL(twu_KwotaNetto, twp_KwotaNetto) AS twp_KwotaNetto, twp_KwotaNetto AS twp_KwotaNettoDokument, ISNULL(twu_KwotaBrutto, twp_KwotaBrutto) AS twp_KwotaBrutto, twp_KwotaBrutto AS twp_KwotaBruttoDokument, twp_StawkaVAT
FROM
	dok__Dokument 
		JOIN dok_Pozycja ON dok_id = dp_IdDokumentu AND dp_IdDokumentu = {dok_id}
		JOIN tw__Towar ON dp_TowId = tw_Id
		LEFT OUTER JOIN {table}ElementyUslugi ON twp_Id = twu_IdPozycji
WHERE dok_Id = {dok_id}
");
            result.Positions = new List<OrderPosition>();
            foreach (OrderedDictionary row in positions)
            {
                OrderPosition position = new OrderPosition();
                position.type = OrderPosition.PositionType.Product;
                position.symbol = SqlSrv.Coalesce<string>(row["tw_Symbol"], "");
                position.name = SqlSrv.Coalesce<string>(row["tw_Nazwa"], "");
                // Without a product name, the first non-blank line of the serial number or
                // position name is used, trimmed. If it has none, the name is empty.
                if (string.IsNullOrEmpty(position.name))
                {
                    position.name = SqlSrv.Coalesce<string>(row["twp_Nazwa"], "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Where(x => !string.IsNullOrWhiteSpace(x)).FirstOrDefault()?.Trim() ?? "";
                }
                position.quantity = SqlSrv.Coalesce<decimal>(row["twp_Ilosc"], decimal.Zero);

                // With this setting the document-level quantity replaces the element quantity,
                // while the amounts divided below stay per element.
                if (Settings.GetBool("honor_quantity_from_document"))
                {
                    position.quantity = SqlSrv.Coalesce<decimal>(row["IloscDokument"], decimal.Zero);
                }

                position.Price = new Price();
                // Unit prices come from line totals divided by quantity, e.g. net 50 over quantity
                // 2 gives 25. A zero quantity leaves them unset rather than dividing by zero.
                if (position.quantity != decimal.Zero)
                {
                    position.Price.price_net = SqlSrv.Coalesce<decimal>(row["twp_KwotaNetto"], decimal.Zero) / position.quantity;
                    position.Price.price_gross = SqlSrv.Coalesce<decimal>(row["twp_KwotaBrutto"], decimal.Zero) / position.quantity;
                }
                position.Price.vat_rate = SqlSrv.Coalesce<decimal>(row["twp_StawkaVAT"], decimal.Zero);
                result.Positions.Add(position);
            }
            // Every position starts as Product. Only those returned here are retyped as Shipping,
            // so this must run after all positions are built.
            var shipping = GetDeliveryCostAsOrderPositions(result.Positions);
            if (shipping != null && shipping.Any())
            {
                foreach (OrderPosition position in shipping)
                {
                    position.type = OrderPosition.PositionType.Shipping;
                }
            }
            // handling custom result adjustment
            if (RtExtensions.MethodExists("onGetDocumentAsOrder"))
            {
                dynamic extensionArgs = new ExpandoObject();
                extensionArgs.sqlSrv = sqlSrv;
                extensionArgs.result = result;

                result = RtExtensions.Invoke<Order>("onGetDocumentAsOrder", extensionArgs, result);
            }
            return result;
        }

        /// <summary>
        /// Lists non-cancelled documents of type 2 or 16, capped by filter.limit when it is
        /// positive, with extra conditions from filter.AsSqlQuery_GT.
        /// </summary>
        public override IEnumerable<DocumentListItem> GetDocumentsList(DocumentFilter filter)
        {
            List<DocumentListItem> result = new List<DocumentListItem>();
            string limitSql = filter.limit > 0 ? $"TOP {filter.limit}" : "";
            // The Sektor join matches the configured category marker, or a NULL marker when none
            // is set. Documents whose buyer name is missing or a placeholder are dropped unless
            // dok_PrzeznaczenieFaktury is 16.
            List<OrderedDictionary> rows = sqlSrv.Query($@"
SELECT {limitSql} dok_Id, [dok_NrPelny], [dok_DataMod], podm.adr_Nazwa AS buyer, dp_UzytkownikId, dok_PrzeznaczenieFaktury
FROM dok__Dokument
     LEFT JOIN adr__Ewid adrPodm ON dok__Dokument.dok_PodmiotId=adrPodm.adr_Id
	 LEFT JOIN adr_Adresy podm ON adrPodm.adr_IdObiektu=podm.adr_Id
     LEFT OUTER JOIN Sektor ON adrPodm.SEK_Identyfikator = Sektor.SEK_Identyfikator AND Sektor.SEK_Wyroznik {(wyroznikMapowaniaKategorii.HasValue ? "= " + wyroznikMapowaniaKategorii.ToString() : "IS NULL")}
	 LEFT JOIN dok_External ON dok_Id = dok_DokumentId
WHERE dok_Anulowany=0
     AND [dok_Typ] IN (2,16) 
     AND ([dok_Tekst] IS NULL OR dok_Tekst<>N'!ANULOWANY!')
     AND ([dok_dok_ID_DlaFaStorno] IS NULL OR [dok_dok_ID_DlaFaStorno]=0)
     AND ISNULL(SEK_Nazwa,'')<>N'Odbiorca końcowy'
	 AND NOT((adrPodm.adr_Nazwa IS NULL OR adrPodm.adr_Nazwa = 'Pusta kontrahent') AND ISNULL(dok_PrzeznaczenieFaktury,0) != 16 )
                  {filter.AsSqlQuery_GT()}
ORDER BY dok_DataMod DESC
");
            foreach (OrderedDictionary row in rows)
            {
                DocumentListItem obj = new DocumentListItem();
                obj.local_id = Convert.ToInt64(row["dok_Id"]);
                obj.document_number = row["dok_NrPelny"].ToString();
                obj.Date = Convert.ToDateTime(row["dok_DataMod"]);
                obj.buyer = SqlSrv.Coalesce<string>(row["buyer"], "");
                // remote_id stays null when the column is NULL, and sub_id carries the same column
                // as text.
                obj.remote_id = !SqlSrv.IsNull(row["dp_UzytkownikId"]) ? Convert.ToInt64(row["dp_UzytkownikId"]) : null;
                obj.sub_id = SqlSrv.Coalesce<string>(row["dp_UzytkownikId"], null);
                result.Add(obj);
            }

            return result;
        }

        /// <summary>
        /// Finds a document by its full number, throwing for a blank number or when the lookup
        /// returns 0, then loads it, adds the configured note and displays it.
        /// </summary>
        public override void PokazDokument(string numer)
        {
            if (string.IsNullOrWhiteSpace(numer))
            {
                throw new ArgumentOutOfRangeException($@"O kodzie twojego produktu, decyduje to co przekazały ci serwery - nie o namyśle dewelopera");
            }
            int dokument_id = sqlSrv.GetValue<int>($"SELECT dok_id FROM dok__Dokument WHERE dok_Nrpelny = {SqlSrv.Escape(numer)}");
            if (dokument_id == 0)
            {
                throw new Exception($"Nie udało się odnaleźć dokumentu o numerze {numer}, czy na pewno istnieje?");
            }
            SuDokument dokument = null;
            var SuDokumentyManager = Subiekt.Value.SuDokumentyManager;
            try
            {
                dokument = SuDokumentyManager.WczytajDokument(dokument_id);
                // Adding the note and displaying the document are passed to
                // InvokeWithBackgroundThread as one delegate.
                InvokeWithBackgroundThread(delegate
                {
                    dokument.DodajOpis(Settings.GetString("sfgt_document_note"));
                    dokument.Wyswietl();
                });
            }
            finally
            {
                // The document can still be null if loading failed, hence the null-conditional
                // close; both COM objects are released either way.
                dokument?.Zamknij();
                ReleaseComObject(dokument);
                ReleaseComObject(SuDokumentyManager);
            }
        }

        /// <summary>
        /// Sets a traditional invoice form unless the KSeF form applies. KSeF needs OznaczDoKSeF to
        /// pass, plus either a type 2 or 16 document with no order or an invoice order for a
        /// company payer, or a tax rule with RejestrujWKSeF set.
        /// </summary>
        private void SetDocumentForm(SuDokument dokument, RegulaPodatkowa taxRule = null, Order order = null)
        {
            try
            {
                FormaDokumentuEnum formaDokumentu = FormaDokumentuEnum.gtaFormaDokumentuFakturaTradycyjna;
                if (((dokument.Typ == 16 || dokument.Typ == 2) && (order == null || (order.DocumentType == Order.DocType.Invoice && (order.CustomerPayment?.IsCompany() ?? false)))) || taxRule?.RejestrujWKSeF != null)
                {
                    if (OznaczDoKSeF(taxRule))
                    {
                        formaDokumentu = FormaDokumentuEnum.gtaFormaDokumentuFakturaKSeF;
                    }
                }
                dokument.FormaDokumentu = formaDokumentu;
            }
            catch (Exception ex)
            {
                // Exceptions with this one HResult are swallowed, leaving the form as it was; all
                // others are rethrown.
                if (ex.HResult != -2147214677)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Entry point for registering an order in KSeF. It requires KSeF to be enabled, the order
        /// to have a relation and that relation to hold a Subiekt document id, and it submits
        /// synchronously.
        /// </summary>
        public override string ZarejestrujWKSeF(OrderListItem order)
        {
            if (!OznaczDoKSeF(null))
            {
                throw new Exception("Drukowanie faktur w formacie KSeF nie jest włączone.");
            }
            OrderRelation orderRelation = OrderRelation.GetByOrderListItem(sqlSrv, order);
            if (orderRelation == null)
            {
                throw new Exception("Zamówienie " + order.ToString(true) + " nie zostało zarejestrowane w systemie SubSync.");
            }
            if (!orderRelation.DS_Id.HasValue)
            {
                throw new Exception("Zamówienie nie zostało jeszcze pobrane do Subiekta GT");
            }
            return SubmitToKSeF(orderRelation.DS_Id.Value, ConfigEnums.KSeFEngineModes.Auto_Sync, null);
        }

        /// <summary>
        /// Returns the KSeF identifier after a synchronous send. It returns null when KSeF is off,
        /// when the document does not qualify, when the send is asynchronous and when the mode only
        /// generates the e-invoice.
        /// </summary>
        private string SubmitToKSeF(int dokument_id, ConfigEnums.KSeFEngineModes ksef_document_mode, RegulaPodatkowa taxRule)
        {
            if (!OznaczDoKSeF(taxRule))
            {
                return null;
            }
            // A missing or non-positive setting falls back to a 15 second wait for the synchronous
            // send.
            int timeout = Settings.GetInt("ksef_register_timeout");
            if (timeout <= 0)
            {
                timeout = 15;
            }
            int[] sprzedaz = { 2 };
            int[] statusesToProcess = { -1, 2 };
            OrderedDictionary row = sqlSrv.GetRow($@"
SELECT dok_Status, dok_IdentyfikatorKSeF, dok_NrPelny, dok_PodmiotGlobalnyTyp, dok_BuforStatusKSeF, dok_BuforKod
FROM {DST_END}External
    JOIN dok__Dokument ON dok_DokumentId = dok_id
WHERE dok_DokumentId = {dokument_id}"
);
            if (row == null)
            {
                throw new Exception($"Document {dokument_id} not found.");
            }
            int dok_Status = Convert.ToInt32(row["dok_Status"]);
            StatusKSeFEnum dok_StatusKSeF = (StatusKSeFEnum)SqlSrv.Coalesce<int>(row["dok_BuforStatusKSeF"], 0);
            string dok_NrPelny = SqlSrv.Coalesce<string>(row["dok_NrPelny"], "");
            // A NULL global type becomes -1, which is in statusesToProcess, so such documents
            // never qualify.
            int dok_PodmiotGlobalnyTyp = SqlSrv.Coalesce<int>(row["dok_PodmiotGlobalnyTyp"], -1);
            string dok_BuforKod = SqlSrv.Coalesce<string>(row["dok_BuforKod"], "");
            // A document qualifies only with header status 2, a global type other than -1 or 2, a
            // KSeF buffer status of 0 or "to send", and a non-blank buffer code.
            if (
                    sprzedaz.Contains(dok_Status)
                    && !statusesToProcess.Contains(dok_PodmiotGlobalnyTyp)
                    && (dok_StatusKSeF == 0
                        || dok_StatusKSeF == StatusKSeFEnum.gtaStatusKSeFDoWyslania)
                    && !string.IsNullOrWhiteSpace(dok_BuforKod))
            {
                EventLog.Write($"ZarejestrujWKSeF: Preparing document {dokument_id}", EventLog.EventType.Information);
                EFakturyKSeFManager ksefManager = null;
                OperacjaWTle operation = null;
                try
                {
                    ksefManager = Subiekt.Value.EFakturyKSeFManager;
                    EventLog.Write($"ZarejestrujWKSeF: Generate for document {dok_NrPelny} - id={dokument_id}.", EventLog.EventType.Information);
                    // The e-invoice is generated in every qualifying case; only the two automatic
                    // modes go on to send it.
                    ksefManager.GenerujEFaktureKSeF(dokument_id);
                    if (ksef_document_mode == ConfigEnums.KSeFEngineModes.Auto_Sync || ksef_document_mode == ConfigEnums.KSeFEngineModes.Auto_Async)
                    {
                        EventLog.Write($"ZarejestrujWKSeF: Preparing document {dok_NrPelny} - id={dokument_id} to transmit in mode {ksef_document_mode:D}", EventLog.EventType.Information);
                        DateTime dt_started = DateTime.Now;
                        operation = ksefManager.WyslijEFaktureKSeF(dokument_id, ksef_document_mode == ConfigEnums.KSeFEngineModes.Auto_Sync ? TrybOczekiwaniaNaNrKSeFEnum.gtaTrybOczekiwaniaNaNrKSeFTak : TrybOczekiwaniaNaNrKSeFEnum.gtaTrybOczekiwaniaNaNrKSeFNie);
                        if (operation == null)
                        {
                            throw new KSeFException($@"ZarejestrujWKSeF: Could not start background operation for document {dok_NrPelny} - id={dokument_id}.");
                        }
                        if (ksef_document_mode == ConfigEnums.KSeFEngineModes.Auto_Sync)
                        {
                            // Polls every 100 ms until the operation ends. With the default of 15
                            // seconds that is about 150 checks before the timeout exception.
                            while (!operation.Zakonczona)
                            {
                                if ((DateTime.Now - dt_started).TotalSeconds > timeout)
                                {
                                    throw new KSeFException($@"ZarejestrujWKSeF: Transmission did not finish in {timeout} seconds time limit; checking could be done manually for document {dok_NrPelny} - id={dokument_id}.");
                                }
                                System.Threading.Thread.Sleep(100);
                            }
                            if (operation.KodBledu != 0)
                            {
                                throw new KSeFException($@"ZarejestrujWKSeF: Transmission of {dok_NrPelny} - id={dokument_id} finished with result: #{operation.Blad} {operation.Opis} [{operation.Tytul}]");
                            }
                            // The identifier is read back from the database after a successful
                            // send and may be empty, in which case it is returned without logging.
                            string result = sqlSrv.GetValue(
                                $@"
SELECT dok_IdentyfikatorKSeF
FROM {DST_END}External
WHERE dok_DokumentId = {dokument_id}");
                            if (!string.IsNullOrEmpty(result))
                            {
                                EventLog.Write($"ZarejestrujWKSeF: {dok_NrPelny} - id={dokument_id} gained KSeF ID {result}", EventLog.EventType.Information);
                            }
                            return result;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every failure inside, including the KSeFExceptions thrown above, is wrapped
                    // once more with the document number and id.
                    throw new KSeFException($@"ZarejestrujWKSeF: Failure with document {dok_NrPelny} - id={dokument_id}. {ex.Message}", ex);
                }
                finally
                {
                    ReleaseComObject(operation);
                    ReleaseComObject(ksefManager);
                }
            }
            else
            {
                // Skipped documents are logged unless their header status is 16, which is skipped
                // silently.
                if (dok_Status != 16)
                {
                    EventLog.Write(
                    $@"ZarejestrujWKSeF: Ignoring document {dok_NrPelny} - id={dokument_id}, since header status {dok_Status} is not allowed, or global status {dok_PodmiotGlobalnyTyp} is not allowed, or KSeF status {dok_StatusKSeF:D} is not allowed, or bufor code {dok_BuforKod} is not present", EventLog.EventType.Information);
                }
            }
            return null;
        }

        /// <summary>
        /// Creates an empty Subiekt document for the order's type. Unlisted types create a sales
        /// invoice, or the variant from DodajFSzal when delivery_document_corrections is on.
        /// </summary>
        private SuDokument CreateDocument(Order order, SuDokumentyManager SuDokumentyManager, out bool shouldPrintAfterwards)
        {
            shouldPrintAfterwards = false;
            switch (order.DocumentType)
            {
                // Auto is handled like a plain receipt, and only this path can ask for printing
                // afterwards. Every other type leaves shouldPrintAfterwards false.
                case Order.DocType.Receipt:
                case Order.DocType.Auto:
                    return CreateSalesDocumentPa(SuDokumentyManager, out shouldPrintAfterwards);
                case Order.DocType.RECEIPT_NIP:
                    // A receipt with a tax id passes the payer's vat_id to CreateParagonForBuyer,
                    // so CustomerPayment must not be null here.
                    return CreateParagonForBuyer(order.CustomerPayment.vat_id, SuDokumentyManager);
                default:
                    if (Settings.GetBool("delivery_document_corrections"))
                    {
                        return SuDokumentyManager.DodajFSzal();
                    }
                    return SuDokumentyManager.DodajFS();
            }
        }
    }
}
