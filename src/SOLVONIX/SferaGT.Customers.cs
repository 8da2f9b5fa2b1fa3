/*
 * Finds which Subiekt GT contractor an imported order belongs to, then creates or updates that
 * contractor. DodajAktualizujKontrahenta drives the flow. It prepares the payer's symbol, asks
 * PobierzKontrahenta for an existing contractor, adds a new one when none comes back, and passes
 * the result to ZapiszDaneKontrahenta. PobierzKontrahenta tries each source in turn: an optional
 * FindContractor hook, fixed dropshipping contractors named in settings, a NIP lookup narrowed by
 * the configured identification mode, and a final email, phone or symbol lookup, applying the
 * duplicate policy where several rows match. SprawdzDlugosciPol separately clips the order's text
 * fields to fixed maximum lengths.
 */
using System;
using System.Linq;
using System.Dynamic;
using InsERT;
using Broker.BrokerTypes;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        /// <summary>
        /// Clips the payer's and the shipping customer's text fields, each position's notes and the
        /// order notes to fixed maximum lengths, skipping null customers and null fields. In the
        /// order notes the literal two-character sequences backslash-n and backslash-r are first
        /// turned into real line breaks, so the 500 limit counts the unescaped text. For example, a
        /// 502-character note holding two such pairs becomes 500 characters and is not cut.
        /// </summary>
        protected static void SprawdzDlugosciPol(ref Order order)
        {
            if (order.CustomerPayment != null)
            {
                if (order.CustomerPayment.symbol != null) order.CustomerPayment.symbol = order.CustomerPayment.symbol.Truncate(20);
                if (order.CustomerPayment.phone != null) order.CustomerPayment.phone = order.CustomerPayment.phone.Truncate(35);
                if (order.CustomerPayment.address != null) order.CustomerPayment.address = order.CustomerPayment.address.Truncate(60);
                if (order.CustomerPayment.postcode != null) order.CustomerPayment.postcode = order.CustomerPayment.postcode.Truncate(8);
                if (order.CustomerPayment.city != null) order.CustomerPayment.city = order.CustomerPayment.city.Truncate(40);
                if (order.CustomerPayment.vat_id != null) order.CustomerPayment.vat_id = order.CustomerPayment.vat_id.Truncate(40);
                if (order.CustomerPayment.email != null) order.CustomerPayment.email = order.CustomerPayment.email.Truncate(100);
                if (order.CustomerPayment.building_number != null) order.CustomerPayment.building_number = order.CustomerPayment.building_number.Truncate(10);
                if (order.CustomerPayment.apartment_number != null) order.CustomerPayment.apartment_number = order.CustomerPayment.apartment_number.Truncate(10);
            }

            // The shipping customer gets the same limits as the payer.
            if (order.CustomerShipping != null)
            {
                if (order.CustomerShipping.symbol != null) order.CustomerShipping.symbol = order.CustomerShipping.symbol.Truncate(20);
                if (order.CustomerShipping.phone != null) order.CustomerShipping.phone = order.CustomerShipping.phone.Truncate(35);
                if (order.CustomerShipping.address != null) order.CustomerShipping.address = order.CustomerShipping.address.Truncate(60);
                if (order.CustomerShipping.postcode != null) order.CustomerShipping.postcode = order.CustomerShipping.postcode.Truncate(8);
                if (order.CustomerShipping.city != null) order.CustomerShipping.city = order.CustomerShipping.city.Truncate(40);
                if (order.CustomerShipping.vat_id != null) order.CustomerShipping.vat_id = order.CustomerShipping.vat_id.Truncate(40);
                if (order.CustomerShipping.email != null) order.CustomerShipping.email = order.CustomerShipping.email.Truncate(100);
                if (order.CustomerShipping.building_number != null) order.CustomerShipping.building_number = order.CustomerShipping.building_number.Truncate(10);
                if (order.CustomerShipping.apartment_number != null) order.CustomerShipping.apartment_number = order.CustomerShipping.apartment_number.Truncate(10);
            }

            // Positions is iterated without a null check, so the order must carry a position list.
            foreach (var pozycja in order.Positions)
            {
                if (pozycja.notes != null) pozycja.notes = pozycja.notes.Truncate(255);
            }

            if (order.notes != null)
            {
                order.notes = order.notes.Replace("\\n", "\n").Replace("\\r", "\r").Truncate(500);
            }
        }
        
        /// <summary>
        /// Returns the existing contractor to bill, or null when the caller must create one. khId
        /// starts at -1 and each later stage runs only while it is still negative, so the first
        /// stage that finds an id wins. is_dropshipping stays true only when a configured
        /// dropshipping contractor is returned. kontrahenciJednorazowi is not read here.
        /// </summary>
        protected InsERT.Kontrahent PobierzKontrahenta(Customer customer, bool kontrahenciJednorazowi, Order order, out bool is_dropshipping)
        {
            InsERT.Kontrahent kontr = null;
            int khId = -1;
            is_dropshipping = false;
            // Dropshipping is on when the general dropshipping symbol is set. It is also on when
            // the licence has the GetOrders_Sfera_BazaSerwerSQL feature and either the _FS_KOR or
            // the _PA variant is set.
            bool dropshipping = !string.IsNullOrEmpty(Settings.GetString("Dane_Faktury_DropShipping")) || (license.HasFeature(License.Features.GetOrders_Sfera_BazaSerwerSQL) && (!string.IsNullOrEmpty(Settings.GetString("Dane_Faktury_DropShipping_FS_KOR")) || !string.IsNullOrEmpty(Settings.GetString("Dane_Faktury_DropShipping_PA"))));

            // The optional hook receives -1 as the default id. Any non-negative result skips the
            // NIP, email, phone and symbol lookups below, but a configured dropshipping contractor
            // still overrides it.
            if (RtExtensions.MethodExists("FindContractor"))
            {
                dynamic contractor_params = new ExpandoObject();
                contractor_params.SqlSrv = sqlSrv;
                contractor_params.khId = khId;
                contractor_params.Order = order;
                contractor_params.IsDropshipping = dropshipping;

                khId = RtExtensions.Invoke<int>("FindContractor", contractor_params, khId);
            }

            // WZ and RG documents prefer the _FS_KOR symbol and receipts prefer the _PA symbol,
            // each falling back to the general symbol. If only a variant is set and the document
            // type does not match it, the flag is cleared and the normal lookup continues.
            if (dropshipping)
            {
                is_dropshipping = true;
                if ((order.DocumentType == Order.DocType.WZ || order.DocumentType == Order.DocType.RG) && !string.IsNullOrEmpty(Settings.GetString("Dane_Faktury_DropShipping_FS_KOR")))
                {
                    return ZnajdzKonahenta_Dropshipping("Dane_Faktury_DropShipping_FS_KOR");
                }
                else if (order.DocumentType == Order.DocType.Receipt && !string.IsNullOrEmpty(Settings.GetString("Dane_Faktury_DropShipping_PA")))
                {
                    return ZnajdzKonahenta_Dropshipping("Dane_Faktury_DropShipping_PA");
                }
                else if (!string.IsNullOrEmpty(Settings.GetString("Dane_Faktury_DropShipping")))
                {
                    return ZnajdzKonahenta_Dropshipping("Dane_Faktury_DropShipping");
                }
                else
                {
                    is_dropshipping = false;
                }
            }


            // Dashes are stripped, so a NIP written as 123-456-78-90 is searched as 1234567890.
            // rodzaj is 0 for companies and 1 otherwise, matching khRodzaj in the queries below.
            string nip = (customer.vat_id ?? "").Replace("-", "");
            int rodzaj = customer.IsCompany() ? 0 : 1;

            // With IdentyfikacjaKhPoEmailu on, identifiers are checked before any lookup and a bad
            // value aborts the import. The NIP is checked whenever one is present, not only in NIP
            // mode. A symbol must be non-blank, have no leading or trailing whitespace and be at
            // most 20 characters long.
            if (khId < 0 && Settings.GetBool("IdentyfikacjaKhPoEmailu"))
            {
                if (identyfikacjaKh == IdentyfikacjaKh.NIP || !string.IsNullOrWhiteSpace(nip))
                {
                    if (!Helper.ValidateNIP(nip))
                    {
                        throw new Exception("Nieprawidłowy NIP " + nip + ". Import zamówienia przerwany.");
                    }
                }

                if (identyfikacjaKh == IdentyfikacjaKh.EMAIL)
                {
                    if (!Helper.ValidateEmail(customer.email))
                    {
                        throw new Exception("Nieprawidłowe pole email " + customer.email + ". Import zamówienia przerwany.");
                    }
                }

                if (identyfikacjaKh == IdentyfikacjaKh.PHONE)
                {
                    if (!Helper.ValidatePhone(customer.phone))
                    {
                        throw new Exception("Nieprawidłowe numer telefonu " + customer.phone + ". Import zamówienia przerwany.");
                    }
                }

                if (identyfikacjaKh == IdentyfikacjaKh.SYMBOL)
                {
                    if (string.IsNullOrWhiteSpace(customer.symbol) || customer.symbol.Trim() != customer.symbol || customer.symbol.Length > 20)
                    {
                        throw new Exception("Nieprawidłowy symbol klienta " + customer.symbol + ". Import zamówienia przerwany.");
                    }
                }
            }
            // The NIP lookup runs whatever the identification mode is and considers only companies
            // (khRodzaj 0). A single match is taken directly, while several matches are narrowed
            // by the configured email, phone or symbol.
            if (khId < 0 && !string.IsNullOrWhiteSpace(nip))
            {
                var dr = sqlSrv.Query($@"select kh.khId from kh__Kontach as kh where kh.khNip like '{SqlSrv.Escape(nip)}' and kh.khRodzaj = 0");
                if (dr.Count == 1)
                {
                    khId = Convert.ToInt32(dr[0]["khId"]);
                }
                if (dr.Count > 1)
                {
                    // khIds is replaced by the narrowed ids only when narrowing still leaves
                    // several rows. If narrowing finds nothing, the full NIP set is kept for the
                    // duplicate policy.
                    var khIds = dr.Select(o => Convert.ToInt32(o["khID"]));
                    if (identyfikacjaKh == IdentyfikacjaKh.EMAIL && !string.IsNullOrWhiteSpace(customer.email))
                    {
                        // Email narrowing also filters by the customer's rodzaj, so NIP matches of
                        // the other kind drop out here.
                        var dr2 = sqlSrv.Query(@$"select kh.khId as kh_Id from kh__Kontach as kh 
                                                                inner join kh__Osoba as osoba on osoba.koKhId = kh.khId
                                                                where kh.khRodzaj = {rodzaj} and kh.khID in ({string.Join(",", khIds)})
                                                                and osoba.koEmail like '{SqlSrv.Escape(customer.email)}'");
                        if (dr2.Count == 1)
                        {
                            khId = Convert.ToInt32(dr2[0]["kh_Id"]);
                        }
                        else if (dr2.Count > 1)
                        {
                            khIds = dr2.Select(o => Convert.ToInt32(o["kh_Id"]));
                        }
                    }
                    else if (identyfikacjaKh == IdentyfikacjaKh.PHONE && !string.IsNullOrWhiteSpace(customer.phone))
                    {
                        // The phone must first exist as a mobile number in Osoby__Operatorzy,
                        // otherwise the import stops before any narrowing.
                        if (string.IsNullOrWhiteSpace(sqlSrv.GetValue<string>($@"select values(osoba.koNrKomorkowy) from dbo.Osoby__Operatorzy as osoba where osoba.koNrKomorkowy = '{SqlSrv.Escape(customer.phone)}'")))
                        {
                            throw new Exception("Nie znaleziono w bazie Subiekt GT numeru `" + customer.phone + "`. Import zamówienia przerwany.");
                        }

                        var dr2 = sqlSrv.Query(@$"select kh.khId as kh_Id from kh__Kontach as kh 
                                                                inner join kh__Osoba as osoba on osoba.koKhId = kh.khId
                                                                where kh.khRodzaj = {rodzaj} and kh.khID in ({string.Join(",", khIds)})
                                                                and osoba.koNrKomorkowy like '{SqlSrv.Escape(customer.phone)}'");
                        if (dr2.Count == 1)
                        {
                            khId = Convert.ToInt32(dr2[0]["kh_Id"]);
                        }
                        else if (dr2.Count > 1)
                        {
                            khIds = dr2.Select(o => Convert.ToInt32(o["kh_Id"]));
                        }
                    }
                    else if (identyfikacjaKh == IdentyfikacjaKh.SYMBOL && !string.IsNullOrWhiteSpace(customer.symbol))
                    {
                        // Symbol narrowing matches khIdent among the NIP matches and does not
                        // filter by rodzaj.
                        var dr2 = sqlSrv.Query(@$"select kh.khId as kh_Id from kh__Kontach as kh 
                                                                where kh.khID in ({string.Join(",", khIds.Distinct())}) and kh.khIdent like '{SqlSrv.Escape(customer.symbol)}'");
                        if (dr2.Count == 1)
                        {
                            khId = Convert.ToInt32(dr2[0]["kh_Id"]);
                        }
                        else if (dr2.Count > 1)
                        {
                            khIds = dr2.Select(o => Convert.ToInt32(o["kh_Id"]));
                        }
                    }
                    // Example: the NIP matches ids 12, 45 and 78, and email narrows these to 45
                    // and 78. Blad then throws listing 45 and 78, UzyjNajnowszego picks 78 and
                    // UzyjNajstarszego picks 45. For any other policy value khId stays -1 and the
                    // lookups below run.
                    if (khId < 0)
                    {
                        if (duplikatyKontrahentow == DuplikatyKontrahentow.Blad)
                        {
                            throw new Exception($"Istnieją Kontrahenci z taką samą wartością w polu `NIP` - {nip}. Proszę ręcznie wybrać Kontrahenta, przypisać zamówienie do Kontrahenta `Do paragonu` lub usunąć nieprawidłowe zestawy danych z bazy Subiekta GT." + "Identyfikatory Kontrahentów: " + string.Join(", ", khIds));
                        }
                        else if (duplikatyKontrahentow == DuplikatyKontrahentow.UzyjNajnowszego)
                        {
                            khId = khIds.Max();
                        }
                        else if (duplikatyKontrahentow == DuplikatyKontrahentow.UzyjNajstarszego)
                        {
                            khId = khIds.Min();
                        }
                    }
                }
            }

            // This fallback searches all contractors of the customer's kind by the configured
            // identifier alone. Only one of the three blocks can run, since each tests a different
            // identyfikacjaKh value.
            if (khId < 0)
            {
                if (identyfikacjaKh == IdentyfikacjaKh.EMAIL && !string.IsNullOrWhiteSpace(customer.email))
                {
                    var dr = sqlSrv.Query("select kh.khId as kh_Id from kh__Kontach as kh inner join kh__Osoba as osoba on osoba.koKhId = kh.khId where kh.khRodzaj = " + rodzaj + " and osoba.koEmail like '" + SqlSrv.Escape(customer.email) + "'");
                    if (dr.Count == 1)
                    {
                        // dr[0][0] reads the first column, which is the kh_Id selected above.
                        khId = Convert.ToInt32(dr[0][0]);
                    }
                    // With several rows, either non-error policy takes the first row the query
                    // returns.
                    if (dr.Count > 1)
                    {
                        if (duplikatyKontrahentow == DuplikatyKontrahentow.Blad)
                        {
                            throw new Exception(string.Format("Istnieją Kontrahenci z taką samą wartością w polu `E-Mail` - {0}. Proszę ręcznie wybrać Kontrahenta, przypisać zamówienie do Kontrahenta `Do paragonu` lub usunąć nieprawidłowe zestawy danych z bazy Subiekta GT.", customer.email));
                        }
                        else if (duplikatyKontrahentow == DuplikatyKontrahentow.UzyjNajnowszego)
                        {
                            khId = Convert.ToInt32(dr[0]["kh_Id"]);
                        }
                        else if (duplikatyKontrahentow == DuplikatyKontrahentow.UzyjNajstarszego)
                        {
                            khId = Convert.ToInt32(dr[0]["kh_Id"]);
                        }
                    }
                }
                if (identyfikacjaKh == IdentyfikacjaKh.PHONE && !string.IsNullOrWhiteSpace(customer.phone))
                {
                    // As in the NIP branch, a mobile number missing from Osoby__Operatorzy aborts
                    // the import.
                    if (string.IsNullOrWhiteSpace(sqlSrv.GetValue<string>($@"select values(osoba.koNrKomorkowy) from dbo.Osoby__Operatorzy as osoba where osoba.koNrKomorkowy = '{SqlSrv.Escape(customer.phone)}'")))
                    {
                        throw new Exception("Nie znaleziono w bazie Subiekt GT numeru `" + customer.phone + "`. Import zamówienia przerwany.");
                    }

                    var dr = sqlSrv.Query(@$"select kh.khId as kh_Id from kh__Kontach as kh 
                                                                inner join kh__Osoba as osoba on osoba.koKhId = kh.khId
                                                                where kh.khRodzaj = {rodzaj} and osoba.koNrKomorkowy like '{SqlSrv.Escape(customer.phone)}'");
                    if (dr.Count == 1)
                    {
                        khId = Convert.ToInt32(dr[0][0]);
                    }
                    if (dr.Count > 1)
                    {
                        if (duplikatyKontrahentow == DuplikatyKontrahentow.Blad)
                        {
                            throw new Exception(string.Format("Istnieją Kontrahenci z taką samą wartością w polu `E-Mail` - {0}. Proszę ręcznie wybrać Kontrahenta, przypisać zamówienie do Kontrahenta `Do paragonu` lub usunąć nieprawidłowe zestawy danych z bazy Subiekta GT.", customer.email));
                        }
                        else if (duplikatyKontrahentow == DuplikatyKontrahentow.UzyjNajnowszego)
                        {
                            khId = Convert.ToInt32(dr[0]["kh_Id"]);
                        }
                        else if (duplikatyKontrahentow == DuplikatyKontrahentow.UzyjNajstarszego)
                        {
                            khId = Convert.ToInt32(dr[0]["kh_Id"]);
                        }
                    }
                }
                if (identyfikacjaKh == IdentyfikacjaKh.SYMBOL && !string.IsNullOrWhiteSpace(customer.symbol))
                {
                    // An exact match on the symbol cut to 20 characters, with no filter on rodzaj.
                    var dr = sqlSrv.Query("select kh.khId from kh__Kontach as kh where kh.khIdent = '" + SqlSrv.Escape(customer.symbol.Truncate(20)) + "'");
                    if (dr.Count == 1)
                    {
                        khId = Convert.ToInt32(dr[0][0]);
                    }
                    if (dr.Count > 1)
                    {
                        if (duplikatyKontrahentow == DuplikatyKontrahentow.Blad)
                        {
                            throw new Exception(string.Format("Istnieją Kontrahenci z taką samą wartością w polu `Symbol` - {0}. Proszę ręcznie wybrać Kontrahenta, przypisać zamówienie do Kontrahenta `Do paragonu` lub usunąć nieprawidłowe zestawy danych z bazy Subiekta GT.", customer.symbol));
                        }
                        else if (duplikatyKontrahentow == DuplikatyKontrahentow.UzyjNajnowszego)
                        {
                            khId = Convert.ToInt32(dr[0]["khId"]);
                        }
                        else if (duplikatyKontrahentow == DuplikatyKontrahentow.UzyjNajstarszego)
                        {
                            khId = Convert.ToInt32(dr[0]["khId"]);
                        }
                    }
                }


            }
            // A contractor flagged as one-time is not loaded, so null is returned and the caller
            // creates a new contractor instead. An id of 0 is treated the same way.
            if (khId > 0 && !KontrahentJestJednorazowy(khId))
            {
                if(kontr == null)
                    kontr = Subiekt.Value.KontrahenciManager.Wczytaj(khId);
            }

            return kontr;
        }
        
        /// <summary>
        /// Loads the contractor whose symbol is stored in the named setting, after logging the
        /// setting name and its value. If no contractor has that symbol, an ArgumentException
        /// carrying the setting name ends the lookup.
        /// </summary>
        public InsERT.Kontrahent ZnajdzKonahenta_Dropshipping(string nazwa_pola_konfiguracji)
        {
            EventLog.Write(nazwa_pola_konfiguracji + ":" + Settings.GetString(nazwa_pola_konfiguracji), EventLog.EventType.Information);
            var api = Subiekt.Value.KontrahenciManager;
            var k = api.WczytajKontrahentaWg(Settings.GetString(nazwa_pola_konfiguracji), KontrahentParamWyszukEnum.gtaKontrahentWgSymbolu);
            if (k == null)
            {
                throw new ArgumentException(nazwa_pola_konfiguracji);
            }
            return k;
        }

        protected bool KontrahentJestJednorazowy(int khId)
        {
            // The two probes joined by union all each yield 1 when they find a row. One looks for
            // an intervention whose method is marked one-time, the other for a registration with
            // kh_JednorazowyOdbLubPlat above zero. Either row makes the first value 1 and the
            // result true.
            return sqlSrv.GetValue<int>(string.Format("select top(1) 1 from kh__Interwencja inner join kh__SposInterwen on spiId = inSpiId where inKhId ={0} and spiJednorazowy = 1 union all select top(1) 1 from kh__Rejestracja where reKhId = {0} and reKH_JednorazowyOdbLubPlat > 0", khId)) > 0;
        }

        /// <summary>
        /// Returns the id of the contractor used for the order, creating or updating it as needed,
        /// and passes pokaz_okno on to ZapiszDaneKontrahenta. Any failure is rethrown with the
        /// method name as a prefix and the original exception as the inner one.
        /// </summary>
        public int DodajAktualizujKontrahenta(bool pokaz_okno, Order order)
        {         
            int khid = -1;
            InsERT.Kontrahent k = null;
            bool is_dropshipping = false;

            try
            {
                // The symbol is built and validated before the lookup, so both SYMBOL
                // identification and a new contractor's Symbol use the prepared value.
                UtworzSymbolKontrahenta(order.CustomerPayment);
                order.CustomerPayment.TryValidate((int)khSymbole != 0);

                if (khSymbole == KhSymbole.Auto)
                {
                    EnsureFeatureEnabled();
                }

                k = PobierzKontrahenta(order.CustomerPayment, false, order, out is_dropshipping);
                string kod_klasyfikacji = Settings.GetString("Kontrahent_Kod_Klasyfikacji_Wydruki");
                // When a classification code is configured, every new contractor gets it. Existing
                // contractors get it only when AktualizujKodKlasyfikacjiWydruki is on.
                bool aktualizuj_klasyfikacje = !string.IsNullOrEmpty(kod_klasyfikacji) && (k == null || Settings.GetBool("AktualizujKodKlasyfikacjiWydruki"));
                if (k == null)
                {
                    EventLog.Write("Tworzenie kontrahenta", EventLog.EventType.Information);
                    // When JednoznaczneDanePlatnika is on, a payer that matches no contractor is
                    // an error instead of a reason to create one.
                    if (Settings.GetBool("JednoznaczneDanePlatnika"))
                    {
                        throw new Exception("Niepoprawny sposób tworzenia kontrahenta");
                    }

                    k = Subiekt.Value.KontrahenciManager.DodajKontrahenta();

                    // A non-zero khSymbole takes the symbol from the order. A blank symbol leaves
                    // Symbol unset here.
                    if ((int)khSymbole != 0)
                    {
                        if (order.CustomerPayment.symbol != null && order.CustomerPayment.symbol.Length > 20)
                        {
                           throw new Exception("Zbyt długi symbol (dł: 20) dla klienta o nazwie Subiekta GT " + order.CustomerPayment.symbol);
                        }

                        if (!string.IsNullOrWhiteSpace(order.CustomerPayment.symbol))
                        {
                            k.Symbol = order.CustomerPayment.symbol;
                        }
                    }
                }
                else
                {
                    // khid is set only for an existing contractor and stays -1 for a new one,
                    // which drives the save test below.
                    khid = k.Identyfikator;
                }
                
                
                if(aktualizuj_klasyfikacje)
                {
                    ResolveGroupId(k, kod_klasyfikacji, order);
                }
                

                // New contractors are always saved, and existing ones are saved unless
                // Sql_SQLBytesa_RozneKonta is on. An existing id of exactly 1 meets neither test,
                // so it is returned unsaved.
                if (khid < 1 || (khid > 1 && !Settings.GetBool("Sql_SQLBytesa_RozneKonta")))
                {
                    // With Dodaj_Kontrahenta_Do_Paragonu_Gdy_Dropshipping on, an existing
                    // dropshipping contractor is used as it is. The finally block still closes it.
                    if (khid > 1 && is_dropshipping && Settings.GetBool("Dodaj_Kontrahenta_Do_Paragonu_Gdy_Dropshipping"))
                    {
                        return khid;
                    }
                    // The id returned by the save replaces khid, which is how a newly created
                    // contractor's id reaches the caller.
                    khid = ZapiszDaneKontrahenta(order, khid, k, pokaz_okno);
                }

            }
            catch (Exception e)
            {
                throw new Exception("DodajAktualizujKontrahenta: " + e.Message, e);
            }
            finally
            {
                // The contractor object is closed and released on every exit, including the early
                // return and thrown exceptions.
                if (k != null)
                {
                    k.Zamknij();
                }
                ReleaseComObject(k);
            }
            return khid;
        }
        
    }
}
