/*
 * Turns one order row from the SQL table t_wydania into a realization document in the Subiekt
 * document manager, then saves it, closes it and reports its number. It reads the order row, picks
 * the document type and warehouse, and lets an optional runtime extension stop the run. It then
 * builds the document from the order and applies settings such as JPK_VAT markers, kit assembly,
 * status, category, subtitle, delivery date and buyer NIP. After showing or saving the document,
 * it may print a fiscal receipt and sends the document to KSeF. For a PLN receipt of type
 * CashMemoWithInvoice it also creates an FSd invoice based on that receipt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Dynamic;
using LorbeTor;
using Broker.BrokerTypes;
using Newtonsoft.Json;
using InsERT;

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        /// <summary>
        /// Returns the full numbers of the created documents: the realization document, then the
        /// FSd invoice if one was saved. If the extension stops the run, it returns the extension's
        /// messages instead. Failures that don't stop the run go into warnings. The method throws
        /// when the order row is missing, the warehouse can't be set, or showing or saving fails.
        /// </summary>
        public override IEnumerable<string> ZrealizujZamowienie(long dokId, bool pokazDokument, DateTime? data_realizacji, out List<string> warnings, Lazy<Order> order)
        {
            List<string> komunikaty = new List<string>();
            warnings = new List<string>();

            // dokumenty realizacyjne
            var sudokMan = Subiekt.Value.SuDokumentyManager;

            OrderedDictionary dokDane;

            var sqlSrv = this.sqlSrv;

            // In SQL, "= NULL" never matches, so a missing distinguisher becomes "IS NULL"; for
            // example, 5 gives "= 5".
            string wyroznikKategorii = wyroznikMapowaniaKategorii.HasValue ? "= " + wyroznikMapowaniaKategorii.ToString() : "IS NULL";

            // The order id and the category filter are put straight into the query text; when no
            // row comes back, the null check below handles it.
            dokDane = sqlSrv.GetRow($@"SELECT t_wydania.ORDER_NO, t_wydania.URI_ID, t_wydania.ADDITIONAL_INFO, t_wydania.magazyn_id, KAT.kategoria_id, t_wydania.BarCode, t_wydania.RW,
                    t_wydania.doc_type, t_wydania.proforma, t_wydania.reg_pod_wewn, t_wydania.order_del_price
                    FROM t_wydania
                    LEFT JOIN t_kategorie KAT ON KAT.id = t_wydania.kategoria_id AND KAT.wyroznik {wyroznikKategorii}
                    WHERE t_wydania.id = {dokId}");
            if (dokDane is null)
            {
                // PoZrealizowaniuZamowienia runs before the throw, so it is reached even when the
                // order row is missing.
                PoZrealizowaniuZamowienia(dokId, order);

                throw new Exception("Nie ma zamowienia o id'ku " + dokId + " na serwerze SQL - brak rezultatu zapytania.");
            }


            // orderNumber is used only in log messages.
            var orderNumber = SqlSrv.Coalesce(dokDane["ORDER_NO"], "");

            EventLog.Write("realizuj_zamowienie [" + orderNumber + "]", EventLog.EventType.Information);

            var magazyn = Convert.ToInt32(dokDane["magazyn_id"]);
            // kategoria_id comes from a LEFT JOIN and is empty when no category matches the
            // filter; it then counts as 0. The kategoriaId > 0 checks below rely on this value.
            var kategoriaId = SqlSrv.Coalesce(dokDane["kategoria_id"], 0);
            var uwagi = SqlSrv.Coalesce(dokDane["ADDITIONAL_INFO"], "");
            // BarCode is trimmed and passed through Truncate(3); later it becomes the number
            // extension of the created documents.
            var carrierCode = SqlSrv.Coalesce(dokDane["BarCode"], "").Trim().Truncate(3);
            // posiada_filie is true only when RW equals 7; it decides whether the summed kit
            // quantity is passed as doObsady.
            var posiada_filie = Convert.ToInt32(dokDane["RW"]) == 7;
            var docTypeText = SqlSrv.Coalesce(dokDane["doc_type"], null);
            // When doc_type is empty, the block below replaces this parsed value by detection; an
            // explicit doc_type skips detection and the external number check.
            var typDokumentu = docTypeText.ParseEnum(Order.DocType.Invoice, true);
            var proforma = Convert.ToBoolean(dokDane["proforma"]);
            RegulaPodatkowa regulaWewnatrz = null;
            // reg_pod_wewn is read as JSON only when it is non-empty; the result, or null, goes to
            // every KSeF submission below.
            if (!String.IsNullOrEmpty(SqlSrv.Coalesce(dokDane["reg_pod_wewn"], null)))
            {
                regulaWewnatrz = Newtonsoft.Json.JsonConvert.DeserializeObject<RegulaPodatkowa>(dokDane["reg_pod_wewn"].ToString());
            }
            if (String.IsNullOrEmpty(docTypeText)) //brak okreslonego typu dokumentu - wykrywamy go
            {
                if (wykrywanieTypuDokumentu == WykrywanieTypuDokumentu.Auto)
                {
                    // In Auto mode the proforma flag is inverted and then read as "issue an
                    // invoice". For example, proforma = false gives Invoice and proforma = true
                    // gives Receipt. The inverted value is not used after this point.
                    proforma = !proforma; //tu wystarczy zanegowac PO
                    typDokumentu = proforma ? Order.DocType.Invoice : Order.DocType.Receipt;
                }
                else typDokumentu = wykrywanieTypuDokumentu == WykrywanieTypuDokumentu.Faktura ? Order.DocType.Invoice : Order.DocType.Receipt;

                //bez zewnetrznego numeru dokumentu zamiast faktury tworzymy paragon
                if (Settings.GetBool(ConfigEnums.NumerDokObcy) && typDokumentu == Order.DocType.Invoice)
                {
                    // URI_ID counts as 0 when it is missing; a blank external number from
                    // GetSqlValueById turns a detected Invoice into a Receipt.
                    int uri_id = SqlSrv.Coalesce(dokDane["URI_ID"], 0);
                    string fv_obce = GetSqlValueById(uri_id);

                    if (String.IsNullOrWhiteSpace(fv_obce))
                    {
                        typDokumentu = Order.DocType.Receipt;
                    }
                }
            }

            try
            {
                // No document exists yet, so a failure here is rethrown with the warehouse id and
                // the original as inner exception, and the post-realization hook is not called.
                ZmienMagazyn(magazyn);
            }
            catch (Exception e)
            {
                throw new Exception("Brak magazynu o Id #" + magazyn + "!\r\n" + e.Message, e);
            }

            // The resolved kind (PA, FS, FSZal, WZ, RW among those checked below) decides the
            // JPK_VAT, delivery-date, RW-flag, receipt and FSd branches.
            var rodzajDokRealizacyjnego = ResolveRealizationDocType(dokId, order, typDokumentu);

            if (RtExtensions.MethodExists("OnBeforeZrealizujZamowienie"))
            {
                dynamic appData = new ExpandoObject();
                appData.dokId = dokId;
                appData.sqlSrv = this.sqlSrv;
                appData.orderInfo = order;
                appData.subiekt = this.Subiekt;
                appData.sfera = this;

                // puste zwracanie oznacza kontynuuj, konkretna tresc oznacza przerwij realizacje i wyswietl tresc na ekranie,
                // dlatego warunek jest jaki jest
                string[] OnBeforeZrealizujZamowienieResult = RtExtensions.Invoke<string[]>("OnBeforeZrealizujZamowienie", appData, null);

                if (OnBeforeZrealizujZamowienieResult != null && OnBeforeZrealizujZamowienieResult.Length > 0)//only null (should work), empty string array ([]) or filled string array ([text1, text2]) can be here
                {
                    // Nothing has been created yet, so the post-realization hook runs and the
                    // extension's texts are returned in place of document numbers.
                    PoZrealizowaniuZamowienia(dokId, order);
                    return OnBeforeZrealizujZamowienieResult;
                }
            }

            // uzyj_nowego chooses how positions get in: they are copied from the order by
            // CopyDocumentPositions, or the document is built on the order through NaPodstawie.
            var dokRealizacyjny = CreateDocumentByKind(rodzajDokRealizacyjnego, sudokMan, out bool uzyj_nowego);

            // The same two reservation assignments are made again after the delivery and buyer
            // data are set.
            if (Settings.GetBool(ConfigEnums.EnforceKSeFCustomerByNIP))
            {
                dokRealizacyjny.KontrolaRezerwacjiTowaru = KontrolaRezerwacjiTowaruEnum.gtaKontrolaRezerwacjiBlokuj;
                dokRealizacyjny.PozycjeBrakujace.PomijanieRezerwacji = true;
            }

            if (uzyj_nowego)
            {
                CopyDocumentPositions(dokId, sudokMan, dokRealizacyjny);
            }
            else
            {
                dokRealizacyjny.NaPodstawie(dokId);
            }

            // The carrier code becomes the number extension only when it is non-blank and the
            // setting is on; the FSd below gets the same treatment.
            if (!String.IsNullOrWhiteSpace(carrierCode) && Settings.GetBool(ConfigEnums.PobierzKodPrzewoznikaJakoRejestracja))
            {
                dokRealizacyjny.NumerRozszerzenie = carrierCode.Trim();
            }

            //oznaczenia JPK_VAT na podstawie krajow wybranych w ustawieniach
            var idNamePair = Settings.GetObject<IdNamePair[]>(ConfigEnums.CountryClientOtherNumber);

            // JPK_VAT markers apply only to PA, FS and FSZal, and only when at least one country
            // is configured; each marker that MapJpkVatMarkers returns is set to true.
            if ((rodzajDokRealizacyjnego == RodzajDokumentuRealizacyjnego.PA || rodzajDokRealizacyjnego == RodzajDokumentuRealizacyjnego.FS || rodzajDokRealizacyjnego == RodzajDokumentuRealizacyjnego.FSZal) && idNamePair != null && idNamePair.Any())
            {
                var opeList = MapJpkVatMarkers(idNamePair, out var countrySet);

                foreach (var ope in opeList)
                {
                    dokRealizacyjny.UstawOznaczenieJpkVat(ope, true);
                }

            }


            if (realizacjaZK_ObslugaKompletow != RealizacjaZK_ObslugaKompletow.Wyłączona)
            {
                //przy realizacji ze wsparciem dla kompletow zbieramy komplety z pozycji dokumentu realizacyjnego

                var kompletyPodmienione = new Dictionary<int, Tuple<string, decimal>>();
                // Positions are indexed from 1 to Liczba.
                for (var i = 1; i <= dokRealizacyjny.Pozycje.Liczba; i++)
                {
                    InsERT.SuPozycja pozycja = dokRealizacyjny.Pozycje[i];
                    int typTowaru = pozycja.TowarRodzaj;
                    if (typTowaru == (int)TowarRodzajEnum.gtaTowarRodzajKomplet)
                    {
                        int tid = pozycja.TowarId;
                        if (!kompletyPodmienione.ContainsKey(tid))
                        {
                            // The first symbol seen for a kit is kept, and quantities of every
                            // line with the same TowarId are summed; for example, lines of 2 and 3
                            // for kit 12 give (symbol, 5).
                            kompletyPodmienione[tid] = new Tuple<string, decimal>(pozycja.TowarSymbol, 0);
                        }
                        kompletyPodmienione[tid] = new Tuple<string, decimal>(kompletyPodmienione[tid].Item1, kompletyPodmienione[tid].Item2 + pozycja.IloscJm);
                    }
                }
                if (kompletyPodmienione.Any())
                {
                    foreach (var komplet in kompletyPodmienione)
                    {
                        // MontujKompletPrzyRealizacji decides per kit whether it is assembled at
                        // all.
                        if (MontujKompletPrzyRealizacji(komplet.Key, this.sqlSrv))
                        {
                            var doObsady = 0m;
                            if (posiada_filie)
                            {
                                doObsady = komplet.Value.Item2;
                            }
                            // The kit is assembled in the document's sending warehouse on its
                            // warehouse date; doObsady is the whole summed quantity when
                            // posiada_filie holds, otherwise 0.
                            dynamic assembledQuantity = MontujKomplet(komplet.Key, komplet.Value.Item2, dokRealizacyjny.MagazynNadawczyId, dokRealizacyjny.DataMagazynowa, doObsady);
                            // Only a positive assembled quantity is logged and booked through
                            // MontujKompletJakoRw with that same quantity.
                            if (assembledQuantity > 0)
                            {
                                EventLog.Write(String.Format("Dla dokumentu zmontowano \"{0}\" (id: {1}), wynik montażu: {2}", komplet.Value.Item1, komplet.Key, assembledQuantity), EventLog.EventType.Information);
                                MontujKompletJakoRw(komplet.Key, assembledQuantity, dokRealizacyjny.DataMagazynowa);
                            }
                        }
                    }
                }
            }

            if (Settings.GetBool(ConfigEnums.AutoAnulujDokumentRealizacji))
            {
                // The status is set before it is captured at the next step, so a withdrawn status
                // is also what SetFVDStatus copies to the FSd.
                dokRealizacyjny.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWycofany;
            }

            // The captured status is used only for the FSd invoice further down.
            var status_dokumentu = (SubiektDokumentStatusEnum)dokRealizacyjny.StatusDokumentu;

            if (kategoriaId > 0)
            {
                dokRealizacyjny.KategoriaId = kategoriaId;
            }

            if (!String.IsNullOrEmpty(uwagi) && Settings.GetBool(ConfigEnums.PrzeniesUwagiJakoPodtytul))
            {
                dokRealizacyjny.Podtytul = uwagi;
            }

            // The delivery-date and buyer-NIP steps are skipped for WZ.
            if (rodzajDokRealizacyjnego != RodzajDokumentuRealizacyjnego.WZ)
            {
                // Each later source overrides the earlier one: Z_ZK, then the extension, then
                // data_realizacji, then the payment date. For example, with DataPlatnosci and a
                // payment date present, the payment date wins over data_realizacji.
                var data_zakonczenia_dostawy = Settings.GetEnum("DataZakonczeniaDostawy", ConfigEnums.DataZakonczeniaDostawy.Dzisiejsza, false);

                if (data_zakonczenia_dostawy == ConfigEnums.DataZakonczeniaDostawy.Z_ZK)
                {
                    // order_del_price goes through Convert.ToDateTime.
                    dokRealizacyjny.DataZakonczeniaDostawy = Convert.ToDateTime(dokDane["order_del_price"]);
                }

                if (RtExtensions.MethodExists("GetDataZakonczeniaDostawy"))
                {
                    dynamic _docData = new ExpandoObject();
                    _docData.dokId = dokId;
                    _docData.sqlSrv = this.sqlSrv;

                    // The current delivery date is passed to the extension as the third argument.
                    dokRealizacyjny.DataZakonczeniaDostawy = RtExtensions.Invoke<DateTime>("GetDataZakonczeniaDostawy", _docData, dokRealizacyjny.DataZakonczeniaDostawy);
                }

                if (data_realizacji.HasValue)
                {
                    dokRealizacyjny.DataZakonczeniaDostawy = data_realizacji.Value;
                }


                if (data_zakonczenia_dostawy == ConfigEnums.DataZakonczeniaDostawy.DataPlatnosci)
                {
                    // order.Value makes the Lazy load the order only in this branch; a null
                    // payment date keeps the earlier value.
                    dokRealizacyjny.DataZakonczeniaDostawy = order.Value.payment_date ?? dokRealizacyjny.DataZakonczeniaDostawy;
                }

                ApplyBuyerNipIdentifier(dokDane, typDokumentu, dokRealizacyjny);
            }

            if (Settings.GetBool(ConfigEnums.EnforceKSeFCustomerByNIP))
            {
                dokRealizacyjny.KontrolaRezerwacjiTowaru = KontrolaRezerwacjiTowaruEnum.gtaKontrolaRezerwacjiBlokuj;
                dokRealizacyjny.PozycjeBrakujace.PomijanieRezerwacji = true;
            }

            try
            {
                if (pokazDokument)
                {
                    try
                    {
                        // Any failure while showing the document or reading its identifier is
                        // replaced by a generic exception that does not carry the original.
                        InvokeWithBackgroundThread(() => dokRealizacyjny.Pokaz());
                        var tIdentyfikator = (int)dokRealizacyjny.Identyfikator; //nop, potrzebne do sprawdzenia czy dokument wciaz jest wyswietlony
                    }
                    catch
                    {
                        throw new Exception("Nie udało się utworzyć dokumentu. Zapewne wyrzuciliśmy brak autentykacji SSO.");
                    }
                }
                else
                {
                    // When the document is not shown, it is saved directly.
                    SaveDocument(dokRealizacyjny);
                }
                komunikaty.Add(dokRealizacyjny.NumerPelny);
                // The currency and identifier are read here because the document's COM object is
                // released before the later steps, which work from identyfikator alone.
                bool czyWalutaPln = dokRealizacyjny.WalutaSymbol == "PLN";
                int identyfikator = dokRealizacyjny.Identyfikator;

                EventLog.Write(String.Format("Utworzony dokument realizacyjny dla \"{0}\" ({1})", orderNumber, dokRealizacyjny.NumerPelny), EventLog.EventType.Information);

                //jesli RW, to zmieniamy flage realizacji na true

                if (rodzajDokRealizacyjnego == RodzajDokumentuRealizacyjnego.RW)
                {
                    // For RW the order row is flagged as realized, with the server time of the
                    // update.
                    this.sqlSrv.Execute($@"UPDATE t_wydania SET doc_flag = 1, doc_flag_time=sysdatetime() WHERE id = {dokId}");
                }
                var doZamkniecia = false;
                //dla PA i FS probujemy wydrukowac paragon fiskalny
                if (rodzajDokRealizacyjnego == RodzajDokumentuRealizacyjnego.PA || rodzajDokRealizacyjnego == RodzajDokumentuRealizacyjnego.FS)
                {
                    try
                    {
                        // doZamkniecia records the receipt-print outcome. An exception also counts
                        // as true, so no receipt is printed for the FSd later.
                        doZamkniecia = TryPrintFiscalReceipt(dokRealizacyjny);
                    }
                    catch (Exception ex)
                    {
                        EventLog.Write(ex, "Dodaj_Dok_Promowany_FVZ");
                        warnings.Add("Nie udało się oznaczyć dokumentu jako promowany podczas podczas realizacji FVZ - " + ex.Message);
                        doZamkniecia = true;
                    }
                }

                // zamykamy
                dokRealizacyjny?.Zamknij();
                // The finally block below closes and releases the document again and ignores any
                // error from closing.
                ReleaseComObject(dokRealizacyjny);

                // The saved document is handled by its identifier after the COM object is closed.
                ZapiszPrzedFiskalizujIZamknij(identyfikator);

                // wysylka do KSeF

                try
                {
                    // A KSeF failure is only logged and added to warnings; the run goes on.
                    SubmitToKSeF(identyfikator, KSeFEngineMode, regulaWewnatrz);
                }
                catch (Exception ex)
                {
                    EventLog.Write(ex, "Order_Realization_KSeF");
                    warnings.Add("Nie udało się wygenerować e-faktury KSeF. Treść wyjątku: " + ex.Message);
                }

                // faktura do paragonu

                bool czy_fiskalizowac_para_kliknieciem = rodzajDokRealizacyjnego == RodzajDokumentuRealizacyjnego.PA && typDokumentu == Order.DocType.CashMemoWithInvoice && czyWalutaPln;

                if (czy_fiskalizowac_para_kliknieciem)
                {
                    // The post-realization hook runs here with the order id and again at the end,
                    // where dokId may by then hold the FSd id.
                    PoZrealizowaniuZamowienia(dokId, order);
                    ReleaseComObject(dokRealizacyjny);

                    InsERT.SuDokument dokument_fsk_z_para = null;

                    bool fakturaRzeczywiscieZostalaWygenerowana = false;

                    try
                    {
                        EventLog.Write("Wykrywamy konieczność fiskalizacji PARa i tworzenia potwierdzenia odbioru", EventLog.EventType.Information);

                        if (Settings.GetInt(ConfigEnums.DocDelayFVD) > 0)
                        {
                            // DocDelayFVD is in seconds; a setting of 3 sleeps 3000 ms before the
                            // FSd is created.
                            Thread.Sleep(Settings.GetInt(ConfigEnums.DocDelayFVD) * 1000);
                        }

                        dokument_fsk_z_para = sudokMan.DodajFSd();
                        // The FSd is built on the receipt saved above, not on the order.
                        dokument_fsk_z_para.NaPodstawie(identyfikator);
                        if (Settings.GetBool(ConfigEnums.PobierzKodPrzewoznikaJakoRejestracja) && !String.IsNullOrWhiteSpace(carrierCode))
                        {
                            dokument_fsk_z_para.NumerRozszerzenie = carrierCode.Trim();
                        }

                        //przepisanie kategorii i podtytulu
                        if (kategoriaId > 0)
                        {
                            dokument_fsk_z_para.KategoriaId = kategoriaId;
                        }
                        if (!String.IsNullOrEmpty(uwagi) && Settings.GetBool(ConfigEnums.PrzeniesUwagiJakoPodtytul))
                        {
                            dokument_fsk_z_para.Podtytul = uwagi;
                        }

                        if (Settings.GetBool(ConfigEnums.SetFVDStatus))
                        {
                            dokument_fsk_z_para.StatusDokumentu = status_dokumentu;
                        }

                        SaveDocument(dokument_fsk_z_para);

                        EventLog.Write(String.Format("Wygenerowana faktura do PARa o numerze \"{0}\"", dokument_fsk_z_para.NumerPelny), EventLog.EventType.Information);

                        // The flag is set only after the save, so the KSeF and final steps below
                        // run only for an invoice that was saved.
                        fakturaRzeczywiscieZostalaWygenerowana = true;

                        komunikaty.Add(dokument_fsk_z_para.NumerPelny);

                        // From here on dokId holds the FSd identifier, which the KSeF submission,
                        // the final save and the closing hook use.
                        dokId = Convert.ToInt64(dokument_fsk_z_para.Identyfikator);

                        // The receipt print for the FSd is tried only when the receipt step
                        // returned false without throwing.
                        if (!doZamkniecia)
                        {
                            try
                            {
                                TryPrintFiscalReceipt(dokument_fsk_z_para);
                            }
                            catch (Exception exc)
                            {
                                EventLog.Write(exc, "Para_Faktura_Zamknij");
                                warnings.Add("Nie udało się zamknąć dokumentu FVd - " + exc.Message);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure anywhere in creating the FSd becomes a warning and is not
                        // rethrown; the receipt already exists.
                        EventLog.Write(ex, "Para_Faktura");
                        warnings.Add("Nie udało się wygenerować faktury do PARa. Treść wyjątku: " + ex.Message);
                    }
                    finally
                    {
                        if (dokument_fsk_z_para != null)
                        {
                            // The FSd is closed, if it was created, and then released, whether or
                            // not its steps succeeded.
                            dokument_fsk_z_para.Zamknij();
                        }
                        ReleaseComObject(dokument_fsk_z_para);
                    }

                    if (fakturaRzeczywiscieZostalaWygenerowana)
                    {
                        try
                        {
                            // For the FSd, KSeF submission comes before
                            // ZapiszPrzedFiskalizujIZamknij, the reverse of the order used for the
                            // main document.
                            SubmitToKSeF((int)dokId, KSeFEngineMode, regulaWewnatrz);
                        }
                        catch (Exception ex)
                        {
                            EventLog.Write(ex, "Order_Realization_KSeF");
                            warnings.Add("Nie udało się wygenerować e-faktury KSeF. Treść wyjątku: " + ex.Message);
                        }

                        try
                        {
                            ZapiszPrzedFiskalizujIZamknij((int)dokId);
                        }
                        catch (Exception ex)
                        {
                            EventLog.Write(ex, "Para_Faktura_Zapisz");
                            warnings.Add("Nie udało się zakończyć obsługi faktury do PARa - " + ex.Message);
                        }
                    }
                }
            }
            finally
            {
                try
                {
                    // This block also runs when showing or saving throws; the exception then
                    // propagates and the final hook call is not reached.
                    dokRealizacyjny.Zamknij();
                }
                catch { }

                ReleaseComObject(dokRealizacyjny);
                // The document manager is released here, after every document made from it has
                // been closed.
                ReleaseComObject(sudokMan);
            }

            // On the FSd path, dokId is now the invoice's identifier, not the order's.
            PoZrealizowaniuZamowienia(dokId, order);

            // komunikaty holds the realization document number first, then the FSd number if one
            // was saved.
            return komunikaty;
        }
    }
}
