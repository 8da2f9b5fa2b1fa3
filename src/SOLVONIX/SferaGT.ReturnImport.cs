/*
 * Creates a correction (return) document in the ERP from a store return, and finds which returns
 * already have a document. DodajZwrot loads the corrected document and any base documents through
 * one document manager, converts position symbols and builds correction lines. It then creates the
 * new document, adjusts its positions, sets payment and saves it, and its finally block closes and
 * releases every object it loaded. Positions go through either the gross update or the quantity
 * corrections, chosen by the useGrossPrice flag from ResolveDocumentId. AddPositionsAndGetRounding
 * splits one order position into component positions with prices scaled to the position price, and
 * returns the difference left over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT;
using Broker.BrokerTypes;
using SubSync2.BLL;
using SubSync2.BLL.Helpers;
using SubSync2.BLL.Model.OrderReturn;
using SubSync2.Types;
using SubSync2.Types.Returns;
using App.Erp.Sync;
using App.Resources2;

// ReSharper disable StringLiteralTypo

namespace SOLVONIX
{
    public partial class SferaGT : Sfera
    {
        /// <summary>
        /// Returns null when the document has no component rows or a numbering setting rules the
        /// split out; otherwise returns target total minus the sum of the added values, or 0 when
        /// they match. Example: gross 100, quantity 2, components A (30 × 1) and B (20 × 2) give a
        /// set value of 70 and a proportion of 100/70; A gets 30·p·2 and B gets 20·p·4, about 200
        /// in total.
        /// </summary>
        private decimal? AddPositionsAndGetRounding(int documentId, OrderPosition oPos, SuDokument doc, bool vatRate, int? forceVatId)
        {
            // Each row gives a component's quantity per set (kim_Ilosc), its item id and its
            // per-unit net and gross values.
            var skladnikiKomplecie = sqlSrv.Query(string.Format(DBQueries.KomponentyKomplecuPoID, documentId, Settings.GetPrefixValueInt(DocumentPricesPrefix.ComponentsList)));
            if (!skladnikiKomplecie.Any())
            {
                return null;
            }
            decimal sumaWartosciNettoKomponentow;
            decimal sumaWartosciBruttoKomponentow;
            decimal sumaIlosciKomponentow;

            var packNumeration = Settings.GetString(DocumentPricesPrefix.PackNumeration);
            // When the pack numbering setting is filled and the query finds a positive count for
            // this document, no components are added.
            if (!string.IsNullOrEmpty(packNumeration))
            {
                var paczkikNumeracja = sqlSrv.GetValue<int>(string.Format(DBQueries.PaczkiZNumeracja, documentId, SqlSrv.Escape(packNumeration)));
                if (paczkikNumeracja > 0)
                {
                    return null;
                }
            }

            var nameComponentsNumeration = Settings.GetString(DocumentPricesPrefix.NumberingOfNamesComponentInPack);
            if (!string.IsNullOrEmpty(nameComponentsNumeration))
            {
                var nazwaSkladnikowKomplecieCecha = sqlSrv.GetValue<int>(string.Format(DBQueries.NazwaSkladnikowKomplecieCecha, documentId, SqlSrv.Escape(nameComponentsNumeration)));
                if (nazwaSkladnikowKomplecieCecha > 0)
                {
                    return null;
                }
            }

            // This uses the same query as the pack check, with the component setting, but the test
            // is reversed: the split goes on only when at least one match is found.
            var componentNumeration = Settings.GetString(DocumentPricesPrefix.ComponentsNumeration);
            if (!string.IsNullOrEmpty(componentNumeration))
            {
                var skladnikKomplecieCecha = sqlSrv.GetValue<int>(string.Format(DBQueries.PaczkiZNumeracja, documentId, SqlSrv.Escape(componentNumeration)));
                if (skladnikKomplecieCecha < 1)
                {
                    return null;
                }

            }

            sumaWartosciNettoKomponentow = 0;
            sumaWartosciBruttoKomponentow = 0;
            sumaIlosciKomponentow = 0;
            // The first pass sums per-unit values times quantity per set, which gives the value of
            // one set; the quantity total is not used later.
            foreach (var dict in skladnikiKomplecie)
            {
                sumaIlosciKomponentow += Convert.ToDecimal(dict["kim_Ilosc"]);
                sumaWartosciNettoKomponentow += Convert.ToDecimal(dict["TWP_WartoscNetto"]) * Convert.ToDecimal(dict["kim_Ilosc"]);
                sumaWartosciBruttoKomponentow += Convert.ToDecimal(dict["TWP_WartoscBrutto"]) * Convert.ToDecimal(dict["kim_Ilosc"]);
            }

            // The proportion stays 1 when the set value is zero, so a division by zero cannot
            // happen.
            var proporcja = 1m;
            if (vatRate)
            {
                if (sumaWartosciBruttoKomponentow != 0)
                {
                    proporcja = oPos.Price.price_gross / sumaWartosciBruttoKomponentow;
                }
            }
            else
            {
                if (sumaWartosciNettoKomponentow != 0)
                {
                    proporcja = oPos.Price.price_net / sumaWartosciNettoKomponentow;
                }
            }

            // The sums are reset so that they can hold the values actually given to the new
            // positions.
            sumaWartosciNettoKomponentow = 0;
            sumaWartosciBruttoKomponentow = 0;
            foreach (var dict in skladnikiKomplecie)
            {
                // Component quantity is the ordered quantity times the quantity per set, for
                // example 2 sets × 2 per set = 4.
                var wartosc = oPos.quantity * Convert.ToDecimal(dict["kim_Ilosc"]);
                var sou_TowId = Convert.ToInt32(dict["kim_TowID"]);

                SuPozycja sp = doc.Pozycje.Dodaj(sou_TowId);
                // For a null forceVatId the lifted comparison is false, so the item's own VAT
                // stays in place.
                if (forceVatId > 0)
                {
                    sp.VatId = forceVatId;
                }

                sp.IloscJm = wartosc;

                // Only the net or the gross value is set, whichever the vatRate flag picks; the
                // ERP derives the other.
                if (vatRate)
                {
                    var brutto = Convert.ToDecimal(dict["TWP_WartoscBrutto"]);

                    sp.WartoscBruttoPoRabacie = brutto * proporcja * wartosc;
                    sumaWartosciBruttoKomponentow += (decimal)sp.WartoscBruttoPoRabacie;
                }
                else
                {
                    var netto = Convert.ToDecimal(dict["TWP_WartoscNetto"]);
                    sp.WartoscNettoPoRabacie = netto * proporcja * wartosc;
                    sumaWartosciNettoKomponentow += (decimal)sp.WartoscNettoPoRabacie;
                }
            }
            // Because the proportion is a rounded decimal, the summed values can miss the target
            // by a small amount, and this difference is returned to the caller.
            if (vatRate)
            {
                if (sumaWartosciBruttoKomponentow != oPos.Price.price_gross * oPos.quantity)
                {
                    return (oPos.Price.price_gross * oPos.quantity) - sumaWartosciBruttoKomponentow;
                }
            }
            else
            {
                if (sumaWartosciNettoKomponentow != oPos.Price.price_net * oPos.quantity)
                {
                    return (oPos.Price.price_net * oPos.quantity) - sumaWartosciNettoKomponentow;
                }
            }
            return 0;
        }

        /// <summary>
        /// An empty array gives an empty dictionary. The first element decides the lookup for the
        /// whole array: a positive remote_id means remote ids, otherwise sub ids.
        /// </summary>
        public override Dictionary<RemoteOrSubId, DocumentHeaderDto> GetImportedOrderReturnIdVsDocumentName(RemoteOrSubId[] orderReturnIds)
        {
            if (orderReturnIds.Length == 0)
            {
                return new Dictionary<RemoteOrSubId, DocumentHeaderDto>();
            }

            var isNexoID = orderReturnIds[0].remote_id > 0;

            return isNexoID ? GetDocumentsByRemoteIds(orderReturnIds) : GetDocumentsBySubIds(orderReturnIds);
        }

        private Dictionary<RemoteOrSubId, DocumentHeaderDto> GetDocumentsByRemoteIds(RemoteOrSubId[] orderReturnIds)
        {
            // The ids are joined into the query text. ToDictionary throws if two rows give the
            // same key.
            var nexoIds = string.Join(DBQueries.ReturnSqlSeparator, orderReturnIds.Select(x => x.remote_id));
            var query = string.Format(ReturnsQueryFormat, LongIdColumn, nexoIds);
            var sqlResponse = sqlSrv.Query(query);
            return sqlResponse.ToDictionary(RemoteOrSubIdFromRemoteId, DocumentHeaderSelector());
        }

        private Dictionary<RemoteOrSubId, DocumentHeaderDto> GetDocumentsBySubIds(RemoteOrSubId[] orderReturnIds)
        {
            var ids = string.Join(DBQueries.ReturnSqlSeparator, orderReturnIds.Select(x => x.sub_id));
            var query = string.Format(ReturnsQueryFormat, StringIdColumn, ids);
            var sqlResponse = sqlSrv.Query(query);
            return sqlResponse.ToDictionary(RemoteOrSubIdFromSubId, DocumentHeaderSelector());
        }

        /// <summary>
        /// The messages output is always set to null. The return value is the full number of the
        /// new document, put into a format string.
        /// </summary>
        public override string DodajZwrot(RetunOrderDto returnDto, bool pokazDokument, out string[] createOrderReturnMessages)
        {
            createOrderReturnMessages = null;
            SuDokument doc = null;
            SuDokument[] docs = null;
            SuDokument sddoc = null;
            SuDokumentyManager? manager = null;
            try
            {
                // This gives the id of the document being corrected, the ids of its base documents
                // and whether prices are gross.
                var (documentId, baseDocIds) = ResolveDocumentId(returnDto.OrderId, returnDto.ReturnId, out var useGrossPrice);
                manager = Subiekt.Value.SuDokumentyManager;
                if (baseDocIds.Length != 0)
                {
                    // The base documents are loaded only when there are ids; otherwise docs stays
                    // null, which the finally block checks.
                    docs = baseDocIds.Select(id => manager.WczytajDokument(id)).ToArray();
                }

                doc = manager.WczytajDokument(documentId);
                // Symbols are converted before BuildCorrectionLines, so the lines are built from
                // the converted symbols.
                ConvertPositionSymbols(returnDto);
                var docPositions = BuildCorrectionLines(returnDto, doc, docs, useGrossPrice);

                // Convert.ToInt32 is called through reflection on the Wystawil and Podtytul
                // values, and the results are passed as strings to CreateDocument.
                var wystawca = Convert.ToString(typeof(Convert).InvokeMember("ToInt32", System.Reflection.BindingFlags.InvokeMethod, null, null, [doc.Wystawil]));
                var odbiorca = Convert.ToString(typeof(Convert).InvokeMember("ToInt32", System.Reflection.BindingFlags.InvokeMethod, null, null, [doc.Podtytul]));

                sddoc = CreateDocument(documentId, manager, returnDto.Date, useGrossPrice, wystawca, odbiorca);
                AddDocumentPositions(sddoc, docPositions, useGrossPrice, returnDto.StoreOrderPositions);
                var paymentForm = DetermineDocumentPaymentForm(doc, out int paymentValue);
                SetPaymentAmounts(sddoc, paymentForm, paymentValue, null);
                SaveDocument(sddoc, returnDto.ReturnId, pokazDokument);

                return string.Format(NumeracjaZwrotow.WYROD_JAK_KRD, sddoc.NumerPelny);
            }
            catch
            {
                throw;
            }
            finally
            {
                // This runs on failure too; the null-conditional calls skip documents that were
                // never assigned. Documents are closed before being released.
                doc?.Zamknij();
                sddoc?.Zamknij();
 
                if (docs != null)
                {
                    foreach (var d in docs)
                    {
                        d.Zamknij();
                        ReleaseComObject(d);
                    }
                }
                ReleaseComObject(manager);
                ReleaseComObject(sddoc);
                ReleaseComObject(doc);
            }
        }

        /// <summary>
        /// Nothing is done when the SYMBOL setting equals SecondLookupText. Otherwise both position
        /// lists of the DTO are changed in place.
        /// </summary>
        private void ConvertPositionSymbols(RetunOrderDto returnDto)
        {
            if (Settings.GetPrefixValue(DocumentPricesPrefix.SYMBOL) == LookupStrings.SecondLookupText)
            {
                return;
            }

            foreach (var position in returnDto.StoreOrderPositions)
            {
                position.symbol = PobierzSymbolTwoaru(position.symbol);
            }

            foreach (var position in returnDto.ReturnedPositions)
            {
                position.Symbol = PobierzSymbolTwoaru(position.Symbol);
            }
        }

        private void AddDocumentPositions(SuDokument sddoc, ReturnLine[] docPositions, bool useGrossPrice, OrderPosition[] orginalPositions)
        {
            // Gross-priced returns rewrite the copied positions of the new document; others go
            // through quantity corrections.
            if (useGrossPrice)
            {
                UpdateDocumentPositions(sddoc, docPositions, orginalPositions);
            }
            else
            {
                ApplyQuantityCorrections(sddoc, docPositions, orginalPositions);
            }
        }

        private void UpdateDocumentPositions(SuDokument sddoc, ReturnLine[] srcDocPositions, OrderPosition[] orginalPositions)
        {
            // Only positions that are not tax-free are passed to CheckPositionMatch. The query is
            // lazy and is evaluated on each call.
            var availablePositions = orginalPositions.Where(x => x.tax_free == false);
            var listaPustychPozycji = new List<SuPozycja>();
            var matchFlag = Settings.GetBool(StringTable.ResourceString6250());
            foreach (SuPozycja sup in sddoc.Pozycje)
            {
                // A position is matched by item id, Okreslilnosc and name; the first match wins.
                var srcPosition = srcDocPositions.FirstOrDefault(x => x.TowarId == sup.TowarId 
                                                                      && x.Okreslilnosc == sup.Okreslilnosc 
                                                                      && x.Nazwa == sup.Nazwa);
                if (srcPosition == null)
                {
                    // A position with no correction line is removed only when CheckPositionMatch
                    // returns true; otherwise it stays unchanged.
                    if(CheckPositionMatch(matchFlag, availablePositions, sup))
                    {
                        listaPustychPozycji.Add(sup);
                    }
                    
                    continue;
                }

                // The returned quantity is the old quantity minus the new one: old 5, new 3 gives
                // 2. A result of 0 means nothing was returned, and a result above the old quantity
                // means the new quantity was negative; both mark the position for removal.
                sup.IloscJm = srcPosition.OldQuantity - srcPosition.NewQuantityInSaleUnit;
                if (sup.IloscJm == 0 || sup.IloscJm > srcPosition.OldQuantity)
                {
                    listaPustychPozycji.Add(sup);
                }
            }

            // Positions are removed after the loop, so the collection is not changed while it is
            // being iterated.
            if (listaPustychPozycji.Count > 0)
            {
                foreach (var pozycja in listaPustychPozycji)
                {
                    pozycja.Usun();
                }
            }

            // When every position was removed, the document id of the corrected document is put
            // into the error.
            if (sddoc.Pozycje.Liczba == 0)
            {
                throw new Exception(string.Format(ErrorCodes.NIE_ODNALEZIONO_POZYCJI_KORYGOWANEGO, sddoc.DoDokumentuId));
            }
        }
    }
}
