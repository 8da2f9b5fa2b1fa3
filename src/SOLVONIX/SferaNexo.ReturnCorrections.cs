/*
 * Builds sales-document corrections for shop returns in the Sfera ERP, working from a return order
 * and the original sale document. FindDocument and LoadDocumentItems run SQL to find the original
 * document's id and the ids of its existing corrections. BuildReturnPositions turns each original
 * line into a SalePosition whose available quantity is reduced by those corrections, then hands
 * them to BuildReturnLines. CreateCorrection creates the correction with its seller and date,
 * ApplyReturnPositions adds the returned and shipping lines, and ApplyPayments replaces the
 * payments with a single full-amount payment. The methods share the lazyHandle, sqlSrv, Settings
 * and EventLog members.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.KodyKreskowe;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;
using SubSync2.Types.Returns;
using Broker.BrokerTypes;
using App.Erp.Sync;
using App.Resources2;

namespace SOLVONIX
{
    public partial class SferaNexo : Sfera
    { 
        /// <summary>
        /// Tworzy pozycje korekty
        /// </summary>
        /// <param name="producedKorekta">Tworzona korekta</param>
        /// <param name="orginalDocument">Dokument korygowany</param>
        /// <param name="skipedCorrectionPositions">Pozycje dokumentu pomijane w korektach</param>
        /// <param name="retunOrderDto">Pozycje zamówienia zwrotu</param>
        private void ApplyReturnPositions(IKorektaDokumentuSprzedazy producedKorekta, DokumentDS orginalDocument,
            ReturnLine[] skipedCorrectionPositions, OrderPosition[] retunOrderDto)
        {
            // Each skipped line is matched to the original line whose LP equals its ErpLp and
            // added with its new sale-unit quantity; a line with no match is passed over without
            // logging.
            foreach(var skipedCorrectionPosition in skipedCorrectionPositions)
            {
                var sameOriginalPosition = orginalDocument.Pozycje.FirstOrDefault(pd => pd.LP == skipedCorrectionPosition.ErpLp);

                if(sameOriginalPosition is null)
                {
                    continue;
                }

                producedKorekta.Pozycje.Dodaj(sameOriginalPosition, skipedCorrectionPosition.NewQuantityInSaleUnit);
            }

            // The boolean setting decides whether shipping lines from the shop order are also
            // carried onto the correction.
            var setDelivery = Settings.GetBool(StringTable.ResourceString6250());

            if(setDelivery)
            {
                // Shop shipping positions are matched to original lines by name. Each match is
                // added with quantity 0, which keeps the line on the correction without changing
                // its amount.
                var deliveryPositions = retunOrderDto
                .Where(pd => pd.type == OrderPosition.PositionType.Shipping)
                ;

                // Every original line whose selected product name equals the name of any shipping
                // position is taken once, so two shop shipping entries with the same name do not
                // add the line twice.
                var returnPositions = orginalDocument.Pozycje
                    .Where(op => deliveryPositions.Any(dp => dp.name == op.AsortymentWybrany.Nazwa))
                    .ToArray();

                if(returnPositions.Any())
                {
                    foreach (var position in returnPositions)
                    {
                        producedKorekta.Pozycje.Dodaj(position, 0);
                    }
                }
            }

            // The default document status is set only after all positions have been added.
            var statusDokumentow = this.lazyHandle.Value.StatusyDokumentow().DaneDomyslne;
            producedKorekta.Dane.StatusDokumentu = statusDokumentow.Sprzedaz_WydanoWykonano;
        }

        private void ApplyPayments(IKorektaDokumentuSprzedazy korekta, DokumentDS orginalDocument)
        {
            // Only the first payment's form decides the branch; with no payments the correction
            // gets a default immediate payment for the document amount.
            var orginalPlatnosc = orginalDocument.PlatnosciDokumentow.FirstOrDefault()?.FormaPlatnosci;


            if (orginalPlatnosc is null)
            {
                korekta.Platnosci.DodajDomyslnaPlatnoscNatychmiastowaNaKwoteDokumentu();
            }
            else
            {
                var originalPlatnosci = orginalDocument.PlatnosciDokumentow.ToArray();

                // The correction is recalculated before its payments are rebuilt, so the new
                // payment set to 100 percent below is measured against the recalculated total.
                korekta.Przelicz();

                FormaPlatnosci forma = null;

                // The loop runs over an array built before it, so removing payments from the
                // correction does not change what is being enumerated.
                foreach (var orginalPlatnoscPod in originalPlatnosci)
                {
                    korekta.Platnosci.Usun(orginalPlatnoscPod);

                    // forma keeps the first payment's form; this branch runs only when a first
                    // payment with a form exists, so forma is set after the loop.
                    if(forma is null)
                    {
                        forma = orginalPlatnoscPod.FormaPlatnosci;
                    }
                }

                PlatnoscDokumentu korektajPlatnosc = null;

                // A form whose payment type is not deferred gets an immediate payment; otherwise a
                // deferred payment is added and the first entry it returns is used.
                if (forma.TypPlatnosci.Odroczony == false)
                {
                    korektajPlatnosc = korekta.Platnosci.DodajPlatnoscNatychmiastowa(forma);
                }
                else
                {
                    korektajPlatnosc = korekta.Platnosci.DodajPlatnoscOdroczona(forma).First();
                }

                // The single new payment is set to cover the whole correction amount.
                korekta.Platnosci.Ustaw100Procent(korektajPlatnosc);
            }
        }

        /// <summary>
        /// Tworzy korektę
        /// </summary>
        /// <param name="corectionDocumentBuilder">Budowniczy korekt sprzedaży</param>
        /// <param name="orginalDocument">Dokument który będzie korygowany</param>
        /// <returns>Korekta dokumentu</returns>
        private IKorektaDokumentuSprzedazy CreateCorrection(IKorektyDokumentowSprzedazy corectionDocumentBuilder, 
            DokumentDS orginalDocument, DateTime correctionDate, bool correctionWithoutProducts)
        {
            try
            {
                // The correction uses the original document's configuration and is linked to it as
                // the corrected document.
                var producedCorrection = corectionDocumentBuilder.Utworz(orginalDocument.Konfiguracja);
                producedCorrection.Dane.DokumentKorygowany = orginalDocument;

                if (correctionWithoutProducts)
                {
                    // When the correction has no products, the lines of the corrected-document
                    // data are cleared, so the correction starts empty and only the positions
                    // added later appear on it.
                    producedCorrection.DaneKorygowanego.Dokument.Pozycje.Clear();
                }

                // The seller name passed in is the original document's Wystawil text, with its
                // issuing person as the fallback.
                ApplySeller(orginalDocument.WystawilaOsoba, orginalDocument.Wystawil, producedCorrection);

                // The integer setting is cast to ReturnDate. FromApiField uses the date supplied
                // by the caller, and any other value, including one outside the enum, uses the
                // current local time.
                var date = Settings.GetInt(StringTable.ResourceString6251());
                var dateEvenType = (ConfigEnums.ReturnDate)date;

                if (dateEvenType == ConfigEnums.ReturnDate.FromApiField)
                {
                    producedCorrection.DaneKorygowanego.DataKorygowanego = correctionDate;
                }
                else
                {
                    producedCorrection.DaneKorygowanego.DataKorygowanego = DateTime.Now;
                }

                // ustaw POD tytuł dokumentu
                producedCorrection.Dane.Podtytul = orginalDocument.Podtytul;

                return producedCorrection;
            }
            catch
            {
                // The failure is logged and the same exception is rethrown unchanged.
                EventLog.Write(StringTable.ResourceString6252(), System.Diagnostics.EventLogEntryType.Error);
                throw;
            }
        }

        /// <summary>
        /// Kompletuje specjalne pola na korekcie
        /// </summary>
        private void ApplySeller(Osoba personWhosisFindingOrder, string customerName, IKorektaDokumentuSprzedazy correction)
        {
            try
            {
                // The first partner that has a person and whose short name equals the given name
                // supplies the issuing person.
                var parnerObiekty = this.lazyHandle.Value.Podmioty().Dane;
                var partner = parnerObiekty.Pierwszy(pa => pa.Osoba != null && pa.NazwaSkrocona == customerName)?.Osoba;

                if(partner is null)
                {
                    // When no partner matches, the name is logged and the original document's
                    // issuing person is used instead.
                    EventLog.Write(StringTable.ResourceString6253() + customerName, EventLog.EventType.Information);
                    partner = personWhosisFindingOrder;
                }

                correction.Dane.WystawilaOsoba = partner;
            }
            catch(Exception e)
            {
                // Both the exception and a general error message are logged before the exception
                // is rethrown.
                EventLog.Write(e);
                EventLog.Write(StringTable.ResourceString6254(), System.Diagnostics.EventLogEntryType.Error);
                throw;
            }
        }

        /// <summary>
        /// Zwraca pozycje korekty
        /// </summary>
        /// <param name="retunOrderDto">Zwrot klienta ze sklepu</param>
        /// <param name="orginalDocument">Dokument korygowany</param>
        /// <param name="retrievedReturnedDocuments">Dokumenty zwrotów już wystawionych do dokumentu</param>
        /// <returns>Pozycje z subiekta wraz ze wprowadzanymi wartościami korekty</returns>
        private ReturnLine[] BuildReturnPositions(RetunOrderDto retunOrderDto, DokumentDS orginalDocument, 
            DokumentKDS[] retrievedReturnedDocuments)
        {
            // zawiera informacje aka. ile pozycji dokumentu przypada do pozycji jednego paragonu na pozycji pod indeksem klucza
            ComputeErpLpMap(GetPositionTuples(orginalDocument), retunOrderDto, out Dictionary<int, int> countOrPositions);

            // This gives one SalePosition per original line, in document order, with its quantity
            // reduced by earlier corrections.
            var correctionStats = BuildPositionResults(orginalDocument, retrievedReturnedDocuments);

            // Logging is handed over as a callback, so BuildReturnLines decides when the return
            // details are written.
            var preparedPositions = BuildReturnLines(retunOrderDto, countOrPositions, correctionStats,
                () => LogReturn(retunOrderDto, orginalDocument, retrievedReturnedDocuments));

            return preparedPositions;
        }

        private SalePosition[] BuildPositionResults(DokumentDS orginalDocument, DokumentKDS[] retrievedReturnedDocuments)
        {
            var correctionStats = new List<SalePosition>();

            // tworzę wiersze korekty dokumentu
            foreach (var position in orginalDocument.Pozycje)
            {
                var filledPosition = MapPosition(position, retrievedReturnedDocuments);
                correctionStats.Add(filledPosition);
            }

            return correctionStats.ToArray();
        }

        private void LogReturn(RetunOrderDto retunOrderDto, DokumentDS orginalDocument, DokumentKDS[] retrievedReturnedDocuments)
        {
            // Each line is logged as LP, symbol and quantity, with the current product's symbol
            // preferred over the selected one.
            var originalPositions = string.Join(Environment.NewLine, orginalDocument.Pozycje
                .Select(p => $"{p.LP}: {p?.AsortymentAktualny?.Symbol ?? p?.AsortymentWybrany?.Symbol} x {p.Ilosc}"));
            EventLog.Write(StringTable.ResourceString6255() + originalPositions, EventLog.EventType.Information);

            string returnedPositions;

            // Earlier correction lines are logged only when there are any; the shop's returned
            // positions are always logged.
            if (retrievedReturnedDocuments != null && retrievedReturnedDocuments.Any())
            {
                var returnedDocuments = string.Join(Environment.NewLine, retrievedReturnedDocuments
                    .SelectMany(d => d.Pozycje.Select(p => $"{p.LP}: {p.Ilosc}")));
                EventLog.Write(StringTable.ResourceString6256() + returnedDocuments, EventLog.EventType.Information);
            }

            returnedPositions = string.Join(Environment.NewLine, retunOrderDto.ReturnedPositions
                .Select(p => $"{p.Symbol}: {p.Quantity}"));
            EventLog.Write(StringTable.ResourceString6257() + returnedPositions, EventLog.EventType.Information);
        }

        /// <summary>
        /// Tworzy wiersz korekty dokumentu
        /// </summary>
        /// <param name="position">Pozycja oryginalnego dokumentu</param>
        /// <param name="dokumentDS">Zwrócone dokumenty do uwzględnienia podczas rozliczenia dokumentu</param>
        /// <returns>SalePosition</returns>
        private SalePosition MapPosition(PozycjaDokumentu position, DokumentKDS[] dokumentDS)
        {
            // Both sale-unit quantities start from the line's Ilosc. Only
            // AvaliableQuantitySaleUnit is reduced below, while the base-unit AvaliableQuantity
            // stays as sold.
            var correctionPosition = new SalePosition
            {
                LineNumber = position.LP,
                AvaliableQuantitySaleUnit = position.Ilosc,
                ProductSymbol = position?.AsortymentAktualny?.Symbol ?? position?.AsortymentWybrany?.Symbol,
                PositonPriceGrossPromo = position.Cena.BruttoPoRabacie,
                OriginalQuantitySaleUnit = position.Ilosc,
                AvaliableQuantity = position.IloscWJednostceBazowej,
                PositionName = position?.AsortymentAktualny?.Nazwa ?? position.AsortymentWybrany.Nazwa,
                IsPositionOfTypeProduct = position.RodzajAsortymentu.CzyTowar()
            };

            // With no earlier corrections, the full sold quantity stays available.
            if (dokumentDS is null || dokumentDS.Length == 0)
            {
                return correctionPosition;
            }

            decimal alreadyRefunded = default;
            foreach(var completedRetur in dokumentDS)
            {
                // Correction lines are read as dynamic, and each line's OpcjeAsortymentu.Id is
                // compared with the original position's Id.
                foreach(dynamic item in completedRetur.Pozycje)
                {
                    int id = item.OpcjeAsortymentu.Id;

                    if(id == position.Id)
                    {
                        // The latest matching line sets the refunded amount as this position's
                        // sold quantity minus that correction line's Ilosc. For example, 5 sold
                        // and a correction line holding 3 subtracts 2, leaving 3.
                        alreadyRefunded = correctionPosition.AvaliableQuantitySaleUnit - item.Ilosc;
                    }
                }

            }

            // When no correction line matches, alreadyRefunded stays 0 and the available quantity
            // equals the sold quantity.
            correctionPosition.AvaliableQuantitySaleUnit -= alreadyRefunded;

            return correctionPosition;
        }

        /// <summary>
        /// Odnajdź dokument zwrotu oraz dokumenty powiązane z zamówieniem wysłanym ze sklepu
        /// </summary>
        /// <param name="upperOrOrderIdFromShopAPI">Na podstawie identyfikatora z sklepu wiążesz dokumenty Subiekta</param>
        /// <param name="underOrOrderIdFromShopAPI">Na podstawie identyfikatora z sklepu wiążesz dokumetny z Subiekta</param>
        private (int, int[]) FindDocument(RemoteOrSubId upperOrOrderIdFromShopAPI, 
            RemoteOrSubId underOrOrderIdFromShopAPI, out bool isParagon)
        {
            // isParagon stays false if an exception is thrown before the result is known.
            isParagon = false;

            var constrainedView = "";
            var resultsOfParagraph = new List<OrderedDictionary>();

            // The lookup query gets the shop's remote_id and sub_id, both escaped.
            constrainedView = string.Format(findDocumentQuery, SqlSrv.Escape($"{upperOrOrderIdFromShopAPI.remote_id}"), SqlSrv.Escape(upperOrOrderIdFromShopAPI.sub_id));
            resultsOfParagraph = this.sqlSrv.Query(constrainedView);

            // Each row becomes a ParagonInfo. int.Parse and bool.Parse throw on values they cannot
            // read, and a null receipt code becomes an empty string.
            var documentInorsRezyghant = resultsOfParagraph
                        .Select(op => new
                        {
                            documentId = int.Parse(op[Stale.DOCUMENT_ID].ToString()),
                            isParagon = bool.Parse(op[Stale.IS_PARAGON].ToString()),
                            paragonCode = (op[Stale.PARAGON_CODE] ?? string.Empty).ToString()
                        })
                        .Select(op => new ParagonInfo<int, bool, string>(op.documentId, op.isParagon, op.paragonCode))
                        .ToArray();

            // Only the first row returned is used.
            var resultOfParagraph = documentInorsRezyghant.FirstOrDefault();

            if(resultOfParagraph is null)
            {
                // With no row at all, the exception message names both shop identifiers.
                throw new Exception($"{StringTable.ResourceString6259()}{upperOrOrderIdFromShopAPI}{StringTable.OrderRelationText()}{underOrOrderIdFromShopAPI}{StringTable.OrderRelationHintText()}");
            }

            // For a receipt, a second query searches by its number. A nonzero id found there
            // replaces the result with a non-receipt entry, so isParagon ends false; otherwise the
            // receipt itself is kept.
            if(resultOfParagraph.IsParagon)
            {
                var findAnotherParagraphText = string.Format(paragonLookupQuery, SqlSrv.Escape(resultOfParagraph.Numer));
                resultsOfParagraph = this.sqlSrv.Query(findAnotherParagraphText);

                var anotherDocumentId = resultsOfParagraph
                    .Select(op => int.Parse(op[Stale.DOCUMENT_ID].ToString())).FirstOrDefault();

                if(anotherDocumentId != 0)
                {
                    resultOfParagraph = new ParagonInfo<int, bool, string>(anotherDocumentId, false, string.Empty);
                }
            }

            var docuemntId = resultOfParagraph.DocumentId;
            isParagon = resultOfParagraph.IsParagon;

            // A document id of 0 is treated as not found and raises an exception naming the
            // identifiers.
            if (docuemntId == 0)
            {
                throw new Exception($"{StringTable.MissingDocumentText()}{underOrOrderIdFromShopAPI}{StringTable.ResourceString6260()}{upperOrOrderIdFromShopAPI.remote_id}{StringTable.SubIdText()}{upperOrOrderIdFromShopAPI.sub_id}");
            }

            // The ids of existing corrections are returned together with the document id.
            LoadDocumentItems(docuemntId, out int[] corrections);

            return (docuemntId, corrections);
        }

        private void LoadDocumentItems(int docuemntId, out int[] corrections)
        {
            List<OrderedDictionary> giveMeCorrections;

            // The id is an int, so it is formatted into the query directly without escaping.
            var constrainedView = string.Format(componentLinesQuery, docuemntId);

            // This query runs on its own connection, which is disposed as soon as the rows are
            // read.
            using (var tempSqlSrv = Sfera.GetSqlSrv())
            {
                giveMeCorrections = tempSqlSrv.Query(constrainedView);
            }

            // Ids that are null, unparsable, zero or negative are dropped.
            corrections = giveMeCorrections.Select(op => int.TryParse((op[Stale.V_DOKUMENTY_ID] ?? string.Empty).ToString(), out int nid) ? nid : 0)
                .Where(obj => obj > 0)
                .ToArray();
        }

        private Func<(int, string)[]> GetPositionTuples(DokumentDS orginalDocument)
        {
            // A deferred function is returned, so the positions are read only when the caller
            // invokes it, each time it is invoked.
            return () =>
            {
                return orginalDocument.Pozycje.Select(pd => (pd.AsortymentWybrany.Id, pd.AsortymentAktualny.Symbol)).ToArray();
            };
        }

        internal override Dictionary<string, ProductUnit[]> LoadReturnCorrections(string documentCode)
        {
            var noneProducedCompletion = new Dictionary<string, ProductUnit[]>();
            // Set ids from the query are parsed, and only distinct positive values are kept.
            var complationIds = sqlSrv.Query(string.Format(findAssortmentIdQuery, SqlSrv.Escape(documentCode)))
                .Select(op => op[Stale.COMPLETATION_ID])
                .Select(rx => rx.Parse<int>())
                .Where(ar => ar > 0)
                .Distinct()
                .ToArray();

            if(complationIds is not null && complationIds.Length != 0)
            {
                foreach(var id in complationIds)
                {
                    // The full product list is fetched again for each set id.
                    var asrtymentsTypes = iAsortymenty.Dane.Wszystkie();

                    var completationDto = asrtymentsTypes.FirstOrDefault(a => a.Id == id);

                    if(completationDto is not null)
                    {
                        var items = completationDto.SkladnikiKompletu.Select(sk => new ProductUnit
                        {
                            QuantityMultiplier = sk.Ilosc,
                            Symbol = sk.Asortyment.Symbol
                        }).ToArray();

                        // Results are keyed by the set's symbol; Dictionary.Add throws if two ids
                        // bring the same symbol.
                        noneProducedCompletion.Add(completationDto.Symbol, items);
                    }
                }
            }

            return noneProducedCompletion;
        }

        private bool HasDuplicatePositions(DokumentDS orginalDokument, string objectIdentifier)
        {
            // Only lines whose selected product has a type are counted, and only when their set
            // feature equals the given identifier; the result is true only when two or more lines
            // match.
            var countOfCompletationPart = orginalDokument.Pozycje
                .Where(po => po.AsortymentWybrany.Typ != null)
                .Count(op => op.CechyPozycji[Stale.CECHA_KOMPLETU] == objectIdentifier);

            return countOfCompletationPart > 1;
        }
    }
}
